/*
 * Runs one analysis of a selected transaction. It prepares an input supplier, creating one if none
 * was assigned, then gathers the analysis inputs, computes findings, builds a document, writes it
 * under a temp-directory prefix and shows it in a report form. Progress events from the
 * transaction handler and from the input supplier are fitted into the current min/max range and
 * raised again through this object's own ProgressUpdated event. The async variant shows the report
 * with empty findings first, then attaches an async findings controller to the report form.
 * Exceptions from either path are wrapped in a flow exception.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using PCLoggerFactory;
using InputSupplierInf;
using FlowAnalysisInputs;

namespace FlowClient
{
	public class TFlowClient : System.IDisposable, LraProgress.IExposesProgress
	{
		internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		internal LraChart.TLra_ChartTemplateTree m_ChartTemplateTree;
		internal FlowReportForm.TFlowReportForm m_FlowReportForm;
		internal InputSupplierInf.IInputSupplier m_InputSupplier;
		/// <summary>
		/// Bounds that HandleProgressUpdated fits incoming progress into. PrepareInputSupplier sets
		/// 0..50 and SupplyFlowInputs sets 60..100, each before subscribing, so the value in force
		/// depends on which step is raising events.
		/// </summary>
		internal int m_ProgressRangeMin;
		internal int m_ProgressRangeMax;
		internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
		/// <summary>
		/// Set by Dispose so that a second call does not free the chart template tree again.
		/// </summary>
		protected internal bool Disposed_;
		
		public TFlowClient()
		{
			this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			this.m_ChartTemplateTree = new LraChart.TLra_ChartTemplateTree();
		}
		
		/// <summary>
		/// Frees only the chart template tree. The report form and the input supplier are not
		/// released here.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.m_ChartTemplateTree.Free();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Returns true only when the array is non-null and non-empty and at least one entry has a
		/// non-empty Suggestions array. For example, entries with 0 and 2 suggestions give true,
		/// and a single entry with 0 suggestions gives false.
		/// </summary>
		internal bool ValidateTimeRanges(TimeRangeSuggestions.TTimeRangeSuggestions[] Suggestions)
		{
			bool Result = true;
			if (Suggestions == null)
			{
				Result = false;
			}
			if ((Suggestions != null? Suggestions.Length : 0) == 0)
			{
				Result = false;
			}
			bool HasSuggestions = false;
			System.Int32 FirstIndex = 0;
			// For a null or empty array LastIndex is -1, so the loop below is skipped and a null
			// array is never indexed.
			System.Int32 LastIndex = ((Suggestions != null? Suggestions.Length : 0) - 1);
			for (int i = FirstIndex; i <= LastIndex; i++)
			{
				StatisticClasses.TLra_SegSuggests[] Suggestions_i = Suggestions[i].Suggestions;
				if (((Suggestions_i != null? Suggestions_i.Length : 0) > 0))
				{
					HasSuggestions = true;
				}
			}
			if (HasSuggestions == false)
			{
				Result = false;
			}
			return Result;
		}
		
		/// <summary>
		/// Synchronous path: findings are computed before the report is shown.
		/// </summary>
		public void Analyze()
		{
			try
			{
				PrepareInputSupplier();
				FlowAnalysisInputs.TFlowAnalysisInputs FlowAnalysisInputs = SupplyFlowInputs();
				// A null result from the supplier ends the run quietly, with no document and no
				// report.
				if (FlowAnalysisInputs == null)
				{
					return;
				}
				FlowFindings.TFlowFindings Findings = GetFlowFindings(FlowAnalysisInputs);
				FlowDocument.TFlowDocument Document = CreateFlowDocument(FlowAnalysisInputs, Findings);
				// Prefix is the temp directory, a unique string from the selected transaction
				// name, and "F". The same value is passed to persisting and to display so that
				// both steps use one name.
				System.String DocumentPrefix = Lra_Functions.Units.Lra_Functions.GetTempDir() + Lra_Functions.Units.Lra_Functions.GenerateUniqString(Document.Inputs.SelectedTransaction) + "F";
				PersistAndFormatDocument(Document, DocumentPrefix);
				DisplayReport(Document, DocumentPrefix);
			}
			catch (Exception E)
			{
				// Every exception is wrapped with the original as the inner exception. This
				// includes the TFlowException from PrepareInputSupplier, which ends up nested
				// inside a second one.
				throw new FlowException.TFlowException("Error while analyzing transaction.", E);
			}
		}
		
		public void AnalyzeAsync()
		{
			try
			{
				PrepareInputSupplier();
				FlowAnalysisInputs.TFlowAnalysisInputs FlowAnalysisInputs = SupplyFlowInputs();
				if (FlowAnalysisInputs == null)
				{
					return;
				}
				// Empty, settings-driven collections stand in for the real findings so the report
				// can open before any analysis has run.
				FlowFindings.TFlowFindings Findings = GetDummyFlowFindings();
				FlowDocument.TFlowDocument Document = CreateFlowDocument(FlowAnalysisInputs, Findings);
				System.String DocumentPrefix = Lra_Functions.Units.Lra_Functions.GetTempDir() + Lra_Functions.Units.Lra_Functions.GenerateUniqString(Document.Inputs.SelectedTransaction) + "F";
				PersistAndFormatDocument(Document, DocumentPrefix);
				DisplayReport(Document, DocumentPrefix);
				// Must follow DisplayReport, because it writes to the FlowReportForm that
				// DisplayReport assigns.
				SetupAsyncReport(FlowAnalysisInputs);
			}
			catch (Exception E)
			{
				throw new FlowException.TFlowException("Error while analyzing transaction.", E);
			}
		}
		
		internal void DisplayReport(FlowDocument.TFlowDocument Document, System.String DocumentPrefix)
		{
			FindingsUIHandler.TFindingsUIHandler FindingsUIHandler = new FindingsUIHandler.TFindingsUIHandler();
			// Replaces FlowReportForm on each run; the previous form is not disposed here.
			this.FlowReportForm = FindingsUIHandler.GetFindingsAsTabsheet(Document, DocumentPrefix);
		}
		
		internal void PersistAndFormatDocument(FlowDocument.TFlowDocument Document, System.String DocumentPrefix)
		{
			FlowPersistency.TFlowPersistencyHelper PersistencyHelper = new FlowPersistency.TFlowPersistencyHelper();
			PersistencyHelper.PersistAndFormatDocument(Document, DocumentPrefix, FindingsHTMLFormatter.TFlowFormatType.Standard);
		}
		
		[Browsable(false)]
		public FlowReportForm.TFlowReportForm FlowReportForm
		{
			get { return m_FlowReportForm; }
			set { m_FlowReportForm = value; }
		}
		
		[Browsable(false)]
		public InputSupplierInf.IInputSupplier InputSupplier
		{
			get { return m_InputSupplier; }
			set { m_InputSupplier = value; }
		}
		
		internal void PrepareInputSupplier()
		{
			// A handler is always created: its ActiveFilter seeds a newly created supplier, and
			// its TimeRanges feed a fresh one.
			TrxHandler.TTrxHandler TrxHandler = new TrxHandler.TTrxHandler();
			if (InputSupplier == null)
			{
				InputSupplier = FlowFactories.TFlowFactories.CreateInputSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
				InputSupplier.ActiveFilter = TrxHandler.ActiveFilter;
			}
			// Time ranges and the transactions chart are fetched only when the supplier reports
			// FreshForm; otherwise the data it already holds is reused.
			if (InputSupplier.FreshForm)
			{
				m_ProgressRangeMin = 0;
				m_ProgressRangeMax = 50;
				// The subscription spans only the TimeRanges read, so only that work reports into
				// the 0..50 range.
				TrxHandler.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
				InputSupplier.TimeRanges = TrxHandler.TimeRanges;
				TrxHandler.ProgressUpdated -= new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
				ChartSupplierInf.IChartSupplier ChartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
				OnProgressUpdated(50, Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_PROGRESS_PREPARING_TRXS_CHART"));
				InputSupplier.TransactionsChart = ChartSupplier.GetChartWithTransactionsSLAGranularity(InputSupplier.ActiveFilter);
				// Runs after the chart is built; a failure here stops Analyze before any inputs
				// are supplied.
				if (ValidateTimeRanges(InputSupplier.TimeRanges) == false)
				{
					throw new FlowException.TFlowException("No transaction data found.");
				}
			}
		}
		
		internal FlowAnalysisInputs.TFlowAnalysisInputs SupplyFlowInputs()
		{
			m_ProgressRangeMin = 60;
			m_ProgressRangeMax = 100;
			// Subscribed only for the duration of the supply call, so supplier progress lands in
			// 60..100.
			InputSupplier.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
			FlowAnalysisInputs.TFlowAnalysisInputs FlowAnalysisInputs = InputSupplier.SupplyFlowInputs();
			InputSupplier.ProgressUpdated -= new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
			return FlowAnalysisInputs;
		}
		
		internal FlowFindings.TFlowFindings GetFlowFindings(FlowAnalysisInputs.TFlowAnalysisInputs FlowAnalysisInputs)
		{
			FlowFindingsController.TFlowFindingsController FindingController = new FlowFindingsController.TFlowFindingsController();
			FindingController.Inputs = FlowAnalysisInputs;
			FlowFindings.TFlowFindings Findings = FindingController.GetFindings();
			return Findings;
		}
		
		internal FlowDocument.TFlowDocument CreateFlowDocument(FlowAnalysisInputs.TFlowAnalysisInputs FlowAnalysisInputs, FlowFindings.TFlowFindings Findings)
		{
			FlowDocument.TFlowDocument Result = null;
			FlowFormattingHelper.TFlowFormattingHelper FormattingHelper = new FlowFormattingHelper.TFlowFormattingHelper();
			Result = new FlowDocument.TFlowDocument();
			Result.Inputs = FlowAnalysisInputs;
			Result.Findings = Findings;
			Result.ChartSnapshot = InputSupplier.ChartSnapshot;
			Result.ChartLegend = InputSupplier.ChartLegend;
			// The title is the transaction name plus the current time, as in "Login, " followed by
			// the formatted time.
			Result.ChartTitle = Result.Inputs.SelectedTransaction + ", " + FormattingHelper.FormatDateTimeAsText(Borland.Delphi.TDateTime.Now());
			return Result;
		}
		
		internal void HandleProgressUpdated(System.Object Sender, LraProgress.ProgressUpdatedEventArgs E)
		{
			// Maps the event's percentage into m_ProgressRangeMin..m_ProgressRangeMax, logs it,
			// and raises it again with the original message.
			int Progress = LraProgress.Units.LraProgress.FitPercentInRange(m_ProgressRangeMin, m_ProgressRangeMax, E.Progress);
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, ("TFlowClient.HandleProgressUpdated: Reporting progress: Progress: " + System.Convert.ToString(Progress)) + ", Message: " + E.Message, "", -1);
			OnProgressUpdated(Progress, E.Message);
		}
		
		#region ProgressUpdated Event
		/// <summary>
		/// Handlers are kept in m_ProgressUpdated through Delegate.Combine and Delegate.Remove.
		/// </summary>
		public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
		{
			add { m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler) System.Delegate.Combine(m_ProgressUpdated, value); }
			remove { m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler) System.Delegate.Remove(m_ProgressUpdated, value); }
		}
		
		protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
		{
			// Without subscribers the event is not raised.
			if ((System.Object) m_ProgressUpdated != null) m_ProgressUpdated(this, E);
		}
		
		protected internal void OnProgressUpdated(int Progress, System.String Message)
		{
			OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
		}
		#endregion
		
		internal void SetupAsyncReport(FlowAnalysisInputs.TFlowAnalysisInputs FlowAnalysisInputs)
		{
			FlowFindingsControllerAsync.TFlowFindingsControllerAsync FlowFindingsControllerAsync = new FlowFindingsControllerAsync.TFlowFindingsControllerAsync();
			FlowFindingsControllerAsync.Inputs = FlowAnalysisInputs;
			this.FlowReportForm.FlowFindingsControllerAsync = FlowFindingsControllerAsync;
		}
		
		/// <summary>
		/// Creates empty collections only for the analyses enabled in the session's flow settings.
		/// AnalyzeErrors controls both Errors and AUTErrors. Disabled collections stay as the new
		/// TFlowFindings leaves them.
		/// </summary>
		internal FlowFindings.TFlowFindings GetDummyFlowFindings()
		{
			FlowFindings.TFlowFindings Result = null;
			FlowSettings.TFlowSettings FlowSettings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings;
			Result = new FlowFindings.TFlowFindings();
			if (FlowSettings.AnalyzeCorrelations == true)
			{
				Result.Observations = new FlowObservations.TObservations();
			}
			if (FlowSettings.AnalyzeErrors == true)
			{
				Result.Errors = new ScenarioSummaryErrors.TScenarioSummaryErrors();
				Result.Errors.CollectionName = "Errors";
			}
			if (FlowSettings.AnalyzeAlerts == true)
			{
				Result.Alerts = new ScenarioSummaryErrors.TScenarioSummaryErrors();
				Result.Alerts.CollectionName = "Alerts";
			}
			if (FlowSettings.AnalyzeErrors == true)
			{
				Result.AUTErrors = new AUTSummaryErrors.TAUTSummaryErrors();
			}
			return Result;
		}
	}
}
