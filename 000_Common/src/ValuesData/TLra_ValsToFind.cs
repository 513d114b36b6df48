namespace ValuesData
{
    /// <summary>What FindForVals looks for in an array.</summary>
    public enum TLra_ValsToFind
    {
        fvVMin,
        fvVMax
    }
}
