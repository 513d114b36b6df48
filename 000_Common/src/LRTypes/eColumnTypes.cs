namespace LRTypes
{
    /// <summary>Column kinds the legend sorts by that have no name in TColumnTypes; each value is the TColumnTypes column it sorts.</summary>
    public enum eColumnTypes
    {
        ctCustomCorrelation = TColumnTypes.ctCorrelation
    }
}
