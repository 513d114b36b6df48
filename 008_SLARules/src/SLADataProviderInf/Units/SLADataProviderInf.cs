namespace SLADataProviderInf.Units {
    /// <summary>
    /// Start-up holder for the SLA data provider contract unit.
    /// </summary>
    public sealed class SLADataProviderInf {
        static SLADataProviderInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLADataProviderInf {
    using System.Collections;

    /// <summary>
    /// Supplies the measurements of one result to the SLA rules: chart data per measurement or
    /// sub measurement, fixed values, the transaction names and the time bounds.
    /// </summary>
    public interface ISLADataProvider {
        void Init(object resultObj);
        object GetChartDataByMsr(string msrName, object filter, int trackingPeriodInSec);
        object GetChartDataForSubMsr(string msrName, object filter, int trackingPeriodInSec, string subMsr);
        double GetFixedValueByMsr(string msrName, object filter, object aggFunc);
        ArrayList GetTxList();
        int GetMaxAggregation();
        void GetTimeBounderies(object filter, ref int startTime, ref int endTime);
    }
}
