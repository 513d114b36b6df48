/*
 * Declares a contract for producing charts. Some methods build a chart from flow analysis inputs,
 * from an active filter, or from inputs plus an observation. Others take an existing chart and
 * return one with more data layered on.
 */
using Borland.Delphi;

namespace ChartSupplierInf {
    [TUnitNameAttribute("ChartSupplierInf")]
    public interface IChartSupplier {
        LraChart.TLra_Chart GetChartWithTransaction(FlowAnalysisInputs.TFlowAnalysisInputs Inputs);
        LraChart.TLra_Chart GetChartWithTransactionsDefaultGranularity(filterdata.TLra_FilterData ActiveFilter);
        LraChart.TLra_Chart GetChartWithTransactionsSLAGranularity(filterdata.TLra_FilterData ActiveFilter);
        LraChart.TLra_Chart GetChartByObservation(FlowAnalysisInputs.TFlowAnalysisInputs Inputs, FlowObservation.TObservation Observation);
        /// <summary>
        /// Unlike the filter-based overlays below, this overlay is driven by flow analysis inputs
        /// and a string list of templates.
        /// </summary>
        LraChart.TLra_Chart GetOverlaidChart(LraChart.TLra_Chart BaseChart, FlowAnalysisInputs.TFlowAnalysisInputs Inputs, Borland.Vcl.TStringList TemplatesList);
        LraChart.TLra_Chart OverlayChartWithRunningVusers(LraChart.TLra_Chart Chart, filterdata.TLra_FilterData ActiveFilter);
        LraChart.TLra_Chart OverlayChartWithThroughput(LraChart.TLra_Chart Chart, filterdata.TLra_FilterData ActiveFilter);
        LraChart.TLra_Chart OverlayChartWithHitsPerSecond(LraChart.TLra_Chart Chart, filterdata.TLra_FilterData ActiveFilter);
        LraChart.TLra_Chart GetErrorsPerSecondChart(FlowAnalysisInputs.TFlowAnalysisInputs Inputs);
    }
}
