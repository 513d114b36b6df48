/*
 * Supplies flow-analysis inputs and SLA-based time adjustments for one transaction.
 * GetProblematicTransactions asks the first session result for its five most problematic
 * transactions. GetInputSupplierForProblematicTransaction and
 * GetInputSupplierForTransactionAndTimeRange each wrap the active filter and a single name-match
 * suggestion set in a silent SLA input supplier. AdjustRangeToSLA finds the outermost failing SLA
 * buckets in a range with GetFarthestSLAViolations, then widens the range to the passing buckets
 * around them with GetPreviousGreenBucket and GetNextGreenBucket. Results come from global
 * managers, and the logger is the only instance state.
 */
namespace FlowSummaryHelper {
  using System;
  [Borland.Delphi.TUnitNameAttribute("FlowSummaryHelper")]
  public class TFlowSummaryHelper : FlowSummaryHelperInf.IFlowSummaryHelper {
    /// <summary>
    /// Set once in the constructor and used only to log exceptions swallowed by AdjustRangeToSLA.
    /// </summary>
    internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
    internal LRTypes.TRangePair AddTimeMarginsToTime(string TransactionName, double StartTime, double EndTime) {
      LraResult.TLra_Result FirstResult = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj();
      double FirstResultStartTime = default;
      FirstResultStartTime = Convert.ToDouble(FirstResult.StartTime.RelativeTime);
      double FirstResultEndTime = default;
      FirstResultEndTime = Convert.ToDouble(FirstResult.EndTime.RelativeTime);
      LRTypes.TRangePair Result = default;
      {
        // The inputs are treated as fractions of a day: multiplying by 86400 turns them into
        // seconds, and then a 10-second margin is added on each side. For example, StartTime 0.5
        // gives 43190 and EndTime 0.5001 gives about 43218.64.
        Result.min = StartTime * 86400 - 10;
        Result.max = EndTime * 86400 + 10;
      }
      // Clamps the widened window to the span of the first result. This keeps the margins from
      // reaching before that result's start or past its end.
      Result.min = Math.Max(Result.min, FirstResultStartTime);
      Result.max = Math.Min(Result.max, FirstResultEndTime);
      return Result;
    }
    /// <summary>
    /// Scans the buckets in list order and returns the indices of the first and last rsFail bucket
    /// that overlaps the rounded range, or -1 for both when none does. For example, with buckets
    /// 0–9 pass, 10–19 fail, 20–29 fail and 30–39 pass, a range of 15.4 to 25 gives 1 and 2.
    /// </summary>
    internal void GetFarthestSLAViolations(System.Collections.ArrayList SLATimeRanges, double StartTime, double EndTime, ref int FirstViolation, ref int LastViolation) {
      int StartTimeInSec = default;
      // Math.Round rounds midpoints to the even neighbour by default, so 2.5 becomes 2 while 3.5
      // becomes 4.
      StartTimeInSec = (int) Math.Round(StartTime);
      int EndTimeInSec = default;
      EndTimeInSec = (int) Math.Round(EndTime);
      FirstViolation = -1;
      LastViolation = -1;
      SLARules.TimeRangeRecord TimeRangeData = default;
      int LoopIndex = default;
      {
        int LastIndex = SLATimeRanges.Count - 1;
        if (LastIndex >= 0)
        {
          for (LoopIndex = 0; LoopIndex <= LastIndex; LoopIndex++)
          {
            TimeRangeData = (SLARules.TimeRangeRecord) SLATimeRanges[LoopIndex];
            // Stopping here relies on the buckets being ordered by start time. Once one starts
            // after the range, no later bucket can overlap it.
            if (TimeRangeData.PeriodStartInSec > EndTimeInSec)
            {
              break;
            }
            // Together with the check above, this is an inclusive overlap test, so a bucket that
            // ends exactly at StartTimeInSec still counts.
            if (TimeRangeData.PeriodEndInSec >= StartTimeInSec && TimeRangeData.Status == SLARulesInf.TRulesStatusEnum.rsFail)
            {
              if (FirstViolation == -1)
              {
                FirstViolation = LoopIndex;
              }
              LastViolation = LoopIndex;
            }
          }
        }
      }
    }
    /// <summary>
    /// Walks backward from the first violation to index 0 and returns the nearest rsPass bucket. If
    /// none exists, it returns the violation bucket itself. FirstViolation must be a valid index,
    /// because -1 would fail in the ArrayList indexer. In the example, index 1 yields bucket 0.
    /// </summary>
    internal SLARules.TimeRangeRecord GetPreviousGreenBucket(System.Collections.ArrayList SLATimeRanges, int FirstViolation) {
      int LoopIndex = default;
      SLARules.TimeRangeRecord TimeRangeData = default;
      SLARules.TimeRangeRecord Result = (SLARules.TimeRangeRecord) SLATimeRanges[FirstViolation];
      {
        for (LoopIndex = FirstViolation; LoopIndex >= 0; LoopIndex--)
        {
          TimeRangeData = (SLARules.TimeRangeRecord) SLATimeRanges[LoopIndex];
          if (TimeRangeData.Status == SLARulesInf.TRulesStatusEnum.rsPass)
          {
            Result = TimeRangeData;
            break;
          }
        }
      }
      return Result;
    }
    /// <summary>
    /// Mirrors GetPreviousGreenBucket going forward. It returns the nearest rsPass bucket at or
    /// after LastViolation, or the violation bucket itself when none is found. In the example,
    /// index 2 yields bucket 3.
    /// </summary>
    internal SLARules.TimeRangeRecord GetNextGreenBucket(System.Collections.ArrayList SLATimeRanges, int LastViolation) {
      SLARules.TimeRangeRecord Result = (SLARules.TimeRangeRecord) SLATimeRanges[LastViolation];
      int LoopIndex = default;
      SLARules.TimeRangeRecord TimeRangeData = default;
      {
        int LastIndex = SLATimeRanges.Count - 1;
        // This is always true for a valid LastViolation, since the index already lies within the
        // list.
        if (LastIndex >= LastViolation)
        {
          for (LoopIndex = LastViolation; LoopIndex <= LastIndex; LoopIndex++)
          {
            TimeRangeData = (SLARules.TimeRangeRecord) SLATimeRanges[LoopIndex];
            if (TimeRangeData.Status == SLARulesInf.TRulesStatusEnum.rsPass)
            {
              Result = TimeRangeData;
              break;
            }
          }
        }
      }
      return Result;
    }
    public TFlowSummaryHelper() : base() {
      this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
    }
    public void GetObservationsForSummary() {
    }
    /// <summary>
    /// The as-cast gives null when the supervisor's object does not implement the container
    /// interface.
    /// </summary>
    public SLAPerformanceSummaryInf.ISLATxPerformanceContainer GetProblematicTransactions() {
      LraResult.TLra_Result TheResult = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResult(0);
      SLAPerformanceSummaryInf.ISLATxPerformanceContainer Result = (SLAPerformanceSummaryInf.ISLATxPerformanceContainer) ((TheResult.SLASupervisor.GetXMostProblematicTransactions(5) as SLAPerformanceSummaryInf.ISLATxPerformanceContainer));
      return Result;
    }
    public InputSupplierInf.IInputSupplier GetInputSupplierForProblematicTransaction(SLAPerformanceSummary.TTxSLADataRecord TxSLADataRecord) {
      string TransactionName = TxSLADataRecord.TxName;
      SLASingleSuggestHandler.TSLASingleSuggestHandler SLASuggestions = new SLASingleSuggestHandler.TSLASingleSuggestHandler();
      TrxHandler.TTrxHandler SessionTransactionCombo = new TrxHandler.TTrxHandler();
      filterdata.TLra_FilterData ActiveFilter = SessionTransactionCombo.ActiveFilter;
      FlowFilterHelper.TFlowFilterHelper FilterHelper = new FlowFilterHelper.TFlowFilterHelper();
      // This transaction-specific filter only feeds the suggestion lookup below. The supplier
      // itself receives the unmodified active filter.
      filterdata.TLra_FilterData Filter = FilterHelper.AddTransactionFilter(ActiveFilter, TransactionName);
      TimeRangeSuggestions.TTimeRangeSuggestions[] TimeRanges = new TimeRangeSuggestions.TTimeRangeSuggestions[1];
      TimeRangeSuggestions.TTimeRangeSuggestions TimeRange = new TimeRangeSuggestions.TTimeRangeSuggestions();
      TimeRange.Source = StatisticClasses.SuggestionSource.ss_NameMatch;
      TimeRange.Suggestions = SLASuggestions.GetSuggestions(Filter);
      TimeRanges[0] = TimeRange;
      SilentSLAInputSupplier.TSilentSLAInputSupplier Result = new SilentSLAInputSupplier.TSilentSLAInputSupplier();
      {
        Result.ActiveFilter = ActiveFilter;
        Result.TimeRanges = TimeRanges;
      }
      return Result;
    }
    public InputSupplierInf.IInputSupplier GetInputSupplierForTransactionAndTimeRange(string TransactionName, double StartTime, double EndTime) {
      TrxHandler.TTrxHandler SessionTransactionCombo = new TrxHandler.TTrxHandler();
      filterdata.TLra_FilterData ActiveFilter = SessionTransactionCombo.ActiveFilter;
      FlowFilterHelper.TFlowFilterHelper FilterHelper = new FlowFilterHelper.TFlowFilterHelper();
      // The filter gets the time range with margins and clamping applied, while the suggestion
      // below keeps the caller's original start and end values.
      LRTypes.TRangePair TimeRange = AddTimeMarginsToTime(TransactionName, StartTime, EndTime);
      ActiveFilter = FilterHelper.AddTimeRangeFilter(ActiveFilter, TimeRange);
      StatisticClasses.TLra_SegSuggest TheSuggest = default;
      TheSuggest.StartTime = StartTime;
      TheSuggest.EndTime = EndTime;
      StatisticClasses.TLra_SegSuggests TransactionSuggests = new StatisticClasses.TLra_SegSuggests();
      // The transaction name is stored as the suggestion set's tag.
      TransactionSuggests.Tag = (Borland.Vcl.VariantHelper.op_Implicit(TransactionName));
      TransactionSuggests.Add(TheSuggest);
      StatisticClasses.TLra_SegSuggests[] Suggestions = new StatisticClasses.TLra_SegSuggests[1];
      Suggestions[0] = TransactionSuggests;
      TimeRangeSuggestions.TTimeRangeSuggestions TimeRangeSuggestion = new TimeRangeSuggestions.TTimeRangeSuggestions();
      TimeRangeSuggestion.Source = StatisticClasses.SuggestionSource.ss_NameMatch;
      TimeRangeSuggestion.Suggestions = Suggestions;
      TimeRangeSuggestions.TTimeRangeSuggestions[] TimeRanges = new TimeRangeSuggestions.TTimeRangeSuggestions[1];
      TimeRanges[0] = TimeRangeSuggestion;
      SilentSLAInputSupplier.TSilentSLAInputSupplier Result = new SilentSLAInputSupplier.TSilentSLAInputSupplier();
      {
        Result.ActiveFilter = ActiveFilter;
        Result.TimeRanges = TimeRanges;
      }
      return Result;
    }
    /// <summary>
    /// Widens the range in place to run from the start of the nearest passing bucket before the
    /// first violation to the end of the nearest passing bucket after the last one. In the example,
    /// 15.4 and 25 become 0 and 39. The range stays unchanged when there is no SLA data or no
    /// violation.
    /// </summary>
    public void AdjustRangeToSLA(string TransactionName, ref double StartTime, ref double EndTime) {
      try
      {
        LraResult.TLra_Result FirstResult = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj();
        System.Collections.ArrayList SLATimeRanges = FirstResult.SLASupervisor.GetSLATimeRangesDataByTx(TransactionName);
        if (ReferenceEquals(SLATimeRanges, null) || SLATimeRanges.Count == 0)
        {
          return;
        }
        int FirstViolation = default;
        int LastViolation = default;
        GetFarthestSLAViolations(SLATimeRanges, StartTime, EndTime, ref FirstViolation, ref LastViolation);
        // Returning here keeps -1 away from GetPreviousGreenBucket, which would otherwise index
        // out of range.
        if (FirstViolation == -1)
        {
          return;
        }
        {
          SLARules.TimeRangeRecord PreviousGreen = GetPreviousGreenBucket(SLATimeRanges, FirstViolation);
          StartTime = PreviousGreen.PeriodStartInSec;
          SLARules.TimeRangeRecord NextGreen = GetNextGreenBucket(SLATimeRanges, LastViolation);
          EndTime = NextGreen.PeriodEndInSec;
        }
      }
      catch (Exception E)
      {
        {
          // The exception is logged at info level and not rethrown, so the caller carries on with
          // whatever values StartTime and EndTime hold at this point.
          this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TFlowSummaryHelper.AdjustRangeToSLA: Exception encountered. Continuing anyway.", E);
        }
      }
    }
    /// <summary>
    /// Free and the members below delegate to Borland.Delphi.TObjectHelper. They pass either this
    /// instance or the metaclass Self.
    /// </summary>
    public void Free() {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType() {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TFlowSummaryHelper.TFlowSummaryHelperClass Self) {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TFlowSummaryHelper.TFlowSummaryHelperClass Self, [System.Runtime.InteropServices.In()] string Name) {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TFlowSummaryHelper.TFlowSummaryHelperClass Self) {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TFlowSummaryHelper.TFlowSummaryHelperClass Self) {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TFlowSummaryHelper.TFlowSummaryHelperClass Self, Borland.Delphi.TClass AClass) {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TFlowSummaryHelper.TFlowSummaryHelperClass Self, [System.Runtime.InteropServices.In()] string AName) {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TFlowSummaryHelper.TFlowSummaryHelperClass Self, System.Reflection.MemberInfo ACode) {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress([System.Runtime.InteropServices.In()] string AName) {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message) {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Forces the unit type's static constructor to run before this class is first used.
    /// </summary>
    static TFlowSummaryHelper() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSummaryHelper.Units.FlowSummaryHelper).TypeHandle);
    }
    /// <summary>
    /// Metaclass for TFlowSummaryHelper. Its single Instance records this type's handle so that the
    /// TClass-based helpers resolve to this class.
    /// </summary>
    public class TFlowSummaryHelperClass : Borland.Delphi.TClass {
      public static TFlowSummaryHelperClass Instance = new TFlowSummaryHelperClass();
      public TFlowSummaryHelperClass() {
        this.FInstanceTypeHandle = typeof(TFlowSummaryHelper).TypeHandle;
      }
    }
  }
}
