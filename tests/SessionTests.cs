using System;
using System.IO;
using System.Linq;
using analysis_server_driver;
using LRTypes;
using Xunit;
using Imp = anaextimp_main.Units.anaextimp_main;

// JOBS.md 2, 3, 4, 12, 14: a result directory made by the import becomes a new session whose graphs,
// summary and raw data show its values; the session is saved, closed and opened again with the same values.
[Collection("Import")]
public class SessionTests
{
	/// A result directory (.lrr) holding CPU of host1 at 10:00:00 (12.5) and 10:00:05 (13.5), imported by 007.
	internal static string ImportedResult(out string Dir, string Name = "res", string V0 = "12.5", string V5 = "13.5")
	{
		Dir = Path.Combine(Path.GetTempPath(), "SessionTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		string Lrr = Path.Combine(Dir, Name + ".lrr");
		File.WriteAllText(Lrr, "[Scenario]\r\nStart_time=1114164000\r\nEnd_time=1114164060\r\nName=scen1\r\n");
		string Csv = Path.Combine(Dir, "mon.csv");
		File.WriteAllText(Csv, "Date,Time,CPU\r\n04/22/2005,10:00:00," + V0 + "\r\n04/22/2005,10:00:05," + V5 + "\r\n");
		var Info = new TSessionImportInfo { sOutputLocation = Lrr };
		var Files = new TExtFileData[] { new TExtFileData { FileLocation = Csv, FileType = 2, MachineName = "host1", MonitorType = "External Monitor", iTimeAttribMode = 1 } };
		dimension.TLra_RCDimensionData Dim = null;
		Imp.CreateImportObject(false, IntPtr.Zero);
		Assert.True(Imp.ImportExternalData(ref Info, ref Files, true, ref Dim));
		Imp.FreeImportObject();
		return Lrr;
	}

	/// A graph of the session as a chart's data asks for it: the average and the maximum of Value per event,
	/// per 10 seconds of End Time, read back from the graph table as "event time avg max" rows.
	static string Graph(LraResult.TLra_ResultMgr Mgr)
	{
		var Md = Mgr.GetMetadataHandle();
		var D = new data.TLra_Data(Mgr.GetDatabaseHandle());
		D.NamesMapObj.Assign(Mgr.GlobalMetadata.GetNamesMap("Monitors"));
		D.InitGraphMetaDataInfoObj(Md, Md.GetMainFactTableInfoObj("Monitor_meter"), "Monitors");
		D.SelectStringObj.BasicSelectString.AddSelectStringItem("Value", TAggMethod.agMethAvg, "Acount", true, TAggResult.agResSum, "Average", selectstring.TSelectDefinedIn.sdByUser);
		D.SelectStringObj.BasicSelectString.AddSelectStringItem("Value", TAggMethod.agMethMaxVal, "", true, TAggResult.agResMax, "Maximum", selectstring.TSelectDefinedIn.sdByUser);
		D.GroupByObj.BasicGroupBy.AddGroupByItem("Event Name");
		D.GranularityObj.AdditionalGranularity.AddGranularityItem("End Time", "10", groupbydata.TTimeScaleType.tmUserSeconds);
		D.SetTableName("Monitor", true);
		Assert.True(D.GetData(true, null, false));
		var T = D.DriverDataModule.GraphTable.Data;
		string Rows = "";
		for (T.First(); !T.Eof; T.Next())
			Rows += T.AsString(3) + " " + T.AsDouble(2) + " " + T.AsDouble(0) + " " + T.AsDouble(1) + ";";
		return Rows;
	}

	/// The summary's result, period and duration row, as the loader thread builds a result's summary from the dat layout.
	static string Summary(LraResult.TLra_ResultMgr Mgr)
	{
		var Sum = new LraSummaryData.TLra_SummaryData(Mgr.GetResult(0), LraSummaryData.TLra_SummaryData.GetTemplateSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance, Mgr));
		Sum.ChartFactory = new LraChartFactory.TLra_ChartFactory();
		Sum.SetDataSource();
		Sum.Refresh();
		string[][] Grid = null;
		Sum.ExportToGridLayOut(ref Grid);
		return string.Join("\n", Grid.Select(R => string.Join("|", R ?? new string[0])));
	}

