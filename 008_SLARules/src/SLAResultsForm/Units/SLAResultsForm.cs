namespace SLAResultsForm.Units {
    /// <summary>
    /// Start-up holder for the SLAResultsForm unit.
    /// </summary>
    public sealed class SLAResultsForm {
        static SLAResultsForm() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}
