// Stand-in for the maker's SLA rules editor library (namespace SLAConfigNS: SLAConfigForm and its
// SLAConfigControl), which TSLARulesConfigDlg shows as a modal dialog. Written from that caller:
// it edits the rules XML as text, keeps the welcome-page choice, lists the session's transactions
// when its wizard is started, and reports a change when the user accepts the dialog.
using System;
using System.Windows.Forms;
using System.Xml;

namespace SLAConfigNS
{
    /// <summary>The rules editor: the rules XML, the welcome-page choice and the transaction list.</summary>
    public class SLAConfigControl : UserControl
    {
        public delegate void SLAConfigurationChangedEventHandler();
        public delegate void BeforeWizardActivationEventHandler();

        /// <summary>Raised when accepted rules or the welcome-page choice differ from what was loaded.</summary>
        public event SLAConfigurationChangedEventHandler SLAConfigurationChanged;
        /// <summary>Raised before the wizard opens, so the host can hand over the transaction names.</summary>
        public event BeforeWizardActivationEventHandler BeforeWizardActivation;

        internal TextBox FEditor = new TextBox();
        internal ListBox FTransactions = new ListBox();
        internal CheckBox FWelcome = new CheckBox();
        internal Button FWizard = new Button();
        string FLoaded = "";
        bool FLoadedWelcome;

        public SLAConfigControl()
        {
            FEditor.Multiline = true;
            FEditor.ScrollBars = ScrollBars.Both;
            FEditor.WordWrap = false;
            FEditor.Dock = DockStyle.Fill;
            FTransactions.Dock = DockStyle.Right;
            FTransactions.Width = 200;
            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 30;
            FWelcome.Text = "ShowWelcomePage";
            FWelcome.AutoSize = true;
            FWelcome.Dock = DockStyle.Left;
            FWizard.Text = "Wizard";
            FWizard.Dock = DockStyle.Right;
            FWizard.Click += delegate { ActivateWizard(); };
            bottom.Controls.Add(FWelcome);
            bottom.Controls.Add(FWizard);
            Controls.Add(FEditor);
            Controls.Add(FTransactions);
            Controls.Add(bottom);
        }

        public bool ShowWelcomePage
        {
            get { return FWelcome.Checked; }
            set { FWelcome.Checked = value; FLoadedWelcome = value; }
        }

        public void SetSLAConfiguration(string config)
        {
            FLoaded = config ?? "";
            FEditor.Text = FLoaded;
        }

        public string GetSLAConfiguration()
        {
            return FEditor.Text;
        }

        /// <summary>Names separated by commas (a trailing comma is allowed).</summary>
        public void SetTransactionNames(string names)
        {
            FTransactions.Items.Clear();
            foreach (string name in (names ?? "").Split(','))
                if (name.Length > 0)
                    FTransactions.Items.Add(name);
        }

        public void ActivateWizard()
        {
            if (BeforeWizardActivation != null)
                BeforeWizardActivation();
        }

        /// <summary>
        /// Accepts the edited rules: they must be well-formed XML. Raises SLAConfigurationChanged
        /// when the rules or the welcome-page choice changed. Returns false for malformed XML.
        /// </summary>
        public bool ApplyChanges()
        {
            string text = GetSLAConfiguration();
            if (text.Length > 0)
            {
                try
                {
                    new XmlDocument().LoadXml(text);
                }
                catch (XmlException e)
                {
                    MessageBox.Show(e.Message, "SLA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            bool changed = text != FLoaded || FWelcome.Checked != FLoadedWelcome;
            FLoaded = text;
            FLoadedWelcome = FWelcome.Checked;
            if (changed && SLAConfigurationChanged != null)
                SLAConfigurationChanged();
            return true;
        }
    }

    /// <summary>The modal dialog around SLAConfigControl, with OK and Cancel.</summary>
    public class SLAConfigForm : Form
    {
        internal SLAConfigControl FControl = new SLAConfigControl();

        public SLAConfigForm()
        {
            Text = "SLA";
            Width = 800;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button();
            ok.Text = "OK";
            ok.Click += delegate { if (FControl.ApplyChanges()) { DialogResult = DialogResult.OK; Close(); } };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 35;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            FControl.Dock = DockStyle.Fill;
            Controls.Add(FControl);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public SLAConfigControl ConfigControl
        {
            get { return FControl; }
        }

        public bool ShowWelcomePage
        {
            get { return FControl.ShowWelcomePage; }
            set { FControl.ShowWelcomePage = value; }
        }

        public event SLAConfigControl.SLAConfigurationChangedEventHandler SLAConfigurationChanged
        {
            add { FControl.SLAConfigurationChanged += value; }
            remove { FControl.SLAConfigurationChanged -= value; }
        }

        public event SLAConfigControl.BeforeWizardActivationEventHandler BeforeWizardActivation
        {
            add { FControl.BeforeWizardActivation += value; }
            remove { FControl.BeforeWizardActivation -= value; }
        }

        public void SetSLAConfiguration(string config)
        {
            FControl.SetSLAConfiguration(config);
        }

        public string GetSLAConfiguration()
        {
            return FControl.GetSLAConfiguration();
        }

        public void SetTransactionNames(string names)
        {
            FControl.SetTransactionNames(names);
        }
    }
}