	[Fact]
	public void ImportedResultBecomesASessionThatSavesAndReadsBack()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = ImportedResult(out Dir);
		string Lra = Path.Combine(Dir, "saved", "s.lra");
		Directory.CreateDirectory(Path.GetDirectoryName(Lra));
		try
		{
			// A new session lives at the temporary location until it is saved.
			var Mgr = NewSession(Dir);
			// As TMainForm.AddResult adds it. The program hands on Windows paths (the session code splits them at
			// backslashes); MONO_IOMAP maps them.
			SessionMgr.Units.SessionMgr.GSessionMgr.BeforeResultsChanged();
			Assert.NotNull(Mgr.AddResult(Lrr.Replace('/', '\\')));
			SessionMgr.Units.SessionMgr.GSessionMgr.AfterResultChanged();
			// Both points fall in the first 10 seconds of the scenario: average 13, maximum 13.5.
			string Rows = Graph(Mgr);
			Assert.Equal("CPU 0 13 13.5;", Rows);
			// The summary shows the scenario's times from the result file (its end one second before End_time).
			string SumRow = Summary(Mgr);
			Assert.Contains("22/04/2005   10:00:00 - 22/04/2005   10:00:59|Duration:|59 seconds", SumRow);
			SaveAs(Mgr, Lra);
			Mgr.Free();

			var Mgr2 = new LraResult.TLra_ResultMgr(false);
			SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr = Mgr2;
			Mgr2.WorkSpacePath = Lra;
			var Ini = new MyIniFiles.TMyMemIniFile(Lra, false);
			Mgr2.ReadFromFile(Ini);
			// As TMainForm.LoadResultManager adds the session file's results.
			SessionMgr.Units.SessionMgr.GSessionMgr.BeforeResultsChanged();
			var Res = Mgr2.AddResult(Ini, "Result0");
			SessionMgr.Units.SessionMgr.GSessionMgr.AfterResultChanged();
			Assert.NotNull(Res);
			Assert.Equal(1114164000, Res.StartTime.AbsoluteTime);
			Assert.Equal(Rows, Graph(Mgr2));
			Assert.Equal(SumRow, Summary(Mgr2));
			// The raw data view of the reopened session: the two points as loaded.
			var Raw = new data.TLra_Data(Mgr2.GetDatabaseHandle());
			foreach (string N in new[] { "Event Name", "End Time", "Value" }) Raw.NamesMapObj.AddStringPair(N, N);
			Raw.InitGraphMetaDataInfoObj(Mgr2.GetMetadataHandle(), Mgr2.GetMetadataHandle().GetMainFactTableInfoObj("Monitor_meter"), "Monitor");
			foreach (string N in new[] { "End Time", "Value", "Event Name" }) Raw.GraphMetaDataInfoObj.RawDataDimes.Add(N);
			Raw.RawDataDimension = Raw.GraphMetaDataInfoObj.GetDimensionObj("End Time");
			var View = new TelraVia.TLra_RawData(Raw);
			View.SetRawDataMinMax(0, 60);
			Assert.Equal(new[] { "Value", "12.5", "13.5" }, Array.Find(View.GetRawData(), r => r[0] == "Value"));
			Mgr2.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	/// Save As, as TMainForm.SaveWorkSpaceToLocation does it.
	static void SaveAs(LraResult.TLra_ResultMgr Mgr, string Lra)
	{
		Assert.True(Mgr.ReplicateDataBase(Lra));
		Mgr.ReplicateDirs(Lra, false);
		Mgr.WorkSpacePath = Lra;
		Mgr.SaveMetaData();
		Mgr.ReConnectToDataBase();
		Mgr.SaveToSessionFile(0);
	}

	/// The result and session managers as TMainForm.FormCreate makes them, the session at its temporary location.
	static LraResult.TLra_ResultMgr NewSession(string Dir)
	{
		var Mgr = new LraResult.TLra_ResultMgr(false);
		SessionMgr.Units.SessionMgr.GSessionMgr = new SessionMgr.TLra_SessionMgr();
		SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr = Mgr;
		Mgr.TempPath = Path.Combine(Dir, "uATWS.mdb");
		Mgr.TempFDPath = Path.Combine(Dir, "uFD.mdb");
		Mgr.WorkSpacePath = Mgr.TempPath;
		return Mgr;
	}

	// A second result joins the saved session (its database now) under its own Result ID, sharing the event and host
	// rows; deleting it from the session removes its rows only.
	[Fact]
	public void SecondResultLoadsBesideTheFirstAndDeletesAlone()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir, Dir2;
		string Lrr = ImportedResult(out Dir), Lrr2 = ImportedResult(out Dir2, "res2", "50", "70");
		try
		{
			var Mgr = NewSession(Dir);
			Mgr.AddResult(Lrr.Replace('/', '\\'));
			SaveAs(Mgr, Path.Combine(Dir2, "s.lra"));
			Mgr.AddResult(Lrr2.Replace('/', '\\'));
			var Db = Mgr.GetDatabaseHandle();
			Assert.Equal(2L, Convert.ToInt64(Db.ExecuteScalar("select count(distinct [Result ID]) from Result")));
			Assert.Equal(1L, Convert.ToInt64(Db.ExecuteScalar("select count(*) from Event_map")));
			Assert.Equal(120.0, Convert.ToDouble(Db.ExecuteScalar("select sum([Value]) from Monitor_meter where [Result ID] = " + Mgr.GetResultIdByResultName(Lrr2.Replace('/', '\\')))));
			Mgr.DeleteResult(1, true);
			Assert.Equal(26.0, Convert.ToDouble(Db.ExecuteScalar("select sum([Value]) from Monitor_meter")));
			Assert.Equal(1, Mgr.GetResultCount());
			Mgr.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	// A result that can't be read is refused with the result error, and the session keeps no trace of it.
	[Fact]
	public void UnreadableResultIsRefusedAndLeavesNoResult()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir = Path.Combine(Path.GetTempPath(), "SessionTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		try
		{
			var Mgr = NewSession(Dir);
			Assert.Throws<LraResult.ELra_ResultError>(() => Mgr.AddResult((Dir + "/missing/res.lrr").Replace('/', '\\')));
			Assert.Equal(0, Mgr.GetResultCount());
			Mgr.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	// A line of the offline data that can't be read doesn't fail the load: the other points load and the line is
	// named in the session's analysis log.
	[Fact]
	public void UnreadableDataLineIsLoggedAndTheOthersLoad()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = ImportedResult(out Dir);
		File.AppendAllText(Path.Combine(Dir, "offline1.dat"), "offline_datapoint_0 1114164010 abc\r\n");
		try
		{
			var Mgr = NewSession(Dir);
			Mgr.AddResult(Lrr.Replace('/', '\\'));
			Assert.Equal(2L, Convert.ToInt64(Mgr.GetDatabaseHandle().ExecuteScalar("select count(*) from Monitor_meter")));
			Assert.Contains("1114164010 abc", File.ReadAllText(Mgr.LogFileName));
			Mgr.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	// Outside COM server mode the loader thread runs behind the progress window, which closes when it ends.
	[Fact]
	public void ResultLoadsBehindTheProgressWindow()
	{
		string Dir;
		string Lrr = ImportedResult(out Dir);
		var Mgr = NewSession(Dir);
		Assert.NotNull(Mgr.AddResult(Lrr.Replace('/', '\\')));
		Assert.Equal(26.0, Convert.ToDouble(Mgr.GetDatabaseHandle().ExecuteScalar("select sum([Value]) from Monitor_meter")));
		Assert.Null(UIGeneralClasses.Units.UIGeneralClasses.GetProgressObject());
		Mgr.Free();
	}

	// The full-data switch (TMainForm.ImportFullData, then SwitchToFullData): the result is built again in the
	// background into the full-data database beside the temporary one, with its summary and metadata, and the
	// session moves onto it with the same values.
	[Fact]
	public void FullDataBuildsItsOwnDatabaseAndTheSessionSwitchesToIt()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = ImportedResult(out Dir);
		try
		{
			var Mgr = NewSession(Dir);
			Mgr.AddResult(Lrr.Replace('/', '\\'));
			string Rows = Graph(Mgr);
			var Done = new System.Threading.ManualResetEvent(false);
			var Rec = new LraDataBuilder.ThreadDataExecRec { WorkingDirectory = Mgr.TempFDPath, DirsLocation = Path.Combine(Dir, "uFD", "DirsDef.def") };
			Rec.OnTermThread = S => Done.Set();
			Mgr.CreateFullData(Rec);
			Assert.True(Done.WaitOne(60000));
			Assert.Equal(TEndLoadMode.lmOK, Mgr.DataBaseBuilder.rLoadInfo.EndLoadMode);
			Assert.True(File.Exists(Path.Combine(Dir, "uFD.asc")));
			Assert.Equal(0, Mgr.SwitchToFullData());
			Assert.Equal(Mgr.TempFDPath, Mgr.WorkSpacePath);
			Assert.False(File.Exists(Mgr.TempPath));
			Assert.Equal(Rows, Graph(Mgr));
			Mgr.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}

	// The session's description (the graph tree's root) after its only result was taken out of it.
	[Fact]
	public void SessionWithNoResultLeftShowsItsDescription()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = ImportedResult(out Dir);
		try
		{
			var Mgr = NewSession(Dir);
			Mgr.AddResult(Lrr.Replace('/', '\\'));
			Mgr.DeleteResult(0, true);
			var Doc = new SessionDocument.TSessionDocument(Mgr);
			Assert.Equal("", Doc.ResultName);
			Mgr.Free();
		}
		finally { Lra_Functions.Units.Lra_Functions.COMServerMode = false; }
	}
}

// Tried as a new user from the main window: a result made by 007's import becomes a new session (File > New
// opens it through CreatNewWorkSpace); Add Graph offers the dat folder's graph template of its monitors and opens it;
// the summary and the raw data show its values; the session is saved (Save As writes it through
// SaveWorkSpaceToLocation), closed (File > Close) and opened again (File > 1, the recent session) with the same values.
[Collection("Forms")]
public class NewUserSessionTests
{
	/// Answers the modal windows of the program's forms of the given classes, in order, each a few ticks after it
	/// shows; any other window is closed and named in Other.
	sealed class Answers : IDisposable
	{
		readonly System.Windows.Forms.Timer Tm = new System.Windows.Forms.Timer { Interval = 50 };
		public string Other = "";
		public Answers(params Func<System.Windows.Forms.Form, bool>[] Acts)
		{
			var Left = new System.Collections.Generic.Queue<Func<System.Windows.Forms.Form, bool>>(Acts);
			int Ticks = 0;
			Tm.Tick += (s, e) =>
			{
				var F = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (F == null || ++Ticks < 4) return;
				Ticks = 0;
				if (Left.Count == 0 || !Left.Peek()(F))
				{
					Other += F.Text + " " + F.Tag?.GetType().Name + " " + F.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(F) + ";";
					F.BeginInvoke(new Action(F.Close));
				}
				else Left.Dequeue();
			};
			Tm.Start();
		}
		public void Dispose() { Tm.Stop(); Tm.Dispose(); }
	}

	/// Add Graph: the first graph of the tree's given section is opened, then the dialog (shown again for the next
	/// graph) is closed; gives the section and the graph as the tree shows them.
	internal static string AddGraph(MainUnit.TMainForm Main, int Section = 0)
	{
		string Shown = null;
		using (var A = new Answers(W =>
		{
			var F = W.Tag as LRTreeForm.TTreeForm;
			var S = F == null ? null : Enumerable.Range(0, F.NodeTree.Items.Count).Select(i => F.NodeTree.Items[i]).Where(n => n.Parent == null).ElementAtOrDefault(Section);
			if (S == null) return false;
			Shown = S.Text + "/" + S.getFirstChild().Text;
			S.getFirstChild().Selected = true;
			F.Form.BeginInvoke(new Action(() => F.btnOpen.Click()));
			return true;
		}, W => { var F = W.Tag as LRTreeForm.TTreeForm; if (F != null) F.Form.BeginInvoke(new Action(() => F.btnClose.Click())); return F != null; }))
		{
			Main.ActionAddGraph.Execute();
			Assert.Equal("", A.Other);
		}
		return Shown;
	}

	/// The import wizard's source page: the CSV file of host2's measurements, then Next.
	static bool SourcePage(System.Windows.Forms.Form W, string Csv)
	{
		var D = W.Tag as ImpExtDataDlg.TMainImpDlg;
		if (D == null) return false;
		var Src = (ImpSrcDlg.TSrcInputDlg)D.pnlMain.get_Controls(0);
		Src.SetSettings(new LRTypes.TSrcImputSetRec { iFortmatMode = 2, iTimeMode = 1, sDateSep = "/", sTimeSep = ":", sDecimalPoint = "." });
		Src.clbFilesList.Items.Add(Csv);
		Src.edMachine.Text = "host2";
		W.BeginInvoke(new Action(() => D.btnNext.Click()));
		return true;
	}

	/// The import wizard's page as it is: Next.
	static bool Next(System.Windows.Forms.Form W)
	{
		var D = W.Tag as ImpExtDataDlg.TMainImpDlg;
		if (D == null) return false;
		W.BeginInvoke(new Action(() => D.btnNext.Click()));
		return true;
	}

	/// The import's progress window stays up until the user closes it.
	static bool Progress(System.Windows.Forms.Form W)
	{
		if (!(W.Tag is AdwProgress.TAdwProgForm)) return false;
		W.BeginInvoke(new Action(() => W.DialogResult = System.Windows.Forms.DialogResult.OK));
		return true;
	}

	/// As File > New (ShowNewDialog) opens the result chosen: the session, then its summary.
	static void NewSession(MainUnit.TMainForm Main, string Lrr)
	{
		Assert.True(Main.CreatNewWorkSpace(Lrr, true, true));
		Assert.True(Main.CreateSummary(""));
	}

	/// A CSV file of host2's Disk (7, then 9) in Dir, to import.
	static string DiskCsv(string Dir)
	{
		string Csv = Path.Combine(Dir, "disk.csv");
		File.WriteAllText(Csv, "Date,Time,Disk\r\n04/22/2005,10:00:00,7\r\n04/22/2005,10:00:05,9\r\n");
		return Csv;
	}

	/// Frees the test's main window and what the program registered of it.
	static void Free(MainUnit.TMainForm Main)
	{
		Main.Form.Dispose();
		MainUnit.Units.MainUnit.MainForm = null;
		MainUnitInf.Units.MainUnitInf.MainFormObj = null;
		uCommonAnalysisAPI.TCommonAnalysisAPI.Global(uCommonAnalysisAPI.TCommonAnalysisAPI.TClass.Instance).Detach();
		Lra_Functions.Units.Lra_Functions.COMServerMode = false;
	}

	/// The session's graph tab.
	static LraSingleChartFrm.TLra_SingleChartForm GraphView(MainUnit.TMainForm Main)
	{
		var L = Main.get_TabViewList();
		return Enumerable.Range(0, L.Count).Select(i => L.get_Items(i)).OfType<LraSingleChartFrm.TLra_SingleChartForm>().Single();
	}

	/// The graph tab's series: "title count first-value" of each.
	internal static string Series(MainUnit.TMainForm Main)
	{
		var D = GraphView(Main).GetChartDocument().GetChartDataObject();
		var SI = D.UpdateSeriesInfo(D.BaseDisplayOptions);
		string S = "";
		for (int i = 0; i < SI.GetSeriesCount(); i++)
			S += SI.GetSeries(i).Title + " " + SI.GetSeries(i).Count + " " + SI.GetSeries(i).YValues[0] + ";";
		return S;
	}

	/// The summary report's text, as its Copy puts it on the clipboard.
	internal static string Summary(MainUnit.TMainForm Main)
	{
		var L = Main.get_TabViewList();
		var Sum = Enumerable.Range(0, L.Count).Select(i => L.get_Items(i)).OfType<LraSummary.TLrSummaryForm>().Single();
		System.Windows.Forms.Clipboard.Clear();
		Sum.Action_WebCopyExecute(null);
		return System.Windows.Forms.Clipboard.GetText();
	}

	/// The graph's raw data (the range dialog taken as offered), shown in the raw data pane and copied from it.
	static string RawData(MainUnit.TMainForm Main)
	{
		var View = GraphView(Main);
		using (var A = new Answers(W => { var D = W.Tag as RangeDlg.TRangeDialog; if (D != null) D.ModalResult = Borland.Vcl.TModalResult.mrOk; return D != null; }))
		{
			View.ActionRawDataExecute(null);
			Assert.Equal("", A.Other);
		}
		// As the graph refreshes the pane outside COM server mode.
		Main.UpdateRawData();
		System.Windows.Forms.Clipboard.Clear();
		Main.CopyRawDataClick(null);
		return System.Windows.Forms.Clipboard.GetText();
	}

	[Fact]
	public void ImportedResultGraphsSummaryRawDataSaveCloseAndOpenInTheMainWindow()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = SessionTests.ImportedResult(out Dir).Replace('/', '\\');
		string SessDir = Path.Combine(Dir, "sess"), Lra = Path.Combine(SessDir, "sess.lra").Replace('/', '\\');
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try
		{
			NewSession(Main, Lrr);
			string Sum = Summary(Main);
			Assert.Contains("59 seconds", Sum);
			// The layout's result rows sit in its table, under their labels.
			string Page = File.ReadAllText(((LraSummaryInf.ILrSummaryForm)Main.SummaryReport).WorkSpaceLocation.Replace('\\', '/'));
			int At = Page.IndexOf("59 seconds");
			Assert.True(Page.LastIndexOf("<table", At) > Page.LastIndexOf("</table>", At));
			Assert.True(Page.LastIndexOf("Duration:", At) > Page.LastIndexOf("<tr", At));
			string Shown = AddGraph(Main);
			Assert.Equal("Monitors/External Monitor", Shown);
			string Graph = Series(Main);
			Assert.Equal("CPU 2 12.5;", Graph);
			string Raw = RawData(Main);
			Assert.Contains("13.5", Raw);

			Directory.CreateDirectory(SessDir);
			Assert.True(Main.SaveWorkSpaceToLocation(SessDir.Replace('/', '\\'), Lra));
			// The session's alert rules move from the temporary location with it.
			string TempRules = Main.ResultManager.TempPath.Replace("ATWS.mdb", "ATWS_SAP_Rules.xml");
			Assert.Equal(Path.Combine(SessDir, "sess_SAP_Rules.xml"), Main.ResultManager.AlertsPath.Replace('\\', '/'));
			Assert.False(File.Exists(TempRules));
			Main.mnuFileClose.Click();
			Assert.Equal(0, Main.ResultManager.GetResultCount());
			// File > 1 (the recent session saved last).
			Main.ActionOpenFile0.Execute();
			Assert.Equal(1, Main.ResultManager.GetResultCount());
			Assert.Equal(Graph, Series(Main));
			Assert.Equal(Raw, RawData(Main));
			Assert.Equal(Sum, Summary(Main));
		}
		finally
		{
			Free(Main);
		}
	}

	// File > Import Data into the open session, as a user fills the wizard: a CSV file of host2's Disk, monitor type
	// External Monitor from the monitors tree; the session's graph of that monitor then shows both measurements.
	[Fact]
	public void ImportDataIntoTheOpenSessionShowsInItsGraph()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dir;
		string Lrr = SessionTests.ImportedResult(out Dir).Replace('/', '\\');
		string Csv = DiskCsv(Dir);
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try
		{
			NewSession(Main, Lrr);
			string Types = null;
			using (var A = new Answers(W => SourcePage(W, Csv), W =>
			{
				var D = W.Tag as ImpExtDataDlg.TMainImpDlg;
				if (D == null) return false;
				var Dest = (ImpDestDlg.TDestInputDlg)D.pnlMain.get_Controls(0);
				Types = string.Join(",", Enumerable.Range(0, Dest.tvMonitors.Items.Count).Select(i => Dest.tvMonitors.Items[i].Text));
				Dest.edMonType.Text = "External Monitor";
				W.BeginInvoke(new Action(() => D.btnNext.Click()));
				return true;
			},
			Progress))
			{
				Main.Importexternaldata1Click(null);
				Assert.Equal("", A.Other);
			}
			Assert.StartsWith("Monitors,External Monitor,", Types);
			Assert.Equal("Monitors/External Monitor", AddGraph(Main));
			Assert.Equal("CPU 2 12.5;Disk 2 7;", Series(Main));
		}
		finally
		{
			Free(Main);
		}
	}

	// File > Import Data with no session open, messages shown as to a user (not the COM server): no summary-data
	// warning; the data goes into the result picked with Browse on the destination page, which File > New then opens
	// with its own and the imported measurements.
	[Fact]
	public void ImportDataWithNoSessionOpenWritesThePickedResult()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		string Dir;
		string Lrr = SessionTests.ImportedResult(out Dir);
		string Csv = DiskCsv(Dir);
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try
		{
			using (var A = new Answers(W => SourcePage(W, Csv), W =>
			{
				var D = W.Tag as ImpExtDataDlg.TMainImpDlg;
				if (D == null) return false;
				var Dest = (ImpDestDlg.TDestInputDlg)D.pnlMain.get_Controls(0);
				Dest.edMonType.Text = "External Monitor";
				W.BeginInvoke(new Action(() => Dest.btnBrowse.Click()));
				return true;
			}, W =>
			{
				if (W.Tag != null) return false;
				W.BeginInvoke(new Action(() => ReportTemplateTests.Answers.File(Lrr)(W)));
				return true;
			}, Next,
			Progress))
			{
				Main.Importexternaldata1Click(null);
				Assert.Equal("", A.Other);
			}
			NewSession(Main, Lrr.Replace('/', '\\'));
			AddGraph(Main);
			Assert.Equal("CPU 2 12.5;Disk 2 7;", Series(Main));
		}
		finally
		{
			Free(Main);
		}
	}

	// File > Import Data with a monitor of the user's own: the wizard's "add custom monitor" node names it, the import
	// makes its graph template (in the dat folder, listed under the custom monitors of the general settings) and Add
	// Graph then offers and opens it with its own imported values only (not the session's other monitor, CPU).
	[Fact]
	public void ImportDataAsANewCustomMonitorMakesItsGraph()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string Dat = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
		string[] Kept = { "GeneralSettings.txt", "ChartGroups.txt" };
		string[] Texts = Kept.Select(k => File.ReadAllText(Dat + k)).ToArray();
		string Dir;
		string Lrr = SessionTests.ImportedResult(out Dir).Replace('/', '\\');
		string Csv = DiskCsv(Dir);
		var Main = new MainUnit.TMainForm(null);
		MainUnit.Units.MainUnit.MainForm = Main;
		try
		{
			NewSession(Main, Lrr);
			ImpDestDlg.TDestInputDlg Dest = null;
			using (var A = new Answers(W => SourcePage(W, Csv), W =>
			{
				var D = W.Tag as ImpExtDataDlg.TMainImpDlg;
				if (D == null) return false;
				Dest = (ImpDestDlg.TDestInputDlg)D.pnlMain.get_Controls(0);
				Enumerable.Range(0, Dest.tvMonitors.Items.Count).Select(i => Dest.tvMonitors.Items[i]).First(n => n.Text == LraConstants.Units.LraConstants.ADD_CUST_NODE_TEXT).Selected = true;
				W.BeginInvoke(new Action(() => Dest.tvMonitorsClick(Dest.tvMonitors)));
				return true;
			}, W =>
			{
				var C = W.Tag as AddCustMonFrm.TAddCustMonDlg;
				if (C == null) return false;
				C.edMonName.Text = "My Disks";
				W.BeginInvoke(new Action(() => C.btnOK.Click()));
				return true;
			}, Next,
			Progress))
			{
				Main.Importexternaldata1Click(null);
				Assert.Equal("", A.Other);
			}
			Assert.Equal("My Disks", Dest.edMonType.Text);
			Assert.Equal(LraConstants.Units.LraConstants.CUST_MONS_GROUP + "/My Disks", AddGraph(Main, 1));
			Assert.Equal("Disk 2 7;", Series(Main));
		}
		finally
		{
			Free(Main);
			for (int i = 0; i < Kept.Length; i++) File.WriteAllText(Dat + Kept[i], Texts[i]);
			File.Delete(Dat + "My Disks" + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
			Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(true);
			Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(true);
		}
	}

	// The Word report's legend colour images go into its images folder (the output folder + "Images\\"): the JPEG is
	// written through a file stream, which maps the Windows path.
	[Fact]
	public void LegendColourImageIsWrittenIntoTheReportsImagesFolder()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "SessionTests_" + Guid.NewGuid().ToString("N"), "Images");
		Directory.CreateDirectory(Dir);
		string Name = Lra_Colors.TColorTable.CreateGraphic(Lra_Colors.TColorTable.__n7471db263d9098139017c28f.Instance, new Lra_Colors.TJpegGraphicConstructor(),
			(Dir + "/").Replace('/', '\\'), (Borland.Vcl.TColor)0x0000FF, 15, 10);
		Assert.True(new FileInfo(Path.Combine(Dir, Name)).Length > 0);
	}
}

