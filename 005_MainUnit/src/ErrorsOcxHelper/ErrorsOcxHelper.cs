/*
 * Computes a time window from the session's result data and applies it to an OutputUI viewer
 * control, or clears the viewer's filter, and loads a results database into that viewer on a
 * worker thread. TErrorsOcxHelper reads the start time, end time and edge-filter settings from
 * GSessionMgr.ResultMgr. It turns them into absolute integer times, converts those to TDateTime
 * and passes them to the viewer. Viewer failures are logged and rethrown as
 * TErrorsOcxHelperException. LoadDatabaseInBackground hands the viewer and database path to a
 * TErrorLoadingThread, which runs the load on the main thread through Synchronize. Both types log
 * through the "Analysis" logger.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LRTypes;

namespace ErrorsOcxHelper
{
  [TUnitName("ErrorsOcxHelper")]
  public partial class TErrorsOcxHelper : IDisposable
  {
    protected internal bool Disposed_;
    /// <summary>
    /// Adds the edge start offset to the session's absolute start only when bFilterEdges is set,
    /// otherwise adds 0. For example, AbsoluteTime 1000 with iEdgeStartTime 50 gives 1050 when
    /// filtering and 1000 when not.
    /// </summary>
    internal int getRealAbsStartTime()
    {
      int result;
      int getRealAbsStartTimeResult;
      int t;
      int a;
      a = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.SStartTime.AbsoluteTime;
      t = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DataCollectionInfo.bFilterEdges ? SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DataCollectionInfo.iEdgeStartTime : 0;
      getRealAbsStartTimeResult = a + t;
      result = getRealAbsStartTimeResult;
      return result;
    }
    /// <summary>
    /// The base is the start record's AbsoluteTime, so both offsets count from session start. With
    /// filtering the offset is iEdgeEndTime, otherwise SEndTime.RelativeTime - 1. For example,
    /// AbsoluteTime 1000 and RelativeTime 600 without filtering gives 1599.
    /// </summary>
    internal int getRealAbsEndTime()
    {
      int result;
      int getRealAbsEndTimeResult;
      int t;
      int a;
      TimeRecord b;

      b = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.SStartTime;
      a = b.AbsoluteTime;
      t = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DataCollectionInfo.bFilterEdges ? SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DataCollectionInfo.iEdgeEndTime : SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.SEndTime.RelativeTime - 1;
      getRealAbsEndTimeResult = a + t;
      result = getRealAbsEndTimeResult;
      return result;
    }
    public TErrorsOcxHelper()
    {
    }
    /// <summary>
    /// Only sets the flag and releases nothing, so repeated calls have no further effect.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Disposed_ = true;
      }
    }
    public void SetTimeFilter(AxInterop.OutputUIProj1.AxOutputUI OutputUI)
    {
      PCLoggerFactory.TPCLoggerSingleton pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
      pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsOcxHelper.SetTimeFilter was entered.", "");
      // With edge filtering off, any filter already on the viewer is removed so the full range is
      // shown.
      if (!SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.DataCollectionInfo.bFilterEdges)
      {
        try
        {
          OutputUI.RemoveTimeFilter();
          pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsOcxHelper.SetTimeFilter ended. Filter was cleared.", "");
        }
        catch (Exception exc)
        {
          System.Exception Exception;
          Exception = exc;
          pLogger.Log(RCW_PCLogger.LogLevel.LogError, SysUtils.Format("%s: Exception occurred while trying to clear time filter. Inner message: %s", new object[] { "TErrorsOcxHelper.SetTimeFilter", Exception.Message }), "");
          // The caught exception is kept as the inner exception so the viewer's own message is not
          // lost.
          throw new TErrorsOcxHelperException(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsOcxHelper.Units.ErrorsOcxHelper),"ErrorsOcxHelper:ERROR_WHILE_TRYING_TO_CLEAR_FILTER"), Exception);
        }
      }
      else
      {
        int stime;
        int etime;
        stime = getRealAbsStartTime();
        etime = getRealAbsEndTime();
        TDateTime startTime, endTime;
        // Both integer times go through the same GetTimeStructure call so they can be compared on
        // one scale.
        startTime = LraTime.Units.LraTime.GetTimeStructure(0.0, stime, false);
        endTime = LraTime.Units.LraTime.GetTimeStructure(0.0, etime, false);
        // The start must be positive and the end not earlier than the start. Equal values pass,
        // giving a single-instant window. Anything else is logged and thrown without touching the
        // viewer.
        if ((startTime > 0) && (endTime >= startTime))
        {
          pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, SysUtils.Format("TErrorsOcxHelper.SetTimeFilter: setting time filter. (iStartTime, iEndTime) = (%d, %d); (StartTime, EndTime) = (%.7f, %.7f).", new object[] { stime, etime, (double)(startTime), (double)(endTime) }), "");
          try
          {
            OutputUI.SetTimeFilter((double)(startTime), (double)(endTime));
          }
          catch (Exception exc)
          {
            System.Exception Exception;
            Exception = exc;
            pLogger.Log(RCW_PCLogger.LogLevel.LogError, SysUtils.Format("%s: Exception occurred while trying to set time filter. Start time : %.7f; End Time %.7f. Inner message: %s", new object[] { "TErrorsOcxHelper.SetTimeFilter", (double)(startTime), (double)(endTime), Exception.Message }), "");
            throw new TErrorsOcxHelperException(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsOcxHelper.Units.ErrorsOcxHelper),"ErrorsOcxHelper:ERROR_WHILE_TRYING_TO_SET_FILTER"), Exception);
          }
        }
        else
        {
          pLogger.Log(RCW_PCLogger.LogLevel.LogError, SysUtils.Format("%s: Encountered problems with Start Time and End Time. Start time : %.7f; End Time %.7f.", new object[] { "TErrorsOcxHelper.SetTimeFilter", (double)(startTime), (double)(endTime) }), "");
          // The resource message is formatted with the method name and both converted times, the
          // same values that were just logged.
          throw new TErrorsOcxHelperException(SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsOcxHelper.Units.ErrorsOcxHelper),"ErrorsOcxHelper:ERROR_IN_TIME_RANGE"), new object[] { "TErrorsOcxHelper.SetTimeFilter", (double)(startTime), (double)(endTime) }));
        }
        // Reached only after the filter was set, because both failure branches throw first.
        pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsOcxHelper.SetTimeFilter ended.", "");
      }
    }
    /// <summary>
    /// The thread is created suspended so its viewer and path are set before Execute can run, and
    /// Resume starts it. This method returns at once. Because the thread frees itself, no reference
    /// is kept and load errors reach only the log, not the caller.
    /// </summary>
    public void LoadDatabaseInBackground(AxInterop.OutputUIProj1.AxOutputUI OutputUI, string OutputMdbPath)
    {
      TErrorLoadingThread th = new TErrorLoadingThread(true);
      th.@OutputUI = OutputUI;
      th.@OutputMdbPath = OutputMdbPath;
      th.Resume();
    }
    /// <summary>
    /// These instance and class-level members forward to TObjectHelper. The static ones take the
    /// metaclass as Self in place of the instance.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    public Borland.Delphi.TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    [TMethodAttribute(4u)]
    public static string ClassName(TErrorsOcxHelper.MetaTErrorsOcxHelper Self)
    {
      return TObjectHelper.ClassName(Self);
    }
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TErrorsOcxHelper.MetaTErrorsOcxHelper Self, string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethodAttribute(4u)]
    public static Borland.Delphi.TClass ClassParent(TErrorsOcxHelper.MetaTErrorsOcxHelper Self)
    {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(TErrorsOcxHelper.MetaTErrorsOcxHelper Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TErrorsOcxHelper.MetaTErrorsOcxHelper Self, Borland.Delphi.TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TErrorsOcxHelper.MetaTErrorsOcxHelper Self, string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethodAttribute(4u)]
    public static string MethodName(TErrorsOcxHelper.MetaTErrorsOcxHelper Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }
    public object FieldAddress(string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// Forces the unit's class constructor to run before this type is first used.
    /// </summary>
    static TErrorsOcxHelper()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsOcxHelper.Units.ErrorsOcxHelper).TypeHandle);
    }
  }

  [TUnitName("ErrorsOcxHelper")]
  public partial class TErrorLoadingThread : TThread
  {
    /// <summary>
    /// Set by the helper before Resume and read by the synchronized load.
    /// </summary>
    internal AxInterop.OutputUIProj1.AxOutputUI m_OutputUI;
    internal string m_OutputMdbPath;
    /// <summary>
    /// Both start at -1.0 from the constructor.
    /// </summary>
    internal TDateTime m_StartTimeFilter;
    internal TDateTime m_EndTimeFilter;
    internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
    /// <summary>
    /// Runs on the main thread through Synchronize. MessagesType is assigned only after
    /// LoadDataBase returns without throwing.
    /// </summary>
    internal void LoadDatabaseInBackground()
    {
      OutputUI.LoadDataBase(OutputMdbPath);
      OutputUI.MessagesType = 2;
    }
    /// <summary>
    /// Any exception from the load is caught and logged here, because a failure on this thread has
    /// no caller to propagate to.
    /// </summary>
    protected override void Execute()
    {
      try
      {
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "ErrorLoadingThread.LoadDatabaseInBackground was entered.", "");
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "ErrorLoadingThread.LoadDatabaseInBackground loading DB.", "");
        // The viewer is a control of the main thread, so the load runs there through Synchronize.
        Synchronize(LoadDatabaseInBackground);
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "ErrorLoadingThread.LoadDatabaseInBackground ended.", "");
      }
      catch (Exception exc)
      {
        System.Exception Exception;
        Exception = exc;
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "ErrorLoadingThread.LoadDatabaseInBackground exception caught. message = " + Exception.Message, "");
      }
    }
    /// <summary>
    /// FreeOnTerminate makes the thread object free itself after Execute ends. The logger is
    /// fetched here so Execute can log from its first line.
    /// </summary>
    public TErrorLoadingThread(bool CreateSuspended) : base(CreateSuspended)
    {
      this.Handle.Name = "TErrorLoadingThread";
      this.FreeOnTerminate = true;
      m_StartTimeFilter = (Borland.Delphi.TDateTime)(-1.0);
      m_EndTimeFilter = (Borland.Delphi.TDateTime)(-1.0);
      m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
      m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "ErrorLoadingThread was created.", "");
    }

    /// <summary>
    /// This and the following properties read and write their backing fields directly.
    /// Browsable(false) hides them from the designer.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public AxInterop.OutputUIProj1.AxOutputUI OutputUI
    {
      get
      {
        AxInterop.OutputUIProj1.AxOutputUI result;
        result = m_OutputUI;
        return result;
      }
      set
      {
        m_OutputUI = value;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public string OutputMdbPath
    {
      get
      {
        string result;
        result = m_OutputMdbPath;
        return result;
      }
      set
      {
        m_OutputMdbPath = value;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public TDateTime StartTimeFilter
    {
      get
      {
        TDateTime result;
        result = m_StartTimeFilter;
        return result;
      }
      set
      {
        m_StartTimeFilter = value;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public TDateTime EndTimeFilter
    {
      get
      {
        TDateTime result;
        result = m_EndTimeFilter;
        return result;
      }
      set
      {
        m_EndTimeFilter = value;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public PCLoggerFactory.TPCLoggerSingleton pLogger
    {
      get
      {
        PCLoggerFactory.TPCLoggerSingleton result;
        result = m_pLogger;
        return result;
      }
      set
      {
        m_pLogger = value;
      }
    }
    /// <summary>
    /// Same as the helper's static constructor: runs the unit's class constructor before this type
    /// is used.
    /// </summary>
    static TErrorLoadingThread()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsOcxHelper.Units.ErrorsOcxHelper).TypeHandle);
    }
  }
}
