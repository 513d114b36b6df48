using System;
using System.IO;
using Xunit;

// JOBS.md 17, 18: SLA rules loaded and validated by the supervisor, for each rule kind.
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
		var Sup = Load(Rules);
		var Form = new SLAResultsForm.TSLAResultsForm(Sup);
		Form.Refresh();
		string Html = Form.CurrentURL;
		string Prefix = Path.ChangeExtension(Html, null);
		Assert.True(File.Exists(Prefix + ".def") && File.Exists(Prefix + ".xml"));
		Assert.Contains("transaction_response_time_Login", File.ReadAllText(Html));
		var Helper = new SLAEnginePersistency.TSLAPersistencyHelper();
		var Doc = (SLAResultsData.TSLAResultsDocument)Helper.DepersistSLAResultsDocument(Prefix);
		Assert.Equal(4, Doc.GetNumberOfDefinedSLARules());
		Assert.Equal(5, Doc.TrackingPeriod);

		string SupFile = Path.Combine(NewDir(), "SLASupervisor0.xml");
		Helper.PersistSupervisor(Sup, SupFile);
		var Back = Helper.DepersistSupervisor(SupFile);
		Assert.Equal(4, Back.GetNumOfDefinedRules());
		Assert.NotNull(Back.GetRuleDefinitionByName("errors_per_second"));
	}
}
