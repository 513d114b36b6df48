using System;
using System.ComponentModel;
using Borland.Delphi;
using FlowConstants;

namespace AUTErrorsSupplier
{
	/// <summary>
	/// Supplier of AUT errors with the standardized format.
	/// This class inherets from TFlowThread.
	/// It is defined as a thread by passing "true" to the constructor
	/// that will suspend the thread after creating it. This was done
	/// in order to be able to cancel the AUT error supplier thread
	/// if the process that creates it is canceled.
	/// </summary>
	[TUnitName("AUTErrorsSupplier")]
	public class TAUTErrorsSupplier : FlowThread.TFlowThread, LraProgress.IExposesProgress
	{
		internal FlowAnalysisInputs.TFlowAnalysisInputs m_Inputs;
		internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
		internal global::AUTSummaryErrors.TAUTSummaryErrors m_AUTSummaryErrors;
		internal bool m_CancellationPending;

		// format AUT summary errors of the supplied AUT summary errors list and error lists
		// we are changing only the time AUT error is displaying
		// format them so that they appear better
		internal void FormatAUTSummaryErrors()
		{
			FlowFormattingHelper.TFlowFormattingHelper flowFormattingHelper = new FlowFormattingHelper.TFlowFormattingHelper();
			foreach (AUTSummaryError.TAUTSummaryError autSummaryError in m_AUTSummaryErrors)
			{
				foreach (AUTError.TAUTError autError in autSummaryError.ErrorsList)
				{
					// Now we are working with the elapsed time of each error
					autError.FormattedTime = flowFormattingHelper.FormatDateTimeAsText((TDateTime)autError.ScenarioElapsedTime);
				}
			}
		}

		// sort the AUT summary errors list and also, sequently, the errors list
		internal void SortAUTSummaryErrors(string FirstTransaction)
		{
			m_AUTSummaryErrors.Sort();
			foreach (AUTSummaryError.TAUTSummaryError autSummaryError in m_AUTSummaryErrors)
			{
				autSummaryError.ErrorsList.Sort(FirstTransaction);
			}
		}

		protected override void Execute()
		{
			ComputeAUTErrors();
		}

		protected internal void OnProgressUpdated(int Progress, string Message)
		{
			OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
		}

		protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
		{
			// The null check is needed because an exception can leave no summary list to mark as
			// done.
			if (E.Progress == 100 && m_AUTSummaryErrors != null)
			{
				m_AUTSummaryErrors.DoneProcessing = true;
			}

			if (m_ProgressUpdated != null)
			{
				m_ProgressUpdated(this, E);
			}
		}

		public TAUTErrorsSupplier() : this(true)
		{
		}

		// important do not set the thread priority
		// The thread-pool manager sets the threads priority to normal.
		public TAUTErrorsSupplier(bool CreateSuspended) : base(CreateSuspended)
		{
			this.Handle.Name = "TAUTErrorsSupplier";
		}

		// compute AUT errors for a specified flow analysis inputs
		public global::AUTSummaryErrors.TAUTSummaryErrors ComputeAUTErrors()
		{
			Preconditions.TPreconditions.AssertValidFlowAnalysisInputs(Inputs, "Inputs must be assigned and have a selected transaction.");

			FlowSettings.TFlowSettings settings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings;
			AUTErrorFactory.TAUTErrorFactory errorFactory = null;
			// evaluate AUT errors
			LraChart.TLra_Chart ErrorsPerSecondChart = null;

			try
			{
				// These are reset first so the finally blocks never act on results from an earlier
				// call.
				errorFactory = null;
				m_AUTSummaryErrors = null;
				ErrorsPerSecondChart = null;

				try
				{
					try
					{
						m_AUTSummaryErrors = new global::AUTSummaryErrors.TAUTSummaryErrors();
						errorFactory = new AUTErrorFactory.TAUTErrorFactory();

						ChartSupplierInf.IChartSupplier chartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
						ErrorsPerSecondChart = chartSupplier.GetErrorsPerSecondChart(Inputs);

						LraChartData.TLra_ChartData ChartDataObject = ErrorsPerSecondChart.GetChartDataObject();
						var singleChartData = ChartDataObject as LraChartData.TLra_SingleChartData;
						TelraVia.TLra_RawData rawData = singleChartData.RawDataObj;
						LRTypes.TRangePair RangePair = Inputs.SelectedTimeRange;
						// Widens the range by half a second on each side and clamps at zero, e.g.
						// a range of 0..30 becomes 0..30.5.
						rawData.SetRawDataMinMax(Math.Max(RangePair.min - 0.5, 0.0), Math.Max(RangePair.max + 0.5, 0.0));

						// Compute absolute start time from scratch
						int absStartTime = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.getRealAbsStartTime();
						// The start of the selected range is added to the absolute start,
						// truncated to whole seconds, so times are counted from the range start.
						int absStartTimeWithOffset = absStartTime + (int)RangePair.min;
						TDateTime absStartTime2 = LraTime.Units.LraTime.GetTimeStructure(0.0, absStartTimeWithOffset, false);
						errorFactory.AbsStartTime = absStartTime2;

						errorFactory.FlowSettings = settings;

						// Use AUT errors factory to create AUT errors of the AUT errors chart
						m_AUTSummaryErrors = errorFactory.CreateAUTErrorsFromRawData(rawData.GetRawData(), singleChartData.GetDataNamesMap());
						SortAUTSummaryErrors(Inputs.SelectedTransaction);

						// format AUT summary errors list and error lists
						FormatAUTSummaryErrors();
					}
					catch (System.Exception e)
					{
						// A run with no raw data is not treated as a problem, so the empty result
						// is returned without a cause.
						if (e.Message != Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_RAW_DATA"))
						{
							m_AUTSummaryErrors.ProblemCause = Lra_Functions.Units.Lra_Functions.GetSerializableException(e);
						}
					}
				}
				finally
				{
					((LraChart.TLra_Document)ErrorsPerSecondChart)?.Free();
					errorFactory.Free();
				}
			}
			finally
			{
				// 100 is always reported so that listeners finish and DoneProcessing is set.
				OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:PROGRESS_DONE_GETTING_AUT_ERROR_DETAILS"));
			}

			return m_AUTSummaryErrors;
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

		[Browsable(false)]
		public global::AUTSummaryErrors.TAUTSummaryErrors AUTSummaryErrors
		{
			get
			{
				global::AUTSummaryErrors.TAUTSummaryErrors result = m_AUTSummaryErrors;
				return result;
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
