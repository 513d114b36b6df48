/*
 * Runs every time-range suggestor from the factory in turn and gathers their results into one
 * array, each tagged with the suggestor's Source. While a suggestor runs, its progress events are
 * caught and remapped into that suggestor's share of 0 to 100, then raised again on this handler's
 * own ProgressUpdated event. The two range fields are shared state: GetSuggestions sets them
 * before each call, and HandleProgressUpdated reads them while that call is reporting.
 */
using System;
using Borland.Vcl;
using LraProgress.Units;
using Borland.Delphi;
using StatisticClasses;
using TimeRangeSuggestions;
using TimeRangeSuggestorInf;
using filterdata;

namespace TimeRangeSuggestorHandler
{
  [Borland.Delphi.TUnitNameAttribute((string)"TimeRangeSuggestorHandler")]

  public partial class TTimeRangeSuggestorHandler : LraProgress.IExposesProgress
  {
    /// <summary>
    /// Filled once in the constructor from the factory; a null array is treated as having no
    /// suggestors.
    /// </summary>
    internal TimeRangeSuggestorInf.ITimeRangeSuggestor[] m_SuggestorsArray;
            
    internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
        
    /// <summary>
    /// Lower bound of the current suggestor's progress slice, written by GetSuggestions and read by
    /// HandleProgressUpdated.
    /// </summary>
    internal int m_ProgressRangeMin;
    
    internal int m_ProgressRangeMax;                    
    
    /// <summary>
    /// Passes the suggestor's own percent to FitPercentInRange together with the current slice
    /// bounds, then re-raises the event with the original message.
    /// </summary>
    internal void HandleProgressUpdated(object Sender, LraProgress.ProgressUpdatedEventArgs E)
    {
      int Progress = LraProgress.Units.LraProgress.FitPercentInRange(this.m_ProgressRangeMin, this.m_ProgressRangeMax, E.Progress);
            
      this.OnProgressUpdated(Progress, E.Message);
    }
    
    protected internal void OnProgressUpdated(int Progress, string Message)
    {
      this.OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
    }

    protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
    {
      if (this.m_ProgressUpdated != null)
      {
        this.m_ProgressUpdated(this, E);
      }
    }
    
    public TTimeRangeSuggestorHandler()
    {
      this.m_SuggestorsArray = FlowFactories.TFlowFactories.CreateTimeRangeSuggestors(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
    }

    /// <summary>
    /// Returns an array with one entry per suggestor in factory order, or an empty array when there
    /// are none; the filter goes unchanged to each suggestor.
    /// </summary>
    public TimeRangeSuggestions.TTimeRangeSuggestions[] GetSuggestions(TLra_FilterData ActiveFilter)
    {
      int i;
      TimeRangeSuggestions.TTimeRangeSuggestions Suggestion;
      TimeRangeSuggestorInf.ITimeRangeSuggestor TimeRangeSuggestor;
      TimeRangeSuggestions.TTimeRangeSuggestions[] TTimeRangeSuggestionsArrayRVals;
      
      int Count = (this.m_SuggestorsArray == null) ? (0) : (this.m_SuggestorsArray.Length);
      TTimeRangeSuggestionsArrayRVals = new TimeRangeSuggestions.TTimeRangeSuggestions[Count];
      for (i = 0; i < Count; i++)
      {
        Suggestion = new TimeRangeSuggestions.TTimeRangeSuggestions();
        TimeRangeSuggestor = this.m_SuggestorsArray[i];
        Suggestion.Source = TimeRangeSuggestor.Source;
        // With 3 suggestors the slices are 0–33, 33–67 and 67–100, because Convert.ToInt32 rounds
        // 33.33 to 33 and 66.67 to 67.
        this.m_ProgressRangeMin = System.Convert.ToInt32((double)i / (double)Count * (double)100);
        this.m_ProgressRangeMax = System.Convert.ToInt32((double)(i + 1) / (double)Count * (double)100);
        // The bounds are set before subscribing, so every event raised during this suggestor's
        // GetSuggestions is mapped into its own slice.
        TimeRangeSuggestor.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
        Suggestion.Suggestions = TimeRangeSuggestor.GetSuggestions(ActiveFilter);
        // Delegate removal matches on target and method, so this new delegate removes the one
        // added above, and the suggestor stops feeding this handler.
        TimeRangeSuggestor.ProgressUpdated -= new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
        TTimeRangeSuggestionsArrayRVals[i] = Suggestion;
      }
      
      return TTimeRangeSuggestionsArrayRVals;
    }

    #region Implementation Progress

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
#endregion
    
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TTimeRangeSuggestorHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TTimeRangeSuggestorHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TTimeRangeSuggestorHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TTimeRangeSuggestorHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TTimeRangeSuggestorHandler.__ClassType Self, Borland.Delphi.TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TTimeRangeSuggestorHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TTimeRangeSuggestorHandler.__ClassType Self, System.Reflection.MemberInfo ACode)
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
    
  }
}
