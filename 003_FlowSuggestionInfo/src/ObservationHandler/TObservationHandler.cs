/*
 * Turns a correlated combined chart into a list of observations, one for each measurement series,
 * each carrying its correlation with the base series. The chart's first series info holds the base
 * series, and every later series info is walked series by series. A running index maps each series
 * to its column in row 0 of the chart's correlation matrix. Names, dimensions and chart details
 * are copied from the series and its owning single-chart data, and series listed as having
 * insufficient data are flagged. A series that fails to convert is logged and skipped without
 * stopping the rest.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;

namespace ObservationHandler
{
	/// <summary>
	/// A helper class that can extract observations from any given combined chart.
	/// This is a part of TFlowCorrelator that is pulled out to be unit testable 
	/// and for parallelization.
	/// </summary>
	[TUnitName("ObservationHandler")]
	public class TObservationHandler
	{
		internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		internal FlowAnalysisInputs.TFlowAnalysisInputs m_Inputs;

		public TObservationHandler()
		{
			// Logger for the "Analysis" category, used only to record series that could not be
			// turned into observations.
			m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}

		public FlowObservations.TObservations ExtractObservations(LraChart.TLra_Chart CombinedChart, TStringList InsufficientDataLines)
		{
			Preconditions.TPreconditions.AssertValidFlowAnalysisInputs(Inputs, "Inputs must be assigned and have a selected transaction.");
			FlowObservations.TObservations result = new FlowObservations.TObservations();

			LraChartData.TLra_ChartData ChartData = CombinedChart.GetChartDataObject();
			StatisticClasses.TLra_CorrRate[][] CorrMat = ChartData.CorrMat;
			// Starts at 1 because column 0 of the correlation matrix is the base series itself:
			// with one later series info holding two series, the observations read CorrMat[0][1]
			// and CorrMat[0][2].
			int ObservationIdx = 1; // & RowIdx

			for (int i = 1; i < ChartData.SeriesInfoArray.Length; ++i)
			{
				LraSeries.TLra_SeriesInfo seriesInfo = ChartData[i];
				LraChartData.TLra_SingleChartData ChartDataObject;

				// An overlay keeps one single-chart data object for each series info, so index i
				// picks the one that owns these series; a plain chart uses itself.
				if (ChartData is LraChartData.TLra_OverlayData)
				{
					var overlayData = (LraChartData.TLra_OverlayData)ChartData;
					ChartDataObject = overlayData.DataObjects[i] as LraChartData.TLra_SingleChartData;
				}
				else
				{
					ChartDataObject = ChartData as LraChartData.TLra_SingleChartData;
				}

				for (int j = 0; j < ChartData.SeriesInfoArray[i].GetSeriesCount(); ++j)
				{
					try
					{
						LraSeries.TLra_Series series = seriesInfo.GetSeries(j);
						FlowObservation.TObservation obs = new FlowObservation.TObservation();
						obs.BaseDimensionName = Convert.ToString(ChartData.SeriesInfoArray[0].GetDimension(0));
						obs.BaseDimensionValue = Convert.ToString(ChartData.SeriesInfoArray[0].GetSeries(0).DimVals[0]);

						obs.SeriesTitle = seriesInfo.GetMeasurementTitle(series, -1);

						var dimensionNames = new string[seriesInfo.GetDimensionListCount()];
						for (int k = 0; k < seriesInfo.GetDimensionListCount(); ++k)
						{
							dimensionNames[k] = seriesInfo.GetDimension(k);
						}
						obs.DimensionNames = dimensionNames;

						var dimensionValues = new object[series.DimVals.Length];
						for (int k = 0; k < series.DimVals.Length; ++k)
						{
							dimensionValues[k] = series.DimVals[k];
						}
						obs.DimensionValues = dimensionValues;

						// The observation is still added when its title is on the
						// insufficient-data list, only marked as such.
						if (InsufficientDataLines.IndexOf(obs.SeriesTitle) > -1)
						{
							obs.Insufficient = true;
						}

						obs.CorrRate = CorrMat[0][ObservationIdx].r;

						obs.ChartTemplate = ChartDataObject.GetTemplateFileName;
						obs.ChartTitle = ChartDataObject.ChartTitle;
						obs.ChartGroup = ObservationHandler.Units.ObservationHandler.ChartTemplateTree.GetChartGroupByTemplateName(obs.ChartTemplate);
						obs.PerformanceClass = ChartDataObject.GetPerformanceClass;
						obs.PerformanceClassName = PerformanceClass.TPerformanceClassHelper.GetUIName(obs.PerformanceClass);
						obs.PerformanceClassName = obs.ChartGroup;

						result.Add(obs);
					}
					catch (System.Exception e)
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TObservationHandler.ExtractObservations: Cannot add observation, see exception.", e);
					}

					// Advanced even when the series failed, so later series stay aligned with
					// their matrix columns.
					ObservationIdx++;
				}
			}

			return result;
		}

		[Browsable(false)]
		public FlowAnalysisInputs.TFlowAnalysisInputs Inputs
		{
			get
			{
				FlowAnalysisInputs.TFlowAnalysisInputs result = m_Inputs;
				return result;
			}

			set
			{
				m_Inputs = value;
			}
		}
	}
}
