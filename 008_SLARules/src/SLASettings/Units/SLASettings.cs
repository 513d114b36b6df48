namespace SLASettings.Units {
    /// <summary>
    /// Start-up holder for the SLA settings unit.
    /// </summary>
    public sealed class SLASettings {
        static SLASettings() {
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}

namespace SLASettings {
    /// <summary>
    /// The user's SLA settings, kept by the main form in the [SLASettings] section of the
    /// application ini: whether SLA is evaluated, and whether the rules editor opens on its
    /// welcome page.
    /// </summary>
    public class TSLASettings {
        internal bool m_IsEnabled;
        internal bool m_ShowWelcomePage;

        public bool IsEnabled {
            get { return m_IsEnabled; }
            set { m_IsEnabled = value; }
        }

        public bool ShowWelcomePage {
            get { return m_ShowWelcomePage; }
            set { m_ShowWelcomePage = value; }
        }
    }
}
