/*
 * Opens the error engine's database when constructed and turns three kinds of engine query into
 * error objects: a summary of errors grouped by code, per-code detail lists filled into an
 * existing summary, and a flat list. Each query converts the TDateTime bounds to doubles, calls
 * the engine, hands the returned recordset to the factory and closes the recordset in a finally
 * block. Progress goes out through the ProgressUpdated event, and a handler can ask to cancel
 * through the event arguments. Dispose, or its alias Free, frees the database when the caller is
 * done.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using Borland.Delphi;

using LraProgress;
using Interop.ErrorEng;

namespace ErrorsEngHelper
{
/// <summary>
///  TErrorsEngHelper - Conatins error extraction methods from the error engine.
/// </summary>
[global::Borland.Delphi.TUnitNameAttribute("ErrorsEngHelper")]
public class TErrorsEngHelper : IExposesProgress, global::System.IDisposable
{
  internal TErrorEngClass m_ErrorEngObj;
  internal ProgressUpdatedEventHandler m_ProgressUpdated;
  /// <summary>
  /// Set by OnProgressUpdated when a handler asks to cancel. It is cleared at the start of
  /// GetAllErrors, so a request raised during an earlier call does not stop that loop.
  /// </summary>
  internal bool m_CancellationPending;
  
  protected internal bool Disposed_ = false;

  /// <summary>
  /// Invoker method for the OnProgressUpdated event.  
  /// </summary>
  protected internal void OnProgressUpdated(int Progress, string Message)
  {
    ProgressUpdatedEventArgs E = new ProgressUpdatedEventArgs(Progress, Message);
  
    OnProgressUpdated(E);
  
    // The flag is only ever set here, never cleared, so one handler's request holds until
    // GetAllErrors resets it.
    if (E.CancellationPending) {
      m_CancellationPending = true;
    }
  }

  /// <summary>
  /// The protected event raising surface that gets called when the OnProgressUpdated 
  /// event fires. By convention event invoking methods should follow the On + EventName 
  /// pattern.
  /// </summary>
  protected internal virtual void OnProgressUpdated(ProgressUpdatedEventArgs E)
  {
    // With no subscribers nothing is raised and the cancellation flag stays as it was.
    if (m_ProgressUpdated != null) {
      m_ProgressUpdated(this, E);
    }
  }

  /// <summary>
  /// Constructor, the parameterless constructor acts as the default constructor.
  /// </summary>
  public TErrorsEngHelper()
  {
      m_ErrorEngObj = new TErrorEngClass();
      string ReasonUnvailable = null;
      // The reason string is filled through the ref argument and is used only in the exception
      // message below.
      string MdbPath = ErrorsHelper.TErrorsHelper.GetErrorMdbFilePath(ErrorsHelper.TErrorsHelper.jc.Instance, ref ReasonUnvailable);
      
      // A null or empty path ends construction with an exception, so the engine never loads a
      // database.
      if (string.IsNullOrEmpty(MdbPath)) {
        throw new System.Exception("The error database is unavailable. The specified reason is:"+Environment.NewLine+ReasonUnvailable);
     }
      
      m_ErrorEngObj.LoadDataBase(MdbPath);
  }

  public virtual void Dispose()
  {
    // The Disposed_ guard makes repeated Dispose or Free calls free the database only once.
    if (!Disposed_) {
      if (m_ErrorEngObj != null) {
        m_ErrorEngObj.FreeDatabase();
      }
      Disposed_ = true;
    }
  }
    
  /// <summary>
  /// GetErrorsSummary - Returns the errors summary of the given scenario log within the specified range.
  /// </summary>
  public ScenarioSummaryErrors.TScenarioSummaryErrors GetErrorsSummary(
      int[] Types, 
      TDateTime StartTime, 
      TDateTime EndTime, 
      [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int MaxRecords, 
      [global::System.Runtime.InteropServices.DefaultParameterValue("Errors")] string CollectionName)
  {
    ScenarioSummaryErrors.TScenarioSummaryErrors result;
    double TempStartTime = (double)StartTime;
    double TempEndTime = (double)EndTime;
    OnProgressUpdated(0, global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:PROGRESS_GETTING_ERRORS_SUMMARY"));

    _Recordset RecordSource = (m_ErrorEngObj.GetErrorsSummary(ref Types, TempStartTime, TempEndTime, MaxRecords) as _Recordset);
    // Completion is reported as soon as the engine returns, before the factory converts the
    // records.
    OnProgressUpdated(100, global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:PROGRESS_DONE_GETTING_ERRORS_SUMMARY"));

    try {
      ScenarioErrorFactory.TScenarioErrorFactory ConvertsRecordsetToErrors = 
        new ScenarioErrorFactory.TScenarioErrorFactory();
      
      result = ConvertsRecordsetToErrors.CreateSummaryFromRecordset(RecordSource, CollectionName);
    }
    finally {
      // Closing in finally releases the recordset even when the factory throws.
      RecordSource.Close();
    }
    return result;
  }

  /// <summary>
  /// GetAllErrors - Returns the Errors list associated with each error in the given summary
  /// </summary>
  public void GetAllErrors(
      ScenarioSummaryErrors.TScenarioSummaryErrors Summary, 
      int[] Types, 
      TDateTime StartTime, 
      TDateTime EndTime, 
      [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int MaxRecords)
  {
    ScenarioSummaryError.TScenarioSummaryError Error;
    double TempStartTime = (double)StartTime;
    double TempEndTime = (double)EndTime;
    ScenarioErrorFactory.TScenarioErrorFactory ConvertsRecordsetToErrors = 
        new ScenarioErrorFactory.TScenarioErrorFactory();
    
    m_CancellationPending = false;

    // For each summary entry, the engine is queried by that entry's error code, and the result
    // replaces the entry's ErrorsList.
    for (int I1 = 0, stop1 = Summary.Count - 1; I1 <= stop1; I1++) {
      Error = Summary[I1];
      int ECode = Error.ErrorCode;
      // Progress is the index over the count, times 100. With 4 entries it reports 0, 25, 50 and
      // 75, and the final 100 comes after the loop. An empty summary skips the loop.
      OnProgressUpdated(System.Convert.ToInt32(((double)(I1) / (double)(Summary.Count)) *100), global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:PROGRESS_GETTING_ERROR_DETAILS"));
      // The check runs after reporting and before the query. A cancel raised at entry I1 leaves
      // that entry and all later ones with their previous ErrorsList.
      if (m_CancellationPending) {
        break;
      }
      _Recordset RecordSource =(m_ErrorEngObj.GetErrorsListByErrCode(ref Types, TempStartTime, TempEndTime, ECode, MaxRecords) as _Recordset);
      try {
        Error.ErrorsList = ConvertsRecordsetToErrors.CreateErrorsFromRecordset(RecordSource);
      } finally {
        RecordSource.Close();        
      }
    }
    // Reported even when the loop ended on a cancel.
    OnProgressUpdated(100, global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:PROGRESS_DONE_GETTING_ERROR_DETAILS"));
    
  }

  /// <summary>
  /// GetFlatErrorsList - Returns the list errors within the given time range.
  /// </summary>
  public ScenarioErrors.TScenarioErrors GetFlatErrorsList(
      int[] Types, 
      TDateTime StartTime, 
      TDateTime EndTime, 
      [global::System.Runtime.InteropServices.DefaultParameterValue(-1)] int MaxRecords)
  {
    ScenarioErrors.TScenarioErrors result;
    // This empty collection is replaced by the factory's result. No progress events are raised in
    // this method.
    result = new ScenarioErrors.TScenarioErrors();
    double TempStartTime = (double)StartTime;
    double TempEndTime = (double)EndTime;
    ScenarioErrorFactory.TScenarioErrorFactory ConvertsRecordsetToErrors = 
        new ScenarioErrorFactory.TScenarioErrorFactory();
    _Recordset RecordSource = (m_ErrorEngObj.GetErrorsList(ref Types, TempStartTime, TempEndTime, MaxRecords) as _Recordset);
    try {
      result = ConvertsRecordsetToErrors.CreateErrorsFromRecordset(RecordSource);
    }
    finally {
      RecordSource.Close();      
    }
    return result;
  }

  /// <summary>
  /// Delegate adding methods to the event source
  /// </summary>
  public event global::LraProgress.ProgressUpdatedEventHandler ProgressUpdated
  {
  add
  {
    global::LraProgress.ProgressUpdatedEventHandler Value = value;
    // Delegate.Combine and Remove accept null on either side. Removing the last handler leaves the
    // field null, which OnProgressUpdated checks for.
    m_ProgressUpdated = (global::LraProgress.ProgressUpdatedEventHandler)Delegate.Combine((m_ProgressUpdated as Delegate), (Value as Delegate));
  }
  // Delegate removing methods from the event source
  remove
  {
    m_ProgressUpdated = (global::LraProgress.ProgressUpdatedEventHandler)Delegate.Remove((m_ProgressUpdated as Delegate), (value as Delegate));
  }
  }

  public void Free()
  {
    Dispose();
  }
}
}
