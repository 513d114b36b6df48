namespace SLAAggregationEngineInf.Units {
    /// <summary>
    /// Start-up holder for the SLA aggregation engine contract unit.
    /// </summary>
    public sealed class SLAAggregationEngineInf {
        static SLAAggregationEngineInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLAAggregationEngineInf {
    using System.Collections;

    /// <summary>
    /// Gives copies of the supervisor's rules whose time ranges are aggregated into at most 18
    /// buckets for display.
    /// </summary>
    public interface ISLAAggregationEngine {
        ArrayList GetAvailableAggregatedRules();
        ArrayList GetTxAvailableAggregatedRules();
        ArrayList GetValidTxAvailableAggregatedRules();
        ArrayList GetInvalidTxAvailableAggregatedRules();
        ArrayList GetAggregatedDataForSingleRule(string ruleName, ArrayList timeFrames);
        SLARulesInf.ISLARuleInfo GetErrorsAggregatedRule();
        int GetNumberOfValidTransactionsRules();
        ArrayList GetValidTransactionsNames();
        void GetInitialProblematicTxAndTimeFrame(ref string txName, ref int startTime, ref int endTime);
    }
}
