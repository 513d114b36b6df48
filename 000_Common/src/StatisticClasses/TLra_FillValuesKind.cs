namespace StatisticClasses
{
    /// <summary>How missing points are filled when series are put on one time grid.</summary>
    public enum TLra_FillValuesKind
    {
        AVG_Data, FILL_AT_FRONT, fvkBlanks, fvk_Interpolation
    }
}
