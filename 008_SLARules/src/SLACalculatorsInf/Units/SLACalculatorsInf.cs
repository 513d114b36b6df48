namespace SLACalculatorsInf.Units {
    /// <summary>
    /// Start-up holder for the SLA calculators contract unit.
    /// </summary>
    public sealed class SLACalculatorsInf {
        static SLACalculatorsInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLACalculatorsInf {
    /// <summary>How a series is read between its points when two series are lined up.</summary>
    public enum TFillValsMode {
        FV_INTERPOLATE,
        FV_STAIRS
    }

    /// <summary>
    /// Calculates one rule: definition and data are set, CalculateRule builds the result,
    /// GetResult hands it over and Clean drops the references.
    /// </summary>
    public interface ISLARuleCalculator {
        void SetRuleDef(SLARulesInf.ISLARuleDef ruleDef);
        void SetRuleData(SLARulesInf.ISLARuleData ruleData);
        void CalculateRule();
        SLARulesInf.ISLARuleResult GetResult();
        void Clean();
    }
}
