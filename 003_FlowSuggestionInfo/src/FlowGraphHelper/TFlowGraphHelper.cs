/*
 * Adds stepped "expected SLA" line series for the transactions plotted on a chart view's main
 * chart, colours and shows or hides its series, builds matching legend entries and attaches a
 * draggable colour band. Each method works on the series list of `ChartView.GetMainChart()`.
 * Series on the left axis are transaction series, and any other series is the additional
 * measurement. An SLA series is linked to its transaction only by its title, which is the
 * transaction name plus " - " plus the SLA postfix. `PrepareLegendForChart` and
 * `SelectTransactionInChart` rely on that suffix, so they find SLA series only after
 * `AddExpectedSLASeriesToChart` has created them.
 */
using System;
using Borland.Delphi;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Borland.Vcl;
using SLARules;
using TeeTools;
using Series;
using Chart;
using TeEngine;
using TeeProcs;
using FlowConstants;
using SLARulesInf;
using MainUnitInf;
using LraResult;
using FlowFormattingHelper;
using Analysis.Logger;
using FlowException;
using FlowLegendItem;
using FlowLegendItems;
using Services = Analysis.Services;
using LRView;
using LraChartForm;

namespace FlowGraphHelper
{
	[TUnitName("FlowGraphHelper")]
	public class TFlowGraphHelper : Object
	{
		/// <summary>
		/// Builds an unattached step series of expected SLA values for one transaction, taken from
		/// the first result object only. The range arguments are in seconds, but the X values it
		/// stores are in days.
		/// </summary>
		internal TLineSeries GetNewSLASeriesForTransaction (string TransactionName, int MinTimeRange, 
            int MaxTimeRange)
		{
			TLineSeries result = default(TLineSeries);
			//function GetNewSLASeriesForTransaction
			
			TLineSeries FlowSLASeries = default(TLineSeries);
			TimeRangeRecord TimeRangeRecordItem = default(TimeRangeRecord);
			LraResult.TLra_Result Result = default(LraResult.TLra_Result);
			System.Collections.IList SLATimeRangesList = null;
			FlowSLASeries = new TLineSeries(null);
			// Stairs mode holds each expected value flat until the next period starts, instead of
			// drawing a slope between periods.
			FlowSLASeries.Stairs = true;
			// This title format is matched exactly by `SelectTransactionInChart` and by suffix in
			// `PrepareLegendForChart`.
			FlowSLASeries.Title = TransactionName + " - " +
			                      FlowConstants.Units.FlowConstants.FLOW_EXPECTED_SLA_TITLE_POSTFIX;
			FlowSLASeries.LinePen.Width = 1;
			
			TLra_ChartForm.InitializeSeriesPointer(FlowSLASeries.Pointer);
			FlowSLASeries.Pointer.Size = 1;
			FlowSLASeries.Pointer.Visible = true;
			FlowSLASeries.Color = TFlowFormattingHelper.SLASeriesColor;
			
			Result = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj();
			
			SLATimeRangesList = Result.SLASupervisor.GetSLATimeRangesDataByTx(TransactionName);
			
			foreach (TimeRangeRecord TimeRangeRecordItemLoopVar in 
                SLATimeRangesList)
			{
				TimeRangeRecordItem = TimeRangeRecordItemLoopVar;
				// Only periods touching the visible range are plotted. For example, with a range
				// of [3600, 7200], a period of [0, 3600] is kept because the endpoints touch,
				// while [0, 3599] is dropped.
				if (LinesIntersect(TimeRangeRecordItem.PeriodStartInSec, TimeRangeRecordItem.PeriodEndInSec, 
                    MinTimeRange, MaxTimeRange))
				{
					// Periods with no data add no point, so the previous step simply extends
					// across them.
					if (TimeRangeRecordItem.Status != TRulesStatusEnum.rsNoData)
					{
						// Seconds are converted to days to match the bottom axis. For example, a
						// period starting at 43200 s is plotted at X = 0.5.
						FlowSLASeries.AddXY((TimeRangeRecordItem.PeriodStartInSec/86400.0), 
                            TimeRangeRecordItem.ExpectedValue, "", TeEngine.Units.TeEngine.clTeeColor);
					}
				}
			}
			
			result = FlowSLASeries;
			return result;
		}
		
