namespace StatisticClasses
{
    /// <summary>
    /// Only one kind is defined, and its value 0 is also the default.
    /// </summary>
    public enum TLra_AllSuggestsKind
    {
        AllSuggestsRelative = 0
    }
}
