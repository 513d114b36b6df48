/*
 * Defines SLA rule definitions that load themselves from an XML rule node, copy themselves, and
 * produce rule data by asking a data provider for a measured value. UpdateRuleDefinition runs as a
 * chain from the most derived class down to SLARuleDef, so fields are filled in this order: name,
 * measurement and UI name first, then calculation direction, then aggregation function and goal
 * value. CreateRuleData builds an empty SimpleRuleData and InitData fills its RealValue from the
 * provider. Clone makes a blank instance and relies on the virtual Assign chain to copy each
 * level's fields. The methods that do real work log start and end at debug level, and re-raise any
 * exception as a TSLAException after logging it as an error.
 */
using System;
using SLARulesInf;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using SLADataProviderInf;
using SLAExceptions;
using SLAConstants;
using Lra_Functions;

namespace SLARules
{
    #region SLARuleDef
    [Serializable]
    public abstract partial class SLARuleDef : ISLARuleDef
    {
        #region public members 
        /// <summary>
        /// Set by UpdateRuleDefinition or Assign; the UI name comes from an ini lookup keyed by the
        /// measurement, not from the XML.
        /// </summary>
        internal string m_RuleUIName, m_RuleName, m_Measurement;
        /// <summary>
        /// Declared here but read and written only through SLARuleDefWithCalcDirection, which
        /// parses it from XML and copies it in Assign.
        /// </summary>
        protected internal CalcDirectionEnum m_CalcDirection;
        #endregion

