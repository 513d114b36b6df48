namespace SLASupervisorInf.Units {
    /// <summary>
    /// Start-up holder for the SLA supervisor contract unit.
    /// </summary>
    public sealed class SLASupervisorInf {
        static SLASupervisorInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLASupervisorInf {
    using System;
    using System.Collections;
    using System.IO;

    /// <summary>
    /// How the tracking period of load rules is chosen: one bucket of the result's aggregation,
    /// or a custom value and time scale rounded up to whole buckets. Read by name from the
    /// TrackingPeriodType element.
    /// </summary>
    public enum TrackingPeriodTypeEnum {
        tpPER_BUCKET,
        tpCUSTOM
    }

    /// <summary>
    /// The SLA engine of one result: loads the rules, fills their data from the data provider,
    /// calculates them and answers queries on the results. The concrete class is named in
    /// SLAConfig.ini and saved with the session.
    /// </summary>
    [Serializable]
    public abstract class TSLaSupervisorAbstract {
        public abstract void SetDataProvider(SLADataProviderInf.ISLADataProvider dataProvider);
        public abstract SLADataProviderInf.ISLADataProvider GetDataProvider();
        public abstract void LoadSLARules(StreamReader rulesDefinitionsStream, int defaultAggregation);
        public abstract void ClearSLASupervisor(bool onlyData);
        public abstract void SetRulesData();
        public abstract void SetFilter(object filterObj);
        public abstract void CalculateSLAs();
        public abstract ArrayList GetSLATimeRangesDataByTx(string txName);
        public abstract SLARulesInf.ISLARuleResult GetRuleResultByName(string ruleName);
        public abstract SLARulesInf.ISLARuleDef GetRuleDefinitionByName(string ruleName);
        public abstract SLARulesInf.TRulesStatusEnum GetTotalSLAResult();
        public abstract SLAAggregationEngineInf.ISLAAggregationEngine GetAggregationEngine();
        public abstract object GetActiveFilter();
        public abstract object GetXMostProblematicTransactions(int numOfTransactions);
        public abstract void SaveToFile(string fileName);
        public abstract void ReadFromFile(string fileName);
        public abstract int GetTrackingPeriodInSec();
        public abstract int GetNumOfDefinedRules();
    }
}
