using System;
using System.IO;
using LraChartData;
using MyIniFiles;
using Xunit;

// JOBS.md 7-16 (001, data side): a graph's data from a session, templates and chart looks, summary data, alerts,
// breakdown trees, measurement configs and the errors helper.
[Collection("Import")]
public class ChartDataTests
{
	const string MonitorTemplate =
		"[BasicInfo]\nTitle=Monitors\nTemplateName=ChartDataTests_Monitors\nChartGroup=Monitors\n" +
		"[Graph Definitions]\nMainFactTableName=Monitor_meter\nDefaultDisplayType=dtLine\nNumSelectStrings=1\nBasicGroupBy=Event Name\n" +
		"HasGranularity=1\nTimeBasedXAxis=1\nRawDataDimension=End Time\n" +
		"[SelectString0]\nDimension=Value\nAggregateFunction=Avg\nResultSetAggregateFunction=Sum\nCountField=Acount\n" +
		"[Granularity]\nDimension=End Time\n";

	/// A session (SessionDatabaseTests' database, CPU t and Memory 100 - t at t = 0..59) opened as the main form does.
	internal static LraResult.TLra_Result NewResult(string Rules = null, params string[] Sql)
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = SessionDatabaseTests.NewSession(out Md);
		foreach (string Q in Sql) Db.ExecuteNonQuery(Q);
		string Ws = Path.ChangeExtension(Db.GetPhysicalDBLocation(), ".lra");
		Db.Free();
		var Ini = new TMyMemIniFile(Ws, false);
		Ini.WriteInteger("Workspace", "NumResults", 1);
		Ini.WriteInteger("Workspace", "SessionEndTime", 60);
		Ini.WriteString("Result0", "ResultPath", "res1");
		Ini.WriteInteger("Result0", "ScenarioStartTime", 1000);
		Ini.WriteInteger("Result0", "ScenarioEndTime", 1060);
		Ini.UpdateFile();
		// The session's own alert rules, beside the session file (copied from dat when absent).
		if (Rules != null) File.WriteAllText(Path.ChangeExtension(Ws, null) + "_SAP_Rules.xml", Rules);
		var Mgr = new LraResult.TLra_ResultMgr(false);
		var Ses = new SessionMgr.TLra_SessionMgr();
		SessionMgr.Units.SessionMgr.GSessionMgr = Ses;
		Ses.ResultMgr = Mgr;
		Mgr.WorkSpacePath = Ws;
		Mgr.ReadFromFile(Ini);
		Ses.BeforeResultsChanged();
		var Res = Mgr.AddResult(Ini, "Result0");
		Ses.AfterResultChanged();
		return Res;
	}

	/// A graph template of the dat directory (where the program keeps its original templates), as the test's own.
	static string Template(string Name, string Text)
	{
		string F = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + Name + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
		File.WriteAllText(F, Text.Replace("\n", "\r\n"));
		return F;
	}

	static LraSeries.TLra_SeriesInfo Series(TLra_ChartData Cd)
	{
		Assert.Equal(LRTypes.TReturnCodes.eOk, Cd.Refresh());
		return Cd.UpdateSeriesInfo(Cd.BaseDisplayOptions);
	}

	static void Dump(string Label, LraSeries.TLra_SeriesInfo SI)
	{
		Console.WriteLine(Label);
		for (int i = 0; i < SI.GetSeriesCount(); i++) { var S = SI.GetSeries(i); Console.WriteLine("  " + S.Title + " n=" + S.Count + (S.Count > 0 ? " x0=" + S.XValues[0] + " y0=" + S.YValues[0] + " xl=" + S.XValues[S.Count-1] + " yl=" + S.YValues[S.Count-1] : "")); }
	}

	[Fact]
	public void GraphDataFollowsGranularityFilterGroupByStandardizeAndAbsoluteTime()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult();
		var Cd = new TLra_SingleChartData(Res, Template("ChartDataTests_Monitors", MonitorTemplate), true);
		// One series a measurement (the template's group-by), one point a second (the session's default granularity).
		var SI = Series(Cd);
		Assert.Equal(new[] { "CPU", "Memory" }, new[] { SI.GetSeries(0).Title, SI.GetSeries(1).Title });
		Assert.Equal(60, SI.GetSeries(0).Count);
		Assert.Equal(100, SI.GetSeries(1).YValues[0]);
		// Ten-second buckets: CPU's first holds t = 0..9, average 4.5.
		Cd.ChangeGranularity(10);
		SI = Series(Cd);
		Assert.Equal(6, SI.GetSeries(0).Count);
		Assert.Equal(4.5, SI.GetSeries(0).YValues[0], 6);
		// A filter on the measurement (its UI name from the chart group's names map) leaves CPU only.
		Assert.NotNull(Cd.AddDiscreteFilter("Measurement", "CPU", true, false));
		SI = Series(Cd);
		Assert.Equal(1, SI.GetSeriesCount());
		Cd.AddGroupBy("Host Name", false);
		SI = Series(Cd);
		Assert.Equal("CPU:host1", SI.GetSeries(0).Title);
		// Standardized values have mean 0; absolute time moves the x axis to the scenario's start (1000 s after 1970).
		Cd.Standardize();
		SI = Cd.UpdateSeriesInfo(Cd.BaseDisplayOptions);
		double Sum = 0; foreach (double Y in SI.GetSeries(0).YValues) Sum += Y;
		Assert.Equal(0, Sum, 6);
		Cd.UnStandardize();
		Cd.SetAbsoluteTime(true);
		SI = Series(Cd);
		Assert.Equal(new DateTime(1970, 1, 1).AddSeconds(1000).ToOADate(), SI.GetSeries(0).XValues[0], 6);
	}

	/// The charts of a template, each filtered to one measurement, as the factory makes them for the graph tree.
	static LraChart.TLra_Chart[] MeasurementCharts(LraChartFactory.TLra_ChartFactory F, LraResult.TLra_Result Res, params string[] Names)
	{
		string Def = Template("ChartDataTests_Monitors", MonitorTemplate);
		var Charts = new LraChart.TLra_Chart[Names.Length];
		for (int i = 0; i < Names.Length; i++)
		{
			Charts[i] = F.CreateChart(Def, new[] { Res }, true);
			Charts[i].GetChartDataObject().AddDiscreteFilter("Measurement", Names[i], true, false);
			Assert.Equal(LRTypes.TReturnCodes.eOk, Charts[i].Refresh());
		}
		return Charts;
	}

	[Fact]
	public void OverlayAndCorrelateBuildTheirDataFromTwoGraphs()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult();
		var F = new LraChartFactory.TLra_ChartFactory();
		var Ov = F.CreateChart(LRTypes.TLra_ChartType.ctOverlay, MeasurementCharts(F, Res, "CPU", "Memory"), "ov");
		Assert.Equal(LRTypes.TReturnCodes.eOk, Ov.Refresh());
		var Od = (TLra_OverlayData)Ov.GetChartDataObject();
		var SIs = Od.GetSeriesInfoArray(Od.BaseDisplayOptions);
		Assert.Equal(2, SIs.Length);
		Assert.Equal("CPU", SIs[0].GetSeries(0).Title);
		Assert.Equal("Memory", SIs[1].GetSeries(0).Title);
		// Correlation: Memory's values against CPU's at the same times (Memory = 100 - CPU).
		var Co = F.CreateChart(LRTypes.TLra_ChartType.ctCorrelate, MeasurementCharts(F, Res, "CPU", "Memory"), "co");
		Assert.Equal(LRTypes.TReturnCodes.eOk, Co.Refresh());
		var S = Co.GetChartDataObject().BuildSeriesInfo().GetSeries(0);
		Assert.Equal(60, S.Count);
		for (int i = 0; i < S.Count; i++) Assert.Equal(100 - S.XValues[i], S.YValues[i], 6);
	}
	[Fact]
	public void ChartLookSavesToACfgFileAndLoadsBack()
	{
		string Cfg = Path.Combine(Path.GetTempPath(), "ChartDataTests_" + Guid.NewGuid().ToString("N") + ".cfg");
		var Src = new Chart.TChart(null);
		Src.Title.Caption = "Look";
		Src.View3D = false;
		Src.Color = Borland.Vcl.TColor.clBlue;
		var Line = new Series.TLineSeries(null);
		Line.Title = "CPU";
		Line.SeriesColor = Borland.Vcl.TColor.clGreen;
		Src.AddSeries(Line);
		var Mgr = new TChartSaveManager.TTChartSaveManager();
		Mgr.SaveChart(Src, Cfg, true);
		Assert.True(File.Exists(Cfg));
		var Dst = new Chart.TChart(null);
		new TChartSaveManager.TTChartSaveManager().LoadChart(Dst, Cfg);
		Assert.Equal("Look", Dst.Title.Caption);
		Assert.False(Dst.View3D);
		Assert.Equal(Borland.Vcl.TColor.clBlue, Dst.Color);
		Assert.Equal(1, Dst.SeriesCount());
		Assert.IsType<Series.TLineSeries>(Dst[0]);
		Assert.Equal(Borland.Vcl.TColor.clGreen, Dst[0].SeriesColor);
	}
	[Fact]
	public void GraphSavedToTheSessionGraphFileOpensWithItsFilterAndGranularity()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult();
		var F = new LraChartFactory.TLra_ChartFactory();
		var A = MeasurementCharts(F, Res, "Memory")[0];
		A.GetChartDataObject().ChangeGranularity(20);
		Assert.Equal(LRTypes.TReturnCodes.eOk, A.Refresh());
		// As the main form saves a session's graphs: Result0_Graph<i> beside the session.
		string Graph = Path.Combine(Path.GetDirectoryName(Res.ResultDBName), "Result0_Graph0" + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
		var Ini = new TMyMemIniFile(Graph, false);
		A.SaveToFile(Ini, false);
		Ini.UpdateFile();
		var B = F.CreateChart(Graph, new[] { Res }, true);
		Assert.Equal(LRTypes.TReturnCodes.eOk, B.Refresh());
		var SI = B.GetChartDataObject().UpdateSeriesInfo(B.GetChartDataObject().BaseDisplayOptions);
		Assert.Equal(1, SI.GetSeriesCount());
		Assert.Equal("Memory", SI.GetSeries(0).Title);
		Assert.Equal(3, SI.GetSeries(0).Count);
		Assert.Equal(100 - 9.5, SI.GetSeries(0).YValues[0], 6);
	}
	/// An alert rule on the monitors template: CPU above 45.
	static string HighCpuRule()
	{
		string Def = Path.GetFileName(Template("ChartDataTests_Monitors", MonitorTemplate));
		return "<alerts><rule><name>HighCpu</name><enabled>1</enabled><view>ChartDataTests_Monitors</view><series>All</series>" +
			"<condition>[m] &gt; [c]</condition><major>1</major><context>1</context>" +
			"<element><id>m</id><type>msr</type><name>CPU</name><defFileName>" + Def + "</defFileName><msrs>CPU</msrs></element>" +
			"<element><id>c</id><type>const</type><value>45</value></element></rule></alerts>";
	}
	[Fact]
	public void AlertRuleOfTheSessionsRulesFileFiresWhereTheChartValuesMeetIt()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult(HighCpuRule());
		var Am = SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager;
		Assert.NotNull(Am);
		var Time = new DiagAlerts.TAlertTimePropertiesPackage { granu = 10, fromTimeStamp = 0, toTimeStamp = 60 };
		var Buckets = Am.CheckAlerts("ChartDataTests_Monitors", "", new Borland.Vcl.TStringList(), null, null, Time, DiagAlerts.TAlertsMode.regularContext, null);
		Assert.Equal(6, Buckets.Length);
		// CPU's ten-second averages are 4.5, 14.5 ... 54.5: the last bucket only is above 45.
		for (int i = 0; i < 6; i++) Assert.Equal(i == 5, Buckets[i].isAlertExistInBucket("HighCpu"));
	}
	[Fact]
	public void MultiGraphTableExportsOneCsvRowATransactionAndOneColumnAResult()
	{
		string F = Path.Combine(Path.GetTempPath(), "ChartDataTests_" + Guid.NewGuid().ToString("N") + ".csv");
		var Data = new[] { new[] { "Transaction", "Result", "Avg" }, new[] { "T1", "r1.lrr", "1" }, new[] { "T1", "r2.lrr", "2,5" }, new[] { "T2", "r1.lrr", "3" } };
		new MultyGraphFieldCSVExporter.TMultyGraphFieldCSVExporter().SaveCSVToFile(F, Data, 0, 1);
		string Sep = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COMM_CONST");
		string[] Lines = File.ReadAllLines(F);
		Assert.Equal(string.Join(Sep, "Transaction", "Avg_r1", "Avg_r2"), Lines[0]);
		// A comma inside a value is dropped; a missing value stays empty.
		Assert.Equal(string.Join(Sep, "T1", "1", "25"), Lines[1]);
		Assert.Equal(string.Join(Sep, "T2", "3", ""), Lines[2]);
	}
	[Fact]
	public void SummaryOfTheShippedLayoutRefreshesItsFieldsAndSavesThemBesideItsPage()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult();
		var Mgr = (LraResult.TLra_ResultMgr)Res.Father;
		// As the loader thread builds a new result's summary: the dat layout, data sources, refresh, page and its layout.
		var Sum = new LraSummaryData.TLra_SummaryData(Res, LraSummaryData.TLra_SummaryData.GetTemplateSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance, Mgr));
		Sum.ChartFactory = new LraChartFactory.TLra_ChartFactory();
		Assert.Equal(0, Sum.iCrStatus);
		// The lines of the session's data: none of those of transactions, web events, errors or vusers.
		Assert.Equal(9, Sum.LinesCount);
		Sum.SetDataSource();
		Sum.Refresh();
		string[][] Grid = null;
		Sum.ExportToGridLayOut(ref Grid);
		string Rows = string.Join("\n", System.Linq.Enumerable.Select(Grid, R => string.Join("|", R ?? new string[0])));
		Assert.Contains("Result:|" + Path.GetFileName(Res.ResultName) + "|Period:|", Rows);
		Assert.Contains("Duration:|", Rows);
		string Html = Path.Combine(Path.GetDirectoryName(Res.ResultDBName), "FD.html");
		Sum.WriteToHTML(Html, null, "IE", false);
		Assert.Contains("Analysis Summary", File.ReadAllText(Html));
		Sum.SaveToFile(Html, true);
		var Ini = new TMyMemIniFile(Path.ChangeExtension(Html, ".asc"), false);
		Assert.Equal(Path.GetFileName(Res.ResultName), Ini.ReadString("Line1_Field0", "FValue", ""));
	}
	[Fact]
	public void EveryMeasurementMeaningHasARowInItsIconTable()
	{
		// The tree frame looks up a node's icon by its meaning (COMPONENT for nodes without data).
		var T = typeof(MsrsTreeFrame.Units.MsrsTreeFrame);
		foreach (var Ty in new[] { typeof(J2EEMsrInfo.TJ2EEValMeaning), typeof(SARMMsrInfo.TSARMValMeaning) })
		{
			var M = T.GetMethod("GetIconIndexByMeaning", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, new[] { Ty, typeof(bool) }, null);
			foreach (var V in Enum.GetValues(Ty))
				if (V.ToString() != "j2emVal1") M.Invoke(null, new[] { V, (object)true });
		}
	}
	[Fact]
	public void AlertsOfAGraphAreSavedWithItAndReadBack()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult(HighCpuRule());
		var F = new LraChartFactory.TLra_ChartFactory();
		var A = MeasurementCharts(F, Res, "CPU")[0];
		A.GetChartDataObject().ChangeGranularity(10);
		// The refresh checks the session's rules against the graph's series: CPU's last ten seconds only (54.5 > 45).
		Assert.Equal(LRTypes.TReturnCodes.eOk, A.Refresh());
		Assert.Equal(1, A.GetChartDataObject().AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection.Count);
		string Graph = Path.Combine(Path.GetDirectoryName(Res.ResultDBName), "Result0_Graph0" + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
		var Ini = new TMyMemIniFile(Graph, false);
		A.SaveToFile(Ini, false);
		Ini.UpdateFile();
		var B = F.CreateChart(Graph, new[] { Res }, true);
		var Back = (DiagAlerts.TFullAlertDataRec)B.GetChartDataObject().AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection[0];
		Assert.Equal("CPU", Back.SeriesTitle);
		Assert.Equal("HighCpu", Back.AlertReportInstance.name);
		Assert.Equal(50, Back.BucketStartTime);
		Assert.True(Back.AlertReportInstance.isMajorAlert);
	}
	[Fact]
	public void TransactionBreakdownTreeFromTheSessionsMeasurementTreeShowsItsWebPages()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		// T1 broken down into its main page, as the session's measurement tree paths join them.
		var Res = NewResult(null, "INSERT INTO Event_map VALUES (100, 'Transaction', 'T1', -1)",
			"INSERT INTO Breakdown_map VALUES (200, 'Page', 'p1 (main URL)', 'http://h/p1')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 100)", "INSERT INTO MsrsTreePath VALUES (2, 1, 1, 200)");
		var Cd = new TLra_SingleChartData(Res, Template("ChartDataTests_Trx", MonitorTemplate.Replace("Monitor_meter", "Event_meter").Replace("Monitors", "Transactions")), true);
		Assert.True(Cd.CheckWebPageBreakdownForTransaction("T1:host1"));
		Assert.False(Cd.CheckWebPageBreakdownForTransaction("CPU"));
		// The transaction tree holds the transactions only; T1 is marked as one with web pages.
		Assert.Equal(1, Cd.BDTree.Root.NumOfSons);
		Assert.Equal("T1", Cd.BDTree.Root.GetSon(0).Name);
		Assert.True(Cd.BDTree.Root.GetSon(0).TrxWithPages);
	}
	[Fact]
	public void ErrorsViewReadsTheControllerErrorsDatabaseBesideTheSessionAndTheSavedSessionTakesACopy()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult(null, "CREATE TABLE QERRORSUMMARY (x INTEGER)", "INSERT INTO ErrorMessage VALUES (1, 'Timeout')",
			"INSERT INTO Error_meter ([Error Number], [Error ID], [End Time], [Vuser ID], [Result ID]) VALUES (27, 1, 5, 1, 1)",
			"INSERT INTO Error_meter ([Error Number], [Error ID], [End Time], [Vuser ID], [Result ID]) VALUES (27, 1, 7, 2, 1)");
		var Mgr = (LraResult.TLra_ResultMgr)Res.Father;
		string Db = Mgr.GetDatabaseHandle().GetPhysicalDBLocation();
		string Mdb = Path.Combine(Path.GetDirectoryName(Mgr.WorkSpacePath), "OUTPUT.MDB");
		File.Copy(Db, Mdb);
		string Why = null;
		Assert.Equal(Mdb, ErrorsHelper.TErrorsHelper.GetErrorMdbFilePath(ErrorsHelper.TErrorsHelper.jc.Instance, ref Why));
		// The errors view's engine: one summary row a code, over the session's time.
		var Eng = new ErrorsEngHelper.TErrorsEngHelper();
		var Sum = Eng.GetErrorsSummary(new int[0], new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime(), new DateTime(1970, 1, 1, 0, 1, 40, DateTimeKind.Utc).ToLocalTime(), -1, "Errors");
		Eng.Dispose();
		Assert.Equal(1, Sum.Count);
		Assert.Equal(27, Sum[0].ErrorCode);
		Assert.Equal(2, Sum[0].TotalMessages);
		// Saving the session elsewhere copies the errors database once.
		string To = Path.Combine(Path.GetTempPath(), "ChartDataTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(To);
		Assert.True(ErrorsHelper.TErrorsHelper.CopyErrorFileIfNeeded(ErrorsHelper.TErrorsHelper.jc.Instance, Path.Combine(To, "s.lra"), -1));
		Assert.True(File.Exists(Path.Combine(To, "OUTPUT.MDB")));
		Assert.False(ErrorsHelper.TErrorsHelper.CopyErrorFileIfNeeded(ErrorsHelper.TErrorsHelper.jc.Instance, Path.Combine(To, "s.lra"), -1));
	}
	[Fact]
	public void SeriesLooksOfAGraphAreKeptPerFilterAndTheOldOnesAreNotSaved()
	{
		// As a graph form keeps its series' looks (one table a filter) and saves those of the current refresh.
		var Ui = new UIInfoMsr.TMultiUIInfos();
		Ui.FilterCount = 2;
		bool IsNew = false;
		var Cpu = Ui.FindOrCreate(0, "CPU", ref IsNew);
		Assert.True(IsNew);
		Cpu.Color = Borland.Vcl.TColor.clGreen; Cpu.Scale = 2.5; Cpu.ScaleStat = UIInfoMsr.TScaleStat.SCALE_USER; Cpu.UITitle = "CPU (host1)"; Cpu.CountStamp = 5;
		Ui.FindOrCreate(1, "Memory", ref IsNew).CountStamp = 1;
		var Ini = new TMyMemIniFile("", false);
		Ui.SaveToFile(Ini, 3);
		var Back = new UIInfoMsr.TMultiUIInfos();
		Back.LoadFromFile(Ini);
		Assert.Equal(2, Back.FilterCount);
		var B = Back.Find(0, "CPU");
		Assert.Equal(Borland.Vcl.TColor.clGreen, B.Color);
		Assert.Equal(2.5, B.Scale);
		Assert.Equal(UIInfoMsr.TScaleStat.SCALE_USER, B.ScaleStat);
		Assert.Equal("CPU", Back.ConvertUITitleToMsrTitle(0, "CPU (host1)"));
		Assert.Null(Back.Find(1, "Memory"));
	}
	[Fact]
	public void MinAndMaxSelectStringsAreStatisticsOfTheValueBeforeThem()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		string T = MonitorTemplate.Replace("NumSelectStrings=1", "NumSelectStrings=3").Replace("[Granularity]",
			"[SelectString1]\nDimension=Aminimum\nAggregateFunction=Min\nResultSetAggregateFunction=Min\n" +
			"[SelectString2]\nDimension=Amaximum\nAggregateFunction=Max\nResultSetAggregateFunction=Max\n[Granularity]");
		var SI = Series(new TLra_SingleChartData(NewResult(), Template("ChartDataTests_MinMax", T), true));
		// One series a measurement, not one a column; CPU's totals come from its min and max columns.
		Assert.Equal(new[] { "CPU", "Memory" }, new[] { SI.GetSeries(0).Title, SI.GetSeries(1).Title });
		string D = null;
		Assert.Equal(0, SI.GetSeries(0).GetTotalValue(LRTypes.TColumnTypes.ctMin, ref D));
		Assert.Equal(59, SI.GetSeries(0).GetTotalValue(LRTypes.TColumnTypes.ctMax, ref D));
	}
	[Fact]
	public void J2EEMeasurementTreeOfAGraphPointHoldsItsMethodsAndTheirValues()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		// T1 calls Cart's method (tree path 2), measured twice: 2 s and 4 s.
		string Row = "INSERT INTO Event_meter ([Event ID], [End Time], [Value], [Tree Path ID], [Result ID], [Acount], [Aminimum], [Amaximum], [AsumSq]) VALUES ";
		var Res = NewResult(null, "INSERT INTO Event_map VALUES (100, 'Transaction', 'T1', -1)", "INSERT INTO J2EE_Methods VALUES (300, 'EJB', 'Cart', 'add')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 100)", "INSERT INTO MsrsTreePath VALUES (2, 1, 2, 300)",
			Row + "(100, 5, 2, 2, 1, 1, 2, 2, 4)", Row + "(100, 7, 4, 2, 1, 1, 4, 4, 16)");
		string T = "[BasicInfo]\nTitle=J2EE\nTemplateName=ChartDataTests_J2EE\nChartGroup=Transactions\n" +
			"[Graph Definitions]\nMainFactTableName=Event_meter\nDefaultDisplayType=dtBar\nNumSelectStrings=1\nBasicGroupBy=Tree Path ID\n" +
			"HasGranularity=0\nTimeBasedXAxis=0\nRawDataDimension=End Time\n" +
			"[SelectString0]\nDimension=Value\nAggregateFunction=Avg\nResultSetAggregateFunction=Sum\nCountField=Acount\n";
		var Cd = new TLra_SingleChartData(Res, Template("ChartDataTests_J2EE", T), true);
		var S = Series(Cd).GetSeries(0);
		Assert.Equal(2, S[0]);
		// As the breakdown tool builds the tree of a clicked point: the graph's filter and the point's dimension values, a copy of the graph.
		var Tp = new MsrInfo.TTreeProps { ForX = 0, Gran = 60, OriginFilter = Cd.GetFilterObject() };
		Cd.GetDimensionValueList(S, 0, Tp.OriginMsrDimVals, true, false);
		var Msrs = J2EEMsrInfo.Units.J2EEMsrInfo.CreateJ2EEMsrInfosCfg(Tp, new TLra_ChartData[] { new TLra_SingleChartData(Cd) }).GetMsrInfos();
		Assert.Equal(1, Msrs.GetCount());
		Assert.Equal("T1", Msrs.GetMsr(0).GetPropFmt(0));
		var Method = Msrs.GetMsr(0).GetChildMsr(0);
		Assert.Equal("Cart", Method.GetPropFmt(0));
		// The property frame's and the tree's columns: the method's average time, its share of the transaction's.
		Assert.Equal(3.0.ToString("0.000"), Method.GetPropFmt((int)J2EEMsrInfo.TJ2EEProp.JEP_AVG));
		Assert.Equal(100.0.ToString("0.00"), Method.GetPropFmt((int)J2EEMsrInfo.TJ2EEProp.JEP_PCT_TRANS));
	}
	[Fact]
	public void AlertRuleOfANamedGraphAndSeriesFiresOnlyWhereItsValuesMeetIt()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		// HighCpu for the series CPU of the monitors graph, above 12; the monitors stopped after 16 s.
		var Res = NewResult(HighCpuRule().Replace("<series>All</series>", "<series>CPU</series>").Replace("<value>45</value>", "<value>12</value>"),
			"DELETE FROM Monitor_meter WHERE [End Time] >= 16");
		var Cd = new TLra_SingleChartData(Res, Template("ChartDataTests_Monitors", MonitorTemplate), true);
		Cd.ChangeGranularity(1);
		Series(Cd);
		// The graph's alerts, second by second: CPU's 13 s to 16 s alone; the rest of the minute holds no CPU value.
		var L = Cd.AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection;
		Assert.Equal(1, L.Count);
		var R = (DiagAlerts.TFullAlertDataRec)L[0];
		Assert.Equal("HighCpu CPU 13-16", R.AlertReportInstance.name + " " + R.SeriesTitle + " " + R.BucketStartTime + "-" + R.BucketEndTime);
	}
	[Fact]
	public void DuplicatedGraphHoldsEachItemOfItsTransactionBreakdownTreeOnce()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult(null, "INSERT INTO Event_map VALUES (100, 'Transaction', 'T1', -1)",
			"INSERT INTO Breakdown_map VALUES (200, 'Page', 'p1 (main URL)', 'http://h/p1')",
			"INSERT INTO MsrsTreePath VALUES (1, 0, 0, 100)", "INSERT INTO MsrsTreePath VALUES (2, 1, 1, 200)");
		var Cd = new TLra_SingleChartData(Res, Template("ChartDataTests_Trx", MonitorTemplate.Replace("Monitor_meter", "Event_meter").Replace("Monitors", "Transactions")), true);
		Assert.True(Cd.CheckWebPageBreakdownForTransaction("T1:host1"));
		// Graph > Duplicate Graph copies the graph's data, its breakdown tree with it.
		var Copy = new TLra_SingleChartData(Cd);
		Assert.Equal(1, Copy.BDTree.Root.NumOfSons);
		Assert.Equal("T1", Copy.BDTree.Root.GetSon(0).Name);
	}
	[Fact]
	public void SummarySqlFieldShowsTheValueOfItsFilteredQueryAndKeepsTheFilterWhenSaved()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult();
		// A layout line of one SQL field, as SaveToFile writes it: CPU's highest value, 7 when it was last saved.
		string Asc = Path.Combine(Path.GetDirectoryName(Res.ResultDBName), "SqlField.asc");
		File.WriteAllText(Asc, "[SummaryData]\r\nNumberOfLine=1\r\n[Line0]\r\nFieldCount=1\r\n[Line0_Field0]\r\nFieldType=1\r\nFieldName=CPU\r\n" +
			"FValue=7\r\nValueIsNumber=1\r\n[Line0_Field0 SQL Definitions]\r\nMainFactTableName=Monitor_meter\r\nChartGroup=Monitors\r\nNumSelectStrings=1\r\n" +
			"NumBasicFilters=1\r\n[Line0_Field0 SelectString0]\r\nDimension=Value\r\nAggregateFunction=Max\r\nResultSetAggregateFunction=Max\r\n" +
			"[Line0_Field0 BasicFilter_0]\r\nDimensionType=Discrete\r\nDimensionName=Event Name\r\nTableName=Event_map\r\nValuesCount=1\r\nValue0=CPU\r\n");
		for (int Pass = 0; Pass < 2; Pass++)
		{
			var Sum = new LraSummaryData.TLra_SummaryData(Res, Asc);
			Sum.ChartFactory = new LraChartFactory.TLra_ChartFactory();
			Sum.SetDataSource();
			Sum.Refresh();
			string[] Cells = null;
			Sum[0][0].GetXLFormat(ref Cells);
			// Memory's values (up to 100) are filtered out; the saved 7 gives way to the query's 59.
			Assert.Equal(59, Lra_Functions.Units.Lra_Functions.MyStrToFloat(Cells[0], double.NaN));
			Sum.SaveToFile(Asc, true);
		}
	}
	[Fact]
	public void ChartLookWithACursorLoadsBackItsNote()
	{
		// A graph's look kept in memory (as a graph is switched away from), with a note and the cursor.
		var Src = new Chart.TChart(null);
		var Note = new TeeTools.TAnnotationTool(null);
		Note.Text = "peak";
		Src.Tools.Add(Note);
		Src.Tools.Add(new TeeTools.TCursorTool(null));
		var Mgr = new TChartSaveManager.TTChartSaveManager();
		Mgr.SaveChart(Src, "ChartDataTests_Look", false);
		var Dst = new Chart.TChart(null);
		Mgr.LoadChart(Dst, "ChartDataTests_Look");
		Assert.Equal(1, Dst.Tools.Count);
		Assert.Equal("peak", ((TeeTools.TAnnotationTool)Dst.Tools.get_Items(0)).Text);
	}
	[Fact]
	public void UncheckingOnePointOfASeriesWithPointFlagsLeavesTheOthersActive()
	{
		// A series of one point a measurement, each point with its own active flag; the legend unchecks Memory: CPU stays on the chart.
		var S = new LraSeries.TLra_Series();
		S.Add(10, "CPU", Borland.Vcl.TColor.clDefault, -2, -1);
		S.Add(30, "Memory", Borland.Vcl.TColor.clDefault, -2, -1);
		S.ValActivesUsed = true;
		S.set_ValActives(1, false);
		Assert.Equal(new[] { true, false }, new[] { S.get_ValActives(0), S.get_ValActives(1) });
	}

	[Fact]
	public void SavedErrorsSupervisorWhoseFilterCannotBeReadIsDropped()
	{
		// A result's saved errors supervisor is taken when it reads back; one whose filter file can't be read (a range
		// that is no number) is dropped, so the session builds a fresh one.
		var Res = NewResult();
		var Mgr = (LraResult.TLra_ResultMgr)Res.Father;
		Mgr.WorkSpacePath = Mgr.WorkSpacePath.Replace('/', '\\');
		string Saved = Path.Combine(Path.GetDirectoryName(Mgr.WorkSpacePath.Replace('\\', '/')), "ErrorsDataSupervisor0.xml");
		File.WriteAllText(Saved, "");
		var Restore = typeof(LraResult.TLra_Result).GetMethod("LoadErrorsSupervisorFromFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.NotNull(Restore.Invoke(Res, new object[] { 0 }));
		File.WriteAllText(Path.ChangeExtension(Saved, ".def"), "[ErrorsSupervisor_BasicInfo]\r\nNumFilters=1\r\n[AdditionalFilter_0]\r\nDimensionType=Continuous\r\nValuesCount=1\r\nValue0=a;b\r\n");
		Assert.Null(Restore.Invoke(Res, new object[] { 0 }));
	}
	[Fact]
	public void SummaryOfAResultWithoutAnSlaSupervisorShowsItsTransactionsWithNoSlaData()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Res = NewResult(null, "INSERT INTO Event_map VALUES (100, 'Transaction', 'T1', -1)",
			"INSERT INTO Event_meter ([Event ID], [End Time], [Value], [Result ID], [Acount]) VALUES (100, 5, 2, 1, 1)");
		// As the load constructors leave a result whose rules could not be read.
		Res.SLASupervisor = null;
		var Sum = new LraSummaryData.TLra_SummaryData(Res, LraSummaryData.TLra_SummaryData.GetTemplateSummaryASCFile(LraSummaryData.TLra_SummaryData.hg.Instance, (LraResult.TLra_ResultMgr)Res.Father));
		Sum.ChartFactory = new LraChartFactory.TLra_ChartFactory();
		Sum.SetDataSource();
		Sum.Refresh();
		string Html = Path.Combine(Path.GetDirectoryName(Res.ResultDBName), "FD.html");
		Sum.WriteToHTML(Html, null, "IE", false);
		string Page = File.ReadAllText(Html);
		// The transactions' table with its SLA status, and the worst transactions' message row.
		Assert.DoesNotContain("Error: ", Page);
		Assert.Contains("led_no_data.gif", Page);
		string[][] Grid = null;
		Sum.ExportToGridLayOut(ref Grid);
	}

	[Fact]
	public void ChartLookSavedToItsFileReplacesTheOneKeptInMemoryUnderItsName()
	{
		// A graph's look kept in memory as the graph is switched away from, then saved to its file with the session.
		string Cfg = Path.Combine(Path.GetTempPath(), "ChartDataTests_" + Guid.NewGuid().ToString("N") + ".cfg");
		var Src = new Chart.TChart(null);
		Src.Title.Caption = "Old";
		var Mgr = new TChartSaveManager.TTChartSaveManager();
		Mgr.SaveChart(Src, Cfg, false);
		Src.Title.Caption = "New";
		Mgr.SaveChart(Src, Cfg, true);
		var Dst = new Chart.TChart(null);
		Mgr.LoadChart(Dst, Cfg);
		Assert.Equal("New", Dst.Title.Caption);
	}

	[Fact]
	public void SeriesLooksCapCountsOnlyTheLooksTheTableHolds()
	{
		// With room for two looks: looks cleared or purged as old no longer count, so the cap keeps the newer ones.
		var Ui = new UIInfoMsr.TUIInfos();
		Ui.MaxCount = 2;
		bool IsNew = false;
		Ui.FindOrCreate("A", ref IsNew).CountStamp = 1;
		Ui.FindOrCreate("B", ref IsNew).CountStamp = 1;
		Ui.Clear();
		Ui.FindOrCreate("C", ref IsNew).CountStamp = 1;
		Ui.FindOrCreate("D", ref IsNew).CountStamp = 2;
		Ui.EnforceMaxCount();
		Assert.NotNull(Ui.Find("C"));
		Ui.DeleteOldCountStamps(2);
		Ui.FindOrCreate("E", ref IsNew).CountStamp = 1;
		Ui.EnforceMaxCount();
		Assert.NotNull(Ui.Find("E"));
		// A third look goes over the cap: only the oldest is evicted.
		Ui.FindOrCreate("F", ref IsNew).CountStamp = 3;
		Ui.EnforceMaxCount();
		Assert.Null(Ui.Find("E"));
		Assert.NotNull(Ui.Find("D"));
		// A table made without a size finds no look by a display title it doesn't hold.
		Assert.Null(new UIInfoMsr.TUIInfosByTitle().FindByUITitle("CPU"));
	}
}
