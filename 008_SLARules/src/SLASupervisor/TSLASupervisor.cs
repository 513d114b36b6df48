/*
 * Loads SLA rule definitions from an XML stream, builds the data for each rule, runs a calculator
 * per rule and answers queries about the results. The stream is first checked against the local
 * SLA.xsd, then rewound and parsed into one SLARuleInfo entry per rule node in m_SLARulesInfos.
 * The tracking period is derived from the XML and an aggregation interval. The usual order is
 * SetDataProvider, LoadSLARules, an optional SetFilter, SetRulesData and then CalculateSLAs, after
 * which the query methods read the entries. A rule that fails at any stage is marked invalid and
 * keeps its first error, and the remaining rules still run.
 */
using System.Xml.Schema;
using System.Xml;
using System.IO;
using LogUtils;
using System;
using System.ComponentModel;
using LogLevel = RCW_PCLogger.LogLevel;

namespace SLASupervisor
{
	[Borland.Delphi.TUnitName("SLASupervisor")]
	[Serializable]
	public partial class TSLASupervisor : SLASupervisorInf.TSLaSupervisorAbstract
	{
		/// <summary>
		/// One SLARuleInfo per rule node, in load order, including rules whose definition failed to
		/// parse; every later stage walks this list by index.
		/// </summary>
		internal System.Collections.ArrayList m_SLARulesInfos;
		/// <summary>
		/// Read from TrackingPeriodType in the XML; it chooses how SetTrackingPeriod and
		/// RefreshTrackingPeriod derive m_TrackingPeriodValueInSec.
		/// </summary>
		internal SLASupervisorInf.TrackingPeriodTypeEnum m_TrackingPeriodType;
		/// <summary>
		/// This value and m_TrackingPeriodTimeScale are read only for tpCUSTOM; for any other type
		/// they keep whatever they held before.
		/// </summary>
		internal int m_TrackingPeriodValue;
		internal groupbydata.TTimeScaleType m_TrackingPeriodTimeScale;
		/// <summary>
		/// Derived period in seconds that is handed to each rule's CreateRuleData; the derivation
		/// keeps it at 5 or more, and the constructor starts it at 5.
		/// </summary>
		internal int m_TrackingPeriodValueInSec;
		internal SLADataProviderInf.ISLADataProvider m_DataProvider;
		/// <summary>
		/// Marked NonSerialized, so it is null after deserialization; SetRulesData substitutes an
		/// empty filter in that case.
		/// </summary>
		[NonSerialized]
		internal filterdata.TLra_FilterData m_FilterObj;
		/// <summary>
		/// Reading the validating reader to the end is what makes the schema checks run, because no
		/// ValidationEventHandler is attached and so the first violation is thrown. Any failure is
		/// rethrown as a TSLAException with SLA_INVALID_SCHEMA.
		/// </summary>
		internal void ValidateSchema(XmlValidatingReader xmlReader)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.ValidateSchema has started", "", -1);
				while (xmlReader.Read()) {}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.ValidateSchema has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.ValidateSchema(). Throwing TSLAException.", "", -1);
				throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_INVALID_SCHEMA, e);
			}
		}
		/// <summary>
		/// Parses the rules XML that has already been validated, checks the root and version, and
		/// then sets the tracking period before it loads the rules. Any failure is wrapped once
		/// more, so callers get a TSLAException around the inner cause.
		/// </summary>
		internal void UpdateSLASupervisor(StreamReader rulesDefinitionsStream, int defaultAggregation)
		{
			try {
				XmlDocument doc;
				XmlNode docRoot;
				double docVersion;
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.UpdateSLASupervisor has started", "", -1);
				doc = new XmlDocument();
				// With no resolver, the document does not fetch external entities or DTDs while it
				// loads.
				doc.XmlResolver = null;
				doc.Load (rulesDefinitionsStream);
				docRoot = doc.DocumentElement;
				// docRoot["SLARules"] is the first child element with that name; without it
				// nothing can be loaded.
				if (((docRoot == null)) || (docRoot["SLARules"] == null)) {
					Logger.Log (LogLevel.LogError, @"Throwing TSLAException with the following messege: Cannot read SLA rules. The SLA rules node is missing or cannot be retrieved. Internal cause: <(docRoot = nil) or (docRoot.Item[XML_ELEMENT_SLA_RULES_NODE] = nil)>", "", -1);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_RULES_NODE_MISSING);
				}
				// The version is parsed with invariant culture, so "1.0" reads the same on every
				// locale. If the Version attribute is absent, the access throws and the outer
				// catch wraps the error.
				docVersion = Borland.Vcl.Units.SysUtils.StrToFloat(docRoot.Attributes["Version"].Value, System.Globalization.NumberFormatInfo.InvariantInfo);
				// Only versions up to 1 are accepted: for example, 1.0 passes and 1.5 is rejected
				// with the version placed in the message.
				if (docVersion > 1) {
					Logger.Log (LogLevel.LogError, "Throwing TSLAException. " + Borland.Vcl.Units.SysUtils.Format("Cannot retrieve the SLA rules. precondition violated: The supplied SLA schema version(%n) is not supported. ", new object[] {docVersion}), "", -1);
					throw new SLAExceptions.TSLAException(Borland.Vcl.Units.SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_INVALID_SCHEMA_VARSION, new object[] {docVersion}));
				}
				XmlNode SLARulesNode = docRoot["SLARules"];
				// The tracking period is set from the same SLARules node before any rule is
				// created.
				SetTrackingPeriod(SLARulesNode, defaultAggregation);
				PopulateSLARules(docRoot["SLARules"]);
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.UpdateSLASupervisor has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.UpdateSLASupervisor(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.UpdateSLASupervisor terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Sets the tracking-period type and, for tpCUSTOM, its value and time scale from the
		/// SLARules node, and then derives m_TrackingPeriodValueInSec from defaultAggregation.
		/// RefreshTrackingPeriod later repeats the derivation with the data provider's maximum
		/// aggregation.
		/// </summary>
		internal void SetTrackingPeriod(XmlNode SLARulesNode, int defaultAggregation)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetTrackingPeriod has started", "", -1);
				// Enum.Parse is case-sensitive and throws on unknown text or a missing element,
				// and the catch below reports either as a TSLAException.
				m_TrackingPeriodType = (SLASupervisorInf.TrackingPeriodTypeEnum) System.Enum.Parse(typeof(SLASupervisorInf.TrackingPeriodTypeEnum), SLARulesNode["TrackingPeriodType"].InnerText);
				if (m_TrackingPeriodType == SLASupervisorInf.TrackingPeriodTypeEnum.tpCUSTOM) {
					m_TrackingPeriodValue = int.Parse(SLARulesNode["TrackingPeriodValue"].InnerText);
					m_TrackingPeriodTimeScale = (groupbydata.TTimeScaleType) System.Enum.Parse(typeof(groupbydata.TTimeScaleType), SLARulesNode["TrackingPeriodTimeScale"].InnerText);
				}
				// A type other than the two handled here leaves m_TrackingPeriodValueInSec
				// unchanged.
				switch (m_TrackingPeriodType) {
					case SLASupervisorInf.TrackingPeriodTypeEnum.tpPER_BUCKET:
						// Per-bucket tracking follows the aggregation interval itself, with a
						// floor of 5 seconds: an aggregation of 3 gives 5, and one of 60 gives 60.
						m_TrackingPeriodValueInSec = global::System.Math.Max(5, defaultAggregation);
						break;
					case SLASupervisorInf.TrackingPeriodTypeEnum.tpCUSTOM:
						// The custom period is converted to seconds and then rounded up to a whole
						// number of aggregation intervals, so each tracking period covers whole
						// buckets.
						int customTimeInSec = groupbydata.Units.groupbydata.GetTimeInSeconds(m_TrackingPeriodValue, m_TrackingPeriodTimeScale);
						//get suggested tracking prediod
						int suggestedTrackingPeriod = GetSuggestedTrackingPeriod(customTimeInSec, defaultAggregation);
						//Finally, set the tracking value in sec (ensure min is 5)
						m_TrackingPeriodValueInSec = global::System.Math.Max(5, suggestedTrackingPeriod);
						break;
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetTrackingPeriod has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.SetRulesData(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.SetTrackingPeriod terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Returns the smallest multiple of defaultAggregation that is at least
		/// userDefinedTrackingInSec, counting up one multiple at a time.
		/// </summary>
		internal int GetSuggestedTrackingPeriod(int userDefinedTrackingInSec, int defaultAggregation)
		{
			//Get the suggested tracking period, which will fit the deafult aggregation.
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetSuggestedTrackingPeriod has started", "", -1);
				// An aggregation of 0 has no multiples to round to, so the user's period is
				// returned unchanged (for example 150 gives 150).
				if ((defaultAggregation == 0)) {
					return userDefinedTrackingInSec;
				}
				// Worked example: 150 seconds with an aggregation of 60 tries 60 and then 120,
				// stops at i = 3 and returns 180. A period below one interval, such as 20 with 60,
				// returns 60.
				int i = 1;
				while ((i * defaultAggregation < userDefinedTrackingInSec)) {
					i++;
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetSuggestedTrackingPeriod has ended", "", -1);
				return i * defaultAggregation;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetSuggestedTrackingPeriod(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.GetSuggestedTrackingPeriod terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Loads the four rule kinds one kind after another, so the entry list holds all simple
		/// rules first, then simple load, complex load and percentile rules, whatever their order
		/// in the XML.
		/// </summary>
		internal void PopulateSLARules(XmlNode SLARulesNode)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.PopulateSLARules has started", "", -1);
				// Each tag name passed here has a matching branch in CreateRuleByXmlRuleTagName.
				LoadRules(SLARulesNode, "SimpleRule");
				LoadRules(SLARulesNode, "SimpleLoadRule");
				LoadRules(SLARulesNode, "ComplexLoadRule");
				LoadRules(SLARulesNode, "PercentileRule");
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.PopulateSLARules has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.PopulateSLARules(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.PopulateSLARules terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Creates the calculator for a rule from SLAConfig.ini in the data directory, which is
		/// read again on every call. The section is SLAClaculators, and the keys are the full
		/// runtime type name of the rule info followed by AssemblyName or TypeName.
		/// </summary>
		internal SLACalculatorsInf.ISLARuleCalculator CreateCalculator(SLARules.SLARuleInfo ruleInfo)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CreateCalculator has entered", "", -1);
				string ruleInfoType = ruleInfo.GetType().ToString();
				//Dynamically load the apropriate Calculator assembly
				string calcAssemmbly;
				string calcType;
				SLACalculatorsInf.ISLARuleCalculator calculatorObj;
				try {
					// Any failure in this block, including a missing file or an empty key that
					// gives "", is reported with SLA_CALCULATOR_WAS_NOT_CREATED and then wrapped
					// once more by the outer catch.
					string SlaConfigFile = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLAConfig.ini");
					MyIniFiles.TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(SlaConfigFile, false);
					calcAssemmbly = iniFile.ReadString("SLAClaculators", ruleInfoType + "AssemblyName", "");
					calcType = iniFile.ReadString("SLAClaculators", ruleInfoType + "TypeName", "");
					// Activator.CreateInstance with an assembly name and a type name returns a
					// handle that has to be unwrapped; the as cast gives null when the object does
					// not implement ISLARuleCalculator.
					calculatorObj = System.Activator.CreateInstance(calcAssemmbly, calcType).Unwrap() as SLACalculatorsInf.ISLARuleCalculator;
				}
				catch (Exception e) {
					Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.CreateCalculator. Throwing TSLAException with the following message: Cannot create the appropriate SLA calculator. The calculator type was not defined properly or it does not exist. Please check the SLA calculators configuration.", e);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_CALCULATOR_WAS_NOT_CREATED, e);
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CreateCalculator has finished", "", -1);
				return calculatorObj;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.CreateCalculator(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.CreateCalculator terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Throws, with no catch of its own, when the rule info, its definition or its data is
		/// missing, or when it has already been marked invalid; CalculateSLAs catches this per
		/// rule.
		/// </summary>
		internal void CheckRuleCalculationPrerequisites(SLARules.SLARuleInfo ruleInfo)
		{
			Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CheckRuleCalculationPrerequisites has started", "", -1);
			if (((ruleInfo == null)) || (ruleInfo.RuleDef == null) || (ruleInfo.RuleData == null) || (ruleInfo.IsValid == false)) {
				Logger.Log (LogLevel.LogError, "Raising Exception of type TSLAException from within TSLASupervisor.CheckRuleCalculationPrerequisites routine, with the following message: Cannot handle rule calculation. The rule calculation prerequisites were not met. Check that the rule definition and data are valid.", "", -1);
				throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_CALCULATOR_PREREQUISITES_NOT_MET);
			}
			Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CheckRuleCalculationPrerequisites has ended", "", -1);
		}
		/// <summary>
		/// Runs a new calculator for one rule: the definition and data go in, the rule is
		/// calculated, and its result is stored on the rule info.
		/// </summary>
		internal void CalculateSingleSLARule(SLARules.SLARuleInfo ruleInfo)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CalculateSingleSLARule has started", "", -1);
				SLACalculatorsInf.ISLARuleCalculator calculator = CreateCalculator(ruleInfo);
				calculator.SetRuleDef(ruleInfo.RuleDef);
				calculator.SetRuleData(ruleInfo.RuleData);
				calculator.CalculateRule();
				// The result is taken before Clean is called, so cleaning the calculator
				// afterwards does not lose it.
				ruleInfo.RuleResult = calculator.GetResult();
				calculator.Clean();
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CalculateSingleSLARule has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.CalculateSingleSLARule(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.CalculateSingleSLARule terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Checks the name against the data provider's current transaction list, fetched on each
		/// call; if no provider is set, the resulting error is wrapped as a TSLAException.
		/// </summary>
		internal bool IsTxExists(string txName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.IsTxExists for transaction name: " + txName + " has started", "", -1);
				var txList = m_DataProvider.GetTxList();
				bool result;
				if (txList.Contains( txName))
					result = true;
				else
					result = false;
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.IsTxExists for transaction name: " + txName + " has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.IsTxExists(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.IsTxExists terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Returns the first rule in list order whose definition measures subMsrName, or null. Null
		/// entries and rules that do not support sub measurements are skipped, and rules marked
		/// invalid are still considered.
		/// </summary>
		internal SLARules.SLARuleInfo RetrieveRuleInfoBySubMsr(string subMsrName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.RetrieveRuleInfoBySubMsr for sub measuremment: " + subMsrName + " has started", "", -1);
				SLARules.SLARuleInfo result = null;
				for(int i = 0; i <= m_SLARulesInfos.Count - 1; i++) {
					SLARules.SLARuleInfo ruleInfo = m_SLARulesInfos[i] as SLARules.SLARuleInfo;
					if (ruleInfo?.IsSupportSubMeasurement() != true)
						continue;
					// The cast relies on IsSupportSubMeasurement having been true for this rule,
					// which the check above ensures.
					if (((SLARulesInf.ISupportSubMeasurement) ruleInfo.RuleDef).GetSubMsrName() == subMsrName) {
						return ruleInfo;
					}
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.RetrieveRuleInfoBySubMsr for sub measurement: " + subMsrName + " has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.RetrieveRuleInfoBySubMsr(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.RetrieveRuleInfoBySubMsr terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Repeats the SetTrackingPeriod derivation with the data provider's current maximum
		/// aggregation in place of the value given at load time. It is called by SetRulesData just
		/// before rule data is built.
		/// </summary>
		internal void RefreshTrackingPeriod()
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.RefreshTrackingPeriod has started", "", -1);
				var maxAgg = m_DataProvider.GetMaxAggregation();
				switch (m_TrackingPeriodType) {
					case SLASupervisorInf.TrackingPeriodTypeEnum.tpPER_BUCKET:
						m_TrackingPeriodValueInSec = global::System.Math.Max(5, maxAgg);
						break;
					case SLASupervisorInf.TrackingPeriodTypeEnum.tpCUSTOM:
						// Uses the custom value and time scale stored at load time; for example, a
						// 150-second period with a maximum aggregation of 60 gives 180.
						var customTimeInSec = groupbydata.Units.groupbydata.GetTimeInSeconds(m_TrackingPeriodValue, m_TrackingPeriodTimeScale);
						var suggestedTrackingPeriod = GetSuggestedTrackingPeriod(customTimeInSec, maxAgg);
						m_TrackingPeriodValueInSec = global::System.Math.Max(5, suggestedTrackingPeriod);
						break;
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.RefreshTrackingPeriod has ended", "", -1);
			}
				//normally this will not happen
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.RefreshTrackingPeriod(). Throwing TSLAException. Setting the maximum aggregation to the SLA minimal tracking period", e);
				// Any failure, such as a missing provider, is not rethrown: the period falls back
				// to the 5-second minimum so that rule data can still be built.
				m_TrackingPeriodValueInSec = 5;
			}
		}
		/// <summary>
		/// Builds the performance record for one rule, named after its sub measurement, filling
		/// status, failure ratio, failure value and, for simple rules, the goal and actual values.
		/// </summary>
		internal SLAPerformanceSummary.TTxSLADataRecord GenerateSLATxDataRecord(SLARules.SLARuleInfo ruleInfo)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GenerateSLATxDataRecord has started", "", -1);
				SLAPerformanceSummary.TTxSLADataRecord result;
				SLARulesInf.ISLARuleDef staticRuleInfo = ruleInfo.RuleDef;
				SLARulesInf.ISLARuleResult calcRuleInfo = ruleInfo.RuleResult;
				SLARulesInf.ISLALoadRuleResult loadCalculator = calcRuleInfo as SLARulesInf.ISLALoadRuleResult;
				SLARulesInf.ISLASimpleRuleResult simpleRuleCalculator = calcRuleInfo as SLARulesInf.ISLASimpleRuleResult;
				SLARulesInf.ISupportSubMeasurement transactionInfo = staticRuleInfo as SLARulesInf.ISupportSubMeasurement;
				
				// Requires a definition that supports sub measurements and a result that is either
				// a load result or a simple result; otherwise SLA_UNABLE_TO_EXTRACT_TX_NAME is
				// thrown.
				if (((transactionInfo == null)) || ((loadCalculator == null) && (simpleRuleCalculator == null))) {
					Logger.Log (LogLevel.LogError, "TSLASupervisor.GenerateSLATxDataRecord: Throwing TSLAException with the message: Problem encountered while trying to extract the transaction name. SLA rule definition may not support the ISupportSubMeasurement or ISLALoadRuleResult interfaces.", "", -1);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_UNABLE_TO_EXTRACT_TX_NAME);
				}
				// If the result implements both interfaces, the load branch is taken; its ratio
				// and value come from the time-range collection, and goal and actual are set to 0.
				if ((loadCalculator != null)) {
					//load calculation
					result = new SLAPerformanceSummary.TTxSLADataRecord(transactionInfo.GetSubMsrName());
					//refresh the problematic time frames
					result.UpdateProblematicTimeFrames(loadCalculator.GetTimeRangeCollection());
					//get tx status
					result.AggStatus = calcRuleInfo.GetStatus();
					//update tx status
					result.UpdateFailureRatio(loadCalculator.GetTimeRangeCollection());
					//update failure value
					result.UpdateFailureValue(loadCalculator.GetTimeRangeCollection());
					//update goal value, and actual value
					result.ActualValue = 0;
					result.GoalValue = 0;
				}
				else {
					result = new SLAPerformanceSummary.TTxSLADataRecord(transactionInfo.GetSubMsrName());
					//get tx status
					result.AggStatus = calcRuleInfo.GetStatus();
					//update tx status
					if (calcRuleInfo.GetStatus() == SLARulesInf.TRulesStatusEnum.rsPass) {
						// A simple rule counts as one check: a pass gives ratio (0, 1) and a
						// failure gives (1, 1).
						result.SetFalueRatio(0, 1);
					}
					else {
						result.SetFalueRatio(1, 1);
					}
					//update failure value
					result.SetFalueValue(simpleRuleCalculator.GetGoalValue(), simpleRuleCalculator.GetRealValue());
					result.ActualValue = simpleRuleCalculator.GetRealValue();
					result.GoalValue = simpleRuleCalculator.GetGoalValue();
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GenerateSLATxDataRecord has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GenerateSLATxDataRecord(). Throwing TSLAException withe the message: " + Borland.Vcl.Units.SysUtils.Format("Problem encountered while trying to generate data record for SLA transaction for the SLA rule: %s", new object[] {ruleInfo.Id}), e);
				throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_TX_PERFORMANCE_DATA_RECORD_NOT_CREATED, e);
			}
		}
		/// <summary>
		/// Creates one rule info per matching node and appends it to m_SLARulesInfos; nothing is
		/// removed, so loading again without ClearSLASupervisor(false) keeps the earlier entries.
		/// </summary>
		internal void LoadRules(XmlNode SLARulesNode, string aRulesType)
		{
			// An XPath that starts with "//" searches the whole document that owns the node, not
			// only the descendants of SLARulesNode.
			var RuleNodes = SLARulesNode.SelectNodes(@"//" + aRulesType);
			SLARulesInf.ISLARuleDef ruleDef = default(SLARulesInf.ISLARuleDef);
			for(var i = 0; i <= RuleNodes.Count - 1; i++) {
				// The entry is added before parsing, so a rule that fails still takes up a slot,
				// stays with a null RuleDef and is skipped or marked invalid by the later stages.
				SLARules.SLARuleInfo ruleInfo = new SLARules.SLARuleInfo();
				m_SLARulesInfos.Add(ruleInfo);
				ruleDef = CreateRuleByXmlRuleTagName(aRulesType);
				try {
					ruleDef.UpdateRuleDefinition(RuleNodes[i]);
				}
				catch (Exception e) {
					// The name is read first, so a rule set aside is still named in the results.
					ruleInfo.Id = ruleDef.GetRuleName();
					Logger.Log (LogLevel.LogDebug, "TSLASupervisor.PopulateSLARules: rule definition is invalid. Setting the rule info validity field to False and moving on to the next rule.", "", -1);
					ruleInfo.IsValid = false;
					if (ruleInfo.PrimaryException == null) {
						ruleInfo.PrimaryException = new Exception(e.GetBaseException().Message);
					}
					continue;
				}
				// Only a definition that parsed is attached to the entry, together with its name
				// as the Id that the lookup methods search by.
				ruleInfo.RuleDef = ruleDef;
				ruleInfo.Id = ruleDef.GetRuleName();
			}
		}
		/// <summary>
		/// Maps the four XML rule tags to new rule-definition objects by exact, case-sensitive
		/// comparison.
		/// </summary>
		internal SLARulesInf.ISLARuleDef CreateRuleByXmlRuleTagName(string aXmlRuleTagName)
		{
			if ((aXmlRuleTagName == "SimpleRule")) {
				return new SLARules.SLASimpleRuleDef();
			}
			else if ((aXmlRuleTagName == "SimpleLoadRule")) {
				return new SLARules.SLASimpleLoadRuleDef();
			}
			else if ((aXmlRuleTagName == "ComplexLoadRule")) {
				return new SLARules.SLAComplexLoadRuleDef();
			}
			else if ((aXmlRuleTagName == "PercentileRule")) {
				return new SLARules.SLAPercentileRuleDef();
			}
			else {
				// Any other tag gives null.
				return null;
			}
		}

        /// <summary>
        /// Each call fetches the "Analysis" logger singleton; no logger is kept in a field, so none
        /// is serialized with the supervisor.
        /// </summary>
        protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
        {
            return PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }

		/// <summary>
		/// Starts with an empty rule list, an empty filter and the 5-second minimum tracking
		/// period, so queries work before any rules are loaded.
		/// </summary>
		public TSLASupervisor()
		{
			try {
				m_SLARulesInfos = new System.Collections.ArrayList();
				m_FilterObj = new filterdata.TLra_FilterData();
				m_TrackingPeriodValueInSec = 5;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.Create(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.Create terminated abnormally.", e);
			}
		}

        /// <summary>
        /// The properties below read and write the fields directly and skip the checks in the
        /// methods, so a TrackingPeriodValueInSec set here can go below 5 and SLARulesInfos can be
        /// replaced by null.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ArrayList SLARulesInfos
		{
			get
			{
				return m_SLARulesInfos;
			}
			set
			{
				m_SLARulesInfos = value;
			}
		}
		[Browsable(false)]
		public SLASupervisorInf.TrackingPeriodTypeEnum TrackingPeriodType
		{
			get
			{
				return m_TrackingPeriodType;
			}
			set
			{
				m_TrackingPeriodType = value;
			}
		}
		[Browsable(false)]
		public int TrackingPeriodValue
		{
			get
			{
				return m_TrackingPeriodValue;
			}
			set
			{
				m_TrackingPeriodValue = value;
			}
		}
		[Browsable(false)]
		public groupbydata.TTimeScaleType TrackingPeriodTimeScale
		{
			get
			{
				return m_TrackingPeriodTimeScale;
			}
			set
			{
				m_TrackingPeriodTimeScale = value;
			}
		}
		[Browsable(false)]
		public int TrackingPeriodValueInSec
		{
			get
			{
				return m_TrackingPeriodValueInSec;
			}
			set
			{
				m_TrackingPeriodValueInSec = value;
			}
		}
		[Browsable(false)]
		public SLADataProviderInf.ISLADataProvider DataProvider
		{
			get
			{
				return m_DataProvider;
			}
			set
			{
				m_DataProvider = value;
			}
		}
		/// <summary>
		/// Every log call in this class goes through this property, which resolves the singleton on
		/// each access.
		/// </summary>
		[Browsable(false)]
		public PCLoggerFactory.TPCLoggerSingleton Logger
		{
			get
			{
				return GetLogger();
			}
		}
		/// <summary>
		/// The provider supplies the transaction list, the maximum aggregation and the rule data;
		/// SetRulesData requires it to be set.
		/// </summary>
		public override void SetDataProvider(SLADataProviderInf.ISLADataProvider dataProvider)
		{
			m_DataProvider = dataProvider;
		}
		public override SLADataProviderInf.ISLADataProvider GetDataProvider()
		{
			return m_DataProvider;
		}
		/// <summary>
		/// Validates the stream against SLA.xsd and then parses it from the beginning. A null
		/// stream or base stream, a schema violation and a parse error all come out as
		/// TSLAException.
		/// </summary>
		public override void LoadSLARules(StreamReader rulesDefinitionsStream, int defaultAggregation)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.LoadSLARules has started", "", -1);
				if (((rulesDefinitionsStream == null)) || (rulesDefinitionsStream.BaseStream == null)) {
					Logger.Log (LogLevel.LogError, @"Throwing TSLAException with the following messege: Cannot open supplied stream. precondition violated <rulesDefinitionsStream = nil>. Please check the supplied stream Internal cause: <(rulesDefinitionsStream = nil) or (rulesDefinitionsStream.BaseStream = nil)>", "", -1);
					throw new Exception(SLAConstants.Units.SLAConstants.SLA_INVALID_STREAM_SUPPLIED);
				}
				// The schema is added with an empty target namespace, so it applies to rule
				// documents that declare no namespace.
				XmlSchemaCollection schemaCol = new XmlSchemaCollection();
				string xsdFile = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLA.xsd");
				schemaCol.Add("", xsdFile);
				XmlTextReader xmlObj = new XmlTextReader(rulesDefinitionsStream);
				// Neither reader resolves anything external, so only the local SLA.xsd is used for
				// validation (an empty preloaded resolver: Mono's validating reader skips the schema
				// when its resolver is null).
				xmlObj.XmlResolver = null;
				XmlValidatingReader xmlReader = new XmlValidatingReader(xmlObj);
				xmlReader.XmlResolver = new System.Xml.Resolvers.XmlPreloadedResolver(System.Xml.Resolvers.XmlKnownDtds.None);
				xmlReader.ValidationType = ValidationType.Schema;
				xmlReader.Schemas.Add(schemaCol);
				// Validation reads the stream to its end, so the base stream has to support
				// seeking for the rewind below.
				ValidateSchema(xmlReader);
				// Rewinds the base stream so UpdateSLASupervisor parses the document from its
				// first byte.
				rulesDefinitionsStream.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
				UpdateSLASupervisor(rulesDefinitionsStream, defaultAggregation);
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.LoadSLARules has ended", "", -1);
			}
				//do not suppress. exception - TSLAexception shoudl be thrown from the caller!
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.LoadSLARules(). Throwing TSLAException. ", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.LoadSLARules terminated abnormally.", e);
			}
		}
		/// <summary>
		/// With onlyData true, each entry clears only its data and stays in the list for another
		/// SetRulesData and CalculateSLAs; with false, every entry is cleared and the list is
		/// emptied, so rules must be loaded again.
		/// </summary>
		public override void ClearSLASupervisor(bool onlyData)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.ClearSLASupervisor has started", "", -1);
				for(var i = 0; i <= m_SLARulesInfos.Count - 1; i++) {
					(m_SLARulesInfos[i] as SLARules.SLARuleInfo).Clear(onlyData);
				}
				if (!onlyData) {
					m_SLARulesInfos.Clear();
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.ClearSLASupervisor has started", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.ClearSLASupervisor(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.ClearSLASupervisor terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Builds each rule's data through the rule definition, using the active filter, the
		/// provider and the refreshed tracking period. A rule that fails is marked invalid, and the
		/// other rules go on.
		/// </summary>
		public override void SetRulesData()
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetRulesData has started", "", -1);
				//validate data provider presence
				if ((m_DataProvider == null)) {
					Logger.Log (LogLevel.LogError, @"Throwing TSLAException with the following messege: Cannot set SLA rules data. The rules data provider has not been set. Please provide a suitable data provider Internal cause: <m_DataProvider = nil>.", "", -1);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_RULES_DATA_PROVIDER_IS_NOT_AVAILABLE);
				}
				object filterToSupervisor;
				// A null filter, after deserialization or after SetFilter was given a non-filter
				// object, is replaced for this call by an empty filter; m_FilterObj itself stays
				// null.
				if ((m_FilterObj == null)) {
					filterToSupervisor = new filterdata.TLra_FilterData();
				}
				else {
					filterToSupervisor = m_FilterObj;
				}
				//3.7 refresh the tracking period
				RefreshTrackingPeriod();
				TLog.Log (TLog.TLogType.typeSLA, " - TSLASupervisor.SetRulesData has started");
				//set rule data
				for(var i = 0; i <= m_SLARulesInfos.Count - 1; i++) {
					TLog.Log (TLog.TLogType.typeSLA, "   calc #" + Borland.Vcl.Units.SysUtils.IntToStr(i));
					SLARulesInf.ISLARuleDef staticRuleRecord = (m_SLARulesInfos[i] as SLARules.SLARuleInfo).RuleDef;
					// Rules that failed in LoadRules or were already marked invalid get no data,
					// which leaves them to fail the prerequisite check in CalculateSLAs.
					if (((staticRuleRecord == null)) || ((m_SLARulesInfos[i] as SLARules.SLARuleInfo).IsValid == false)) {
						Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetRulesData: rule number " + Borland.Vcl.Units.SysUtils.IntToStr(i + 1) + " definition is nil. Setting the rule info validity field to False and moving on to the next rule.", "", -1);
						(m_SLARulesInfos[i] as SLARules.SLARuleInfo).IsValid = false;
						continue;
					}
					try {
						(m_SLARulesInfos[i] as SLARules.SLARuleInfo).RuleData = staticRuleRecord.CreateRuleData(filterToSupervisor, m_DataProvider, m_TrackingPeriodValueInSec);
					}
					catch (Exception e) {
						Logger.Log (LogLevel.LogError, "Exception was caught within TSLASupervisor.SetRulesData while Creating rule data for rule name: " + staticRuleRecord.GetRuleName() + ". Setting the rule info validity field to False and moving on to the next rule.", "", -1);
						(m_SLARulesInfos[i] as SLARules.SLARuleInfo).IsValid = false;
						// Only the first error is kept, so a failure from an earlier stage is not
						// overwritten.
						if ((m_SLARulesInfos[i] as SLARules.SLARuleInfo).PrimaryException == null) {
							(m_SLARulesInfos[i] as SLARules.SLARuleInfo).PrimaryException = new Exception(e.GetBaseException().Message);
						}
						continue;
					}
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetRulesData has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.SetRulesData(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.SetRulesData terminated abnormally.", e);
			}
			// Reached only when the loop completes, because the catch above always rethrows.
			TLog.Log (TLog.TLogType.typeSLA, " - TSLASupervisor.SetRulesData has ended");
		}
		/// <summary>
		/// A null argument installs an empty filter, and an object that is not a TLra_FilterData
		/// leaves m_FilterObj null.
		/// </summary>
		public override void SetFilter(object filterObj)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetFilter has started", "", -1);
				if ((filterObj != null)) {
					m_FilterObj = filterObj as filterdata.TLra_FilterData;
				}
				else {
					m_FilterObj = new filterdata.TLra_FilterData();
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SetFilter has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.SetFilter(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.SetFilter terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Checks and calculates each rule on its own; a failure marks that rule invalid and keeps
		/// its first error, and the loop moves on, so a single call gives every valid rule a
		/// result.
		/// </summary>
		public override void CalculateSLAs()
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CalculateSLAs has started", "", -1);
				for(var j = 0; j <= m_SLARulesInfos.Count - 1; j++) {
					try {
						// The prerequisite check comes first, so no calculator is created for a
						// rule without a definition, without data or already marked invalid.
						CheckRuleCalculationPrerequisites(m_SLARulesInfos[j] as SLARules.SLARuleInfo);
						CalculateSingleSLARule(m_SLARulesInfos[j] as SLARules.SLARuleInfo);
					}
					catch (Exception e) {
						Logger.Log (LogLevel.LogError, "Exception caught within TSLASupervisor.CalculateSLAs while calculating rule: " + (m_SLARulesInfos[j] as SLARules.SLARuleInfo).Id + ". Setting the rule info validity field to False and moving on to the next rule.", "", -1);
						(m_SLARulesInfos[j] as SLARules.SLARuleInfo).IsValid = false;
						if ((m_SLARulesInfos[j] as SLARules.SLARuleInfo).PrimaryException == null) {
							(m_SLARulesInfos[j] as SLARules.SLARuleInfo).PrimaryException = new Exception(e.GetBaseException().Message);
						}
						continue;
					}
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.CalculateSLAs has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.CalculateSLAs(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.CalculateSLAs terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Returns the time ranges of the load rule that measures txName. It throws when the
		/// provider does not know the transaction, and it gives an empty list when no valid load
		/// result exists for it.
		/// </summary>
		public override System.Collections.ArrayList GetSLATimeRangesDataByTx(string txName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetSLATimeRangesDataByTx for transaction name: " + txName + " has started", "", -1);
				//check Tx data presence
				if (!IsTxExists(txName)) {
					Logger.Log (LogLevel.LogError, @"Throwing TSLAException with the following messege:  " + Borland.Vcl.Units.SysUtils.Format("The transaction %s was not found. The transaction does not exist in the current session. Please specify only transactions which exists in the current session.", new object[] {txName}), "", -1);
					throw new SLAExceptions.TSLAException(Borland.Vcl.Units.SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_TRANSACTION_WAS_NOT_FOUND, new object[] {txName}));
				}
				SLARules.SLARuleInfo ruleInfo = RetrieveRuleInfoBySubMsr(txName);
				System.Collections.ArrayList timeRangesCollection;
				// Only a valid rule with an SLALoadRuleResult has time ranges; simple and
				// percentile results, invalid rules and a missing rule all fall to the empty list.
				if ((ruleInfo?.IsValid == true) && (((ruleInfo.RuleResult is SLARules.SLALoadRuleResult)))) {
					timeRangesCollection = (ruleInfo.RuleResult as SLARules.SLALoadRuleResult).TimeRangeCollection;
				}
				else {
					timeRangesCollection = new System.Collections.ArrayList();
				}
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetSLATimeRangesDataByTx for transaction name: " + txName + " has started", "", -1);
				return timeRangesCollection;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetSLATimeRangesDataByTx(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.GetSLATimeRangesDataByTx terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Returns the result of the first valid rule whose Id equals ruleName, or null when none
		/// matches; invalid rules are never returned even if their names match.
		/// </summary>
		public override SLARulesInf.ISLARuleResult GetRuleResultByName(string ruleName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetRuleResultByName for rule name: " + ruleName + " has started", "", -1);
				for(var i = 0; i <= m_SLARulesInfos.Count - 1; i++) {
					SLARules.SLARuleInfo ruleInfo = m_SLARulesInfos[i] as SLARules.SLARuleInfo;
					if (ruleInfo?.IsValid == true && ruleInfo.Id == ruleName) {
						return ruleInfo.RuleResult;
					}
				}
				SLARulesInf.ISLARuleResult result = null;
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetRuleResultByName for rule name: " + ruleName + " has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetRuleResultByName(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.GetRuleResultByName terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Unlike GetRuleResultByName, invalid rules are matched too, so the returned definition
		/// may belong to a rule that failed later.
		/// </summary>
		public override SLARulesInf.ISLARuleDef GetRuleDefinitionByName(string ruleName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetRuleDefinitionByName for rule name: " + ruleName + " has started", "", -1);
				for(var i = 0; i <= m_SLARulesInfos.Count - 1; i++) {
					SLARules.SLARuleInfo ruleInfo = m_SLARulesInfos[i] as SLARules.SLARuleInfo;
					if (ruleInfo != null && ruleInfo.Id == ruleName) {
						return ruleInfo.RuleDef;
					}
				}
				SLARulesInf.ISLARuleDef result = null;
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetRuleDefinitionByName for rule name: " + ruleName + " has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetRuleDefinitionByName(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.GetRuleDefinitionByName terminated abnormally.", e);
			}
		}
		public override SLARulesInf.TRulesStatusEnum GetTotalSLAResult()
		{
			// The total is a pass unless some valid rule reports a failure; a rule set aside (no
			// definition or no result) is passed over. The loop stops at the first failure.
			var result = SLARulesInf.TRulesStatusEnum.rsPass;
			foreach (object item in SLARulesInfos)
			{
				SLARules.SLARuleInfo ruleInfo = item as SLARules.SLARuleInfo;
				// Because the result is looked up by name, two rules sharing a name are both
				// judged by the first valid rule with that name.
				var ruleResult = GetRuleResultByName(ruleInfo.RuleDef?.GetRuleName());
				if (ruleResult?.GetStatus() == SLARulesInf.TRulesStatusEnum.rsFail) {
					result = SLARulesInf.TRulesStatusEnum.rsFail;
					break;
				}
			}
			return result;
		}
		public override SLAAggregationEngineInf.ISLAAggregationEngine GetAggregationEngine()
		{
			// A new engine is created on each call over the same rule list, so it sees the rule
			// infos as they stand in this supervisor.
			SLAAggregationEngineInf.ISLAAggregationEngine aggregationEngine = new SLAAggregationEngine.TSLAAggregationEngine(m_SLARulesInfos);
			return aggregationEngine;
		}
		/// <summary>
		/// Returns the filter object itself, which is null after deserialization or after SetFilter
		/// was given a non-filter object.
		/// </summary>
		public override object GetActiveFilter()
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetActiveFilter has started", "", -1);
				object result = m_FilterObj;
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetActiveFilter has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetActiveFilter(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.GetActiveFilter terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Collects performance records for failing, transaction-based rules that are complete and
		/// valid, sorts them and trims the container using numOfTransactions. The container is
		/// returned as an object.
		/// </summary>
		public override object GetXMostProblematicTransactions(int numOfTransactions)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetXMostProblematicTransactions has started", "", -1);
				//ensure that numOfTransactions' value in not negative
				if ((numOfTransactions < 0)) {
					Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetXMostProblematicTransactions: Negative number of SLA transactions data records was given. Setting the number to 0.", "", -1);
					numOfTransactions = 0;
				}
				//getting the Tx performance data records
				SLAPerformanceSummaryInf.ISLATxPerformanceContainer txContainer = new SLAPerformanceSummary.TSLATxPerformanceContainer();
				//validate the rule info
				if ((m_SLARulesInfos == null)) {
					Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetXMostProblematicTransactions: Throwing TSLAException with the message: Cannot traverse the ruleInfo collection since its undefined(nil).", "", -1);
					throw new SLAExceptions.TSLAException(SLAConstants.Units.SLAConstants.SLA_RULE_INFO_COLLECTION_UNDEFINED);
				}
				//extract the data only from complete and valid rule infos
				for(var i = 0; i <= m_SLARulesInfos.Count - 1; i++) {
					SLAPerformanceSummary.TTxSLADataRecord txPerformance = null;
					SLARules.SLARuleInfo ruleInfo = m_SLARulesInfos[i] as SLARules.SLARuleInfo;
					// Null entries and rules without a complete, valid definition and result are
					// left out.
					if (ruleInfo?.IsCompleteAndValid() != true)
						continue;
					SLARulesInf.ISLARuleDef staticRuleInfo = ruleInfo.RuleDef;
					SLARulesInf.ISLARuleResult calcRuleInfo = ruleInfo.RuleResult;
					//Avoid sub measurements which are part of a macro transaction
					if (ruleInfo.IsTransactionBasedMeasurement() && (calcRuleInfo.GetStatus() == SLARulesInf.TRulesStatusEnum.rsFail)) {
						try {
							//create the TX data row
							txPerformance = GenerateSLATxDataRecord(ruleInfo);
						}
						catch (Exception e) {
							Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetXMostProblematicTransactions(). Moving ahead to the next transaction.", e);
							//goto bypass this Tx in case something goes wrong.
							continue;
						}
						// The record's own status is checked again, so only records that report a
						// failure are added.
						if ((txPerformance.AggStatus == SLARulesInf.TRulesStatusEnum.rsFail)) {
							//add to the container so it could be sorted
							txContainer.AddTxDataRecord(txPerformance);
						}
					}
				}
				// Sorting has to come before trimming so that the records kept are chosen from the
				// sorted order.
				txContainer.Sort();
				txContainer.RemoveTxDataRecords(numOfTransactions);
				object result = txContainer;
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.GetXMostProblematicTransactions has ended", "", -1);
				return result;
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.GetXMostProblematicTransactions(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.GetXMostProblematicTransactions terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Writes the active filter to an INI file whose extension is replaced with .def; for
		/// example, run.xml becomes run.def. Nothing is written for the filter when it is null, but
		/// the file is still updated.
		/// </summary>
		public override void SaveToFile(string fileName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SaveToFile has started", "", -1);
				MyIniFiles.TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(Path.ChangeExtension(fileName, ".def"), false);
				//write filter
				if ((m_FilterObj != null)) {
					// NumFilters holds the count of non-empty filter dimensions, which
					// ReadFromFile uses to read the filter back.
					iniFile.WriteInteger("SLASupervisor_BasicInfo", "NumFilters", m_FilterObj.NotEmptyDimensionCount);
					m_FilterObj.SaveToFile(iniFile, "AdditionalFilter", "DimensionFunctions", true);
				}
				// The in-memory INI changes reach the disk only when UpdateFile is called.
				iniFile.UpdateFile();
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.SaveToFile has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.SaveToFile(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.SaveToFile terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Reads the filter back from the .def file that SaveToFile writes, replacing the current
		/// filter with a new one.
		/// </summary>
		public override void ReadFromFile(string fileName)
		{
			try {
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.ReadFromFile has started", "", -1);
				MyIniFiles.TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(Path.ChangeExtension(fileName, ".def"), false);
				//read the filter
				m_FilterObj = new filterdata.TLra_FilterData();
				// A missing NumFilters key reads as 0 filters.
				var filterCount = iniFile.ReadInteger("SLASupervisor_BasicInfo", "NumFilters", 0);
				m_FilterObj.ReadFromFile(iniFile, filterCount, "AdditionalFilter", "DimensionFunctions");
				Logger.Log (LogLevel.LogDebug, "TSLASupervisor.ReadFromFile has ended", "", -1);
			}
			catch (Exception e) {
				Logger.Log (LogLevel.LogError, "Exception encountered within TSLASupervisor.ReadFromFile(). Throwing TSLAException.", e);
				throw new SLAExceptions.TSLAException("TSLASupervisor.ReadFromFile terminated abnormally.", e);
			}
		}
		/// <summary>
		/// Returns the last derived period, which is 5 before any load and is updated by both
		/// loading and SetRulesData.
		/// </summary>
		public override int GetTrackingPeriodInSec()
		{
			return m_TrackingPeriodValueInSec;
		}
		/// <summary>
		/// Counts every entry, invalid rules included, and gives 0 when the list has been set to
		/// null.
		/// </summary>
		public override int GetNumOfDefinedRules()
		{
			int result;
			if (m_SLARulesInfos == null) {
				result = 0;
			}
			else {
				result = m_SLARulesInfos.Count;
			}
			return result;
		}
	}
}
