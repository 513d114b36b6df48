/*
 * Defines two SLA rule definitions and the rule-data objects they fill for evaluation. A
 * percentile rule reads a goal value, a percentage and a sub-measurement name from a rule XML
 * node. When evaluated, it asks the data provider for that sub-measurement's chart, takes the Y
 * value found at the percentage's X position in the chart's single series, and stores it as the
 * RealValue of a SimpleRuleData. A load rule reads a criteria measurement and a thresholds
 * collection. When evaluated, it gathers the time bounds and up to three charts (primary, criteria
 * and an "expected_" variant) into a SimpleLoadRuleData for later calculation. Both rule kinds
 * follow the same order: UpdateRuleDefinition fills the fields, and CreateRuleData builds a data
 * object and passes it to InitData. Clone makes a blank instance and copies into it through
 * Assign, and each of these steps logs and rethrows failures as TSLAException.
 */
namespace SLARules
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ValuesData;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraSeries;
    using Lra_Functions;
    using MyIniFiles;
    using SLAConstants;
    using SLADataProviderInf;
    using SLAExceptions;
    using SLARulesInf;
    using SLAThresholds;
    using SLAThresholdsInf;
    using System.Xml;

    [Serializable]
    public partial class SLAPercentileRuleDef : SLARuleDef, ISLAPercentileRuleDef, ISupportSubMeasurement
    {
        /// <summary>
        /// Name of the sub-measurement whose chart holds the percentile curve, read from the
        /// "SubMeasurement" node and passed to GetChartDataForSubMsr.
        /// </summary>
        internal string FSubMsrName;
        /// <summary>
        /// Goal read from the "Value" node; InitData does not use it, and it is exposed to callers
        /// through the percentile interface.
        /// </summary>
        internal double FGoalValue;
        /// <summary>
        /// Percentile searched for on the X axis of the chart; for example 90 makes InitData read
        /// the Y value at X = 90.
        /// </summary>
        internal int FPercentage;
        /// <summary>
        /// Expects a SimpleRuleData, as CreateRuleData supplies, and fills only its RealValue; the
        /// chart it fetches is released before returning, so only the copied double survives.
        /// </summary>
        protected internal override void InitData(ISLARuleData ruleDataObject, object filter, 
            SLADataProviderInf.ISLADataProvider dataProvider, 
            int trackingPeriodValueInSec)
        {
            // Every exception below, including the TSLAExceptions raised here, is logged and
            // wrapped again, so callers always get a TSLAException whose inner exception carries
            // the specific message.
            try
            {
                // Enter the method
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAPercentileRuleDef.InitData has started");

                // Get the rule data to store the data calculated
                SimpleRuleData l_SimpleRuleData = ruleDataObject as SimpleRuleData;

                // Get the data relevant to this rule
                LraChartData.TLra_ChartData l_SLAChartData =
                    (LraChartData.TLra_ChartData) dataProvider.GetChartDataForSubMsr(m_Measurement, filter, trackingPeriodValueInSec, SubMsrName);

                TLra_SeriesInfo l_SeriesInfo;

                // The provider's result is cast directly, so a result of another type throws
                // before this point; a null result is handled here as "no data" with its own
                // message.
                if (l_SLAChartData == null)
                {
                    string l_ErrMsg =
                        "There is no data for ransaction Response Time (Percentile) graph. The percentile based SLA cannot be calculated.";
                    Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException. " + l_ErrMsg);
                    throw new TSLAException(l_ErrMsg);
                }

                // The try/finally makes sure the chart data obtained from the provider is freed
                // whether the value is read or an error is raised.
                try
                {
                    // Get the first series
                    l_SeriesInfo = l_SLAChartData[0];

                    // Exactly one series is accepted; a chart with zero series also falls into the
                    // error branch below.
                    if (l_SeriesInfo.SeriesList.Count == 1)
                    {
                        // The percentage is located among the X values, and the Y value at the
                        // same index becomes the result; for example, with X values 50, 90, 95 and
                        // Percentage 90, index 1 is used and its Y value is stored.
                        int l_YValueIndex = l_SeriesInfo.SeriesList[0].LocateXVal(Percentage);

                        // Calculate real value
                        l_SimpleRuleData.RealValue = l_SeriesInfo.SeriesList[0].GetValues(TLra_ValuesTypes.vtYValues)
                            [l_YValueIndex];
                    }
                    else
                    {
                        // The message is formatted twice, once for the log and once for the
                        // exception, with the sub-measurement name filled in for %s.
                        string l_ErrMsg =
                            SysUtils.Format(
                                "There are several percentile transactions found. The transaction name: %s.",
                                new object[] {SubMsrName});
                        Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException. " + l_ErrMsg);
                        throw new TSLAException(SysUtils.Format(
                                                    "There are several percentile transactions found. The transaction name: %s.",
                                                    new object[] {SubMsrName}));
                    }
                }
                finally
                {
                    // Runs on both the success and the error path, after RealValue has already
                    // been copied out.
                    l_SLAChartData.Free();
                }

                // Log the end of the function
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAPercentileRuleDef.InitData has ended");
            }
            catch (Exception e)
            {
                // The original exception is passed both to the log and as the inner exception, so
                // its details survive the wrapping.
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLAPercentileRuleDef.InitData(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLAPercentileRuleDef.InitData terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Reads the common fields through the base class first, then Value, Percentage and
        /// SubMeasurement in that order. A failure stops the sequence, so fields read before it
        /// keep their new values. A missing node makes the indexer return null, and the InnerText
        /// access then throws into the same catch as a badly formatted number.
        /// </summary>
        public override void UpdateRuleDefinition(XmlNode ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLAPercentileRuleDef.UpdateRuleDefinition has started");

                base.UpdateRuleDefinition(ruleDef);

                // Read the goal value
                try
                {
                    // Value is parsed with the invariant culture, so a value like "1.5" reads
                    // the same on machines with a comma decimal separator.
                    GoalValue = double.Parse(ruleDef["Value"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // The log text names the field and the rule directly, while the exception uses
                    // the shared SLA_INVALID_NUMERIC_VALUE_PROVIDED format with the same two
                    // arguments.
                    Logger.Log(RCW_PCLogger.LogLevel.LogError,
                        "Throwing TSLAException. " +
                        SysUtils.Format(
                            "Cannot read %s field in rule %s. Expecting numeric value. Please check the rule definition",
                            new object[] {"Value", m_RuleName}));
                    throw new TSLAException(
                        SysUtils.Format(
                            SLAConstants.Units.SLAConstants.
                            SLA_INVALID_NUMERIC_VALUE_PROVIDED, new object[] {"Value", m_RuleName}));
                }

                // Read the percentage
                try
                {
                    // int.Parse accepts whole numbers only, so a value such as "90.5" ends here
                    // with the numeric-value error.
                    Percentage = int.Parse(ruleDef["Percentage"].InnerText);
                }
                catch (Exception)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogError,
                        "Throwing TSLAException. " +
                        SysUtils.Format(
                            "Cannot read %s field in rule %s. Expecting numeric value. Please check the rule definition",
                            new object[] {"Percentage", m_RuleName}));
                    throw new TSLAException(
                        SysUtils.Format(
                            SLAConstants.Units.SLAConstants.
                            SLA_INVALID_NUMERIC_VALUE_PROVIDED, new object[] {"Percentage", m_RuleName}));
                }

                // Read the subMeasurement name
                SubMsrName = ruleDef["SubMeasurement"].InnerText;

                // Log the end of the function
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLAPercentileRuleDef.UpdateRuleDefinition has ended");
            }
            catch (Exception e)
            {
                // A missing SubMeasurement node reaches this catch as a null reference, so it gets
                // only the generic "terminated abnormally" message, not a field-specific one.
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLAPercentileRuleDef.UpdateRuleDefinition(). Throwing TSLAException.",
                    e);
                throw new SLAExceptions.TSLAException("SLAPercentileRuleDef.UpdateRuleDefinition terminated abnormally.",
                    e);
            }
        }

        /// <summary>
        /// Always creates a fresh SimpleRuleData per call, so evaluations for different filters or
        /// tracking periods do not share results.
        /// </summary>
        public override ISLARuleData CreateRuleData(object filter, 
            SLADataProviderInf.ISLADataProvider dataProvider, 
            int trackingPeriodValueInSec)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLAPercentileRuleDef.CreateRuleData has started");
                ISLARuleData Result = new SimpleRuleData();

                // init the object
                InitData(Result, filter, dataProvider, trackingPeriodValueInSec);
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLAPercentileRuleDef.CreateRuleData has started");

                return Result;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLAPercentileRuleDef.CreateRuleData(). Throwing TSLAException.",
                    e);
                throw new SLAExceptions.TSLAException("SLAPercentileRuleDef.CreateRuleData terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Builds a default instance and copies into it through Assign, so the clone carries both
        /// the base fields and this class's three fields.
        /// </summary>
        public override ISLARuleDef Clone()
        {
            SLAPercentileRuleDef l_Result;

            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAPercentileRuleDef.Clone has started");

                // create the object
                l_Result = new SLAPercentileRuleDef();

                // assign to object
                l_Result.Assign(this);

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLAPercentileRuleDef.Clone has ended");

                return l_Result;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLASimpleRuleDef.Clone(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLAPercentileRuleDef.Clone terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Copies the base fields first. For a null source, or a source that is not a percentile
        /// rule, it returns after that base copy and leaves this class's fields unchanged. A type
        /// mismatch is only logged, not thrown.
        /// </summary>
        public override void Assign(SLARuleDef ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLAPercentileRuleDef.Assign has started");

                base.Assign(ruleDef);

                if (ruleDef == null)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                        "SLAPercentileRuleDef.Assign: The suuplied rule definition is empty <nil>. exiting the assign procedure.");
                    return;
                }

                if (!(ruleDef is SLAPercentileRuleDef))
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogError,
                        "SLASimpleRuleDef.Assign: Problem encountered while trying to assign SLA rule definition. Mismatch detected between the supplied and the expected definition type. Exiting the function.");
                    return;
                }

                SLAPercentileRuleDef l_SLAPercentileRuleDef = ruleDef as SLAPercentileRuleDef;

                // The goal and percentage are value types and the name is an immutable string, so
                // the copy shares no changeable state with its source.
                SubMsrName = l_SLAPercentileRuleDef.SubMsrName;
                GoalValue = l_SLAPercentileRuleDef.GoalValue;
                Percentage = l_SLAPercentileRuleDef.Percentage;

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLAPercentileRuleDef.Assign has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLAPercentileRuleDef.Assign(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLAPercentileRuleDef.Assign terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Explicit interface members forward to the protected getters, so they are reachable only
        /// through an ISLAPercentileRuleDef or ISupportSubMeasurement reference.
        /// </summary>
        double SLARulesInf.ISLAPercentileRuleDef.GetGoalValue()
        {
            return GetGoalValue();
        }

        /// <summary>
        /// The interface reports the whole-number percentage as a double, for example 95 becomes
        /// 95.0.
        /// </summary>
        double SLARulesInf.ISLAPercentileRuleDef.GetPercentage()
        {
            return GetPercentage();
        }

        string ISupportSubMeasurement.GetSubMsrName()
        {
            return GetSubMsrName();
        }

        /// <summary>
        /// Browsable(false) keeps these properties out of property grids; the setters store values
        /// without any range check.
        /// </summary>
        [Browsable(false)]
        public double GoalValue
        {
            get
            {
                return FGoalValue;
            }
            set
            {
                FGoalValue = value;
            }
        }

        [Browsable(false)]
        public int Percentage
        {
            get
            {
                return FPercentage;
            }
            set
            {
                FPercentage = value;
            }
        }

        [Browsable(false)]
        public string SubMsrName
        {
            get
            {
                return FSubMsrName;
            }
            set
            {
                FSubMsrName = value;
            }
        }

        protected internal double GetGoalValue()
        {
            double result = GoalValue;
            return result;
        }

        /// <summary>
        /// Widens the int field to double, matching the interface signature.
        /// </summary>
        protected internal double GetPercentage()
        {
            double result = Percentage;
            return result;
        }

        protected internal string GetSubMsrName()
        {
            string result = SubMsrName;
            return result;
        }
    }

    [Serializable]
    public partial class SLALoadRuleDef : SLARuleDefWithCalcDirection
    {
        /// <summary>
        /// Name of the measurement used as the load criteria; the exact text "None" (compared
        /// ordinally, so case matters) makes InitData store no criteria chart.
        /// </summary>
        protected internal string m_CriteriaMeasurement;
        /// <summary>
        /// Display name looked up from the identifiers ini file, recomputed every time
        /// CriteriaMeasurement is set.
        /// </summary>
        protected internal string m_CriteriaUIName;
        /// <summary>
        /// Thresholds built from the rule XML; Assign gives each copy its own clone of this
        /// container.
        /// </summary>
        protected internal SLAThresholdsContainer m_ThresholdsContainer;
        /// <summary>
        /// Treats the data object as a LoadRuleData and records the tracking period and time bounds
        /// before fetching any chart. That way even a no-data result carries them. It then fetches
        /// the primary chart, the criteria chart unless the criteria is "None", and the chart named
        /// "expected_" plus the measurement; for example, measurement "Hits" looks up
        /// "expected_Hits".
        /// </summary>
        protected internal override void InitData(ISLARuleData ruleDataObject, object filter, SLADataProviderInf.ISLADataProvider dataProvider, int trackingPeriodValueInSec)
        {
            try
            {
                // Log the function
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLALoadRuleDef.InitData has started");

                // get the time duration for this chart
                int l_StartTimeInSec = 0;
                // Both bounds start at zero and keep that value if the provider does not change
                // them.
                int l_EndTimeInSec = 0;

                (ruleDataObject as LoadRuleData).TrackingPeriodInSec = trackingPeriodValueInSec;

                // The provider fills the start and end of the filtered run through the ref
                // parameters.
                dataProvider.GetTimeBounderies(filter, ref l_StartTimeInSec, ref l_EndTimeInSec);

                (ruleDataObject as LoadRuleData).StartTimeInSec = l_StartTimeInSec;
                (ruleDataObject as LoadRuleData).EndTimeInSec = l_EndTimeInSec;

                // Get the data for the primary measurement
                try
                {
                    (ruleDataObject as LoadRuleData).MsrChartData =
                        dataProvider.GetChartDataByMsr(m_Measurement, filter, trackingPeriodValueInSec) as
                        LraChartData.TLra_ChartData;
                }
                catch (Exception e)
                {
                    // when this exception is thrown it can be ignored, since it might be a valid case because the measurement itself does not have to have data,
                    // this is the case when both pre and post exist and the rule uses the Criteria and of them has no results for the time
                    if (e.GetBaseException() is LraChartData.ELra_NoDataException)
                    {
                        // GetBaseException finds the innermost exception, so a no-data error
                        // wrapped by the provider is still recognised. In that case, the flag is
                        // set on the SimpleLoadRuleData that CreateRuleData supplies, and the
                        // remaining charts are not fetched.
                        Logger.Log(RCW_PCLogger.LogLevel.LogError,
                            "Exception of type ELra_NoDataException encountered within SLALoadRuleDef.InitData() while trying to get data for the primary measurement. This exception is valid. setting the NoData flag to true and exiting the function.",
                            e);
                        (ruleDataObject as SimpleLoadRuleData).m_NoDataFlag = true;
                        // Leaving here skips the criteria and expected charts, so they keep
                        // whatever the data object held, which is null for a new object.
                        return;
                    }
                    // Any other error is rethrown with its stack intact and is then wrapped by the
                    // outer catch.
                    throw;
                }

                // If the user opted not to include criteria measurement
                if ((string.CompareOrdinal(m_CriteriaMeasurement, "None") == 0))
                {
                    (ruleDataObject as LoadRuleData).CriteriaChartData = null;
                }
                else
                {
                    // Get the data for the criteria measurement
                    (ruleDataObject as LoadRuleData).CriteriaChartData =
                        dataProvider.GetChartDataByMsr(m_CriteriaMeasurement, filter, trackingPeriodValueInSec) as
                        LraChartData.TLra_ChartData;
                }

                // get data for the expected measurement if exists
                (ruleDataObject as LoadRuleData).MsrPreExpectedChartData =
                    dataProvider.GetChartDataByMsr("expected_" + m_Measurement, filter, trackingPeriodValueInSec) as
                    LraChartData.TLra_ChartData;

                // Log the end of the function
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLALoadRuleDef.InitData has ended");
            }
            catch (Exception e)
            {
                // Failures while fetching the criteria or expected charts are not checked for
                // no-data and always end here as a TSLAException.
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLALoadRuleDef.InitData(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLALoadRuleDef.InitData terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Opens "SLA_Identifiers.ini" in the dat directory on every call and reads the key UI_Name
        /// from the section named after the criteria. A missing section or key yields an empty
        /// string, so an unknown criteria such as "None" normally gets "" as its display name.
        /// </summary>
        protected internal string ExtractCriteriaUIName(string criteriaName)
        {
            string Result;
            {
                TMyMemIniFile l_IniForParams;
                try
                {
                    // Log the function
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                        "SLARuleDef.ExtractCriteriaUIName started for criteria " + criteriaName);

                    // Create the ini file for the measurements UI names file
                    string l_CriteriaUIInifFileName =
                        Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLA_Identifiers.ini");

                    // Open the ini file for the params
                    l_IniForParams = new TMyMemIniFile(l_CriteriaUIInifFileName, false);

                    // Get the UI Name
                    string l_UIName = l_IniForParams.ReadString(criteriaName, "UI_Name", "");

                    Result = l_UIName;

                    // Log the function
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                        "SLARuleDef.ExtractCriteriaUIName has started for measurement " + criteriaName);
                }
                catch (Exception e)
                {
                    // A failure to open or read the ini file is wrapped, so setting
                    // CriteriaMeasurement can throw a TSLAException.
                    Logger.Log(RCW_PCLogger.LogLevel.LogError,
                        "Exception encountered within SLARuleDef.ExtractCriteriaUIName(). Throwing TSLAException.", e);
                    throw new SLAExceptions.TSLAException("SLARuleDef.ExtractCriteriaUIName terminated abnormally.", e);
                }
            }

            return Result;
        }

        [Browsable(false)]
        public string CriteriaMeasurement
        {
            get
            {
                return m_CriteriaMeasurement;
            }
            [param: In]
            set
            {
                // The raw name is stored before the lookup, so if the lookup throws, the
                // measurement is already changed while the display name keeps its old value.
                m_CriteriaMeasurement = value;
                m_CriteriaUIName = ExtractCriteriaUIName(value);
            }
        }

        [Browsable(false)]
        public SLAThresholdsContainer ThresholdsContainer
        {
            get
            {
                return m_ThresholdsContainer;
            }
            set
            {
                m_ThresholdsContainer = value;
            }
        }

        /// <summary>
        /// Reads the base fields, then the criteria measurement, which triggers the ini lookup. It
        /// then builds the thresholds from the ThresholdsCollection node and validates them against
        /// the criteria. The steps depend on this order, because validation needs the criteria
        /// measurement that was just stored.
        /// </summary>
        public override void UpdateRuleDefinition(XmlNode ruleDef)
        {
            try
            {
                // update the base structure
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLASimpleLoadRuleDef.UpdateRuleDefinition has started");
                base.UpdateRuleDefinition(ruleDef);
                // update this structure
                CriteriaMeasurement = ruleDef["CriteriaMeasurement"].InnerText;
                // A new container on each call keeps thresholds from an earlier definition from
                // carrying over. If validation fails, the new container stays assigned.
                m_ThresholdsContainer = new SLAThresholdsContainer();
                XmlNode l_Node = ruleDef["ThresholdsCollection"];
                // The indexer returns null when ThresholdsCollection is absent, and that null is
                // passed on to SetThresholdsCollection with the rule name.
                m_ThresholdsContainer.SetThresholdsCollection(RuleName, l_Node);
                // check the threshold container for validity
                m_ThresholdsContainer.ValidateThresholdsContainer(m_CriteriaMeasurement);
                // Log the end of the funcion
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLASimpleLoadRuleDef.UpdateRuleDefinition has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLASimpleLoadRuleDef.UpdateRuleDefinition(). Throwing TSLAException.",
                    e);
                throw new SLAExceptions.TSLAException(
                    "SLASimpleLoadRuleDef.UpdateRuleDefinition terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Must create a SimpleLoadRuleData rather than a plain LoadRuleData, because InitData's
        /// no-data branch writes the flag that only the subclass has.
        /// </summary>
        public override ISLARuleData CreateRuleData(object filter,
            SLADataProviderInf.ISLADataProvider dataProvider, int trackingPeriodValueInSec)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLALoadRuleDef.CreateRuleData has started");
                ISLARuleData Result = new SimpleLoadRuleData();
                // init the object
                InitData(Result, filter, dataProvider, trackingPeriodValueInSec);
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLALoadRuleDef.CreateRuleData has ended");
                return Result;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLALoadRuleDef.CreateRuleData. Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLALoadRuleDef.CreateRuleData terminated abnormally.", e);
            }
        }

        public string GetCriteriaMeasurement()
        {
            string Result = m_CriteriaMeasurement;
            return Result;
        }

        /// <summary>
        /// Returns the same container instance, not a copy, typed as the read-only interface.
        /// </summary>
        public ISLAThresholdsContainer GetThresholdsContainer()
        {
            ISLAThresholdsContainer Result = m_ThresholdsContainer;
            return Result;
        }

        /// <summary>
        /// Relies on Assign to copy the criteria and give the clone its own thresholds container.
        /// </summary>
        public override ISLARuleDef Clone()
        {
            SLALoadRuleDef l_RuleDef;
            try
            {
                // Log the function start
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLALoadRuleDef.Clone has started");
                // Create a copy of the object
                l_RuleDef = new SLALoadRuleDef();
                l_RuleDef.Assign(this);
                // return the result
                ISLARuleDef Result = l_RuleDef;
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLALoadRuleDef.Clone has ended");
                return Result;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLALoadRuleDef.Clone(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLALoadRuleDef.Clone terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Copies the base fields first, then returns early for a null source or one that is not a
        /// load rule, leaving this class's fields unchanged. A type mismatch is logged as an error
        /// but not thrown.
        /// </summary>
        public override void Assign(SLARuleDef ruleDef)
        {
            try
            {
                // Log the function start
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLALoadRuleDef.Assign has started");

                // assign the base data
                base.Assign(ruleDef);

                // Check for null inputs

                if (ruleDef == null)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                        "SLARuleDef.Assign: The suuplied rule definition is empty <nil>. exiting the assign procedure.");
                    return;
                }

                if (!(ruleDef is SLALoadRuleDef))
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogError,
                        "SLALoadRuleDef.Assign: Problem encountered while trying to assign SLA rule definition. Mismatch detected between the supplied and the expected definition type. Exiting the function.");
                    return;
                }
                // assign the rest of the members

                SLALoadRuleDef l_SLALoadRuleDef = ruleDef as SLALoadRuleDef;

                // Goes through the property, not the field, so the display name is looked up again
                // from the ini file for the copy.
                CriteriaMeasurement = l_SLALoadRuleDef.CriteriaMeasurement;
                if (l_SLALoadRuleDef.ThresholdsContainer != null)
                {
                    // Cloning the container means later changes to one rule's thresholds do not
                    // affect the other.
                    m_ThresholdsContainer = l_SLALoadRuleDef.ThresholdsContainer.Clone();
                }
                else
                {
                    m_ThresholdsContainer = null;
                }

                // Log the function end
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug,
                    "SLALoadRuleDef.Assign has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError,
                    "Exception encountered within SLALoadRuleDef.Assign(). Throwing TSLAException.", e);
                throw new SLAExceptions.TSLAException("SLALoadRuleDef.Assign terminated abnormally.", e);
            }
        }
    }

    [Serializable]
    public partial class LoadRuleData : ISLARuleData
    {
        // Data members
        protected internal int m_TrackingPeriodInSec;
        /// <summary>
        /// Run bounds in seconds as reported by the data provider's GetTimeBounderies.
        /// </summary>
        protected internal int m_StartTimeInSec;
        protected internal int m_EndTimeInSec;
        /// <summary>
        /// The charts are marked NonSerialized, so after deserialization all three are null and
        /// must be fetched again through InitData.
        /// </summary>
        [NonSerialized]
        protected internal LraChartData.TLra_ChartData m_MsrChartData;
        [NonSerialized]
        protected internal LraChartData.TLra_ChartData m_CriteriaChartData;
        [NonSerialized]
        protected internal LraChartData.TLra_ChartData m_MsrPreExpectedChartData;

        /// <summary>
        /// Fetches the singleton logger named "Analysis" on every call; the Logger property calls
        /// this on each access and does not cache the result.
        /// </summary>
        protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
        {
            PCLoggerFactory.TPCLoggerSingleton Result =
                PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");

            return Result;
        }

        [Browsable(false)]
        public int TrackingPeriodInSec
        {
            get
            {
                return m_TrackingPeriodInSec;
            }
            set
            {
                m_TrackingPeriodInSec = value;
            }
        }

        [Browsable(false)]
        public int StartTimeInSec
        {
            get
            {
                return m_StartTimeInSec;
            }
            set
            {
                m_StartTimeInSec = value;
            }
        }

        [Browsable(false)]
        public int EndTimeInSec
        {
            get
            {
                return m_EndTimeInSec;
            }
            set
            {
                m_EndTimeInSec = value;
            }
        }

        [Browsable(false)]
        public LraChartData.TLra_ChartData MsrChartData
        {
            get
            {
                return m_MsrChartData;
            }
            set
            {
                m_MsrChartData = value;
            }
        }

        [Browsable(false)]
        public LraChartData.TLra_ChartData CriteriaChartData
        {
            get
            {
                return m_CriteriaChartData;
            }
            set
            {
                m_CriteriaChartData = value;
            }
        }

        [Browsable(false)]
        public LraChartData.TLra_ChartData MsrPreExpectedChartData
        {
            get
            {
                return m_MsrPreExpectedChartData;
            }
            set
            {
                m_MsrPreExpectedChartData = value;
            }
        }

        [Browsable(false)]
        public PCLoggerFactory.TPCLoggerSingleton Logger
        {
            get
            {
                PCLoggerFactory.TPCLoggerSingleton result = GetLogger();
                return result;
            }
        }
    }

    [Serializable]
    public partial class SimpleLoadRuleData : LoadRuleData
    {
        /// <summary>
        /// Set to true by SLALoadRuleDef.InitData when the primary measurement has no data. In that
        /// case, the criteria and expected charts were not fetched.
        /// </summary>
        internal bool m_NoDataFlag;
        /// <summary>
        /// Starts with the flag cleared, so a data object is treated as having data unless InitData
        /// says otherwise.
        /// </summary>
        public SimpleLoadRuleData()
        {
            m_NoDataFlag = false;
        }

        [Browsable(false)]
        public bool NoDataFlag
        {
            get
            {
                return m_NoDataFlag;
            }
            set
            {
                m_NoDataFlag = value;
            }
        }
    }
}
