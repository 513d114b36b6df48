/*
 * Runs a worker thread that, for each result known to the global result manager, calls
 * GenerateWordReport once per valid thumbnail script, passing that script's path and one shared
 * output file name. SetData must run after construction and before Resume, since it creates the
 * lock and logger that the other methods use. Resume starts the thread, which runs Execute, which
 * calls HandleExternalReportsInjection. The generator reports progress through OnScriptsUpdate.
 * Progress, per-script failures, general failures and completion reach listeners through the On*
 * methods. Each On* method stores its argument in a shared field and then marshals a parameterless
 * Invoke* method through Synchronize.
 */
using Mercury.GenerateVugenReport;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using PCLoggerFactory;
namespace RG_AnalysisInjector
{
	[Borland.Delphi.TUnitNameAttribute("RG_AnalysisInjector")]
	public partial class TRG_AnalysisInjector : Borland.Vcl.TThread
	{
		/// <summary>
		/// Maps a result file name (without its path) to a TList of script descriptors.
		/// HandleExternalReportsInjection looks lists up by that key, and
		/// CheckIfThumbnailsInjectionIsNeeded scans every value.
		/// </summary>
		internal System.Collections.Hashtable m_ScriptsHashTable;
		internal string m_OutputFileName;
		/// <summary>
		/// Written on the worker thread just before Synchronize, because TThreadMethod takes no
		/// arguments and the Invoke* method must read its argument from here.
		/// m_CurrentFailureScript and m_CurrentGeneralException play the same role for the failure
		/// notifications.
		/// </summary>
		internal TaskEventArgs m_CurrentTaskEventArgs;
		/// <summary>
		/// Read and written only through GetIsUserAborted and SetIsUserAborted under m_lock, so
		/// another thread can set it while the worker polls it between scripts.
		/// </summary>
		internal bool m_IsUserAborted;
		internal string m_CurrentFailureScript;
		internal System.Exception m_CurrentGeneralException;
		internal TPCLoggerSingleton m_pLogger;
		/// <summary>
		/// Stays null until SetData creates it, and Monitor.Enter rejects a null lock, so
		/// IsUserAborted can be used only after SetData.
		/// </summary>
		internal Object m_lock = null;
		/// <summary>
		/// Number of scripts that have reported exactly 100 percent; this is the base of the
		/// numerator in OnScriptsUpdate.
		/// </summary>
		internal int m_currentlyProcessedScript;
		/// <summary>
		/// Denominator of the progress formula, read once in the constructor from the global result
		/// manager rather than counted from ScriptsHashTable.
		/// </summary>
		internal int m_ValidScriptsNumber;
		
		/// <summary>
		/// Each of these four fields holds at most one handler, because the event add accessors
		/// replace the stored value and the remove accessors clear it.
		/// </summary>
		public TaskUpdateEventHandler m_TaskUpdate;
		public TasksFinishedEventHandler m_TasksFinished;
		public TaskNotifyFailureEventHandler m_NotifyTaskFailure;
		public NotifyGeneralFailureHandler m_NotifyGeneralFailure;
		
		internal bool GetIsUserAborted()
		{
			try
			{
				// Locks m_lock rather than the instance, so this does not contend with the
				// MethodImpl-synchronized accessors, which lock this.
				System.Threading.Monitor.Enter(m_lock);
				return m_IsUserAborted;
			}
			finally
			{
				System.Threading.Monitor.Exit(m_lock);
			}
		}
		
		internal void SetIsUserAborted(bool isAbort)
		{
			try
			{
				System.Threading.Monitor.Enter(m_lock);
				m_IsUserAborted = isAbort;
			}
			finally
			{
				System.Threading.Monitor.Exit(m_lock);
			}
		}
		
		
		// The following events are fired when corresponding conditions are met, OnTasksFinished and OnTaskUpdate are considered internal,
		// and their corresponding events, thats are queried to launch these methods are public.
		protected internal virtual void OnTaskUpdate(TaskEventArgs taskArgs)
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnTaskUpdate has started.");
			// Synchronize blocks the worker until InvokeTaskUpdate has run on the main thread, so
			// the next update cannot overwrite this field before it is read.
			m_CurrentTaskEventArgs = taskArgs;
			// The null check goes through the synchronized getter, and the handler runs only when
			// one is set. InvokeTaskUpdate calls the field with no null check of its own, so it
			// relies on this check.
			if(get_TaskUpdate() != null)
			{
				Synchronize(new Borland.Vcl.TThreadMethod(this.InvokeTaskUpdate));
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnTaskUpdate has ended.");
		} 
		