		/// <summary>
		/// Returns true when [L, R] overlaps [LL, RR], including when only the endpoints touch. The
		/// three tests cover a line straddling LL, a line lying inside the range and a line
		/// straddling RR. A line that covers the whole range passes the first test. For example,
		/// [10, 20] against [15, 30] passes the first test, while [0, 5] against [10, 20] fails all
		/// three.
		/// </summary>
		internal bool LinesIntersect (int L, int R, int LL, int RR)
		{
			bool result = false;
			//function LinesIntersect
			/*
			  [L, R] is the line being checked, delimited by L and R
			  [LL, RR] is the range of line being intersected with
			*/
			
			result = false;
			if (R >= LL && L <= LL)
				result = true;
			
			if (L >= LL && R <= RR)
				result = true;
			
			if (L <= RR && R >= RR)
				result = true;
			
			return result;
		}
		
		public TColorBandTool PrepareColorBandForChart (TLra_ChartView ChartView)
		{
			TColorBandTool result = null;
			Exception E = default(Exception);
			//function PrepareColorBandForChart
			
			TColorBandTool CursorTool = default(TColorBandTool);
			try {
				// Zoom is switched off before the band tool is added to the chart.
				ChartView.GetMainChart().Zoom.Allow = false;
				
				CursorTool = new TColorBandTool(ChartView);
				CursorTool.Color = (TColor)((int)(Borland.Vcl.Units.Windows.RGB(221, 221, 221)));
				
				// Both edges of the band can be dragged, and the thick coloured start and end
				// lines act as the grab handles.
				CursorTool.ResizeEnd = true;
				CursorTool.ResizeStart = true;
				CursorTool.Axis = ChartView.GetMainChart().BottomAxis;
				CursorTool.StartLinePen.Width = 8;
				CursorTool.StartLinePen.Color = (TColor)((int)(Borland.Vcl.Units.Windows.RGB(102, 102, 102)));
				CursorTool.EndLinePen.Width = 8;
				CursorTool.EndLinePen.Color = (TColor)((int)(Borland.Vcl.Units.Windows.RGB(153, 153, 153)));
				ChartView.GetMainChart().Tools.Add(CursorTool);
				result = CursorTool;
				return result;
			} catch(Exception _E1) {
				System.Exception tempException = _E1;
				E = tempException;
				throw new TFlowException("TFlowForm.PrepareColorBandForChart: Exception raised, see inner exception for details", E);
			}
		}
		
		public void PrepareLegendForChart (TLra_ChartView ChartView)
		{
			Exception E = default(Exception);
			//function PrepareLegendForChart
			
			TeEngine.TChartSeries MainChartSeries = default(TeEngine.TChartSeries);
			TChartSeriesList SeriesList = default(TChartSeriesList);
			int ii = 0;
			Chart.TChart MainChart = default(Chart.TChart);
			try {
				MainChart = ChartView.GetMainChart();
				SeriesList = MainChart.SeriesList;
				for (ii = 0; ii <= SeriesList.Count - 1; ii++)
				{
					MainChartSeries = SeriesList[ii];
					// Colours here match those given to the legend items in
					// `CreateFlowLegendItems`, so the legend and the lines agree.
					if (object.Equals(MainChartSeries.GetVertAxis, MainChart.LeftAxis))
					{
						if (MainChartSeries.Title.EndsWith(FlowConstants.Units.FlowConstants.FLOW_EXPECTED_SLA_TITLE_POSTFIX))
							MainChartSeries.Color = TFlowFormattingHelper.SLASeriesColor;
						else
							MainChartSeries.Color = TFlowFormattingHelper.TransactionSeriesColor;
					}
					else
					{
						MainChartSeries.Color = TFlowFormattingHelper.AdditionalSeriesColor;
					}
				}
			} catch(Exception _E1) {
				System.Exception tempException = _E1;
				E = tempException;
				throw new TFlowException("TFlowForm.PrepareLegendForChart: Exception raised, see inner exception for details", E);
			}
		}
		
