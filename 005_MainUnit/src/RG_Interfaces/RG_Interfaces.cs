// Contracts of the report generator (unit RG_Interfaces), written from their callers: the report
// tree (TRG_ReportTree), its processing-instruction registry, the collector, the transformer and
// the formatter that CreateWordReport drives.
using RCW_ReportGeneratorLib;

namespace RG_Interfaces
{
    /// <summary>
    /// TRG_Collector calls this once before its loop, with an empty Text, the instruction count as
    /// Max and EnableCancel true. It is skipped when Silent or when no callback is set.
    /// </summary>
    public delegate void TInitProgressCb(string Caption, string Text, int Max, bool EnableCancel);
    /// <summary>
    /// Called after each instruction with a count starting at 1, so the last call has Current equal
    /// to the Max given at init.
    /// </summary>
    public delegate void TUpdateProgressCb(int Current, Borland.Vcl.IXMLNode Node);

    public interface IRG_ProcessingInst
    {
        /// <summary>
        /// TRG_Collector passes each instruction to the processor it finds under the instruction's
        /// id and skips any for which none is found.
        /// </summary>
        void RegisterInstProcessor(string Name, IRG_InstProcessor Processor);
        void InsertInstDispatch(string Name, object Parent, IRG_InstData Data);
        IRG_InstProcessor GetInstProcessor(string Name);
    }

    public interface IRG_ReportTree
    {
        int LoadReport(string FileName);
        void SaveToFile(string FileName);
        RG_XMLTree.IXMLReportType GetDocRoot();
        void SetDocRoot(RG_XMLTree.IXMLReportType Root);
        RG_XMLTree.IXMLSectionType GetBody();
        void SetInitProgressCb(TInitProgressCb Cb);
        void SetUpdateProgressCb(TUpdateProgressCb Cb);
        Borland.Vcl.IDOMNodeList selectNodes(string XPath, object Context);
        Borland.Vcl.IDOMNodeList selectNodesById(string Id);
    }

    public interface IRG_Collector
    {
        /// <summary>
        /// In TRG_Collector, Silent suppresses only the progress callbacks; every instruction is
        /// still processed.
        /// </summary>
        void Execute(bool Silent);
    }

    public interface IRG_Transformer
    {
        void Execute();
    }

    public interface IRG_Formatter
    {
        void SetRunVisible(bool Visible);
        void SetDisplayAlerts(bool Display);
        void SetIntrusionContinue(bool Continue);
        IRG_ReportTree GetReportTree();
        void Execute();
    }
}
