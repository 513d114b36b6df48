using System.Collections;
using SLAPerformanceSummaryInf;
using SLARulesInf;

using SLADataProviderInf;

namespace SLAPerformanceSummary{
    public partial class TProblematicTimeFrame : IProblematicTimeFrame {
    } // of class TProblematicTimeFrame

    public partial class TTxSLADataRecord : ITxSLADataRecord {

    }// of class TTxSLADataRecord

    public partial class TSLATxPerformanceContainer : ISLATxPerformanceContainer
    {
    }// of class TSLATxPerformanceContainer

    public partial class TSLATxComparer : System.Collections.IComparer
    {
    }

}
