// The report tree of the Word report (unit RG_ReportTree), written from its callers
// (TMainForm.CreateWordReport, RG_Wizard, RG_Collector/RG_Transformer/RG_WordFormatter): it holds
// the report document (RG_XMLTree), the processing instructions ("lr" nodes whose InstId names an
// info provider) and the registry of the providers that insert and process them.
using System.Collections.Generic;
using RCW_ReportGeneratorLib;
using RG_Interfaces;

namespace RG_ReportTree
{
    public class TRG_ReportTree : IRG_ReportTree, IRG_ProcessingInst
    {
        internal RG_XMLTree.IXMLReportType FDocRoot;
        internal Dictionary<string, IRG_InstProcessor> FProcessors = new Dictionary<string, IRG_InstProcessor>();
        internal TInitProgressCb FInitProgressCb;
        internal TUpdateProgressCb FUpdateProgressCb;

        /// <summary>0 when the template loads, 1 when it is missing or not a report.</summary>
        public int LoadReport(string FileName)
        {
            if (!System.IO.File.Exists(FileName)) return 1;
            try
            {
                FDocRoot = RG_XMLTree.Units.RG_XMLTree.LoadReport(FileName);
            }
            catch (System.Exception)
            {
                return 1;
            }
            return FDocRoot == null ? 1 : 0;
        }

        public void SaveToFile(string FileName)
        {
            FDocRoot.GetOwnerDocument().SaveToFile(FileName);
        }

        public RG_XMLTree.IXMLReportType GetDocRoot() { return FDocRoot; }
        public void SetDocRoot(RG_XMLTree.IXMLReportType Root) { FDocRoot = Root; }
        public RG_XMLTree.IXMLSectionType GetBody() { return FDocRoot.Body; }
        public void SetInitProgressCb(TInitProgressCb Cb) { FInitProgressCb = Cb; }
        public void SetUpdateProgressCb(TUpdateProgressCb Cb) { FUpdateProgressCb = Cb; }
        internal TInitProgressCb InitProgressCb { get { return FInitProgressCb; } }
        internal TUpdateProgressCb UpdateProgressCb { get { return FUpdateProgressCb; } }

        public Borland.Vcl.IDOMNodeList selectNodes(string XPath, object Context)
        {
            System.Xml.XmlNode From = Context is Borland.Vcl.IXMLNode ? ((Borland.Vcl.IXMLNode)Context).GetDOMNode().XmlNode : FDocRoot.GetDOMNode().XmlNode;
            return new Borland.Vcl.TDOMNodeList(From.SelectNodes(XPath));
        }

        public Borland.Vcl.IDOMNodeList selectNodesById(string Id)
        {
            return selectNodes(".//*[@id=\"" + Id + "\"]", null);
        }

        public void RegisterInstProcessor(string Name, IRG_InstProcessor Processor)
        {
            FProcessors[Name] = Processor;
        }

        public IRG_InstProcessor GetInstProcessor(string Name)
        {
            IRG_InstProcessor Result;
            return FProcessors.TryGetValue(Name, out Result) ? Result : null;
        }

        /// <summary>The provider registered under Name puts its instruction under Parent; an
        /// instruction no provider is registered for (cross-result reports) is left out.</summary>
        public void InsertInstDispatch(string Name, object Parent, IRG_InstData Data)
        {
            IRG_InstProcessor Processor = GetInstProcessor(Name);
            if (Processor != null) Processor.InsertInst(Parent, Data);
        }

        /// <summary>The "lr" processing instructions of the document, in document order.</summary>
        internal List<Borland.Vcl.IXMLNode> GetInstructions()
        {
            List<Borland.Vcl.IXMLNode> Result = new List<Borland.Vcl.IXMLNode>();
            Collect(FDocRoot, Result);
            return Result;
        }

        static void Collect(Borland.Vcl.IXMLNode Node, List<Borland.Vcl.IXMLNode> Result)
        {
            Borland.Vcl.IXMLNodeList Children = Node.GetChildNodes();
            for (int i = 0; i < Children.GetCount(); i++)
            {
                Borland.Vcl.IXMLNode Child = Children.get_Nodes(i);
                if (Child.GetNodeType() == Borland.Vcl.TNodeType.ntProcessingInstr)
                {
                    if (Child.GetNodeName() == "lr") Result.Add(Child);
                }
                else if (Child.GetNodeType() == Borland.Vcl.TNodeType.ntElement)
                    Collect(Child, Result);
            }
        }

        /// <summary>The InstId written into an instruction (comma text "InstId=X",...).</summary>
        internal static string GetInstId(Borland.Vcl.IXMLNode Inst)
        {
            Borland.Vcl.TStringList Values = new Borland.Vcl.TStringList();
            Values.CommaText = System.Convert.ToString(Inst.GetNodeValue());
            return Values.get_Values("InstId");
        }
    }
}
