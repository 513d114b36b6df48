using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Xunit;
using WinForms = System.Windows.Forms;
using Answers = ReportTemplateTests.Answers;

/// <summary>
/// One start of the program through Main (a process holds one main window): with a session on the
/// command line, which File > Close closes; then File > New, Save As, Open and Close, their file
/// dialogs answered; then the menus are walked and the no-session items clicked, and the window is
/// closed through File > Exit. Other modal windows that open meanwhile are closed and their view
/// classes kept.
/// </summary>
public class MainWindowRun
{
	public readonly string Session = Path.Combine(Path.GetTempPath(), "MainWindowTests_" + Guid.NewGuid().ToString("N"), "s.lra");
	public readonly string Layout = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "layout.xml";
	public readonly List<string> Shown = new List<string>(), Unbound = new List<string>();
	public List<string> SavedMru;
	public string WorkSpace, Mru, Caption, HelpFile, MenuBar, SummaryViewMenu, Panes, TreeButtonsOutOfPane, AddNewItemMenu;
	public int Results = -1, ResultsAfterClose = -1, MenuBarEntries, FileMenuLines = -1, FileMenuSeparators;
	public string NewValues, SavedAs, OpenedValues, CrossedValues, OpenedWorkSpace, SavedOnClose;
	public int ResultsAfterSaveOnClose = -1, ResultsAfterCancel = -1, ResultsAfterDelete = -1;
	public string SessionInfoName, CrossedTestIds, CrossedParts, LeftAfterDelete;
	bool Answering;
	public bool OptionsEscaped, ReportJobsShown, Locked, ClassicHidesAlerts, DefaultShowsAlerts, StartPage, NewReportEnabled, SplashTakenOverAndClosed;
	public Exception Failure, FileMenuFailure;