// JOBS.md 5: an old session (its [Workspace] VerNo older than the latest) opens through the main window's own path
// and is upgraded by LraUpdateVer.TLra_ConvertVersion: the conversion steps (.cnv files of the dat directory) from
// its version run on its database and the session is saved at the latest version; a version whose rule cancels the
// conversion is not opened.
[Collection("Forms")]
public class SessionUpgradeTests
{
	/// A session of one result at version VerNo, and a conversion step (dat\UpgradeTest.cnv) of the given text.
	static string OldSession(int VerNo, string Step)
	{
		string Ws = Path.Combine(Path.GetTempPath(), "SessionUpgradeTests_" + Guid.NewGuid().ToString("N"), "s.lra");
		MainWindowRun.MakeSession(Ws, VerNo);
		File.WriteAllText(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "UpgradeTest.cnv", Step);
		LraUpdateVer.Units.LraUpdateVer.InitPolicyArray();
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		return Ws;
	}

	/// Answers each message the program shows a few ticks after it shows (OK when Ok, else closes it), and keeps its text.
	static System.Windows.Forms.Timer Closer(System.Text.StringBuilder Shown, bool Ok = false)
	{
		var Tm = new System.Windows.Forms.Timer { Interval = 50 };
		int Ticks = 0;
		Tm.Tick += (s, e) =>
		{
			var F = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (F == null || ++Ticks < 4) return;
			Ticks = 0;
			Shown.Append(F.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(F) + ";");
			F.BeginInvoke(Ok ? new Action(() => F.DialogResult = System.Windows.Forms.DialogResult.OK) : F.Close);
		};
		Tm.Start();
		return Tm;
	}

