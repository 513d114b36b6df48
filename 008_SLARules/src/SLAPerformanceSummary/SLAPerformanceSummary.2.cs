using System.Collections;
using SLAPerformanceSummaryInf;
using SLAConsts;
using SLARulesInf;

using SLADataProviderInf;
using SLADataLayer;
using LogLevel = SLALogger.Logger.LogLevel;
using SLALogger;

namespace SLAPerformanceSummary{
    public class TProblematicTimeFrame : IProblematicTimeFrame {
    } // of class TProblematicTimeFrame

    public partial class TTxSLADataRecord : ITxSLADataRecord {

        /// <summary>
        /// Both lists start empty; the comparer reads FSummaryTimeFrames.Count, so it must not be
        /// null.
        /// </summary>
        public TTxSLADataRecord(string txName) {
            this.FTxName = txName;
            this.FSummaryTimeFrames = new ArrayList();
            this.FProblematicTimeFrames = new ArrayList();

        } // of constructor   

    }// of class TTxSLADataRecord

    public class TSLATxPerformanceContainer : ISLATxPerformanceContainer
    {
    }// of class TSLATxPerformanceContainer

    /// <summary>
    /// Sorts records ascending by the average in their first summary time frame; records with
    /// NO_DATA_AVAIL sort after those with data.
    /// </summary>
    public class TSLATxComparer : System.Collections.IComparer
    {
        public int Compare(object a,  object b)
        {
            SLAConsts.TSLAFraction avgResponseTime1;
            SLAConsts.TSLAFraction avgResponseTime2;

            ITxSLADataRecord txSLADataRecord1 = null;
            ITxSLADataRecord txSLADataRecord2 = null;

            Tcalculator_rsp_info_rec rsp_inf;

            // Arguments that are not ITxSLADataRecord leave their record null, and then the pair
            // compares equal.
            if(a is ITxSLADataRecord)
                txSLADataRecord1 = (ITxSLADataRecord) a;

            if(b is ITxSLADataRecord)
                txSLADataRecord2 = (ITxSLADataRecord) b;

            if((null != txSLADataRecord1 ) && (null != txSLADataRecord2)) {

                // The names cross: avgResponseTime1 comes from b and avgResponseTime2 from a.
                if(txSLADataRecord2.FSummaryTimeFrames.Count > 0)
                {
                    rsp_inf = (Tcalculator_rsp_info_rec)(txSLADataRecord2.FSummaryTimeFrames[0]);
                    avgResponseTime1 = rsp_inf.asuResult;
                }
                else
                {
                    avgResponseTime1 = new SLAConsts.TSLAFraction();
                    avgResponseTime1.create();
                }

                if (txSLADataRecord1.FSummaryTimeFrames.Count > 0)
                {
                    rsp_inf = (Tcalculator_rsp_info_rec)(txSLADataRecord1.FSummaryTimeFrames[0]);
                    avgResponseTime2 = rsp_inf.asuResult;
                }
                else
                {
                    avgResponseTime2 = new SLAConsts.TSLAFraction();
                    avgResponseTime2.create();
                };

                // When only one side has data, that side sorts first; two sides without data
                // compare equal.
                if(avgResponseTime1.FNumerator != ResultsFromIISConsts.NO_DATA_AVAIL)
                {
                    if (avgResponseTime2.FNumerator != ResultsFromIISConsts.NO_DATA_AVAIL)
                    {
                        // Cross-multiplying avoids division and gives a minus b; with a = 3/2 and
                        // b = 5/4 this is 3*4 - 5*2 = 2, so a sorts after b, given positive
                        // denominators.
                        return
                             avgResponseTime2.FNumerator * avgResponseTime1.FDenominator -
                             avgResponseTime1.FNumerator * avgResponseTime2.FDenominator;

                    } else {
                        return 1;
                    }
                } else {
                    if (avgResponseTime2.FNumerator != ResultsFromIISConsts.NO_DATA_AVAIL)
                    {
                        return -1;
                    } else {
                        return 0;
                    }
                }
            }
            return 0;
        }
    }

}
