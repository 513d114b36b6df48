// The transformer of the Word report (unit RG_Transformer), written from its caller
// (TMainForm.CreateWordReport): once the providers have filled the tree, the processing
// instructions are taken out, leaving the document the formatter writes.
namespace RG_Transformer
{
    public class TRG_Transformer : RG_Interfaces.IRG_Transformer
    {
        internal RG_ReportTree.TRG_ReportTree FReportTree;

        public TRG_Transformer(RG_Interfaces.IRG_ReportTree ReportTree)
        {
            FReportTree = (RG_ReportTree.TRG_ReportTree)ReportTree;
        }

        public void Execute()
        {
            foreach (Borland.Vcl.IXMLNode Inst in FReportTree.GetInstructions())
            {
                System.Xml.XmlNode N = Inst.GetDOMNode().XmlNode;
                if (N.ParentNode != null) N.ParentNode.RemoveChild(N);
            }
        }
    }
}