		public TFlowLegendItems CreateFlowLegendItems (string SelectedTransaction, string 
            AdditionalMeasurement)
		{
			TFlowLegendItems result = null;
			Exception E = default(Exception);
			TFlowLegendItem Item = default(TFlowLegendItem);
			try {
				// Always yields the transaction and SLA entries in that order. A third entry is
				// added only for a non-empty additional measurement.
				result = new TFlowLegendItems();
				
				Item = new TFlowLegendItem();
				Item.Name = SelectedTransaction;
				Item.ImageFileName = "legend1.png";
				Item.Color = TFlowFormattingHelper.TransactionSeriesColor;
				result.Add(Item);
				Item = new TFlowLegendItem();
				Item.Name = FlowConstants.Units.FlowConstants.FLOW_EXPECTED_SLA_TITLE_POSTFIX;
				Item.ImageFileName = "legend2.png";
				Item.Color = TFlowFormattingHelper.SLASeriesColor;
				result.Add(Item);
				if (!string.IsNullOrEmpty(AdditionalMeasurement))
				{
					Item = new TFlowLegendItem();
					Item.Name = AdditionalMeasurement;
					Item.ImageFileName = "legend3.png";
					Item.Color = TFlowFormattingHelper.AdditionalSeriesColor;
					result.Add(Item);
				}
				return result;
			} catch(Exception _E1) {
				System.Exception tempException = _E1;
				E = tempException;
				throw new TFlowException("TFlowForm.CreateFlowLegendItems: Exception raised, see inner exception for details", E);
			}
		}
		
		public void SelectTransactionInChart (string SelectedTransaction, TLra_ChartView ChartView)
		{
			TeEngine.TChartSeries MainChartSeries = default(TeEngine.TChartSeries);
			TChartSeriesList SeriesList = default(TChartSeriesList);
			int ii = 0;
			SeriesList = ChartView.GetMainChart().SeriesList;
			for (ii = 0; ii <= SeriesList.Count - 1; ii++)
			{
				MainChartSeries = SeriesList[ii];
				// Only left-axis series are toggled, so the additional measurement's series keeps
				// its current visibility.
				if (object.Equals(MainChartSeries.GetVertAxis, ChartView.GetMainChart().LeftAxis))
				{
					(MainChartSeries).Active = string.CompareOrdinal(MainChartSeries.Title, SelectedTransaction) == 0
					                           || string.CompareOrdinal(MainChartSeries.Title, SelectedTransaction + " - " + 
					                           FlowConstants.Units.FlowConstants.FLOW_EXPECTED_SLA_TITLE_POSTFIX) == 0;
				}
			}
		}
		
		public void AddExpectedSLASeriesToChart (TLra_ChartView ChartView)
		{
			TeEngine.TChartSeries MainChartSeries = default(TeEngine.TChartSeries);
			TLineSeries SLASeries = default(TLineSeries);
			TChartSeriesList SeriesList = default(TChartSeriesList);
			int ii = 0;
			int SeriesCount = 0;
			Chart.TChart MainChart = default(Chart.TChart);
			string SeriesTitle = "";
			double MinTimeRange = 0;
			double MaxTimeRange = 0;
			MainChart = ChartView.GetMainChart();
			// The bottom axis range comes back in days and is converted to whole seconds below.
			// For example, 0.5 days becomes 43200.
			MainChart.BottomAxis.CalcMinMax(ref MinTimeRange, ref MaxTimeRange);
			SeriesList = MainChart.SeriesList;
			// The count is read once, so series attached during the loop are not visited again and
			// get no SLA series of their own.
			SeriesCount = SeriesList.Count;
			for (ii = 0; ii <= SeriesCount - 1; ii++)
			{
				MainChartSeries = SeriesList[ii];
				if (object.Equals(MainChartSeries.GetVertAxis, ChartView.GetMainChart().LeftAxis))
				{
					SeriesTitle = MainChartSeries.Title;
					SLASeries = GetNewSLASeriesForTransaction(SeriesTitle, (int)System.Math.Round(MinTimeRange*86400),(int)(System.Math.Round(MaxTimeRange*86400)));
					// Setting `ParentChart` attaches the new SLA series to the chart. The series
					// is plotted for every left-axis series, whatever its title.
					SLASeries.ParentChart = MainChart;
				}
			}
		}
	}
}
