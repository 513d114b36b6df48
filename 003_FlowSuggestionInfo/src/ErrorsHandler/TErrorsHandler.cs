/*
 * Collects error records for the selected time range of the flow analysis inputs, either on a
 * worker thread through Execute or by calling ComputeErrors directly. ComputeErrors widens the
 * range by half a second on each side, asks an engine helper first for a summary and then for
 * per-summary details, then sorts the summary and fills in each error's formatted time. Engine
 * progress is rescaled into the 0–50 and 50–90 windows and re-raised through ProgressUpdated, and
 * a final 100 report marks the collection as done. Subclasses can change the error type, thread
 * name and collection name.
 */
using Borland.Delphi;

namespace ErrorsHandler;

[TUnitName("ErrorsHandler")]
public class TErrorsHandler : FlowThread.TFlowThread, LraProgress.IExposesProgress
{
    internal FlowAnalysisInputs.TFlowAnalysisInputs m_Inputs;
    internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
    internal int m_ProgressRangeMin;
    internal int m_ProgressRangeMax;
    internal ScenarioSummaryErrors.TScenarioSummaryErrors m_ScenarioSummaryErrors;
    internal bool m_CancellationPending;

    /// <summary>
    /// ComputeErrors adds this session offset to the relative bounds of the selected time range to
    /// get absolute indexes.
    /// </summary>
    internal int getRealAbsStartTime()
    {
        int Result = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.getRealAbsStartTime();

        return Result;
    }

    /// <summary>
    /// Rescales engine progress into the window that ComputeErrors sets in m_ProgressRangeMin and
    /// m_ProgressRangeMax before each engine call, so the summary and detail phases report as one
    /// continuous bar.
    /// </summary>
    internal void HandleProgressUpdated(object Sender,
                                        LraProgress.ProgressUpdatedEventArgs E)
    {
        int Progress = LraProgress.Units.LraProgress.FitPercentInRange(m_ProgressRangeMin,
            m_ProgressRangeMax,
            E.Progress);
        OnProgressUpdated(Progress, E.Message);
        // The flag is only ever set to true on the event arguments here, so a pending cancellation
        // reaches the engine on its next progress report.
        if (m_CancellationPending)
        {
            E.CancellationPending = true;
        }
    }

    internal void SortScenarioSummaryErrors()
    {
        m_ScenarioSummaryErrors.Sort();
    }

    /// <summary>
    /// Must run after GetAllErrors has filled each ErrorsList, because it converts each error's
    /// Time into the text stored in FormattedTime.
    /// </summary>
    internal void FormatScenarioSummaryErrors()
    {
        ScenarioError.TScenarioError AScenarioError;
        FlowFormattingHelper.TFlowFormattingHelper Formatter = new FlowFormattingHelper.TFlowFormattingHelper();
        ScenarioSummaryError.TScenarioSummaryError ASummaryError;

        foreach (ScenarioSummaryError.TScenarioSummaryError SummaryItem in m_ScenarioSummaryErrors)
        {
            ASummaryError = SummaryItem;
            foreach (ScenarioError.TScenarioError ErrorItem in ASummaryError.ErrorsList)
            {
                AScenarioError = ErrorItem;
                AScenarioError.FormattedTime =
                    Formatter.FormatDateTimeAsText((Borland.Delphi.TDateTime)AScenarioError.Time);
            }
        }
    }

    /// <summary>
    /// Pads the filter by half a second on each side, so errors at the edges of the range are
    /// included. For example, a start of 10:00:00 becomes 09:59:59.5 and an end of 10:00:05 becomes
    /// 10:00:05.5.
    /// </summary>
    internal void GetMarginsForTimes(ref Borland.Delphi.TDateTime StartTimeFilter,
                          ref Borland.Delphi.TDateTime EndTimeFilter)
    {
        StartTimeFilter = (Borland.Delphi.TDateTime)((System.DateTime)StartTimeFilter).AddSeconds(-0.5);
        EndTimeFilter = (Borland.Delphi.TDateTime)((System.DateTime)EndTimeFilter).AddSeconds(0.5);
    }

    protected override void Execute()
    {
        ComputeErrors();
    }

    protected internal void OnProgressUpdated(int Progress, string Message)
    {
        OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
    }

    /// <summary>
    /// A report of 100 marks the collection as finished. The null check covers a report that
    /// arrives when no collection has been created.
    /// </summary>
    protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
    {
        if ((E.Progress == 100)
            && (m_ScenarioSummaryErrors != null))
        {
            m_ScenarioSummaryErrors.DoneProcessing = true;
        }

        if (m_ProgressUpdated != null)
        {
            m_ProgressUpdated(this, E);
        }
    }

    /// <summary>
    /// Overridable hook that chooses which single error type ComputeErrors requests from the
    /// engine.
    /// </summary>
    protected internal virtual ErrorsHelper.TErrorType GetErrorType()
    {
        ErrorsHelper.TErrorType Result = ErrorsHelper.TErrorType.Error;

        return Result;
    }
    
    /// <summary>
    /// Called from the constructor, so an override runs before the derived constructor body and
    /// must not rely on derived fields.
    /// </summary>
    protected internal virtual string GetThreadHandleName()
    {
        string Result = "TErrorsHandler";

        return Result;
    }
    
    protected internal virtual string GetCollectionName()
    {
        string Result = "Errors";

        return Result;
    }

    public TErrorsHandler() : this(true)
    {
    }
    
