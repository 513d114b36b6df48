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
		"[Granularity]\nDimension=End Time\nGranularity=10\nTimeScale=2\n";

	/// A session (SessionDatabaseTests' database, CPU t and Memory 100 - t at t = 0..59) opened as the main form does.
	internal static LraResult.TLra_Result NewResult()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = SessionDatabaseTests.NewSession(out Md);
		string Ws = Path.ChangeExtension(Db.GetPhysicalDBLocation(), ".lra");
		Db.Free();
		var Ini = new TMyMemIniFile(Ws, false);
		Ini.WriteInteger("Workspace", "NumResults", 1);
		Ini.WriteInteger("Workspace", "SessionEndTime", 60);
		Ini.WriteString("Result0", "ResultPath", "res1");
		Ini.WriteInteger("Result0", "ScenarioStartTime", 1000);
		Ini.WriteInteger("Result0", "ScenarioEndTime", 1060);
		Ini.UpdateFile();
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
}
