namespace SLAEnginePersistencyInf.Units {
    /// <summary>
    /// Start-up holder for the SLA persistency contract unit.
    /// </summary>
    public sealed class SLAEnginePersistencyInf {
        static SLAEnginePersistencyInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLAEnginePersistencyInf {
    /// <summary>
    /// Saves and loads the supervisor state and the SLA results document, and formats the
    /// document as a report.
    /// </summary>
    public interface ISLAPersistencyHelper {
        void PersistSupervisor(SLASupervisorInf.TSLaSupervisorAbstract SLASup, string fileName);
        SLASupervisorInf.TSLaSupervisorAbstract DepersistSupervisor(string fileName);
        void PersistAndFormatSLAResultsDocument(object Document, string DocumentPrefix, SLAResultsHTMLFormatterInf.TSLAResultsFormatType SLAResultsFormatType);
        object DepersistSLAResultsDocument(string fileName);
    }
}
