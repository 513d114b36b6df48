/*
 * Builds one set of suggested time segments for each transaction series on a chart, so that each
 * set can be compared against the running Vusers curve. GetSuggestions gets a transactions chart
 * for the active filter, and FindSuggestions walks that chart's first series list. FindSuggestions
 * builds the Vusers series once through GetRunningVUsers, and then, for each transaction, calls
 * FindSuggestedSegments and tags the result with the output of CreateFlowSuggestionInfo. Progress
 * is raised through the ProgressUpdated event as each series starts, and once more at 100 when the
 * loop ends. The logger is set in the constructor and shared by every method that logs.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using StatisticClasses;
using ValuesData;

namespace AutoSuggestHandler
{
  [Borland.Delphi.TUnitNameAttribute((string)"AutoSuggestHandler")]

  public partial class TAutoSuggestHandler : TimeRangeSuggestorInf.ITimeRangeSuggestor, LraProgress.IExposesProgress
  {
    /// <summary>
    /// Named "Analysis" logger instance, set once in the constructor; FindSuggestions,
    /// GetRunningVUsers and GetSuggestions log to it on their early-return paths.
    /// </summary>
    internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        
    /// <summary>
    /// Subscribers added through the ProgressUpdated event; it may be null when nobody has
    /// subscribed.
    /// </summary>
    internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
    
    /// <summary>
    /// Returns one TLra_SegSuggests per series in the chart's first SeriesInfoArray entry, in
    /// series order, or null if no running Vusers series can be built; the Vusers series is
    /// computed once and reused for every transaction.
    /// </summary>
    internal StatisticClasses.TLra_SegSuggests[] FindSuggestions(
      LraChart.TLra_Chart Chart, SmartAnalysisDocument.TSmartAnalysisDoc SmartDoc)
    {
      int i;
      LraSeries.TLra_Series LRASeries;
      LraSeries.TLra_SeriesList SeriesList;
      StatisticClasses.TLra_SegSuggests[] SegSuggestsRVals;
      
      LraChartData.TLra_ChartData ChartData = Chart.GetChartDataObject();
      LraSeries.TLra_Series VUsers = this.GetRunningVUsers(ChartData);
      if (VUsers == null)
      {
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, (string)"TAutoSuggestHandler.FindSuggestions: Can't find any running vusers.", (string)"", -1);
        return null;
      }
      // Only the first SeriesInfo is read, so the chart is expected to carry its transaction
      // series there.
      LraSeries.TLra_SeriesInfo SeriesInfo = ChartData.SeriesInfoArray[0];
      SeriesList = SeriesInfo.SeriesList;
      int Count = SeriesList.Count;
      SegSuggestsRVals = new StatisticClasses.TLra_SegSuggests[Count];
      for (i = 0; i < Count; i++)
      {
        LRASeries = SeriesList[i];
        // Percent is i / Count * 100 rounded by Convert.ToInt32; with 4 series it reports 0, 25,
        // 50, 75, and 100 is only sent after the loop. The message appends the first DimVals entry
        // of the series to a resource string.
        this.OnProgressUpdated(System.Convert.ToInt32((double)i / (double)SeriesList.Count * (double)100), string.Concat(Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), (string)"FlowConstants:FLOW_PROGRESS_GETTING_SUGGESTIONS"), System.Convert.ToString(((object[])LRASeries.DimVals)[0])));
        SegSuggestsRVals[i] = this.FindSuggestedSegments(SmartDoc, LRASeries, VUsers);
        // Tag carries the transaction name and the series' X range alongside the suggested
        // segments.
        SegSuggestsRVals[i].Tag = this.CreateFlowSuggestionInfo(LRASeries);
      }
      this.OnProgressUpdated(100, Borland.Delphi.Units.System.LoadResString(typeof(FlowConstants.Units.FlowConstants), (string)"FlowConstants:FLOW_PROGRESS_DONE_GETTING_SUGGESTIONS"));
      return SegSuggestsRVals;
    }
    
    /// <summary>
    /// Asks SmartDoc to compare one series with the Vusers series in relative mode, and keeps only
    /// the InSeg part of the filled TLra_AllSuggests.
    /// </summary>
    internal StatisticClasses.TLra_SegSuggests FindSuggestedSegments(SmartAnalysisDocument.TSmartAnalysisDoc SmartDoc, LraSeries.TLra_Series OneSeries, LraSeries.TLra_Series VUsers)
    {
      StatisticClasses.TLra_AllSuggests AllSuggests = new StatisticClasses.TLra_AllSuggests();
      AllSuggests.SuggestKind = StatisticClasses.TLra_AllSuggestsKind.AllSuggestsRelative;

      SmartDoc.SuggestRange((ValuesData.TLra_ValuesData)OneSeries, (ValuesData.TLra_ValuesData)VUsers, AllSuggests);
      StatisticClasses.TLra_SegSuggests Result = AllSuggests.InSeg;
      return Result;
    }
    
    /// <summary>
    /// Takes the first series from the factory's running-Vusers list, copies its points, then
    /// resamples them from test start to test end at the chart granularity using averaged fill.
    /// Returns null if the factory gives no list.
    /// </summary>
    internal LraSeries.TLra_Series GetRunningVUsers(LraChartData.TLra_ChartData ChartData)
    {
      int i;
      int Count;
      TeEngine.TChartSeries TeeSeries;
      LraSeries.TLra_Series Self;
      
      LraSeries.TLra_Series Result = null;
      
      float Granularity = 0;
      ChartData.GetGranularity(ref Granularity);
      LraResult.TLra_Result ResultObj = ChartData.GetResultObj();
      // Test start and end are read as relative times; they are scaled below together with the
      // granularity.
      double TestStart = System.Convert.ToDouble(ResultObj.StartTime.RelativeTime);
      double TestEnd = System.Convert.ToDouble(ResultObj.EndTime.RelativeTime);

      LraChartFactory.TLra_ChartFactory ChartFactory = new LraChartFactory.TLra_ChartFactory();
      Borland.Vcl.TList List = ChartFactory.GetRunningVusersSeriesList(ResultObj, Granularity);
      if (List == null)
      {
        
        this.m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, (string)"TAutoSuggestHandler.GetRunningVUsers: Can't find any running vusers.", (string)"", -1);
        return Result;
      }
      // Only the first series in the list is used; its X/Y points are copied one by one into a new
      // TLra_Series.
      TeeSeries = List[0] as TeEngine.TChartSeries;
      Self = new LraSeries.TLra_Series();
      Count = TeeSeries.Count();
      for (i = 0; i < Count; i++)
      {
        Self.AddXY((double)TeeSeries.get_XValue(i), (double)TeeSeries.get_YValue(i));
      }
      StatisticClasses.TLra_FillValuesKind FillValuesKind = StatisticClasses.TLra_FillValuesKind.AVG_Data;
      LraSeries.TLra_Series SeriesProcessed = new LraSeries.TLra_Series();
      ValuesPreProcess.TLra_ValuesPreProcess ValuesPreProcessor = new ValuesPreProcess.TLra_ValuesPreProcess();
      try
      {
        // Start, end and granularity are each divided by 24 and then by 3600, which is 86400 in
        // all, so a value of 3600 becomes 1/24. Missing points are filled with averaged data.
        ValuesPreProcessor.FillValues((ValuesData.TLra_ValuesData)Self, SeriesProcessed, (double)(TestStart / (double)24) / (double)3600, (double)(TestEnd / (double)24) / (double)3600, (double)(Granularity / (double)24) / (double)3600, FillValuesKind);
        // Self takes the resampled values before the temporary series is freed in the finally
        // block.
        Self.AssignValues(SeriesProcessed);
        Result = Self;
      }
      finally
      {
        ValuesPreProcessor.Free();
        SeriesProcessed.Free();
      }
      return Result;
    }
    
    /// <summary>
    /// Name comes from the first DimVals entry; the start and end times are the smallest and
    /// largest X values of that series.
    /// </summary>
    internal FlowSuggestionInfo.TFlowSuggestionInfo CreateFlowSuggestionInfo(LraSeries.TLra_Series OneSeries)
    {
      FlowSuggestionInfo.TFlowSuggestionInfo Result = new FlowSuggestionInfo.TFlowSuggestionInfo();
      Result.TransactionName = System.Convert.ToString(((object[])OneSeries.DimVals)[0]);
      Result.EntireScenarioStartTime = OneSeries.MinXValue();
      Result.EntireScenarioEndTime = OneSeries.MaxXValue();
      return Result;
    }
    
    protected internal void OnProgressUpdated(int Progress, string Message)
    {
      this.OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
    }

    /// <summary>
    /// Raises the event with this handler as the sender, only when at least one subscriber exists.
    /// </summary>
    protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
    {
      if (this.m_ProgressUpdated != null)
      {
        this.m_ProgressUpdated(this, E);
      }
    }
    
    public TAutoSuggestHandler()
    {
      this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, (string)"Analysis");
    }

    /// <summary>
    /// Throws through the precondition check if ActiveFilter is null. Returns null, after logging,
    /// when the chart for the filter has no data; otherwise it returns the result of
    /// FindSuggestions.
    /// </summary>
    public StatisticClasses.TLra_SegSuggests[] GetSuggestions(filterdata.TLra_FilterData ActiveFilter)
    {
            
      Preconditions.TPreconditions.AssertNotNull(Preconditions.TPreconditions.ClassRefTypes.Instance, ActiveFilter, (string)"ActiveFilter must not be null.");
      StatisticClasses.TLra_SegSuggests[] Result = null;
      ChartSupplierInf.IChartSupplier ChartSupplier = FlowFactories.TFlowFactories.CreateChartSupplier(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
      LraChart.TLra_Chart Chart = ChartSupplier.GetChartWithTransactionsDefaultGranularity(ActiveFilter);
      if (Chart.GetChartDataObject().NoData)
      {
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, (string)"TAutoSuggestHandler.GetSuggestions: Can't find any transactions.", (string)"", -1);
        return Result;
      }
      SmartAnalysisDocument.TSmartAnalysisDoc SmartDoc = new SmartAnalysisDocument.TSmartAnalysisDoc();
      Result = this.FindSuggestions(Chart, SmartDoc);
      return Result;
    }

    /// <summary>
    /// Always returns the same fixed source value, which TTimeRangeSuggestorHandler copies into
    /// each result set.
    /// </summary>
    public StatisticClasses.SuggestionSource Source
    {
      get
      {
        StatisticClasses.SuggestionSource Result = StatisticClasses.SuggestionSource.LoadRunnerTransactionsSource;
        return Result;
      }
    }

    public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
    {
      add
      {
        this.m_ProgressUpdated += value;
      }
      remove
      {
        this.m_ProgressUpdated -= value;
      }
    }

    /// <summary>
    /// This member and those below forward to Borland.Delphi.TObjectHelper, passing either this
    /// instance or the class reference.
    /// </summary>
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TAutoSuggestHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TAutoSuggestHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TAutoSuggestHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TAutoSuggestHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TAutoSuggestHandler.__ClassType Self, Borland.Delphi.TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TAutoSuggestHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TAutoSuggestHandler.__ClassType Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }    

    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

  }
}
