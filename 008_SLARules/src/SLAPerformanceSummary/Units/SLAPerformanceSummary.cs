namespace SLAPerformanceSummary.Units {
    /// <summary>
    /// Start-up holder for the SLAPerformanceSummary unit.
    /// </summary>
    public sealed class SLAPerformanceSummary {
        static SLAPerformanceSummary() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}
