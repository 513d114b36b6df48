/*
 * Pairs a series index with a value index; the static constructor makes the LraChartForm unit's
 * class constructor run before this struct is first used.
 */
using Borland.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace LraChartForm
{
    [System.Runtime.InteropServices.StructLayout(LayoutKind.Auto)]
    [TUnitName("LraChartForm")]
    public struct TIndexToChartSeries
    {
        public int SeriesIndex;
        public int ValueIndex;
        static TIndexToChartSeries()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
        }
    }
}
