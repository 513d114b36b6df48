/*
 * Declares the rule calculator hierarchy: simple and percentile calculators derive directly from
 * SLARuleCalculator, while simple and complex load calculators share SLALoadRuleCalculator, which
 * does not itself implement ISLARuleCalculator; only its two subclasses do.
 */
using System;
using System.Collections;

using SLACalculatorsInf;
using SLARulesInf;

namespace SLACalculators {
    public partial class SLARuleCalculator {
    }

    public partial class SLASimpleRuleCalculator : SLARuleCalculator, ISLARuleCalculator {
        public SLASimpleRuleCalculator() : base() {
        }
    }

    public partial class SLAPercentileRuleCalculator: SLARuleCalculator, ISLARuleCalculator {
        /// <summary>
        /// Omits the explicit base() call, but C# still runs the parameterless base constructor
        /// first.
        /// </summary>
        public SLAPercentileRuleCalculator()
        {
        }

    }

    public partial class SLALoadRuleCalculator : SLARuleCalculator {
        public SLALoadRuleCalculator() : base() {
        }
    }

    public partial class SLASimpleLoadRuleCalculator : SLALoadRuleCalculator, ISLARuleCalculator {
    }

    public partial class SLAComplexLoadRuleCalculator : SLALoadRuleCalculator, ISLARuleCalculator {
    }

}
