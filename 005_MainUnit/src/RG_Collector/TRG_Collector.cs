// The collector of the Word report (unit RG_Collector), written from its caller
// (TMainForm.CreateWordReport): each processing instruction of the report tree is handed to the
// info provider registered under its InstId, which fills the section it stands in.
namespace RG_Collector
{
    public class TRG_Collector : RG_Interfaces.IRG_Collector
    {
        internal RG_ReportTree.TRG_ReportTree FReportTree;

        public TRG_Collector(RG_Interfaces.IRG_ReportTree ReportTree)
        {
            FReportTree = (RG_ReportTree.TRG_ReportTree)ReportTree;
        }

        public void Execute(bool Silent)
        {
            System.Collections.Generic.List<Borland.Vcl.IXMLNode> Insts = FReportTree.GetInstructions();
            if (!Silent && FReportTree.InitProgressCb != null)
                FReportTree.InitProgressCb(Borland.Delphi.Units.System.LoadResString(typeof(RG_Constants.Units.RG_Constants), "RG_Constants:rgProgressCaption"), "", Insts.Count, true);
            for (int i = 0; i < Insts.Count; i++)
            {
                RCW_ReportGeneratorLib.IRG_InstProcessor Processor = FReportTree.GetInstProcessor(RG_ReportTree.TRG_ReportTree.GetInstId(Insts[i]));
                if (Processor != null) Processor.ProcessInst(Insts[i]);
                if (!Silent && FReportTree.UpdateProgressCb != null)
                    FReportTree.UpdateProgressCb(i + 1, Insts[i]);
            }
        }
    }
}
