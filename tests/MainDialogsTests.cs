using System;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Xunit;

// JOBS.md 5-7, 9, 14-16, 22, 23, 26, 28, 33: the main window's dialogs and reports, each run from the main
// window's own handler; modal ones answered from a timer.
[Collection("Forms")]
public class MainDialogsTests
{
	static System.ComponentModel.Component App { get { return Borland.Vcl.Units.Forms.Application; } }

	/// Acts on the visible window of the program's form class T (a modal dialog) from the dialog's message loop, one
	/// action a tick while the dialog is open (not yet closing), in order.
	internal static void OnModal<T>(params Action<T>[] Acts) where T : TCustomForm
	{
		var Left = new System.Collections.Generic.Queue<Action<T>>(Acts);
		var Tm = new System.Windows.Forms.Timer { Interval = 50 };
		Tm.Tick += (s, e) =>
		{
			foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
				if (F.Tag is T && F.Visible && ((T)F.Tag).ModalResult == TModalResult.mrNone)
				{
					var Act = Left.Dequeue();
					if (Left.Count == 0) { Tm.Stop(); Tm.Dispose(); }
					Act((T)F.Tag);
					return;
				}
		};
		Tm.Start();
	}

	const string GraphTemplate = "[BasicInfo]\nTitle=Monitors\nTemplateName=MainDialogsTest\nChartGroup=Monitors\nEventName=*DimName=Monitor_meter;Value\n" +
		"[Graph Definitions]\nMainFactTableName=Monitor_meter\nDefaultDisplayType=dtLine\nNumSelectStrings=1\nBasicGroupBy=Event Name\n" +
		"HasGranularity=1\nTimeBasedXAxis=1\nRawDataDimension=End Time\n" +
		"[SelectString0]\nDimension=Value\nAggregateFunction=Avg\nResultSetAggregateFunction=Sum\nCountField=Acount\n" +
		"[Granularity]\nDimension=End Time\nGranularity=1\nTimeScale=2\n";