        #region public properties 
        [System.ComponentModel.Browsable(false)]
        public string RuleName
        {
            get { return m_RuleName; }
            set { m_RuleName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string RuleUIName
        {
            get { return m_RuleUIName; }
            set { m_RuleUIName = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public string Measurement
        {
            get { return m_Measurement; }
            set { m_Measurement = value; }
        }

        /// <summary>
        /// The logger is fetched on each access rather than held in a field, so it is not part of
        /// the serialized state of this [Serializable] type.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public PCLoggerFactory.TPCLoggerSingleton Logger
        {
            get { return GetLogger(); }
        }
        #endregion

        #region public methods
        public SLARuleDef(): base()
        {
        }

        /// <summary>
        /// Implementations build a rule data object and fill it through InitData, as
        /// SLASimpleRuleDef.CreateRuleData does.
        /// </summary>
        public abstract ISLARuleData CreateRuleData(object filter, ISLADataProvider dataProvider, Int32 trackingPeriodValueInSec);

        /// <summary>
        /// Implementations create a blank instance and call Assign on it, so the copy is as
        /// complete as the Assign override chain.
        /// </summary>
        public abstract ISLARuleDef Clone();

        /// <summary>
        /// Hides object.GetType with a string result, so a caller holding an SLARuleDef reference
        /// gets the trimmed name and not a System.Type.
        /// </summary>
        public string GetType()
        {
            string result;
            try {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.GetType has started", "", -1);
                string s = base.GetType().Name;
                // Drops the last three characters of the runtime class name, for example
                // "SLASimpleRuleDef" (16 characters) becomes "SLASimpleRule" (13). A class name
                // shorter than three characters makes Substring throw, which surfaces as a
                // TSLAException.
                result = s.Substring(0, s.Length-3);
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.GetType has ended", "", -1);
            }
            catch(Exception e){
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleDef.GetType(). Throwing TSLAException.", e);
                throw new TSLAException("SLARuleDef.GetType terminated abnormally.", e);
            }
            return result;
        }

        public string GetMeasurement()
        {
            return m_Measurement;
        }

        public string GetRuleName()
        {
            return m_RuleName;
        }

        public string GetRuleUIName()
        {
            return m_RuleUIName;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Called by CreateRuleData after the data object is built; each override casts the object
        /// to the data type it expects.
        /// </summary>
        protected internal abstract void InitData(ISLARuleData ruleDataObject, object filter
            , ISLADataProvider dataProvider, Int32 trackingPeriodValueInSec);

        /// <summary>
        /// Every call asks the singleton factory for the "Analysis" logger instance.
        /// </summary>
        protected internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
        {
            return PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }
        
        /// <summary>
        /// Looks up the display name for a measurement in the SLA_Identifiers.ini file kept in the
        /// program's dat directory.
        /// </summary>
        internal string ExtractRuleUIName(string msrName)
        {
            string result;
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.ExtractRuleUIName started for measurement " + msrName, "", -1);
                string slaFilePath = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "SLA_Identifiers.ini");
                // The whole ini file is loaded on each call; nothing is cached between rule
                // definitions.
                MyIniFiles.TMyMemIniFile ini = new MyIniFiles.TMyMemIniFile(slaFilePath, false);
                // The measurement name is the ini section and UI_Name the key; when either is
                // absent the result is an empty string rather than an error.
                string ruleUIName = ini.ReadString(msrName, "UI_Name", "");
                result = ruleUIName;
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.ExtractRuleUIName has started for measurement " + msrName, "", -1);

                return result;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleDef.ExtractRuleUIName(). Throwing TSLAException.", e);
                throw new TSLAException("SLARuleDef.ExtractRuleUIName terminated abnormally.", e);
            }
        }
        #endregion

        #region protected virtual methods
        /// <summary>
        /// Reads the "Name" attribute and the first "Measurement" child element of the rule node; a
        /// missing attribute or element leads to a NullReferenceException, which is re-raised as a
        /// TSLAException.
        /// </summary>
        public virtual void UpdateRuleDefinition(XmlNode ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.UpdateRuleDefinition has started", "", -1);
                m_RuleName = ruleDef.Attributes["Name"].Value;
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.UpdateRuleDefinition: Processing rule - " + this.m_RuleName, "", -1);
                m_Measurement = ruleDef["Measurement"].InnerText;

                // Must run after m_Measurement is set, because the measurement is the ini section
                // used for the lookup.
                m_RuleUIName = this.ExtractRuleUIName(m_Measurement);

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.UpdateRuleDefinition has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleDef.UpdateRuleDefinition(). Throwing TSLAException.", e);
                throw new TSLAException("SLARuleDef.UpdateRuleDefinition terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Copies only the three base fields; derived overrides call this first and then copy their
        /// own fields.
        /// </summary>
        public virtual void Assign(SLARuleDef ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.Assign has started", "", -1);

                // A null source leaves this object unchanged and is not treated as an error.
                if (ruleDef == null)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.Assign: The suuplied rule definition is empty <nil>. exiting the assign procedure.", "", -1);
                    return;
                }

                m_RuleName = ruleDef.RuleName;
                m_RuleUIName = ruleDef.RuleUIName;
                m_Measurement = ruleDef.Measurement;

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.Assign has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleDef.Assign(). Throwing TSLAException.", e);
                throw new TSLAException("SLARuleDef.Assign terminated abnormally.", e);
            }
        }
        #endregion
    }
    #endregion

    #region SLARuleDefWithCalcDirection
    [Serializable]
    public abstract partial class SLARuleDefWithCalcDirection : SLARuleDef
    {
        #region public properties
        /// <summary>
        /// Parsed from the "CalcDirection" element in UpdateRuleDefinition and copied in Assign.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public CalcDirectionEnum CalcDirection
        {
            get { return m_CalcDirection; }
            set { m_CalcDirection = value; }
        }
        #endregion

        #region protected virtual methods
        public override void UpdateRuleDefinition(XmlNode ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDefWithCalcDirection.UpdateRuleDefinition has started", "", -1);
                // The base fields are set before the direction is parsed, so if parsing fails the
                // name, measurement and UI name have already been updated.
                base.UpdateRuleDefinition(ruleDef);
                // Enum.Parse is case-sensitive and throws for a name that is not a member; a
                // numeric string is also accepted as the underlying value.
                m_CalcDirection = (CalcDirectionEnum)Enum.Parse(typeof(CalcDirectionEnum), ruleDef["CalcDirection"].InnerText);
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDefWithCalcDirection.UpdateRuleDefinition has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleDefWithCalcDirection.UpdateRuleDefinition(). Throwing TSLAException.", e);
                throw new TSLAException("SLARuleDefWithCalcDirection.UpdateRuleDefinition terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Checks for null before calling the base, so a null source returns without touching any
        /// field.
        /// </summary>
        public override void Assign(SLARuleDef ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDefWithCalcDirection.Assign has started", "", -1);

                if (ruleDef == null)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDefWithCalcDirection.Assign: The suuplied rule definition is empty <nil>. exiting the assign procedure.", "", -1);
                    return;
                }

                base.Assign(ruleDef);
                // A source that is an SLARuleDef but not an SLARuleDefWithCalcDirection fails this
                // cast after the base fields were already copied, and the InvalidCastException is
                // re-raised as a TSLAException.
                m_CalcDirection = ((SLARuleDefWithCalcDirection)ruleDef).CalcDirection;

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDefWithCalcDirection.Assign has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLARuleDefWithCalcDirection.Assign(). Throwing TSLAException.", e);
                throw new TSLAException("SLARuleDefWithCalcDirection.Assign terminated abnormally.", e);
            }
        }
        #endregion
    }
    #endregion

    #region SLASimpleRuleDef

    [Serializable]
    public partial class SLASimpleRuleDef : SLARuleDefWithCalcDirection, ISLASimpleRuleDef
    {
        #region public members 
        /// <summary>
        /// Read from the rule's "Value" element; no calculation in this class compares it with the
        /// data's RealValue.
        /// </summary>
        internal double m_GoalValue;
        /// <summary>
        /// Passed to the data provider in InitData to choose how the measurement values are
        /// aggregated.
        /// </summary>
        internal AggregationTypeEnum m_AggFunction;
        #endregion

        #region protected methods

        /// <summary>
        /// Casts the data object to SimpleRuleData and stores in it the single value that the
        /// provider returns for this measurement, filter and aggregation function.
        /// </summary>
        protected internal override void InitData(ISLARuleData ruleDataObject, object filter, ISLADataProvider dataProvider, Int32 trackingPeriodValueInSec)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.InitData has started", "", -1);
                ((SimpleRuleData)ruleDataObject).RealValue = dataProvider.GetFixedValueByMsr(m_Measurement, filter, m_AggFunction);
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.InitData has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleRuleDef.InitData(). Throwing TSLAException.", e);
                throw new TSLAException("SLASimpleRuleDef.InitData terminated abnormally.", e);
            }
        }
        #endregion

        #region public properties 

        [System.ComponentModel.Browsable(false)]
        public double GoalValue
        {
            get { return m_GoalValue;}
            set { m_GoalValue = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public AggregationTypeEnum AggFunction
        {
            get { return m_AggFunction; }
            set { m_AggFunction = value; }
        }
        #endregion

        #region protected virtual methods
        /// <summary>
        /// Order of parsing: base chain (name, measurement, UI name, direction), then
        /// "AggFunction", then "Value"; a failure at any step leaves the earlier fields already
        /// set.
        /// </summary>
        public override void UpdateRuleDefinition(XmlNode ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.UpdateRuleDefinition has started", "", -1);
                base.UpdateRuleDefinition(ruleDef);
                m_AggFunction = (AggregationTypeEnum)Enum.Parse(typeof(AggregationTypeEnum), ruleDef["AggFunction"].InnerText);
                // Any failure reading "Value" (missing element, text that is not a number) is
                // replaced here by a TSLAException that names the field and the rule, and the
                // outer catch then wraps that exception once more.
                try
                {
                    // double.Parse uses the invariant culture, so a value like "1.5" reads the
                    // same on machines with a comma decimal separator.
                    m_GoalValue = double.Parse(ruleDef["Value"].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception e)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException. " + Borland.Vcl.Units.SysUtils.Format("Cannot read %s field in rule %s. Expecting numeric value. Please check the rule definition", new object[] { "Value", m_RuleName }), "", -1);
                    // The message is built from the SLA_INVALID_NUMERIC_VALUE_PROVIDED format with
                    // the field name "Value" and the rule name as arguments.
                    throw new TSLAException(Borland.Vcl.Units.SysUtils.Format(SLAConstants.Units.SLAConstants.SLA_INVALID_NUMERIC_VALUE_PROVIDED, new object[] { "Value", m_RuleName })); 
                }
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.UpdateRuleDefinition has ended", "", -1);
            }
            catch(Exception  e){
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleRuleDef.UpdateRuleDefinition(). Throwing TSLAException.", e);
                throw new TSLAException("SLASimpleRuleDef.UpdateRuleDefinition terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Each call returns a new data object, so repeated calls with different filters do not
        /// share results.
        /// </summary>
        public override ISLARuleData CreateRuleData(object filter, ISLADataProvider dataProvider, Int32 trackingPeriodValueInSec)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.CreateRuleData has started", "", -1);

                ISLARuleData ruleData = new SimpleRuleData();
                // The data object is filled through the virtual InitData, so a subclass override
                // of InitData decides what is stored.
                InitData(ruleData, filter, dataProvider, trackingPeriodValueInSec);

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.CreateRuleData has started", "", -1);
                return ruleData;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleRuleDef.CreateRuleData(). Throwing TSLAException.", e);
                throw new TSLAException("SLASimpleRuleDef.CreateRuleData terminated abnormally.", e);
            }
        }

        public double GetGoalValue()
        {
            return m_GoalValue;
        }

        public AggregationTypeEnum GetAggFunction()
        {
            return m_AggFunction;
        }

        /// <summary>
        /// Assign(this) dispatches to the most derived override, so the clone receives name, UI
        /// name, measurement, direction, goal value and aggregation function.
        /// </summary>
        public override ISLARuleDef Clone()
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.Clone has started", "", -1);

                SLASimpleRuleDef result = new SLASimpleRuleDef();
                result.Assign(this);
                
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.Clone has ended", "", -1);
                return result;
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleRuleDef.Clone(). Throwing TSLAException.", e);
                throw new TSLAException("SLASimpleRuleDef.Clone terminated abnormally.", e);
            }
        }

        /// <summary>
        /// Unlike the parent override, this one calls the base before its own null check; the base
        /// override already returns early on null, so both checks end the same way.
        /// </summary>
        public override void Assign(SLARuleDef ruleDef)
        {
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.Assign has started", "", -1);

                base.Assign(ruleDef);

                if (ruleDef == null)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLARuleDef.Assign: The suuplied rule definition is empty <nil>. exiting the assign procedure.", "", -1);
                    return;
                }

                // A source of another rule type only logs an error here; the base and direction
                // fields copied above stay in place and no exception is raised.
                if (!(ruleDef is SLASimpleRuleDef))
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogError, "SLASimpleRuleDef.Assign: Problem encountered while trying to assign SLA rule definition. "
           + "Mismatch detected between the supplied and the expected definition type. "
           + "Exiting the function.", "", -1);
                    return;
                }

