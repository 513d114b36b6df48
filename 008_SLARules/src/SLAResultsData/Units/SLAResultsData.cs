namespace SLAResultsData.Units {
    /// <summary>
    /// Start-up holder for the SLAResultsData unit.
    /// </summary>
    public sealed class SLAResultsData {
        static SLAResultsData() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}
