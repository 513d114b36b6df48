namespace analysis_server_driver
{
    /// <summary>The role of a value column in the result: a Y value (none, sum), one of the
    /// statistics that follow their Y column (min, max, count, sum of squares, the measure's
    /// describe id as a sample), or a field reference. The statistics must stay contiguous
    /// from agResMin to agResSample. The later names are the callers' other spellings.</summary>
    public enum TAggResult
    {
        agResNone,
        agResSum,
        agResMin,
        agResMax,
        agResCount,
        agResSSqr,
        agResSample,
        aFieldRef,

        AGG_COL = agResNone, Y_MINIMUM = agResMin, Y_MAXIMUM = agResMax, Y_CNT = agResCount,
        Y_SUMMATION = agResSSqr, MSR_ID = agResSample
    }
}
