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
}