	/// The graph tree's one section, Monitors, with a graph template of the session's monitors (the dat folder's
	/// general settings name the sections and their graph files).
	static void WithGraphTemplate(Action A)
	{
		string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MainDialogsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		File.WriteAllText(Def, GraphTemplate.Replace("\n", "\r\n"));
		var G = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile;
		G.WriteString("UIGroups", "GroupNames", "Monitors");
		G.WriteInteger("Monitors", "NumGraphs", 1);
		G.WriteString("Monitors", "Graph0", "MainDialogsTest");
		try { A(); }
		finally { File.Delete(Def); Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true); }
	}

	/// The main window with a new session of an imported result (CPU 12.5 and 13.5), as -RESULTPATH opens it.
	static void WithSession(Action<MainUnit.TMainForm> A)
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = SessionTests.ImportedResult(out Dir);
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try
		{
			Assert.True(Main.CreatNewWorkSpace(Lrr.Replace('/', '\\'), true, true));
			A(Main);
		}
		finally
		{
			Main.Form.Dispose();
			MainUnit.Units.MainUnit.MainForm = null;
			MainUnitInf.Units.MainUnitInf.MainFormObj = null;
			uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
		}
	}

	/// The main window without a session.
	static void WithMain(Action<MainUnit.TMainForm> A)
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try { A(Main); }
		finally
		{
			Main.Form.Dispose();
			MainUnit.Units.MainUnit.MainForm = null;
			MainUnitInf.Units.MainUnitInf.MainFormObj = null;
			uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
		}
	}

	// JOBS.md 14: the summary report of a new session: the form builds its page from the summary data.
	[Fact]
	public void SummaryReportShowsTheSessionsSummary()
	{
		WithSession(Main =>
		{
			Assert.True(Main.CreateSummary(""));
			var Sum = (LraSummary.TLrSummaryForm)Main.get_TabViewList().get_Items(0);
			// The page shown: the scenario's duration, not its style sheet or script; the summary's Copy puts its text on
			// the clipboard.
			Assert.Equal(Sum.get_WorkSpaceLocation(), Sum.SummaryBrowser.LocationURL);
			Sum.Action_WebCopyExecute(null);
			string Text = System.Windows.Forms.Clipboard.GetText();
			Assert.Contains("59 seconds", Text);
			Assert.DoesNotContain("InfiniteWidth300HeightClass", Text);
			Assert.DoesNotContain("toggle_records", Text);
		});
	}

	// JOBS.md 7: Add Graph: the tree of graph templates that have data in the session; Open adds the graph's tab and
	// the dialog comes back for the next graph until it is closed.
	[Fact]
	public void AddGraphTreeOpensTheChosenGraph()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			int Tabs = Main.get_TabViewList().Count;
			string Shown = null;
			OnModal<LRTreeForm.TTreeForm>(F =>
			{
				Shown = F.NodeTree.Items[0].Text + "/" + F.NodeTree.Items[0].getFirstChild().Text;
				F.NodeTree.Items[0].getFirstChild().Selected = true;
				F.btnOpen.Click();
			}, F => F.btnClose.Click());
			Main.ActionAddGraph.Execute();
			Assert.Equal("Monitors/Monitors", Shown);
			Assert.Equal(Tabs + 1, Main.get_TabViewList().Count);
			Assert.IsType<LraSingleChartFrm.TLra_SingleChartForm>(Main.get_TabViewList().get_Items(Tabs));
		}));
	}

	// JOBS.md 12 and 31: View Raw Data on a graph, OK in its range dialog: the raw data pane shows the rows under their
	// column names (the other panes stay inside the main window), Copy Raw Data copies them and the pane's Save As
	// writes them; the graph data pane's Save As writes the graph's data.
	[Fact]
	public void RawDataPaneShowsTheRowsUnderTheirNamesAndCopyAndSaveAsWriteThem()
	{
		WithSession(Main =>
		{
			Main.CreateView(new LraChart.TLra_ChartTemplate(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "ExternalMonitor.def"), Main.GetResultArrayForCreateView());
			OnModal<RangeDlg.TRangeDialog>(D => D.btnOk.Click());
			// As the program runs it (not in COM server mode): the graph holds the main window meanwhile and refreshes the pane.
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
			try { ((LraSingleChartFrm.TLra_SingleChartForm)Main.ActiveGraph.Tag).ActionRawDataExecute(null); }
			finally { Lra_Functions.Units.Lra_Functions.COMServerMode = true; }
			// No hidden pane's form got a window meanwhile (one made while its pane has none is a top-level window over the
			// main window).
			Assert.DoesNotContain(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>(),
				F => F.Parent is DockContentWrapper.TDockContentWrapper && F.IsHandleCreated && !F.Parent.IsHandleCreated);
			var Raw = View<RawDataFrm.TRawDataForm>(Main);
			Assert.Same(Raw.Grid.Parent, Raw.Notebook.get_Controls(Raw.Notebook.PageIndex));
			int Value = Enumerable.Range(0, Raw.GridView.ColumnCount).Single(i => Raw.GridView.get_Columns(i).Caption == "Value");
			Assert.Equal("12.5 13.5", Raw.GridView.DataController.GetDisplayText(0, Value) + " " + Raw.GridView.DataController.GetDisplayText(1, Value));
			Main.HandleMenuEnabling();
			Assert.True(Main.CopyRawData.Enabled);
			Main.CopyRawData.Click();
			string[] Lines = System.Windows.Forms.Clipboard.GetText().TrimEnd().Split('\n');
			Assert.Equal(3, Lines.Length);
			Assert.Equal("Value", Lines[0].Split('\t')[Value]);
			string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MainDialogsTests_" + Guid.NewGuid().ToString("N"))).FullName;
			using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Path.Combine(Dir, "raw.xls")))) Raw.btnSaveAs.Click();
			Assert.Contains("13.5", File.ReadAllText(Path.Combine(Dir, "raw.xls")));
			var Data = View<GridViewFrm.TGridViewForm>(Main);
			Data.labRetrieveGraphDataClick(Data.labRetrieveGraphData);
			using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Path.Combine(Dir, "data.xls")))) Data.btnSaveAs.Click();
			Assert.Contains("13.5", File.ReadAllText(Path.Combine(Dir, "data.xls")));
		});
	}

	// JOBS.md 6: run-time settings: the session's scripts by group (as a load test result's tables hold them), the
	// selected script's name and path, its result, and the result's schedule in the schedule dialog.
	[Fact]
	public void RunTimeSettingsShowTheSessionsScriptsAndTheSchedule()
	{
		WithSession(Main =>
		{
			var Db = (database.TLra_AdoNet_DatabaseDataModule)Main.ResultManager.GetDatabaseHandle();
			Db.ExecuteNonQuery("INSERT INTO VuserEvent_meter ([Result ID], [Group ID], [Script ID]) SELECT [Result ID], 1, 1 FROM Result");
			Db.ExecuteNonQuery("INSERT INTO VuserGroup VALUES (1, 'g1')");
			Db.ExecuteNonQuery("INSERT INTO Script VALUES (1, 'login')");
			Db.ExecuteNonQuery("INSERT INTO RTSInfo SELECT 1, [Result ID], 1, 'login.usr', 'GUI', 'C:\\scripts\\login' FROM Result");
			string Tree = null, Script = null, Group = null, ResName = null, Schedule = null;
			OnModal<ScenarioForm.TTScenarioForm>(F =>
			{
				Tree = F.treeScripts.Items.Count + " " + F.treeScripts.Selected.Text;
				Script = F.lblScript.Caption + " " + F.edtScriptPath.Text;
				Group = F.lblGroup.Caption;
				ResName = F.lbValResName.Caption;
				Assert.True(F.btnSch.Enabled);
				OnModal<ScenarioSchDlg.TScenSchDlg>(D => { Schedule = D.groupManual.Visible + " " + D.groupGoalOriented.Visible; D.btnOk.Click(); });
				F.btnSch.Click();
				F.btnClose.Click();
			});
			Main.actViewRTSExecute(null);
			// One result (its node hidden), the group with its one script (the script's node hidden).
			Assert.Equal("1 " + LraConstants.Units.LraConstants.RTS_GROUP + "g1", Tree);
			Assert.Equal("login C:\\scripts\\login", Script);
			Assert.Equal("g1", Group);
			Assert.Equal("res.lrr", ResName);
			Assert.Equal("True False", Schedule);
		});
	}

	// JOBS.md 5: cross with result: the dialog lists the session's results, a second result is added (as the Add
	// button adds the one picked) and OK rebuilds the session with both.
	[Fact]
	public void CrossWithResultAddsTheCheckedResultsToTheSession()
	{
		WithSession(Main =>
		{
			string Dir2;
			string Lrr2 = SessionTests.ImportedResult(out Dir2, "res2", "20", "30").Replace('/', '\\');
			string Listed = null;
			OnModal<LRCrossForm.TCrossForm>(F =>
			{
				Listed = F.CheckListBox1.Items.Count + " " + F.CheckListBox1.get_Checked(0);
				F.m_ResultsData[F.CheckListBox1.Items.Count] = new LRTypes.TResultDataRec { sLocalPathe = Lrr2, iTestID = -1, iRunID = -1 };
				F.AddToResultCheckList();
				F.OkBtn.Click();
			});
			Main.AddResult1Click(null);
			Assert.Equal("1 True", Listed);
			Assert.Equal(2, Main.ResultManager.GetResultCount());
			Assert.Equal("res2.lrr", Path.GetFileName(Main.ResultManager.GetResult(1).ResultName.Replace('\\', '/')));
		});
	}

	// JOBS.md 1: the command line's Name=Value parameters, each one whole as the program gets it, with or without a
	// leading dash; ConnectToTD=1 connects to the test-management server, which leaves DIAGNOSTICS unread.
	[Fact]
	public void CommandLineNameValueParametersAreReadWithOrWithoutADash()
	{
		WithMain(Main =>
		{
			var Info = typeof(MainUnit.TMainForm).GetField("m_AfterCreateCmdInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			Func<string[], string> Diagnostics = Args =>
			{
				Borland.Delphi.Units.System.CommandLine = new[] { "Analysis.exe" }.Concat(Args).ToArray();
				Main.ParseCommandLineParameters();
				var I = (LRTypes.TMainCommandInfo)Info.GetValue(Main);
				// The command it posts for after the start (File > New) is not run.
				Info.SetValue(Main, new LRTypes.TMainCommandInfo());
				return I.bEnabled ? I.CmdStrAddInfo[0] : null;
			};
			try
			{
				Assert.Equal("JMETER", Diagnostics(new[] { "DIAGNOSTICS=JMeter" }));
				Assert.Equal("J METER", Diagnostics(new[] { "-DIAGNOSTICS=J Meter" }));
				Assert.Null(Diagnostics(new[] { "ConnectToTD=1", "DIAGNOSTICS=JMeter" }));
			}
			finally { Borland.Delphi.Units.System.CommandLine = null; }
		});
	}

	static System.Windows.Forms.TreeView GraphsTree(MainUnit.TMainForm Main)
	{
		return (System.Windows.Forms.TreeView)((TWinControl)typeof(MainUnit.TMainForm).GetField("GraphsTreeView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Main)).WinControl;
	}

	/// The user types the new name into the edit box of the graph tree's node being edited and leaves it.
	internal static void TypeNodeName(MainUnit.TMainForm Main, string Name)
	{
		var Tree = GraphsTree(Main);
		((System.Windows.Forms.TextBox)typeof(System.Windows.Forms.TreeView).GetField("edit_text_box", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Tree)).Text = Name;
		Tree.SelectedNode.EndEdit(false);
	}

	// JOBS.md 7: in the graph tree, a graph renamed to an empty name keeps its name; Undo of a rename gives the view
	// its old title back, so Duplicate Graph names the copy after it; the copy becomes the active graph.
	[Fact]
	public void GraphRenameUndoAndDuplicateFromTheGraphTree()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			Main.CreateView(new LraChart.TLra_ChartTemplate(GraphDef), Main.GetResultArrayForCreateView());
			var Node = GraphsTree(Main).SelectedNode;
			var View = (LRView.TLra_TabView)Main.ActiveGraph.Tag;
			string Old = Node.Text;
			Action<string> Rename = Name => { Node.BeginEdit(); TypeNodeName(Main, Name); };
			Rename("");
			Assert.Equal(Old, Node.Text);
			Rename("Renamed");
			Assert.Equal("Renamed", View.Caption);
			// The undo tells the main window to update the graph's title (outside COM server mode).
			// As the program runs it (not in COM server mode): the graph holds the main window meanwhile and refreshes the pane.
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
			try { Main.mnuUndoAction.Click(); }
			finally { Lra_Functions.Units.Lra_Functions.COMServerMode = true; }
			Assert.Equal(Old + "|" + Old + "|" + Old, Node.Text + "|" + Main.ActiveGraph.TabText + "|" + View.Caption);
			Main.mnuDuplicateGraph.Click();
			Assert.Equal(LraConstants.Units.LraConstants.W_COPY_OF + Old, Main.ActiveGraph.TabText);
		}));
	}

	// JOBS.md 9: the global filter: the grid offers the session's global dimensions (time, value); OK applies the filter to the open graphs
	// and keeps the "reset prior filtering" choice in the general settings.
	[Fact]
	public void GlobalFilterDialogAppliesToTheOpenGraphs()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			Main.CreateView(new LraChart.TLra_ChartTemplate(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MainDialogsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION), Main.GetResultArrayForCreateView());
			string Dims = null;
			OnModal<GlobalFilterForm.TGlobalFilterFrm>(F =>
			{
				var G = Enumerable.Range(0, F.ComponentCount).Select(i => F.get_Components(i)).OfType<FilterGridForm.TFilterGridFrm>().Single().FilterGrid;
				Dims = string.Join(",", Enumerable.Range(1, G.RowCount - 1).Select(r => G.get_Cells(0, r)));
				F.chbResetPrior.Checked = true;
				F.btnOk.Click();
			});
			Main.btnGlobalFilterClick(null);
			Assert.Equal(LraConstants.Units.LraConstants.TIME_DIM_NAME + ",Value", Dims);
			Assert.True(Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadBool("GlobalFilter", "ResetGraphsPriorFiltering", false));
		}));
	}

	// JOBS.md 15: the EJB source paths and the Siebel application servers are read from the application ini, edited
	// (a path moved up, a server deleted) and written back by OK.
	[Fact]
	public void EjbPathsAndSiebelServersAreReadEditedAndSaved()
	{
		string Ini = LraConfigUtils.TConstUtil.Get_Ini_FileName();
		var F = new MyIniFiles.TMyMemIniFile(Ini, false);
		F.WriteString("EjbPath", "Path_0", "C:\\src\\a");
		F.WriteString("EjbPath", "Path_1", "C:\\src\\b\\");
		F.WriteInteger("SiebelDBSQL", "AppSDBDSrvCount", 2);
		F.WriteString("SiebelDBSQL", "AppSDBD0Name", "app1");
		F.WriteString("SiebelDBSQL", "AppSDBD1Name", "app2");
		F.WriteBool("SiebelDBSQL", "AppSDBD1TZone", false);
		F.WriteString("SiebelDBSQL", "AppSDBD1TDiff", "3");
		F.UpdateFile();
		try
		{
			WithMain(Main =>
			{
				string Paths = null, Servers = null, Buttons = "";
				OnModal<EjbPathDialog.TEjbPathDlg>(D =>
				{
					Paths = D.List1.Items.Text;
					Buttons += string.Join(",", new TControl[] { D.BtnAdd, D.BtnRemove, D.BtnUp, D.BtnDown, D.BtnOk, D.BtnCancel, D.BtnHelp }.Select(B => B.Caption)) + ";";
					D.List1.ItemIndex = 1;
					D.BtnUp.Click();
					D.BtnOk.Click();
				});
				Assert.True(Main.GoEjbSoucePath());
				Assert.Equal("C:\\src\\a\\\r\nC:\\src\\b\\\r\n", Paths);
				OnModal<SiebelSQLCfg.TSiebelSQLDlg>(D =>
				{
					var C = D.AppServerListTableView1.DataController;
					Servers = C.RecordCount + " " + C.get_Values(0, 0) + " " + C.get_Values(1, 0) + " " + C.get_Values(1, 2);
					Buttons += string.Join(",", new TControl[] { D.btnInsert, D.btnDelete, D.btnOK, D.btnCancel, D.btnHelp }.Select(B => B.Caption));
					C.FocusedRecordIndex = 0;
					D.btnDelete.Click();
					D.btnOK.Click();
				});
				Main.mnuSiebelDBDClick(null);
				Assert.Equal("2 app1 app2 3", Servers);
				Assert.Equal("Add,Remove,Up,Down,Ok,Cancel,Help;Insert,Delete,OK,Cancel,Help", Buttons);
			});
			var R = new MyIniFiles.TMyMemIniFile(Ini, false);
			Assert.Equal("C:\\src\\b\\", R.ReadString("EjbPath", "Path_0", ""));
			Assert.Equal("C:\\src\\a\\", R.ReadString("EjbPath", "Path_1", ""));
			Assert.Equal(1, R.ReadInteger("SiebelDBSQL", "AppSDBDSrvCount", 0));
			Assert.Equal("app2", R.ReadString("SiebelDBSQL", "AppSDBD0Name", ""));
			Assert.False(R.ReadBool("SiebelDBSQL", "AppSDBD0TZone", true));
			Assert.Equal("3", R.ReadString("SiebelDBSQL", "AppSDBD0TDiff", ""));
		}
		finally
		{
			F = new MyIniFiles.TMyMemIniFile(Ini, false);
			F.EraseSection("EjbPath");
			F.EraseSection("SiebelDBSQL");
			F.UpdateFile();
		}
	}

	// JOBS.md 33: About shows the product's about box with its OK button; the splash screen that the program shows
	// at start is taken over by the main window and closed once it is up.
	[Fact]
	public void AboutBoxAndSplashScreen()
	{
		var Splash = new LraSplash.TLraSplashForm(App);
		Splash.Show();
		LraSplash.Units.LraSplash.SplashScreen = Splash;
		try
		{
			WithMain(Main =>
			{
				Assert.Same(Main, Splash.Owner);
				Assert.True(Splash.CanAutoClose);
				Assert.False(Splash.Visible);
				bool InBox = false;
				int Teams = 0;
				OnModal<HelpAbout.TAboutForm>(D =>
				{
					// OK lies on the about box, over it, not hidden under it.
					var Ok = D.FOkButton.WinControl;
					InBox = D.FOkButton.Parent != D && D.FOkButton.Parent != null && Ok.Parent.GetChildAtPoint(new System.Drawing.Point(Ok.Left + 2, Ok.Top + 2)) == Ok;
					// Ctrl+Alt with a left click on the version label shows the teams' box, closed by its Close button.
					OnModal<HelpAbout100.TFormHelpAbout100>(T =>
					{
						try { T.btnClose.Click(); Teams = T.ModalResult == TModalResult.mrOk ? T.Pages.PageCount : -1; }
						finally { if (T.ModalResult == TModalResult.mrNone) T.ModalResult = TModalResult.mrCancel; }
					});
					D.LabelAna100MouseDown(D.LabelAna100, TMouseButton.mbLeft, (TShiftState)14, 0, 0);
					D.FOkButton.Click();
				});
				Main.HelpAboutMenuClick(null);
				Assert.True(InBox);
				Assert.Equal(8, Teams);
			});
		}
		finally { LraSplash.Units.LraSplash.SplashScreen = null; }
	}

	// JOBS.md 8: overlay: the dialog offers the other open graph of the same time axis; OK with Overlay adds the
	// overlaid graph's tab.
	[Fact]
	public void OverlayDialogOverlaysTheActiveGraphWithAnother()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MainDialogsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			Main.CreateView(new LraChart.TLra_ChartTemplate(Def), Main.GetResultArrayForCreateView());
			Main.CreateView(new LraChart.TLra_ChartTemplate(Def), Main.GetResultArrayForCreateView());
			int Tabs = Main.get_TabViewList().Count;
			string Offered = null;
			OnModal<OverlayDialog.TOverlayDlg>(D =>
			{
				Offered = D.OverlayCombo.Items.Count + " " + D.RadioOverlay.Checked;
				D.BitBtn3.Click();
			});
			Main.OverlayGraphs();
			Assert.Equal("1 True", Offered);
			Assert.Equal(Tabs + 1, Main.get_TabViewList().Count);
			var View = (LraChartForm.TLra_ChartForm)Main.get_TabViewList().get_Items(Tabs);
			Assert.Equal(LRTypes.TLra_ChartType.lrc_OVERLAY, View.GetChartDocument().GetChartType());
		}));
	}

	// JOBS.md 26: print: the configuration dialog lists the open graphs with the active one ticked, "All" ticks them
	// all and OK hands them on to the printer dialog (cancelled here: nothing is printed).
	[Fact]
	public void PrintConfigurationSelectsTheGraphsToPrint()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			string Def = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MainDialogsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			Main.CreateView(new LraChart.TLra_ChartTemplate(Def), Main.GetResultArrayForCreateView());
			Main.CreateView(new LraChart.TLra_ChartTemplate(Def), Main.GetResultArrayForCreateView());
			string Listed = null;
			bool AskedPrinter = false;
			OnModal<PrintConfig.TPrintConfiguration>(D =>
			{
				var L = D.GraphsListBox;
				Listed = L.Items.Count + " " + L.get_Checked(1) + " " + D.CurrentRadioBtn.Checked;
				D.RadioBtnMouseDown(D.AllRadioBtn, TMouseButton.mbLeft, default(TShiftState), 0, 0);
				D.OKButton.Click();
				var Tm = new System.Windows.Forms.Timer { Interval = 50 };
				Tm.Tick += (s, e) =>
				{
					foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
						if (F.Modal && F.Tag == null && F.Visible) { Tm.Stop(); AskedPrinter = true; F.DialogResult = System.Windows.Forms.DialogResult.OK; return; }
				};
				Tm.Start();
			});
			Main.mnuPrintClick(null);
			Assert.Equal("2 True True", Listed);
			Assert.Equal(2, PrintConfig.Units.PrintConfig.PrintConfiguration.SelectedGraphs.Length);
			Assert.True(AskedPrinter);
			Assert.False(Borland.Vcl.Units.Printers.Printer().Printing);
		}));
	}

	// JOBS.md 26: the tool bar's Print sends the active graph: the printer's page (caught as the title's font is set)
	// holds the graph.
	[Fact]
	public void PrintButtonPrintsTheActiveGraphOnAPage()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			Main.CreateView(new LraChart.TLra_ChartTemplate(GraphDef), Main.GetResultArrayForCreateView());
			var P = Borland.Vcl.Units.Printers.Printer();
			System.Drawing.Bitmap Page = null;
			P.Canvas.Font.OnChange = S => Page = Page ?? (System.Drawing.Bitmap)typeof(TPrinter).GetField("FPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(P);
			try { Main.btnPrint.Click(); }
			finally { P.Canvas.Font.OnChange = null; }
			Assert.False(P.Printing);
			Assert.NotNull(Page);
			Assert.Contains(Enumerable.Range(0, Page.Height / 4), y => Page.GetPixel(Page.Width / 2, y * 4).ToArgb() != -1);
		}));
	}

	// JOBS.md 15: alerts configuration: each rule of the dat folder's SAP rules is a row (its threshold in an edit box,
	// its condition around it); a rule switched off and a new threshold are saved back to the rules file.
	[Fact]
	public void AlertsConfigurationEditsAndSavesTheRules()
	{
		string Rules = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "Diagnostics", "Alerts", "SAP_Rules.xml");
		string Kept = File.ReadAllText(Rules);
		File.WriteAllText(Rules, "<?xml version=\"1.0\"?><alerts><alert><enabled>1</enabled><condition>CPU above [limit] percent</condition><limit>80</limit></alert></alerts>");
		try
		{
			WithMain(Main =>
			{
				string Row = null;
				OnModal<AlertsConfig.TAlertsConfigDlg>(D =>
				{
					var R = AlertsConfig.Units.AlertsConfig.mapEditsAndNodes.Single();
					Row = R.lblBefore.Caption + "|" + R.txtEdit.Text + "|" + R.lblAfter.Caption + "|" + R.chkEnabled.Checked + " " + D.cmdSave.Visible +
						" " + D.cmdLoad.Caption + "," + D.cmdSave.Caption + "," + D.cmdCancel.Caption + "," + D.cmdHelp.Caption;
					R.txtEdit.Text = "90";
					R.chkEnabled.Checked = false;
					D.cmdSave.Click();
				});
				Main.mnuSAPDiagAalertscfgClick(null);
				Assert.Equal("CPU above |80| percent|True True Load,Save,Cancel,Help", Row);
			});
			string Saved = File.ReadAllText(Rules);
			Assert.Contains("<enabled>0</enabled>", Saved);
			Assert.Contains("<limit>90</limit>", Saved);
		}
		finally { File.WriteAllText(Rules, Kept); }
	}

	/// The view of class T that the main window owns (its docked views).
	static T View<T>(MainUnit.TMainForm Main) where T : class
	{
		return Enumerable.Range(0, Main.ComponentCount).Select(i => Main.get_Components(i)).OfType<T>().Single();
	}

	// JOBS.md 16: the errors view: with a session of one result it offers to retrieve the controller's output
	// messages; the click looks for the session's OUTPUT.MDB and, with none there, says why on the reason page.
	[Fact]
	public void ErrorsViewOffersTheSessionsErrorsAndExplainsWhenThereAreNone()
	{
		WithSession(Main =>
		{
			var E = View<ErrorsViewForm.TErrorsViewForm>(Main);
			Assert.Equal("ErrorsAvailable", E.Notebook1.ActivePage);
			Assert.Equal("ErrorsViewForm:CLICK_TO_GET_ERRORS", E.lblRetrieveErrors.Caption);
			E.lblRetrieveErrorsClick(E.lblRetrieveErrors);
			Assert.Equal("NoErrorsAvailable", E.Notebook1.ActivePage);
			Assert.StartsWith("ErrorsHelper:ERROR_MDB_NOT_FOUND", E.mmoReason.Text);
		});
	}

	/// Runs A, then puts the files back as they were (the application ini and other files the handlers write).
	internal static void Keeping(Action A, params string[] Files)
	{
		var Kept = Files.Select(f => File.Exists(f) ? File.ReadAllBytes(f) : null).ToArray();
		try { A(); }
		finally { for (int i = 0; i < Files.Length; i++) if (Kept[i] == null) File.Delete(Files[i]); else File.WriteAllBytes(Files[i], Kept[i]); }
	}

	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "MainDialogsTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	static string GraphDef { get { return Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MainDialogsTest" + LraConstants.Units.LraConstants.GRAPH_EXTENSION; } }

	// JOBS.md 28: Tools > Options: the pages shown in the modal dialog can be used, and what the General and Result
	// collection pages are given back on OK is saved in the application ini.
	[Fact]
	public void OptionsChangedInTheDialogAreSavedInTheApplicationIni()
	{
		string Ini = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.Default);
		bool PageUsable = false;
		Keeping(() =>
		{
			WithMain(Main =>
			{
				OnModal<AppOptionsDlg.TAppOptionDlg>(D =>
				{
					var General = (AppOptionsGeneralDlg.TfrmAppOptionsGeneral)D.SubjectControl.get_Pages(0).get_Controls(0);
					PageUsable = General.Form.Enabled;
					General.rgTimeFormat.ItemIndex = 1;
					((AppOptionsResultCollectionDlg.TfrmAppOptionsResultCollection)D.SubjectControl.get_Pages(1).get_Controls(0)).rbFullData.Checked = true;
					D.btnOk.Click();
				});
				Main.GoToolsOptions(0);
			});
			Assert.True(PageUsable);
			var R = new MyIniFiles.TMyMemIniFile(Ini, false);
			Assert.Equal(1, R.ReadInteger("General", "TimeFormat", -1));
			Assert.Equal(2, R.ReadInteger("Data Config", "CollectionMode", -1));
		}, Ini);
	}

	// JOBS.md 22: Reports > Report Gen with the file name typed in the save dialog: the index, a page a graph that
	// shows the graph's image, and the summary's page.
	[Fact]
	public void HtmlReportWritesAPageAGraphWithItsImage()
	{
		WithGraphTemplate(() => WithSession(Main =>
		{
			Assert.True(Main.CreateSummary(""));
			Main.CreateView(new LraChart.TLra_ChartTemplate(GraphDef), Main.GetResultArrayForCreateView());
			string Html = Path.Combine(NewDir(), "Rep.html");
			using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Html)))
				Main.btnReportGenClick(null);
			string Folder = Path.Combine(Path.GetDirectoryName(Html), "Rep");
			Assert.Contains("Rep/", File.ReadAllText(Html));
			string PageFile = Assert.Single(Directory.GetFiles(Folder, "Report*.html")), Page = File.ReadAllText(PageFile);
			Assert.True(new FileInfo(Directory.GetFiles(Folder, "*.png").Single(f => Page.Contains(Path.GetFileName(f)))).Length > 0);
			Assert.True(File.Exists(Path.Combine(Folder, "summary.html")));
			// The graph's page is a whole page whose Excel button opens the graph's spreadsheet.
			Assert.StartsWith("<html>", Page);
			Assert.Contains("\"" + Path.ChangeExtension(Path.GetFileName(PageFile), "xls") + "\"", Page);
			// Each page's frames, style sheets, scripts and images are files of the report, and its tags close in order.
			var Re = System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline;
			foreach (string F in Directory.GetFiles(Folder, "*.*ml").Concat(Directory.GetFiles(Folder, "*.css")).Concat(new[] { Html }))
			{
				foreach (System.Text.RegularExpressions.Match M in System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(F), "(?:src|href)=\"([^\"#:]+)\"|url\\(([^)]+)\\)", Re))
					Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(F), M.Groups[1].Value + M.Groups[2].Value)), Path.GetFileName(F) + " links " + M.Value);
				var Open = new System.Collections.Generic.Stack<string>();
				foreach (System.Text.RegularExpressions.Match M in System.Text.RegularExpressions.Regex.Matches(System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(F), "<!--.*?-->|<script.*?</script>", "", Re), "<(/?)(\\w+)", Re))
					if (!new[] { "meta", "link", "img", "br", "hr", "input", "frame" }.Contains(M.Groups[2].Value.ToLower()))
						if (M.Groups[1].Value == "") Open.Push(M.Groups[2].Value.ToLower());
						else Assert.Equal(Path.GetFileName(F) + " " + (Open.Count > 0 ? Open.Pop() : ""), Path.GetFileName(F) + " " + M.Groups[2].Value.ToLower());
				Assert.Empty(Open);
			}
		}));
	}

	// JOBS.md 30: in the remote monitor mode (the general settings' InstallMode) File > Exp Mon Sett and Imp Mon Sett are
	// offered: the custom monitor exported to an .axm file comes back from it once removed.
	[Fact]
	public void MonitorSettingsAreExportedAndImportedInTheRemoteMonitorMode()
	{
		string Dat = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), Def = Dat + "My Disks" + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		string Cust = LraConstants.Units.LraConstants.CUST_MONS_GROUP;
		try
		{
			Keeping(() =>
			{
				var G = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile;
				G.WriteInteger("General", "InstallMode", LraResult.TLra_InstallMode.RMTMON);
				Lra_Functions.Units.Lra_Functions.CreateCustomeMonitor("My Disks", "disks", "My Disks", "MyDisks");
				G.WriteInteger(Cust, "NumGraphs", 1);
				G.WriteString(Cust, "Graph0", "My Disks");
				WithSession(Main =>
				{
					Assert.True(Main.mnuExpMonSett.Enabled && Main.mnuImpMonSett.Enabled);
					string Axm = Path.Combine(NewDir(), "mons.axm");
					using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Axm)))
						Main.mnuExpMonSett.Click();
					File.Delete(Def);
					G.WriteInteger(Cust, "NumGraphs", 0);
					using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Axm)))
						Main.mnuImpMonSett.Click();
					Assert.Equal("My Disks", Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadString(Cust, "Graph0", ""));
					Assert.Equal("MyDisks", new LraChart.TLra_ChartTemplate(Def).EventType);
				});
			}, Dat + "GeneralSettings.txt", Dat + "ChartGroups.txt", Def);
		}
		finally
		{
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true);
			Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(true);
			Lra_Functions.Units.Lra_Functions.g_InstallMode = 0;
		}
	}

	// JOBS.md 23: Reports > Microsoft Word report: the wizard (title, author, location), then the report generator writes the
	// document, which holds the session's graph and its image (the images folder is scratch, removed afterwards).
	[Fact]
	public void WordReportRunsTheWizardAndWritesTheDocumentWithTheGraph()
	{
		string Ini = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.Default);
		string Tree = LraConfigUtils.TConstUtil.GetConfigFolderName(LraConfigUtils.TConstUtil.TResType.rtConfig, true) + "ReportTemplate.xml";
		Keeping(() => WithGraphTemplate(() => WithSession(Main =>
		{
			Assert.True(Main.CreateSummary(""));
			Main.CreateView(new LraChart.TLra_ChartTemplate(GraphDef), Main.GetResultArrayForCreateView());
			string Doc = Path.Combine(NewDir(), "Load.doc");
			OnModal<ReportsDlg.TReportDlg>(D =>
			{
				D.edTitle.Text = "Load test report";
				D.edAuthorFirstname.Text = "Dana"; D.edAuthorSurName.Text = "Levi";
				D.edLocation.Text = Doc.Replace('/', '\\');
				// The scenario configuration lists the load test's scripts; the test session was not run from a scenario.
				D.cbScenConfig.Checked = false;
				D.ButtonOK.Click();
			});
			Main.mnuMSWordRepClick(null);
			string Text = File.ReadAllText(Doc);
			Assert.Contains("Load test report", Text);
			Assert.Contains("Dana Levi", Text);
			Assert.Contains("Monitors", Text);
			Assert.Contains("<img src=\"data:image/jpeg;base64,", Text);
			// The legend's colour cells show their swatches.
			Assert.Contains("<td><img src=\"data:image/", Text);
		})), Ini, Tree);
	}

	// JOBS.md 15: alerts configuration on a session whose alert rules file is gone: the dialog opens with no rule rows.
	[Fact]
	public void AlertsConfigurationOfASessionWithoutItsRulesFileShowsNoRows()
	{
		WithSession(Main =>
		{
			File.Delete(Main.ResultManager.AlertsPath);
			int Rows = -1;
			bool SaveShown = true;
			Exception Shown = null;
			System.Threading.ThreadExceptionEventHandler H = (o, e) => Shown = Shown ?? e.Exception;
			System.Windows.Forms.Application.ThreadException += H;
			try
			{
				OnModal<AlertsConfig.TAlertsConfigDlg>(D =>
				{
					Rows = AlertsConfig.Units.AlertsConfig.mapEditsAndNodes == null ? 0 : AlertsConfig.Units.AlertsConfig.mapEditsAndNodes.Length;
					SaveShown = D.cmdSave.Visible;
					D.cmdCancel.Click();
				});
				Main.mnuSAPDiagAalertscfgClick(null);
			}
			finally { System.Windows.Forms.Application.ThreadException -= H; }
			Assert.Null(Shown);
			Assert.Equal(0, Rows);
			Assert.False(SaveShown);
		});
	}

	// JOBS.md 23: the Word report's wizard opens with the executive summary of the last report: objectives given and
	// conclusions left empty come back as they were, and the conclusions do not take the objectives' text.
	[Fact]
	public void WordReportWizardBringsBackTheLastExecutiveSummary()
	{
		string Ini = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.Default);
		string Tree = LraConfigUtils.TConstUtil.GetConfigFolderName(LraConfigUtils.TConstUtil.TResType.rtConfig, true) + "ReportTemplate.xml";
		Keeping(() => WithSession(Main =>
		{
			Assert.True(Main.CreateSummary(""));
			string Doc = Path.Combine(NewDir(), "Load.doc"), Shown = null;
			OnModal<ReportsDlg.TReportDlg>(D =>
			{
				D.edLocation.Text = Doc.Replace('/', '\\');
				D.cbScenConfig.Checked = false;
				D.cbExecSummary.Checked = true;
				D.ExecSummaryDlg.memObjectives.Lines.Text = "Check the login";
				D.ExecSummaryDlg.memConclusions.Lines.Clear();
				D.ButtonOK.Click();
			});
			Main.mnuMSWordRepClick(null);
			OnModal<ReportsDlg.TReportDlg>(D =>
			{
				Shown = D.ExecSummaryDlg.memObjectives.Lines.Text.Trim() + "|" + D.ExecSummaryDlg.memConclusions.Lines.Text.Trim();
				D.ButtonCancel.Click();
			});
			Main.mnuMSWordRepClick(null);
			Assert.Equal("Check the login|", Shown);
		}), Ini, Tree);
	}

	// JOBS.md 16: the errors view of a session with the controller's errors database beside it: the click shows the
	// viewer, and the background load fills it with the database's messages through the window's own thread (with
	// WinForms' cross-thread check on, as under a debugger, a worker that drives the viewer itself fails).
	[Fact]
	public void ErrorsViewLoadsTheSessionsErrorsDatabaseIntoTheViewer()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = FlowTests.OpenSession();
		bool Check = System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls;
		try
		{
			var E = View<ErrorsViewForm.TErrorsViewForm>(Main);
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
			E.lblRetrieveErrorsClick(E.lblRetrieveErrors);
			Assert.Equal("ErrorsRetrieved", E.Notebook1.ActivePage);
			var Grid = FlowTests.Controls(E.Form).OfType<System.Windows.Forms.DataGridView>().Single();
			var Clock = System.Diagnostics.Stopwatch.StartNew();
			while (Grid.RowCount == 0 && Clock.ElapsedMilliseconds < 10000)
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Assert.Equal(1, Grid.RowCount);
		}
		finally
		{
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = Check;
			FlowTests.CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 23: the Word report's wizard with a location in a folder that cannot be made (a file's name stands in its
	// path) and no process description: OK says so and keeps the wizard open.
	[Fact]
	public void WordReportWizardKeepsOpenOnALocationThatCannotBeWritten()
	{
		string Ini = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.Default);
		string Tree = LraConfigUtils.TConstUtil.GetConfigFolderName(LraConfigUtils.TConstUtil.TResType.rtConfig, true) + "ReportTemplate.xml";
		Keeping(() => WithSession(Main =>
		{
			string NotAFolder = Path.Combine(NewDir(), "file.txt");
			File.WriteAllText(NotAFolder, "");
			TModalResult AfterOK = TModalResult.mrOk;
			OnModal<ReportsDlg.TReportDlg>(D =>
			{
				D.edLocation.Text = Path.Combine(NotAFolder, "Load.doc").Replace('/', '\\');
				D.cbBPDesc.Checked = false;
				D.ButtonOK.Click();
				AfterOK = D.ModalResult;
				D.ButtonCancel.Click();
			});
			Main.mnuMSWordRepClick(null);
			Assert.Equal(TModalResult.mrNone, AfterOK);
		}), Ini, Tree);
	}
}
