using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// JOBS.md 20, 21: flow settings saved and loaded; a transaction analysis document saved, formatted and loaded back.
[Collection("Import")]
public class FlowTests
{
	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "FlowTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	[Fact]
	public void FlowSettingsStoredInTheIniReadBack()
	{
		string F = Path.Combine(NewDir(), "flow.ini");
		var S = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
		S.MaximumErrorsInSummary = 7;
		S.ShowLinesWithAtLeastThisCorrRate = 0.35;
		S.ChartsToCorrelate.CommaText = "A,B";
		new FlowSettingsPersistency.TFlowSettingsPersistency().StoreSettingsToFile(S, new MyIniFiles.TMyMemIniFile(F, false));
		var R = new FlowSettingsPersistency.TFlowSettingsPersistency().CreateSettingsFromFile(new MyIniFiles.TMyMemIniFile(F, false));
		Assert.Equal(7, R.MaximumErrorsInSummary);
		Assert.Equal(0.35, R.ShowLinesWithAtLeastThisCorrRate, 6);
		Assert.Equal("A,B", R.ChartsToCorrelate.CommaText);
	}

	[Fact]
	public void AnalysisDocumentIsSavedFormattedAndLoadedBack()
	{
		var Fs = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
		Fs.AnalyzeCorrelations = false;
		var Doc = new FlowDocument.TFlowDocument { ChartTitle = "t" };
		var Inputs = new FlowAnalysisInputs.TFlowAnalysisInputs { SelectedTransaction = "trx", RelevantFlowSettings = Fs };
		Inputs.SelectedTimeRange = new LRTypes.TRangePair { min = 10, max = 20 };
		Doc.Inputs = Inputs;
		Doc.Findings = new FlowFindings.TFlowFindings { Observations = new FlowObservations.TObservations() };
		Doc.ChartLegend = new FlowLegendItems.TFlowLegendItems();
		Doc.ChartSnapshot = new System.Drawing.Bitmap(8, 8);
		string Prefix = Path.Combine(NewDir(), "flow1");
		// A Windows path (as the Word report's images folder is) keeps the chart image in its folder.
		new FlowPersistency.TFlowPersistencyHelper().PersistAndFormatDocument(Doc, Prefix.Replace('/', '\\'), FindingsHTMLFormatter.TFlowFormatType.Standard);
		Assert.True(File.Exists(Prefix + ".png"));
		Assert.True(File.Exists(Prefix + ".def"));
		Assert.True(File.Exists(Prefix + ".xml"));
		Assert.True(File.Exists(Prefix + ".html"));
		var Back = new FlowPersistency.TFlowPersistencyHelper().DepersistDocument(Prefix);
		Assert.Equal("trx", Back.Inputs.SelectedTransaction);
		Assert.Equal(20, Back.Inputs.SelectedTimeRange.max, 6);
	}

	// JOBS.md 21: the findings of an analysis exported as the report form's Export to Excel action does; the
	// file opens as a workbook holding the title row and each section with its rows.
	[Fact]
	public void FindingsExportedToExcelOpenAsAWorkbook()
	{
		var Doc = new FlowDocument.TFlowDocument();
		Doc.Inputs = new FlowAnalysisInputs.TFlowAnalysisInputs { SelectedTransaction = "trx" };
		Doc.Inputs.SelectedTimeRange = new LRTypes.TRangePair { min = 10, max = 20 };
		Doc.Findings = new FlowFindings.TFlowFindings { Errors = new ScenarioSummaryErrors.TScenarioSummaryErrors() };
		Doc.Findings.Errors.Add(new ScenarioSummaryError.TScenarioSummaryError { ErrorCode = 27, ErrorTemplate = "no connection", TotalMessages = 3 });
		Doc.Findings.Errors.Add(new ScenarioSummaryError.TScenarioSummaryError { ErrorCode = 9, ErrorTemplate = "timeout", TotalMessages = 1 });
		string F = Path.Combine(NewDir(), "TransactionAnalysis.xls");
		new FlowExcelExporter.TFlowExcelExporter().ExportToExcel(Doc, F);
		var Excel = new RCW_Excel9.ApplicationClass();
		var Sheet = (RCW_Excel9.WorksheetClass)Excel.Workbooks.Open(F).Worksheets[1];
		Assert.Equal("trx", Sheet.Rows[0][1]);
		Assert.Equal(Doc.Inputs.GetTimeRangeDescription(), Sheet.Rows[0][4]);
		// Title, blank, then the errors section: heading, blank, column headers, one row an error, blank.
		Assert.Equal("FlowConstants:EXCEL_EXPORTER_ERRORS", Sheet.Rows[2][0]);
		Assert.Equal("no connection", Sheet.Rows[5][2]);
		Assert.Equal("3", Sheet.Rows[5][3]);
		Assert.Equal("timeout", Sheet.Rows[6][2]);
		Excel.Quit();
	}

