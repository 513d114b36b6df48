/*
 * Runs the four flow analyses as worker threads and reports their progress through one
 * ProgressUpdated event. RunAsync validates Inputs, creates all four workers with the same Inputs
 * and creates a fresh Findings object. For each analysis it then either subscribes a handler and
 * resumes the worker or, when the setting is off, reports 100 percent at once and frees that
 * worker. Each handler copies its worker's latest result into Findings before forwarding the
 * progress, so Findings holds partial results while work runs. CancelAsyncAndWait stops the
 * workers still referenced and blocks until each one finishes.
 */
namespace FlowFindingsControllerAsync
{
    using System.ComponentModel;

    using System;
    using Borland.Delphi;
    using Borland.Vcl.Units;

    using ErrorsHandler;
    using AlertsHandler;
    using FlowAnalysisInputs;
    using FlowCorrelator;
    using FlowFindings;
    using FlowConstantsU = FlowConstants.Units.FlowConstants;
    using LraConstantsU = LraConstants.Units.LraConstants;
    using PreconditionsU = Preconditions;
    using AUTErrorsSupplier;
    using FlowSettings;
    using SessionMgr.Units;

    ///<summary> TFlowFindingsControllerAsync encapsulates the computation of the following
    ///Flow findings: Observations, Errors, Alerts and AUTErrors.
    ///</summary>
    public class TFlowFindingsControllerAsync : LraProgress.IExposesProgress, IDisposable
    {
        #region Constructors
        #endregion

        #region Fields
        /// <summary>
        /// Worker fields are null until RunAsync and are reset to null for any analysis that is
        /// switched off, which is what lets CancelAsyncAndWait skip them.
        /// </summary>
        internal TFlowCorrelator m_FlowCorrelator = null;
        internal TErrorsHandler m_ErrorsHandler = null;
        internal TAlertsHandler m_AlertsHandler = null;
        internal TAUTErrorsSupplier m_AUTErrorsSupplier = null;
        internal TFlowAnalysisInputs m_Inputs = null;
        /// <summary>
        /// Replaced by a new object on each RunAsync; the handlers write into it, so it must exist
        /// before any worker is resumed.
        /// </summary>
        internal TFlowFindings m_Findings = null;
        /// <summary>
        /// Backing delegate for the ProgressUpdated event; null while nobody is subscribed.
        /// </summary>
        internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated = null;
        #endregion

        #region Attributes
        #endregion

        #region Methods
        /// <summary>
        /// Subscribes before resuming so that updates the worker raises right after it starts are
        /// not missed.
        /// </summary>
        internal void ComputeObservations()
        {
            m_FlowCorrelator.ProgressUpdated += HandleFlowCorrelatorProgressUpdated;
            //Start the async analysis
            m_FlowCorrelator.Resume();
        }

        internal void ComputeErrors()
        {
            m_ErrorsHandler.ProgressUpdated += HandleErrorsHandlerProgressUpdated;
            m_ErrorsHandler.Resume();
        }

        internal void ComputeAlerts()
        {
            m_AlertsHandler.ProgressUpdated += HandleAlertsHandlerProgressUpdated;
            m_AlertsHandler.Resume();
        }

        internal void ComputeAUTErrors()
        {
            m_AUTErrorsSupplier.ProgressUpdated += HandleAUTErrorsSupplierProgressUpdated;
            m_AUTErrorsSupplier.Resume();
        }

        /// <summary>
        /// Copies the correlator's current Observations on every update, not only the last one,
        /// then forwards the progress with the correlator as Data so a listener can tell which
        /// analysis it came from.
        /// </summary>
        internal void HandleFlowCorrelatorProgressUpdated(object Sender, LraProgress.ProgressUpdatedEventArgs E)
        {
            m_Findings.Observations = m_FlowCorrelator.Observations;
            OnProgressUpdated(E.Progress, E.Message, m_FlowCorrelator);
        }

        internal void HandleErrorsHandlerProgressUpdated(object Sender, LraProgress.ProgressUpdatedEventArgs E)
        {
            m_Findings.Errors = m_ErrorsHandler.ScenarioSummaryErrors;
            OnProgressUpdated(E.Progress, E.Message, m_ErrorsHandler);
        }

        internal void HandleAlertsHandlerProgressUpdated(object Sender, LraProgress.ProgressUpdatedEventArgs E)
        {
            m_Findings.Alerts = m_AlertsHandler.ScenarioSummaryErrors;
            OnProgressUpdated(E.Progress, E.Message, m_AlertsHandler);
        }

        /// <summary>
        /// Like the other handlers, overwrites the AUTErrors section with the supplier's current
        /// result on every update.
        /// </summary>
        internal void HandleAUTErrorsSupplierProgressUpdated(object Sender, LraProgress.ProgressUpdatedEventArgs E)
        {
            m_Findings.AUTErrors = m_AUTErrorsSupplier.AUTSummaryErrors;
            OnProgressUpdated(E.Progress, E.Message, m_AUTErrorsSupplier);
        }

        /// <summary>
        /// This method creates the 4 worker threads and initialize their inputs.
        /// </summary>
        internal void InitWorkerThreads()
        {
            // All four workers are built whether or not their analysis is enabled; RunAsync frees
            // the unused ones afterwards.
            m_FlowCorrelator = new TFlowCorrelator(true);
            m_FlowCorrelator.Inputs = Inputs;

            m_ErrorsHandler = new TErrorsHandler(true);
            m_ErrorsHandler.Inputs = Inputs;

            m_AlertsHandler = new TAlertsHandler(true);
            m_AlertsHandler.Inputs = Inputs;

            m_AUTErrorsSupplier = new TAUTErrorsSupplier(true);
            m_AUTErrorsSupplier.Inputs = Inputs;
        }

