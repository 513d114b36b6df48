namespace selectstring.Units
{
    /// <summary>Unit class of selectstring: its static constructor runs the unit's initialization.</summary>
    public sealed partial class selectstring
    {
    }
}
