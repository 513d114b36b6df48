namespace LRTypes
{
    /// <summary>
    /// The six totals a graph can show of each series (TLra_Series.GetTotalValue; their columns in
    /// LraConstants.FromDisplayValueToColumnType): the callers walk values 0..5 and name only the
    /// first, the average and the last; MaxValues is one past the last.
    /// </summary>
    public enum TDisplayValues
    {
        S_TIME, dvAverage, OTHER_TIME = 5, LraMax = OTHER_TIME, MaxValues = 6
    }
}
