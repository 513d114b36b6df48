namespace SLAResultsHTMLFormatterInf.Units {
    /// <summary>
    /// Start-up holder for the SLA results formatter contract unit.
    /// </summary>
    public sealed class SLAResultsHTMLFormatterInf {
        static SLAResultsHTMLFormatterInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLAResultsHTMLFormatterInf {
    /// <summary>
    /// Report form of the SLA results: the HTML page (SLAResults.xsl) or the Word report part
    /// (SLAResultsWordReport.xsl).
    /// </summary>
    public enum TSLAResultsFormatType {
        TSLAResultsFormatType_XML,
        TSLAResultsFormatType_Word
    }
}
