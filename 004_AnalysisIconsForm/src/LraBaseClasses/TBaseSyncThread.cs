/*
 * Base for threads that must update the user interface. Each FromMainThreadContext method runs a
 * helper on the main thread through Synchronize and does nothing when COMServerMode is set.
 * Message text, dialog type and buttons travel through unit-wide globals. A caller sets
 * GMsgString, GMsgDlgType and GButtons first, calls ShowMsgDlgFromMainThreadContext, and reads
 * gDlgRetVal afterwards.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace LraBaseClasses
{
	[Borland.Delphi.TUnitName("LraBaseClasses")]
	public abstract class TBaseSyncThread : Borland.Vcl.TThread
	{
		protected internal void ShowStsBarMessage()
		{
			// Writes to the third status bar panel (index 2); it must run on the main thread,
			// hence the Synchronize wrappers below.
			UIGeneralClasses.Units.UIGeneralClasses.DStsBar.Panels[2].Text = UIGeneralClasses.Units.UIGeneralClasses.GMsgString;
		}
		
		protected internal void ClearStsBarMessage()
		{
			UIGeneralClasses.Units.UIGeneralClasses.DStsBar.Panels[2].Text = "";
		}
		
		public void HandleUI()
		{
			UIGeneralClasses.Units.UIGeneralClasses.SyncProgressFromSilentMode();
		}
		
		public void CallFromMainThreadContext()
		{
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				Synchronize(HandleUI);
			}
		}
		
		public void ShowTMessage()
		{
			UIGeneralClasses.Units.UIGeneralClasses.gDlgRetVal = Lra_Functions.Units.Lra_Functions.MyMessageDlg(UIGeneralClasses.Units.UIGeneralClasses.GMsgString, UIGeneralClasses.Units.UIGeneralClasses.GMsgDlgType, UIGeneralClasses.Units.UIGeneralClasses.GButtons, -1);
		}
		
		public void ShowMsgDlgFromMainThreadContext()
		{
			// In COM server mode the dialog is not shown, so gDlgRetVal keeps whatever value it
			// held before.
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				Synchronize(ShowTMessage);
			}
		}
		
		public void ShowStsBarFromMainThreadContext()
		{
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				Synchronize(ShowStsBarMessage);
			}
		}
		
		public void ClearStsBarFromMainThreadContext()
		{
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				Synchronize(ClearStsBarMessage);
			}
		}
		
		/// <summary>
		/// Unlike the other helpers, this is not routed through Synchronize and not skipped in COM
		/// server mode; it runs on the calling thread.
		/// </summary>
		public void ShowNoDiskSpaceMsg()
		{
			Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_DISK_SPACE_FD_IMPORT"), TMsgDlgType.mtInformation, (TMsgDlgButtons) (1 << (int) TMsgDlgBtn.mbOK), -1);
		}
		static TBaseSyncThread()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseClasses.Units.LraBaseClasses).TypeHandle);
		}
		public TBaseSyncThread(bool CreateSuspended) : 
			base((bool) CreateSuspended)
		{
		}
	}
		
	//TBaseSyncThread		
}