		protected internal void OnTasksFinished()
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnTasksFinished has entered.");
			// Runs whenever HandleExternalReportsInjection returns normally, including its early
			// returns when nothing needs injecting or the user aborted.
			if(get_TasksFinished() != null)
			{
				Synchronize(new Borland.Vcl.TThreadMethod(this.InvokeTasksFinished));
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnTasksFinished has ended.");
		}
		
		protected internal void OnNotifyTaskFailure(string str)
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnNotifyTaskFailure has entered with str=" + str);
			// Reports a single script's failure; the caller then moves on to the next script
			// instead of stopping.
			m_CurrentFailureScript = str;
			if(get_NotifyTaskFailure() != null)
			{
				Synchronize(new Borland.Vcl.TThreadMethod(this.InvokeNotifyTaskFailure));
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnNotifyTaskFailure has ended");
		}
		/// <summary>
		/// A General event for which we cannot provide any specific information except an exception
		/// This event is raised in general cases (from within the catch statemnt).
		/// </summary>
		/// <param name="exp">
		/// A <see cref="System.Exception"/>
		/// </param>
		protected internal void OnNotifyGeneralFailure(System.Exception exp)
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnNotifyGeneralFailure has entered with exception parameter with message: " + exp.Message);
			// Kept so that InvokeNotifyGeneralFailure can pass it to the handler and
			// CurrentGeneralException can expose it afterwards.
			m_CurrentGeneralException = exp;
			if(get_NotifyGeneralFailure() != null)
			{
				Synchronize(new Borland.Vcl.TThreadMethod(this.InvokeNotifyGeneralFailure));
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.OnNotifyGeneralFailure has ended");
		}
		
		
		/// <summary>
		/// Thread body. An exception from the injection skips TasksFinished and raises
		/// NotifyGeneralFailure instead, and the exception is not rethrown.
		/// </summary>
		protected override void Execute()
		{
			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.Execute has started.");
				HandleExternalReportsInjection();
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.Execute: Finished execution of HandleExternalReportsInjection. Calling OnTasksFinished.");
				OnTasksFinished();
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.Execute has ended.");
			}
			catch(System.Exception e)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TRG_AnalysisInjector.Execute: An exception was caught. Message: " + e.Message + "   Stack trace: " + e.StackTrace);
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.Execute: Calling OnNotifyGeneralFailure.");
				OnNotifyGeneralFailure(e);
			}
		}
		
		/// <summary>
		/// Progress callback from the report generator, called on the worker thread while
		/// GenerateWordReport runs for the current script.
		/// </summary>
		protected internal void OnScriptsUpdate(int percent)
		{
			int progr;
			// Progress is (finished scripts * 100 + percent of the current one) over (valid
			// scripts * 100), scaled to 0..100. Example: 4 valid scripts, 1 finished, current at
			// 50% gives (100+50)/400*100 = 37.5, which global::System.Math.Round makes 38 (banker's rounding
			// sends exact .5 values to the even integer). The counter only advances when a script
			// reports exactly 100, so a script that never reports 100 leaves the counter behind
			// and later values read low. With no valid scripts the divisor is zero.
			progr = (int)System.Math.Round((double)(m_currentlyProcessedScript * 100 + percent)/(double)(m_ValidScriptsNumber * 100) * 100);
			OnTaskUpdate(new TaskEventArgs("Processing Scripts",progr));
			// The counter advances only after the update is raised, so a script's own 100 percent
			// report still uses its index. With 4 valid scripts and one finished, a 100 report
			// gives (100+100)/400*100 = 50, and then the counter becomes 2.
			if(percent == 100)
			{
				m_currentlyProcessedScript += 1;
			}
		}
		
		/// <summary>
		/// Constructor of the class TRG_AnalysisInjector
		/// We should initialize the class members here
		/// </summary>
		/// <param name="CreateSuspended">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public TRG_AnalysisInjector(bool CreateSuspended) : base(CreateSuspended)
		{
			// Names the thread object that Resume later starts or resumes.
			this.Handle.Name = "TRG_AnalysisInjector";
			m_currentlyProcessedScript = 0;
			// Counted at construction time, so scripts marked valid after this point do not change
			// the denominator.
			m_ValidScriptsNumber = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetValidThumbNailsScripts().Count;
		}
		
		/// <summary>
		/// The lock is created first, because the IsUserAborted setter below already enters it.
		/// </summary>
		public void SetData(System.Collections.Hashtable scriptsHashTable, string outputFileName, bool isAborted)
		{
			m_lock = new Object();
			ScriptsHashTable = scriptsHashTable;
			OutputFileName = outputFileName;
			IsUserAborted = isAborted;
			m_CurrentGeneralException = null;
			// Create a Logger singletone instance (or gets the existing one...)
			m_pLogger = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}
		/// <summary>
		/// HandleExternalReportsInjection is the main function that injects thumbnails into MSWord
		/// reports.
		/// </summary>
		public void HandleExternalReportsInjection()
		{
			// Declared outside the try so the finally block can release it; it stays null on the
			// early return, and the finally block skips it.
			ReportGenIfs vugenReportGeneratorIfs = null;
			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection has entered.");
				int numberOfScripts = 0;
				// The count only decides whether to continue; the loop below checks
				// ValidThumbNailsScript again for each script.
				if (!CheckIfThumbnailsInjectionIsNeeded(ref numberOfScripts))
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection: CheckIfThumbnailsInjectionIsNeeded has returned false. exiting the procedure.");
					return;
				}
				vugenReportGeneratorIfs = new ReportGenIfs();
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection: vugenReportGeneratorIfs has been created.");
				// From here on, the generator's progress reports drive OnScriptsUpdate and
				// therefore the TaskUpdate event.
				vugenReportGeneratorIfs.OnUpdateProgress += new Mercury.GenerateVugenReport.DlgUpdateProgressBar(OnScriptsUpdate);
				int resultCnt;
				// GetResultCount is called again on every pass, so the bound follows the result
				// manager's current count.
				for (resultCnt = 0; resultCnt < LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResultCount(); resultCnt ++ )
				{
					string resultName;
					Borland.Vcl.TList list;
					// Only the file name part is used as the key, so ScriptsHashTable must be
					// keyed by bare file names for a result to match.
					resultName = Borland.Vcl.Units.SysUtils.ExtractFileName(LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(resultCnt).ResultName);
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection: analyzing result: " + resultName + ".");
					list = ScriptsHashTable[resultName] as Borland.Vcl.TList;
					if (list == null)
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection: script list is nil. continue to the next result.");
						continue;
					}
					int i;
					for (i = 0; i < list.Count; i ++ )
					{
						GeneralClasses.TScriptDescriptor script;
						// Abort is checked before each script, not during a GenerateWordReport
						// call. Returning here still runs the finally block, and Execute then
						// raises TasksFinished.
						if(IsUserAborted)
							return;
						// An entry that is not a TScriptDescriptor leaves script null, and the
						// property access throws outside the inner try, which ends the run through
						// Execute's catch.
						script = list[i] as GeneralClasses.TScriptDescriptor;
						if (!script.ValidThumbNailsScript)
							continue;
						
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection: analyzing script: " + script.ScriptName + ".");
						string suffixId;
						// For example, ScriptId 7 gives "_7", which is passed as the suffix
						// argument of GenerateWordReport.
						suffixId = "_" + Borland.Vcl.Units.SysUtils.IntToStr(script.ScriptId);
						bool isSuccessfulInjection = false;
						try
						{
							m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection: Calling vugenReportGeneratorIfs.GenerateWordReport with the following arguments --> script: " + script.ScriptPath + ", DocFile: " + OutputFileName + ", SilentMode is true, suffixId: " + suffixId);
							// Every script writes into the same OutputFileName; the third argument
							// is the silent mode that the log line above reports as true.
							isSuccessfulInjection = vugenReportGeneratorIfs.GenerateWordReport(script.ScriptPath,OutputFileName,true,suffixId);
						}
						catch(System.Exception e)
						{
							m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TRG_AnalysisInjector.HandleExternalReportsInjection: An exception was caught. Message: " + e.Message + "   Stack trace: " + e.StackTrace);
							m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "Calling OnNotifyTaskFailure and continue with the next script.");
							 OnNotifyTaskFailure(script.ScriptPath);
							 // An exception and a false result each produce one NotifyTaskFailure
							 // for the script, and in both cases the loop goes on to the next
							 // script.
							 continue;
						}
						if (!isSuccessfulInjection)
						{
							m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "isSuccessfulInjection is flase. Calling OnNotifyTaskFailure.");
							OnNotifyTaskFailure(script.ScriptPath);
						}			
					}
				}
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.HandleExternalReportsInjection has ended.");
				
			}
			finally
			{
				if (vugenReportGeneratorIfs != null)
				{
					object tmp_1;
					tmp_1 = vugenReportGeneratorIfs;
					// FreeAndNil takes a ref object, so a local copy is passed; this runs on
					// normal completion, on abort and when an exception is thrown.
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_1);
				}
			}
		}
		
		/// <summary>
		/// CheckIfThumbnailsInjectionIsNeeded returns false when there is no valid thumbnails
		/// scripts.
		/// </summary>
		/// <returns></returns>
		public bool CheckIfThumbnailsInjectionIsNeeded(ref int numberOfScripts)
		{
			bool retval = false;
			
			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded has entered.");
			
				// Reset here, so the caller's initial value never adds to the count.
				numberOfScripts = 0;
			
				if (ScriptsHashTable == null)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded is exiting since ScriptsHashTable is nil. returning false.");
					return false;
				}
				
				System.Collections.IDictionaryEnumerator myEnumerator = ScriptsHashTable.GetEnumerator();
				myEnumerator.Reset();
				while ( myEnumerator.MoveNext() )
				{
					Borland.Vcl.TList list;
					list = myEnumerator.Value as Borland.Vcl.TList;
					// Values that are not a TList are skipped rather than treated as an error.
					if (list == null) continue;
					int i;
					
					for (i = 0; i < list.Count; i++)
					{
						// A non-descriptor entry yields null here, and the resulting exception is
						// caught below, so the method returns false.
						if ((list[i] as GeneralClasses.TScriptDescriptor).ValidThumbNailsScript)
						{
							numberOfScripts++;
						}
					}
				}
				if (numberOfScripts > 0)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded: numberOfScripts > 0. returning true.");
					retval = true;
				}
				else
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded: numberOfScripts <= 0. returning false.");
					retval = false;
				}
			
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded has ended.");
			}
			catch(System.Exception e)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded: An exception was caught. Message: " + e.Message + "   Stack trace: " + e.StackTrace);
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.CheckIfThumbnailsInjectionIsNeeded: Returning false");
				retval = false;
			}
			
			return retval;
		}
		
		#region Accessors
		/// <summary>
		/// MethodImplOptions.Synchronized locks the instance for every accessor in this region, so
		/// reading and replacing a handler cannot interleave.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TaskUpdateEventHandler get_TaskUpdate()
		{
			TaskUpdateEventHandler Result;
			Result = m_TaskUpdate;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_TaskUpdate(TaskUpdateEventHandler Value)
		{
			m_TaskUpdate = Value;
		}
		[Browsable(false)]
		public event TaskUpdateEventHandler TaskUpdate
		{
			// Adding replaces the stored handler, so a second subscriber displaces the first.
			// Removing clears the stored handler whatever delegate is passed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_TaskUpdate(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				set_TaskUpdate(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TasksFinishedEventHandler get_TasksFinished()
		{
			TasksFinishedEventHandler Result;
			Result = m_TasksFinished;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_TasksFinished(TasksFinishedEventHandler Value)
		{
			m_TasksFinished = Value;
		}
		[Browsable(false)]
		public event TasksFinishedEventHandler TasksFinished
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_TasksFinished(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				set_TasksFinished(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TaskNotifyFailureEventHandler get_NotifyTaskFailure()
		{
			TaskNotifyFailureEventHandler Result;
			Result = m_NotifyTaskFailure;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_NotifyTaskFailure(TaskNotifyFailureEventHandler Value)
		{
			m_NotifyTaskFailure = Value;
		}
		[Browsable(false)]
		public event TaskNotifyFailureEventHandler NotifyTaskFailure
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_NotifyTaskFailure(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				set_NotifyTaskFailure(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public NotifyGeneralFailureHandler get_NotifyGeneralFailure()
		{
			NotifyGeneralFailureHandler Result;
			Result = m_NotifyGeneralFailure;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_NotifyGeneralFailure(NotifyGeneralFailureHandler Value)
		{
			m_NotifyGeneralFailure = Value;
		}
		[Browsable(false)]
		public event NotifyGeneralFailureHandler NotifyGeneralFailure
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_NotifyGeneralFailure(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				set_NotifyGeneralFailure(null);
			}
		}
		#endregion
		/// <summary>
		/// Plain wrappers over the fields; SetData and the worker loop go through these.
		/// </summary>
		[Browsable(false)]
		public System.Collections.Hashtable ScriptsHashTable {
			get
			{
				System.Collections.Hashtable tmp_2;
				tmp_2 = m_ScriptsHashTable;
				return tmp_2;
			}
			set
			{
				m_ScriptsHashTable = value;
			}
		}
		[Browsable(false)]
		public string OutputFileName {
			get
			{
				string tmp_3;
				tmp_3 = m_OutputFileName;
				return tmp_3;
			}
			set
			{
				m_OutputFileName = value;
			}
		}
		[Browsable(false)]
		public System.Exception CurrentGeneralException {
			get
			{
				System.Exception tmp_4;
				tmp_4 = m_CurrentGeneralException;
				return tmp_4;
			}
			set
			{
				m_CurrentGeneralException = value;
			}
		}
		/// <summary>
		/// The first call starts the thread, and Execute then runs on it; later calls resume a
		/// thread that is already alive.
		/// </summary>
		public void Resume()
		{
			if (Handle.IsAlive == false)
			{
				Handle.Start();
			}
			else
			{
				Handle.Resume();
			}
		}
		public void Suspend()
		{
			Handle.Suspend();
		}
		/// <summary>
		/// Runs on the main thread through Synchronize and calls the handler field directly,
		/// relying on the null check made in OnTaskUpdate.
		/// </summary>
		public void InvokeTaskUpdate()
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeTaskUpdate has entered.");
			m_TaskUpdate(m_CurrentTaskEventArgs);
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeTaskUpdate has ended.");
		}
		public void InvokeTasksFinished()
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeTasksFinished has entered.");
			// Null was already ruled out in OnTasksFinished before Synchronize was called.
			m_TasksFinished();
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeTasksFinished has ended.");
		}
		public void InvokeNotifyTaskFailure()
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeNotifyTaskFailure has entered");
			// Passes the script path that OnNotifyTaskFailure stored just before marshalling.
			m_NotifyTaskFailure(m_CurrentFailureScript);
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeNotifyTaskFailure has ended");
		}
		public void InvokeNotifyGeneralFailure()
		{
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeNotifyGeneralFailure has entered");
			// Passes the exception that OnNotifyGeneralFailure stored just before marshalling.
			m_NotifyGeneralFailure(m_CurrentGeneralException);
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_AnalysisInjector.InvokeNotifyGeneralFailure has ended");
		}
		[Browsable(false)]
		public bool IsUserAborted {
			get
			{
				bool tmp_5;
				tmp_5 = GetIsUserAborted();
				return tmp_5;
			}
			set
			{
				// Both accessors go through m_lock, so SetData must have run before either one is
				// used.
				SetIsUserAborted(value);
			}
		}
		static TRG_AnalysisInjector()
		{
			// Forces the static constructor of the RG_AnalysisInjector.Units.RG_AnalysisInjector
			// type to run, so its static initialization is complete before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::RG_AnalysisInjector.Units.RG_AnalysisInjector).TypeHandle);
		}
	}
}
