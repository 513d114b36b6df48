/*
 * Declares an empty sealed class with no members or behavior.
 */
using System.Windows.Forms;
using Borland.Delphi.Units;

namespace BreakdownUI.Units {
using Borland.Vcl.Units;
using Borland.Vcl;
public sealed class BreakdownUI {
}
}
