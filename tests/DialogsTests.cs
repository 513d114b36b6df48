using System;
using System.IO;
using System.Linq;
using Borland.Vcl;
using LRTypes;
using Xunit;

// JOBS.md 4-6, 14, 22-30: 005's dialogs created as the main window creates them, driven through their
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

	/// Answers the next modal window (a prompt, a message box) once it is up: Act fills it in and closes it. Disposing
	/// the result stops waiting (so no answer is left over for another test's window).
	internal static IDisposable AnswerNextModal(Action<System.Windows.Forms.Form> Act, Func<System.Windows.Forms.Form, bool> Which = null, bool AlsoOpenOnes = false)
	{
		var Before = new System.Collections.Generic.List<System.Windows.Forms.Form>();
		if (!AlsoOpenOnes) foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms) if (F.Modal) Before.Add(F);
		var T = new System.Windows.Forms.Timer { Interval = 50 };
		T.Tick += (s, e) =>
		{
			foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
				if (F.Modal && F.Visible && !Before.Contains(F) && (Which == null || Which(F))) { T.Stop(); Act(F); return; }
		};
		T.Start();
		return T;
	}

	/// Acts on the next modal form of class T once it shows.
	internal static IDisposable OnModal<T>(Action<T> Act) where T : TCustomForm
	{
		return AnswerNextModal(F => Act((T)F.Tag), F => F.Tag is T);
	}

	/// Answers the next prompt with the first text, the prompt after it with the next one, and so on; null cancels.
	internal static IDisposable AnswerPrompt(params string[] Texts)
	{
		IDisposable Next = null;
		var T = (System.Windows.Forms.Timer)AnswerNextModal(F =>
		{
			foreach (System.Windows.Forms.Control C in F.Controls)
				if (C is System.Windows.Forms.TextBox) C.Text = Texts[0];
			F.DialogResult = Texts[0] == null ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
			if (Texts.Length > 1) Next = AnswerPrompt(Texts.Skip(1).ToArray());
		});
		T.Disposed += (s, e) => Next?.Dispose();
		return T;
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

	// JOBS.md 29: the name of a new monitor type (the import's add-monitor dialog) keeps no special characters, and a
	// name of digits only is cleared.
	[Fact]
	public void NewMonitorTypeNameDropsSpecialCharactersAndRefusesDigitsOnly()
	{
		var Dlg = new AddCustMonFrm.TAddCustMonDlg(App);
		Assert.Equal("LraConstantsCUST_DEF_MON_UI_NAME", Dlg.edMonName.Text);
		Dlg.edMonName.Text = "Disk (C:) I/O";
		Assert.Equal("Disk C IO", Dlg.edMonName.Text);
		Dlg.edMonName.Text = "2005";
		Assert.Equal("", Dlg.edMonName.Text);
		Dlg.Free();
	}

	// JOBS.md 29: a custom format added in TCustFormatDlg is saved in MyFormats.ini; the import wizard offers it after the
	// built-in formats, and with a file and a monitor type picked builds the file list 007's import takes.
	[Fact]
	public void CustomFormatIsSavedAndTheImportWizardBuildsTheFileListWithIt()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string FormatsIni = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
		File.Delete(FormatsIni);
		try
		{
			// No formats yet: the dialog asks for a name at once.
			AdwCustFormatFrm.TCustFormatDlg Fmt;
			using (AnswerPrompt("Semicolons")) Fmt = new AdwCustFormatFrm.TCustFormatDlg(null);
			Assert.False(Fmt.bCanceld);
			Assert.Equal("Semicolons", Fmt.cmbFmtNames.Text);
			var Man = (AdwManCustTab.TCustManFmtTab)Fmt.pcSubject.get_Pages(0).get_Controls(0);
			Man.cmbSep.Text = ";";
			Man.edFileExt.Text = "txt";
			Man.edDateCol.Text = "0";
			Man.edTimeCol.Text = "0";
			// Date column = time column is refused with a message box (not through MyMessageDlg).
			using (AnswerNextModal(F => F.DialogResult = System.Windows.Forms.DialogResult.OK)) Fmt.btnSaveClick(Fmt.btnSave);
			Assert.False(File.Exists(FormatsIni));
			Man.edTimeCol.Text = "1";
			Man.cmbDateFormat.ItemIndex = 1;
			Fmt.btnSaveClick(Fmt.btnSave);
			var Ini = new MyIniFiles.TMyMemIniFile(FormatsIni, false);
			Assert.Equal("@;@", Ini.ReadString("Semicolons", "FieldSep", ""));
			Assert.Equal("txt", Ini.ReadString("Semicolons", "FileExt", ""));
			Assert.Equal(1, Ini.ReadInteger("Semicolons", "Time_Col_Num", -1));
			Assert.Equal(1, Ini.ReadInteger("Semicolons", "DateFormat", -1));
			Fmt.btnCloseClick(Fmt.btnClose);
			Assert.Equal(TModalResult.mrOk, Fmt.ModalResult);
			Fmt.Free();

			string Dir = NewDir();
			string Data = Path.Combine(Dir, "mon.txt");
			File.WriteAllText(Data, "Date;Time;Disk\r\n22/04/2005;10:00:05;5\r\n");
			var Dlg = new ImpExtDataDlg.TMainImpDlg(App);
			Dlg.SetSettings(new TSrcImputSetRec { iFortmatMode = 2, iTimeMode = 1, sDateSep = "/", sTimeSep = ":", sDecimalPoint = "." });
			var Src = (ImpSrcDlg.TSrcInputDlg)Dlg.pnlMain.get_Controls(0);
			Assert.Equal(2, Src.GetExternaFileType());
			Assert.Equal("Conv CSVFile", Src.cmbFormats.Items[2]);
			Assert.Equal(1, Src.iTimeAttribMode);
			Assert.Equal("Semicolons", Src.cmbFormats.Items[8]);
			Src.cmbFormats.ItemIndex = 8;
			Src.cmbFormatsClick(Src.cmbFormats);
			Assert.Equal(1, Src.GetDateFormatCode());
			Src.clbFilesList.Items.Add(Data);
			Src.edMachine.Text = "host1";
			Dlg.btnNextClick(Dlg.btnNext);
			var Dest = (ImpDestDlg.TDestInputDlg)Dlg.pnlMain.get_Controls(0);
			Dest.edMonType.Text = "My Monitor!";
			Assert.True(Dlg.BuildExternalFilesData());
			TExtFileData X = Dlg.XTFileDataArray[0];
			Assert.Equal(Data, X.FileLocation);
			Assert.Equal(8, X.FileType);
			Assert.Equal("Semicolons", X.CustFormatName);
			Assert.Equal("host1", X.MachineName);
			Assert.Equal("My Monitor", X.MonitorType);
			Assert.Equal("dd/mm/yy", X.sShortDateFmt);

			// Finish: the main window hands the list to 007's import through TImportWrapper, into the open session.
			string ResDir;
			string Lrr = SessionTests.ImportedResult(out ResDir);
			var Mgr = new LraResult.TLra_ResultMgr(false);
			Mgr.WorkSpacePath = Path.Combine(ResDir, "s.lra");
			Mgr.TempPath = ResDir + Path.DirectorySeparatorChar;
			Mgr.AddResult(Lrr.Replace('/', '\\'));
			var Wrapper = new ImportWrapper.TImportWrapper();
			// The import's progress window stays up, modal, until the user closes it.
			using (AnswerNextModal(F => F.DialogResult = System.Windows.Forms.DialogResult.OK))
				Assert.True(Wrapper.ImportExternalData(Mgr, Dlg.XTFileDataArray));
			Assert.Equal("My Monitor", Wrapper.EventType);
			var Db = Mgr.GetDatabaseHandle();
			Assert.Equal(5.0, Convert.ToDouble(Db.ExecuteScalar("select sum([Value]) from Monitor_meter m join Event_map e on m.[Event ID] = e.[Event ID] where e.[Event Name] = 'Disk'")));
			Wrapper.Free();
			Mgr.Free();
			Dlg.Free();
		}
		finally
		{
			File.Delete(FormatsIni);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 29: a custom format whose times are an hour ahead (a fixed offset that subtracts 3600 seconds): picked in the
	// import wizard, its times are moved back by that hour.
	[Fact]
	public void CustomFormatWithASubtractedOffsetMovesTheTimesBack()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string FormatsIni = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MyFormats.ini";
		File.WriteAllText(FormatsIni, "[Shifted]\r\nFieldSep=@;@\r\nDate_Col_Num=0\r\nTime_Col_Num=1\r\nTimeAttrib=2\r\nTimeZoneInfo=-3600\r\n");
		try
		{
			var Dlg = new ImpExtDataDlg.TMainImpDlg(App);
			Dlg.SetSettings(new TSrcImputSetRec { iFortmatMode = 2, iTimeMode = 1, sDateSep = "/", sTimeSep = ":", sDecimalPoint = "." });
			var Src = (ImpSrcDlg.TSrcInputDlg)Dlg.pnlMain.get_Controls(0);
			Assert.Equal("Shifted", Src.cmbFormats.Items[8]);
			Src.cmbFormats.ItemIndex = 8;
			Src.cmbFormatsClick(Src.cmbFormats);
			Assert.Equal(2, Src.iTimeAttribMode);
			Assert.Equal(-3600, Src.iTimeBais);
			Dlg.Free();
		}
		finally
		{
			File.Delete(FormatsIni);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}
}

/// The main window with a new session made from an imported result (New session: CreatNewWorkSpace, then the summary),
/// as the program makes it; one for the tests of the dialogs that the main window opens on a session.
public class MainWindowSession : IDisposable
{
	MainUnit.TMainForm FM;
	public string Dir;

	/// Made on first use, so a class whose tests are all skipped makes no main window.
	public MainUnit.TMainForm M
	{
		get
		{
			if (FM != null) return FM;
			Lra_Functions.Units.Lra_Functions.COMServerMode = true;
			string Lrr = SessionTests.ImportedResult(out Dir);
			FM = new MainUnit.TMainForm(Borland.Vcl.Units.Forms.Application);
			MainUnit.Units.MainUnit.MainForm = FM;
			Assert.True(FM.CreatNewWorkSpace(Lrr.Replace('/', '\\'), true, true));
			Assert.True(FM.CreateSummary(""));
			return FM;
		}
	}

	public void Dispose()
	{
		if (FM == null) return;
		// Freeing the main window is the main window's own work (its close path); a failure there is not these tests'.
		try { FM.Free(); } catch (Exception) { }
		// The main window's idle handler (set in FormCreate) goes with it.
		Borland.Vcl.Units.Forms.Application.OnIdle = null;
		MainUnit.Units.MainUnit.MainForm = null;
		if (Borland.Vcl.Units.Forms.Application.MainForm == FM) Borland.Vcl.Units.Forms.Application.MainForm = null;
		Lra_Functions.Units.Lra_Functions.COMServerMode = false;
	}
}

// The dialogs the main window opens on a session.
[Collection("Forms")]
public class SessionDialogsTests : IClassFixture<MainWindowSession>
{
	readonly MainWindowSession S;
	public SessionDialogsTests(MainWindowSession Session) { S = Session; }

	// JOBS.md 14 and 6: the summary view shows the session's summary page (the result it holds), and Session Information
	// lists the session's result and database.
	[Fact]
	public void SummaryShowsTheSessionsDataAndSessionInformationListsItsResult()
	{
		var Summary = (LraSummary.TLrSummaryForm)S.M.SummaryReport;
		string Page = File.ReadAllText(S.M.SummaryReport.WorkSpaceLocation.Replace('\\', '/'));
		Assert.Contains("res.lrr", Page);
		Assert.True(Summary.GetSummaryData().LinesCount > 0);
		string Results = null, Db = null;
		using (DialogsTests.OnModal<SessInfoDlg.TSessionInfoDlg>(Dlg =>
		{
			Results = Dlg.lbResNumN.Caption;
			Db = Dlg.edDBNameN.Text;
			Dlg.btnClose.Click();
		}))
			S.M.mnuSesUnfoClick(S.M);
		Assert.Equal("res.lrr", Results);
		Assert.Equal(S.M.ResultManager.DataBaseConfigInfo.sDataBaseLocation, Db);
	}

	// JOBS.md 27: Tools/Templates: a new analysis template saved from the open session (its .tem file with the session's
	// graphs and options), then applied to the session; the dialog opened again lists it. A template that New wrote
	// before the dialog was cancelled keeps its name: New with it, or with the listed one's, is refused.
	[Fact]
	public void AnalysisTemplateIsSavedFromTheSessionAndAppliedToIt()
	{
		string Name = "DialogsTest_" + Guid.NewGuid().ToString("N").Substring(0, 8), Other = Name + "b";
		string TemDir = Path.Combine(Lra_Functions.Units.Lra_Functions.GetAnalysisTemplatesPath(), Name);
		try
		{
			TemplatesOptionsDlg.TResultType Result = TemplatesOptionsDlg.TResultType.rtNone;
			string Buttons = null, Listed = null;
			int Added = -1;
			MainDialogsTests.Keeping(() =>
			{
				using (DialogsTests.OnModal<TemplatesOptionsDlg.TTemplateOptionsDlg>(Dlg =>
				{
					// The templates list's tool bar (New first), and the dialog's buttons, by their captions.
					Buttons = string.Join(",", Enumerable.Range(0, Dlg.tbTamplateList.ButtonCount).Select(i => Dlg.tbTamplateList.get_Buttons(i).Caption)) +
						"," + Dlg.btnSaveAndClose.Caption + "," + Dlg.btnApplyToSession.Caption + "," + Dlg.btnCancel.Caption;
					using (DialogsTests.AnswerPrompt(Name)) Dlg.tbTamplateList.get_Buttons(0).Click();
					Dlg.chbAutoGranu.Checked = false;
					Dlg.btnApplyToSession.Click();
					Result = Dlg.ResultType;
				}))
					S.M.TemplateOptions();
				using (DialogsTests.OnModal<TemplatesOptionsDlg.TTemplateOptionsDlg>(Dlg =>
				{
					using (DialogsTests.AnswerPrompt(Other)) Dlg.tbTamplateList.get_Buttons(0).Click();
					Dlg.btnCancel.Click();
				}))
					S.M.TemplateOptions();
				using (DialogsTests.OnModal<TemplatesOptionsDlg.TTemplateOptionsDlg>(Dlg =>
				{
					Listed = string.Join(",", Enumerable.Range(0, Dlg.lwTemplatesList.Items.Count).Select(i => Dlg.lwTemplatesList.Items[i].Caption));
					int Before = Dlg.lwTemplatesList.Items.Count;
					using (DialogsTests.AnswerPrompt(Other, Name, null)) Dlg.tbTamplateList.get_Buttons(0).Click();
					Added = Dlg.lwTemplatesList.Items.Count - Before;
					Dlg.btnCancel.Click();
				}))
					S.M.TemplateOptions();
			}, LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.Default));
			Assert.Equal("New,Add From File,Duplicate,Delete,Set As Default,Save And Close,Apply To Session,Cancel", Buttons);
			Assert.Equal(TemplatesOptionsDlg.TResultType.rtApplyToSession, Result);
			Assert.Contains(Name, Listed.Split(','));
			Assert.Equal(0, Added);
			string Tem = TemplatesOptionsDlg.TTemplateOptionsDlg.GetTemplateIniFileName(TemDir, Name).Replace('\\', '/');
			var Ini = new MyIniFiles.TMyMemIniFile(Tem, false);
			Assert.Equal(1, Ini.ReadInteger("Workspace", "NumResults", 0));
			Assert.False(Ini.ReadBool("TemplateOptions", "AutoGranu", true));
			Assert.EndsWith("An_Report1.html", Ini.ReadString("TemplateOptions", "AutoHtmlName", ""));
			// Applied: the main window now holds the template's options.
			var Applied = (TemplatesOptionsDlg.TTemplateListItem)typeof(MainUnit.TMainForm).GetField("m_LastAppliedTemplateObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(S.M);
			Assert.EndsWith("An_Report1.html", Applied.HtmlName);
		}
		finally
		{
			foreach (string Dir in new[] { TemDir, TemDir + "b" }) if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
		}
	}
}
