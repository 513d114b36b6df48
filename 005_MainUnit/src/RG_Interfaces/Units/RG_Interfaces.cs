namespace RG_Interfaces.Units
{
    /// <summary>Unit class of RG_Interfaces (no initialization of its own).</summary>
    public sealed class RG_Interfaces
    {
    }
}
