#define DEBUG
using LraProgress;
using PCLoggerFactory;
using Borland.Delphi;
using Borland.Vcl;
using Preconditions;
using FlowFactories;
using LraChart;
using filterdata;
using LraSeries;
using LraResult;
using SLASupervisorInf;
using SLARules;
using StatisticClasses;
using LraChartData;
using System.Collections;
using FlowSuggestionInfo;
using TimeRangeSuggestorInf;
using FlowException;
using FlowConstants;
namespace SLASuggestHandler
{
  [Borland.Delphi.TUnitName("SLASuggestHandler")]
  public partial class TSLASuggestHandler : TimeRangeSuggestorInf.ITimeRangeSuggestor, LraProgress.IExposesProgress
  {
    internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
    internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
    internal StatisticClasses.TLra_SegSuggests[] FindSuggestions(LraChart.TLra_Chart Chart)
    {
      StatisticClasses.TLra_SegSuggests[] Result = default(StatisticClasses.TLra_SegSuggests[]);
      LraChartData.TLra_ChartData ChartData = default(LraChartData.TLra_ChartData);
      LraSeries.TLra_SeriesInfo SeriesInfo = default(LraSeries.TLra_SeriesInfo);
      LraResult.TLra_Result ResultObj = default(LraResult.TLra_Result);
      LraSeries.TLra_SeriesList SeriesList = default(LraSeries.TLra_SeriesList);
      SLASupervisorInf.TSLaSupervisorAbstract SLAManager = default(SLASupervisorInf.TSLaSupervisorAbstract);
      int Counter = default(int);
      int Start0 = default(int);
      int Stop0 = default(int);
      LraSeries.TLra_Series OneSeries = default(LraSeries.TLra_Series);
      ChartData = Chart.GetChartDataObject();
      ResultObj = ChartData.GetResultObj();
      SLAManager = ResultObj.SLASupervisor;
      if (SLAManager == null)
      {
        m_pLogger.Log((RCW_PCLogger.LogLevel) 2, "TSLASuggestHandler.FindSuggestions: Can't find the SLA supervisor."
                      , "", -1
                     );
      }
      else
      {
        SeriesInfo = ChartData.SeriesInfoArray[0];
        SeriesList = SeriesInfo.SeriesList;
        Result = new StatisticClasses.TLra_SegSuggests[((Borland.Vcl.TList) SeriesList).Count];
        Start0 = 0;
        Stop0 = ((Borland.Vcl.TList) SeriesList).Count - 1;
        Counter = Start0;
        if (Stop0 >= Counter)
        {
          do 
          {
            OneSeries = SeriesList[Counter];
            OnProgressUpdated(System.Convert.ToInt32(((double) Counter) / ((double) ((Borland.Vcl.TList) SeriesList).Count) * 100), Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_PROGRESS_GETTING_SUGGESTIONS") + Borland.Vcl.VariantHelper.op_Implicit(((object[]) OneSeries.DimVals)[0]));
            Result[Counter] = FindSuggestedSegments(SLAManager, OneSeries);
            Result[Counter].Tag = CreateFlowSuggestionInfo(OneSeries);
            ++Counter;
          }
          while (!((Counter > Stop0)));
        }
        OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), "FlowConstants:FLOW_PROGRESS_DONE_GETTING_SUGGESTIONS"));
      }
      return Result;
    }

    
    internal StatisticClasses.TLra_SegSuggests FindSuggestedSegments(SLASupervisorInf.TSLaSupervisorAbstract SLASupervisor, LraSeries.TLra_Series OneSeries)
    {
      StatisticClasses.TLra_SegSuggests Result = default(StatisticClasses.TLra_SegSuggests);
      object TransactionName = default(object);
      System.Collections.ArrayList SLATimeRanges = default(System.Collections.ArrayList);
      StatisticClasses.TLra_AllSuggests Entry = default(StatisticClasses.TLra_AllSuggests);
      SLARules.TimeRangeRecord SLATimeRange = default(SLARules.TimeRangeRecord);
      StatisticClasses.TLra_SegSuggest SuggestEntry = default(StatisticClasses.TLra_SegSuggest);
      TransactionName = ((object[]) OneSeries.DimVals)[0];
      SLATimeRanges = SLASupervisor.GetSLATimeRangesDataByTx(Borland.Vcl.VariantHelper.op_Implicit(TransactionName));
      SLATimeRanges = MergeAdjacentEntries(SLATimeRanges);
      Entry = new StatisticClasses.TLra_AllSuggests();
      Entry.SuggestKind = ((StatisticClasses.TLra_AllSuggestsKind) (0));
      foreach (SLARules.TimeRangeRecord CurrentRange in SLATimeRanges)
      {
        SLATimeRange = CurrentRange;
        if (SLATimeRange.Status == ((SLARulesInf.TRulesStatusEnum) (1)))
        {
          SuggestEntry.StartTime = SLATimeRange.PeriodStartInSec / 86400.0;
          SuggestEntry.EndTime = SLATimeRange.PeriodEndInSec / 86400.0;
          Entry.InSeg.Add((System.Object) SuggestEntry);
        }
      }
      Result = Entry.InSeg;
      return Result;
    }

    
    internal FlowSuggestionInfo.TFlowSuggestionInfo CreateFlowSuggestionInfo(LraSeries.TLra_Series OneSeries)
    {
      FlowSuggestionInfo.TFlowSuggestionInfo Result = default(FlowSuggestionInfo.TFlowSuggestionInfo);
      Result = new FlowSuggestionInfo.TFlowSuggestionInfo();
      Result.TransactionName = System.Convert.ToString(((object[]) OneSeries.DimVals)[0]);
      Result.EntireScenarioStartTime = OneSeries.MinXValue();
      Result.EntireScenarioEndTime = OneSeries.MaxXValue();
      return Result;
    }

    
    internal System.Collections.ArrayList MergeAdjacentEntries(System.Collections.ArrayList SLATimeRanges)
    {
      System.Collections.ArrayList Result = default(System.Collections.ArrayList);
      SLARules.TimeRangeRecord SLATimeRange = default(SLARules.TimeRangeRecord);
      SLARules.TimeRangeRecord NextTimeRange = default(SLARules.TimeRangeRecord);
      Result = new System.Collections.ArrayList();
      SLATimeRange = null;
      foreach (SLARules.TimeRangeRecord CurrentRange in SLATimeRanges)
      {
        NextTimeRange = CurrentRange;
        if ((SLATimeRange == null) || (SLATimeRange.Status != NextTimeRange.Status))
        {
          SLATimeRange = NextTimeRange.Clone();
          Result.Add((System.Object) SLATimeRange);
        }
        else
          SLATimeRange.PeriodEndInSec = NextTimeRange.PeriodEndInSec;
      }
      return Result;
    }

    protected internal void OnProgressUpdated(int Progress, string Message)
    {
      OnProgressUpdated(new ProgressUpdatedEventArgs(Progress, Message));
    }

    
    protected internal virtual void OnProgressUpdated(ProgressUpdatedEventArgs E)
    {
      if (m_ProgressUpdated != null)
        m_ProgressUpdated(this, E);
    }

    public TSLASuggestHandler()
      : base()
    {
      m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
    }

    
    public StatisticClasses.TLra_SegSuggests[] GetSuggestions(filterdata.TLra_FilterData ActiveFilter)
    {
      StatisticClasses.TLra_SegSuggests[] Result = default(StatisticClasses.TLra_SegSuggests[]);
      LraChart.TLra_Chart ChartObj = default(LraChart.TLra_Chart);
      ChartSupplierInf.IChartSupplier ChartSupplier = default(ChartSupplierInf.IChartSupplier);
      #if DEBUG
      Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, ActiveFilter,
                                                 "ActiveFilter must not be null."
                                                );

      #endif
      ChartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
      ChartObj = ChartSupplier.GetChartWithTransactionsSLAGranularity(ActiveFilter);
      if (ChartObj.GetChartDataObject().NoData)
      {
        m_pLogger.Log((RCW_PCLogger.LogLevel) 2, "TSLASuggestHandler.GetSuggestions: Can't find any transactions."
                      , "", -1
                     );
      }
      else
        Result = FindSuggestions(ChartObj);
      return Result;
    }

    public StatisticClasses.SuggestionSource Source
    {
      get
      {
      StatisticClasses.SuggestionSource Result = (StatisticClasses.SuggestionSource)0;
      return Result;
      }
    }

    public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
    {
      add
      {
      m_ProgressUpdated = ((LraProgress.ProgressUpdatedEventHandler) (System.Delegate.Combine(m_ProgressUpdated as System.Delegate, value as System.Delegate)));
      }
      remove
      {
      m_ProgressUpdated = ((LraProgress.ProgressUpdatedEventHandler) (System.Delegate.Remove(m_ProgressUpdated as System.Delegate, value as System.Delegate)));
      }
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethod(4u)] public static string ClassName(TSLASuggestHandler.au Self)
    {
      return TObjectHelper.ClassName(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static bool ClassNameIs(TSLASuggestHandler.au Self, [System.Runtime.InteropServices.InAttribute()]
    string Name)
    {
      return TObjectHelper.ClassNameIs(((Borland.Delphi.TClass) Self), Name);
    }

    [Borland.Delphi.TMethod(4u)] [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TSLASuggestHandler.au Self)
    {
      return TObjectHelper.ClassParent(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static System.Type ClassInfo(TSLASuggestHandler.au Self)
    {
      return TObjectHelper.ClassInfo(((Borland.Delphi.TClass) Self));
    }

    [Borland.Delphi.TMethod(4u)] public static bool InheritsFrom(TSLASuggestHandler.au Self, Borland.Delphi.TClass AClass)
    {
      return TObjectHelper.InheritsFrom(((Borland.Delphi.TClass) Self), AClass);
    }

    [Borland.Delphi.TMethod(4u)] public static System.Reflection.MemberInfo MethodAddress(TSLASuggestHandler.au Self, [System.Runtime.InteropServices.InAttribute()]
    string AName)
    {
      return TObjectHelper.MethodAddress(((Borland.Delphi.TClass) Self), AName);
    }

    [Borland.Delphi.TMethod(4u)] public static string MethodName(TSLASuggestHandler.au Self, System.Reflection.MemberInfo ACode)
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

    static TSLASuggestHandler()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLASuggestHandler.Units.SLASuggestHandler).TypeHandle);
    }
  }
}
