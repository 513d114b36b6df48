/*
 * Manages the set of load-test results opened in one analysis workspace, along with the database
 * handle, metadata objects, directories collection and per-result script lists they share. Results
 * enter through three AddResult overloads: importing from a result path, reloading from a
 * workspace ini section, or adopting an already built result. Each overload keeps m_ResultList and
 * m_ResultNames in step and then recalculates session times, metadata, script structure and
 * product code. The first result creates the database handle and metadata, later results refresh
 * them, and removing the last result tears them down again. Workspace state goes to and from an
 * ini file through SaveToFile, SaveToSessionFile and ReadFromFile, and SwitchToFullData moves a
 * summary-data workspace onto its full database.
 */
namespace LraResult
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using LRTypes;
	using LraDataBuilder;
	using LraTime;
	using Workarounds;
	using database;
	using dimension;
	using ScenarioDoc;
	using DirsCollection;



	[Borland.Delphi.TUnitNameAttribute("LraResult")]
	public partial class TLra_ResultMgr : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentVirtuals
	{
		/// <summary>
		/// Ordinal, case-sensitive comparison that treats null as an empty string. It returns 0
		/// only on an exact match, and the callers below test its result against 0 for equality.
		/// </summary>
		private static int CompareStr(string S1, string S2)
		{
			return string.CompareOrdinal(S1 ?? "", S2 ?? "");
		}

		/// <summary>
		/// One-based substring in the manner of Delphi Copy. A null string, an Index past the end
		/// or a non-positive Count gives "". An Index below 1 is raised to 1, and Count is trimmed
		/// to what remains. Example: CopyStr("abcdef", 2, 3) returns "bcd", and CopyStr("abc", 2,
		/// 10) trims Count to 2 and returns "bc".
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			if (S == null)
			{
				return "";
			}
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > S.Length || Count <= 0)
			{
				return "";
			}
			if (Count > S.Length - Index + 1)
			{
				Count = S.Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Makes sure the workspace has its own alert-rules file, "&lt;workspace
		/// name&gt;_SAP_Rules.xml", in the workspace folder. When the file is missing it is seeded
		/// from the default rules file under Diagnostics\Alerts in the dat directory. The path is
		/// then recorded in m_AlertsPath and handed to the session's alert manager when one exists.
		/// An existing file is left untouched, so repeated calls keep whatever it already holds.
		/// </summary>
		internal void EnsureAlertsConfigurationExistence()
		{
			string SummryFDPath;
			string Summry;
			string SummryFD;
			// The workspace path needs a non-empty directory part, because the last-character
			// index below fails on an empty string.
			Summry = Borland.Vcl.Units.SysUtils.ExtractFileDir(m_WorkSpacePath);
			// A backslash is appended unless the directory already ends with one, so the file name
			// can be concatenated directly.
			if (Summry[Summry.Length - 1] != '\\')
			{
				Summry = Summry + "\\";
			}
			SummryFD = Borland.Vcl.Units.SysUtils.ExtractFileName(m_WorkSpacePath);
			// GetFileNameWithNoExt's result for the workspace file name becomes the prefix of the
			// rules file name.
			SummryFD = Lra_Functions.Units.Lra_Functions.GetFileNameWithNoExt(SummryFD);
			SummryFD = SummryFD + "_" + "SAP_Rules.xml";
			SummryFDPath = Summry + SummryFD;
			string defaultRulesFilePath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "Diagnostics\\Alerts" + "\\" + "SAP_Rules.xml";
			if (!!Borland.Vcl.Units.SysUtils.FileExists(SummryFDPath))
			{
				;
			}
			else
			{
				// The final false lets CopyFile overwrite an existing target; on this branch the
				// target was not found.
				Borland.Vcl.Units.Windows.CopyFile(defaultRulesFilePath, SummryFDPath, false);
			}
			// Set on both branches, whether the file already existed or was just copied.
			m_AlertsPath = SummryFDPath;
			// Without a global session manager or alert manager, the rules file is only copied and
			// recorded, not loaded.
			if (SessionMgr.Units.SessionMgr.GSessionMgr == null || SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager == null)
			{
				;
			}
			else
			{
				SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.ReadConfigFiles((int)DiagAlerts.TAlertConfigFiles.AR_RULES, m_AlertsPath);
			}
		}

		/// <summary>
		/// Setter behind SummaryDataMode. The new value is stored when no results are loaded, when
		/// bMode is false, or when the mode is already on. The only refused change is switching
		/// summary mode on while results exist and it is currently off. Example: with 2 results and
		/// m_SummaryDataMode false, SetSummaryDataMode(true) evaluates !(true) | false, which is
		/// false, so the mode stays off.
		/// </summary>
		internal void SetSummaryDataMode(bool bMode)
		{
			if (!(GetResultCount() > 0 & bMode) | m_SummaryDataMode)
			{
				m_SummaryDataMode = bMode;
			}
		}

		/// <summary>
		/// Reports the database handle's Saved flag, or false when no handle has been created yet.
		/// The DBSaved property reads through here.
		/// </summary>
		internal bool GetDBObjectSaved()
		{
			bool Result;
			if (this.m_DBHandle == null)
			{
				Result = false;
			}
			else
			{
				Result = this.m_DBHandle.Saved;
			}
			return Result;
		}

		/// <summary>
		/// Writes the handle's Saved flag, and does nothing while no handle exists.
		/// </summary>
		internal void SetDBObjectSaved(bool svDB)
		{
			if (!(this.m_DBHandle != null))
			{
				;
			}
			else
			{
				this.m_DBHandle.Saved = svDB;
			}
		}

		/// <summary>
		/// Rebuilds m_AggMTDGroups, the metadata groups affected by aggregation, from the
		/// MTDGroupToAggEventMap section of the chart-groups file. In auto-aggregation mode it
		/// takes the mapped entry of each category whose bAggOn flag is set. In summary-data mode
		/// it maps each group listed under AggProps/MTDGroupsAffected in SummaryData.ini and also
		/// loads SummaryAggUIFields. In any other mode f stays null. The list object is reused
		/// across calls and only cleared.
		/// </summary>
		internal void ReadAggMTDGroups()
		{
			int i;
			Borland.Vcl.TStringList Temp;
			MyIniFiles.TMyMemIniFile GranularitiesFile;
			string f = null;
			if (this.m_AggMTDGroups == null)
			{
				this.m_AggMTDGroups = new Borland.Vcl.TStringList();
			}
			else
			{
				this.m_AggMTDGroups.Clear();
			}
			// Called before GChartGroupsFile is read below.
			Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(false);
			if (this.DataCollectionInfo.DataCreationMode != ((int)TLr_DataCreationMode.DCM_AUTOAGG))
			{
				if (this.DataCollectionInfo.DataCreationMode != ((int)TLr_DataCreationMode.DCM_SUMMARY_DATA))
				{
					;
				}
				else
				{
					// SummaryData.ini is read from the dat directory. Both it and Temp are freed
					// in the finally block even if a read throws.
					GranularitiesFile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "SummaryData.ini", false);
					Temp = new Borland.Vcl.TStringList();
					try
					{
						// MTDGroupsAffected is a comma-separated list of group names, which is
						// split into Temp.
						f = GranularitiesFile.ReadString("AggProps", "MTDGroupsAffected", "");
						Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(f, Temp, false);
						f = "";
						for (i = 0; i < Temp.Count; i++)
						{
							// Each mapped value gets a comma in front, so f starts with ','.
							// Example: groups A and B mapping to "x" and "y" give ",x,y".
							f = f + ",";
							f = f + Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", Temp.get_Strings(i), "");
						}
						// Read inside the same try block, while the ini object is still alive.
						this.DataCollectionInfo.SummaryAggUIFields = GranularitiesFile.ReadString("AggProps", "GroupedFieldsUI", "");
					}
					finally
					{
						GranularitiesFile.Free();
						Temp.Free();
					}
				}
			}
			else
			{
				// Categories are appended in a fixed order, each after a comma except the
				// transactions entry. Example: with transactions and web enabled, f is
				// "<Transactions entry>,<Web entry>". With transactions off, null + "," makes f
				// begin with a comma.
				if (this.DataCollectionInfo.bAggOnTrnas)
				{
					f = Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", "Transactions", "");
				}
				if (this.DataCollectionInfo.bAggOnDataPoints)
				{
					f = f + "," + Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", "DataPoints", "");
				}
				if (this.DataCollectionInfo.bAggOnWeb)
				{
					f = f + "," + Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", "Web", "");
				}
				if (this.DataCollectionInfo.bAggOnErrors)
				{
					f = f + "," + Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", "Errors", "");
				}
				if (this.DataCollectionInfo.bAggOnMon)
				{
					f = f + "," + Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", "Monitors", "");
				}
			}
			// All branches end here, so the list is refilled even when nothing was gathered.
			Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(f, this.m_AggMTDGroups, false);
		}

		/// <summary>
		/// Sets the session language from the sLanguage key of the Intl section of the Windows
		/// profile, and resets the build number. Because the default is "noval", a missing key
		/// still returns a non-zero length and stores "noval". "ENU" is used only when the call
		/// returns 0 characters or throws. The 256-character buffer bounds the value read.
		/// </summary>
		internal void InitLocalEnvVars()
		{

			try
			{
				System.Text.StringBuilder SesLang = new System.Text.StringBuilder(256);
				uint Len = Borland.Vcl.Units.Windows.GetProfileString("Intl", "sLanguage", "noval", SesLang, 256);
				if (Len > 0)
				{
					m_SesLang = SesLang.ToString();
				}
				else
				{
					m_SesLang = "ENU";
				}
			}
			catch (System.Exception)
			{
				m_SesLang = "ENU";
			}
			m_BuildNumber = 0;
		}

		/// <summary>
		/// Depth-first walk of a scenario tree that fills m_ScriptsHashTable with one TList of
		/// TScriptDescriptor per result name. A result item passes its ItemName down as the key for
		/// its children, while other items pass on the key they received. Each script item adds its
		/// PathToScript under the current key unless the same path, matched ordinally, is already
		/// listed there. Each new descriptor takes the next m_ScriptsUniqueCounter value. A null
		/// item or a missing table stops the walk at that node.
		/// </summary>
		internal void TraverseScenarioItems(object scenarioItem, bool isRoot, string resultName)
		{
			ScenarioDoc.TScenarioItem currentScenarioItem;
			int i;
			Borland.Vcl.TList scriptsList;
			bool isExist;
			GeneralClasses.TScriptDescriptor newScriptDescriptor;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems has entered.", "", -1);
			if (scenarioItem == null || m_ScriptsHashTable == null)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems is exiting since scenarioItem is nil or m_ScriptsHashTable is nil", "", -1);
				return;
			}
			currentScenarioItem = scenarioItem as ScenarioDoc.TScenarioItem;
			// Only the top call has isRoot true. A root of any type other than SCN_ITEM_NONE is
			// not walked at all, which leaves the table as it was.
			if (isRoot && currentScenarioItem.ItemType != ScenarioDoc.TScenarioItemType.SCN_ITEM_NONE)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems is exiting since currentScenarioItem is root and is not SCN_ITEM_NONE", "", -1);
				return;
			}
			if (currentScenarioItem.ItemType == ScenarioDoc.TScenarioItemType.SCN_ITEM_SCRIPT)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: script item was identified", "", -1);
				// Scripts met before any result item arrive with the key from the top call, which
				// UpdateScriptsStructure sets to "".
				if (m_ScriptsHashTable.ContainsKey(resultName))
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: Result name " + resultName + " exists in the scripts hash table.", "", -1);
					scriptsList = m_ScriptsHashTable[resultName] as Borland.Vcl.TList;
					isExist = false;
					// Linear duplicate check by ScriptPath. A script is listed once per result but
					// can still appear under several results.
					for (i = 0; i < scriptsList.Count; i++)
					{
						if (CompareStr((scriptsList.get_Items(i) as GeneralClasses.TScriptDescriptor).ScriptPath, currentScenarioItem.PathToScript) == 0)
						{
							isExist = true;
							break;
						}
					}
					if (!isExist)
					{
						// The descriptor takes the current counter and the counter is incremented
						// afterwards, so ids run 0, 1, 2 and so on across all results.
						newScriptDescriptor = new GeneralClasses.TScriptDescriptor(currentScenarioItem.PathToScript, m_ScriptsUniqueCounter);
						m_ScriptsUniqueCounter++;
						scriptsList.Add(newScriptDescriptor);
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: Script " + currentScenarioItem.PathToScript + " Was added to the result script list", "", -1);
					}
				}
				else
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: Result name " + resultName + " doesnt exist in the scripts hash table.", "", -1);
					scriptsList = new Borland.Vcl.TList();
					newScriptDescriptor = new GeneralClasses.TScriptDescriptor(currentScenarioItem.PathToScript, m_ScriptsUniqueCounter);
					m_ScriptsUniqueCounter++;
					scriptsList.Add(newScriptDescriptor);
					m_ScriptsHashTable.Add(resultName, scriptsList);
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: Script " + currentScenarioItem.PathToScript + " Was added to the result script list", "", -1);
				}
			}
			// Children are walked for every item type, scripts included. The result-or-not choice
			// in the loop depends on this node's type, not the child's.
			int itemsCount = currentScenarioItem.ItemsCount();
			for (i = 0; i < itemsCount; i++)
			{
				if (currentScenarioItem.ItemType == ScenarioDoc.TScenarioItemType.SCN_ITEM_RESULT)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: currentScenarioItem is SCN_ITEM_RESULT. recursive call to TraverseScenarioItems. ", "", -1);
					this.TraverseScenarioItems(currentScenarioItem.GetItem(i), false, currentScenarioItem.ItemName);
				}
				else
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems: currentScenarioItem is not SCN_ITEM_RESULT. recursive call to TraverseScenarioItems. ", "", -1);
					this.TraverseScenarioItems(currentScenarioItem.GetItem(i), false, resultName);
				}
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.TraverseScenarioItems has ended.", "", -1);
		}

		/// <summary>
		/// Builds a new database handle from DataBaseConfigInfo, which must be filled in first. The
		/// handle's connection open and close notifications are routed through
		/// InternalConnectionOpen and InternalConnectionClose, which re-raise them with this
		/// manager as sender.
		/// </summary>
		internal void CreateDbHandle()
		{
			m_DBHandle = new database.TLra_DatabaseDataModule(DataBaseConfigInfo);
			m_DBHandle.OnConnectionOpened = this.InternalConnectionOpen;
			m_DBHandle.OnConnectionClosed = this.InternalConnectionClose;
		}

		internal void SetWorkSpacePath([System.Runtime.InteropServices.In] string Value)
		{
			m_WorkSpacePath = Value;
		}

		/// <summary>
		/// SLA supervisor of the first result, or null when no results are loaded.
		/// </summary>
		internal SLASupervisorInf.TSLaSupervisorAbstract GetFirstRunSLASupervisor()
		{
			LraResult.TLra_Result firstRun = GetFirstRun();
			SLASupervisorInf.TSLaSupervisorAbstract Result;
			if (firstRun != null)
			{
				Result = firstRun.SLASupervisor;
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Errors-data supervisor of the first result, or null when no results are loaded.
		/// </summary>
		internal ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract GetFirstRunErrorsDataSupervisor()
		{
			LraResult.TLra_Result firstRun = GetFirstRun();
			ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract Result;
			if (firstRun != null)
			{
				Result = firstRun.ErrorsDataSupervisor;
			}
			else
			{
				Result = null;
			}
			return Result;
		}

		/// <summary>
		/// Returns result 0 only when at least one result exists, so callers get null instead of
		/// FirstResultObj being called on an empty list.
		/// </summary>
		internal LraResult.TLra_Result GetFirstRun()
		{
			LraResult.TLra_Result Result = null;
			if (!(this != null & GetResultCount() > 0))
			{
				;
			}
			else
			{
				Result = FirstResultObj();
			}
			return Result;
		}

		/// <summary>
		/// Sets up an empty manager: no results, a session start of 0 and end of -1, the latest
		/// workspace version and MDB database defaults. It also creates two loader granularity
		/// entries (hits and throughput, each at 5 seconds), loads the diagnostics aggregation
		/// groups and creates an empty scripts table. Passing dummy = true skips creating the data
		/// builder. AddResult(string), SwitchToFullData, CreateFullData and IsCompleteDataOverLimit
		/// all use m_DataBuilder, so they need a manager built with false.
		/// </summary>
		public TLra_ResultMgr([System.Runtime.InteropServices.DefaultParameterValue(false)] bool dummy) : base()
		{
			this.LoaderGranArray = new LRTypes.GranularityConfigRec[2];
			Borland.Vcl.TPersistentHelper.Create(this);
			this.m_Metadata = null;
			this.m_GlobalMetadata = null;
			this.m_DataBuilder = null;
			this.m_DirsCollection = null;
			this.m_ResultList = new Borland.Vcl.TList();
			this.m_ResultNames = new Borland.Vcl.TStringList();
			this.m_SessionStartTime.RelativeTime = 0;
			this.m_SessionStartTime.AbsoluteTime = 0;
			this.m_SessionEndTime.RelativeTime = -1;
			this.m_SessionEndTime.AbsoluteTime = -1;
			// New managers start at WSV_LAST; IsLastVersion compares a file's VerNo with the same
			// value.
			this.m_Version = ((int)TLr_WorkSpaceVersion.WSV_LAST);
			this.LoaderGranArray[0].Name = "mic_conn";
			this.LoaderGranArray[0].GranularyTime = ((int)TLr_Granularities.G_5s);
			this.LoaderGranArray[0].UIName = "Hits";
			this.LoaderGranArray[1].Name = "mic_recv";
			this.LoaderGranArray[1].GranularyTime = ((int)TLr_Granularities.G_5s);
			this.LoaderGranArray[1].UIName = "Throughput";
			this.m_AggMTDGroups = null;
			this.m_AggDiagMTDGroups = new Borland.Vcl.TStringList();
			Lra_Functions.Units.Lra_Functions.CheckGChartGroupsFile(false);
			this.m_AggDiagMTDGroups = new Borland.Vcl.TStringList();
			// CommaText splits the Diagnostics mapping into separate group entries.
			this.m_AggDiagMTDGroups.CommaText = Lra_Functions.Units.Lra_Functions.GChartGroupsFile.ReadString("MTDGroupToAggEventMap", "Diagnostics", "");
			this.m_LogFileName = "";
			if (!dummy)
			{
				this.m_DataBuilder = new LraDataBuilder.TLraDataBuilder();
			}
			// Summary mode starts on. ReCalcSessionLevelValues and ReadFromFile later replace it
			// from the results or from the file.
			this.m_SummaryDataMode = true;
			this.DataBaseConfigInfo.DBType = ((int)TLr_DBType.DBT_MDB);
			this.DataBaseConfigInfo.bUseParallelImport = true;
			this.DataBaseConfigInfo.bManagedIndexes = true;
			this.DataBaseConfigInfo.bUseMSSQLSpecOptions = true;
			this.m_TimeFormatCode = 0;
			this.m_ScriptsHashTable = new System.Collections.Hashtable();
			this.m_ScriptsUniqueCounter = 0;
			// Shared logger for the Analysis category, used by the debug traces throughout the
			// class.
			this.m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}

		/// <summary>
		/// Releases everything the manager owns, once only: the Disposed_ flag makes repeat calls
		/// do nothing. Before the metadata is freed, it is written out when the workspace is saved
		/// and either the metadata reports changes or its .mtd file is missing. Results are freed
		/// from last to first, then the lists, the data builder and the aggregation lists. The data
		/// builder is null for a dummy manager, hence the check.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.Disposed_)
			{
				;
			}
			else
			{
				if (m_DBHandle != null)
				{
					m_DBHandle.Free();
				}
				if (m_Metadata != null)
				{
					if (WorkSpaceSaved)
					{
						if ((m_Metadata.NeedToBeSaved | !(Borland.Vcl.Units.SysUtils.FileExists(GetMTDFileName()))))
						{
							SaveMetaData();
						}
					}
					m_Metadata.Free();
				}
				if (m_GlobalMetadata != null)
				{
					m_GlobalMetadata.Free();
				}
				for (int i = this.m_ResultList.Count - 1; i >= 0; i--)
				{
					(this.m_ResultList.get_Items(i) as TLra_Result).Free();
				}
				// FreeAndNil works on a reference variable, so the field is copied out, freed and
				// nilled, and the null is copied back. The same three-line pattern appears
				// wherever the directories collection is dropped.
				object tempobj = m_DirsCollection;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
				m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
				this.m_ResultList.Free();
				this.m_ResultNames.Free();
				if (m_DataBuilder != null)
				{
					m_DataBuilder.Free();
				}
				m_ResultList = null;
				m_ResultNames = null;
				m_GlobalMetadata = null;
				this.m_Metadata = null;
				this.m_AggMTDGroups?.Free();
				this.m_AggDiagMTDGroups.Free();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// True only for an MSSQL database whose upper-cased server name equals GetLocalMachineName
		/// under ordinal comparison, so the two names must match in case as well as in text. An MDB
		/// workspace returns false.
		/// </summary>
		public bool DBConnectedToLocalServer()
		{
			bool Result;
			if (!(DataBaseConfigInfo.DBType == ((int)TLr_DBType.DBT_MSSQL) && CompareStr(Borland.Vcl.Units.SysUtils.UpperCase(DataBaseConfigInfo.sServerName), Lra_Functions.Units.Lra_Functions.GetLocalMachineName()) == 0))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		/// <summary>
		/// Count of loaded results. The add and delete methods keep m_ResultList and m_ResultNames
		/// the same length.
		/// </summary>
		public int GetResultCount()
		{
			int Result = this.m_ResultList.Count;
			return Result;
		}

		/// <summary>
		/// Negative indexes and indexes above Count raise ELra_ResultError. The item is read with
		/// an as cast, so an entry of another type comes back null.
		/// </summary>
		public LraResult.TLra_Result GetResult(int Index)
		{
			LraResult.TLra_Result Result;
			if (!(Index > m_ResultList.Count || Index < 0))
			{
				;
			}
			else
			{
				throw new ELra_ResultError("Index out of bounds");
			}
			Result = m_ResultList.get_Items(Index) as LraResult.TLra_Result;
			return Result;
		}

		/// <summary>
		/// Finds a result by the file-name part of its ResultName, using an exact, case-sensitive
		/// match, and returns the first hit or null. Example: a result named C:\res\run1\run1.lrr
		/// is found by "run1.lrr" but not by "run1".
		/// </summary>
		public LraResult.TLra_Result GetResultByName(string ResName)
		{
			int i;
			LraResult.TLra_Result resultObj;
			for (i = 0; i < GetResultCount(); i++)
			{
				resultObj = GetResult(i);
				if (CompareStr(Borland.Vcl.Units.SysUtils.ExtractFileName(resultObj.ResultName), ResName) == 0)
				{
					return resultObj;
				}
			}
			return null;
		}

		/// <summary>
		/// Moves the workspace from summary data to the full database that the data builder
		/// produced, and returns a TMessageType_ code. The last result stops being summary data and
		/// takes its edge filter, web granularity and aggregation settings from the builder's load
		/// info. A saved workspace gets the temporary full-data files copied beside it and its ini
		/// updated. An unsaved one switches its database to the builder's configuration in place.
		/// Both paths then rebuild metadata, aggregation groups and the masters map. An exception
		/// returns SwtfdMT_ERROR without undoing steps already taken.
		/// </summary>
		public int SwitchToFullData()
		{
			int Result;
			string NewFD;
			string TCSessionName;
			string NewSummaryDataAsc;
			string NewSummaryDataHTML;
			LraResult.TLra_Result ResOject;
			int i;
			int DialogStatus;
			int reqMB;
			MyIniFiles.TMyMemIniFile TempFile;
			long fileSize;
			long freeSpace;
			string OldFDPath;
			string TempMdbPath;
			string TempAscPath;
			string TempHtmlPath;
			string DirsDefFile;
			string OldDBName;
			DirsCollection.TLra_DirsCollection OldDirsCollection;
			object tempobj;
			// Sibling names of the workspace file are made by replacing every ".lra" in the path.
			// Example: C:\w\a.lra gives C:\w\a.mdb, a.mtd, a.asc and a.html.
			NewFD = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpacePath, ".lra", ".mdb", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			TCSessionName = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpacePath, ".lra", ".mtd", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			NewSummaryDataAsc = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpacePath, ".lra", ".asc", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			NewSummaryDataHTML = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpacePath, ".lra", ".html", Borland.Vcl.TReplaceFlags.rfReplaceAll);
			try
			{
				// The switched result is the last one in the list.
				ResOject = GetResult(m_ResultList.Count - 1);
				ResOject.bResInSummaryData = false;
				ResOject.TimeEdgeFilterInfo.bFilterEdges = m_DataBuilder.rLoadInfo.bFilterEdges;
				ResOject.TimeEdgeFilterInfo.FEStartTime = m_DataBuilder.rLoadInfo.FEStartTime;
				ResOject.TimeEdgeFilterInfo.FEEndTime = m_DataBuilder.rLoadInfo.FEEndTime;
				ResOject.WebGranularity = m_DataBuilder.rLoadInfo.DataCollectionCfg.iWebGranu;
				// Without aggregation the mode becomes full entry. With aggregation, the default
				// auto-aggregation set-up is applied only when the builder reports a positive
				// granularity: Vuser ID is ignored, transactions, data points and web are
				// aggregated, and monitors and errors are not.
				if (!(m_DataBuilder.rLoadInfo.AggUsed))
				{
					DataCollectionInfo.DataCreationMode = ((int)TLr_DataCreationMode.DCM_FULL_ENTRY);
				}
				else
				{
					DataCollectionInfo.DataCreationMode = ((int)TLr_DataCreationMode.DCM_AUTOAGG);
					if (m_DataBuilder.rLoadInfo.iAutoAggGranu > 0)
					{
						DataCollectionInfo.AggIgnoreFields = "Vuser ID";
						DataCollectionInfo.AggIgnoreUIFields = "VuserID";
						DataCollectionInfo.bAggOnTrnas = true;
						DataCollectionInfo.bAggOnDataPoints = true;
						DataCollectionInfo.bAggOnWeb = true;
						DataCollectionInfo.bAggOnMon = false;
						DataCollectionInfo.bAggOnErrors = false;
						DataCollectionInfo.BaseAggGran = m_DataBuilder.rLoadInfo.iAutoAggGranu;
					}
				}
				m_LogFileName = m_DataBuilder.rLoadInfo.ErrorsLogFileName;
				if (WorkSpaceSaved)
				{
					// The connection is closed, with a short pause, before the temporary full-data
					// database file is measured and moved.
					DBHandle.DisConnectFromeDataBase();
					Borland.Vcl.Units.Windows.Sleep(50);
					OldFDPath = TempFDPath;
					// Companions of the temporary database are found by replacing "FD.mdb" in its
					// path. Example: C:\t\xFD.mdb gives C:\t\xFD.mtd, xFD.Asc and xFD.html.
					TempMdbPath = Borland.Vcl.Units.SysUtils.StringReplace(OldFDPath, "FD.mdb", "FD.mtd", Borland.Vcl.TReplaceFlags.rfReplaceAll);
					TempAscPath = Borland.Vcl.Units.SysUtils.StringReplace(OldFDPath, "FD.mdb", "FD.Asc", Borland.Vcl.TReplaceFlags.rfReplaceAll);
					TempHtmlPath = Borland.Vcl.Units.SysUtils.StringReplace(OldFDPath, "FD.mdb", "FD.html", Borland.Vcl.TReplaceFlags.rfReplaceAll);
					fileSize = Lra_Functions.Units.Lra_Functions.MyGetFileSize(OldFDPath);
					freeSpace = Lra_Functions.Units.Lra_Functions.GetFreeDiskSpaceForDirectory(NewFD);
					// A free-space value of -1 skips this check. The shortfall is shown in
					// megabytes, rounded up: 2,300,000 bytes short gives 2.3 + 0.499 = 2.799,
					// which rounds to 3. The drive shown is the first character of NewFD.
					if (fileSize > freeSpace && freeSpace > -1)
					{
						reqMB = (int)System.Math.Round((double)(fileSize - freeSpace) / 1e+06 + 0.499);
						DialogStatus = Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_SPAC_FOR_FD1 + Borland.Vcl.Units.SysUtils.IntToStr(reqMB) + LraConstants.Units.LraConstants.NO_SPAC_FOR_FD2 + NewFD[0].ToString() + LraConstants.Units.LraConstants.NO_SPAC_FOR_FD3, Borland.Vcl.Units.Forms.Application.Title, (int)(Borland.Vcl.Units.Windows.MB_OKCANCEL | Borland.Vcl.Units.Windows.MB_ICONWARNING | Borland.Vcl.Units.Windows.MB_DEFBUTTON2));
						// Any answer other than OK returns before any file has been deleted.
						if (DialogStatus != ((int)Borland.Vcl.Units.Windows.IDOK))
						{
							return (int)TMessageType_.SwtfdMT_NOT_ENOUGH_SPACE;
						}
					}
					// The old summary companions beside the workspace are deleted so the copies
					// made further down can take their names.
					Lra_Functions.Units.Lra_Functions.SafeDeleteFile(TCSessionName);
					Lra_Functions.Units.Lra_Functions.SafeDeleteFile(NewSummaryDataAsc);
					Lra_Functions.Units.Lra_Functions.SafeDeleteFile(NewSummaryDataHTML);
					// An MDB database is replicated from the temporary file to the workspace's
					// .mdb, and the temporary file is the one removed later. For MSSQL, the
					// database named in DataBaseConfigInfo is the one removed.
					if (m_DataBuilder.rDBCfgData.DBType != ((int)TLr_DBType.DBT_MSSQL))
					{
						OldDBName = OldFDPath;
						DBHandle.ReplicateDataBase(NewFD, OldFDPath);
					}
					else
					{
						OldDBName = DataBaseConfigInfo.sDBName;
					}
					// The temporary database's directories definition sits in a folder named after
					// that file without its extension. Example: C:\t\xFD.mdb gives
					// C:\t\xFD\DirsDef.def.
					DirsDefFile = CopyStr(OldFDPath, 1, (OldFDPath?.Length ?? 0) - (Borland.Vcl.Units.SysUtils.ExtractFileExt(OldFDPath)?.Length ?? 0)) + "\\" + "DirsDef.def";
					OldDirsCollection = new DirsCollection.TLra_DirsCollection(DirsDefFile, false, false);
					try
					{
						// Its directories are copied to this workspace's location and the
						// originals deleted. The collection object is freed even if that fails.
						OldDirsCollection.CopyTo(GetDirsLocation());
						OldDirsCollection.DeleteAll();
					}
					finally
					{
						OldDirsCollection.Free();
					}
					// The handle is pointed at the new physical location, and the old database is
					// removed while Saved is false. Saved is set back to true before reconnecting.
					m_DataBuilder.rDBCfgData.sDataBaseLocation = DBHandle.GetPhysicalDBLocation();
					DBHandle.SetConfigData(m_DataBuilder.rDBCfgData);
					DBHandle.Saved = false;
					DBHandle.RemoveDataBase(OldDBName);
					// The cached directories collection is dropped, so the next access recreates
					// it at the saved location.
					tempobj = m_DirsCollection;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
					m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
					DBHandle.Saved = true;
					DBHandle.SkipAttach = true;
					// A failed reconnection returns SwtfdMT_ERROR, by which point the files have
					// already been moved.
					if (!DBHandle.ConnectToDataBase(false, true))
					{
						return (int)TMessageType_.SwtfdMT_ERROR;
					}
					// DataBaseConfigInfo takes the builder's configuration only after a successful
					// connection.
					DataBaseConfigInfo = m_DataBuilder.rDBCfgData;
					Borland.Vcl.Units.Windows.CopyFile(TempMdbPath, TCSessionName, false);
					Borland.Vcl.Units.Windows.CopyFile(TempAscPath, NewSummaryDataAsc, false);
					Borland.Vcl.Units.Windows.CopyFile(TempHtmlPath, NewSummaryDataHTML, false);
					// The .lra ini is updated in place: the summary flag goes off, Result0's graph
					// count is reset, the new database name and type are written, and the switched
					// result is rewritten under its ResultN section.
					TempFile = new MyIniFiles.TMyMemIniFile(m_WorkSpacePath, false);
					TempFile.WriteBool("Workspace", "IsSummaryData", false);
					TempFile.WriteInteger("Result0", "NumGraphs", 0);
					TempFile.WriteString("Workspace", "DataBaseName", DataBaseConfigInfo.sDBName);
					TempFile.WriteInteger("Workspace", "DBType", DataBaseConfigInfo.DBType);
					ResOject.SaveToFile(TempFile, "Result" + Borland.Vcl.Units.SysUtils.IntToStr(m_ResultList.Count - 1));
					TempFile.UpdateFile();
					TempFile.Free();
				}
				else
				{
					// For an unsaved workspace, the workspace path itself names the temporary
					// database. The first free keeps the directories on disk because
					// SetDelOnFree(false) is called. The DirsCollection property then builds a
					// fresh collection, whose DeleteAll clears the directories, and that
					// collection is freed too.
					OldFDPath = m_WorkSpacePath;
					this.DirsCollection.SetDelOnFree(false);
					tempobj = m_DirsCollection;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
					m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
					this.DirsCollection.DeleteAll();
					tempobj = m_DirsCollection;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
					m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
					// Example: C:\t\xATWS.mdb becomes C:\t\xFD.mdb, and each result's ResultDBName
					// follows it in the loop below.
					m_WorkSpacePath = Borland.Vcl.Units.SysUtils.StringReplace(m_WorkSpacePath, "ATWS.mdb", "FD.mdb", Borland.Vcl.TReplaceFlags.rfReplaceAll);
					DBHandle.DisConnectFromeDataBase();
					if (m_DataBuilder.rDBCfgData.DBType != ((int)TLr_DBType.DBT_MSSQL))
					{
						OldDBName = OldFDPath;
					}
					else
					{
						OldDBName = DataBaseConfigInfo.sDBName;
					}
					DBHandle.RemoveDataBase(OldDBName);
					DataBaseConfigInfo = m_DataBuilder.rDBCfgData;
					DBHandle.SkipAttach = true;
					DBHandle.SetConfigData(DataBaseConfigInfo);
					DBHandle.ConnectToDataBase(false, true);
					for (i = 0; i < m_ResultList.Count; i++)
					{
						(m_ResultList.get_Items(i) as LraResult.TLra_Result).ResultDBName = m_WorkSpacePath;
					}
				}
				// Common tail: summary mode is left and the metadata objects are rebuilt from the
				// workspace path. The aggregation groups and the masters map follow, then the
				// global metadata, which needs both the metadata and DataCollectionInfo.
				m_SummaryDataMode = false;
				m_GlobalMetadata.Free();
				m_Metadata.Free();
				m_GlobalMetadata = null;
				m_Metadata = null;
				m_Metadata = new metadata_info.TGalratra_MetadataInfo(m_WorkSpacePath, m_DBHandle);
				m_Metadata.SetStartEndTime(ref m_SessionStartTime.RelativeTime, ref m_SessionEndTime.RelativeTime);
				m_Metadata.SetEventParamValues(null);
				ReadAggMTDGroups();
				LoadMastersMapForWiseQuery();
				m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, DataCollectionInfo);
				Result = (int)TMessageType_.SwtfdMT_OKAY;
			}
			catch (System.Exception)
			{
				Result = (int)TMessageType_.SwtfdMT_ERROR;
			}
			return Result;
		}

		/// <summary>
		/// Imports a new result from ResultName into the workspace's database and returns it, or
		/// returns null when the database cannot be connected. The first result also names and
		/// creates the database, creates the handle and copies the result's notes files; later
		/// results share all of these. An import that does not end with CLRS_SUCCESS is removed
		/// again and reported by throwing ELra_ResultError. A successful import rebuilds or
		/// refreshes metadata, exports a Run-status table for TD, and updates directories, script
		/// structure and product code.
		/// </summary>
		public LraResult.TLra_Result AddResult(string ResultName)
		{
			LraResult.TLra_Result Result;
			int ResNum;
			LraResult.TLra_Result ResOject;
			bool MasterExist = false;
			string TempResName;
			string errMsg;
			metadata.TLra_MetadataDataModule rptMdm;
			bool removeMaster;
			string dbCfgName;
			m_LogFileName = "";
			// The builder learns the temp and directories locations, and the alert rules are
			// ensured, before any import work begins.
			m_DataBuilder.SetDirectories(m_TempPath, GetDirsLocation());
			EnsureAlertsConfigurationExistence();
			// A database name is generated only when none is set, so later results reuse the first
			// result's database.
			if (CompareStr(DataBaseConfigInfo.sDBName, "") == 0)
			{
				// Keeps what AnsiStrRScan returns for the last backslash, minus its first
				// character, and then removes the dots. ResultName needs at least one character
				// other than '.' after that point; otherwise the index below fails on an empty
				// string.
				TempResName = CopyStr(Workarounds.Units.Workarounds.AnsiStrRScan(ResultName, '\\'), 2, int.MaxValue);
				TempResName = Lra_Functions.Units.Lra_Functions.RemoveChar(TempResName, '.');
				// Names starting with a digit get the prefix "ANA". Others use their first four
				// characters, or all of them when shorter. Spaces become underscores afterwards.
				// Example: "my run.lrr" gives "my r" + unique part + "DB", then "my_r...".
				if (TempResName[0] >= '0' && TempResName[0] <= '9')
				{
					dbCfgName = "ANA" + Lra_Functions.Units.Lra_Functions.GenerateUniqString(ResultName) + "DB";
				}
				else
				{
					if (TempResName.Length > 4)
					{
						dbCfgName = CopyStr(TempResName, 1, 4) + Lra_Functions.Units.Lra_Functions.GenerateUniqString(ResultName) + "DB";
					}
					else
					{
						dbCfgName = TempResName + Lra_Functions.Units.Lra_Functions.GenerateUniqString(ResultName) + "DB";
					}
				}
				DataBaseConfigInfo.sDBName = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(dbCfgName, " ", "_");
			}
			// The database location is always the workspace path.
			DataBaseConfigInfo.sDataBaseLocation = m_WorkSpacePath;
			// First result only: the handle and a new database are created, and MasterExist
			// records whether both notes files were copied.
			if (m_ResultNames.Count == 0)
			{
				InitLocalEnvVars();
				CreateDbHandle();
				DBHandle.CreateNewDataBase();
				MasterExist = CopyNotesFiles(ResultName);
			}
			m_DataBuilder.rDBCfgData = DataBaseConfigInfo;
			// Connecting is a probe. The connection is closed while the TLra_Result is
			// constructed, whose ImportEndStatus is checked below, and reopened afterwards.
			if (!DBHandle.ConnectToDataBase(false, true))
			{
				Result = null;
			}
			else
			{
				DBHandle.DisConnectFromeDataBase();
				ResNum = m_ResultList.Add(new LraResult.TLra_Result(ResultName, m_WorkSpacePath, this));
				DBHandle.OpenConnection();
				// The name is added right after the result, so both lists stay aligned for
				// DeleteResult.
				m_ResultNames.Add(ResultName);
				ResOject = m_ResultList.get_Items(ResNum) as LraResult.TLra_Result;
				if (ResOject.ImportEndStatus != ((int)TClr_LoadingResultStatus.CLRS_SUCCESS))
				{
					errMsg = "";
					// Only abort and copy failures get a message; other failure codes throw with
					// an empty message. In COM server mode, a non-empty FatalError from the result
					// replaces the generic text.
					switch (ResOject.ImportEndStatus)
					{
						case (int)TClr_LoadingResultStatus.CLRS_ANALYSIS_ABORT:
							errMsg = LraConstants.Units.LraConstants.ANALYSIS_ABORT1 + ResultName + LraConstants.Units.LraConstants.ANALYSIS_ABORT2;
							break;
						case (int)TClr_LoadingResultStatus.CLRS_CANT_COPY:
							if ((Lra_Functions.Units.Lra_Functions.COMServerMode && CompareStr(ResOject.FatalError, "") != 0))
							{
								errMsg = ResOject.FatalError;
							}
							else
							{
								errMsg = LraConstants.Units.LraConstants.ANALYSIS_FAIL + ResultName;
							}
							break;
					}
					if (ResOject.ImportEndStatus == ((int)TClr_LoadingResultStatus.CLRS_CANT_COPY))
					{
						m_LogFileName = ResOject.LogFileName;
					}
					// The failed result is already counted here. When it is the only result, its
					// data is not removed from the database. With exactly two results, removal
					// depends on the metadata's cross-mode check. With more than two, its data is
					// removed.
					removeMaster = true;
					if (m_ResultNames.Count == 2 && m_Metadata != null)
					{
						removeMaster = m_Metadata.CheckIfInCrossMode();
					}
					if (m_ResultNames.Count == 1)
					{
						DeleteResult(ResNum, false);
					}
					else
					{
						DeleteResult(ResNum, removeMaster);
					}
					throw new ELra_ResultError(errMsg);
				}
				// For the first result, the metadata is built from the handle and given the
				// session window and the result's event metadata. The event metadata is then freed
				// and set to null once the global metadata exists.
				if (m_ResultNames.Count == 1)
				{
					m_Metadata = new metadata_info.TGalratra_MetadataInfo(DBHandle);
					// Session times must be recalculated before they are passed by reference to
					// SetStartEndTime.
					ReCalcSessionLevelValues();
					m_Metadata.SetStartEndTime(ref m_SessionStartTime.RelativeTime, ref m_SessionEndTime.RelativeTime);
					m_Metadata.SetEventParamValues(ResOject.EventMetaData);
					m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, DataCollectionInfo);
					ResOject.EventMetaData.Free();
					ResOject.EventMetaData = null;
					ResOject.InitializeGlobalFilterFromGlobalMetadata(m_GlobalMetadata);
					ReadAggMTDGroups();
					ClearWiseQueryRecords();
				}
				else
				{
					RefreshMetaData();
				}
				ResOject.SetDefaultData();
				ResOject.UserExecutionNotesExist = MasterExist;
				m_LogFileName = ResOject.LogFileName;
				// Builds a temporary IntegWithTD table that sums InOut Flag per rounded End Time
				// for vusers in Run status. The table is saved for TD with the session's absolute
				// start time and then dropped. The metadata module must be the ADO.NET type, or
				// the casts throw.
				rptMdm = GetMetadataHandle().MetadataModule;
				((metadata.TLra_AdoNet_MetadataDataModule)rptMdm).AddTableToDataBaseBySQL("select Sum([InOut Flag]) as SumAll, Round([End Time],0) as Granu, [Vuser Status Name] INTO IntegWithTD From (VuserEvent_Meter inner join VuserStatus on (VuserEvent_Meter.[Vuser Status ID] = VuserStatus.[Vuser Status ID]))  where (([Vuser status name] = 'Run')) group by Round([End Time],0), [Vuser Status Name] order by [Vuser Status Name], Round([End Time],0)", "IntegWithTD");
				((metadata.TLra_AdoNet_MetadataDataModule)rptMdm).SaveTableToTDFile(ResultName, SStartTime.AbsoluteTime, "IntegWithTD");
				((metadata.TLra_AdoNet_MetadataDataModule)rptMdm).RemoveTableFromDatabase("IntegWithTD");
				// Creates the directories collection for the workspace if none is cached.
				GetDirsCollection();
				UpdateScriptsStructure();
				SetProductByResults();
				Result = ResOject;
			}
			return Result;
		}

		/// <summary>
		/// Restores a result from a saved workspace's ini section. For the first result, it points
		/// the database at the workspace's .mdb and connects with Saved set. It then builds
		/// metadata, global metadata, aggregation groups and the masters map, and a failure there
		/// releases those objects and returns null. The result is then created from the ini
		/// section, its ResultPath recorded, and session values, script structure and product code
		/// recomputed.
		/// </summary>
		public LraResult.TLra_Result AddResult(MyIniFiles.TMyMemIniFile IniFile, string SectionName)
		{
			LraResult.TLra_Result Result = null;
			int ResOject = 0;
			string DotExt;
			if (m_ResultNames.Count == 0)
			{
				DotExt = Workarounds.Units.Workarounds.AnsiStrRScan(m_WorkSpacePath, '.');
				// Keeps the path up to and including its last dot and appends "mdb". Example:
				// C:\w\a.lra (10 characters, DotExt ".lra") keeps 10 - 4 + 1 = 7 characters,
				// "C:\w\a.", giving C:\w\a.mdb.
				DataBaseConfigInfo.sDataBaseLocation = CopyStr(m_WorkSpacePath, 1, (m_WorkSpacePath?.Length ?? 0) - (DotExt?.Length ?? 0) + 1) + "mdb";
				CreateDbHandle();
				DBHandle.Saved = true;
				if (!DBHandle.ConnectToDataBase(false, true))
				{
					// A failed connection throws with this message, and nothing is added.
					throw new System.Exception("File is read only");
				}
				LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 2.3");
				try
				{
					m_Metadata = new metadata_info.TGalratra_MetadataInfo(m_WorkSpacePath, m_DBHandle);
					LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 2.4");
					m_Metadata.SetStartEndTime(ref m_SessionStartTime.RelativeTime, ref m_SessionEndTime.RelativeTime);
					m_Metadata.SetEventParamValues(null);
					m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, DataCollectionInfo);
					LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 2.5");
					ReadAggMTDGroups();
					LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 2.6");
					LoadMastersMapForWiseQuery();
					LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 2.7");
				}
				catch (System.Exception)
				{
					ReleasMetaDataObjects();
					LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 2 - exception");
					return Result;
				}
				// The first result is created inside this branch. m_ResultNames is still empty at
				// the next test because the name is added further down, so the result is not
				// created a second time.
				ResOject = m_ResultList.Add(new LraResult.TLra_Result(IniFile, SectionName, this));
			}
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 3");
			if (m_ResultNames.Count != 0)
			{
				ResOject = m_ResultList.Add(new LraResult.TLra_Result(IniFile, SectionName, this));
			}
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 5");
			EnsureAlertsConfigurationExistence();
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 6");
			m_ResultNames.Add(IniFile.ReadString(SectionName, "ResultPath", ""));
			(m_ResultList.get_Items(ResOject) as LraResult.TLra_Result).SetDefaultData();
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 7");
			ReCalcSessionLevelValues();
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 8");
			UpdateScriptsStructure();
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - 9");
			SetProductByResults();
			Result = m_ResultList.get_Items(ResOject) as LraResult.TLra_Result;
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " AddResult - end");
			return Result;
		}

		/// <summary>
		/// Adds a result built elsewhere, adopting the given database handle and directories
		/// collection as this manager's own; Dispose and DeleteResult free them later. The metadata
		/// is rebuilt with a default collection config set to full entry, not with
		/// DataCollectionInfo. If the handle reports Canceled the method returns null, but the
		/// result and its name stay in the lists.
		/// </summary>
		public LraResult.TLra_Result AddResult(LraResult.TLra_Result ResultObject, database.TLra_DatabaseDataModule DBHandle, DirsCollection.TLra_DirsCollection DirsCollection)
		{
			LraResult.TLra_Result Result;
			int ResNum;
			m_DirsCollection = DirsCollection;
			m_DBHandle = DBHandle;
			ResNum = m_ResultList.Add(ResultObject);
			m_ResultNames.Add(ResultObject.ResultName);
			m_Metadata = new metadata_info.TGalratra_MetadataInfo(m_DBHandle);
			ReCalcSessionLevelValues();
			LRTypes.DataCollectionCfgRec temp = default(LRTypes.DataCollectionCfgRec);
			if (m_DBHandle.Canceled)
			{
				Result = null;
			}
			else
			{
				temp.DataCreationMode = ((int)TLr_DataCreationMode.DCM_FULL_ENTRY);
				m_Metadata.SetStartEndTime(ref m_SessionStartTime.RelativeTime, ref m_SessionEndTime.RelativeTime);
				m_Metadata.SetEventParamValues((m_ResultList.get_Items(ResNum) as LraResult.TLra_Result).EventMetaData);
				m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, temp);
				ResultObject.InitializeGlobalFilterFromGlobalMetadata(m_GlobalMetadata);
				// The event metadata has already been passed to the metadata object and is
				// released here. The null check allows results that carry none.
				ResultObject.EventMetaData?.Free();
				ResultObject.EventMetaData = null;
				ResultObject.SetDefaultData();
				ReadAggMTDGroups();
				ClearWiseQueryRecords();
				UpdateScriptsStructure();
				SetProductByResults();
				Result = ResultObject;
			}
			return Result;
		}

		public database.TLra_DatabaseDataModule GetDatabaseHandle()
		{
			database.TLra_DatabaseDataModule Result = m_DBHandle;
			return Result;
		}

		public metadata_info.TGalratra_MetadataInfo GetMetadataHandle()
		{
			metadata_info.TGalratra_MetadataInfo Result = m_Metadata;
			return Result;
		}

		/// <summary>
		/// True when the ini's VerNo equals WSV_LAST; a missing key reads as 0.
		/// </summary>
		public bool IsLastVersion(MyIniFiles.TMyMemIniFile IniFile)
		{
			int VerNo;
			bool Result;
			VerNo = IniFile.ReadInteger("Workspace", "VerNo", 0);
			Result = VerNo == ((int)TLr_WorkSpaceVersion.WSV_LAST);
			return Result;
		}

		/// <summary>
		/// Location of the directories definition file. A saved workspace keeps DirsDef.def beside
		/// its file, while an unsaved one keeps it in a folder named after the workspace file
		/// without its extension. Example: C:\w\a.lra gives C:\w\DirsDef.def when saved and
		/// C:\w\a\DirsDef.def when not.
		/// </summary>
		public string GetDirsLocation()
		{
			int Pos;
			string Result;
			if (CheckIfWSSaved())
			{
				Result = Borland.Vcl.Units.SysUtils.ExtractFilePath(m_WorkSpacePath) + "DirsDef.def";
			}
			else
			{
				Pos = Borland.Vcl.Units.SysUtils.ExtractFileExt(m_WorkSpacePath)?.Length ?? 0;
				Result = CopyStr(m_WorkSpacePath, 1, (m_WorkSpacePath?.Length ?? 0) - Pos) + "\\" + "DirsDef.def";
			}
			return Result;
		}

		/// <summary>
		/// Creates the collection on first use from GetDirsLocation, passing !WSSaved for both
		/// flags, and caches it. Methods that move the workspace drop the cache, so the next call
		/// rebuilds it at the new location.
		/// </summary>
		public DirsCollection.TLra_DirsCollection GetDirsCollection()
		{
			bool WSSaved;
			if (m_DirsCollection == null)
			{
				WSSaved = CheckIfWSSaved();
				m_DirsCollection = new DirsCollection.TLra_DirsCollection(GetDirsLocation(), !WSSaved, !WSSaved);
			}
			DirsCollection.TLra_DirsCollection Result = m_DirsCollection;
			return Result;
		}

		/// <summary>
		/// Removes the result at Index from both lists and frees it, first removing its data from
		/// the database when RemovFromDB is set. Removing the last result tears the workspace down.
		/// For a workspace still at TempPath, the database, the alerts file (when it is in the temp
		/// folder) and the workspace file are deleted. The handle, directories and metadata objects
		/// are then freed, with metadata saved first for a saved workspace. Session times, version
		/// and database name return to their initial values.
		/// </summary>
		public void DeleteResult(int Index, bool RemovFromDB)
		{
			string DBName;
			bool FileExist;
			LraResult.TLra_Result ResOject;
			if (!(Index <= m_ResultList.Count - 1 && Index >= 0))
			{
				throw new ELra_ResultError("Index out of bounds");
			}
			if (RemovFromDB)
			{
				(m_ResultList.get_Items(Index) as LraResult.TLra_Result).RemoveSelfFromDataBase();
			}
			ResOject = m_ResultList.get_Items(Index) as LraResult.TLra_Result;
			DBName = ResOject.GetResultDBPath();
			m_ResultList.Delete(Index);
			ResOject.Free();
			// The file check uses the stored name, read before it is deleted from m_ResultNames.
			FileExist = Borland.Vcl.Units.SysUtils.FileExists(m_ResultNames.get_Strings(Index));
			m_ResultNames.Delete(Index);
			if (m_ResultNames.Count == 0)
			{
				// A workspace path equal to TempPath has not been saved, so its database and files
				// are deleted here.
				if (CompareStr(TempPath, m_WorkSpacePath) == 0)
				{
					// The alerts file is deleted only when its folder, with a trailing delimiter
					// added, equals the temp directory exactly.
					if (CompareStr(Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Borland.Vcl.Units.SysUtils.ExtractFileDir(AlertsPath)), Lra_Functions.Units.Lra_Functions.GetTempDir()) == 0)
					{
						Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(AlertsPath);
					}
					DBHandle.RemoveDataBase("");
				}
				DBHandle.Free();
				DBHandle = null;
				object tempobj = m_DirsCollection;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
				m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
				if ((m_Metadata != null & WorkSpaceSaved))
				{
					if ((m_Metadata.NeedToBeSaved | !(Borland.Vcl.Units.SysUtils.FileExists(GetMTDFileName()))))
					{
						SaveMetaData();
					}
				}
				m_Metadata?.Free();
				this.m_Metadata = null;
				m_GlobalMetadata?.Free();
				this.m_GlobalMetadata = null;
				m_SessionStartTime.RelativeTime = 0;
				m_SessionEndTime.RelativeTime = -1;
				m_Version = ((int)TLr_WorkSpaceVersion.WSV_LAST);
				DataBaseConfigInfo.sDBName = "";
				if (CompareStr(TempPath, m_WorkSpacePath) == 0)
				{
					Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_WorkSpacePath);
				}
			}
			// With results remaining, metadata is refreshed only when rows were removed and the
			// result file existed before removal.
			if (m_ResultNames.Count > 0 & RemovFromDB)
			{
				if (FileExist)
				{
					RefreshMetaData();
				}
			}
			// The scripts table is not rebuilt once no results remain; SetProductByResults returns
			// at once for zero results.
			if (m_ResultNames.Count > 0)
			{
				UpdateScriptsStructure();
			}
			SetProductByResults();
		}

		/// <summary>
		/// Rebuilds the database handle, metadata and global metadata against the workspace's .mdb
		/// file, then points every result at that file and reinitialises its global filter. An
		/// existing handle and its metadata objects are released first. Outside summary-data mode,
		/// the global metadata is built with the creation mode forced to DCM_FULL_ENTRY, and the
		/// saved mode is restored right after.
		/// </summary>
		public void ReBuildMetaData()
		{
			int i;
			string DBName;
			string DotExt;
			int SaveDataCreationMode;
			DotExt = Workarounds.Units.Workarounds.AnsiStrRScan(m_WorkSpacePath, '.');
			// Same derivation as in AddResult: the path up to its last dot, plus "mdb".
			DBName = CopyStr(m_WorkSpacePath, 1, (m_WorkSpacePath?.Length ?? 0) - (DotExt?.Length ?? 0) + 1) + "mdb";
			if (m_DBHandle != null)
			{
				ReleasMetaDataObjects();
			}
			if (!((CompareStr(DBName, m_WorkSpacePath) != 0) || m_DBHandle == null))
			{
				;
			}
			else
			{
				DataBaseConfigInfo.sDataBaseLocation = DBName;
				CreateDbHandle();
				DBHandle.ConnectToDataBase(false, true);
				m_Metadata = new metadata_info.TGalratra_MetadataInfo(m_DBHandle);
				m_Metadata.SetEventParamValues(null);
				SaveDataCreationMode = DataCollectionInfo.DataCreationMode;
				if (!m_SummaryDataMode)
				{
					DataCollectionInfo.DataCreationMode = ((int)TLr_DataCreationMode.DCM_FULL_ENTRY);
				}
				m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, DataCollectionInfo);
				DataCollectionInfo.DataCreationMode = SaveDataCreationMode;
			}
			// Each result's database name is set to the .mdb path, and its filter is taken from
			// the current global metadata.
			for (i = 0; i < m_ResultList.Count; i++)
			{
				(m_ResultList.get_Items(i) as LraResult.TLra_Result).ResultDBName = DBName;
				(m_ResultList.get_Items(i) as LraResult.TLra_Result).InitializeGlobalFilterFromGlobalMetadata(m_GlobalMetadata);
			}
		}

		/// <summary>
		/// Reconnects the existing handle, rebinds the metadata module to it, points each result at
		/// the workspace's .mdb path and drops the cached directories collection. m_DBHandle and
		/// m_Metadata must both exist, and the metadata module must be the ADO.NET type for the
		/// cast.
		/// </summary>
		public void ReConnectToDataBase()
		{
			int i;
			string DBName;
			string DotExt;
			object tempobj;
			DotExt = Workarounds.Units.Workarounds.AnsiStrRScan(m_WorkSpacePath, '.');
			DBName = CopyStr(m_WorkSpacePath, 1, (m_WorkSpacePath?.Length ?? 0) - (DotExt?.Length ?? 0) + 1) + "mdb";
			DBHandle.ConnectToDataBase(false, true);
			((metadata.TLra_AdoNet_MetadataDataModule)m_Metadata.MetadataModule).SetDatabase(m_DBHandle);
			for (i = 0; i < m_ResultList.Count; i++)
			{
				(m_ResultList.get_Items(i) as LraResult.TLra_Result).ResultDBName = DBName;
			}
			tempobj = m_DirsCollection;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
			m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
		}

		/// <summary>
		/// Frees and nulls the handle, metadata, global metadata and directories collection,
		/// leaving the result lists untouched. Any of these may already be null.
		/// </summary>
		public void ReleasMetaDataObjects()
		{
			DBHandle?.Free();
			m_DBHandle = null;
			m_Metadata?.Free();
			m_Metadata = null;
			m_GlobalMetadata?.Free();
			m_GlobalMetadata = null;
			object tempobj = m_DirsCollection;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
			m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
		}

		/// <summary>
		/// Copies notes.txt and notes.ini from the result's folder to the workspace path, with its
		/// extension replaced by "unt" and "unc", overwriting existing copies. Both copies are
		/// attempted, and the result is false if either fails. Example: ResultPath
		/// C:\r\run1\run1.lrr (18 characters, tail \run1.lrr of 9) keeps 10 characters, so the
		/// sources are C:\r\run1\notes.txt and C:\r\run1\notes.ini.
		/// </summary>
		public bool CopyNotesFiles(string ResultPath)
		{
			bool Result = true;
			string Dest;
			string DestForIni;
			string Source;
			string SourceForIni;
			string Tail;
			Tail = Workarounds.Units.Workarounds.AnsiStrRScan(m_WorkSpacePath, '.');
			Dest = CopyStr(m_WorkSpacePath, 1, (m_WorkSpacePath?.Length ?? 0) - (Tail?.Length ?? 0) + 1) + "unt";
			DestForIni = CopyStr(m_WorkSpacePath, 1, (m_WorkSpacePath?.Length ?? 0) - (Tail?.Length ?? 0) + 1) + "unc";
			Tail = Workarounds.Units.Workarounds.AnsiStrRScan(ResultPath, '\\');
			Source = CopyStr(ResultPath, 1, (ResultPath?.Length ?? 0) - (Tail?.Length ?? 0) + 1) + "notes.txt";
			SourceForIni = CopyStr(ResultPath, 1, (ResultPath?.Length ?? 0) - (Tail?.Length ?? 0) + 1) + "notes.ini";
			if (!Borland.Vcl.Units.Windows.CopyFile(Source, Dest, false))
			{
				Result = false;
			}
			if (!Borland.Vcl.Units.Windows.CopyFile(SourceForIni, DestForIni, false))
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Replicates the current database to PhysicalLcation. On success, DataBaseConfigInfo takes
		/// the handle's database name and that location with its extension changed to .mdb. Returns
		/// false without a handle or when replication fails.
		/// </summary>
		public bool ReplicateDataBase(string PhysicalLcation)
		{
			bool Result;
			if (m_DBHandle == null)
			{
				Result = false;
				return Result;
			}
			Result = DBHandle.ReplicateDataBase(PhysicalLcation, "");
			if (Result)
			{
				DataBaseConfigInfo.sDBName = DBHandle.DBName;
				DataBaseConfigInfo.sDataBaseLocation = Borland.Vcl.Units.SysUtils.ChangeFileExt(PhysicalLcation, ".mdb");
			}
			return Result;
		}

		/// <summary>
		/// Gives the workspace at DBLocation its own "&lt;name&gt;_SAP_Rules.xml". It copies this
		/// workspace's rules file when present, and otherwise the default rules file from the dat
		/// directory. Both folder parts must be non-empty for the trailing-backslash checks.
		/// </summary>
		public void ReplicateAlertsConfiguration(string DBLocation)
		{
			string DestWS;
			string DestDir;
			string SourceWS;
			string SourceDir;
			DestWS = Lra_Functions.Units.Lra_Functions.GetFileNameWithNoExt(Borland.Vcl.Units.SysUtils.ExtractFileName(m_WorkSpacePath));
			DestDir = Borland.Vcl.Units.SysUtils.ExtractFileDir(m_WorkSpacePath);
			if (DestDir[DestDir.Length - 1] != '\\')
			{
				DestDir = DestDir + "\\";
			}
			DestWS = DestDir + DestWS + "_" + "SAP_Rules.xml";
			SourceDir = Lra_Functions.Units.Lra_Functions.GetFileNameWithNoExt(Borland.Vcl.Units.SysUtils.ExtractFileName(DBLocation));
			SourceWS = Borland.Vcl.Units.SysUtils.ExtractFileDir(DBLocation);
			if (SourceWS[SourceWS.Length - 1] != '\\')
			{
				SourceWS = SourceWS + "\\";
			}
			SourceWS = SourceWS + SourceDir + "_" + "SAP_Rules.xml";
			if (Borland.Vcl.Units.SysUtils.FileExists(DestWS))
			{
				Borland.Vcl.Units.Windows.CopyFile(DestWS, SourceWS, false);
			}
			else
			{
				Borland.Vcl.Units.Windows.CopyFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "Diagnostics\\Alerts" + "\\" + "SAP_Rules.xml", SourceWS, false);
			}
		}

		/// <summary>
		/// Copies the directories to the DirsDef.def location for ToLoc, then drops the cached
		/// collection. A temporary location uses the folder form and any other location the
		/// beside-the-file form, as in GetDirsLocation. Always returns true.
		/// </summary>
		public bool ReplicateDirs(string ToLoc, bool IsTemp)
		{
			int Pos;
			bool Result;
			string DirsDefFile;
			if (IsTemp)
			{
				Pos = Borland.Vcl.Units.SysUtils.ExtractFileExt(ToLoc)?.Length ?? 0;
				DirsDefFile = CopyStr(ToLoc, 1, (ToLoc?.Length ?? 0) - Pos) + "\\" + "DirsDef.def";
			}
			else
			{
				DirsDefFile = Borland.Vcl.Units.SysUtils.ExtractFilePath(ToLoc) + "DirsDef.def";
			}
			this.DirsCollection.CopyTo(DirsDefFile);
			object tempobj = m_DirsCollection;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
			m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
			Result = true;
			return Result;
		}

		/// <summary>
		/// Result 0 via GetResult; GetFirstRun checks the count before calling this.
		/// </summary>
		public LraResult.TLra_Result FirstResultObj()
		{
			LraResult.TLra_Result Result = GetResult(0);
			return Result;
		}

		/// <summary>
		/// Discards and rebuilds the metadata and global metadata from the current handle,
		/// recalculates session times, and reinitialises each result's global filter. It then
		/// clears the wise-query masters from both the list and the database. Outside summary mode,
		/// the creation mode is forced to DCM_FULL_ENTRY while the global metadata and filters are
		/// built, then restored.
		/// </summary>
		public void RefreshMetaData()
		{
			int i;
			int TempDataCreationMode;
			m_Metadata.Free();
			m_Metadata = null;
			m_GlobalMetadata.Free();
			m_GlobalMetadata = null;
			m_Metadata = new metadata_info.TGalratra_MetadataInfo(m_DBHandle);
			ReCalcSessionLevelValues();
			m_Metadata.SetStartEndTime(ref m_SessionStartTime.RelativeTime, ref m_SessionEndTime.RelativeTime);
			m_Metadata.SetEventParamValues(null);
			TempDataCreationMode = DataCollectionInfo.DataCreationMode;
			if (!m_SummaryDataMode)
			{
				DataCollectionInfo.DataCreationMode = ((int)TLr_DataCreationMode.DCM_FULL_ENTRY);
			}
			m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, DataCollectionInfo);
			for (i = 0; i < m_ResultList.Count; i++)
			{
				(m_ResultList.get_Items(i) as LraResult.TLra_Result).InitializeGlobalFilterFromGlobalMetadata(m_GlobalMetadata);
			}
			DataCollectionInfo.DataCreationMode = TempDataCreationMode;
			DeleteAllMastersFromListAndDB();
		}

		/// <summary>
		/// Recomputes session-wide times and filters from all results, doing nothing when there are
		/// none or the first result's end is -1. Summary mode stays true only if each result is
		/// summary data. Edge filtering is on if any result filters, with the earliest edge start
		/// and latest edge end, starting from result 0's values. The session start begins at 0 and
		/// is replaced only by a result whose relative start is not above it. The end begins at -1
		/// and takes the latest end: ends of 300 and 500 give 500, and on ties the later result
		/// wins.
		/// </summary>
		public void ReCalcSessionLevelValues()
		{
			int i;
			LRTypes.TimeEdgeFilterRec TempEdge;
			LRTypes.TimeRecord CurrSessionStartTime;
			LRTypes.TimeRecord CurrSessionEndTime;
			if (m_ResultList.Count == 0 || (m_ResultList.get_Items(0) as LraResult.TLra_Result).EndTime.RelativeTime == -1)
			{
				;
			}
			else
			{
				m_SessionStartTime.RelativeTime = 0;
				m_SessionStartTime.AbsoluteTime = 0;
				m_SessionEndTime.RelativeTime = -1;
				m_SessionEndTime.AbsoluteTime = -1;
				TempEdge = (m_ResultList.get_Items(0) as LraResult.TLra_Result).TimeEdgeFilterInfo;
				DataCollectionInfo.bFilterEdges = TempEdge.bFilterEdges;
				DataCollectionInfo.iEdgeStartTime = TempEdge.FEStartTime;
				DataCollectionInfo.iEdgeEndTime = TempEdge.FEEndTime;
				m_SummaryDataMode = (m_ResultList.get_Items(0) as LraResult.TLra_Result).bResInSummaryData;
				for (i = 0; i < m_ResultList.Count; i++)
				{
					CurrSessionStartTime = (m_ResultList.get_Items(i) as LraResult.TLra_Result).StartTime;
					CurrSessionEndTime = (m_ResultList.get_Items(i) as LraResult.TLra_Result).EndTime;
					m_SummaryDataMode = m_SummaryDataMode & (m_ResultList.get_Items(i) as LraResult.TLra_Result).bResInSummaryData;
					TempEdge = (m_ResultList.get_Items(i) as LraResult.TLra_Result).TimeEdgeFilterInfo;
					DataCollectionInfo.bFilterEdges = DataCollectionInfo.bFilterEdges | TempEdge.bFilterEdges;
					if (DataCollectionInfo.iEdgeStartTime > TempEdge.FEStartTime)
					{
						DataCollectionInfo.iEdgeStartTime = TempEdge.FEStartTime;
					}
					if (DataCollectionInfo.iEdgeEndTime < TempEdge.FEEndTime)
					{
						DataCollectionInfo.iEdgeEndTime = TempEdge.FEEndTime;
					}
					if (CurrSessionStartTime.RelativeTime <= m_SessionStartTime.RelativeTime)
					{
						m_SessionStartTime = CurrSessionStartTime;
					}
					if (CurrSessionEndTime.RelativeTime >= m_SessionEndTime.RelativeTime)
					{
						m_SessionEndTime = CurrSessionEndTime;
					}
				}
			}
		}

		/// <summary>
		/// Writes the metadata through the workspace path. If no .mdb exists beside the workspace,
		/// the .mtd of the same name is copied to it; File.Copy throws when that .mtd is missing.
		/// </summary>
		public void SaveMetaData()
		{
			m_Metadata.SaveToFile(m_WorkSpacePath);
			string source_file_name;
			string hidden_mtd_file_name = Borland.Vcl.Units.SysUtils.ChangeFileExt(m_WorkSpacePath, ".mtd");
			source_file_name = Borland.Vcl.Units.SysUtils.ChangeFileExt(m_WorkSpacePath, ".mdb");
			if (!Borland.Vcl.Units.SysUtils.FileExists(source_file_name))
			{
				System.IO.File.Copy(hidden_mtd_file_name, source_file_name);
			}
		}

		/// <summary>
		/// Writes workspace, database and data-collection settings to the Workspace and Data Config
		/// sections, with the password passed through EncryptString, and marks the handle saved.
		/// ReadFromFile reads the same keys, so a key renamed here must be renamed there too.
		/// Spellings such as IngnoreFlds and FSartTime are part of the file format.
		/// </summary>
		public void SaveToFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			IniFile.WriteInteger("Workspace", "SessionStartTime", m_SessionStartTime.RelativeTime);
			IniFile.WriteInteger("Workspace", "SessionEndTime", m_SessionEndTime.RelativeTime);
			IniFile.WriteInteger("Workspace", "VerNo", m_Version);
			IniFile.WriteBool("Workspace", "IsSummaryData", m_SummaryDataMode);
			IniFile.WriteInteger("Workspace", "TimeFormat", m_TimeFormatCode);
			IniFile.WriteString("Workspace", "SesLang", m_SesLang);
			IniFile.WriteInteger("Workspace", "ABuild", m_BuildNumber);
			IniFile.WriteString("Workspace", "DataBaseName", DataBaseConfigInfo.sDBName);
			IniFile.WriteInteger("Workspace", "DBType", DataBaseConfigInfo.DBType);
			IniFile.WriteString("Workspace", "CurrServer", DataBaseConfigInfo.sServerName);
			IniFile.WriteString("Workspace", "CurrUser", DataBaseConfigInfo.sUserName);
			IniFile.WriteString("Workspace", "CurrPswd", Lra_Functions.Units.Lra_Functions.EncryptString(DataBaseConfigInfo.sPassword));
			IniFile.WriteString("Workspace", "StorageLoc", DataBaseConfigInfo.sLoStorageLocation);
			IniFile.WriteString("Workspace", "PhStorageLoc", DataBaseConfigInfo.sPhStorageLocation);
			IniFile.WriteString("Workspace", "LocStorageLoc", DataBaseConfigInfo.sLocalStorageLocation);
			IniFile.WriteString("Workspace", "LocPhStorageLoc", DataBaseConfigInfo.sLocalPhStorageLocation);
			IniFile.WriteBool("Workspace", "WinIntSec", DataBaseConfigInfo.bUseWindowSecurety);
			IniFile.WriteBool("Workspace", "UseNetworkMode", DataBaseConfigInfo.bUseNetworkSQLMode);
			IniFile.WriteBool("Workspace", "UseParallel", DataBaseConfigInfo.bUseParallelImport);
			IniFile.WriteBool("Workspace", "UseManagedIndexes", DataBaseConfigInfo.bManagedIndexes);
			IniFile.WriteBool("Workspace", "UseSpecMSSQLParams", DataBaseConfigInfo.bUseMSSQLSpecOptions);
			IniFile.WriteInteger("Data Config", "CollectionMode", DataCollectionInfo.DataCreationMode);
			IniFile.WriteString("Data Config", "IngnoreFlds", DataCollectionInfo.AggIgnoreFields);
			IniFile.WriteString("Data Config", "IngnoreUIFlds", DataCollectionInfo.AggIgnoreUIFields);
			IniFile.WriteInteger("Data Config", "AggSecGran", DataCollectionInfo.BaseAggGran);
			IniFile.WriteBool("Data Config", "TransAgg", DataCollectionInfo.bAggOnTrnas);
			IniFile.WriteBool("Data Config", "DataPointAgg", DataCollectionInfo.bAggOnDataPoints);
			IniFile.WriteBool("Data Config", "WebAgg", DataCollectionInfo.bAggOnWeb);
			IniFile.WriteBool("Data Config", "MonAgg", DataCollectionInfo.bAggOnMon);
			IniFile.WriteBool("Data Config", "ErrAgg", DataCollectionInfo.bAggOnErrors);
			IniFile.WriteBool("Data Config", "FilterEdge", DataCollectionInfo.bFilterEdges);
			IniFile.WriteInteger("Data Config", "FSartTime", DataCollectionInfo.iEdgeStartTime);
			IniFile.WriteInteger("Data Config", "FEndTime", DataCollectionInfo.iEdgeEndTime);
			if (m_DBHandle != null)
			{
				m_DBHandle.Saved = true;
			}
		}

		/// <summary>
		/// Writes the manager settings, then one ResultN section per result, then the result count.
		/// NumGraphs is aChartCounter for Result0 and 0 for the rest. Example: 3 results with
		/// aChartCounter 5 give NumGraphs values of 5, 0 and 0, and NumResults 3.
		/// </summary>
		public void SaveToSessionFile(MyIniFiles.TMyMemIniFile aIniFile, int aChartCounter)
		{
			int i;
			int currentChartNumberOfGraphs;
			string ResultSectionName;
			SaveToFile(aIniFile);
			int resultCount = GetResultCount();
			for (i = 0; i < resultCount; i++)
			{
				ResultSectionName = "Result" + Borland.Vcl.Units.SysUtils.IntToStr(i);
				GetResult(i).SaveToFile(aIniFile, ResultSectionName);
				if (i == 0)
				{
					currentChartNumberOfGraphs = aChartCounter;
				}
				else
				{
					currentChartNumberOfGraphs = 0;
				}
				aIniFile.WriteInteger(ResultSectionName, "NumGraphs", currentChartNumberOfGraphs);
			}
			// Written last, from the same count the loop used.
			aIniFile.WriteInteger("Workspace", "NumResults", GetResultCount());
		}

		/// <summary>
		/// Writes to the .lra file beside WorkSpacePath. The finally block flushes and frees the
		/// ini even if writing fails partway.
		/// </summary>
		public void SaveToSessionFile(int aChartCounter)
		{
			MyIniFiles.TMyMemIniFile IniT;
			string FileName;
			FileName = Borland.Vcl.Units.SysUtils.ChangeFileExt(WorkSpacePath, ".lra");
			IniT = new MyIniFiles.TMyMemIniFile(FileName, false);
			try
			{
				SaveToSessionFile(IniT, aChartCounter);
			}
			finally
			{
				IniT.UpdateFile();
				IniT.Free();
			}
		}

		/// <summary>
		/// Template files keep only the version and the summary flag.
		/// </summary>
		public void SaveToTemplateFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			IniFile.WriteInteger("Workspace", "VerNo", m_Version);
			IniFile.WriteBool("Workspace", "IsSummaryData", m_SummaryDataMode);
		}

		/// <summary>
		/// Restores the settings written by SaveToFile, each with a default for a missing key. When
		/// the file says summary data, the creation mode is DCM_SUMMARY_DATA regardless of the
		/// stored CollectionMode. Storage locations default to the temp directory and the user name
		/// to "sa". The stored password is passed through DecipherString, and the log file name is
		/// cleared.
		/// </summary>
		public void ReadFromFile(MyIniFiles.TMyMemIniFile IniFile)
		{
			string strTempPass;
			m_SessionStartTime.RelativeTime = IniFile.ReadInteger("Workspace", "SessionStartTime", 0);
			m_SessionEndTime.RelativeTime = IniFile.ReadInteger("Workspace", "SessionEndTime", -1);
			m_Version = IniFile.ReadInteger("Workspace", "VerNo", 0);
			m_SummaryDataMode = IniFile.ReadBool("Workspace", "IsSummaryData", false);
			m_TimeFormatCode = IniFile.ReadInteger("Workspace", "TimeFormat", 0);
			m_LogFileName = "";
			m_SesLang = IniFile.ReadString("Workspace", "SesLang", "Vuser ID");
			m_BuildNumber = IniFile.ReadInteger("Workspace", "ABuild", 0);
			if (m_SummaryDataMode)
			{
				DataCollectionInfo.DataCreationMode = ((int)TLr_DataCreationMode.DCM_SUMMARY_DATA);
			}
			else
			{
				DataCollectionInfo.DataCreationMode = IniFile.ReadInteger("Data Config", "CollectionMode", ((int)TLr_DataCreationMode.DCM_FULL_ENTRY));
			}
			DataCollectionInfo.AggIgnoreFields = IniFile.ReadString("Data Config", "IngnoreFlds", "Vuser ID");
			DataCollectionInfo.AggIgnoreUIFields = IniFile.ReadString("Data Config", "IngnoreUIFlds", "VuserID");
			DataCollectionInfo.BaseAggGran = IniFile.ReadInteger("Data Config", "AggSecGran", ((int)TLr_Granularities.G_1s));
			DataCollectionInfo.bAggOnTrnas = IniFile.ReadBool("Data Config", "TransAgg", true);
			DataCollectionInfo.bAggOnDataPoints = IniFile.ReadBool("Data Config", "DataPointAgg", true);
			DataCollectionInfo.bAggOnWeb = IniFile.ReadBool("Data Config", "WebAgg", true);
			DataCollectionInfo.bAggOnMon = IniFile.ReadBool("Data Config", "MonAgg", false);
			DataCollectionInfo.bAggOnErrors = IniFile.ReadBool("Data Config", "ErrAgg", false);
			DataCollectionInfo.bFilterEdges = IniFile.ReadBool("Data Config", "FilterEdge", false);
			DataCollectionInfo.iEdgeStartTime = IniFile.ReadInteger("Data Config", "FSartTime", ((int)TLr_DefaultEdgesValues.DFE_EDGESTARTTIME));
			DataCollectionInfo.iEdgeEndTime = IniFile.ReadInteger("Data Config", "FEndTime", ((int)TLr_DefaultEdgesValues.DFE_EDGEENDTIME));
			DataBaseConfigInfo.sDBName = IniFile.ReadString("Workspace", "DataBaseName", "");
			DataBaseConfigInfo.DBType = IniFile.ReadInteger("Workspace", "DBType", ((int)TLr_DBType.DBT_MDB));
			DataBaseConfigInfo.sServerName = IniFile.ReadString("Workspace", "CurrServer", "");
			DataBaseConfigInfo.sUserName = IniFile.ReadString("Workspace", "CurrUser", "sa");
			strTempPass = IniFile.ReadString("Workspace", "CurrPswd", "");
			DataBaseConfigInfo.sPassword = Lra_Functions.Units.Lra_Functions.DecipherString(strTempPass);
			DataBaseConfigInfo.sLoStorageLocation = IniFile.ReadString("Workspace", "StorageLoc", Lra_Functions.Units.Lra_Functions.GetTempDir());
			DataBaseConfigInfo.sPhStorageLocation = IniFile.ReadString("Workspace", "PhStorageLoc", Lra_Functions.Units.Lra_Functions.GetTempDir());
			DataBaseConfigInfo.sLocalStorageLocation = IniFile.ReadString("Workspace", "LocStorageLoc", "");
			DataBaseConfigInfo.sLocalPhStorageLocation = IniFile.ReadString("Workspace", "LocPhStorageLoc", "");
			DataBaseConfigInfo.bUseWindowSecurety = IniFile.ReadBool("Workspace", "WinIntSec", true);
			DataBaseConfigInfo.bUseParallelImport = IniFile.ReadBool("Workspace", "UseParallel", true);
			DataBaseConfigInfo.bUseMSSQLSpecOptions = IniFile.ReadBool("Workspace", "UseSpecMSSQLParams", true);
			DataBaseConfigInfo.bManagedIndexes = IniFile.ReadBool("Workspace", "UseManagedIndexes", true);
			DataBaseConfigInfo.bUseNetworkSQLMode = IniFile.ReadBool("Workspace", "UseNetworkMode", false);
		}

		/// <summary>
		/// Cross mode means more than one result name is loaded.
		/// </summary>
		public bool CheckIfInCrossMode()
		{
			bool Result;
			if (!(m_ResultNames.Count > 1))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		/// <summary>
		/// Splits EventType on commas and returns true as soon as the metadata reports data for any
		/// of the types. Returns false with no metadata or an empty list. The temporary list is
		/// freed before returning.
		/// </summary>
		public bool CheckIfDataExistForEvent(string EventType)
		{
			bool TempExist;
			int i;
			Borland.Vcl.TStringList EventTypesDelimList;
			bool Result;
			if (!(m_Metadata != null))
			{
				Result = false;
				return Result;
			}
			EventTypesDelimList = new Borland.Vcl.TStringList();
			TempExist = false;
			Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(EventType, EventTypesDelimList, false);
			for (i = 0; i < EventTypesDelimList.Count; i++)
			{
				TempExist = m_Metadata.CheckIfDataExistForEvent(EventTypesDelimList.get_Strings(i), "");
				if (TempExist)
				{
					break;
				}
			}
			object tempobj = EventTypesDelimList;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
			EventTypesDelimList = tempobj as Borland.Vcl.TStringList;
			Result = TempExist;
			return Result;
		}

		/// <summary>
		/// Forwards to the metadata's per-event check, and returns false when no metadata exists.
		/// </summary>
		public bool CheckIfDataExistForEventEx(string EventType, string EventName)
		{
			bool Result;
			if (m_Metadata != null)
			{
				Result = m_Metadata.CheckIfDataExistForEventEx(EventType, EventName);
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// The workspace counts as saved when its path equals neither TempPath nor TempFDPath; both
		/// comparisons are ordinal.
		/// </summary>
		public bool CheckIfWSSaved()
		{
			bool Result = !(CompareStr(TempPath, m_WorkSpacePath) == 0
				 || CompareStr(m_WorkSpacePath, TempFDPath) == 0);
			return Result;
		}

		/// <summary>
		/// True as soon as one result's IsFromQualityCenter is true.
		/// </summary>
		public bool ThereAreResultsFromTD()
		{
			int i;
			LraResult.TLra_Result AResult;
			bool Result = false;
			int resultCount = GetResultCount();
			for (i = 0; i < resultCount; i++)
			{
				AResult = GetResult(i);
				if (AResult.IsFromQualityCenter())
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Appends one display name per result, in list order: the TD name for results where
		/// IsFromQualityCenter is true, and the result name otherwise. The list is neither cleared
		/// nor created here.
		/// </summary>
		public void GetResultsUINames(ref Borland.Vcl.TStringList slResultsNames)
		{
			int i;
			LraResult.TLra_Result aResult;
			int resultCount = GetResultCount();
			for (i = 0; i < resultCount; i++)
			{
				aResult = GetResult(i);
				if (aResult.IsFromQualityCenter())
				{
					slResultsNames.Add(aResult.ResultTDName);
				}
				else
				{
					slResultsNames.Add(aResult.ResultName);
				}
			}
		}

		/// <summary>
		/// Starts building the full database with the data builder, first handing it the web
		/// granularity and database config. When the database still lives at TempFDPath, the local
		/// database is renamed to TempPath, and the workspace path, result database names, location
		/// and directories follow it. At least one result is needed, because the first result's TD
		/// name and the first result name go to LoadFullData.
		/// </summary>
		public void CreateFullData(LraDataBuilder.ThreadDataExecRec rExtraData)
		{
			m_DataBuilder.SetWebGranularityData(DataCollectionInfo);
			m_DataBuilder.rDBCfgData = DataBaseConfigInfo;
			m_LogFileName = "";
			if (CompareStr(m_TempFDPath, DataBaseConfigInfo.sDataBaseLocation) == 0)
			{
				DBHandle.SetNewLocalName(m_TempPath);
				m_WorkSpacePath = m_TempPath;
				for (int i = 0; i < m_ResultList.Count; i++)
				{
					(m_ResultList.get_Items(i) as LraResult.TLra_Result).ResultDBName = m_WorkSpacePath;
				}
				DataBaseConfigInfo.sDataBaseLocation = m_TempPath;
				// Folder form of the directories location for the new temp path. Example:
				// C:\t\x.mdb gives C:\t\x\DirsDef.def.
				string DirsDefFile = CopyStr(m_TempPath, 1, (m_TempPath?.Length ?? 0) - (Borland.Vcl.Units.SysUtils.ExtractFileExt(m_TempPath)?.Length ?? 0)) + "\\" + "DirsDef.def";
				this.DirsCollection.CopyTo(DirsDefFile);
				object tempobj = m_DirsCollection;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempobj);
				m_DirsCollection = tempobj as DirsCollection.TLra_DirsCollection;
			}
			rExtraData.ResultTDPath = (m_ResultList.get_Items(0) as LraResult.TLra_Result).ResultTDName;
			m_DataBuilder.NumResults = m_ResultNames.Count;
			m_DataBuilder.TimeFormatCode = TimeFormatCode;
			m_DataBuilder.LoadFullData(AllResultNames.get_Strings(0), rExtraData);
		}

		public void CompactDataBase()
		{
			if (m_DBHandle != null)
			{
				DBHandle.CompactDataBase();
			}
		}

		public void RemoveDataBase()
		{
			DBHandle.Saved = false;
			DBHandle.RemoveDataBase("");
			this.DirsCollection.DeleteAll();
		}

		/// <summary>
		/// Resets the names of both loader granularity entries and sets their times; the UI names
		/// are left as they are.
		/// </summary>
		public void SetGranulartis(int gHits, int gThroughput)
		{
			LoaderGranArray[0].Name = "mic_conn";
			LoaderGranArray[0].GranularyTime = gHits;
			LoaderGranArray[1].Name = "mic_recv";
			LoaderGranArray[1].GranularyTime = gThroughput;
		}

		public void GetGranulartis(ref int gHits, ref int gThroughput)
		{
			gHits = LoaderGranArray[0].GranularyTime;
			gThroughput = LoaderGranArray[1].GranularyTime;
		}

		public void CloseDBConnection()
		{
			if (m_DBHandle != null)
			{
				DBHandle.DisConnectFromeDataBase();
			}
		}

		public void OpenDBConnection()
		{
			if (m_DBHandle != null)
			{
				DBHandle.OpenConnection();
			}
		}

		/// <summary>
		/// These database wrappers do nothing while no handle exists.
		/// </summary>
		public void LoadMastersMapForWiseQuery()
		{
			if (m_DBHandle != null)
			{
				DBHandle.LoadMastersMapForWiseQuery();
			}
		}

		public void ClearWiseQueryRecords()
		{
			if (m_DBHandle != null)
			{
				DBHandle.ClearWiseQueryRecords();
			}
		}

		public void DeleteAllMastersFromListAndDB()
		{
			if (m_DBHandle != null)
			{
				DBHandle.DeleteAllMastersFromListAndDB();
			}
		}

		/// <summary>
		/// Free disk space of the SQL Server, or -1 for non-MSSQL databases. Without a handle, a
		/// temporary one is created from DataBaseConfigInfo and queried with false instead of true.
		/// It is then freed and the field reset to null.
		/// </summary>
		public int GetRemoteServerFreeDiskSpace()
		{
			int Result;
			if (DataBaseConfigInfo.DBType != ((int)TLr_DBType.DBT_MSSQL))
			{
				Result = -1;
			}
			else if (m_DBHandle != null)
			{
				Result = DBHandle.GetSQLServerFreeDiskSpace(true);
			}
			else
			{
				CreateDbHandle();
				Result = DBHandle.GetSQLServerFreeDiskSpace(false);
				DBHandle.Free();
				DBHandle = null;
			}
			return Result;
		}

		/// <summary>
		/// Appends external event metadata for the current session window and clears the wise-query
		/// masters. For a saved workspace, it also deletes and rewrites the .mtd file and resets
		/// the template graph count in the workspace ini. Returns true whenever it completes;
		/// m_Metadata and the handle must exist.
		/// </summary>
		public bool UpdateMetaDataForExternal(dimension.TLra_RCDimensionData EventMetaData)
		{
			string TCSessionName;
			MyIniFiles.TMyMemIniFile TempFile;
			bool Result;
			m_Metadata.AppendEventsParamValues(EventMetaData, m_SessionStartTime.RelativeTime, m_SessionEndTime.RelativeTime);
			DBHandle.DeleteAllMastersFromListAndDB();
			if (WorkSpaceSaved)
			{
				TCSessionName = Borland.Vcl.Units.SysUtils.ChangeFileExt(m_WorkSpacePath, ".mtd");
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(TCSessionName);
				SaveMetaData();
				TempFile = new MyIniFiles.TMyMemIniFile(WorkSpacePath, false);
				TempFile.WriteInteger("ExsistTemplateGraphs", "NumberOfGraphs", 0);
				TempFile.UpdateFile();
				TempFile.Free();
			}
			Result = true;
			return Result;
		}

		/// <summary>
		/// Rebuilds only the global metadata from the existing metadata and the current
		/// DataCollectionInfo, then reinitialises each result's global filter from it.
		/// </summary>
		public void ReBuildGlobalMataData()
		{
			int i;
			m_GlobalMetadata.Free();
			m_GlobalMetadata = new graphmetadatainfo.TLra_GlobalMetaDataInfo(m_Metadata, DataCollectionInfo);
			for (i = 0; i < m_ResultList.Count; i++)
			{
				(m_ResultList.get_Items(i) as LraResult.TLra_Result).InitializeGlobalFilterFromGlobalMetadata(m_GlobalMetadata);
			}
		}

		/// <summary>
		/// Earliest start and latest end over all results, as absolute times. Each result's
		/// daylight-saving addition is removed, and the time is then passed through
		/// ChangeTimesZones with its scenario time zone. With no results, iStart stays int.MaxValue
		/// and iEnd -2147483647.
		/// </summary>
		public void GetResultsMinMaxStartEndTimeGMT(ref int iStart, ref int iEnd)
		{
			int i;
			LraResult.TLra_Result ResultObj;
			int MinStart = int.MaxValue;
			int MaxEnd = -2147483647;
			int resultCount = GetResultCount();
			for (i = 0; i < resultCount; i++)
			{
				ResultObj = GetResult(i);
				MinStart = global::System.Math.Min(MinStart, LraTime.Units.LraTime.ChangeTimesZones(ResultObj.StartTime.AbsoluteTime - ResultObj.m_DaylightSavingSecsAddition, ResultObj.ScenarioTimeZone, false));
				MaxEnd = global::System.Math.Max(MaxEnd, LraTime.Units.LraTime.ChangeTimesZones(ResultObj.EndTime.AbsoluteTime - ResultObj.m_DaylightSavingSecsAddition, ResultObj.ScenarioTimeZone, false));
			}
			iStart = MinStart;
			iEnd = MaxEnd;
		}

		/// <summary>
		/// Sets the global product code from the loaded results, but only while it is
		/// PC_PROFESSIONAL or PC_PROTUNE. It becomes PC_PROTUNE when each result reports
		/// IsProTuneResult, and PC_PROFESSIONAL otherwise. Example: one result with the flag and
		/// one without give PC_PROFESSIONAL. Other product codes and an empty list leave it
		/// unchanged.
		/// </summary>
		public void SetProductByResults()
		{
			int i;
			bool ProTuneRes;
			if (GetResultCount() == 0)
			{
				return;
			}
			if (!(Lra_Functions.Units.Lra_Functions.g_ProductCode == ((int)TLrProductCode.PC_PROFESSIONAL) || Lra_Functions.Units.Lra_Functions.g_ProductCode == ((int)TLrProductCode.PC_PROTUNE)))
			{
				;
			}
			else
			{
				ProTuneRes = true;
				for (i = 0; i < m_ResultList.Count; i++)
				{
					if (!(GetResult(i).IsProTuneResult))
					{
						ProTuneRes = false;
						break;
					}
				}
				if (ProTuneRes)
				{
					Lra_Functions.Units.Lra_Functions.g_ProductCode = ((int)TLrProductCode.PC_PROTUNE);
				}
				else
				{
					Lra_Functions.Units.Lra_Functions.g_ProductCode = ((int)TLrProductCode.PC_PROFESSIONAL);
				}
			}
		}

		/// <summary>
		/// Derived from WorkSpacePath. Dispose and DeleteResult check whether this file exists
		/// before deciding to save the metadata.
		/// </summary>
		public string GetMTDFileName()
		{
			string Result = metadata_info.Units.metadata_info.GetMTDFileNameFromWSFileName(WorkSpacePath);
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public graphmetadatainfo.TLra_GlobalMetaDataInfo GlobalMetadata
		{
			get
			{
				graphmetadatainfo.TLra_GlobalMetaDataInfo Result = m_GlobalMetadata;
				return Result;
			}
		}
		/// <summary>
		/// Reading this property creates the collection when none is cached.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public DirsCollection.TLra_DirsCollection DirsCollection
		{
			get
			{
				DirsCollection.TLra_DirsCollection Result = GetDirsCollection();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string WorkSpacePath
		{
			get
			{
				string Result = m_WorkSpacePath;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetWorkSpacePath(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string AlertsPath
		{
			get
			{
				string Result = m_AlertsPath;
				return Result;
			}
			set
			{
				m_AlertsPath = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string TempPath
		{
			get
			{
				string Result = m_TempPath;
				return Result;
			}
			set
			{
				m_TempPath = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string TempFDPath
		{
			get
			{
				string Result = m_TempFDPath;
				return Result;
			}
			set
			{
				m_TempFDPath = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList AllResultNames
		{
			get
			{
				Borland.Vcl.TStringList Result = m_ResultNames;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LRTypes.TimeRecord SStartTime
		{
			get
			{
				LRTypes.TimeRecord Result = m_SessionStartTime;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LRTypes.TimeRecord SEndTime
		{
			get
			{
				LRTypes.TimeRecord Result = m_SessionEndTime;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int WorkSpaceVersion
		{
			get
			{
				int Result = m_Version;
				return Result;
			}
			set
			{
				m_Version = value;
			}
		}
		/// <summary>
		/// Setting goes through SetSummaryDataMode, which can refuse to turn the mode on.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool SummaryDataMode
		{
			get
			{
				bool Result = m_SummaryDataMode;
				return Result;
			}
			set
			{
				SetSummaryDataMode(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public LraDataBuilder.TLraDataBuilder DataBaseBuilder
		{
			get
			{
				LraDataBuilder.TLraDataBuilder Result = m_DataBuilder;
				return Result;
			}
		}
		/// <summary>
		/// Computed on each read by CheckIfWSSaved.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool WorkSpaceSaved
		{
			get
			{
				bool Result = CheckIfWSSaved();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool DBSaved
		{
			get
			{
				bool Result = GetDBObjectSaved();
				return Result;
			}
			set
			{
				SetDBObjectSaved(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int TimeFormatCode
		{
			get
			{
				int Result = m_TimeFormatCode;
				return Result;
			}
			set
			{
				m_TimeFormatCode = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList AggMTDGroups
		{
			get
			{
				Borland.Vcl.TStringList Result = m_AggMTDGroups;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public Borland.Vcl.TStringList AggDiagMTDGroups
		{
			get
			{
				Borland.Vcl.TStringList Result = m_AggDiagMTDGroups;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string LogFileName
		{
			get
			{
				string Result = m_LogFileName;
				return Result;
			}
			set
			{
				m_LogFileName = value;
			}
		}

		/// <summary>
		/// When the builder recorded an errors log and the database is not MSSQL, sets sLogFileName
		/// to that log. It then asks a temporary handle, built from the builder's database config,
		/// whether the database is over its limit, and frees that handle afterwards. Otherwise it
		/// returns false and leaves sLogFileName unchanged.
		/// </summary>
		public bool IsCompleteDataOverLimit(ref string sLogFileName)
		{
			bool Result = false;
			if (CompareStr(m_DataBuilder.rLoadInfo.ErrorsLogFileName, "") != 0
				&& m_DataBuilder.rDBCfgData.DBType != ((int)TLr_DBType.DBT_MSSQL))
			{
				sLogFileName = m_DataBuilder.rLoadInfo.ErrorsLogFileName;
				// A local handle, separate from m_DBHandle, so the manager's own connection is not
				// touched.
				database.TLra_DatabaseDataModule DBHandle = new database.TLra_DatabaseDataModule(m_DataBuilder.rDBCfgData);
				DBHandle.ConnectToDataBase(false, true);
				Result = DBHandle.IsDBOverLimit();
				DBHandle.Free();
			}
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public System.Collections.Hashtable ScriptsHashTable
		{
			get
			{
				System.Collections.Hashtable Result = m_ScriptsHashTable;
				return Result;
			}
			set
			{
				m_ScriptsHashTable = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int ScriptsUniqueCounter
		{
			get
			{
				int Result = m_ScriptsUniqueCounter;
				return Result;
			}
			set
			{
				m_ScriptsUniqueCounter = value;
			}
		}
		/// <summary>
		/// Rebuilds m_ScriptsHashTable from scratch: the table is cleared, and a scenario document
		/// is built over this manager with its items loaded. The tree is then walked from the root
		/// with an empty result name. With no root item, the table stays empty.
		/// m_ScriptsUniqueCounter is not reset, so new descriptors continue the previous numbering.
		/// </summary>
		public void UpdateScriptsStructure()
		{
			ScenarioDoc.TScenarioItem rootScenarioItem;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.UpdateScriptsStructure has entered.", "", -1);
			LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "   1");
			this.m_ScriptsHashTable.Clear();
			ScenarioDoc.TLra_ScenarioDoc tempScenarioObject = new ScenarioDoc.TLra_ScenarioDoc(this);
			if ((tempScenarioObject != null))
			{
				tempScenarioObject.GetScnItems(null);
				rootScenarioItem = tempScenarioObject.ScenarioItems;
			}
			else
			{
				rootScenarioItem = null;
			}
			if (rootScenarioItem == null)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.UpdateScriptsStructure is exiting since rootScenarioItem is nil.", "", -1);
				return;
			}
			this.TraverseScenarioItems(rootScenarioItem, true, "");
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.UpdateScriptsStructure has ended.", "", -1);
		}

		/// <summary>
		/// True unless some script descriptor in any result's list has ValidPath. A missing table,
		/// an empty table and null lists all count as no scripts.
		/// </summary>
		public bool AreNoScriptsAvailable()
		{
			int j;
			Borland.Vcl.TList currentScriptsList;
			System.Collections.IDictionaryEnumerator Enumerator;
			bool Result = true;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable has entered.", "", -1);
			if (m_ScriptsHashTable == null)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable is exiting since m_ScriptsHashTable is nil.", "", -1);
				return Result;
			}
			Enumerator = ScriptsHashTable.GetEnumerator();
			while (Enumerator.MoveNext())
			{
				currentScriptsList = Enumerator.Value as Borland.Vcl.TList;
				if (currentScriptsList == null)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable is exiting since currentScriptsList is nil.", "", -1);
					continue;
				}
				for (j = 0; j < currentScriptsList.Count; j++)
				{
					if ((currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ValidPath)
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable is exiting with result --> false. at least one script has valid path.", "", -1);
						Result = false;
						return Result;
					}
				}
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable has ended.", "", -1);
			return Result;
		}

		/// <summary>
		/// Same scan as AreNoScriptsAvailable, but testing ValidThumbNailsScript instead of
		/// ValidPath.
		/// </summary>
		public bool AreNoThumbNailsScriptsAvailable()
		{
			int j;
			Borland.Vcl.TList currentScriptsList;
			System.Collections.IDictionaryEnumerator Enumerator;
			bool Result = true;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable has entered.", "", -1);
			if (m_ScriptsHashTable == null)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable is exiting since m_ScriptsHashTable is nil.", "", -1);
				return Result;
			}
			Enumerator = ScriptsHashTable.GetEnumerator();
			while (Enumerator.MoveNext())
			{
				currentScriptsList = Enumerator.Value as Borland.Vcl.TList;
				if (currentScriptsList == null)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable is exiting since currentScriptsList is nil.", "", -1);
					continue;
				}
				for (j = 0; j < currentScriptsList.Count; j++)
				{
					if ((currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ValidThumbNailsScript)
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable is exiting with result --> false. at least one script has valid path.", "", -1);
						Result = false;
						return Result;
					}
				}
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.AreNoScriptsAvailable has ended.", "", -1);
			return Result;
		}

		public Borland.Vcl.TList GetInvalidScripts()
		{
			int j;
			Borland.Vcl.TList currentScriptsList;
			int i;
			int totalResultsCount;
			string currentResultName;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidScripts has entered.", "", -1);
			Borland.Vcl.TList Result = new Borland.Vcl.TList();
			totalResultsCount = GetResultCount();
			for (i = 0; i < totalResultsCount; i++)
			{
				currentResultName = Borland.Vcl.Units.SysUtils.ExtractFileName(GetResult(i).ResultName);
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidScripts: currentResultName is " + currentResultName, "", -1);
				currentScriptsList = ScriptsHashTable[currentResultName] as Borland.Vcl.TList;
				if (currentScriptsList == null)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidScripts: currentScriptsList is nil. continue to the next result", "", -1);
					continue;
				}
				for (j = 0; j < currentScriptsList.Count; j++)
				{
					if (!((currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ValidPath))
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidScripts: " + (currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ScriptPath + " has an invalid path. adding it to the list.", "", -1);
						Result.Add(("Result Name: " + currentResultName + ",  " + "Script" + ": " + (currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ScriptPath));
					}
				}
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidScripts has ended.", "", -1);
			return Result;
		}

		/// <summary>
		/// Same as GetInvalidScripts, but selecting scripts whose ValidThumbNailsScript is false.
		/// </summary>
		public Borland.Vcl.TList GetInvalidThumbNailsScripts()
		{
			int j;
			Borland.Vcl.TList currentScriptsList;
			int i;
			int totalResultsCount;
			string currentResultName;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidThumbNailsScripts has entered.", "", -1);
			Borland.Vcl.TList Result = new Borland.Vcl.TList();
			totalResultsCount = GetResultCount();
			for (i = 0; i < totalResultsCount; i++)
			{
				currentResultName = Borland.Vcl.Units.SysUtils.ExtractFileName(GetResult(i).ResultName);
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidThumbNailsScripts: currentResultName is " + currentResultName, "", -1);
				currentScriptsList = ScriptsHashTable[currentResultName] as Borland.Vcl.TList;
				if (currentScriptsList == null)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidThumbNailsScripts: currentScriptsList is nil. continue to the next result", "", -1);
					continue;
				}
				for (j = 0; j < currentScriptsList.Count; j++)
				{
					if (!((currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ValidThumbNailsScript))
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidThumbNailsScripts: " + (currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ScriptPath + " has an invalid path. adding it to the list.", "", -1);
						Result.Add(("Result Name: " + currentResultName + ",  " + "Script" + ": " + (currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ScriptPath));
					}
				}
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetInvalidThumbNailsScripts has ended.", "", -1);
			return Result;
		}

		/// <summary>
		/// Selects scripts whose ValidThumbNailsScript is true, in the same entry format as
		/// GetInvalidScripts.
		/// </summary>
		public Borland.Vcl.TList GetValidThumbNailsScripts()
		{
			int j;
			Borland.Vcl.TList currentScriptsList;
			int i;
			int totalResultsCount;
			string currentResultName;
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetValidScripts has entered.", "", -1);
			Borland.Vcl.TList Result = new Borland.Vcl.TList();
			totalResultsCount = GetResultCount();
			for (i = 0; i < totalResultsCount; i++)
			{
				currentResultName = Borland.Vcl.Units.SysUtils.ExtractFileName(GetResult(i).ResultName);
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetValidScripts: currentResultName is " + currentResultName, "", -1);
				currentScriptsList = ScriptsHashTable[currentResultName] as Borland.Vcl.TList;
				if (currentScriptsList == null)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetValidScripts: currentScriptsList is nil. continue to the next result", "", -1);
					continue;
				}
				for (j = 0; j < currentScriptsList.Count; j++)
				{
					if ((currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ValidThumbNailsScript)
					{
						m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetValidScripts: " + (currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ScriptPath + " has an invalid path. adding it to the list.", "", -1);
						Result.Add(("Result Name: " + currentResultName + ",  " + "Script" + ": " + (currentScriptsList.get_Items(j) as GeneralClasses.TScriptDescriptor).ScriptPath));
					}
				}
			}
			m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetValidScripts has ended.", "", -1);
			return Result;
		}

		/// <summary>
		/// The session's absolute start, shifted by the edge-filter start when edge filtering is
		/// on. Example: a start of 1000 with filtering on and iEdgeStartTime 60 gives 1060; with
		/// filtering off it stays 1000.
		/// </summary>
		public int getRealAbsStartTime()
		{
			int Result = SStartTime.AbsoluteTime + (DataCollectionInfo.bFilterEdges ? DataCollectionInfo.iEdgeStartTime : 0);
			return Result;
		}

		/// <summary>
		/// Position of res in the result list using object.Equals, or -1 when absent. Any exception
		/// is logged and rethrown, wrapped with this method's name.
		/// </summary>
		public int GetResultIndex(LraResult.TLra_Result res)
		{
			int i;
			int Result;
			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetResultIndex has started", "", -1);
				Result = -1;
				for (i = 0; i < m_ResultList.Count; i++)
				{
					if (object.Equals(m_ResultList.get_Items(i), res))
					{
						Result = i;
						return Result;
					}
				}
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetResultIndex has ended", "", -1);
			}
			catch (System.Exception ex)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_ResultMgr.GetResultIndex(). Throwing TSLAException.", ex);
				throw new System.Exception("TLra_ResultMgr.GetResultIndex terminated abnormally.", ex);
			}
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public SLASettings.TSLASettings SLASettings
		{
			get
			{
				SLASettings.TSLASettings Result = m_SLASettings;
				return Result;
			}
			set
			{
				m_SLASettings = value;
			}
		}

		/// <summary>
		/// True only when SLA settings exist and report IsEnabled.
		/// </summary>
		public bool IsSLAEnabled()
		{
			bool Result;
			if (this.SLASettings != null && this.SLASettings.IsEnabled)
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Looks up a result's database id. For a non-empty name, the file-name part is appended to
		/// the query prefix from the loader metadata module, with each single quote doubled, and
		/// the quoted literal is closed. For an empty name it asks for the largest Result ID.
		/// Anything but exactly one row throws, and every exception is rethrown wrapped. Example:
		/// C:\r\a'b.lrr is sent as a''b.lrr.
		/// </summary>
		public int GetResultIdByResultName(string resName)
		{
			Analysis.ApiDL.DataTableHelper loaderRes;
			database.TLra_DatabaseDataModule dbHandle;
			int Result;
			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetResultIdByResultName has started", "", -1);
				dbHandle = GetDatabaseHandle();
				string strQuery;
				if (CompareStr(resName, "") != 0)
				{
					strQuery = loader_metadata.TLra_AdoNet_LoaderMetadataDataModule.GetIdForResultQueryStr(DataBaseConfigInfo.DBType == ((int)TLr_DBType.DBT_MSSQL))
						 + Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.ExtractFileName(resName), "'", "''", Borland.Vcl.TReplaceFlags.rfReplaceAll) + "';";
				}
				else
				{
					strQuery = "SELECT MAX([Result ID]) FROM Result;";
				}
				loaderRes = dbHandle.ExecuteQueryHelper(strQuery);
				loaderRes.Last();
				if (loaderRes.Rows.Count != 1)
				{
					m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetResultIdByResultName: Throwing exception: Unexpected number of result ids was returned(" + Borland.Vcl.Units.SysUtils.IntToStr(loaderRes.Rows.Count) + ").", "", -1);
					throw new System.Exception("Unexpected number of result ids was returned(" + Borland.Vcl.Units.SysUtils.IntToStr(loaderRes.Rows.Count) + ").");
				}
				Result = loaderRes.AsInteger(0);
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.GetResultIdByResultName has started", "", -1);
			}
			catch (System.Exception ex)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_ResultMgr.GetResultIdByResultName(). Throwing Exception.", ex);
				throw new System.Exception("TLra_ResultMgr.GetResultIdByResultName terminated abnormally.", ex);
			}
			return Result;
		}

		/// <summary>
		/// Forwards to each result in order. The first failure stops the loop and is rethrown
		/// wrapped.
		/// </summary>
		public void UpdateSLAConfiguration()
		{
			int i;
			try
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.UpdateSLAConfiguration has started", "", -1);
				int resultCount = GetResultCount();
				for (i = 0; i < resultCount; i++)
				{
					(m_ResultList.get_Items(i) as LraResult.TLra_Result).UpdateSLAConfiguration();
				}
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TLra_ResultMgr.UpdateSLAConfiguration has ended", "", -1);
			}
			catch (System.Exception ex)
			{
				m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TLra_ResultMgr.UpdateSLAConfiguration(). Throwing Exception.", ex);
				throw new System.Exception("TLra_ResultMgr.UpdateSLAConfiguration terminated abnormally.", ex);
			}
		}
		/// <summary>
		/// Raw access to the handle; the setter only assigns and does not free the previous handle.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public database.TLra_DatabaseDataModule DBHandle
		{
			get
			{
				database.TLra_DatabaseDataModule Result = m_DBHandle;
				return Result;
			}
			set
			{
				m_DBHandle = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public SLASupervisorInf.TSLaSupervisorAbstract FirstRunSLASupervisor
		{
			get
			{
				SLASupervisorInf.TSLaSupervisorAbstract Result = GetFirstRunSLASupervisor();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract FirstRunErrorsDataSupervisor
		{
			get
			{
				ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract Result = GetFirstRunErrorsDataSupervisor();
				return Result;
			}
		}
		/// <summary>
		/// Re-raises the handle's connection-opened event with this manager, not the database
		/// module, as sender. Nothing happens when no handler is set.
		/// </summary>
		internal void InternalConnectionOpen(database.TLra_AdoNet_DatabaseDataModule Sender, System.Data.Common.DbConnection aConnection)
		{
			if ((OnConnectionOpened as System.MulticastDelegate) != null)
			{
				OnConnectionOpened(this, aConnection);
			}
		}

		/// <summary>
		/// Same forwarding as InternalConnectionOpen, for the connection-closed event.
		/// </summary>
		internal void InternalConnectionClose(database.TLra_AdoNet_DatabaseDataModule Sender, System.Data.Common.DbConnection aConnection)
		{
			if ((OnConnectionClosed as System.MulticastDelegate) != null)
			{
				OnConnectionClosed(this, aConnection);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TLra_ResultMgr_ConnectionStateChangedEvent OnConnectionOpened
		{
			// Single-handler property (a Delphi method property): setting it replaces the handler.
			get { return FOnConnectionOpened; }
			set { FOnConnectionOpened = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public TLra_ResultMgr_ConnectionStateChangedEvent OnConnectionClosed
		{
			// Single-handler property (a Delphi method property): setting it replaces the handler.
			get { return FOnConnectionClosed; }
			set { FOnConnectionClosed = value; }
		}
		/// <summary>
		/// The persistence members below delegate to TPersistentHelper and TObjectHelper. The
		/// explicit interface implementations call the virtual members, so overrides in derived
		/// classes are used.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}
		void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
		{
			Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return Borland.Vcl.TPersistentHelper.GetOwner(this);
		}
		System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
		{
			return this.GetOwner();
		}
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}
		public virtual string GetNamePath()
		{
			return Borland.Vcl.TPersistentHelper.GetNamePath(this);
		}
		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}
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
		public static string ClassName(TLra_ResultMgr.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TLra_ResultMgr.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
		public static Borland.Delphi.TClass ClassParent(TLra_ResultMgr.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TLra_ResultMgr.MetaClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TLra_ResultMgr.MetaClass Self, Borland.Delphi.TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TLra_ResultMgr.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TLra_ResultMgr.MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the static constructor of LraResult.Units.LraResult before this type is used.
		/// </summary>
		static TLra_ResultMgr()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);

		}
		/// <summary>
		/// Delphi-style class reference for TLra_ResultMgr. Instance is the shared reference, and
		/// CreateInstance builds a manager, passing dummy on to the constructor.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class MetaClass : Borland.Delphi.TClass
		{
			public static readonly MetaClass Instance;

			public MetaClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TLra_ResultMgr).TypeHandle;
			}
			/// <summary>
			/// Creating Instance also forces TLra_ResultMgr's static constructor to run.
			/// </summary>
			static MetaClass()
			{
				Instance = new TLra_ResultMgr.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_ResultMgr).TypeHandle);
			}
			public virtual object CreateInstance([System.Runtime.InteropServices.DefaultParameterValue(false)] bool dummy)
			{
				object Result = new TLra_ResultMgr(dummy);
				return Result;
			}
		}
	}
}
