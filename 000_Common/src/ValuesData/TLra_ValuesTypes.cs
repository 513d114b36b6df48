namespace ValuesData
{
    /// <summary>The arrays of a values object. Lra_YValue is the callers' other name for the Y values.</summary>
    public enum TLra_ValuesTypes
    {
        vtXValues,
        vtYValues,
        vtYMins,
        vtYMaxs,
        vtYSqrs,
        vtYCounts,
        vtNone,
        Lra_YValue = vtYValues
    }
}