	// JOBS.md 21, 28: the flow settings page of Tools/Options shows the session's flow settings and stores the
	// edited ones when the dialog hands its data back.
	[Fact]
	public void FlowPageOfTheOptionsDialogStoresTheEditedSettings()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		try
		{
			var Flow = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
			Flow.AnalyzeCorrelations = true;
			Flow.AnalyzeErrors = false;
			Flow.ShowLinesWithAtLeastThisCorrRate = 0.2;
			var Db = new LRTypes.DBConfigRec { DBType = 1 };
			var Dc = new LRTypes.DataCollectionCfgRec { DataCreationMode = 1 };
			var Gen = new LRTypes.TGenTabAppDataRec();
			var Tbd = new LRTypes.TTBDCfgInfo();
			var Dlg = new AppOptionsDlg.TAppOptionDlg(null);
			Dlg.SetDataSource(new LraResult.TLra_ResultMgr(false), Dc, Db, Gen, Tbd, Flow, false);
			var Page = (FlowAdvancedForm.TFlowAdvancedForm)Dlg.SubjectControl.get_Pages(4).get_Controls(0);
			Assert.True(Page.chkCorrelations.Checked);
			Assert.False(Page.chkErrors.Checked);
			Assert.Equal(20, Convert.ToInt32(Page.spinPercent.Value));
			Assert.False(Page.btnOK.Visible);
			Page.chkErrors.Checked = true;
			Page.chkCorrelations.Checked = false;
			Page.spinPercent.Value = 35;
			Dlg.UpdateMasterData(ref Db, ref Dc, ref Gen, ref Tbd);
			Assert.True(Flow.AnalyzeErrors);
			Assert.False(Flow.AnalyzeCorrelations);
			Assert.Equal(0.35, Flow.ShowLinesWithAtLeastThisCorrRate, 6);
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	/// A session of one result, every 5 s for 600 s: transaction trx (1 s before t = 400, 5 s after), transaction
	/// trx2 (2 s), host CPU (10 before t = 400, 20 after) and the running vusers (1 before t = 400, 2 after), opened
	/// in a new main window as the -RESULTPATH switch opens an .lra; its graphs are the dat directory's templates.
	/// Cross gives it a second result, as File > Cross With Result does: res2.lrr, trx and trx2 one second slower.
	internal static MainUnit.TMainForm OpenSession(bool Cross = false)
	{
		string Dir = NewDir();
		string Ws = Path.Combine(Dir, "s.lra");
		var Db = new database.TLra_DatabaseDataModule(new LRTypes.DBConfigRec { DBType = 1, sDataBaseLocation = Ws });
		Db.CreateNewDataBase();
		Db.ExecuteNonQuery("INSERT INTO Result VALUES (0, 'res1.lrr', 'scen', 0, 600)");
		if (Cross) Db.ExecuteNonQuery("INSERT INTO Result VALUES (1, 'res2.lrr', 'scen', 0, 600)");
		Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (1, 'Transaction', 'trx', -1)");
		Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (2, 'DataPoint', 'CPU', -1)");
		Db.ExecuteNonQuery("INSERT INTO Event_map VALUES (3, 'Transaction', 'trx2', -1)");
		Db.ExecuteNonQuery("INSERT INTO Host VALUES (1, 'host1', 'u', 'u')");
		const string Trx = "INSERT INTO Event_meter ([Event Instance ID],[Event ID],[End Time],[Value],[Status1],[Host ID],[Result ID],[Aminimum],[Amaximum],[AsumSq],[Acount]) VALUES ({0},{1},{2},{3},1,1,{5},{3},{3},{4},1)";
		for (int t = 0; t < 600; t += 5)
		{
			double V = t < 400 ? 1 : 5;
			for (int R = 0; R <= (Cross ? 1 : 0); R++)
			{
				Db.ExecuteNonQuery(string.Format(CultureInfo.InvariantCulture, Trx, 2000 * R + t, 1, t, V + R, (V + R) * (V + R), R));
				Db.ExecuteNonQuery(string.Format(CultureInfo.InvariantCulture, Trx, 2000 * R + 1000 + t, 3, t, 2 + R, (2 + R) * (2 + R), R));
			}
			double C = t < 400 ? 10 : 20;
			Db.ExecuteNonQuery(string.Format(CultureInfo.InvariantCulture, "INSERT INTO Monitor_meter VALUES ({0},2,{0},{1},1,-1,0,{1},{1},{2},1)", t, C, C * C));
		}
		// The running vusers, each second in the Run state: one, and a second one from 400 s on.
		Db.ExecuteNonQuery("INSERT INTO VuserStatus VALUES (1, 'Run')");
		Db.ExecuteNonQuery("WITH RECURSIVE T(X) AS (SELECT 0 UNION ALL SELECT X + 1 FROM T WHERE X < 599) INSERT INTO VuserEvent_meter " +
			"([Vuser ID], [Host ID], [Vuser Status ID], [InOut Flag], [End Time], [Result ID]) SELECT V, 1, 1, 1, X, 0 FROM T, (SELECT 1 AS V UNION SELECT 2) WHERE V = 1 OR X >= 400");
		new metadata_info.TGalratra_MetadataInfo(Db).SaveToFile(Ws);
		// The controller's errors database beside the session: error 27 twice at 450 s, error 9 at 100 s.
		Db.ExecuteNonQuery("CREATE TABLE QERRORSUMMARY (x INTEGER)");
		Db.ExecuteNonQuery("INSERT INTO ErrorMessage VALUES (1, 'Timeout')");
		foreach (string E in new[] { "27, 1, 1450, 1", "27, 1, 1452, 2", "9, 1, 1100, 1" })
			Db.ExecuteNonQuery("INSERT INTO Error_meter ([Error Number], [Error ID], [End Time], [Vuser ID], [Result ID]) VALUES (" + E + ", 0)");
		string DbFile = Db.GetPhysicalDBLocation();
		Db.Free();
		File.Copy(DbFile, Path.Combine(Dir, "OUTPUT.MDB"));
		File.WriteAllText(Ws, "[Workspace]\r\nVerNo=20\r\nNumResults=" + (Cross ? 2 : 1) + "\r\nSessionStartTime=0\r\nSessionEndTime=600\r\nDBType=1\r\n" +
			"[Result0]\r\nResultPath=" + Path.Combine(Dir, "res1.lrr").Replace('/', '\\') + "\r\nScenarioStartTime=1000\r\nScenarioEndTime=1600\r\n" +
			(Cross ? "[Result1]\r\nResultPath=" + Path.Combine(Dir, "res2.lrr").Replace('/', '\\') + "\r\nScenarioStartTime=1000\r\nScenarioEndTime=1600\r\n" : ""));
		// The session's summary layout is the program's own, whose transactions table the flow form reads.
		File.Copy(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "AnalysisSummary.asc", Path.ChangeExtension(Ws, ".asc"));
		return OpenWindow(Ws);
	}

	/// A new main window with the session file opened, as the -RESULTPATH switch opens an .lra.
	internal static MainUnit.TMainForm OpenWindow(string Ws)
	{
		object Form = null;
		Borland.Vcl.Units.Forms.Application.CreateForm(typeof(MainUnit.TMainForm), ref Form);
		var Main = (MainUnit.TMainForm)Form;
		MainUnit.Units.MainUnit.MainForm = Main;
		string W = Ws.Replace('/', '\\');
		Main.ResultManager.WorkSpacePath = W;
		Main.OpenWorkspace(W, true);
		return Main;
	}

	/// The controls under a window, at any depth.
	internal static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control Parent)
	{
		foreach (System.Windows.Forms.Control C in Parent.Controls)
		{
			yield return C;
			foreach (var D in Controls(C)) yield return D;
		}
	}

