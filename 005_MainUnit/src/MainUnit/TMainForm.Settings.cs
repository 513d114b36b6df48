/*
 * Loads and saves the main form's persisted preferences and clears a session's temporary files and
 * open graph tabs. LoadPrevSettings reads an INI-style file at m_AppSettinsFileName into the
 * form's settings records: database, data collection, import, general, window geometry, flow and
 * SLA settings. When the file is absent, it fills in defaults and writes them out through
 * SaveLastSettings. SaveLastSettings writes the values back under the same section and key names,
 * so a key renamed in one method must be renamed in the other. LoadPrevRepSettings and
 * SaveLastRepSettings hand that same file to a report-preferences object. ExecLastActionByCode
 * replays a deferred action whose code is held in m_LastActionCode.
 */
using System;
namespace MainUnit
{
	[global::Borland.Delphi.TUnitNameAttribute("MainUnit")]
	public partial class TMainForm : 
		LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		#region Redeclared Public .Net fields.


			/// <summary>
			/// Keeps m_LayoutLocked and the menu item's check mark in step. LoadPrevSettings sets
			/// it from the "UI Settings" section, or to false when no file exists, and
			/// SaveLastSettings writes it back.
			/// </summary>
			internal bool LayoutLocked
			{
				set
				{
					// The menu item shows the state. The dock panel allows no end-user docking under Mono
					// (DockPanelSuite refuses it there), so panes stay where they are either way.
					m_LayoutLocked = value;
					mnuLayoutLocked.Checked = value;
				}
				get
				{
					return m_LayoutLocked;
				}
			}
		
		#endregion
		
		#region Redeclared Private .Net fields.
		#endregion
		
