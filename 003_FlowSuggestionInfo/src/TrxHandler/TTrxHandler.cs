/*
 * Gives lazy, cached access to the active filter and to the time-range suggestions computed for
 * it. The active filter comes from the data provider made by the factory, and the time ranges come
 * from a TTimeRangeSuggestorHandler created in the constructor. Progress from the suggestor
 * handler is forwarded unchanged to this object's ProgressUpdated subscribers, and only while the
 * suggestions are being computed. Reading TimeRanges for the first time runs every suggestor;
 * later reads return the stored array.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using LraProgress.Units;
using Borland.Delphi;
using TimeRangeSuggestions;
using DataProviderInf;
using FlowConstants.Units;

namespace TrxHandler
{
  [Borland.Delphi.TUnitNameAttribute((string)"TrxHandler")]

  public partial class TTrxHandler
  {
    internal TimeRangeSuggestorHandler.TTimeRangeSuggestorHandler m_SuggestorHandler;
            
    internal DataProviderInf.IDataProvider m_DataProvider;
            
    internal filterdata.TLra_FilterData m_ActiveFilter;
            
    /// <summary>
    /// Cached result of the first TimeRanges read; it stays null until then.
    /// </summary>
    internal TimeRangeSuggestions.TTimeRangeSuggestions[] m_TimeRanges;
            
    internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
       
    /// <summary>
    /// Forwards progress unchanged: the suggestor handler has already scaled it to 0–100 across all
    /// suggestors.
    /// </summary>
    internal void HandleProgressUpdated(object Sender, LraProgress.ProgressUpdatedEventArgs E)
    {
      this.OnProgressUpdated(E.Progress, E.Message);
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
    
    /// <summary>
    /// Both collaborators are created here, so ActiveFilter and TimeRanges can be read right after
    /// construction.
    /// </summary>
    public TTrxHandler()
    {
      this.m_SuggestorHandler = new TimeRangeSuggestorHandler.TTimeRangeSuggestorHandler();
      this.m_DataProvider = FlowFactories.TFlowFactories.CreateDataProvider(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
    }

    [Browsable(false)]
    public filterdata.TLra_FilterData ActiveFilter
    {
      get
      {
        // The provider's filter is fetched on first read and kept; if the provider gives null, the
        // next read asks again.
        if (this.m_ActiveFilter == null)
          this.m_ActiveFilter = this.m_DataProvider.ActiveFilter;
        filterdata.TLra_FilterData Result = this.m_ActiveFilter;
        return Result;
      }
    }

    [Browsable(false)]
    public TimeRangeSuggestions.TTimeRangeSuggestions[] TimeRanges
    {
      get
      {
        // The suggestions are computed once. The suggestor handler returns an array even when
        // there are no suggestors, so after the first read this branch is skipped and no more
        // progress is raised.
        if (this.m_TimeRanges == null)
        {
          this.m_SuggestorHandler.ProgressUpdated += new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);
          // The ActiveFilter getter is used here, so the filter is fetched from the provider if it
          // has not been read yet.
          this.m_TimeRanges = this.m_SuggestorHandler.GetSuggestions(this.ActiveFilter);
          this.m_SuggestorHandler.ProgressUpdated -= new LraProgress.ProgressUpdatedEventHandler(this.HandleProgressUpdated);                    
        }
        TimeRangeSuggestions.TTimeRangeSuggestions[] Result = this.m_TimeRanges;
        return Result;
      }
    }

    [Browsable(false)]
    public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
    {
      // Synchronized add and remove lock on this instance, so subscribers added or removed from
      // different threads do not overwrite each other's changes to m_ProgressUpdated.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        this.m_ProgressUpdated += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        this.m_ProgressUpdated -= value;
      }
    }

    #region Implementation Free

    /// <summary>
    /// Free and the members below forward to Borland.Delphi.TObjectHelper with this instance or the
    /// class reference.
    /// </summary>
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    #endregion

    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TTrxHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TTrxHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TTrxHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TTrxHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TTrxHandler.__ClassType Self, Borland.Delphi.TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TTrxHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TTrxHandler.__ClassType Self, System.Reflection.MemberInfo ACode)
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
