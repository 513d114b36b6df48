// The objects the properties panel (TDescForm) shows for the selected document, written from
// their caller (TDescForm.GetData): each shows the document's own values; the chart ones hand a
// request to change the granularity, the filter or the group-by back to the graph through their
// events (the graph opens its own dialog for it). No file held them (their library, the
// properties adapter layer, is the maker's).
using System.ComponentModel;
using LraChart;

namespace Desc
{
    public delegate void SingleParamEvent(object Sender);

    public class NoObjectSelected
    {
    }

    public class UknownObjectProperties
    {
    }

    /// <summary>Title, type and description of a document.</summary>
    public class DocumentProperties
    {
        protected readonly TLra_Document FDocument;
        public DocumentProperties(TLra_Document Document) { FDocument = Document; }
        [ReadOnly(true)] public string Title { get { return FDocument.ChartTitle; } }
        [ReadOnly(true)] public string Type { get { return FDocument.GetChartType().ToString(); } }
        [ReadOnly(true)] public string Description { get { return FDocument.GetDescription(); } }
    }

    public class SessionProperties : DocumentProperties
    {
        public SessionProperties(TLra_Document Document) : base(Document) { }
    }

    public class SLAReportProperties : DocumentProperties
    {
        public SLAReportProperties(TLra_Document Document) : base(Document) { }
    }

    public class ReportViewProperties : DocumentProperties
    {
        public ReportViewProperties(TLra_Document Document) : base(Document) { }
    }

    public class FlowGraphProperties : DocumentProperties
    {
        public event SingleParamEvent OnSetFlowSettings;
        public FlowGraphProperties(TLra_Document Document) : base(Document) { }
        /// <summary>Asks the flow report to change its thresholds.</summary>
        public void SetFlowSettings() { if (OnSetFlowSettings != null) OnSetFlowSettings(this); }
    }

    public class SummaryChartProperties : DocumentProperties
    {
        public delegate void SingleParamEvent(object Sender);
        public event SingleParamEvent OnSetFilter;
        readonly string FName;
        public SummaryChartProperties(TLra_Document Document, string Name) : base(Document) { FName = Name; }
        [ReadOnly(true)] public string Name { get { return FName; } }
        [ReadOnly(true)] public string Percentile { get { return ((LraSummaryData.TLra_SummaryData)FDocument).GetPercentileString().ToString(); } }
        /// <summary>Asks the summary to open its filter.</summary>
        public void SetFilter() { if (OnSetFilter != null) OnSetFilter(this); }
    }

    /// <summary>A graph: its filter and group-by, which it asks its graph to change.</summary>
    public class SingleChartNoGranularityProperties : DocumentProperties
    {
        public delegate void TripleParamEvent(object Sender, object FocusedChart, LraChartForm.TFilterGroupBy FilterOrGroupBy);
        public event TripleParamEvent OnSetFilter;
        public event TripleParamEvent OnSetGroupBy;
        public SingleChartNoGranularityProperties(TLra_Document Document) : base(Document) { }
        protected LraChartData.TLra_SingleChartData Data { get { return FDocument.GetChartDataObject() as LraChartData.TLra_SingleChartData; } }
        [ReadOnly(true)] public string Filter { get { return Data == null ? "" : Data.GetFilterAsString(); } }
        [ReadOnly(true)] public string GroupBy { get { return Data == null ? "" : Data.GetGroupByAsString(); } }
        public void SetFilter() { if (OnSetFilter != null) OnSetFilter(this, null, LraChartForm.TFilterGroupBy.FilterSet); }
        public void SetGroupBy() { if (OnSetGroupBy != null) OnSetGroupBy(this, null, LraChartForm.TFilterGroupBy.GroupBySet); }
    }

    public class SingleChartProperties : SingleChartNoGranularityProperties
    {
        public new delegate void SingleParamEvent(object Sender);
        public event SingleParamEvent OnSetGranularity;
        public SingleChartProperties(TLra_Document Document) : base(Document) { }
        [ReadOnly(true)] public string Granularity { get { return FDocument.GetChartDataObject().GetGranularityString(); } }
        public void SetGranularity() { if (OnSetGranularity != null) OnSetGranularity(this); }
    }

    public class MultiChartProperties : DocumentProperties
    {
        public delegate void SingleParamEvent(object Sender);
        public delegate void TripleParamEvent(object Sender, object FocusedChart, LraChartForm.TFilterGroupBy FilterOrGroupBy);
        public event SingleParamEvent OnSetGranularity;
        public event TripleParamEvent OnSetFilter;
        public event TripleParamEvent OnSetGroupBy;
        public MultiChartProperties(TLra_Document Document) : base(Document) { }
        [ReadOnly(true)] public string Granularity { get { return FDocument.GetChartDataObject().GetGranularityString(); } }
        public void SetGranularity() { if (OnSetGranularity != null) OnSetGranularity(this); }
        public void SetFilter() { if (OnSetFilter != null) OnSetFilter(this, null, LraChartForm.TFilterGroupBy.FilterSet); }
        public void SetGroupBy() { if (OnSetGroupBy != null) OnSetGroupBy(this, null, LraChartForm.TFilterGroupBy.GroupBySet); }
    }
}
