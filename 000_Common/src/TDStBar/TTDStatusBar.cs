using System.Windows.Forms;

namespace TDStBar
{
    /// <summary>The main window's status bar: the VCL status bar with a progress bar shown in it.</summary>
    public partial class TTDStatusBar : Borland.Vcl.TStatusBar
    {
        public readonly Borland.Vcl.TProgressBar ProgressBar;

        public TTDStatusBar(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ProgressBar = new Borland.Vcl.TProgressBar(this);
            StatusStrip Strip = WinControl as StatusStrip;
            if (Strip != null) Strip.Items.Add(new ToolStripControlHost(ProgressBar.WinControl));
        }
    }
}