	static void CleanUp(MainUnit.TMainForm Main, System.Windows.Forms.Timer Tm)
	{
		Tm.Stop();
		Tm.Dispose();
		if (Main != null) FlowTests.CloseMainWindow(Main);
		File.Delete(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "UpgradeTest.cnv");
		LraUpdateVer.Units.LraUpdateVer.InitPolicyArray();
		Lra_Functions.Units.Lra_Functions.COMServerMode = false;
	}

	static int VerNo(string Ws) => new MyIniFiles.TMyMemIniFile(Ws, false).ReadInteger("Workspace", "VerNo", 0);

	[Fact]
	public void OldSessionOpensConvertedToTheLatestVersion()
	{
		// Version 8 passes through this step (8 to 9, which sets the hosts' location) and the shipped 9 to 10.
		string Ws = OldSession(8, "[General]\r\nFVersion=8\r\nTVersion=9\r\nConvPolicy=1\r\n[UpdateSQLs1]\r\n0=" +
			LraUpdateVer.Units.LraUpdateVer.UPDATE_HOST_LOCATION + "\r\n");
		MainUnit.TMainForm Main = null;
		var Shown = new System.Text.StringBuilder();
		var Tm = Closer(Shown);
		try
		{
			Main = FlowTests.OpenWindow(Ws);
			Assert.Equal("", Shown.ToString());
			Assert.Equal(1, Main.ResultManager.GetResultCount());
			Assert.Equal((int)LraResult.TLr_WorkSpaceVersion.WSV_LAST, Main.ResultManager.WorkSpaceVersion);
			Assert.Equal((int)LraResult.TLr_WorkSpaceVersion.WSV_LAST, VerNo(Ws));
			Assert.Equal("N/A", Convert.ToString(Main.ResultManager.DBHandle.ExecuteScalar("SELECT [Host Location] FROM Host")));
		}
		finally { CleanUp(Main, Tm); }
	}

