using Borland.Vcl;

namespace TaskPaneDataSupplierInterface
{
    /// <summary>What the task pane asks of the graph it drives (the dynamic graph): its settings,
    /// series, dimension values and time limits, and the changes it applies to it.</summary>
    public interface ITaskPaneDataSupplier
    {
        void GetCurSettings(ref string sMainTemplateName, ref LRTypes.TGroupedStateRec GroupedStateRec);
        void GetAllGraphSeries(ref TStringList SeriesVals);
        void GetTimeLimits(ref double nMinTime, ref double nMaxTime, ref double nFromTime, ref double nToTime);
        void GetAllDimValsFromCurGraphFilter(string sDimName, ref TStringList DimVals);
        void GetAllDimVals(string sDimName, ref TStringList DimVals);
        void GetAllDimValsByDimFilter(string sDimName, string sFilter, ref TStringList DimVals);
        void ApplyTemplateChange(string sTemplateName, string sSeriesName);
        void ApplyFilters(TStringList Filters, double nFromTime, double nToTime, bool bAutoTimeRangeGranularity);
        void ApplySeriesFilterGroupBy(string sSeriesName, string sGroupByDimName);
        void UnGroupBy();
        bool CanUndo();
        bool CanRedo();
        void GoUndo();
        void GoRedo();
        void GoHome();
        void GoHelp();
    }
}

namespace TaskPaneDataSupplierInterface.Units
{
    [Borland.Delphi.TUnitName("TaskPaneDataSupplierInterface")]
    public sealed class TaskPaneDataSupplierInterface
    {
    }
}