	/// Disposes the main window a test opened and its tabs, so no control is left to a finalizer once the display
	/// is gone; the next window made is the application's main window again.
	internal static void CloseMainWindow(MainUnit.TMainForm Main)
	{
		var Tabs = new System.Collections.ArrayList(Main.AllGraphs);
		foreach (System.Windows.Forms.Form Tab in Tabs) Tab.Dispose();
		Main.Form.Dispose();
		if (Borland.Vcl.Units.Forms.Application.MainForm == Main) Borland.Vcl.Units.Forms.Application.MainForm = null;
		if (MainUnit.Units.MainUnit.MainForm == Main) MainUnit.Units.MainUnit.MainForm = null;
	}

	// JOBS.md 20: a transaction analysed from the summary page's link (time range 300-504 s, whole 5-s buckets of
	// the vusers' per-second rows), as the summary runs it: the silent SLA supplier gives the inputs, the report
	// opens in a tab at once and its async findings controller correlates the transaction with the configured
	// graphs and collects the errors of the range;
	// an observation's link opens its graph; the document is saved and formatted (.def, .png, .xml, .html) and
	// loads back, errors' times included.
	[Fact]
	public void TransactionAnalyzedFromTheSummaryLinkShowsItsFindingsInAReportTab()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		int Win = Lra_Functions.Units.Lra_Functions.WinVersion;
		var Main = OpenSession();
		try
		{
			Assert.Equal(1, Main.ResultManager.GetResultCount());
			Lra_Functions.Units.Lra_Functions.WinVersion = 7;
			((LraSummary.TLrSummaryForm)Main.SummaryReport).NavigationComplete(Main,
				new AxInterop.SHDocVw.DWebBrowserEvents2_NavigateComplete2Event(null, "sla_invoke_analyze_tx:valid:trx:300:504"));
			var Report = (FlowReportForm.TFlowReportForm)((System.Windows.Forms.Control)Main.ActiveGraph).Tag;
			var Clock = System.Diagnostics.Stopwatch.StartNew();
			while (Report.FlowFindingsControllerAsync != null && Clock.ElapsedMilliseconds < 60000)
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Assert.Null(Report.FlowFindingsControllerAsync);
			var Doc = Report.FlowDocumentObject;
			Assert.Equal("trx", Doc.Inputs.SelectedTransaction);
			Assert.Equal(300, Doc.Inputs.SelectedTimeRange.min, 6);
			Assert.Equal(504, Doc.Inputs.SelectedTimeRange.max, 6);
			// The running vusers follow trx over the range: one observation from the first graph to correlate, r = 1.
			Assert.Equal(1, Doc.Findings.Observations.Count);
			var Obs = Doc.Findings.Observations[0];
			Assert.Equal("Run", Obs.SeriesTitle);
			Assert.Equal("VuserStateGraph", Obs.ChartTemplate);
			Assert.Equal(1, Obs.CorrRate, 6);
			Assert.Null(Doc.Findings.Errors.ProblemCause);
			Assert.Equal(1, Doc.Findings.Errors.Count);
			Assert.Equal(27, Doc.Findings.Errors[0].ErrorCode);
			Assert.Equal(2, Doc.Findings.Errors[0].TotalMessages);
			string Prefix = Path.ChangeExtension(Report.CurrentURL, null);
			foreach (string Ext in new[] { ".def", ".png", ".xml", ".html" })
				Assert.True(File.Exists(Prefix + Ext), Ext);
			string Html = File.ReadAllText(Prefix + ".html");
			Assert.Contains("<h2>" + Doc.ChartTitle + "</h2>", Html);
			Assert.Contains("<td>Run</td>", Html);
			// The observation's link in the report opens its graph: the transaction with the vusers over the range.
			var Browser = Controls(Report.Form).OfType<AxInterop.SHDocVw.AxWebBrowser>().First();
			Browser.Navigate("observationguid:" + Obs.Guid);
			var Graph = (LRView.TLra_ChartView)((System.Windows.Forms.Control)Main.ActiveGraph).Tag;
			Assert.Equal("trx - Run", Graph.GetChartDocument().ChartTitle);
			var Back = new FlowPersistency.TFlowPersistencyHelper().DepersistDocument(Prefix);
			Assert.Equal("trx", Back.Inputs.SelectedTransaction);
			Assert.Equal("Run", Back.Findings.Observations[0].SeriesTitle);
			Assert.Equal(Doc.Findings.Errors[0].ErrorsList[0].Time, Back.Findings.Errors[0].ErrorsList[0].Time);
		}
		finally
		{
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.WinVersion = Win;
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 14: a session of two results shows the program's cross summary layout, whose table grouped by result
	// offers its link to a CSV file; the link saves the table to the file its save dialog is given.
	[Fact]
	public void SummaryTablesLinkSavesTheTableToACsvFile()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = OpenSession(true);
		try
		{
			var Summary = (LraSummary.TLrSummaryForm)Main.SummaryReport;
			// The user clicks the link's text in the summary page.
			var Text = ((System.Windows.Forms.Control)(object)Summary.SummaryBrowser).Controls.OfType<System.Windows.Forms.TextBox>().Single();
			var At = Text.GetPositionFromCharIndex(Text.Text.IndexOf("Save this table to a CSV file") + 2);
			string Csv = Path.Combine(NewDir(), "Summary.csv");
			using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Csv)))
				typeof(System.Windows.Forms.Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Text, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, At.X + 1, At.Y + 1, 0) });
			// One row a transaction, its average in each result's column.
			string C = LraConstants.Units.LraConstants.COMM_CONST;
			Assert.Equal(new[] { "trx" + C + "2.333" + C + "3.333", "trx2" + C + "2" + C + "3" }, File.ReadAllLines(Csv).Skip(1));
		}
		finally
		{
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 20: the synchronous analysis (TFlowClient.Analyze, through TFlowFindingsController) on the inputs the
	// summary helper supplies for a transaction and range, as the summary link hands them: the report it shows
	// holds the findings at once.
	[Fact]
	public void SynchronousAnalysisShowsItsFindingsAtOnce()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = OpenSession();
		FlowClient.TFlowClient Client = null;
		try
		{
			Client = new FlowClient.TFlowClient();
			Client.InputSupplier = new FlowSummaryHelper.TFlowSummaryHelper().GetInputSupplierForTransactionAndTimeRange("trx", 300 / 86400.0, 504 / 86400.0);
			Client.InputSupplier.TransactionsChart = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance)
				.GetChartWithTransactionsSLAGranularity(Client.InputSupplier.ActiveFilter);
			Client.Analyze();
			var Doc = Client.FlowReportForm.FlowDocumentObject;
			Assert.Equal("trx", Doc.Inputs.SelectedTransaction);
			Assert.Equal("Run", Doc.Findings.Observations[0].SeriesTitle);
			Assert.Equal(27, Doc.Findings.Errors[0].ErrorCode);
			// The errors per second graph holds no error in the range (its rows keep the controller's times).
			Assert.Null(Doc.Findings.AUTErrors.ProblemCause);
			Assert.Equal(0, Doc.Findings.AUTErrors.Count);
			Assert.True(File.Exists(Client.FlowReportForm.CurrentURL));
		}
		finally
		{
			if (Client != null && Client.FlowReportForm != null) Client.FlowReportForm.Form.Dispose();
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	internal const string TrxRule = "<SLAConfiguration Version=\"1.0\"><TxList><Tx>trx</Tx><Tx>trx2</Tx></TxList><SLARules>" +
		"<TrackingPeriodType>tpPER_BUCKET</TrackingPeriodType><RulesGroup Name=\"Transactions\">" +
		"<ComplexLoadRule Name=\"transaction_response_time_trx\"><Measurement>transaction_response_time</Measurement>" +
		"<SubMeasurement>trx</SubMeasurement><CalcDirection>SLA_CALC_DIRECTION_LOWERISBETTER</CalcDirection>" +
		"<CriteriaMeasurement>running_vusers</CriteriaMeasurement><ThresholdsCollection><Threshold><StartLoadValue>NegativeInfinity</StartLoadValue>" +
		"<EndLoadValue>PositiveInfinity</EndLoadValue><ThresholdValue>3</ThresholdValue></Threshold></ThresholdsCollection>" +
		"</ComplexLoadRule></RulesGroup></SLARules></SLAConfiguration>";

	// JOBS.md 20: the time ranges an analysis starts from, as TFlowClient.PrepareInputSupplier gathers them: the
	// transaction handler takes the summary's filter and asks each configured suggestor (FlowConfig.ini: auto,
	// then SLA on the session's evaluated rules) through TTimeRangeSuggestorHandler, one suggestion set a
	// transaction, tagged with it.
	[Fact]
	public void TimeRangeSuggestionsComeFromEachConfiguredSuggestor()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = OpenSession();
		try
		{
			// The SLA rules (as the rules dialog defines them): trx over 3 s fails, whatever the load.
			var Sup = Main.ResultManager.FirstResultObj().SLASupervisor;
			Sup.LoadSLARules(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(TrxRule))), 5);
			Sup.SetRulesData();
			Sup.CalculateSLAs();
			var Trx = new TrxHandler.TTrxHandler();
			int LastProgress = -1;
			Trx.ProgressUpdated += (S, E) => LastProgress = E.Progress;
			var Ranges = Trx.TimeRanges;
			Assert.Equal(100, LastProgress);
			Assert.Equal(2, Ranges.Length);
			Assert.Equal(StatisticClasses.SuggestionSource.LoadRunnerTransactionsSource, Ranges[0].Source);
			Assert.Equal(StatisticClasses.SuggestionSource.SLA, Ranges[1].Source);
			foreach (var Range in Ranges)
			{
				Assert.Equal(2, Range.Suggestions.Length);
				Assert.Equal("trx", ((FlowSuggestionInfo.TFlowSuggestionInfo)Range.Suggestions[0].Tag).TransactionName);
				Assert.Equal("trx2", ((FlowSuggestionInfo.TFlowSuggestionInfo)Range.Suggestions[1].Tag).TransactionName);
			}
			// Auto: trx is high against the load (the graph standing for the running vusers) from t = 400 s on;
			// trx2 does not stand out. SLA: trx fails its rule in the buckets from 400 s on; trx2 has no rule.
			var Seg = default(StatisticClasses.TLra_SegSuggest);
			Assert.Equal(1, Ranges[0].Suggestions[0].Count);
			Ranges[0].Suggestions[0].Curr(ref Seg);
			Assert.Equal(400, Seg.StartTime * 86400, 3);
			Assert.Equal(0, Ranges[0].Suggestions[1].Count);
			Assert.Equal(1, Ranges[1].Suggestions[0].Count);
			Ranges[1].Suggestions[0].Curr(ref Seg);
			Assert.Equal(400, Seg.StartTime * 86400, 3);
			Assert.Equal(600, Seg.EndTime * 86400, 3);
			Assert.Equal(0, Ranges[1].Suggestions[1].Count);
			// Single SLA (the summary helper's supplier for its worst transaction): one range over trx's failing buckets.
			var Helper = new FlowSummaryHelper.TFlowSummaryHelper();
			var Worst = (SLAPerformanceSummary.TTxSLADataRecord)Helper.GetProblematicTransactions().TxSLADataCollection[0];
			var Single = Helper.GetInputSupplierForProblematicTransaction(Worst).TimeRanges[0].Suggestions;
			Assert.Equal(1, Single[0].Count);
			Single[0].Curr(ref Seg);
			Assert.Equal(400, Seg.StartTime * 86400, 3);
			Assert.Equal(600, Seg.EndTime * 86400, 3);
		}
		finally
		{
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	/// Works a modal form of the flow (its Tag is the form object) once it is shown, as the user would; the timer
	/// returned stops once it has.
	static System.Windows.Forms.Timer WhenShown<T>(Action<T> Work) where T : class
	{
		var Timer = new System.Windows.Forms.Timer { Interval = 100 };
		Timer.Tick += (S, E) =>
		{
			foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
				if (F.Modal && F.Visible && F.Tag is T)
				{
					Timer.Stop();
					Work((T)F.Tag);
					return;
				}
		};
		Timer.Start();
		return Timer;
	}

	/// Analyze Transaction from the main window (ActionStartFlowExecute): the user takes the flow form's first
	/// transaction with OK; returns the form shown and the report tab once its findings are in.
	static FlowReportForm.TFlowReportForm StartFlow(MainUnit.TMainForm Main, out FlowForm.TFlowForm Shown)
	{
		FlowForm.TFlowForm Form = null;
		using (WhenShown<FlowForm.TFlowForm>(F => { Form = F; F.btnOK.Click(); }))
			Main.ActionStartFlowExecute(Main);
		Shown = Form;
		Assert.NotNull(Shown);
		var Report = (FlowReportForm.TFlowReportForm)((System.Windows.Forms.Control)Main.ActiveGraph).Tag;
		var Clock = System.Diagnostics.Stopwatch.StartNew();
		while (Report.FlowFindingsControllerAsync != null && Clock.ElapsedMilliseconds < 60000)
		{
			System.Windows.Forms.Application.DoEvents();
			System.Threading.Thread.Sleep(20);
		}
		return Report;
	}

	// JOBS.md 21: Graph > Start Flow > Advanced shows the graphs to correlate checked in its tree of the program's
	// graphs; its OK with nothing changed keeps them for the next analysis.
	[Fact]
	public void AdvancedSettingsOfTheFlowFormKeepTheGraphsToCorrelate()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = OpenSession();
		FlowForm.TFlowForm Shown = null;
		try
		{
			var Settings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings;
			string Before = Settings.ChartsToCorrelate.CommaText;
			System.Collections.ArrayList Checked = null;
			using (WhenShown<FlowForm.TFlowForm>(F =>
			{
				Shown = F;
				using (WhenShown<FlowAdvancedForm.TFlowAdvancedForm>(A =>
				{
					Checked = ((SIL.FieldWorks.Common.Controls.TriStateTreeView)A.ImpTriStateTreeView1.Control).GetCheckedTagData();
					A.btnOK.Click();
				}))
					F.btnAdvanced.Click();
				F.btnCancel.Click();
			}))
				Main.ActionStartFlowExecute(Main);
			// The defaults (dat/FlowConfig.ini) name the time-based graphs shipped, in the tree's order.
			Assert.Equal("VuserStateGraph,HitsPerSecond,Throughput,ErrorsPerSecond", Before);
			Assert.Equal(Before, string.Join(",", Checked.ToArray()));
			Assert.Equal(Before, Settings.ChartsToCorrelate.CommaText);
		}
		finally
		{
			if (Shown != null) Shown.Form.Dispose();
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// A show of the flow form that fails (here a transaction preselected, as the summary's analysis does, that has
	// no data) leaves the form to be supplied again at its next show: the graphs supplied then replace the earlier
	// ones in its chart panel instead of adding a copy.
	[Fact]
	public void FlowFormShownAgainAfterAFailedShowHoldsOneCopyOfItsGraphs()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = OpenSession();
		int Graphs = 0;
		FlowForm.TFlowForm Shown = null;
		try
		{
			foreach (string Trx in new[] { "nosuch", "trx" })
			{
				var Supplier = new GUIInputSupplier.TGUIInputSupplier { ActiveFilter = new TrxHandler.TTrxHandler().ActiveFilter, SelectedTransaction = Trx };
				using (WhenShown<FlowForm.TFlowForm>(F => { Shown = F; Graphs = F.pnlChart.ControlCount; F.btnCancel.Click(); }))
					new FlowClient.TFlowClient { InputSupplier = Supplier }.AnalyzeAsync();
			}
			Assert.Equal(3, Graphs);
		}
		finally
		{
			if (Shown != null) Shown.Form.Dispose();
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 20, 21: Analyze Transaction from the main window (ActionStartFlowExecute): the flow form offers the
	// transactions with their suggested ranges (trx: 400-590 s) and the user takes the first with OK; the
	// report tab then fills with the findings of that range, which its Export to Excel action exports.
	// JOBS.md 3: saved with SLA rules and opened again, the session's summary evaluates them as it opens: Start
	// Flow offers trx's SLA violations and analyses them.
	[Fact]
	public void MainWindowActionAnalyzesTheTransactionChosenInTheFlowForm()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = OpenSession();
		FlowForm.TFlowForm Shown = null, Again = null;
		try
		{
			var Report = StartFlow(Main, out Shown);
			var Doc = Report.FlowDocumentObject;
			Assert.Equal("trx", Doc.Inputs.SelectedTransaction);
			Assert.Equal(400, Doc.Inputs.SelectedTimeRange.min, 3);
			Assert.Equal(590, Doc.Inputs.SelectedTimeRange.max, 3);
			Assert.NotNull(Doc.ChartSnapshot);
			Assert.Equal(1, Doc.Findings.Observations.Count);
			// JOBS.md 21: the report's Export to Excel item (its merged View menu) writes the findings to the file its save dialog is given.
			// The dialog starts in the temporary folder: an empty one (Mono's file dialog hangs closing on a folder of images).
			Lra_Functions.Units.Lra_Functions.g_UserGivenTempDir = NewDir();
			string Xls = Path.Combine(Lra_Functions.Units.Lra_Functions.g_UserGivenTempDir, "TransactionAnalysis.xls");
			Assert.Equal("View/LraConstants:EXPORT_TO_EXCEL", Report.mnuView.Caption + "/" + Report.ExporttoExcel1.Caption);
			using (new ReportTemplateTests.Answers(ReportTemplateTests.Answers.File(Xls))) Report.ExporttoExcel1.Click();
			var Excel = new RCW_Excel9.ApplicationClass();
			var Sheet = (RCW_Excel9.WorksheetClass)Excel.Workbooks.Open(Xls).Worksheets[1];
			Assert.Equal("trx", Sheet.Rows[0][1]);
			Excel.Quit();
			// Saved with the session and its SLA rules (as Config SLA takes them), the report tab opens again with its findings.
			Main.ResultManager.FirstResultObj().SLAConfigString = TrxRule;
			Main.ResultManager.UpdateSLAConfiguration();
			Assert.True(Main.SaveWorkspace());
			string Ws = Main.ResultManager.WorkSpacePath;
			CloseMainWindow(Main);
			Main = OpenWindow(Ws);
			var Back = (FlowReportForm.TFlowReportForm)((System.Windows.Forms.Control)Main.ActiveGraph).Tag;
			Assert.Equal("trx", Back.FlowDocumentObject.Inputs.SelectedTransaction);
			Assert.True(File.Exists(Back.CurrentURL));
			Doc = StartFlow(Main, out Again).FlowDocumentObject;
			Assert.Equal(StatisticClasses.SuggestionSource.SLA, (StatisticClasses.SuggestionSource)Again.cmbAnalyzeMode.Items.get_Objects(Again.cmbAnalyzeMode.ItemIndex));
			Assert.Equal("trx", Doc.Inputs.SelectedTransaction);
			// The SLA range runs to the end of the run, as a new session's does (TimeRangeSuggestionsComeFromEachConfiguredSuggestor).
			Assert.Equal(400, Doc.Inputs.SelectedTimeRange.min, 3);
			Assert.Equal(600, Doc.Inputs.SelectedTimeRange.max, 3);
		}
		finally
		{
			Lra_Functions.Units.Lra_Functions.g_UserGivenTempDir = "";
			if (Shown != null) Shown.Form.Dispose();
			if (Again != null) Again.Form.Dispose();
			CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// JOBS.md 21: a flow document file that names a type outside those a flow document holds (here in an
	// observation's dimension values: a range pair of the program's own and a hash table of the runtime's) is
	// refused as it loads, not built.
	[Fact]
	public void FlowDocumentNamingATypeItDoesNotHoldIsRefused()
	{
		var Fs = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
		Fs.AnalyzeCorrelations = false;
		var Doc = new FlowDocument.TFlowDocument { ChartTitle = "t" };
		Doc.Inputs = new FlowAnalysisInputs.TFlowAnalysisInputs { SelectedTransaction = "trx", RelevantFlowSettings = Fs };
		Doc.Findings = new FlowFindings.TFlowFindings { Observations = new FlowObservations.TObservations() };
		Doc.Findings.Observations.Add(new FlowObservation.TObservation { DimensionValues = new object[] { new LRTypes.TRangePair(), new System.Collections.Hashtable() } });
		Doc.ChartLegend = new FlowLegendItems.TFlowLegendItems();
		string Prefix = Path.Combine(NewDir(), "flow1");
		new FlowPersistency.TFlowPersistencyHelper().PersistDocument(Doc, Prefix);
		var E = Assert.Throws<FlowException.TFlowException>(() => new FlowPersistency.TFlowPersistencyHelper().DepersistDocument(Prefix));
		Assert.IsType<System.Runtime.Serialization.SerializationException>(E.InnerException);
	}
}
