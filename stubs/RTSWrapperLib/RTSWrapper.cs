// Replaces the maker's RTSWrapperLib (the WinForms control that hosts the run-time-settings
// ActiveX dialog). The stand-in hosts the AxInterop.RTSXDLGLib stand-in.
using System.Windows.Forms;
using AxInterop.RTSXDLGLib;

namespace RTSWrapperLib.Controls
{
	public class RTSWrapper : UserControl
	{
		readonly AxAltRtsDlg1 FRtsDlg1 = new AxAltRtsDlg1();

		public RTSWrapper()
		{
			FRtsDlg1.Dock = DockStyle.Fill;
			Controls.Add(FRtsDlg1);
		}
		/// <summary>The hosted run-time-settings dialog control.</summary>
		public AxAltRtsDlg1 GetRtsDlg1()
		{
			return FRtsDlg1;
		}
	}
}
