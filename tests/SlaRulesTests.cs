using System;
using System.IO;
using Xunit;

// JOBS.md 17, 18, 19: SLA rules loaded and validated by the supervisor, for each rule kind; evaluated; the results
// report; the rules editor from the main window.
[Collection("Import")]
public class SlaRulesTests
{
	const string Rules = @"<?xml version=""1.0"" encoding=""utf-8""?>
<SLAConfiguration Version=""1.0"">
  <TxList><Tx>Login</Tx><Tx>Search</Tx></TxList>
  <SLARules>
    <TrackingPeriodType>tpPER_BUCKET</TrackingPeriodType>
    <RulesGroup Name=""Transactions"">
      <ComplexLoadRule Name=""transaction_response_time_Login"">
        <Measurement>transaction_response_time</Measurement>
        <SubMeasurement>Login</SubMeasurement>
        <CalcDirection>SLA_CALC_DIRECTION_LOWERISBETTER</CalcDirection>
        <CriteriaMeasurement>running_vusers</CriteriaMeasurement>
        <ThresholdsCollection>
          <Threshold><StartLoadValue>NegativeInfinity</StartLoadValue><EndLoadValue>10</EndLoadValue><ThresholdValue>2</ThresholdValue></Threshold>
          <Threshold><StartLoadValue>10</StartLoadValue><EndLoadValue>PositiveInfinity</EndLoadValue><ThresholdValue>4</ThresholdValue></Threshold>
        </ThresholdsCollection>
      </ComplexLoadRule>
      <PercentileRule Name=""transaction_response_time_percentile_Search"">
        <Measurement>transaction_response_time_percentile</Measurement>
        <SubMeasurement>Search</SubMeasurement>
        <Percentage>90</Percentage>
        <Value>3</Value>
      </PercentileRule>
    </RulesGroup>
    <SimpleRule Name=""total_hits"">
      <Measurement>total_hits</Measurement>
      <CalcDirection>SLA_CALC_DIRECTION_HIGHERISBETTER</CalcDirection>
      <AggFunction>Total</AggFunction>
      <Value>1000</Value>
    </SimpleRule>
    <SimpleLoadRule Name=""errors_per_second"">
      <Measurement>errors_per_second</Measurement>
      <CalcDirection>SLA_CALC_DIRECTION_LOWERISBETTER</CalcDirection>
      <CriteriaMeasurement>None</CriteriaMeasurement>
      <ThresholdsCollection>
        <Threshold><StartLoadValue>NegativeInfinity</StartLoadValue><EndLoadValue>PositiveInfinity</EndLoadValue><ThresholdValue>0.5</ThresholdValue></Threshold>
      </ThresholdsCollection>
    </SimpleLoadRule>
  </SLARules>
</SLAConfiguration>";

