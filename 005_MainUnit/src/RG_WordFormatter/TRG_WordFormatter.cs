// The Word formatter (unit RG_WordFormatter), written from its callers (TMainForm.CreateWordReport,
// TMainForm.RGIntrusionMessage): it hands the finished report tree to the report library's
// report manager, which writes the document FullName.
namespace RG_WordFormatter
{
    public class TRG_WordFormatter : RG_Interfaces.IRG_Formatter
    {
        internal RCW_ReportGeneratorLib.IRG_Preferences FPreferences;
        internal RG_Interfaces.IRG_ReportTree FReportTree;
        internal string FFullName;
        internal bool FRunVisible, FDisplayAlerts, FIntrusionContinue = true;

        public TRG_WordFormatter(System.ComponentModel.Component AOwner, RCW_ReportGeneratorLib.IRG_Preferences Preferences, RG_Interfaces.IRG_ReportTree ReportTree, string FullName, int Handle)
        {
            FPreferences = Preferences;
            FReportTree = ReportTree;
            FFullName = FullName;
        }

        public void SetRunVisible(bool Visible) { FRunVisible = Visible; }
        public void SetDisplayAlerts(bool Display) { FDisplayAlerts = Display; }
        public void SetIntrusionContinue(bool Continue) { FIntrusionContinue = Continue; }
        public RG_Interfaces.IRG_ReportTree GetReportTree() { return FReportTree; }

        public void Execute()
        {
            if (!FIntrusionContinue) return;
            RCW_ReportGeneratorLib.report_manager.WriteDocument(FReportTree.GetDocRoot().GetDOMNode().XmlNode, FFullName, FPreferences);
        }
    }
}
