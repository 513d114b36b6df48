/*
 * Computes flow findings synchronously. GetFindings checks the inputs and reads the session's flow
 * settings. For each enabled kind of finding it builds a fresh helper, gives it the same Inputs
 * and stores the helper's result in a new TFlowFindings. Sections run in a fixed order:
 * observations, errors, alerts, then AUT errors, and the AUT errors section is gated by the same
 * AnalyzeErrors flag as errors. Inputs must be assigned before GetFindings is called.
 */
namespace FlowFindingsController
{
    using FlowAnalysisInputs;
    using ScenarioSummaryErrors;
    using FlowObservations;
    using AUTSummaryErrors;
    using FlowFindings;
    using PreconditionsU = Preconditions;
    using ErrorsHandler;
    using AlertsHandler;
    using FlowSettings;
    using SessionMgr.Units;
    using FlowCorrelator;
    using AUTErrorsSupplier;

    public class TFlowFindingsController
    {
        internal TFlowAnalysisInputs m_Inputs;
        /// <summary>
        /// Builds a new TErrorsHandler on each call, so no helper state carries over between calls;
        /// the result is whatever that handler computes from the current Inputs.
        /// </summary>
        internal TScenarioSummaryErrors ComputeErrors()
        {
            var lController = new TErrorsHandler();
            lController.Inputs = Inputs;
            var lResult = lController.ComputeErrors();

            return lResult;
        }

        internal TScenarioSummaryErrors ComputeAlerts()
        {
            var lController = new TAlertsHandler();
            lController.Inputs = Inputs;
            var lResult = lController.ComputeAlerts();

            return lResult;
        }

        internal TObservations ComputeObservations()
        {
            var lCorrelator = new TFlowCorrelator();
            lCorrelator.Inputs = Inputs;
            var lResult = lCorrelator.ComputeObservations();

            return lResult;
        }

        internal TAUTSummaryErrors ComputeAUTErrors()
        {
            var lController = new TAUTErrorsSupplier();
            lController.Inputs = Inputs;
            var lResult = lController.ComputeAUTErrors();

            return lResult;
        }

        /// <summary>
        /// Fails at the precondition check, before any work, when Inputs is missing or has no
        /// selected transaction; sections whose setting is off keep whatever value a new
        /// TFlowFindings gives them.
        /// </summary>
        public TFlowFindings GetFindings()
        {
            PreconditionsU.TPreconditions.AssertValidFlowAnalysisInputs(
                                                                        Inputs, 
                                                                        "Inputs must be assigned and have a selected transaction.");

            var lFlowSettings = SessionMgr.GSessionMgr.ResultMgr.FlowSettings;

            var lFindings = new TFlowFindings();
            
            if (lFlowSettings.AnalyzeCorrelations)
            {
                lFindings.Observations = ComputeObservations();
            }

            if (lFlowSettings.AnalyzeErrors)
            {
                lFindings.Errors = ComputeErrors();
            }

            if (lFlowSettings.AnalyzeAlerts)
            {
                lFindings.Alerts = ComputeAlerts();
            }

            if (lFlowSettings.AnalyzeErrors)
            {
                lFindings.AUTErrors = ComputeAUTErrors();
            }

            return lFindings;
        }

        [System.ComponentModel.Browsable(false)]
        public TFlowAnalysisInputs Inputs
        {
            get { return m_Inputs; }
            set { m_Inputs = value; }
        }

        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
    }
}