	[Fact]
	public void SessionOfAVersionWhoseRuleCancelsTheConversionIsNotOpened()
	{
		string Ws = OldSession(7, "[General]\r\nFVersion=7\r\nTVersion=10\r\nConvPolicy=" + (int)LRTypes.TConvertPolicy.cpCancel + "\r\n");
		MainUnit.TMainForm Main = null;
		var Shown = new System.Text.StringBuilder();
		var Tm = Closer(Shown);
		try
		{
			Main = FlowTests.OpenWindow(Ws);
			Assert.Equal(LraConstants.Units.LraConstants.CAN_NOT_OPEN_SESSION + ";", Shown.ToString());
			Assert.Equal(0, Main.ResultManager.GetResultCount());
			Assert.Equal(7, VerNo(Ws));
		}
		finally { CleanUp(Main, Tm); }
	}

	// Applying an analysis template of an older version (CheckTemplateVersion, as the program checks a template before
	// it uses it): the user agrees to convert it and the template takes the latest version.
	[Fact]
	public void OldTemplateTakesTheLatestVersionWhenTheUserAgrees()
	{
		string T = Path.Combine(Path.GetTempPath(), "SessionUpgradeTests_" + Guid.NewGuid().ToString("N"), "t.tpl");
		Directory.CreateDirectory(Path.GetDirectoryName(T));
		File.WriteAllText(T, "[Workspace]\r\nVerNo=9\r\n");
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		object Form = null;
		Borland.Vcl.Units.Forms.Application.CreateForm(typeof(MainUnit.TMainForm), ref Form);
		var Main = (MainUnit.TMainForm)Form;
		var Shown = new System.Text.StringBuilder();
		var Tm = Closer(Shown, true);
		try
		{
			Assert.True(Main.CheckTemplateVersion(T.Replace('/', '\\'), false));
			Assert.Equal(LraConstants.Units.LraConstants.CONVERT_TEMPLATE_TO_LATEST_VERSION + ";", Shown.ToString());
			Assert.Equal((int)LraResult.TLr_WorkSpaceVersion.WSV_LAST, VerNo(T));
		}
		finally { CleanUp(Main, Tm); }
	}
}
