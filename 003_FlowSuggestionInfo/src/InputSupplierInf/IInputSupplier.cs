using Borland.Delphi;

namespace InputSupplierInf {
    [TUnitNameAttribute("InputSupplierInf")]
    public interface IInputSupplier : LraProgress.IExposesProgress {
        /// <summary>
        /// Progress of building inputs can be reported through the inherited IExposesProgress
        /// contract.
        /// </summary>
        FlowAnalysisInputs.TFlowAnalysisInputs SupplyFlowInputs();
        filterdata.TLra_FilterData ActiveFilter { get; set; }
        /// <summary>
        /// True while the supplier still needs its time ranges and transactions chart.
        /// </summary>
        bool FreshForm { get; }
        TimeRangeSuggestions.TTimeRangeSuggestions[] TimeRanges { get; set; }
        LraChart.TLra_Chart TransactionsChart { get; set; }
        System.Drawing.Image ChartSnapshot { get; }
        FlowLegendItems.TFlowLegendItems ChartLegend { get; }
    }
}
