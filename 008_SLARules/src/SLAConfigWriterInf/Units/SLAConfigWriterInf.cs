namespace SLAConfigWriterInf.Units {
    /// <summary>
    /// Start-up holder for the SLA configuration writer contract unit.
    /// </summary>
    public sealed class SLAConfigWriterInf {
        static SLAConfigWriterInf() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLAConfigWriterInf {
    /// <summary>Writes the session's transactions into a rules file.</summary>
    public interface ISLAConfigWriter {
        void SetDataProvider(SLADataProviderInf.ISLADataProvider dataProvider);
        void InjectSessionTransactions(string fileName);
    }
}