	static SLASupervisor.TSLASupervisor Load(string Xml)
	{
		var Sup = new SLASupervisor.TSLASupervisor();
		Sup.LoadSLARules(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Xml))), 5);
		return Sup;
	}

	[Fact]
	public void EachRuleKindLoadsValid()
	{
		var Sup = Load(Rules);
		Assert.Equal(4, Sup.GetNumOfDefinedRules());
		Assert.NotNull(Sup.GetRuleDefinitionByName("transaction_response_time_Login"));
		Assert.NotNull(Sup.GetRuleDefinitionByName("transaction_response_time_percentile_Search"));
		Assert.NotNull(Sup.GetRuleDefinitionByName("total_hits"));
		Assert.NotNull(Sup.GetRuleDefinitionByName("errors_per_second"));
		Assert.Equal(5, Sup.GetTrackingPeriodInSec());
	}

	[Fact]
	public void VersionAboveOneIsRefused()
	{
		Assert.ThrowsAny<Exception>(() => Load(Rules.Replace("Version=\"1.0\"", "Version=\"2.0\"")));
	}

	[Fact]
	public void XmlFailingTheSchemaIsRefused()
	{
		// A SimpleRule without its Value, and a tracking period type the schema does not list.
		var Ex = Assert.ThrowsAny<Exception>(() => Load(Rules.Replace("<Value>1000</Value>", "")));
		Assert.Contains(SLAConstants.Units.SLAConstants.SLA_INVALID_SCHEMA, Ex.InnerException.Message);
		Assert.ThrowsAny<Exception>(() => Load(Rules.Replace("tpPER_BUCKET", "tpHOURLY")));
	}

	static string NewDir()
	{
		string Dir = Path.Combine(Path.GetTempPath(), "SlaRulesTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	// JOBS.md 19: the results form writes .def, .xml and .html through the persistency helper; the document and the
	// supervisor load back.
	[Fact]
	public void ResultsReportIsWrittenAndLoadsBack()
	{
		var Sup = Evaluate();
		var Form = new SLAResultsForm.TSLAResultsForm(Sup);
		Form.Refresh();
		string Html = Form.CurrentURL;
		string Prefix = Path.ChangeExtension(Html, null);
		Assert.True(File.Exists(Prefix + ".def") && File.Exists(Prefix + ".xml"));
		string Page = File.ReadAllText(Html);
		Assert.Contains("transaction_response_time_Login", Page);
		Assert.Contains("led_error.gif", Page);
		var Helper = new SLAEnginePersistency.TSLAPersistencyHelper();
		var Doc = (SLAResultsData.TSLAResultsDocument)Helper.DepersistSLAResultsDocument(Prefix);
		Assert.Equal(4, Doc.GetNumberOfDefinedSLARules());
		Assert.Equal(5, Doc.TrackingPeriod);

		string SupFile = Path.Combine(NewDir(), "SLASupervisor0.xml");
		Helper.PersistSupervisor(Sup, SupFile);
		var Back = Helper.DepersistSupervisor(SupFile);
		Assert.Equal(4, Back.GetNumOfDefinedRules());
		Assert.NotNull(Back.GetRuleDefinitionByName("errors_per_second"));
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Back.GetRuleResultByName("transaction_response_time_Login").GetStatus());
	}

	/// One chart of the run: a single series, X in seconds (stored in days as the charts keep it) or percentiles.
	class RunChart : LraChartData.TLra_SingleChartData
	{
		static database.TLra_DatabaseDataModule FSession;
		static database.TLra_DatabaseDataModule Session
		{
			get { metadata.TLra_MetadataDataModule Md; return FSession ?? (FSession = SessionDatabaseTests.NewSession(out Md)); }
		}
		public RunChart(Func<int, double> Y, bool Percentiles = false)
		{
			var Si = new LraSeries.TLra_SeriesInfo();
			var Ser = Si.CreateSeries(LRTypes.TDisplayType.dtLINE);
			for (int x = 0; x <= 100; x += Percentiles ? 10 : 5) Ser.AddXY(Percentiles ? x : x / 86400.0, Y(x));
			Si.AddSeries(Ser);
			m_SIs.Count = 1;
			m_SIs[0] = Si;
			m_Lra_Data = new data.TLra_Data(Session);
			m_GraphTableName = m_Lra_Data.SetTableName("SLA", true);
			Session.ExecuteNonQuery("CREATE TABLE [" + m_GraphTableName + "] ([End Time] DOUBLE, [Value] DOUBLE)");
			m_RawData = new TelraVia.TLra_RawData(m_Lra_Data);
			m_Result = Result;
		}
		/// The run's result under a result manager, as the charts refer to it (the fields the loader sets).
		static readonly LraResult.TLra_Result Result = NewResult();
		static LraResult.TLra_Result NewResult()
		{
			var Mgr = new LraResult.TLra_ResultMgr(true);
			var F = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			typeof(LraResult.TLra_ResultMgr).GetField("m_AggMTDGroups", F).SetValue(Mgr, new Borland.Vcl.TStringList());
			var Res = new LraResult.TLra_Result();
			typeof(LraResult.TLra_Result).GetField("m_Father", F).SetValue(Res, Mgr);
			return Res;
		}
	}

	/// The run's measurements as the session gives them to the rules (0..100 s): vusers t/5, Login 1 s below
	/// 50 vusers-seconds and 3 s above, with a slow bucket at 20 s and at 90 s; Search's 90th percentile 4.5 s.
	[Serializable]
	class RunData : SLADataProviderInf.ISLADataProvider
	{
		public void Init(object resultObj) { }
		public object GetChartDataByMsr(string msrName, object filter, int trackingPeriodInSec)
		{
			if (msrName == "running_vusers") return new RunChart(t => t / 5);
			return new RunChart(t => 0);
		}
		public object GetChartDataForSubMsr(string msrName, object filter, int trackingPeriodInSec, string subMsr)
		{
			if (msrName == "transaction_response_time_percentile") return new RunChart(p => p / 20.0, true);
			return new RunChart(t => t == 20 ? 3 : t == 90 ? 5 : t < 50 ? 1 : 3);
		}
		public double GetFixedValueByMsr(string msrName, object filter, object aggFunc) { return 1500; }
		public System.Collections.ArrayList GetTxList() { return new System.Collections.ArrayList { "Login", "Search" }; }
		public int GetMaxAggregation() { return 1; }
		public void GetTimeBounderies(object filter, ref int startTime, ref int endTime) { startTime = 0; endTime = 100; }
	}

	static SLASupervisor.TSLASupervisor Evaluate(string Xml = Rules)
	{
		var Sup = Load(Xml);
		Sup.SetDataProvider(new RunData());
		Sup.SetFilter(null);
		Sup.SetRulesData();
		Sup.CalculateSLAs();
		return Sup;
	}

	// JOBS.md 18: whole-run and per-time-frame rules through the calculators SLAConfig.ini names; worst transactions;
	// the aggregation engine's buckets.
	[Fact]
	public void RulesAreEvaluatedPerRunAndPerTimeFrame()
	{
		var Sup = Evaluate();
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsPass, Sup.GetRuleResultByName("total_hits").GetStatus());
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsPass, Sup.GetRuleResultByName("errors_per_second").GetStatus());
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Sup.GetRuleResultByName("transaction_response_time_percentile_Search").GetStatus());
		var Login = (SLARulesInf.ISLALoadRuleResult)Sup.GetRuleResultByName("transaction_response_time_Login");
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, ((SLARulesInf.ISLARuleResult)Login).GetStatus());
		var Frames = Login.GetTimeRangeCollection();
		Assert.Equal(21, Frames.Count);
		string Failed = "";
		foreach (SLARulesInf.ITimeRangeRecord F in Frames)
			if (F.GetStatus() == SLARulesInf.TRulesStatusEnum.rsFail) Failed += F.GetPeriodStartInSec() + " ";
		Assert.Equal("20 90 ", Failed);
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Sup.GetTotalSLAResult());

		var Worst = (SLAPerformanceSummaryInf.ISLATxPerformanceContainer)Sup.GetXMostProblematicTransactions(5);
		Assert.Equal(2, Worst.TxSLADataCollection.Count);
		// Worst first by failure ratio times exceeding: Search (100% x 50%) before Login (2/21 x avg(50%, 25%)).
		Assert.Equal("Search", ((SLAPerformanceSummaryInf.ITxSLADataRecord)Worst.TxSLADataCollection[0]).GetTxName());
		var LoginRec = (SLAPerformanceSummaryInf.ITxSLADataRecord)Worst.TxSLADataCollection[1];
		Assert.Equal(37.5, LoginRec.GetFailureValue(), 6);
		Assert.Equal(2, LoginRec.GetProblematicTimeFrames().Count);

		// 21 frames fold into 18 buckets (bucket k holds frames floor(k*21/18) .. floor((k+1)*21/18)-1); the frames
		// failing at 20 s and 90 s fail buckets 4 and 16.
		string FailedBuckets = null;
		foreach (SLARulesInf.ISLARuleInfo R in Sup.GetAggregationEngine().GetAvailableAggregatedRules())
			if (R.GetDefinition().GetRuleName() == "transaction_response_time_Login")
			{
				var Buckets = ((SLARulesInf.ISLALoadRuleResult)R.GetResult()).GetTimeRangeCollection();
				Assert.Equal(18, Buckets.Count);
				Assert.Equal(100, ((SLARulesInf.ITimeRangeRecord)Buckets[17]).GetPeriodEndInSec());
				FailedBuckets = "";
				for (int k = 0; k < Buckets.Count; k++)
					if (((SLARulesInf.ITimeRangeRecord)Buckets[k]).GetStatus() == SLARulesInf.TRulesStatusEnum.rsFail) FailedBuckets += k + " ";
			}
		Assert.Equal("4 16 ", FailedBuckets);
	}

	// JOBS.md 17: the rules file made from the template gets the run's transactions; without a provider it is refused.
	[Fact]
	public void ConfigWriterPutsTheRunsTransactionsIntoTheRulesFile()
	{
		string File1 = Path.Combine(NewDir(), "SLAConfiguration.xml");
		File.Copy(Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLAConfiguration.xml"), File1);
		var Writer = new SLAConfigWriter.TSLAConfigWriter();
		Assert.Throws<SLAExceptions.TSLAException>(() => Writer.InjectSessionTransactions(File1));
		Writer.SetDataProvider(new RunData());
		Writer.InjectSessionTransactions(File1);
		var Doc = new System.Xml.XmlDocument();
		Doc.Load(File1);
		Assert.Equal("LoginSearch", Doc.DocumentElement["TxList"].InnerText);
		// The file stays valid rules.
		Assert.Equal(0, Load(File.ReadAllText(File1)).GetNumOfDefinedRules());
	}

	// JOBS.md 18: a session's result evaluates its rules on its own data through the SLA data provider and the
	// templates dat/SLA_Identifiers.ini names: the run's total hits (10 a second), its errors a second per
	// 5-second frame (1, then 3 from 30 s on) against a goal of 2, and Search's 90th percentile (of 1..10 s) against 3.
	[Fact]
	public void SessionResultEvaluatesItsRulesThroughTheDataProvider()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		try
		{
			const string Seconds = "WITH RECURSIVE T(X) AS (SELECT 0 UNION ALL SELECT X + 1 FROM T WHERE X < 59) ";
			var Res = ChartDataTests.NewResult(null, "INSERT INTO Event_map VALUES (100, 'Web', 'Hits', -1)",
				Seconds + "INSERT INTO Event_meter ([Event ID], [End Time], [Value], [Result ID]) SELECT 100, X, 10, 1 FROM T",
				Seconds + "INSERT INTO Error_meter ([Error Number], [End Time], [Result ID]) SELECT 1, X, 1 FROM T, (SELECT 1 AS K UNION SELECT 2 UNION SELECT 3) WHERE K = 1 OR X >= 30",
				"INSERT INTO Event_map VALUES (101, 'Transaction', 'Search', -1)",
				Seconds + "INSERT INTO Event_meter ([Event ID], [End Time], [Value], [Result ID], [Acount]) SELECT 101, X, X % 10 + 1, 1, 1 FROM T");
			var Sup = Res.SLASupervisor;
			int Complex = Rules.IndexOf("      <ComplexLoadRule"), Percentile = Rules.IndexOf("      <PercentileRule");
			Sup.LoadSLARules(new StreamReader(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
				Rules.Remove(Complex, Percentile - Complex).Replace("0.5", "2")))), 1);
			Sup.SetFilter(null);
			Sup.SetRulesData();
			Sup.CalculateSLAs();
			Assert.Equal(600, ((SLARulesInf.ISLASimpleRuleResult)Sup.GetRuleResultByName("total_hits")).GetRealValue(), 6);
			// Higher is better, goal 1000.
			Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Sup.GetRuleResultByName("total_hits").GetStatus());
			var Errors = Sup.GetRuleResultByName("errors_per_second");
			Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Errors.GetStatus());
			string Frames = "";
			foreach (SLARulesInf.ITimeRangeRecord F in ((SLARulesInf.ISLALoadRuleResult)Errors).GetTimeRangeCollection())
				Frames += F.GetPeriodStartInSec() + ":" + F.GetActualValue() + ":" + F.GetStatus() + " ";
			Assert.Equal("0:1:rsPass 5:1:rsPass 10:1:rsPass 15:1:rsPass 20:1:rsPass 25:1:rsPass 30:3:rsFail 35:3:rsFail " +
				"40:3:rsFail 45:3:rsFail 50:3:rsFail 55:3:rsFail 60:0:rsNoData ", Frames);
			var Search = Sup.GetRuleResultByName("transaction_response_time_percentile_Search");
			Assert.Equal(9, ((SLARulesInf.ISLASimpleRuleResult)Search).GetRealValue(), 6);
			Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Search.GetStatus());
		}
		finally
		{
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	/// Works the rules editor once it is shown (modal), as the user would, then accepts it.
	static void WhenEditorOpens(Action<SLAConfigNS.SLAConfigForm> Work)
	{
		var Timer = new System.Windows.Forms.Timer { Interval = 50 };
		Timer.Tick += delegate
		{
			foreach (System.Windows.Forms.Form F in System.Windows.Forms.Application.OpenForms)
				if (F is SLAConfigNS.SLAConfigForm)
				{
					Timer.Stop();
					Work((SLAConfigNS.SLAConfigForm)F);
					((System.Windows.Forms.Button)F.AcceptButton).PerformClick();
					return;
				}
		};
		Timer.Start();
	}

	static void Edit(SLAConfigNS.SLAConfigForm Editor, Func<string, string> Change)
	{
		foreach (System.Windows.Forms.Control C in Editor.ConfigControl.Controls)
			if (C is System.Windows.Forms.TextBox) C.Text = Change(C.Text);
	}

	// JOBS.md 17, 19: the main window's SLA action opens the rules editor on the session's one result and takes the edited
	// rules back into the result's supervisor; the SLA results action then shows the report of those rules in a tab,
	// which the session saves.
	[Fact]
	public void MainWindowSlaActionsEditTheRulesAndShowTheirResults()
	{
		Lra_Functions.Units.Lra_Functions.COMServerMode = true;
		var Main = FlowTests.OpenSession();
		try
		{
			// Graph > Add Graph offers the transactions' response time (dat/ResponseTime.def, the template the rules
			// read) and opens it with the session's values at its default granularity (10 s): trx at 1 s first, trx2 at 2 s.
			Assert.Equal("Transactions/Average Transaction Response Time", NewUserSessionTests.AddGraph(Main, 1));
			Assert.Equal("trx 60 1;trx2 60 2;", NewUserSessionTests.Series(Main));
			// The editor opens on an empty rules file that lists the session's transactions (TSLAConfigWriter).
			string Initial = null;
			WhenEditorOpens(Editor => Edit(Editor, Old => { Initial = Old; return FlowTests.TrxRule; }));
			Main.ActionConfigSLAExecute(Main);
			Assert.Equal(0, Load(Initial).GetNumOfDefinedRules());
			Assert.Contains("trx2", Initial);
			var Res = Main.ResultManager.FirstResultObj();
			Assert.Equal(FlowTests.TrxRule, Res.SLAConfigString);
			Assert.NotNull(Res.SLASupervisor.GetRuleDefinitionByName("transaction_response_time_trx"));
			// The session's summary (the program's layout) names trx in its SLA table and shows it as the worst
			// transaction with its failing time frame, whose average exceeding ratio (5 s against 3 s) leaves out the
			// empty bucket at the run's end.
			string Sum = NewUserSessionTests.Summary(Main);
			Assert.Contains("trx\r\nLraConstants:SLA_STATUS_FAIL", Sum);
			Assert.Contains("00:06:40-00:10:00\r\n66.67\r\n66.67", Sum);
			Main.ActionStartSLAExecute(Main);
			string Html = Main.SLAResultsFrm.CurrentURL;
			Assert.True(File.Exists(Path.ChangeExtension(Html, ".def")) && File.Exists(Path.ChangeExtension(Html, ".xml")));
			// trx (5 s from 400 s on) fails its 3 s goal.
			string Page = File.ReadAllText(Html);
			Assert.Contains("transaction_response_time_trx", Page);
			Assert.Contains("led_error.gif", Page);
			// The last of the 18 buckets (570-600 s) averages trx's 5 s: the empty frame at the run's end has no value.
			foreach (SLARulesInf.ISLARuleInfo R in Res.SLASupervisor.GetAggregationEngine().GetAvailableAggregatedRules())
			{
				var Last = (SLARulesInf.ITimeRangeRecord)((SLARulesInf.ISLALoadRuleResult)R.GetResult()).GetTimeRangeCollection()[17];
				Assert.Equal(570, Last.GetPeriodStartInSec());
				Assert.Equal(5, Last.GetActualValue(), 6);
			}
			// The rules edited with the tab open (a goal of 6 s, which trx meets): the tab shows the new verdict.
			string Edited = FlowTests.TrxRule.Replace("<ThresholdValue>3<", "<ThresholdValue>6<");
			WhenEditorOpens(Editor => Edit(Editor, Old => Edited));
			Main.ActionConfigSLAExecute(Main);
			Main.ActionStartSLAExecute(Main);
			Page = File.ReadAllText(Main.SLAResultsFrm.CurrentURL);
			Assert.Contains("led_ok.gif", Page);
			Assert.DoesNotContain("led_error.gif", Page);
			// Saved with the session (File/Save): its rules come back when it opens again, and the results tab's
			// document loads back from the session folder's SLAResults0 files.
			Assert.True(Main.SaveWorkspace());
			string Ws = Main.ResultManager.WorkSpacePath;
			FlowTests.CloseMainWindow(Main);
			Main = FlowTests.OpenWindow(Ws);
			Assert.Equal(Edited, Main.ResultManager.FirstResultObj().SLAConfigString);
			string Saved = Path.Combine(Path.GetDirectoryName(Ws.Replace('\\', '/')), "SLAResults0");
			var Back = (SLAResultsData.TSLAResultsDocument)new SLAEnginePersistency.TSLAPersistencyHelper().DepersistSLAResultsDocument(Saved);
			Assert.Equal(1, Back.GetNumberOfDefinedSLARules());
			Assert.Contains("transaction_response_time_trx", File.ReadAllText(Main.SLAResultsFrm.CurrentURL));
		}
		finally
		{
			FlowTests.CloseMainWindow(Main);
			Lra_Functions.Units.Lra_Functions.COMServerMode = false;
		}
	}

	// The editor's wizard lists the transactions the dialog is handed.
	[Fact]
	public void RulesDialogListsTheTransactionsInItsWizard()
	{
		var Dlg = new SLARulesConfig.TSLARulesConfigDlg();
		Dlg.SLAConfigString = Rules;
		Dlg.TxList = new RunData().GetTxList();
		int Listed = -1;
		WhenEditorOpens(Editor =>
		{
			Editor.ConfigControl.ActivateWizard();
			foreach (System.Windows.Forms.Control C in Editor.ConfigControl.Controls)
				if (C is System.Windows.Forms.ListBox) Listed = ((System.Windows.Forms.ListBox)C).Items.Count;
		});
		Dlg.Invoke();
		Assert.Equal(2, Listed);
		Assert.False(Dlg.DefinitionsChanged);
	}

	// Thresholds must cover every load once; a rule without a load criterion takes exactly one. A rule breaking
	// this is set aside and the others still evaluate.
	[Fact]
	public void RuleWithBrokenThresholdsIsSetAsideAndTheRestEvaluate()
	{
		string Xml = Rules.Replace("<StartLoadValue>10</StartLoadValue>", "<StartLoadValue>12</StartLoadValue>")
			.Replace("<EndLoadValue>PositiveInfinity</EndLoadValue><ThresholdValue>0.5</ThresholdValue></Threshold>",
				"<EndLoadValue>1</EndLoadValue><ThresholdValue>0.5</ThresholdValue></Threshold><Threshold><StartLoadValue>1</StartLoadValue>" +
				"<EndLoadValue>PositiveInfinity</EndLoadValue><ThresholdValue>0.7</ThresholdValue></Threshold>");
		var Sup = Evaluate(Xml);
		Assert.Equal(4, Sup.GetNumOfDefinedRules());
		Assert.Null(Sup.GetRuleDefinitionByName("transaction_response_time_Login"));
		Assert.Null(Sup.GetRuleDefinitionByName("errors_per_second"));
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsPass, Sup.GetRuleResultByName("total_hits").GetStatus());
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Sup.GetRuleResultByName("transaction_response_time_percentile_Search").GetStatus());
		// The results report still names the rules set aside.
		var Form = new SLAResultsForm.TSLAResultsForm(Sup);
		Form.Refresh();
		string Results = File.ReadAllText(Path.ChangeExtension(Form.CurrentURL, ".xml"));
		Assert.Contains("transaction_response_time_Login", Results);
		Assert.Contains("errors_per_second", Results);
	}

	// Goal values are xs:double in the rules' schema: a decimal point reads the same on a machine whose culture
	// writes a decimal comma.
	[Fact]
	public void GoalValuesReadTheSameUnderACommaDecimalCulture()
	{
		var Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			var Sup = Load(Rules.Replace("<Value>1000</Value>", "<Value>1000.5</Value>").Replace("<Value>3</Value>", "<Value>2.5</Value>"));
			Assert.Equal(1000.5, ((SLARules.SLASimpleRuleDef)Sup.GetRuleDefinitionByName("total_hits")).GoalValue);
			Assert.Equal(2.5, ((SLARules.SLAPercentileRuleDef)Sup.GetRuleDefinitionByName("transaction_response_time_percentile_Search")).GoalValue);
		}
		finally
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = Culture;
		}
	}

	// A result's saved supervisor is taken when it reads back; one whose filter file can't be read (a range that is
	// no number) is dropped, so the session builds a fresh supervisor from its own rules.
	[Fact]
	public void SavedSupervisorWhoseFilterCannotBeReadIsDropped()
	{
		var Res = ChartDataTests.NewResult();
		var Mgr = (LraResult.TLra_ResultMgr)Res.Father;
		Mgr.WorkSpacePath = Mgr.WorkSpacePath.Replace('/', '\\');
		string Saved = Path.Combine(Path.GetDirectoryName(Mgr.WorkSpacePath.Replace('\\', '/')), "SLASupervisor0.xml");
		new SLAEnginePersistency.TSLAPersistencyHelper().PersistSupervisor(Load(Rules), Saved);
		var Restore = typeof(LraResult.TLra_Result).GetMethod("LoadSupervisorFromFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.Equal(4, ((SLASupervisorInf.TSLaSupervisorAbstract)Restore.Invoke(Res, new object[] { 0 })).GetNumOfDefinedRules());
		File.WriteAllText(Path.ChangeExtension(Saved, ".def"), "[SLASupervisor_BasicInfo]\r\nNumFilters=1\r\n[AdditionalFilter_0]\r\nDimensionType=Continuous\r\nValuesCount=1\r\nValue0=a;b\r\n");
		Assert.Null(Restore.Invoke(Res, new object[] { 0 }));
	}

	// The total SLA result (the report's SLA status item) passes over the rules set aside and still fails on Search.
	[Fact]
	public void TotalResultPassesOverRulesSetAside()
	{
		var Sup = Evaluate(Rules.Replace("<StartLoadValue>10</StartLoadValue>", "<StartLoadValue>12</StartLoadValue>"));
		Assert.Null(Sup.GetRuleDefinitionByName("transaction_response_time_Login"));
		Assert.Equal(SLARulesInf.TRulesStatusEnum.rsFail, Sup.GetTotalSLAResult());
	}
}
