/*
 * Runs result loading on a worker thread: it imports one result into a database through
 * TAnalysisLoaderMgr and then, unless only the database is wanted, builds a summary, HTML and
 * chart templates from it. Execute idles until bStartToLoad is set, then runs either Init alone
 * (requested through CheckInit) or AnalyzeResult, raises MyOnTerminate, signals m_FinishEvent and
 * suspends until Resume. AnalyzeResult goes through Init, a disk space check, the scenario ini,
 * InitializeLoad, Load, GetEndLoadInfo and GetDimentionData, and then the report stage.
 * Cancellation is polled between steps and unwinds through CancelLoad and FreeObjects. Status
 * leaves through rLoadInfo and m_Success, and UI calls go through Synchronize except in COM server
 * mode.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl;
using LoaderCallbacksInfs;
using LraBaseClasses;
using database;
using dimension;
using DirsCollection;
using LoaderCallBacksImpl;
using LraConstants;
using LraResult;
using UIGeneralClasses;
using LraChartFactory;
using LraSummaryData;
using MyIniFiles;
using Lra_Functions;
using AnalysisLoaderMgr;
using RecsToXMLConv;
using Workarounds;

namespace LoaderThread
{
	[Borland.Delphi.TUnitNameAttribute("LoaderThread")]
	public partial class TLoaderThread : TBaseSyncThread
	{
		/// <summary>
		/// Recreated by Init and emptied by FreeObjects at the end of each load; Do_Destroy frees
		/// it.
		/// </summary>
		internal TAnalysisLoaderMgr m_LoaderMgr;
		internal TLra_DatabaseDataModule m_DBHandle;
		internal TLra_DirsCollection m_DirsCollection;
		internal string m_OutPutLocation;
		internal string m_ResultDirectory;
		internal TLra_RCDimensionData m_EventMetaData;
		/// <summary>
		/// Cleared when a load passes its first checks; set on the completion, cancel and
		/// InitializeLoad-failure paths. Read through QueryTerminated.
		/// </summary>
		internal bool m_bClassTerminat;
		/// <summary>
		/// Makes EndExecution act once per load; AnalyzeResult resets it.
		/// </summary>
		internal bool m_EndExecCalled;
		internal bool m_Success;
		/// <summary>
		/// True asks Init to rebuild the loader manager; Init clears it only when that succeeds.
		/// </summary>
		internal bool m_NeedToCallInit;
		internal int m_NumResults;
		internal System.Int64 m_diff;
		/// <summary>
		/// Minimum milliseconds the report stage spends before the summary is refreshed, read from
		/// the LMinTime setting (default 4000).
		/// </summary>
		internal System.UInt32 m_iDurationToSleep;
		internal string m_ResultTDName;
		internal TLoaderCallBack m_LoaderCallBack;
		/// <summary>
		/// Set by CheckInit so that the next pass of Execute runs only Init.
		/// </summary>
		internal bool m_JustInit;
		public bool SummaryDataMode;
		/// <summary>
		/// When true, a load skips the disk check, database creation and the whole report stage,
		/// and FreeObjects frees the database handle and directory collection itself.
		/// </summary>
		public bool CeateOnlyDataBase;
		/// <summary>
		/// Exit flag for Execute's loop; it is seen within a second while idle, or after the thread
		/// is resumed.
		/// </summary>
		public bool bFinshExec;
		/// <summary>
		/// Work request polled by Execute; cleared after each pass.
		/// </summary>
		public bool bStartToLoad;
		public LRTypes.LoadInfoRec rLoadInfo;
		public LRTypes.DBConfigRec rDBCfgData;
		public Borland.Vcl.TNotifyEvent MyOnTerminate;
		public System.Int32 TimeFormatCode;
		public string DirsLocation;
		internal bool bDo_DestroyCalled;
		/// <summary>
		/// Signaled after every Execute pass, once MyOnTerminate has run.
		/// </summary>
		internal TEvent m_FinishEvent;

		/// <summary>
		/// Holds the result manager so that CancelLoad can free it through a ref parameter.
		/// </summary>
		private struct TAnalyzeFrame
		{
			public TLra_ResultMgr FDRManager;
		}

		/// <summary>
		/// Boxes the typed reference so SysUtils.FreeAndNil can free it and nil the box; the cast
		/// then writes null back into the caller's field.
		/// </summary>
		private static void FreeAndNilRef<T>(ref T Obj) where T : class
		{
			object o = Obj;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref o);
			Obj = o as T;
		}

		/// <summary>
		/// Reads one element of a variant array: one index for a one-dimensional array, two for a
		/// two-dimensional one.
		/// </summary>
		private static object VarItem(object V, params int[] Indices)
		{
			return Borland.Vcl.VariantHelper.get_Items(V, Indices);
		}

		/// <summary>
		/// Needs a live m_LoaderMgr, because Clear is called without a null check.
		/// </summary>
		internal void FreeObjects()
		{
			m_LoaderMgr.Clear();
			if (CeateOnlyDataBase) 
			{
				m_DBHandle?.Free();
				m_DirsCollection?.Free();
			}
			m_DBHandle = null;
			m_DirsCollection = null;
		}
		/// <summary>
		/// Runs through Synchronize because it writes to a status bar panel; the text depends on
		/// SummaryDataMode.
		/// </summary>
		internal void ShowSTBarMsg()
		{
			if (!CeateOnlyDataBase) 
			{
				if (SummaryDataMode) 
				{
					UIGeneralClasses.Units.UIGeneralClasses.DStsBar.Panels[2].Text = LraConstants.Units.LraConstants.ST_BAR_CHECK_DISKSPACE;
				}
				else
				{
					UIGeneralClasses.Units.UIGeneralClasses.DStsBar.Panels[2].Text = LraConstants.Units.LraConstants.ST_BAR_REGEN_CHECK_DISKSPACE;
				}
			}
		}
		internal void ClearSTBar()
		{
			if (!CeateOnlyDataBase) 
			{
				UIGeneralClasses.Units.UIGeneralClasses.DStsBar.Panels[2].Text = "";
			}
		}
		/// <summary>
		/// A non-empty message is reported to the loader manager as fatal; an empty one is replaced
		/// by the manager's own fatal message. The log file name and lmFatalError are written after
		/// GetEndLoadInfo has filled rLoadInfo by ref.
		/// </summary>
		internal void SetErrorSatatus([System.Runtime.InteropServices.DefaultParameterValue("")] string sErrMsg)
		{
			m_Success = false;
			if (!System.String.IsNullOrEmpty(sErrMsg)) 
			{
				m_LoaderMgr.ReportFatalError(sErrMsg);
			}
			System.Boolean bFatalError = false;
			System.String sLogFile = null, sFatalMsg = null;
			if (System.String.IsNullOrEmpty(sErrMsg)) 
			{
				m_LoaderMgr.HasFatalError(ref bFatalError, ref sFatalMsg);
				sErrMsg = sFatalMsg;
			}
			rLoadInfo.sFatalError = sErrMsg;
			System.Int32 iErrorsCount = 0;
			m_LoaderMgr.GetEndLoadInfo(ref iErrorsCount, ref sLogFile, ref sFatalMsg, ref rLoadInfo, ref rDBCfgData);
			rLoadInfo.ErrorsLogFileName = sLogFile;
			rLoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmFatalError;
		}
		/// <summary>
		/// Unpacks the variant arrays returned by the loader manager into EventMetaData. Each size
		/// is the high bound of dimension 1 plus one, so a high bound of 4 gives 5 entries (0 to
		/// 4), and an empty array with a high bound of -1 gives 0. Any exception ends the unpacking
		/// silently and leaves the fields already filled.
		/// </summary>
		internal void GetDimentionData()
		{
			try
			{
				System.Int32 iRCArrLimit = 0, iIDArrLimit = 0, iHighIDValue = 0, iValueCount = 0;
				System.Object pvRCValues = null, pvIDValues = null, pvDimensionValues = null, pvContDimValues = null, pvMachineName = null;
				m_LoaderMgr.GetDimentionData(ref iRCArrLimit, ref iIDArrLimit, ref pvRCValues, ref pvIDValues, ref iHighIDValue, ref pvDimensionValues, ref pvContDimValues, ref iValueCount, ref pvMachineName);
				EventMetaData.RCArrLimit = iRCArrLimit;
				EventMetaData.IDArrLimit = iIDArrLimit;
				System.Int32 iSize = Borland.Vcl.Units.Variants.VarArrayHighBound(pvRCValues, 1) + 1;
				System.Int32 iIndex;
				bool[] aFirstRCVal = EventMetaData.FirstRCVal;
				System.Array.Resize(ref aFirstRCVal, System.Math.Max(iSize, 0));
				EventMetaData.FirstRCVal = aFirstRCVal;
				System.Int32 stop__iIndex = iSize - 1;
				for (iIndex = 0; iIndex <= stop__iIndex; iIndex++)
				{
					EventMetaData.FirstRCVal[iIndex] = System.Convert.ToBoolean(VarItem(pvRCValues, iIndex));
				}
				iSize = Borland.Vcl.Units.Variants.VarArrayHighBound(pvIDValues, 1) + 1;
				bool[] aIDValues = EventMetaData.IDValues;
				System.Array.Resize(ref aIDValues, System.Math.Max(iSize, 0));
				EventMetaData.IDValues = aIDValues;
				System.Int32 stop__iIndex2 = iSize - 1;
				for (iIndex = 0; iIndex <= stop__iIndex2; iIndex++)
				{
					EventMetaData.IDValues[iIndex] = System.Convert.ToBoolean(VarItem(pvIDValues, iIndex));
				}
				EventMetaData.HighIDValue = iHighIDValue;
				iSize = Borland.Vcl.Units.Variants.VarArrayHighBound(pvDimensionValues, 1) + 1;
				LRTypes.TRelatedContinuousDimensionValue[] aDimensionValues = EventMetaData.DimensionValues;
				System.Array.Resize(ref aDimensionValues, System.Math.Max(iSize, 0));
				EventMetaData.DimensionValues = aDimensionValues;
				System.Int32 stop__iIndex3 = iSize - 1;
				// Each row of the two-dimensional pvDimensionValues holds the base value in column
				// 0, the minimum in column 1 and the maximum in column 2.
				for (iIndex = 0; iIndex <= stop__iIndex3; iIndex++)
				{
					EventMetaData.DimensionValues[iIndex].BaseDimensionValue = System.Convert.ToString(VarItem(pvDimensionValues, iIndex, 0));
					EventMetaData.DimensionValues[iIndex].Value.min = System.Convert.ToDouble(VarItem(pvDimensionValues, iIndex, 1));
					EventMetaData.DimensionValues[iIndex].Value.max = System.Convert.ToDouble(VarItem(pvDimensionValues, iIndex, 2));
				}
				LRTypes.TRangePair ContDimValues;
				ContDimValues.min = System.Convert.ToDouble(VarItem(pvContDimValues, 0));
				ContDimValues.max = System.Convert.ToDouble(VarItem(pvContDimValues, 1));
				EventMetaData.ContDimValues = ContDimValues;
				EventMetaData.ValueCount = iValueCount;
				// Element 0 of pvMachineName is itself an array of name and monitor type; element
				// 1 is the end event ID.
				System.Object pvMachinesName = VarItem(pvMachineName, 0);
				EventMetaData.AddInfoRec.SetMachineName(System.Convert.ToString(VarItem(pvMachinesName, 0)));
				EventMetaData.AddInfoRec.SetMonitorType(System.Convert.ToInt32(VarItem(pvMachinesName, 1)));
				EventMetaData.AddInfoRec.SetiEndEventID(System.Convert.ToInt32(VarItem(pvMachineName, 1)));
			}
			catch (System.Exception e)
			{
				System.Exception OS = e;
			}
		}

		protected override void Execute()
		{
			if (!Terminated) 
			{
				bDo_DestroyCalled = false;
				// One load or init request is handled per iteration; between requests the thread
				// is either suspended or sleeping.
				while (!bFinshExec) 
				{
					if (bStartToLoad) 
					{
						UIGeneralClasses.Units.UIGeneralClasses.ProgressFactor = 1;
						if (m_JustInit) 
						{
							Init();
							m_JustInit = false;
						}
						else
						{
							AnalyzeResult();
						}
						bStartToLoad = false;
						UIGeneralClasses.Units.UIGeneralClasses.ProgressFactor = 1;
						if (MyOnTerminate != null) 
						{
							MyOnTerminate(this);
						}
						// Set after the callback, so waiters see the final rLoadInfo and the
						// callback's effects.
						m_FinishEvent.SetEvent();
						if (!Lra_Functions.Units.Lra_Functions.COMServerMode) 
						{
							Synchronize(UIGeneralClasses.Units.UIGeneralClasses.StopProgressWaitForModalResult);
						}
						try
						{
							// The thread stops here until Resume; a failure while suspending is
							// caught, so the loop carries on.
							Suspend();
						}
						catch (System.Exception e)
						{
							System.Exception OS = e;
							System.Threading.Thread.ResetAbort();
						}
					}
					else
					{
						// Idle polling for bStartToLoad or bFinshExec once a second.
						Borland.Vcl.Units.SysUtils.Sleep(1000);
					}
				}
				// In COM server mode the thread frees its loader manager and event itself when the
				// loop ends.
				if (Lra_Functions.Units.Lra_Functions.COMServerMode) 
				{
					Do_Destroy();
				}
			}
		}

		/// <summary>
		/// The apartment state can only be changed before the thread starts, so the constructor
		/// calls this before Resume first starts Handle.
		/// </summary>
		protected internal void Initialize()
		{
			if (Handle.GetApartmentState() != System.Threading.ApartmentState.STA)
			{
				Handle.SetApartmentState(System.Threading.ApartmentState.STA);
			}
		}

		protected internal void AnalyzeResult()
		{
			System.Int32 iErrorsCount;
			System.String sLogFileName = null, sErrMsg = null;
			m_EndExecCalled = false;
			Init();
			// Init clears m_NeedToCallInit only when it succeeds, so a value still true here means
			// the loader manager could not be created, and the load is skipped and fails with the
			// fatal end mode Init recorded.
			System.Boolean bFatalError = m_NeedToCallInit;
			if (bFatalError)
			{
				m_Success = false;
			}
			else
			{
				// lmUnknown marks a load in progress; the early cancel below replaces it with
				// lmCanceled only if it is still unknown.
				rLoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmUnknown;
			}
			rLoadInfo.bInCOMServerMode = Lra_Functions.Units.Lra_Functions.COMServerMode;
			if (!(Terminated || bFatalError)) 
			{
				m_bClassTerminat = false;
				// A cancellation requested before anything is allocated returns at once.
				if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped()) 
				{
					m_Success = false;
					m_bClassTerminat = true;
					if (rLoadInfo.EndLoadMode == LRTypes.TEndLoadMode.lmUnknown) 
					{
						rLoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmCanceled;
					}
					return ;
				}
				TLra_ChartFactory F = null;
				TLra_SummaryData ASum = null;
				if (CeateOnlyDataBase) 
				{
					Priority = System.Threading.ThreadPriority.BelowNormal;
				}
				else
				{
					Priority = System.Threading.ThreadPriority.Lowest;
					// Scales progress reporting for a full run; Execute sets it back to 1.
					UIGeneralClasses.Units.UIGeneralClasses.ProgressFactor = 20.0 / 23;
				}
				FreeOnTerminate = false;
				TAnalyzeFrame Frame;
				Frame.FDRManager = null;
				m_Success = true;
				System.String sOldLocation = m_ResultDirectory, sResultDirectory;
				System.Int32 iCopyLen = 1;
				System.String sLastPart = Workarounds.Units.Workarounds.AnsiStrRScan(m_ResultDirectory, '\\');
				// Keeps the leading part of m_ResultDirectory, shortened by the length of
				// sLastPart. For example, a 20-character path with a 9-character sLastPart keeps
				// its first 11 characters; a null sLastPart keeps the whole path.
				sResultDirectory = (sOldLocation ?? System.String.Empty).Substring((iCopyLen - 1), ((m_ResultDirectory == null) ? 0 : m_ResultDirectory.Length) - ((sLastPart == null) ? 0 : sLastPart.Length));
				if (!Lra_Functions.Units.Lra_Functions.COMServerMode) 
				{
					Synchronize(ShowSTBarMsg);
				}
				System.Int64 iAvailableFreeSpace = -1;
				m_DBHandle = new TLra_DatabaseDataModule(rDBCfgData);
				if (!CeateOnlyDataBase) 
				{
					System.Int32 iUploadCheckOption = 1;
					// For MS SQL on a remote server, a local check is followed by a size check on
					// the server: iErrorsCount 2 means it has too little free space.
					if (rDBCfgData.DBType == (int)LRTypes.TDataBaseType.dbtMSSQL) 
					{
						if (m_DBHandle.ConnectedToRemoteServer()) 
						{
							iErrorsCount = Lra_Functions.Units.Lra_Functions.CheckDiskSpace(sResultDirectory, m_OutPutLocation, ref m_diff, ref iAvailableFreeSpace, 2);
							if (iErrorsCount == 0) 
							{
								// For example, an iAvailableFreeSpace of 2,097,152 gives 2,097,152
								// * 3.75 / 2,097,152 = 3.75, which rounds to 4.
								System.Int32 iRequiredDBSize = (System.Int32)System.Math.Round(iAvailableFreeSpace * 3.75 / (2048 * 1024));
								System.Int32 iSQLFreeSpace = m_DBHandle.GetSQLServerFreeDiskSpace(false);
								if (iRequiredDBSize > iSQLFreeSpace) 
								{
									iErrorsCount = 2;
								}
							}
						}
						else
						{
							// When the storage location's first character (a drive letter for
							// drive paths) differs from the output location's, that location gets
							// its own second check.
							if (((rDBCfgData.sPhStorageLocation == null) ? 0 : rDBCfgData.sPhStorageLocation.Length) > 0 && rDBCfgData.sPhStorageLocation[0] != m_OutPutLocation[0]) 
							{
								iUploadCheckOption = 2;
							}
							iErrorsCount = Lra_Functions.Units.Lra_Functions.CheckDiskSpace(sResultDirectory, m_OutPutLocation, ref m_diff, ref iAvailableFreeSpace, iUploadCheckOption);
							if (iErrorsCount == 0 && iUploadCheckOption == 2) 
							{
								iErrorsCount = Lra_Functions.Units.Lra_Functions.CheckDiskSpace(sResultDirectory, rDBCfgData.sPhStorageLocation, ref m_diff, ref iAvailableFreeSpace, 2);
							}
						}
					}
					else
					{
						iErrorsCount = Lra_Functions.Units.Lra_Functions.CheckDiskSpace(sResultDirectory, m_OutPutLocation, ref m_diff, ref iAvailableFreeSpace, iUploadCheckOption);
					}
				}
				else
				{
					iErrorsCount = 0;
				}
				if (!Lra_Functions.Units.Lra_Functions.COMServerMode) 
				{
					Synchronize(ClearSTBar);
				}
				// Only code 2 stops the load; any other value lets it go on.
				if (iErrorsCount == 2)
				{
					if (!Lra_Functions.Units.Lra_Functions.COMServerMode) 
					{
						Synchronize(ShowNoDiskSpaceMsg);
					}
					m_Success = false;
					return ;
				}
				TMyMemIniFile ResIniFile = new TMyMemIniFile(m_ResultDirectory, false);
				System.String s = ResIniFile.ReadString("Scenario", "Version", "6.5.0.0");
				System.Int32 iResVer = (s[0] == '6' || s[0] == '5') ? 6 : 7;
				System.Int32 iResultDaylightBias = ResIniFile.ReadInteger("Scenario", "Daylight_Bias", 0);
				rLoadInfo.ResultGUID = ResIniFile.ReadString("Scenario", "LRRID", "");
				// A bias of -60 gives 3600 here.
				rLoadInfo.DaylightSavingSecsAddition = -60 * iResultDaylightBias;
				ResIniFile.Free();
				try
				{
					if (!CeateOnlyDataBase) 
					{
						m_DBHandle.CreateNewDataBase();
					}
					else
					{
						// A create-only run reuses an existing database and skips attaching.
						m_DBHandle.SkipAttach = true;
					}
					m_DBHandle.DisConnectFromeDataBase();
					if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
					{
						CancelLoad(ref Frame, this);
						return ;
					}
					// Created here; every cancel path below frees it through Frame.
					Frame.FDRManager = new LraResult.TLra_ResultMgr(true);
					Frame.FDRManager.TimeFormatCode = TimeFormatCode;
					rLoadInfo.iResVer = iResVer;
					rLoadInfo.iNumResults = NumResults;
					rLoadInfo.sDirsLocation = DirsLocation;
					// Automatic web granularity is passed to the loader as -1.
					if (rLoadInfo.DataCollectionCfg.bUseAutoWebGranu)
					{
						rLoadInfo.DataCollectionCfg.iWebGranu = -1;
					}
					try
					{
						// A COMException with a non-zero code aborts the load with cleanup and the
						// manager's fatal message; code 0 is ignored and the load goes on.
						m_LoaderMgr.InitializeLoad(rLoadInfo, rDBCfgData);
					}
					catch (System.Runtime.InteropServices.COMException e)
					{
						System.Runtime.InteropServices.COMException ErrorE = e;
						if (ErrorE.ErrorCode != 0)
						{
							SetErrorSatatus("");
							m_DBHandle.DisConnectFromeDataBase();
							m_DBHandle.Free();
							m_LoaderMgr.Clear();
							FreeAndNilRef(ref m_DirsCollection);
							Frame.FDRManager.Free();
							m_bClassTerminat = true;
							return ;
						}
					}
					Frame.FDRManager.DataCollectionInfo.bUseAutoWebGranu = rLoadInfo.DataCollectionCfg.bUseAutoWebGranu;
					if (!rLoadInfo.DataCollectionCfg.bUseAutoWebGranu)
					{
						Frame.FDRManager.SetGranulartis(rLoadInfo.DataCollectionCfg.iWebGranu, rLoadInfo.DataCollectionCfg.iWebGranu);
					}
					else
					{
						rLoadInfo.DataCollectionCfg.iWebGranu = -1;
					}
					UIGeneralClasses.Units.UIGeneralClasses.UpdateProgressSilentMode(1);
					if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
					{
						CancelLoad(ref Frame, this);
						m_LoaderMgr.Clear();
						return ;
					}
					if (!CeateOnlyDataBase)
					{
						m_EventMetaData = new TLra_RCDimensionData();
					}
					// Checks for a fatal error left by InitializeLoad before loading.
					m_LoaderMgr.HasFatalError(ref bFatalError, ref sErrMsg);
					if (!bFatalError) 
					{
						System.String Src, Dst;
						System.Int32 ini;
						// Copies two definition files next to the result file and clears the
						// read-only attribute the copies take from their sources.
						Src = Lra_Functions.Units.Lra_Functions.GetExtFileDir() + "\\" + "an_paths.def";
						Dst = Borland.Vcl.Units.SysUtils.ExtractFileDir(m_ResultDirectory) + "\\" + "an_paths.def";
						if (Borland.Vcl.Units.Windows.CopyFile(Src, Dst, false))
						{
							ini = Borland.Vcl.Units.SysUtils.FileGetAttr(Dst);
							Borland.Vcl.Units.SysUtils.FileSetAttr(Dst, ini & ~(Borland.Vcl.Units.SysUtils.faReadOnly));
						}
						Src = Lra_Functions.Units.Lra_Functions.GetExtFileDir() + "\\" + "an_t_out.def";
						Dst = Borland.Vcl.Units.SysUtils.ExtractFileDir(m_ResultDirectory) + "\\" + "an_t_out.def";
						if (Borland.Vcl.Units.Windows.CopyFile(Src, Dst, false))
						{
							ini = Borland.Vcl.Units.SysUtils.FileGetAttr(Dst);
							Borland.Vcl.Units.SysUtils.FileSetAttr(Dst, ini & ~(Borland.Vcl.Units.SysUtils.faReadOnly));
						}
						// The decimal separator is forced to '.' while loading; the finally block
						// restores it and reconnects to the database even when Load throws.
						System.String OldDecimalPointStr = Lra_Functions.Units.Lra_Functions.SetDecimalPoint(".");
						try
						{
							m_LoaderMgr.Load(m_ResultDirectory, SummaryDataMode);
						}
						finally
						{
							Lra_Functions.Units.Lra_Functions.SetDecimalPoint(OldDecimalPointStr);
							m_DBHandle.ConnectToDataBase(false, true);
						}
						// On success the end info is written into rLoadInfo by ref and the
						// dimension data is unpacked; otherwise the manager's fatal message
						// becomes the status.
						m_LoaderMgr.HasFatalError(ref bFatalError, ref sErrMsg);
						if (!bFatalError) 
						{
							m_LoaderMgr.GetEndLoadInfo(ref iErrorsCount, ref sLogFileName, ref sErrMsg, ref rLoadInfo, ref rDBCfgData);
							GetDimentionData();
						}
						else
						{
							SetErrorSatatus("");
						}
					}
					else
					{
						SetErrorSatatus("");
					}
				}
				catch (System.Exception e)
				{
					System.Exception E = e;
					System.String eMsg = E.Message;
					SetErrorSatatus("Error: " + eMsg);
				}
				// The report stage runs only for a full load that has succeeded so far.
				if (!CeateOnlyDataBase && m_Success) 
				{
					System.UInt32 StartTickCount = Borland.Vcl.Units.Windows.GetTickCount();
					try
					{
						if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
						{
							CancelLoad(ref Frame, this);
							FreeObjects();
							bStartToLoad = false;
							return ;
						}
						m_DirsCollection = new TLra_DirsCollection(DirsLocation, false, false);
						Frame.FDRManager.SummaryDataMode = false;
						Frame.FDRManager.WorkSpacePath = m_OutPutLocation;
						Frame.FDRManager.TempPath = m_OutPutLocation;
						Frame.FDRManager.DBHandle = m_DBHandle;
						// Registers the one result that GetResult(0) refers to below.
						Frame.FDRManager.AddResult(new TLra_Result(m_ResultDirectory, m_OutPutLocation, Frame.FDRManager, rLoadInfo, null), m_DBHandle, m_DirsCollection);
						Frame.FDRManager.DataCollectionInfo.bFilterEdges = rLoadInfo.bFilterEdges;
						Frame.FDRManager.DataCollectionInfo.iEdgeStartTime = rLoadInfo.FEStartTime;
						Frame.FDRManager.DataCollectionInfo.iEdgeEndTime = rLoadInfo.FEEndTime;
						if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
						{
							CancelLoad(ref Frame, this);
							FreeObjects();
							bStartToLoad = false;
							return ;
						}
						Frame.FDRManager.GetMetadataHandle().SaveToFile(m_OutPutLocation);
						F = new TLra_ChartFactory();
						if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
						{
							CancelLoad(ref Frame, this);
							F.Free();
							F = null;
							FreeObjects();
							bStartToLoad = false;
							return ;
						}
						Frame.FDRManager.GetResult(0).ResultTDName = m_ResultTDName;
						if (!System.String.IsNullOrEmpty(m_ResultTDName))
						{
							// A named test gets a test ID of -1.
							Frame.FDRManager.GetResult(0).iTestID = -1;
						}
						System.String ASumFile, Result;
						Result = m_OutPutLocation;
						// Drops the last 6 characters of the output location: "D:\Out\abcdef" (13
						// characters) becomes "D:\Out\", which gives "D:\Out\FD1.asc".
						Result = (Result ?? System.String.Empty).PadRight(((m_OutPutLocation == null)? 0: m_OutPutLocation.Length) - 6).Substring(0, ((m_OutPutLocation == null)? 0: m_OutPutLocation.Length) - 6);
						ASumFile = Result + "FD1.asc";
						if (!Borland.Vcl.Units.SysUtils.FileExists(ASumFile))
						{
							// Without an existing FD1.asc, a template summary file is used.
							ASumFile = TLra_SummaryData.GetTemplateSummaryASCFile(TLra_SummaryData.hg.Instance, Frame.FDRManager);
						}
						ASum = new TLra_SummaryData(Frame.FDRManager.GetResult(0), ASumFile);
						ASum.ChartFactory = F;
						// Now the elapsed time. With 1500 ms elapsed and LMinTime 4000, the thread
						// sleeps 2500 ms; unsigned subtraction stays correct when the tick count
						// wraps.
						StartTickCount = Borland.Vcl.Units.Windows.GetTickCount() - StartTickCount;
						if (StartTickCount < m_iDurationToSleep)
						{
							Borland.Vcl.Units.SysUtils.Sleep((int)(m_iDurationToSleep - StartTickCount));
						}
						ASum.SetDataSource();
						ASum.Refresh();
						ASumFile = Result + "FD.html";
						ASum.WriteToHTML(ASumFile, null, "IE", false);
						ASum.SaveToFile(ASumFile, true);
						TLra_Result[] SumaryResults = new TLra_Result[1];
						SumaryResults[0] = Frame.FDRManager.GetResult(0);
						System.Int32 iTemplateNumber = UIGeneralClasses.Units.UIGeneralClasses.CreatedTempalteNumber;
						System.Int32 iCreatedTemplates = 0;
						System.String TemplateName;
						TemplateName = UIGeneralClasses.Units.UIGeneralClasses.GetNextTemplateName();
						// Adds one chart template per name until the names run out or the count is
						// not positive. Progress runs from 100 to 115: with 4 templates, the
						// second gives 100 + 30/4 = 107.5, which rounds to 108.
						while (!(iTemplateNumber <= 0) && !System.String.IsNullOrEmpty(TemplateName))
						{
							F.CheckAndAddNewTemplate(TemplateName, SumaryResults);
							iCreatedTemplates = iCreatedTemplates + 1;
							UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress((System.Int32)System.Math.Round(100 + (double)(iCreatedTemplates * 15) / iTemplateNumber));
							TemplateName = UIGeneralClasses.Units.UIGeneralClasses.GetNextTemplateName();
							if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
							{
								CancelLoad(ref Frame, this);
								m_Success = false;
								F.Free();
								F = null;
								ASum.Free();
								ASum = null;
								FreeObjects();
								return ;
							}
						}
						ASumFile = Result + "FD.cf";
						F.SaveToFile(ASumFile);
						if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
						{
							CancelLoad(ref Frame, this);
							m_Success = false;
							F.Free();
							F = null;
							ASum.Free();
							ASum = null;
							FreeObjects();
							return ;
						}
					}
					catch (System.Exception E)
					{
						System.Exception eMsg = E;
						SetErrorSatatus("Error: " + eMsg.Message);
					}
					// Progress ends at 115 even after an exception in the report stage.
					UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(100 + 15);
				}
				// Normal end: the loader manager is cleared and the factory, summary and result
				// manager are freed.
				FreeObjects();
				bStartToLoad = false;
				// Delphi's Free does nothing on nil: F and ASum stay nil when only the database is built.
				F?.Free();
				ASum?.Free();
				Frame.FDRManager.Free();
				m_bClassTerminat = true;
			}
		}

		/// <summary>
		/// Frees the loader manager and the finish event, and records that it ran; Dispose calls it
		/// at most once.
		/// </summary>
		public void Do_Destroy()
		{
			FreeAndNilRef(ref m_LoaderMgr);
			m_FinishEvent.Free();
			bDo_DestroyCalled = true;
		}
		private bool Disposed_;
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Do_Destroy();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Called from outside the worker to cancel: it sets the progress object's StopImport and
		/// the database's Canceled flag. Because m_EndExecCalled is set only when a database handle
		/// exists, a call made before then can be repeated.
		/// </summary>
		public void EndExecution()
		{
			if (!m_EndExecCalled) 
			{
				if (UIGeneralClasses.Units.UIGeneralClasses.GetProgressObject() != null) 
				{
					UIGeneralClasses.Units.UIGeneralClasses.GetProgressObject().StopImport = true;
				}
				if (m_DBHandle != null) 
				{
					m_DBHandle.Canceled = true;
					rLoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmCanceled;
					m_EndExecCalled = true;
				}
			}
		}
		/// <summary>
		/// Runs HandleUI on the main thread; does nothing in COM server mode.
		/// </summary>
		public void CallFromMainThreadContext()
		{
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode) 
			{
				Synchronize(HandleUI);
			}
		}
		/// <summary>
		/// Each call reads the LMinTime setting. The loader manager and callback are rebuilt only
		/// when m_NeedToCallInit is set, and a failure is recorded in rLoadInfo as a fatal end.
		/// </summary>
		public void Init()
		{
			if (m_NeedToCallInit)
			{
				Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
				m_iDurationToSleep = (System.UInt32)Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadInteger("General", "LMinTime", 4000);
				try
				{
					FreeAndNilRef(ref m_LoaderMgr);
					m_LoaderMgr = new TAnalysisLoaderMgr();
					m_LoaderCallBack = new TLoaderCallBack();
					m_LoaderMgr.SetCallBacks(m_LoaderCallBack);
					m_NeedToCallInit = false;
				}
				catch (System.Exception E)
				{
					System.Exception e = E;
					rLoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmFatalError;
					rLoadInfo.sFatalError = e.Message;
				}
			}
		}
		public void SetDBConfigData(LRTypes.DBConfigRec iDBCfgData)
		{
			rDBCfgData = iDBCfgData;
		}
		/// <summary>
		/// Sends the result name together with both configuration records as XML; m_LoaderMgr must
		/// already exist.
		/// </summary>
		public void DeleteResult(string ResultName)
		{
			string xmlStr;

			xmlStr = RecsToXMLConv.Units.RecsToXMLConv.LoaderRecordsToXML(rLoadInfo, rDBCfgData);
			m_LoaderMgr.DeleteResult(ResultName, xmlStr);
		}

		/// <summary>
		/// Queues an init-only pass and wakes the thread, which starts it the first time.
		/// </summary>
		public void CheckInit()
		{
			if (m_NeedToCallInit) 
			{
				m_JustInit = true;
				bStartToLoad = true;
				Resume();
			}
		}
		/// <summary>
		/// Holds a file path: it is opened as the scenario ini, and its folder receives the
		/// definition files.
		/// </summary>
		[Browsable(false)]
		public System.String ResultDirectory
		{
			get
			{
				System.String Result;
				Result = m_ResultDirectory;
				 return Result;
	 }
  set
  {
	  m_ResultDirectory = value;
  }
		}
		/// <summary>
		/// Work and temp folder for the result manager; with its last 6 characters removed it
		/// prefixes the FD output files.
		/// </summary>
		[Browsable(false)]
		public System.String OutPutLocation
		{
			get
			{
				System.String Result;
				Result = m_OutPutLocation;
				 return Result;
	 }
  set
  {
	  m_OutPutLocation = value;
  }
		}
		[Browsable(false)]
		public TLra_RCDimensionData EventMetaData
		{
			get
			{
				TLra_RCDimensionData Result;
				Result = m_EventMetaData;
				 return Result;
	 }
  set
  {
	  m_EventMetaData = value;
  }
		}
		/// <summary>
		/// False after any fatal error, cancel or lack of disk space.
		/// </summary>
		[Browsable(false)]
		public bool EndedWithSuccess
		{
			get
			{
				bool Result;
				Result = m_Success;
				 return Result;
	 }
		}
		[Browsable(false)]
		public bool QueryTerminated
		{
			get
			{
				bool Result;
				Result = m_bClassTerminat;
				 return Result;
	 }
  set
  {
	  m_bClassTerminat = value;
  }
		}
		/// <summary>
		/// Set true before CheckInit or a load to make Init rebuild the loader manager.
		/// </summary>
		[Browsable(false)]
		public bool NeedToCallInit
		{
			get
			{
				bool Result;
				Result = m_NeedToCallInit;
				 return Result;
	 }
  set
  {
	  m_NeedToCallInit = value;
  }
		}
		/// <summary>
		/// Copied into rLoadInfo.iNumResults when a load starts.
		/// </summary>
		[Browsable(false)]
		public System.Int32 NumResults
		{
			get
			{
				System.Int32 Result;
				Result = m_NumResults;
				 return Result;
	 }
  set
  {
	  m_NumResults = value;
  }
		}
		/// <summary>
		/// Write-only; a non-empty name also sets the result's test ID to -1.
		/// </summary>
		[Browsable(false)]
		public System.String ResultTDName
		{
  set
  {
	  m_ResultTDName = value;
  }
		}
		[Browsable(false)]
		public TEvent FinishEvent
		{
			get
			{
				TEvent Result;
				Result = m_FinishEvent;
				 return Result;
			}
		}
		/// <summary>
		/// The first call starts the thread; later calls resume it after Execute has suspended it.
		/// </summary>
		public void Resume()
		{
			if (!Handle.IsAlive) 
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
		/// The finish event starts non-signaled, and the apartment state is set before the thread
		/// runs.
		/// </summary>
		public TLoaderThread() : base(true)
		{
			m_FinishEvent = new TEvent(false);
			m_FinishEvent.ResetEvent();
			Initialize();
		}
		/// <summary>
		/// Unlike the early cancel check, this marks the load as canceled whatever EndLoadMode
		/// held; it frees the database handle, the directory collection and the result manager.
		/// </summary>
		private static void CancelLoad(ref TAnalyzeFrame Frame, TLoaderThread Self)
		{
			Self.m_Success = false;
			Self.m_DBHandle.DisConnectFromeDataBase();
			Self.m_DBHandle.Free();
			FreeAndNilRef(ref Self.m_DirsCollection);
			Self.m_bClassTerminat = true;
			Frame.FDRManager.Free();
			Self.rLoadInfo.EndLoadMode = LRTypes.TEndLoadMode.lmCanceled;
		}
	}
}
