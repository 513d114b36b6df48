using Borland.Delphi;
namespace LegendColumns.Units
{
    /// <summary>
    /// Resource keys of the legend columns dialog (each value is the key of its text).
    /// </summary>
    public sealed partial class LegendColumns
    {
        [TResourceKeyStringAttribute]
        public const string FormatStr = "LegendColumns:FormatStr";
        [TResourceKeyStringAttribute]
        public const string Mand = "LegendColumns:Mand";
        [TResourceKeyStringAttribute]
        public const string MandFirst = "LegendColumns:MandFirst";
    }
}