        protected internal void OnProgressUpdated(int Progress, string Message, object Data)
        {
            OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message, Data));
        }

        /// <summary>
        /// Raises the event only when at least one subscriber is attached; with none, the progress
        /// is dropped.
        /// </summary>
        protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
        {
            if (m_ProgressUpdated != null)
            {
                m_ProgressUpdated(this, E);
            }
        }
        #endregion
        #region Constructors
        #endregion

        #region Fields
        protected internal bool Disposed_;
        #endregion

        #region Attributes
        #endregion

        #region Methods
        public TFlowFindingsControllerAsync() {}

        /// <summary>
        /// Only marks the instance as disposed; calling it again has no further effect.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns once the enabled workers have been resumed and does not wait for them. Progress
        /// for a skipped analysis is raised synchronously from inside this call, so a subscriber
        /// can see 100 percent for a disabled step while enabled workers are already running.
        /// </summary>
        public void RunAsync()
        {
            PreconditionsU.TPreconditions.AssertValidFlowAnalysisInputs(
                                                                        Inputs, 
                                                                        "Inputs must be assigned and have a selected transaction.");
 
            var lFlowSettings = SessionMgr.GSessionMgr.ResultMgr.FlowSettings;

            // The workers must exist before the skip branches below, which pass them as Data and
            // then free them.
            InitWorkerThreads();

            m_Findings = new TFlowFindings();

            if (lFlowSettings.AnalyzeCorrelations)
            {
                ComputeObservations();
            }
            else
            {
                // Reports the skipped analysis as complete with its worker as Data, then frees it;
                // FreeAndNil clears the local copy, and the cast back stores null in the field.
                OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(FlowConstantsU), "FlowConstants:FLOW_PROGRESS_DONE_GETTING_CORRELATIONS"), 
                                  m_FlowCorrelator);
                object lCorrelator = m_FlowCorrelator;
                SysUtils.FreeAndNil(ref lCorrelator);
                m_FlowCorrelator = lCorrelator as TFlowCorrelator;
            }
            
            if (lFlowSettings.AnalyzeErrors)
            {
                ComputeErrors();
            }
            else
            {                
                OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsU), "LraConstants:PROGRESS_DONE_GETTING_ERROR_DETAILS"), 
                                  m_ErrorsHandler);
                object lErrorsHandler = m_ErrorsHandler;
                SysUtils.FreeAndNil(ref lErrorsHandler);
                m_ErrorsHandler = lErrorsHandler as TErrorsHandler;
            }

            if (lFlowSettings.AnalyzeAlerts)
            {
                ComputeAlerts();
            }
            else
            {
                OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsU), "LraConstants:PROGRESS_DONE_GETTING_ERROR_DETAILS"),
                                  m_AlertsHandler);
                object lAlertsHandler = m_AlertsHandler;
                SysUtils.FreeAndNil(ref lAlertsHandler);
                m_AlertsHandler = lAlertsHandler as TAlertsHandler;
            }

            // AUT errors follow the AnalyzeErrors setting rather than a flag of their own.
            if (lFlowSettings.AnalyzeErrors)
            {
                ComputeAUTErrors();
            }
            else
            {
                OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(LraConstantsU), "LraConstants:PROGRESS_DONE_GETTING_AUT_ERROR_DETAILS"),
                                  m_AUTErrorsSupplier);
                object lAUTErrorsSupplier = m_AUTErrorsSupplier;
                SysUtils.FreeAndNil(ref lAUTErrorsSupplier);
                m_AUTErrorsSupplier = lAUTErrorsSupplier as TAUTErrorsSupplier;
            }
        }

        /// <summary>
        /// Cancels the workers one after another: each gets its cancellation flag and is waited on
        /// before the next, so the call returns only after every remaining worker has finished.
        /// Before RunAsync all fields are null and nothing happens.
        /// </summary>
        public void CancelAsyncAndWait()
        {
            if (m_FlowCorrelator != null)
            {
                m_FlowCorrelator.CancellationPending = true;
                m_FlowCorrelator.WaitFor();
            }

            if (m_ErrorsHandler != null)
            {
                m_ErrorsHandler.CancellationPending = true;
                m_ErrorsHandler.WaitFor();
            }

            if (m_AlertsHandler != null)
            {
                m_AlertsHandler.CancellationPending = true;
                m_AlertsHandler.WaitFor();
            }

            if (m_AUTErrorsSupplier != null)
            {
                m_AUTErrorsSupplier.CancellationPending = true;
                m_AUTErrorsSupplier.WaitFor();
            }
        }

        [Browsable(false)]
        public TFlowAnalysisInputs Inputs
        {
            get { return m_Inputs; }
            set { m_Inputs = value; }
        }

        /// <summary>
        /// Null until RunAsync first runs; during a run it holds the latest partial results copied
        /// in by the progress handlers.
        /// </summary>
        [Browsable(false)]
        public TFlowFindings Findings
        {
            get { return m_Findings; }
        }

        public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
        {
            // Combines and removes delegates by hand on the backing field, so OnProgressUpdated
            // always sees the current invocation list.
            add { m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler) Delegate.Combine(m_ProgressUpdated, value); }
            remove { m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler) Delegate.Remove(m_ProgressUpdated, value); }
        }

        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
        #endregion
    }
}
