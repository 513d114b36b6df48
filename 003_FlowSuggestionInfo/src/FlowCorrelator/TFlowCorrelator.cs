using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;

namespace FlowCorrelator
{
	[TUnitName("FlowCorrelator")]
	public class TFlowCorrelator : FlowThread.TFlowThread, LraProgress.IExposesProgress
	{
		internal FlowAnalysisInputs.TFlowAnalysisInputs m_Inputs;
		internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
		internal FlowObservations.TObservations m_Observations;
		internal bool m_CancellationPending;

		// Cause a Chart to further create a subchart with trx results (and
		// TFlowSeriesInfo)
		internal LraChart.TLra_Chart GetChartWithTransaction()
		{
			ChartSupplierInf.IChartSupplier chartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
			LraChart.TLra_Chart result = chartSupplier.GetChartWithTransaction(Inputs);
			return result;
		}

		// A wrapper that will call AddMoreMeasurements num charts / N times,
		// where N is maximum number of measurements per combined chart.
		// In each call, spawn StartCorrelation
		// Extract observations from each correlation
		// Aggregate observations
		internal void ComputeObservationsInParts(LraChart.TLra_Chart BaseChart, TStringList Templates)
		{
			ObservationHandler.TObservationHandler Handler = new ObservationHandler.TObservationHandler();
			Handler.Inputs = this.Inputs;

			int MeasurementsPerLine = 1;
			// Ceiling makes a last, shorter round hold the leftover templates, e.g. 7 templates at
			// 3 per round give 3 rounds.
			int Lines = (int)global::System.Math.Ceiling((double)Templates.Count / MeasurementsPerLine);

			for (int i = 0; i < Lines; ++i)
			{
				// Progress is reported before the cancel check, so a cancelled run still shows the
				// point it stopped at.
				OnProgressUpdated(System.Convert.ToInt32(i * 100.0 / Lines), Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_PROGRESS_GETTING_CORRELATIONS"));

				// Cancellation is polled once per round only; a round that has started runs to the
				// end.
				if (CancellationPending)
				{
					break;
				}

				var NextTemplates = new TStringList();

				for (int j = 0; j < MeasurementsPerLine; ++j)
				{
					int nextTemplateIndex = i * MeasurementsPerLine + j;
					// reached end of the list for non-divisible numbers ofcharts
					if (Templates.Count == nextTemplateIndex)
						break;
					NextTemplates.Add(Templates[nextTemplateIndex]);
				}

				LraChart.TLra_Chart CombinedChart = AddMoreMeasurements(BaseChart, NextTemplates);
				// Points are filled in before correlating, so every series has the same evenly
				// spaced X values as the base.
				FillInPoints(CombinedChart);
				TStringList insufficientDataLines = StartCorrelation(CombinedChart);
				FlowObservations.TObservations partialObservations =
					Handler.ExtractObservations(CombinedChart, insufficientDataLines);
				Observations.AddRange(partialObservations);
				// The list is sorted again after every round, so partial results read during the
				// run are already ranked.
				Observations.Sort();
			}

			OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_PROGRESS_DONE_GETTING_CORRELATIONS"));
		}

		// take a base chart => enlarge it with more measurements
		internal LraChart.TLra_Chart AddMoreMeasurements(LraChart.TLra_Chart TrxsChart, TStringList TemplatesList)
		{
			ChartSupplierInf.IChartSupplier chartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
			LraChart.TLra_Chart combinedChart = chartSupplier.GetOverlaidChart(TrxsChart, Inputs, TemplatesList);

			LRTypes.TDisplayOptions displayOptions = new LRTypes.TDisplayOptions();
			// A single Y axis setting is used to rebuild the series info, so every series ends up
			// selected.
			displayOptions.DisplayType = LRTypes.TDisplayType.dtSingleYAxis;
			// In order for all series to be selected
			var overlayData = combinedChart.GetChartDataObject() as LraChartData.TLra_OverlayData;

			if (overlayData != null)
			{
				overlayData.GetSeriesInfoArray(displayOptions);
			}
			else
			{
				combinedChart.GetChartDataObject().UpdateSeriesInfo(displayOptions);
			}

			return combinedChart;
		}

		// Gather the names of the reports for which we do not have enough data
		internal TStringList StartCorrelation(LraChart.TLra_Chart CombinedChart)
		{
			LraChartData.TLra_ChartData ChartData = CombinedChart.GetChartDataObject();
			// Standardizes the series before correlating, so that series on different scales can
			// be compared.
			ChartData.Standardize();
			TStringList insufficientDataLines = new TStringList();

			// Makes lots of calculations and returns the corr mat
			StatisticClasses.TLra_CorrRate[][] CorrMat = ChartData.GoCorrelateAndGetCorrMat(ref insufficientDataLines);
			// The matrix is stored at position 0, and ExtractObservations reads it back from the
			// chart data.
			ChartData.InsertCorrMatData(CorrMat, 0);
			return insufficientDataLines;
		}

		// in-place function
		// The call to the GO FftEvaluate possibly reduces the number of actual points
		// so that the Y points in all the series number is the same as the base series
		// these X points are erased as well. Here we normalize them again.
		// They all start from the first point of the base series X and up to some 
		// bounds, but include all the points in between. Equal intervals are created
		// between the X values of points in the X Axis.
		internal void FillInPoints(LraChart.TLra_Chart CombinedChart)
		{
			LraChartData.TLra_ChartData ChartData = CombinedChart.GetChartDataObject();
			float Granularity = 0; // seconds
			// Granularity is given in seconds.
			ChartData.GetGranularity(ref Granularity);
			for (int i = 0; i < ChartData.SeriesInfoArray.Length; ++i)
			{
				var seriesInfo = ChartData[i];
				for (int j = 0; j < seriesInfo.GetSeriesCount(); ++j)
				{
					LraSeries.TLra_Series series = seriesInfo.GetSeries(j);
					LraSeries.TLra_Series normalizedSeries = new LraSeries.TLra_Series();
					ValuesPreProcess.TLra_ValuesPreProcess valuesPreProcess = new ValuesPreProcess.TLra_ValuesPreProcess();

					// Assumes every series has at least one point; an empty series would fail on
					// this index.
					double Min = series.XValues[0];
					double Max = series.XValues[series.Count - 1];
					// Fill_In_Points expects step size in days.
					// Creates a new normalized series containing the point inside Series with
					// intervals as described above
					valuesPreProcess.FillValues(series, normalizedSeries, Min, Max, Granularity / (60.0 * 60 * 24), StatisticClasses.TLra_FillValuesKind.FILL_AT_FRONT);

					// Creates a new normalized list
					// erasing all the points including attribute values
					series.AssignValues(normalizedSeries);
				}
			}
		}

		protected override void Execute()
		{
			ComputeObservations();
		}

		protected internal void OnProgressUpdated(int Progress, string Message)
		{
			OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
		}

		/// <summary>
		/// Reaching 100 marks the observations as done, so consumers know no more will be added.
		/// </summary>
		protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
		{
			if (E.Progress == 100)
			{
				Observations.DoneProcessing = true;
			}

			if (m_ProgressUpdated != null)
			{
				m_ProgressUpdated(this, E);
			}
		}

		public TFlowCorrelator() : this(true)
		{
		}

		// important do not set the thread priority
		// The thread-pool manager sets the threads priority to normal.
		public TFlowCorrelator(bool CreateSuspended) : base(CreateSuspended)
		{
			this.Handle.Name = "TFlowCorrelator";
		}

		/// <summary>
		/// This method is the powerhouse behind the flow correlator.
		/// </summary>
		public FlowObservations.TObservations ComputeObservations()
		{
			// The precondition is checked before the try, so invalid inputs throw to the caller
			// and do not send the final progress event.
			Preconditions.TPreconditions.AssertValidFlowAnalysisInputs(Inputs, "Inputs must be assigned and have a selected transaction.");

			try
			{
				LraChart.TLra_Chart BaseChart = this.GetChartWithTransaction();

				// New Observations
				// we will store the results in a list
				m_Observations = new FlowObservations.TObservations();

				try
				{
					// With no data an exception is thrown and caught below, so the cause is stored
					// on the observations rather than passed on to the caller.
					if (BaseChart.GetChartDataObject().NoData)
					{
						throw new FlowException.TFlowException(Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_NO_DATA_AND_OBSERVATIONS"));
					}

					TStringList Templates = Lra_Functions.Units.Lra_Functions.EnumerableToStringList(Lra_Functions.Units.Lra_Functions.StringListToEnumerable(Inputs.RelevantFlowSettings.ChartsToCorrelate));

					// Evaluation, minimal correlation and normalize values
					ComputeObservationsInParts(BaseChart, Templates);
				}
				catch (System.Exception e)
				{
					// Failures are kept as a serializable exception on the result, not rethrown,
					// so the thread ends normally.
					this.Observations.ProblemCause = Lra_Functions.Units.Lra_Functions.GetSerializableException(e);
				}
			}
			finally
			{
				// The final 100 is always sent, even after an error or cancellation, so the done
				// flag is set and listeners are released.
				OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_PROGRESS_DONE_GETTING_CORRELATIONS"));
			}

			return this.Observations;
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

		public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
		{
			add
			{
				m_ProgressUpdated += value;
			}

			remove
			{
				m_ProgressUpdated -= value;
			}
		}

		[Browsable(false)]
		public FlowObservations.TObservations Observations
		{
			get
			{
				FlowObservations.TObservations result = m_Observations;
				return result;
			}
		}

		[Browsable(false)]
		public bool CancellationPending
		{
			get
			{
				bool result = m_CancellationPending;
				return result;
			}

			set
			{
				m_CancellationPending = value;
			}
		}
	}
}
