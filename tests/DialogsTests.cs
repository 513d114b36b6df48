using System;
using System.IO;
using Borland.Vcl;
using LRTypes;
using Xunit;

// Issue 10 (JOBS.md 4-6, 14, 22-30): 005's dialogs created as the main window creates them, driven through their
// own handlers (no ShowModal); COMServerMode keeps message boxes away.
[Collection("Forms")]
public class DialogsTests
{
	static System.ComponentModel.Component App { get { return Borland.Vcl.Units.Forms.Application; } }

	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "DialogsTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	static T Page<T>(AppOptionsDlg.TAppOptionDlg Dlg, int Index) where T : TControl
	{
		return (T)Dlg.SubjectControl.get_Pages(Index).get_Controls(0);
	}

	// JOBS.md 28: Tools/Options as GoToolsOptions runs it: each page shows the records it is given, OK checks them,
	// UpdateMasterData hands the edited values back and the flow page stores its settings.
	[Fact]
	public void OptionsPagesLoadTheSettingsAndHandBackTheEditedOnes()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		try
		{
			string Dir = NewDir();
			var Mgr = new LraResult.TLra_ResultMgr(false);
			var Flow = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
			var Gen = new TGenTabAppDataRec { TimeFormatCode = 2, bGenErrLog = true, UserGivenDir = Dir };
			var Dc = new DataCollectionCfgRec { DataCreationMode = 1, bFilterEdges = true, iEdgeStartTime = 60, iEdgeEndTime = 600, ErrCopyMode = TConsolidationMode.cmNever, iErrCopyThereshold = 150 };
			var Db = new DBConfigRec { DBType = 1, sServerName = "srv", sUserName = "sa" };
			var Tbd = new TTBDCfgInfo { bUseURLLogicalName = false };
			var Dlg = new AppOptionsDlg.TAppOptionDlg(null);
			Dlg.SetDataSource(Mgr, Dc, Db, Gen, Tbd, Flow, false);
			Assert.Equal(5, Dlg.SubjectControl.PageCount);
			var General = Page<AppOptionsGeneralDlg.TfrmAppOptionsGeneral>(Dlg, 0);
			var Coll = Page<AppOptionsResultCollectionDlg.TfrmAppOptionsResultCollection>(Dlg, 1);
			var Web = Page<AppOptionsWebPageBreakdownDlg.TfrmAppOptionsWebPageBreakdown>(Dlg, 3);
			General.FormShow(General);
			Assert.Equal(2, General.rgTimeFormat.ItemIndex);
			Assert.True(General.rbSpecDir.Checked);
			Assert.True(General.rbWinTempDir.Checked);
			Assert.True(Coll.rbSummary.Checked);
			Assert.True(Coll.rbFilteredges.Checked);
			Assert.True(Coll.rbErrCopyNever.Checked);
			Assert.True(Web.rbPhyName.Checked);

			// Edit a value on each page, then OK.
			General.rgTimeFormat.ItemIndex = 1;
			General.cbGenLog.Checked = false;
			Coll.rbFullData.Checked = true;
			Coll.rbErrCopyAlways.Checked = true;
			Web.rbLogName.Checked = true;
			Dlg.btnOk.Click();
			Assert.Equal(TModalResult.mrOk, Dlg.ModalResult);
			Dlg.UpdateMasterData(ref Db, ref Dc, ref Gen, ref Tbd);
			Assert.Equal(1, Gen.TimeFormatCode);
			Assert.False(Gen.bGenErrLog);
			Assert.Equal(Dir + "\\", Gen.UserGivenDir);
			Assert.Equal(2, Dc.DataCreationMode);
			Assert.Equal(TConsolidationMode.cmAlways, Dc.ErrCopyMode);
			Assert.Equal(60, Dc.iEdgeStartTime);
			Assert.Equal(600, Dc.iEdgeEndTime);
			Assert.True(Tbd.bUseURLLogicalName);
			Assert.Equal("srv", Db.sServerName);

			// A time frame whose start is not before its end keeps the dialog open.
			Coll.meFrom.Text = "000:10:00";
			Coll.meTo.Text = "000:01:00";
			Dlg.btnOk.Click();
			Assert.Equal(TModalResult.mrNone, Dlg.ModalResult);
			Dlg.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}
}
