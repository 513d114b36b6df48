using System.Collections;
using SLAAggregationEngineInf;
using SLAConsts;
using SLARulesInf;

namespace SLAAggregationEngine {
    public partial class TSLAAggregationEngine : ISLAAggregationEngine {



        public TSLAAggregationEngine(ArrayList rulesInfoCollection)
        {
            // Stores the caller's list by reference; later changes to it show here.
            this.rulesInfoCollection = rulesInfoCollection;
        } // of constructor

    } // of class TSLAAggregationEngine
}
