using System;
using System.Collections;

using SLACalculatorsInf;
using SLARulesInf;
using SLAConfigurationInf;
using SLAAggregationContainerInf;

namespace SLACalculators {
    public partial class SLARuleCalculator {
        public SLARuleCalculator() : base() {
            // Every calculator starts in STATE_INITIAL, with no limit exceeded and no transactions
            // seen yet.
            state = STATE_INITIAL;
            FExceedinLimit = false;
            FPrevLimit = false;
            FNoTransactions = true;

            FLateTime = 0;

            // DateTime.MinValue is earlier than any real timestamp.
            FPrevTime = DateTime.MinValue;

            FUsers = new ArrayList();

            FExcludedContainers = new ArrayList();
            nExcludedContainers = 0;
        }
    }

    public class SLASimpleRuleCalculator : SLARuleCalculator, ISLARuleCalculator {
        public SLASimpleRuleCalculator() : base() {
        }
    }

    public partial class SLAPercentileRuleCalculator: SLARuleCalculator, ISLARuleCalculator {
        public SLAPercentileRuleCalculator()
        {
            // The implicit base() call runs first and sets the shared state.
            tmpResultsPerUsers = null;
        }

    }

    public partial class SLALoadRuleCalculator : SLARuleCalculator {
        public SLALoadRuleCalculator() : base() {
            // The shared fields are already set by the base constructor.
            FCurrentUsers = 0;
        }
    }

    public class SLASimpleLoadRuleCalculator : SLALoadRuleCalculator, ISLARuleCalculator {
    }

    public class SLAComplexLoadRuleCalculator : SLALoadRuleCalculator, ISLARuleCalculator {
    }

}
