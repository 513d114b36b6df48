namespace SLAPerformanceSummaryInf.Units {
    /// <summary>
    /// Start-up holder for the SLA performance summary contract unit.
    /// </summary>
    public sealed class SLAPerformanceSummaryInf {
        static SLAPerformanceSummaryInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLAPerformanceSummaryInf {
    using System.Collections;

    /// <summary>A run of consecutive failed time ranges of one transaction.</summary>
    public interface IProblematicTimeFrame {
        SLARulesInf.ITimeRangeRecord GetTimeRangeRecord();
        double GetAvgExceedingRatio();
        double GetMaxExceedingRatio();
    }

    /// <summary>How badly one transaction missed its SLA.</summary>
    public interface ITxSLADataRecord {
        string GetTxName();
        ArrayList GetProblematicTimeFrames();
        double GetFailureRatio();
        double GetFailureValue();
        double GetGoalValue();
        double GetActualValue();
    }

    /// <summary>The transactions that failed their SLA, worst first once sorted.</summary>
    public interface ISLATxPerformanceContainer {
        ArrayList TxSLADataCollection { get; set; }
        void AddTxDataRecord(object txDataRecord);
        void RemoveTxDataRecords(int numOfRecordsRequired);
        void Sort();
        bool IsEmpty();
    }
}
