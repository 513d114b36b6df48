namespace StatisticClasses
{
    /// <summary>A suggested time segment (StartTime, EndTime in days).</summary>
    [System.Serializable]
    public struct TLra_SegSuggest
    {
        public double StartTime;
        public double EndTime;
    }
}