                m_GoalValue = ((SLASimpleRuleDef)ruleDef).GoalValue;
                m_AggFunction = ((SLASimpleRuleDef)ruleDef).AggFunction;

                Logger.Log(RCW_PCLogger.LogLevel.LogDebug, "SLASimpleRuleDef.Assign has ended", "", -1);
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within SLASimpleRuleDef.Assign(). Throwing TSLAException.", e);
                throw new TSLAException("SLASimpleRuleDef.Assign terminated abnormally.", e);
            }
        }
        #endregion
    }
    #endregion

    #region SimpleRuleData
    [Serializable]
    public partial class SimpleRuleData : ISLARuleData
    {
        #region public members 
        /// <summary>
        /// Filled only through InitData of the rule definition that created this object.
        /// </summary>
        internal double m_RealValue;
        #endregion

        #region public properties 
        [System.ComponentModel.Browsable(false)]
        public double RealValue
        {
            get { return m_RealValue; }
            set { m_RealValue = value;}
        }

        [System.ComponentModel.Browsable(false)]
        public PCLoggerFactory.TPCLoggerSingleton Logger
        {
            get { return GetLogger(); }
        }
        #endregion

        /// <summary>
        /// Same lookup as SLARuleDef.GetLogger, so rule definitions and rule data write to the same
        /// "Analysis" logger.
        /// </summary>
        internal PCLoggerFactory.TPCLoggerSingleton GetLogger()
        {
            return PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }
    }
    #endregion
}
