// Part of the VCL for .NET stand-in (Controls, Graphics, System): TWinControl.Showing and TCanvas.UpdateTextFlags,
// used by 001's pen dialog (TeeMyPenDlg), Text.WriteWideChar (001 TaskPane's rule dump) and
// TCustomEdit.HideSelection (001 TeeMyEditTools' note editor).
namespace Borland.Vcl
{
    public partial class TWinControl
    {
        /// <summary>The control is on screen: it and all its parents are visible (a form once shown).</summary>
        public bool Showing { get { return FControl.Visible; } }
    }

    public partial class TCustomEdit
    {
        /// <summary>The selection stays shown while the edit has no focus when false.</summary>
        public bool HideSelection { get { return ((System.Windows.Forms.TextBoxBase)FControl).HideSelection; } set { ((System.Windows.Forms.TextBoxBase)FControl).HideSelection = value; } }
    }

    public partial class TCanvas
    {
        /// <summary>VCL sets the Win32 text-out flags from the bidi mode here; text drawn through
        /// Windows Forms takes no such flags, so there is nothing to update.</summary>
        public void UpdateTextFlags() { }
    }
}

namespace Borland.Delphi
{
    public partial class Text
    {
        public Text WriteWideChar(char C, int Width) { return WriteWideString(C.ToString(), Width); }
    }
}