    /// <summary>
    /// Default construction is suspended, so Inputs can be assigned before the thread starts.
    /// </summary>
    public TErrorsHandler(bool CreateSuspended) : base(CreateSuspended)
    {
        Handle.Name = GetThreadHandleName();
    }

    public ScenarioSummaryErrors.TScenarioSummaryErrors ComputeErrors()
    {
        ScenarioSummaryErrors.TScenarioSummaryErrors Result;
        int[] error_type = default;
        int StartingAbsIndex = default;
        int EndingAbsIndex = default;
        int MaximumErrorsInSummary = default;
        int MaximumErrorsInOneDetail = default;
        Borland.Delphi.TDateTime StartTimeFilter = default;
        Borland.Delphi.TDateTime EndTimeFilter = default;
        ErrorsEngHelper.TErrorsEngHelper Engine = default;

        // Need to assert valid inputs here because this can also be run directly as a non-threaded method.
        Preconditions.TPreconditions.AssertValidFlowAnalysisInputs(
            Inputs,
            "Inputs must be assigned and have a selected transaction.");

        // The engine takes an array of error types, and this handler passes exactly one.
        error_type = new int[1];
        error_type[0] = (int)GetErrorType();
        StartingAbsIndex = getRealAbsStartTime() +
                           System.Convert.ToInt32(Inputs.SelectedTimeRange.min);
        EndingAbsIndex = getRealAbsStartTime() + System.Convert.ToInt32(Inputs.SelectedTimeRange.max);
        StartTimeFilter = LraTime.Units.LraTime.GetTimeStructure(0.0, StartingAbsIndex, false);
        EndTimeFilter = LraTime.Units.LraTime.GetTimeStructure(0.0, EndingAbsIndex, false);

        GetMarginsForTimes(ref StartTimeFilter, ref EndTimeFilter);

        MaximumErrorsInSummary =
            SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings.MaximumErrorsInSummary;
        MaximumErrorsInOneDetail =
            SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings.MaximumErrorsInOneDetail;
        try
        {
            // The collection is created before the engine. If the engine throws, the catch below
            // still has a collection to record the failure on. A successful GetErrorsSummary
            // replaces it.
            m_ScenarioSummaryErrors = new ScenarioSummaryErrors.TScenarioSummaryErrors();
            m_ScenarioSummaryErrors.CollectionName = GetCollectionName();
            Engine = null;
            try
            {
                try
                {
                    Engine = new ErrorsEngHelper.TErrorsEngHelper();
                    Engine.ProgressUpdated += (HandleProgressUpdated);
                    // The summary phase is mapped to 0–50% of overall progress.
                    m_ProgressRangeMin = 0;
                    m_ProgressRangeMax = 50;
                    m_ScenarioSummaryErrors = Engine.GetErrorsSummary(error_type,
                        StartTimeFilter, 
                        EndTimeFilter, 
                        MaximumErrorsInSummary,
                        GetCollectionName());
                    // The detail phase is mapped to 50–90%, and GetAllErrors fills the collection
                    // that GetErrorsSummary returned.
                    m_ProgressRangeMin = 50;
                    m_ProgressRangeMax = 90;
                    Engine.GetAllErrors(m_ScenarioSummaryErrors,
                        error_type,
                        StartTimeFilter,
                        EndTimeFilter,
                        MaximumErrorsInOneDetail);
                    Engine.ProgressUpdated -= (HandleProgressUpdated);
                    SortScenarioSummaryErrors();
                    FormatScenarioSummaryErrors();
                }
                catch (System.Exception E)
                {
                    // The exception is not rethrown. The caller always gets a collection back and
                    // has to check ProblemCause to detect a failure.
                    m_ScenarioSummaryErrors.ProblemCause = Lra_Functions.Units.Lra_Functions.GetSerializableException(E);
                }
            }
            finally
            {
                Engine?.Free(); // nil when its constructor threw
            }
        }
        finally
        {
            // Runs on success and on failure, so listeners always see 100% and DoneProcessing is
            // set.
            OnProgressUpdated(100, LraConstants.Units.LraConstants.PROGRESS_DONE_GETTING_ERROR_DETAILS);
        }

        Result = m_ScenarioSummaryErrors;

        return Result;
    }

    /// <summary>
    /// Must be assigned, with a selected transaction, before ComputeErrors or the thread runs, or
    /// the precondition check fails.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public FlowAnalysisInputs.TFlowAnalysisInputs Inputs
    {
        get
        {
            FlowAnalysisInputs.TFlowAnalysisInputs Result;

            Result = m_Inputs;

            return Result;
        }
        set
        {
            m_Inputs = value;
        }
    }
    
    [System.ComponentModel.Browsable(false)]
    public ScenarioSummaryErrors.TScenarioSummaryErrors ScenarioSummaryErrors
    {
        get
        {
            ScenarioSummaryErrors.TScenarioSummaryErrors Result;

            Result = m_ScenarioSummaryErrors;

            return Result;
        }
    }

    /// <summary>
    /// Handlers are combined into m_ProgressUpdated, which OnProgressUpdated invokes with this
    /// handler as the sender.
    /// </summary>
    public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
    {
        add
        {
            m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler)System.Delegate.Combine(m_ProgressUpdated, value);
        }
        remove
        {
            m_ProgressUpdated = (LraProgress.ProgressUpdatedEventHandler)System.Delegate.Remove(m_ProgressUpdated, value);
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool CancellationPending
    {
        get
        {
            bool Result;

            Result = m_CancellationPending;

            return Result;
        }
        set
        {
            m_CancellationPending = value;
        }
    }
}
