/*
 * Builds SLA-based time-range suggestions for one transaction. GetSuggestions takes the
 * transaction name from the active filter and the first result object from the main form's result
 * manager, then hands both to FindSuggestedSegments. That method asks the result's SLA supervisor
 * for the transaction's time ranges and collapses those with status 1 into a single span,
 * converted from seconds to days. The returned array always has exactly one element, and the
 * progress event cannot be subscribed to.
 */
#define DEBUG
using LraProgress;
using Borland.Delphi;
using Borland.Vcl;
using MainUnitInf;
using LraResult;
using FlowConstants;
using filterdata;
using LraConstants;
using dimension;
using SLARules;
using StatisticClasses;
using System.Collections;
using FlowException;
using TimeRangeSuggestorInf;
using SLARulesInf;
namespace SLASingleSuggestHandler
{
  [Borland.Delphi.TUnitName("SLASingleSuggestHandler")]
  public partial class TSLASingleSuggestHandler : TimeRangeSuggestorInf.ITimeRangeSuggestor, LraProgress.IExposesProgress
  {
    /// <summary>
    /// Returns the InSeg list of a new suggestion set, tagged with the transaction name and holding
    /// at most one entry. The ranges are scanned in list order: FirstRange keeps the first range
    /// with status 1 and LastRange the latest one, so any ranges of another status lying between
    /// them fall inside the span too.
    /// </summary>
    internal StatisticClasses.TLra_SegSuggests FindSuggestedSegments(LraResult.TLra_Result ResultObj, string TransactionName)
    {
      StatisticClasses.TLra_SegSuggests Result = default(StatisticClasses.TLra_SegSuggests);
      SLARules.TimeRangeRecord SLATimeRange = default(SLARules.TimeRangeRecord);
      System.Collections.ArrayList SLATimeRanges = default(System.Collections.ArrayList);
      StatisticClasses.TLra_AllSuggests Entry = default(StatisticClasses.TLra_AllSuggests);
      SLARules.TimeRangeRecord FirstRange = default(SLARules.TimeRangeRecord);
      SLARules.TimeRangeRecord LastRange = default(SLARules.TimeRangeRecord);
      StatisticClasses.TLra_SegSuggest SuggestEntry = default(StatisticClasses.TLra_SegSuggest);
      SLATimeRanges = ResultObj.SLASupervisor.GetSLATimeRangesDataByTx(TransactionName);
      Entry = new StatisticClasses.TLra_AllSuggests();
      Entry.SuggestKind = ((StatisticClasses.TLra_AllSuggestsKind) (0));
      FirstRange = null;
      LastRange = null;
      foreach (SLARules.TimeRangeRecord CurrentRange in SLATimeRanges)
      {
        SLATimeRange = CurrentRange;
        if (SLATimeRange.Status == ((SLARulesInf.TRulesStatusEnum) (1)))
        {
          if (FirstRange == null)
            FirstRange = SLATimeRange;
          LastRange = SLATimeRange;
        }
      }
      // If no range has status 1, the list stays empty but still gets the tag below. Example:
      // status-1 ranges at 3600–7200 s and 10800–14400 s give one entry from 3600/86400 ≈ 0.0417
      // to 14400/86400 ≈ 0.1667 days.
      if (FirstRange != null)
      {
        // Dividing by 86400, the number of seconds in a day, turns the second offsets into
        // fractions of a day.
        SuggestEntry.StartTime = FirstRange.PeriodStartInSec / 86400.0;
        SuggestEntry.EndTime = LastRange.PeriodEndInSec / 86400.0;
        Entry.InSeg.Add((System.Object) SuggestEntry);
      }
      // The transaction name is converted to a variant and attached as the list's Tag, so callers
      // can tell which transaction the suggestions belong to.
      Entry.InSeg.Tag = (System.Object) Borland.Vcl.VariantHelper.op_Implicit(TransactionName);
      Result = Entry.InSeg;
      return Result;
    }

    
    public TSLASingleSuggestHandler()
      : base()
    {
    }

    
    /// <summary>
    /// Only the transaction name is taken from ActiveFilter, read from value index 0 of its
    /// transaction-name dimension. The SLA data always comes from FirstResultObj.
    /// </summary>
    public StatisticClasses.TLra_SegSuggests[] GetSuggestions(filterdata.TLra_FilterData ActiveFilter)
    {
      StatisticClasses.TLra_SegSuggests[] Result = default(StatisticClasses.TLra_SegSuggests[]);
      dimension.TLra_Dimension TransactionDim = default(dimension.TLra_Dimension);
      LraResult.TLra_Result ResultObj = default(LraResult.TLra_Result);
      string TransactionName = default(string);
      StatisticClasses.TLra_SegSuggests[] By = default(StatisticClasses.TLra_SegSuggests[]);
      TransactionDim = ActiveFilter.GetDimensionObj(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TRANSACTION_NAME_DIMENSION_NAME"));
      TransactionDim.GetDimensionValue(0, ref TransactionName);
      // This writes to the debug listeners; the DEBUG symbol defined at the top of the file keeps
      // the call compiled in.
      System.Diagnostics.Debug.WriteLine(TransactionName);
      ResultObj = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.FirstResultObj();
      // A one-slot array wraps the single suggestion list to fit the interface's array return
      // type.
      By = new StatisticClasses.TLra_SegSuggests[1];
      By[0] = FindSuggestedSegments(ResultObj, TransactionName);
      Result = By;
      return Result;
    }

    /// <summary>
    /// This is always the enum value 0.
    /// </summary>
    public StatisticClasses.SuggestionSource Source
    {
      get
      {
      StatisticClasses.SuggestionSource Result = (StatisticClasses.SuggestionSource)0;
      return Result;
      }
    }

    /// <summary>
    /// Both accessors throw TFlowException, so code that holds this handler as IExposesProgress
    /// must not attach or detach handlers.
    /// </summary>
    public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
    {
      add
      {
      throw new FlowException.TFlowException("Operation not supported.");
      }
      remove
      {
      throw new FlowException.TFlowException("Operation not supported.");
      }
    }
    
    /// <summary>
    /// Free and the members below forward to TObjectHelper, passing either this instance or the
    /// Self class reference cast to TClass.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethod(4u)] public static string ClassName(TSLASingleSuggestHandler.aw Self)
    {
      return TObjectHelper.ClassName(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static bool ClassNameIs(TSLASingleSuggestHandler.aw Self, [System.Runtime.InteropServices.InAttribute()]
    string Name)
    {
      return TObjectHelper.ClassNameIs(((Borland.Delphi.TClass) Self), Name);
    }

    [Borland.Delphi.TMethod(4u)] [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TSLASingleSuggestHandler.aw Self)
    {
      return TObjectHelper.ClassParent(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static System.Type ClassInfo(TSLASingleSuggestHandler.aw Self)
    {
      return TObjectHelper.ClassInfo(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static bool InheritsFrom(TSLASingleSuggestHandler.aw Self, Borland.Delphi.TClass AClass)
    {
      return TObjectHelper.InheritsFrom(((Borland.Delphi.TClass) Self), AClass);
    }

    [Borland.Delphi.TMethod(4u)] public static System.Reflection.MemberInfo MethodAddress(TSLASingleSuggestHandler.aw Self, [System.Runtime.InteropServices.InAttribute()]
    string AName)
    {
      return TObjectHelper.MethodAddress(((Borland.Delphi.TClass) Self), AName);
    }

    [Borland.Delphi.TMethod(4u)] public static string MethodName(TSLASingleSuggestHandler.aw Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(((Borland.Delphi.TClass) Self), ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.InAttribute()]
    string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// This forces the unit class's static initializer to run before this type is first used.
    /// </summary>
    static TSLASingleSuggestHandler()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLASingleSuggestHandler.Units.SLASingleSuggestHandler).TypeHandle);
    }
  }
}
