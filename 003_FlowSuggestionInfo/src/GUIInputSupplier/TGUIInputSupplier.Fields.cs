namespace GUIInputSupplier
{
	/// <summary>
	/// The fields of TGUIInputSupplier (the state its properties and methods read and write).
	/// </summary>
	public partial class TGUIInputSupplier
	{
		internal FlowForm.TFlowForm m_FlowForm;
		internal filterdata.TLra_FilterData m_ActiveFilter;
		internal TimeRangeSuggestions.TTimeRangeSuggestions[] m_TimeRanges;
		internal string m_SelectedTransaction;
		internal LraChart.TLra_Chart m_TransactionsChart;
		internal System.Drawing.Image m_ChartSnapshot;
		internal FlowLegendItems.TFlowLegendItems m_ChartLegend;
		internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
		internal int m_ProgressRangeMin;
		internal int m_ProgressRangeMax;
	}
}
