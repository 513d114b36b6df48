namespace LRTypes
{
    /// <summary>Set of TDisplayValues: bit i stands for TDisplayValues value i.</summary>
    [System.Flags]
    public enum TDisplayValuesSet : byte
    {
        dvsUndefined = 0, vsAllHide = 0, dvsVFLAG_NONE = 0,
        dvsFirst = 1 << (int)TDisplayValues.S_TIME, dvsSumAvg = dvsFirst, dvsMsrBrkdown = dvsFirst, DefaultSet = dvsFirst, vsCount = dvsFirst,
        dvsVFLAG_CONTINUOUS = (1 << ((int)TDisplayValues.LraMax + 1)) - 1
    }
}
