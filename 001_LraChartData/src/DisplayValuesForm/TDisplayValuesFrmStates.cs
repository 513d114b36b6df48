/*
 * Byte-sized form state with two values; dvNone, 0, is what an unset field holds.
 */
using Borland.Delphi;

namespace DisplayValuesForm
{
    using Borland.Vcl;
    using LraSeries;
    using LraChartForm;
    using GeneralClasses;
    using MainUnit;

    [TUnitNameAttribute("DisplayValuesForm")]
    public enum TDisplayValuesFrmStates : byte
    {
        dvNone = 0,
        dvSet = 1,
    }
}
