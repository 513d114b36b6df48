/*
 * Runs the SLA configuration form as a modal dialog and keeps its results after the form is gone.
 * The caller sets SLAConfigString, ShowWelcomePage and TxList, calls Invoke, then reads
 * DefinitionsChanged and SLAConfigString. While the dialog is open, the form's events copy changes
 * back into this object and, before the wizard starts, hand it the transaction names as one
 * comma-joined string.
 */
using System.Collections;
using System.ComponentModel;
using Borland.Vcl;
using PCLoggerFactory;
using SLAConfigNS;
using System.Windows.Forms;
using Borland.Delphi;

namespace SLARulesConfig
{
    public class TSLARulesConfigDlg
    {
        // Properties
        
        [Browsable(false)]
        public string SLAConfigString
        {
            get
            {
                return m_SLAConfigString;
            }
            set
            {
                m_SLAConfigString = value;
            }
        }

        [Browsable(false)]
        public bool DefinitionsChanged
        {
            get
            {
                return m_DefinitionsChanged;
            }
        }

        [Browsable(false)]
        public bool ShowWelcomePage
        {
            get
            {
                return m_ShowWelcomePage;
            }
            set
            {
                m_ShowWelcomePage = value;
            }
        }

        [Browsable(false)]
        public System.Collections.ArrayList TxList
        {
            get
            {
                return m_TxList;
            }
            set
            {
                m_TxList = value;
            }
        }

        /// <summary>
        /// Copies the form's current string and welcome flag back so they stay readable after
        /// Invoke frees the form; nothing in this class resets m_DefinitionsChanged, so it stays
        /// true across later Invoke calls.
        /// </summary>
        internal void SLAConfigurationChangedHandler()
        {
            m_DefinitionsChanged = true;
            m_SLAConfigString = m_SLAConfigForm.GetSLAConfiguration();
            m_ShowWelcomePage = m_SLAConfigForm.ShowWelcomePage;
        }

        /// <summary>
        /// Joins the names with a trailing comma, e.g. ["Login","Buy"] gives "Login,Buy,"; a
        /// non-string item becomes null and adds only ",". An empty list sends an empty string, and
        /// a null list sends nothing.
        /// </summary>
        internal void BeforeWizardActivationHandler()
        {
            System.Text.StringBuilder TargetList = new System.Text.StringBuilder();

            if (m_TxList != null)
            {
                foreach (object item in m_TxList)
                {
                    string txName = item as string;
                    TargetList.Append(txName + ",");
                }
                m_SLAConfigForm.SetTransactionNames(TargetList.ToString());
            }
        }

        /// <summary>
        /// A new form is built on each call, loaded with the current string and flag, and shown
        /// modally; the finally block frees it even if ShowDialog throws, so results are read
        /// through this class's properties, not the form.
        /// </summary>
        public void Invoke()
        {
            m_SLAConfigForm = new SLAConfigForm();
       
            try
            {
                m_SLAConfigForm.SetSLAConfiguration(m_SLAConfigString);
                m_SLAConfigForm.ShowWelcomePage = m_ShowWelcomePage;
                m_SLAConfigForm.SLAConfigurationChanged += new SLAConfigControl.SLAConfigurationChangedEventHandler(SLAConfigurationChangedHandler);
                m_SLAConfigForm.BeforeWizardActivation += new SLAConfigControl.BeforeWizardActivationEventHandler(BeforeWizardActivationHandler);
                m_SLAConfigForm.ShowDialog();
            }
            finally
            {
                TObjectHelper.Free(m_SLAConfigForm);
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public TSLARulesConfigDlg()
        {
            m_pLogger = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }

        internal string m_SLAConfigString;
        internal bool m_DefinitionsChanged;
        internal bool m_ShowWelcomePage;
        internal SLAConfigForm m_SLAConfigForm;
        internal ArrayList m_TxList;
        protected internal TPCLoggerSingleton m_pLogger;
    }
}
