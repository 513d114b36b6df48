/*
 * Byte-sized choice of segment: current, best, next or previous; WHICH_SEG_CURR, 0, is the
 * default.
 */
using Borland.Delphi;

namespace SmartCorrTimeRangeFrm
{
    using TeCanvas;
    using Series;
    using Chart;

    [TUnitNameAttribute("SmartCorrTimeRangeFrm")]
    public enum TWhichSeg : byte
    {
        WHICH_SEG_CURR = 0,
        WHICH_SEG_BEST = 1,
        WHICH_SEG_NEXT = 2,
        WHICH_SEG_PREV = 3,
    }
}
