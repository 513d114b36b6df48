/*
 * Declares an empty sealed class with no members or behavior.
 */
using System.Windows.Forms;
using Borland.Delphi.Units;

namespace FieldChooserForm.Units {
using Borland.Vcl.Units;
public sealed class FieldChooserForm {
}
}
