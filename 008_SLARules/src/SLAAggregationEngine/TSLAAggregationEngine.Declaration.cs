using System.Collections;
using SLAAggregationEngineInf;
using SLARulesInf;

namespace SLAAggregationEngine {
    public partial class TSLAAggregationEngine : ISLAAggregationEngine {



    } // of class TSLAAggregationEngine
}