	/// <summary>A session of one result (transaction trx every 5 s for 600 s) at Session, of version VerNo, as the
	/// session database keeps it.</summary>
	internal static void MakeSession(string Session, int VerNo = 20)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(Session));
		var Db = new database.TLra_DatabaseDataModule(new LRTypes.DBConfigRec { DBType = 1, sDataBaseLocation = Session });
		Db.CreateNewDataBase();
		Db.ExecuteNonQuery("INSERT INTO Result VALUES (0, 'res1.lrr', 'scen', 0, 600)");
		Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (1, 'Transaction', 'trx', -1)");
		Db.ExecuteNonQuery("INSERT INTO Host VALUES (1, 'host1', 'u', 'u')");
		for (int t = 0; t < 600; t += 5)
			Db.ExecuteNonQuery("INSERT INTO Event_meter ([Event Instance ID],[Event ID],[End Time],[Value],[Status1],[Host ID],[Result ID],[Aminimum],[Amaximum],[AsumSq],[Acount]) VALUES (" + t + ",1," + t + ",1,1,1,0,1,1,1,1)");
		new metadata_info.TGalratra_MetadataInfo(Db).SaveToFile(Session);
		Db.Free();
		File.WriteAllText(Session, "[Workspace]\r\nVerNo=" + VerNo + "\r\nNumResults=1\r\nSessionStartTime=0\r\nSessionEndTime=600\r\nDBType=1\r\n[Result0]\r\nResultPath=" +
			Path.Combine(Path.GetDirectoryName(Session), "res1.lrr").Replace('/', '\\') + "\r\nScenarioStartTime=1000\r\nScenarioEndTime=1600\r\n");
	}

	public MainWindowRun()
	{
		MakeSession(Session);
		// The layout the window starts with is the one it saved last time; its date shows the new save.
		File.SetLastWriteTimeUtc(Layout, new DateTime(2000, 1, 1));
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		Borland.Delphi.Units.System.CommandLine = new[] { "Analysis.exe", "-RESULTPATH", Session };
		var Closer = new WinForms.Timer { Interval = 300 };
		var Clock = System.Diagnostics.Stopwatch.StartNew();
		var Seen = new HashSet<WinForms.Form>();
		Closer.Tick += (s, e) =>
		{
			if (Clock.ElapsedMilliseconds > 60000) { Failure = Failure ?? new TimeoutException("The window did not close"); Closer.Stop(); WinForms.Application.ExitThread(); }
			// A window is closed on the tick after the one that saw it (a file dialog closed at once deadlocks Mono);
			// while a step answers its windows itself, they are left to it.
			foreach (WinForms.Form F in WinForms.Application.OpenForms.Cast<WinForms.Form>().ToArray())
				if (F.Modal && F.Visible && !Answering && !Seen.Add(F)) { Shown.Add((F.Tag ?? F).GetType().Name); F.Close(); }
		};
		// Each step runs on its own tick, so the window's idle passes run in between, as between a user's clicks.
		var Steps = new Action<MainUnit.TMainForm>[] { WithSession, NewSaveAsOpen, WithoutSession };
		int Step = 0;
		var Run = new WinForms.Timer { Interval = 1500 };
		Run.Tick += (s, e) =>
		{
			// The first step waits for the window's message loop (Main opens the session before it, and a tick may come
			// while the opening processes messages).
			if (Step == 0 && !WinForms.Application.MessageLoop) return;
			try { Steps[Step++](MainUnit.Units.MainUnit.MainForm); }
			catch (Exception E) { Failure = E; Step = Steps.Length; }
			if (Step == Steps.Length) { Run.Stop(); MainUnit.Units.MainUnit.MainForm.mnuFileExit.Click(); }
		};
		// An exception that gets out to Win Forms (closing included) fails the run instead of showing its dialog.
		System.Threading.ThreadExceptionEventHandler Escaped = (s, e) => Failure = Failure ?? e.Exception;
		WinForms.Application.ThreadException += Escaped;
		Closer.Start();
		Run.Start();
		try { MainUnit.Units.Program.Main(); }
		finally { WinForms.Application.ThreadException -= Escaped; Closer.Stop(); Run.Stop(); Borland.Delphi.Units.System.CommandLine = null; Lra_Functions.Units.Lra_Functions.COMServerMode = false; LraSplash.Units.LraSplash.SplashScreen = null; }
		string Key = LraConfigUtils.TConstUtil.Get_Registry_RecentFiles(LraConfigUtils.TConstUtil.TRegistryScope.User, Lra_Functions.Units.Lra_Functions.g_ProductRegName);
		SavedMru = Enumerable.Range(0, 4).Select(i => Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Key)?.GetValue("File" + i) as string).ToList();
	}

	void WithSession(MainUnit.TMainForm M)
	{
		var Splash = LraSplash.Units.LraSplash.SplashScreen;
		SplashTakenOverAndClosed = Splash != null && Splash.Owner == M && !Splash.Visible;
		var FileItem = (WinForms.ToolStripMenuItem)M.Form.MainMenuStrip.Items[0];
		FileMenuSeparators = FileItem.DropDownItems.OfType<WinForms.ToolStripSeparator>().Count();
		FileMenuLines = Enumerable.Range(0, M.FileMenu.Count).Count(i => M.FileMenu[i].IsLine());
		MenuBar = string.Join(",", M.Form.MainMenuStrip.Items.Cast<WinForms.ToolStripItem>().Select(I => I.Text).Where(T => !string.IsNullOrEmpty(T)));
		var Bar = M.Form.MainMenuStrip.Items.Cast<WinForms.ToolStripMenuItem>().ToList();
		MenuBarEntries = Bar.Count;
		SummaryViewMenu = string.Join(",", Bar.Where(I => I.Text == "View").SelectMany(I => I.DropDownItems.Cast<WinForms.ToolStripItem>()).Select(I => I.Text));
		Panes = string.Join(",", Enumerable.Range(M.N14.MenuIndex + 1, M.mnuWindows.Count - M.N14.MenuIndex - 1).Select(i => M.mnuWindows[i].Caption));
		WorkSpace = M.ResultManager.WorkSpacePath;
		Results = M.ResultManager.GetResultCount();
		Caption = M.Caption;
		Mru = M.MruFilesList[0];
		ReportJobsShown = M.mnuMSWordRep.Visible && M.CrystalReports1.Visible && M.mnuSiebelDBD.Visible;
		// The graph tree pane's tool buttons lie inside the pane, and Add New Item drops its menu down under it.
		var Tree = (GraphsTreeViewForm.TGraphsTreeViewForm)typeof(MainUnit.TMainForm).GetField("GraphsTreeViewForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(M);
		var Pane = Tree.WinControl.RectangleToScreen(Tree.WinControl.ClientRectangle);
		TreeButtonsOutOfPane = string.Join(",", Enumerable.Range(0, Tree.ToolBar1.ButtonCount).Select(i => Tree.ToolBar1.get_Buttons(i).WinControl).Where(B => !Pane.Contains(B.RectangleToScreen(B.ClientRectangle))).Select(B => B.Name));
		var Drop = (WinForms.ToolStripDropDown)typeof(TPopupMenu).GetField("Strip", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Tree.AddPopupMenu);
		Tree.btnAddNewItem.Click();
		AddNewItemMenu = Drop.Visible ? string.Join(",", Drop.Items.Cast<WinForms.ToolStripItem>().Select(I => I.Text)) : "";
		Drop.Close();
		M.CrossWithResult1.Click();
		M.mnuFileClose.Click();
		ResultsAfterClose = M.ResultManager.GetResultCount();
	}

	/// The session's values: its results' names and start times, and the sum of the measured values.
	static string Values(MainUnit.TMainForm M)
	{
		string V = M.ResultManager.GetDatabaseHandle().ExecuteScalar("select sum([Value]) from Monitor_meter") + ";";
		for (int i = 0; i < M.ResultManager.GetResultCount(); i++) V += Path.GetFileName(M.ResultManager.GetResult(i).ResultName.Replace('\\', '/')) + " " + M.ResultManager.GetResult(i).StartTime.AbsoluteTime + ";";
		return V;
	}

	/// File > New opens a result as a new session, Save As saves it to the folder typed in the file dialog (a later
	/// Save saves in place), Close closes it and Open opens it again, Session Information names it, Cross With Result
	/// adds a result picked in the file dialog and File Delete removes the session; a new session closed with "Yes" to
	/// the save question goes through Save As.
	void NewSaveAsOpen(MainUnit.TMainForm M)
	{
		string Dir, Lrr = SessionTests.ImportedResult(out Dir);
		Answering = true;
		try
		{
			using (new Answers(Answers.File(Lrr))) M.New1.Click();
			NewValues = Values(M);
			using (new Answers(Answers.File(Path.Combine(Dir, "run1")))) M.SaveAs.Click();
			SavedAs = M.ResultManager.WorkSpacePath;
			// File > Save: no file dialog shows (Answers fails on one).
			using (new Answers()) M.Save1.Click();
			using (new Answers()) M.mnuFileClose.Click();
			using (new Answers(Answers.File(Path.Combine(Dir, "run1", "run1.lra")))) M.Open1.Click();
			OpenedValues = Values(M);
			OpenedWorkSpace = M.ResultManager.WorkSpacePath;
			using (new Answers(Answers.On<SessInfoDlg.TSessionInfoDlg>(F => { SessionInfoName = F.lbName.Caption; F.btnClose.Click(); }))) M.mnuSesUnfo.Click();
			// File > Cross With Result: Add picks a second result in the file dialog, OK adds it (not from test management,
			// test id -1), and the graph tree keeps its one Report and one Graph part.
			string Dir2, Lrr2 = SessionTests.ImportedResult(out Dir2, "res2", "20", "30");
			using (new Answers(Answers.On<LRCrossForm.TCrossForm>(F => { F.AddBtn.Click(); F.OkBtn.Click(); }), Answers.File(Lrr2))) M.CrossWithResult1.Click();
			CrossedValues = Values(M);
			CrossedTestIds = string.Join(",", Enumerable.Range(0, M.ResultManager.GetResultCount()).Select(i => M.ResultManager.GetResult(i).iTestID));
			var Root = ((TTreeView)typeof(MainUnit.TMainForm).GetField("GraphsTreeView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(M)).Items.GetFirstNode();
			CrossedParts = string.Join(",", Enumerable.Range(0, Root.Count).Select(i => Root.get_Item(i).Text));
			// File > File Delete, "Yes": the session of two results is closed and its files removed.
			using (new Answers(Answers.Click("Yes"))) M.mnuFileDelete.Click();
			ResultsAfterDelete = M.ResultManager.GetResultCount();
			LeftAfterDelete = string.Join(",", Directory.Exists(Path.Combine(Dir, "run1")) ? Directory.GetFiles(Path.Combine(Dir, "run1"), "*", SearchOption.AllDirectories) : new string[0]);
			using (new Answers(Answers.File(Lrr))) M.New1.Click();
			using (new Answers(Answers.Click("Yes"), Answers.File(Path.Combine(Dir, "run2")))) M.mnuFileClose.Click();
			SavedOnClose = Path.Combine(Dir, "run2", "run2.lra");
			ResultsAfterSaveOnClose = M.ResultManager.GetResultCount();
		}
		catch (Exception E) { FileMenuFailure = E; }
		finally { Answering = false; }
	}

	void WithoutSession(MainUnit.TMainForm M)
	{
		var Items = new List<TMenuItem>();
		Action<TMenuItem> Walk = null;
		Walk = I => { Items.Add(I); for (int i = 0; i < I.Count; i++) Walk(I[i]); };
		foreach (TMenu Menu in new TMenu[] { M.MainFormMenu, M.MainPopupMenu, M.BreakdownPopupMenu, M.SummaryModePopupMenu, M.GettingFullDataPopupMenu })
			for (int i = 0; i < Menu.Items.Count; i++) Walk(Menu.Items[i]);
		// mnuChart and mnuDummy only hold the items the graphs and the window list put there (the
		// window list items show the panes through the dock content form).
		foreach (TMenuItem I in Items.Where(I => I.Count == 0 && !I.IsLine() && I != M.mnuChart && I != M.mnuDummy))
		{
			Delegate H = I.Action != null ? (Delegate)I.Action.OnExecute : I.OnClick;
			if (H == null || H.Target != M && H.Target != M.DockContentImages) Unbound.Add(I.Name + "/" + I.Caption + "/" + (H == null ? "null" : H.Target.GetType().Name + "." + H.Method.Name));
		}
		for (int i = 0; i < M.MainTBar.ButtonCount; i++)
		{
			TToolButton B = M.MainTBar.get_Buttons(i);
			Delegate H = B.Action != null ? (Delegate)B.Action.OnExecute : B.OnClick;
			if (B.Style != TToolButtonStyle.tbsSeparator && (H == null || H.Target != M)) Unbound.Add(B.Name);
		}
		bool WasLocked = M.mnuLayoutLocked.Checked;
		M.mnuLayoutLocked.Click();
		Locked = M.mnuLayoutLocked.Checked != WasLocked;
		M.mnuLayoutLocked.Click();
		M.mnuRestoreClassicLayout.Click();
		ClassicHidesAlerts = M.DockContentImages.dcwAlertsView.IsHidden;
		M.mnuRestoreDefaultLayout.Click();
		DefaultShowsAlerts = !M.DockContentImages.dcwAlertsView.IsHidden;
		M.btnShowStartPage.Action.Execute();
		StartPage = M.DockContentImages.dcwStartPage != null;
		// Escape closes the options dialog through its Cancel button, as a key press reaches the window.
		Answering = true;
		try
		{
			using (new Answers(F =>
			{
				typeof(WinForms.Form).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(F, new object[] { WinForms.Keys.Escape });
				OptionsEscaped = ((TCustomForm)F.Tag).ModalResult == TModalResult.mrCancel;
				if (!OptionsEscaped) F.Close();
			})) M.ToolsOptions.Click();
		}
		finally { Answering = false; }
		M.HelpAboutMenu.Click();
		M.ContentsAndIndex.Click();
		HelpFile = Borland.Vcl.Units.Forms.Application.HelpFile;
		M.CopyGraphOnly.Click();
		M.Templates1.Click();
		// New and Open show their file dialogs; cancelled, they leave the window without a session.
		M.New1.Click();
		M.Open1.Click();
		ResultsAfterCancel = M.ResultManager.GetResultCount();
		// The idle passes (HandleMenuEnabling) have disabled what needs a session.
		NewReportEnabled = M.mnuNewReport.Enabled;
	}
}

// JOBS.md 1, 2, 3, 4 and 33: the program starts through Main and opens the session on its command line, the
// main window's menus reach their handlers, and closing it saves the layout and the recent files.
[Collection("Forms")]
public class MainWindowTests : IClassFixture<MainWindowRun>
{
	readonly MainWindowRun R;
	public MainWindowTests(MainWindowRun Run) { R = Run; }

	[Fact]
	public void MainTakesTheSessionFromTheCommandLineAndClosingSavesLayoutAndRecentFiles()
	{
		Assert.Null(R.Failure);
		// Main shows the splash; the window takes it over and, with parameters on the command line, closes it at once.
		Assert.True(R.SplashTakenOverAndClosed);
		// The session named opens with its result, and File > Close closes it.
		Assert.Equal(1, R.Results);
		// The summary view's menu takes the place of the view menu (mnuChart); the window's own menus stay.
		Assert.Equal("&File,&Edit,&Graph,View,Reports,&Tools,&Windows,&Help", R.MenuBar);
		// Its items sit under its one view entry; flow and SLA are the main window's actions.
		Assert.Equal(8, R.MenuBarEntries);
		// The shipped general settings show Reports > MSWord Rep and Crystal Reports, and Tools > Siebel DBD.
		Assert.True(R.ReportJobsShown);
		Assert.Equal("Summary Filter,Exp To Excel,Show Properties,Start Flow,Start SLA,Web Copy", R.SummaryViewMenu);
		// The Windows menu names each pane as its tab does.
		Assert.Equal("Breakdown UITree Form,Graphs Tree View Form,Legend Form,Alerts Form,Desc Form,Notes Form,Grid View Form," +
			"LraConstants:RAW_DATA_TAB_NAME,Errors View Form", R.Panes);
		// The .dfm's '-' items show as separator lines.
		Assert.True(R.FileMenuLines > 0);
		Assert.Equal(R.FileMenuLines, R.FileMenuSeparators);
		Assert.EndsWith("s.lra", R.Caption);
		Assert.Equal("", R.TreeButtonsOutOfPane);
		Assert.Equal("Add Graph,Start Flow,Start SLA,New Report", R.AddNewItemMenu);
		Assert.Contains("TCrossForm", R.Shown);
		Assert.Equal(0, R.ResultsAfterClose);
		Assert.EndsWith(Path.GetFileName(R.Session), R.WorkSpace);
		Assert.Equal(R.WorkSpace, R.Mru);
		Assert.Contains(R.WorkSpace, R.SavedMru);
		Assert.True(File.GetLastWriteTimeUtc(R.Layout).Year > 2000);
		Assert.Contains("PersistString=\"Legend\"", File.ReadAllText(R.Layout));
	}

	// JOBS.md 2 to 6 from the File menu, the file dialogs answered as a user would.
	[Fact]
	public void NewSavesAsOpensAgainWithTheSameValuesAndYesOnCloseSavesANewSession()
	{
		Assert.Null(R.FileMenuFailure);
		// The result's two CPU points (12.5 and 13.5) and its scenario start (10:00:00).
		Assert.Equal("26;res.lrr 1114164000;", R.NewValues);
		Assert.EndsWith("run1\\run1.lra", R.SavedAs);
		Assert.Equal(R.SavedAs, R.OpenedWorkSpace);
		Assert.Equal(R.NewValues, R.OpenedValues);
		Assert.Equal("76;res.lrr 1114164000;res2.lrr 1114164000;", R.CrossedValues);
		Assert.Equal("-1,-1", R.CrossedTestIds);
		Assert.Equal(LraConstants.Units.LraConstants.PART_NAME_REPORT + "," + LraConstants.Units.LraConstants.PART_NAME_GRAPH, R.CrossedParts);
		Assert.Equal(0, R.ResultsAfterDelete);
		Assert.Equal("", R.LeftAfterDelete);
		Assert.Equal("run1.lra", R.SessionInfoName);
		Assert.True(File.Exists(R.SavedOnClose));
		Assert.Equal(0, R.ResultsAfterSaveOnClose);
	}

	[Fact]
	public void EveryMenuItemRunsAHandlerOfTheFormAndTheNoSessionOnesReachTheirWork()
	{
		Assert.Null(R.Failure);
		Assert.Equal("", string.Join("; ", R.Unbound));
		Assert.False(R.NewReportEnabled);
		Assert.True(R.Locked);
		Assert.True(R.ClassicHidesAlerts);
		Assert.True(R.DefaultShowsAlerts);
		Assert.True(R.StartPage);
		Assert.Contains("TAboutForm", R.Shown);
		Assert.True(R.OptionsEscaped);
		Assert.EndsWith(LraConstants.Units.LraConstants.APP_ANALYSIS_CHM, R.HelpFile);
		Assert.Contains("TTemplateOptionsDlg", R.Shown);
		Assert.Equal(2, R.Shown.Count(N => N == "DialogForm"));
		Assert.Equal(0, R.ResultsAfterCancel);
	}

	// JOBS.md 7: on a session with two graphs, Move Graph Up in the graphs tree puts the picked second graph
	// before the first, in the tree and in the order of the views.
	[Fact]
	public void MoveGraphUpPutsThePickedGraphBeforeTheOneAboveIt()
	{
		string Ws = Path.Combine(Path.GetTempPath(), "MainWindowTests_" + Guid.NewGuid().ToString("N"), "s.lra");
		MainWindowRun.MakeSession(Ws);
		var Main = FlowTests.OpenWindow(Ws);
		try
		{
			foreach (string T in new[] { "ResponseTime", "TransactionResponseTimePercentile" })
				Main.CreateView(new LraChart.TLra_ChartTemplate(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + T + LraConstants.Units.LraConstants.GRAPH_EXTENSION), Main.GetResultArrayForCreateView());
			var Tree = (GraphsTreeViewForm.TGraphsTreeViewForm)typeof(MainUnit.TMainForm).GetField("GraphsTreeViewForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Main);
			var Graphs = Tree.GetSpecificRoot(GraphsTreeViewForm.TGraphsTreeViewParts.GRAPH);
			object First = Graphs.get_Item(0).Data, Second = Graphs.get_Item(1).Data;
			Graphs.get_Item(1).Selected = true;
			bool Done = true;
			Main.ApplicationIdleHandler(Main, ref Done);
			Assert.True(Tree.btnMoveGraphUp.Enabled);
			Tree.btnMoveGraphUp.Click();
			Assert.Equal("Transaction Response Time (Percentile),Average Transaction Response Time", string.Join(",", Enumerable.Range(0, Graphs.Count).Select(i => Graphs.get_Item(i).Text)));
			Assert.Equal(new[] { Second, First }, Main.AllGraphs.Cast<object>().Skip(Main.AllGraphs.Count - 2));
		}
		finally { FlowTests.CloseMainWindow(Main); }
	}

	// Closing: a pane that is left to the finalizer once the main window is gone finalizes without it.
	[Fact]
	public void APaneLeftToTheFinalizerFinalizesWithoutTheMainWindow()
	{
		var Saved = MainUnitInf.Units.MainUnitInf.MainFormObj;
		var F = new Borland.Vcl.TForm(null);
		var Pane = new StandardDCW.TStandardDCW(F);
		MainUnitInf.Units.MainUnitInf.MainFormObj = null;
		try { typeof(System.ComponentModel.Component).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Pane, null); }
		finally { MainUnitInf.Units.MainUnitInf.MainFormObj = Saved; GC.SuppressFinalize(Pane); F.Free(); }
	}
}
