namespace SLARulesInf.Units {
    /// <summary>
    /// Start-up holder for the SLA rules contract unit (interfaces and enumerations only).
    /// </summary>
    public sealed class SLARulesInf {
        static SLARulesInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLARulesInf {
    using System;
    using System.Collections;
    using System.Xml;

    /// <summary>
    /// Evaluation status of a rule and of each time range of a load rule. The order gives the
    /// values callers store and cast: 0 pass, 1 fail, 2 no data.
    /// </summary>
    public enum TRulesStatusEnum {
        rsPass,
        rsFail,
        rsNoData
    }

    /// <summary>
    /// Direction in which a measured value complies with its goal; read by name from the
    /// CalcDirection element.
    /// </summary>
    public enum CalcDirectionEnum {
        SLA_CALC_DIRECTION_HIGHERISBETTER,
        SLA_CALC_DIRECTION_LOWERISBETTER
    }

    /// <summary>
    /// Aggregation of a simple rule's measurement over the run; read by name from the AggFunction
    /// element.
    /// </summary>
    public enum AggregationTypeEnum {
        Average,
        Total
    }

    /// <summary>Rule data filled from the data provider; each rule kind has its own class.</summary>
    public interface ISLARuleData {
    }

    public interface ISLARuleDef {
        ISLARuleData CreateRuleData(object filter, SLADataProviderInf.ISLADataProvider dataProvider, int trackingPeriodValueInSec);
        ISLARuleDef Clone();
        void UpdateRuleDefinition(XmlNode ruleDef);
        /// <summary>The rule kind: the definition's class name without its "Def" ending.</summary>
        string GetType();
        string GetMeasurement();
        string GetRuleName();
        string GetRuleUIName();
    }

    public interface ISLASimpleRuleDef : ISLARuleDef {
        double GetGoalValue();
        AggregationTypeEnum GetAggFunction();
    }

    public interface ISLAPercentileRuleDef : ISLARuleDef {
        double GetGoalValue();
        double GetPercentage();
    }

    public interface ISLALoadRuleDef : ISLARuleDef {
        string GetCriteriaMeasurement();
        SLAThresholdsInf.ISLAThresholdsContainer GetThresholdsContainer();
    }

    /// <summary>Rules that apply to one sub measurement (a transaction).</summary>
    public interface ISupportSubMeasurement {
        string GetSubMsrName();
    }

    public interface ISLARuleResult {
        TRulesStatusEnum GetStatus();
        double GetActualResult(double fromValue, double toValue);
        ISLARuleResult Clone();
    }

    public interface ISLASimpleRuleResult {
        double GetRealValue();
        double GetGoalValue();
    }

    public interface ISLALoadRuleResult {
        ArrayList GetTimeRangeCollection();
        object GetActualChartData();
        object GetExpectedChartData();
    }

    /// <summary>One tracking period of a load rule result.</summary>
    public interface ITimeRangeRecord {
        TRulesStatusEnum GetStatus();
        int GetPeriodStartInSec();
        int GetPeriodEndInSec();
        double GetActualValue();
        double GetExpectedValue();
        double GetLoadValue();
        string GetFormattedActualValue();
        void SetFormattedActualValue(string str);
    }

    /// <summary>A rule's definition, data and result together with its validity.</summary>
    public interface ISLARuleInfo {
        ISLARuleDef GetDefinition();
        ISLARuleResult GetResult();
        bool GetIsValidStatus();
        Exception GetPrimaryException();
        string GetType();
    }
}
