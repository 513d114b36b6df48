/*
 * Byte-sized legend scaling choices; MANUAL_SCALE_MODE is 0, so an unset field means manual
 * scaling.
 */
using Borland.Delphi;

namespace LegendDlg
{
    using Borland.Vcl;
    using TreeListWrapperLib;
    using UIInfoMsr;

    [TUnitNameAttribute("LegendDlg")]
    public enum TScaleMode : byte
    {
        MANUAL_SCALE_MODE = 0,
        AUTO_MODE = 1,
        SCALE_1_MODE = 2,
        STANDARDIZED_MODE = 3,
        MIN_MAX_MODE = 4,
    }
}
