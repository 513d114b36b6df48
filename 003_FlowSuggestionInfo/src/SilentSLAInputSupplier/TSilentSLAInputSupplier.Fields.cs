namespace SilentSLAInputSupplier
{
	/// <summary>
	/// The fields of TSilentSLAInputSupplier (the state its properties and methods read and write).
	/// </summary>
	public partial class TSilentSLAInputSupplier
	{
		internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		internal filterdata.TLra_FilterData m_ActiveFilter;
		internal TimeRangeSuggestions.TTimeRangeSuggestions[] m_TimeRanges;
		internal LraChart.TLra_Chart m_TransactionsChart;
		internal System.Drawing.Image m_ChartSnapshot;
		internal FlowLegendItems.TFlowLegendItems m_ChartLegend;
		internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
	}
}
