using System;
using System.IO;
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
		string Prefix = Path.Combine(NewDir(), "flow1");
		new FlowPersistency.TFlowPersistencyHelper().PersistAndFormatDocument(Doc, Prefix, FindingsHTMLFormatter.TFlowFormatType.Standard);
		Assert.True(File.Exists(Prefix + ".def"));
		Assert.True(File.Exists(Prefix + ".xml"));
		Assert.True(File.Exists(Prefix + ".html"));
		var Back = new FlowPersistency.TFlowPersistencyHelper().DepersistDocument(Prefix);
		Assert.Equal("trx", Back.Inputs.SelectedTransaction);
		Assert.Equal(20, Back.Inputs.SelectedTimeRange.max, 6);
	}
}