		#region Redeclared .Net methods. 
			/// <summary>
			/// Every path deleted here is built from the base path m_TempFDlocation. For example, a
			/// base of "C:\T\run" gives "C:\T\run.asc", "C:\T\run.mtd", "C:\T\run.html",
			/// "C:\T\run.mdb" and "C:\T\run.cf", plus the temp summary file. The result is set to
			/// true at the end whatever the individual deletions did.
			/// </summary>
			internal bool RemoveFullDataFiles()
			{
				bool result;
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempFDlocation + "." + "asc");
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempFDlocation + "." + "mtd");
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempFDlocation + ".html");
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempFDlocation + ".mdb");
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempFDlocation + ".cf");
				// Also delete the summary file.
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(GetTempSummaryFileName());
				// A directory with the bare base path, without any extension, is removed together
				// with its contents, but only when it exists.
				if (Borland.Vcl.Units.FileCtrl.DirectoryExists(m_TempFDlocation))
				{
					Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDirAndDir(m_TempFDlocation, true);
				}
				result = true;
				return result;
			}


			/// <summary>
			/// Maps m_LastActionCode, stored as an int, onto one handler per TForceClosingActions
			/// value. Each handler is called with a null sender, as if it had been invoked from
			/// code rather than from a control. A code that matches none of the cases does nothing.
			/// </summary>
			internal void ExecLastActionByCode()
			{
				// FormClose takes its close action by ref, so a local variable is needed to pass
				// it. The value set here is not read again in this method.
				global::Borland.Vcl.TCloseAction fake_Action;
				fake_Action = global::Borland.Vcl.TCloseAction.caFree;
				switch (m_LastActionCode)
				{
					case ((int)LRTypes.TForceClosingActions.fca_CloseFile) : 
							{
								CloseFile(null);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_Open) : 
							{
								mnuOpen(null);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_QuitApp) : 
							{
								// Quitting is replayed by calling FormClose directly with the
								// local action variable, not by closing the form.
								FormClose(null, ref fake_Action);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_RestAppFromScratch) : 
							{
								New1Click(null);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_TDConnectDlgExecute) : 
							{
								ActionOpenFile0Execute(null);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_AddResult) : 
							{
								AddResult1Click(null);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_TDConSetDlgExecute) : 
							{
								ActionTDConnectionDlgExecute(null);
								break;
							}
					case ((int)LRTypes.TForceClosingActions.fca_OpenHTML) : 
							{
								mnuMSWordRepClick(null);
								break;
							}
				}
			}


			/// <summary>
			/// Does nothing when ResultManager reports zero results. Otherwise it clears every
			/// chart view in NodeViewList first. It then walks the graphs tree and destroys the tab
			/// of each node that wraps dock content, except the summary node, deleting those nodes
			/// from the tree.
			/// </summary>
			internal void RemoveAllOpendGraphs()
			{
				global::Borland.Vcl.TTreeNode TreeNodes;
				bool onlyHandled;
				int iLCV;
				if (ResultManager.GetResultCount() != 0)
				{
					TreeNodes = GraphsTreeView.Items.GetFirstNode();
					// The walk starts at the first child of the first root node, so that root
					// itself is never examined or deleted.
					TreeNodes = TreeNodes.getFirstChild();
					onlyHandled = false;
					for (iLCV = 0; iLCV <= NodeViewList.Count - 1; iLCV++)
					{
						(NodeViewList[iLCV] as LRView.TLra_ChartView).ClearDocument();
					}
					try
					{
						// Tree-change handling is switched off while nodes are removed. The
						// finally block switches it back on even if DestroyTab throws partway
						// through the walk.
						HandleGraphsTreeViewChange(false);
						if (TreeNodes != null)
						{
							do
							{
								// A node qualifies only when its Data is a TDockContentWrapper and
								// its text differs ordinally from SUMMARY_UI_NAME. The summary tab
								// therefore survives this cleanup.
								if (TreeNodes.Data is DockContentWrapper.TDockContentWrapper && string.CompareOrdinal(TreeNodes.Text, LraConstants.Units.LraConstants.SUMMARY_UI_NAME) != 0)
								{
									DestroyTab(TreeNodes.Data as DockContentWrapper.TDockContentWrapper);
									onlyHandled = true;
								}
								// The next node is fetched before the current one is deleted,
								// because deleting first would lose the position in the tree.
								// GetNext moves in tree order, including into child nodes.
								global::Borland.Vcl.TTreeNode TmpNode = TreeNodes;
								TreeNodes = TreeNodes.GetNext();
								if (onlyHandled)
								{
									GraphsTreeView.Items.Delete(TmpNode);
								}
								onlyHandled = false;
							}
							while (TreeNodes != null);
						}
					}
					finally
					{
						HandleGraphsTreeViewChange(true);
					}
					// The current tab and child toolbar references are cleared because the tabs
					// they pointed at may just have been destroyed.
					m_CurrentTab = null;
					m_ChildToolBar = null;
				}
			}


			/// <summary>
			/// With a settings file, every value is read with a fallback default, so a missing key
			/// never fails the load. Without a file, hard-coded defaults are assigned and then
			/// written out, so the next start takes the file branch. Window geometry is applied to
			/// the form directly, and the other values go into the m_ records used by the rest of
			/// the form.
			/// </summary>
			internal void LoadPrevSettings()
			{
				int TmpVal;
				string AppServerDataDir;
				FlowSettingsPersistency.TFlowSettingsPersistency FlowPersistency;
				string FileName;
				global::MyIniFiles.TMyMemIniFile PresistantSettings;
				System.Threading.Thread CurrThread;
				System.Globalization.CultureInfo CurrCulture;
				
				FileName = m_AppSettinsFileName;
				if (global::Borland.Vcl.Units.SysUtils.FileExists(FileName))
				{
					PresistantSettings = new global::MyIniFiles.TMyMemIniFile(FileName, false);
					try
					{
						m_DataCollectionMode = PresistantSettings.ReadInteger("Data Config", "CollectionMode", 2); //ctUseAggregation
						m_GenTabData.TimeFormatCode = PresistantSettings.ReadInteger("General", "TimeFormat", 0);
						m_GenTabData.bGenErrLog = PresistantSettings.ReadBool("General", "EnableLog", true);
						// Separate setting for showing the start page.
						m_GenTabData.bShowStartPageOnStartUp = PresistantSettings.ReadBool("General", "ShowStartPageOnStartUp", m_GenTabData.bShowStartPageOnStartUp);

						// restore last settings
						TmpVal = PresistantSettings.ReadInteger("UI Settings", "FHeight", -1);
						// -1 is the "key missing" default, so the form keeps its designed size. A
						// stored value of exactly -1 is ignored in the same way.
						if (TmpVal != -1)
						{
							Height = TmpVal;
						}
						TmpVal = PresistantSettings.ReadInteger("UI Settings", "FWidth", -1);
						if (TmpVal != -1)
						{
							Width = TmpVal;
						}
						TmpVal = PresistantSettings.ReadInteger("UI Settings", "FTop", -1);
						if (TmpVal != -1)
						{
							Top = TmpVal;
						}
						TmpVal = PresistantSettings.ReadInteger("UI Settings", "FLeft", -1);
						if (TmpVal != -1)
						{
							Left = TmpVal;
						}
						LayoutLocked = PresistantSettings.ReadBool("UI Settings", "LayoutLocked", false);
						// This is checked after both position values are applied. For example,
						// stored Top=0 and Left=0, or both missing, leave the form at non-positive
						// coordinates, so it opens maximized. Top=0 with Left=100 does not
						// maximize.
						if (Top <= 0 && Left <= 0)
						{
							WindowState = global::Borland.Vcl.TWindowState.wsMaximized;
						}

						// This directory serves only as the fallback for the PhStorageLoc key
						// below. It is fetched even when that key is present.
						AppServerDataDir = Lra_Functions.Units.Lra_Functions.GetSQLServerDefaultDataDir();

						// DB related settings
						m_DataBaseInfo.DBType = PresistantSettings.ReadInteger("DataBase", "DBType", 1);
						// A stored DBType of 0 is replaced with 1, so DBType never stays 0 after a
						// load from file.
						if (m_DataBaseInfo.DBType == 0)
						{
							m_DataBaseInfo.DBType = 1; // For Backward compatability.
						}
						m_DataBaseInfo.sServerName = PresistantSettings.ReadString("DataBase", "CurrServer", Lra_Functions.Units.Lra_Functions.GetLocalMachineName());
						m_DataBaseInfo.sUserName = PresistantSettings.ReadString("DataBase", "CurrUser", "sa");
						// The stored password goes through DecipherString, which is paired with
						// EncryptString in SaveLastSettings. An absent key passes an empty string
						// to DecipherString.
						m_DataBaseInfo.sPassword = Lra_Functions.Units.Lra_Functions.DecipherString(PresistantSettings.ReadString("DataBase", "CurrPswd", ""));
						// The fallback path is built from the server name read on the line above,
						// so that read must stay first. For example, server "DBHOST" gives
						// "\\DBHOST\Data\".
						m_DataBaseInfo.sLoStorageLocation = PresistantSettings.ReadString("DataBase", "StorageLoc","\\\\" + m_DataBaseInfo.sServerName + "\\Data\\");
						m_DataBaseInfo.sPhStorageLocation = PresistantSettings.ReadString("DataBase", "PhStorageLoc", AppServerDataDir);
						m_DataBaseInfo.sLocalStorageLocation = PresistantSettings.ReadString("DataBase", "LocStorageLoc", "");
						m_DataBaseInfo.sLocalPhStorageLocation = PresistantSettings.ReadString("DataBase", "LocPhStorageLoc", "");
						m_DataBaseInfo.bUseWindowSecurety = PresistantSettings.ReadBool("DataBase", "WinIntSec", false);
						m_DataBaseInfo.bUseParallelImport = PresistantSettings.ReadBool("DataBase", "UseParallel", true);
						m_DataBaseInfo.bManagedIndexes = PresistantSettings.ReadBool("DataBase", "UseManagedIndexes", true);
						m_DataBaseInfo.bUseMSSQLSpecOptions = PresistantSettings.ReadBool("DataBase", "UseSpecMSSQLParams", true);
						m_DataBaseInfo.bUseNetworkSQLMode = PresistantSettings.ReadBool("DataBase", "UseNetworkMode", false);
						// DataCollection Cfg
						if (m_DataCollectionMode == 0)
						{
							// This value is provisional. DataCreationMode is computed again
							// further down, once UseAggregation has been read.
							m_DataCollectionInfo.DataCreationMode = 1;
						}
						else
						{
							m_DataCollectionInfo.DataCreationMode = m_DataCollectionMode;
						}
						m_DataCollectionInfo.AggIgnoreFields = PresistantSettings.ReadString("Data Config", "IngnoreFlds", "Vuser ID");
						m_DataCollectionInfo.AggIgnoreUIFields = PresistantSettings.ReadString("Data Config", "IngnoreUIFlds", "VuserID");
						m_DataCollectionInfo.BaseAggGran = PresistantSettings.ReadInteger("Data Config", "AggSecGran", 1);
						m_DataCollectionInfo.bAggOnTrnas = PresistantSettings.ReadBool("Data Config", "TransAgg", true);
						m_DataCollectionInfo.bAggOnDataPoints = PresistantSettings.ReadBool("Data Config", "DataPointAgg", true);
						m_DataCollectionInfo.bAggOnWeb = PresistantSettings.ReadBool("Data Config", "WebAgg", true);
						m_DataCollectionInfo.bAggOnMon = PresistantSettings.ReadBool("Data Config", "MonAgg", false);
						m_DataCollectionInfo.bAggOnErrors = PresistantSettings.ReadBool("Data Config", "ErrAgg", false);
						m_DataCollectionInfo.bFilterEdges = PresistantSettings.ReadBool("Data Config", "FilterEdge", false);
						m_DataCollectionInfo.iEdgeStartTime = PresistantSettings.ReadInteger("Data Config", "FSartTime", 0);
						m_DataCollectionInfo.iEdgeEndTime = PresistantSettings.ReadInteger("Data Config", "FEndTime", 84600);
						m_DataCollectionInfo.iWebGranu = PresistantSettings.ReadInteger("General", "HitsGran", 1);
						m_DataCollectionInfo.bUseAutoWebGranu = PresistantSettings.ReadBool("General", "AutoGranularity", true);
						m_DataCollectionInfo.bAutoLoadConfigure = PresistantSettings.ReadBool("Data Config", "AutoLoadConfig", true);
						m_DataCollectionInfo.bUseAggregation = PresistantSettings.ReadBool("Data Config", "UseAggregation", true);
						m_DataCollectionInfo.ErrCopyMode = (LRTypes.TConsolidationMode)PresistantSettings.ReadInteger("Data Config", "CopyErrFileMode", 1);
						m_DataCollectionInfo.iErrCopyThereshold = PresistantSettings.ReadInteger("Data Config", "CopyErrFileThreshold", 150);
						// Final mapping: CollectionMode 0 becomes 1, and 2 with UseAggregation
						// true becomes 3; any other combination keeps the stored value. For
						// example, CollectionMode=2 with UseAggregation=false stays 2, while
						// CollectionMode=2 with UseAggregation=true becomes 3.
						if (m_DataCollectionMode == 0)
						{
							m_DataCollectionInfo.DataCreationMode = 1;
						}
						else if ((m_DataCollectionInfo.bUseAggregation) && (m_DataCollectionMode == 2))
						{
							m_DataCollectionInfo.DataCreationMode = 3;
						}
						else
						{
							m_DataCollectionInfo.DataCreationMode = m_DataCollectionMode;
						}
						//Temp Session directory
						m_GenTabData.UserGivenDir = PresistantSettings.ReadString("General", "DefStartDir", ""); //don't do LRANewDirs bool conversion, since the form is not alive yet
						m_GenTabData.UserGivenTempDir = PresistantSettings.ReadString("General", "DefTemptDir", "");
						// The temp directory is also copied into the shared global
						// g_UserGivenTempDir, so code outside this form sees the same value. The
						// key is read a second time here rather than copied from the field.
						Lra_Functions.Units.Lra_Functions.g_UserGivenTempDir = PresistantSettings.ReadString("General", "DefTemptDir", "");
						//Update QC connectivity manager
						m_QcManager.TempDirectory = m_GenTabData.UserGivenTempDir;

						// Import settings.
						m_DataCollectionInfo.bNoAggOnFailedVu = PresistantSettings.ReadBool("Data Config", "NoAggOnFailedVu", false);
						m_ImportSettings.iTimeMode = PresistantSettings.ReadInteger("DataImport", "TZIndex", 0);
						m_ImportSettings.iDateMode = PresistantSettings.ReadInteger("DataImport", "DateFormat", 0);
						m_ImportSettings.iFortmatMode = PresistantSettings.ReadInteger("DataImport", "FMTIndex", 0);
						m_ImportSettings.sMachineName = PresistantSettings.ReadString("DataImport", "MachineName", "");
						// The separator and AM/PM defaults come from the current SysUtils locale
						// values. A machine with no stored import settings therefore follows its
						// own regional format.
						m_ImportSettings.sDateSep = PresistantSettings.ReadString("DataImport", "FDSep", global::Borland.Vcl.Units.SysUtils.DateSeparator.ToString());
						m_ImportSettings.sTimeSep = PresistantSettings.ReadString("DataImport", "FTSep", global::Borland.Vcl.Units.SysUtils.TimeSeparator.ToString());
						m_ImportSettings.sAMSymbol = PresistantSettings.ReadString("DataImport", "AMSymbol", global::Borland.Vcl.Units.SysUtils.TimeAMString);
						m_ImportSettings.sPMSymbol = PresistantSettings.ReadString("DataImport", "PMSymbol", global::Borland.Vcl.Units.SysUtils.TimePMString);
						m_ImportSettings.sDecimalPoint = PresistantSettings.ReadString("DataImport", "DecSep", global::Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString());
						m_ImportSettings.bUseOSOverrides = PresistantSettings.ReadBool("DataImport", "UseOSOvrd", false);
						m_ImportSettings.bNeedTruncate = PresistantSettings.ReadBool("DataImport", "NeedTruncate", true);

						// TBD Config
						m_TBDCfgInfo.bUseURLLogicalName = PresistantSettings.ReadBool("WPB", "LURL", true);
						
						FlowPersistency = new FlowSettingsPersistency.TFlowSettingsPersistency();
						// Flow settings are deserialized from the same in-memory INI object. This
						// must happen before the finally block frees it.
						ResultManager.FlowSettings = FlowPersistency.CreateSettingsFromFile(PresistantSettings);
						
						m_SLASettings = new SLASettings.TSLASettings();
						// IsEnabled is read from the file here, but SaveLastSettings writes only
						// ShowWelcomePage for this section.
						m_SLASettings.IsEnabled = PresistantSettings.ReadBool("SLASettings", "IsEnabled", true);
						m_SLASettings.ShowWelcomePage = PresistantSettings.ReadBool("SLASettings", "ShowWelcomePage", true);
					}
					finally
					{
						// Frees the INI object even when one of the reads above throws.
						PresistantSettings.Free();
					}
				}
				else
				{
					// Create a default settings writable file.
					m_DataBaseInfo.SetDefaultValues();
					// The time format default depends on the thread's culture name. Names starting
					// with "zh", "ja" or "ko" give code 3, so "ja-JP" gives 3 and "en-US" gives 0.
					CurrThread = System.Threading.Thread.CurrentThread;
					CurrCulture = CurrThread.CurrentCulture;
					if (CurrCulture.Name.StartsWith("zh") || CurrCulture.Name.StartsWith("ja") || CurrCulture.Name.StartsWith("ko"))
					{
						m_GenTabData.TimeFormatCode = 3;
					}
					else
					{
						m_GenTabData.TimeFormatCode = 0;
					}
					// These fields are assigned after SetDefaultValues, so these values replace
					// whatever it set for them.
					m_DataBaseInfo.DBType = 1;
					m_DataBaseInfo.sServerName = Lra_Functions.Units.Lra_Functions.GetLocalMachineName();
					m_DataBaseInfo.sUserName = "sa";
					m_DataBaseInfo.sPassword = "";
					m_DataBaseInfo.sLoStorageLocation = "\\\\" + m_DataBaseInfo.sServerName + "\\Data\\";
					m_DataBaseInfo.sPhStorageLocation = Lra_Functions.Units.Lra_Functions.GetSQLServerDefaultDataDir();
					m_DataBaseInfo.bUseWindowSecurety = false;
					// DataCollection Cfg
					if (m_DataCollectionMode == 0)
					{
						m_DataCollectionInfo.DataCreationMode = 1;
					}
					else
					{
						m_DataCollectionInfo.DataCreationMode = m_DataCollectionMode;
					}
					m_GenTabData.UserGivenDir = "";
					m_GenTabData.UserGivenTempDir = "";
					Lra_Functions.Units.Lra_Functions.g_UserGivenTempDir = m_GenTabData.UserGivenTempDir;
					m_GenTabData.bGenErrLog = true;

					m_GenTabData.bShowStartPageOnStartUp = false;

					LayoutLocked = false;
					m_DataCollectionInfo.AggIgnoreFields = "Vuser ID";
					m_DataCollectionInfo.AggIgnoreUIFields = "VuserID";
					m_DataCollectionInfo.BaseAggGran = 1;
					m_DataCollectionInfo.bAggOnTrnas = true;
					m_DataCollectionInfo.bAggOnDataPoints = true;
					m_DataCollectionInfo.bAggOnWeb = true;
					m_DataCollectionInfo.bAggOnMon = false;
					m_DataCollectionInfo.bFilterEdges = false;
					m_DataCollectionInfo.iEdgeStartTime = 0;
					m_DataCollectionInfo.iEdgeEndTime = 84600;
					m_DataCollectionInfo.bAggOnErrors = false;
					// A fresh install gets web granularity 5, whereas a file that lacks the
					// HitsGran key falls back to 1 in the branch above.
					m_DataCollectionInfo.iWebGranu = 5;
					m_DataCollectionInfo.bUseAutoWebGranu = true;
					m_DataCollectionInfo.bAutoLoadConfigure = true;
					m_DataCollectionInfo.bUseAggregation = true;
					m_DataCollectionInfo.bNoAggOnFailedVu = false;
					m_DataCollectionInfo.ErrCopyMode = (LRTypes.TConsolidationMode)1;
					m_DataCollectionInfo.iErrCopyThereshold = 150;

					// Data Import Default Values.
					m_ImportSettings.iTimeMode = 0;
					m_ImportSettings.iDateMode = 0;
					m_ImportSettings.iFortmatMode = 0;
					m_ImportSettings.sMachineName = "";
					m_ImportSettings.sDateSep = global::Borland.Vcl.Units.SysUtils.DateSeparator.ToString();
					m_ImportSettings.sTimeSep = global::Borland.Vcl.Units.SysUtils.TimeSeparator.ToString();
					m_ImportSettings.sAMSymbol = global::Borland.Vcl.Units.SysUtils.TimeAMString;
					m_ImportSettings.sPMSymbol = global::Borland.Vcl.Units.SysUtils.TimePMString;
					m_ImportSettings.sDecimalPoint = global::Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();
					m_ImportSettings.bNeedTruncate = true;

					// TBD Cfg Default Values.
					m_TBDCfgInfo.bUseURLLogicalName = true;

					// Without a file, there is nothing to deserialize, so flow settings come from
					// the factory instead.
					ResultManager.FlowSettings = FlowSettingsFactory.TFlowSettingsFactory.CreateFlowSettings(FlowSettingsFactory.TFlowSettingsFactory.ClassRefTypes.Instance);
					
					m_SLASettings = new SLASettings.TSLASettings();
					m_SLASettings.IsEnabled = true;
					m_SLASettings.ShowWelcomePage = true;

					// Writes the defaults just assigned, creating the settings file.
					// LoadPrevRepSettings and SaveLastRepSettings then find an existing file.
					SaveLastSettings();
				}
			}


			/// <summary>
			/// Opens the settings file, so keys this method does not write keep whatever the file
			/// already held. Each value comes from the current fields and the form's geometry, and
			/// nothing reaches disk until UpdateFileWithEncoding near the end. If a write throws
			/// before that point, neither the update nor Free runs.
			/// </summary>
			internal void SaveLastSettings()
			{
				global::MyIniFiles.TMyMemIniFile PersistantSettings;
				FlowSettingsPersistency.TFlowSettingsPersistency FlowPersistency;
				string FileName;
				
				// initialize the File
				FileName = m_AppSettinsFileName;
				PersistantSettings = new global::MyIniFiles.TMyMemIniFile(FileName, false);
				
				// save latest settings
				PersistantSettings.WriteInteger("Data Config", "CollectionMode", m_DataCollectionMode);
				PersistantSettings.WriteInteger("General", "TimeFormat", m_GenTabData.TimeFormatCode);
				PersistantSettings.WriteString("Data Config", "IngnoreFlds", m_DataCollectionInfo.AggIgnoreFields);
				PersistantSettings.WriteString("Data Config", "IngnoreUIFlds", m_DataCollectionInfo.AggIgnoreUIFields);
				PersistantSettings.WriteInteger("Data Config", "AggSecGran", m_DataCollectionInfo.BaseAggGran);
				PersistantSettings.WriteBool("Data Config", "TransAgg", m_DataCollectionInfo.bAggOnTrnas);
				PersistantSettings.WriteBool("Data Config", "DataPointAgg", m_DataCollectionInfo.bAggOnDataPoints);
				PersistantSettings.WriteBool("Data Config", "WebAgg", m_DataCollectionInfo.bAggOnWeb);
				PersistantSettings.WriteBool("Data Config", "MonAgg", m_DataCollectionInfo.bAggOnMon);
				PersistantSettings.WriteBool("Data Config", "ErrAgg", m_DataCollectionInfo.bAggOnErrors);
				PersistantSettings.WriteBool("Data Config", "FilterEdge", m_DataCollectionInfo.bFilterEdges);
				PersistantSettings.WriteInteger("Data Config", "FSartTime", m_DataCollectionInfo.iEdgeStartTime);
				PersistantSettings.WriteInteger("Data Config", "FEndTime", m_DataCollectionInfo.iEdgeEndTime);

				// Save DB Configouration
				PersistantSettings.WriteInteger("DataBase", "DBType", m_DataBaseInfo.DBType);
				PersistantSettings.WriteString("DataBase", "CurrServer", m_DataBaseInfo.sServerName);
				PersistantSettings.WriteString("DataBase", "CurrUser", m_DataBaseInfo.sUserName);
				// The password is written through EncryptString. LoadPrevSettings reads it back
				// with DecipherString.
				PersistantSettings.WriteString("DataBase", "CurrPswd", Lra_Functions.Units.Lra_Functions.EncryptString(m_DataBaseInfo.sPassword));
				PersistantSettings.WriteString("DataBase", "StorageLoc", m_DataBaseInfo.sLoStorageLocation);
				PersistantSettings.WriteString("DataBase", "PhStorageLoc", m_DataBaseInfo.sPhStorageLocation);
				PersistantSettings.WriteString("DataBase", "LocStorageLoc", m_DataBaseInfo.sLocalStorageLocation);
				PersistantSettings.WriteString("DataBase", "LocPhStorageLoc", m_DataBaseInfo.sLocalPhStorageLocation);
				PersistantSettings.WriteBool("DataBase", "WinIntSec", m_DataBaseInfo.bUseWindowSecurety);
				PersistantSettings.WriteBool("DataBase", "UseParallel", m_DataBaseInfo.bUseParallelImport); 
				PersistantSettings.WriteBool("DataBase", "UseManagedIndexes", m_DataBaseInfo.bManagedIndexes);
				PersistantSettings.WriteBool("DataBase", "UseSpecMSSQLParams", m_DataBaseInfo.bUseMSSQLSpecOptions);
				PersistantSettings.WriteBool("DataBase", "UseNetworkMode", m_DataBaseInfo.bUseNetworkSQLMode);

				// latest UI settings
				PersistantSettings.WriteInteger("UI Settings", "FHeight", Height);
				PersistantSettings.WriteInteger("UI Settings", "FWidth", Width);
				// The raw Top and Left are saved. If both are zero or negative, the next
				// LoadPrevSettings opens the form maximized.
				PersistantSettings.WriteInteger("UI Settings", "FTop", Top);
				PersistantSettings.WriteInteger("UI Settings", "FLeft", Left);
				PersistantSettings.WriteBool("UI Settings", "LayoutLocked", LayoutLocked);

				PersistantSettings.WriteInteger("General", "HitsGran", m_DataCollectionInfo.iWebGranu);
				PersistantSettings.WriteBool("General", "AutoGranularity", m_DataCollectionInfo.bUseAutoWebGranu);
				PersistantSettings.WriteBool("Data Config", "AutoLoadConfig", m_DataCollectionInfo.bAutoLoadConfigure);
				PersistantSettings.WriteBool("Data Config", "UseAggregation", m_DataCollectionInfo.bUseAggregation);
				PersistantSettings.WriteBool("Data Config", "NoAggOnFailedVu", m_DataCollectionInfo.bNoAggOnFailedVu);
				PersistantSettings.WriteInteger("Data Config", "CopyErrFileMode", (int)m_DataCollectionInfo.ErrCopyMode);
				PersistantSettings.WriteInteger("Data Config", "CopyErrFileThreshold", m_DataCollectionInfo.iErrCopyThereshold);

				//Temp Session directory
				PersistantSettings.WriteString("General", "DefStartDir", m_GenTabData.UserGivenDir); //don't do LRANewDirs bool conversion, since the form is not alive yet
				PersistantSettings.WriteString("General", "DefTemptDir", m_GenTabData.UserGivenTempDir);
				PersistantSettings.WriteBool("General", "EnableLog", m_GenTabData.bGenErrLog);

				// Separate setting for showing the start page.
				PersistantSettings.WriteBool("General", "ShowStartPageOnStartUp", m_GenTabData.bShowStartPageOnStartUp);

				// Import settings.
				PersistantSettings.WriteInteger("DataImport", "TZIndex", m_ImportSettings.iTimeMode);
				PersistantSettings.WriteInteger("DataImport", "DateFormat", m_ImportSettings.iDateMode);
				PersistantSettings.WriteInteger("DataImport", "FMTIndex", m_ImportSettings.iFortmatMode);
				PersistantSettings.WriteString("DataImport", "MachineName", m_ImportSettings.sMachineName);
				PersistantSettings.WriteString("DataImport", "FDSep", m_ImportSettings.sDateSep);
				PersistantSettings.WriteString("DataImport", "FTSep", m_ImportSettings.sTimeSep);
				PersistantSettings.WriteString("DataImport", "AMSymbol", m_ImportSettings.sAMSymbol);
				PersistantSettings.WriteString("DataImport", "PMSymbol", m_ImportSettings.sPMSymbol);
				PersistantSettings.WriteString("DataImport", "DecSep", m_ImportSettings.sDecimalPoint);
				PersistantSettings.WriteBool("DataImport", "UseOSOvrd", m_ImportSettings.bUseOSOverrides);
				PersistantSettings.WriteBool("DataImport", "NeedTruncate", m_ImportSettings.bNeedTruncate);

				// TBD Config settings.
				PersistantSettings.WriteBool("WPB", "LURL", m_TBDCfgInfo.bUseURLLogicalName);
				
				// Save Flow Settings
				FlowPersistency = new FlowSettingsPersistency.TFlowSettingsPersistency();
				// Flow settings are written into the same in-memory INI object, so they are saved
				// by the single file update below.
				FlowPersistency.StoreSettingsToFile(ResultManager.FlowSettings, PersistantSettings);
				
				// Save SLA Settings
				if (m_SLASettings != null)
				{
					// SLA settings are skipped when no settings object has been created yet.
					PersistantSettings.WriteBool("SLASettings", "ShowWelcomePage", m_SLASettings.ShowWelcomePage);
				}

				// Write Modification in File.
				PersistantSettings.UpdateFileWithEncoding(System.Text.Encoding.Default);

				// Free instance.
				PersistantSettings.Free();
			}


			/// <summary>
			/// Report preferences share the main settings file and read their own content from it.
			/// When the file is missing, the preferences are reset to defaults but nothing is
			/// written.
			/// </summary>
			internal void LoadPrevRepSettings(global::RG_AnalysisInterfaces.IRG_AnaRepPreferences ReportPreferences)
			{
				string FileName;
				FileName = m_AppSettinsFileName;
				if (global::Borland.Vcl.Units.SysUtils.FileExists(FileName))
				{
					ReportPreferences.LoadFromFile(FileName);
				}
				else
				{
					ReportPreferences.SetToDefaultValues();
				}
			}


			/// <summary>
			/// Report preferences are saved only into an existing settings file; nothing is created
			/// here. LoadPrevSettings creates the file through SaveLastSettings when none is found.
			/// </summary>
			internal void SaveLastRepSettings(global::RG_AnalysisInterfaces.IRG_AnaRepPreferences ReportPreferences)
			{
				string FileName;
				FileName = m_AppSettinsFileName;
				if (global::Borland.Vcl.Units.SysUtils.FileExists(FileName))
				{
					ReportPreferences.SaveToFile(FileName);
				}
			}
		
		#endregion
	}
	
	
}
