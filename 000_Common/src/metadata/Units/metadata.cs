namespace metadata.Units
{
    /// <summary>Unit class of metadata: its static constructor runs the unit's initialization.</summary>
    public sealed partial class metadata
    {
    }
}
