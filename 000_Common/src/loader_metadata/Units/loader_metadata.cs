namespace loader_metadata.Units
{
    /// <summary>Unit class of loader_metadata: its static constructor runs the unit's initialization.</summary>
    public sealed partial class loader_metadata
    {
    }
}
