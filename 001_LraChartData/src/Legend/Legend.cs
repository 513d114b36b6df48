/*
 * Two legend callback signatures; handlers answer through ref parameters, giving a hint string for
 * a titled item, or a popup's existence flag and full path.
 */
using Borland.Delphi;

namespace Legend
{
    using Borland.Vcl;

    //------------------------------------------------------------------------------
    //------------------------------------------------------------------------------
    [TUnitNameAttribute("Legend")]
    public delegate void TLra_LegendOnItemHint(object Sender, string Title, ref string HintStr);
    [TUnitNameAttribute("Legend")]
    public delegate void TLra_LegendOnPopup(string Title, ref bool Exists, ref string FullPath);
}
