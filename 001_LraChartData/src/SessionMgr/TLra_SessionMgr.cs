/*
 * Holds the session state tied to the current result set: the result manager, a TBreakdownMgr
 * whose database follows the current result, the id-to-SQL value map, floating forms and the alert
 * manager. BeforeResultsChanged and AfterResultChanged bracket a change of results and count their
 * nesting in FResultChangedCount. While that count is above zero, the breakdown database and
 * IdToSQLs are both null. Only when the count returns to zero are they reloaded from the result
 * manager. AfterResultChanged also creates the alert manager for the first result, or passes it
 * the new first result. The constructor reads from the ini file whether alerts are required and
 * fixes the alerts file path; BeforeResultsChanged and Dispose delete that file.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Borland.Delphi;
using Borland.Vcl;
using GeneralClasses;
using Analysis.ApiDL;

using database;
using MsrsTree;
using MsrsGroupsData;
using MsrsGroupsDataModule;
using DiagAlertsExceptions;


using LraResult;
using LraConstants;



	#region Imports

	using BreakdownMgr;
	using Lra_Functions;
	using DiagAlerts;
	using MyIniFiles;
	using LraConfigUtils;
    using LogUtils;
    using PCLoggerFactory;

    using dimension;
    namespace SessionMgr
    {

        #endregion

        [Borland.Delphi.TUnitName("SessionMgr")]
        public partial class TLra_SessionMgr : System.IDisposable
        {
            [Browsable(false)]
            public LraResult.TLra_ResultMgr ResultMgr
            {
                get
                {
                    LraResult.TLra_ResultMgr result = FResultMgr;
                    return result;
                }
                set
                {
                    SetResultMgr(value);
                }
            }

            [Browsable(false)]
            public BreakdownMgr.TBreakdownMgr BreakdownMgr
            {
                get
                {
                    BreakdownMgr.TBreakdownMgr result = FBreakdownMgr;
                    return result;
                }
            }

            [Browsable(false)]
            public GeneralClasses.TMapIdToVars IdToSQLs
            {
                get
                {
                    GeneralClasses.TMapIdToVars result = FIdToSQLs;
                    return result;
                }
            }

            [Browsable(false)]
            public DiagAlerts.TAlertManager AlertManager
            {
                get
                {
                    return m_AlertManager;
                }
                set
                {
                    m_AlertManager = value;
                }
            }

            [Browsable(false)]
            public bool IsValidAlertsConfiguration
            {
                get
                {
                    return m_IsValidAlertsConfiguration;
                }
                set
                {
                    m_IsValidAlertsConfiguration = value;
                }
            }

            [Browsable(false)]
            public bool IsAlertsRequired
            {
                get
                {
                    return m_IsAlertsRequired;
                }
                set
                {
                    m_IsAlertsRequired = value;
                }
            }

            [Browsable(false)]
            public string AlertsFileName
            {
                get
                {
                    return m_AlertsFileName;
                }
                set
                {
                    m_AlertsFileName = value;
                }
            }

            internal BreakdownMgr.TBreakdownMgr FBreakdownMgr = null;

            internal int FResultChangedCount = 0;

            internal Borland.Vcl.TComponentList FFloatingForms;

            internal GeneralClasses.TMapIdToVars FIdToSQLs = null;

            internal DiagAlerts.TAlertManager m_AlertManager = null;

            protected internal bool Disposed_ = false;

            /// <summary>
            /// The result manager is always stored. The breakdown database is reloaded only when no
            /// result change is in progress; during a change, AfterResultChanged does the reload
            /// once the count reaches zero.
            /// </summary>
            internal void SetResultMgr(LraResult.TLra_ResultMgr Value)
            {
                FResultMgr = Value;
                if (FResultChangedCount == 0)
                    FBreakdownMgr.Database = FResultMgr.GetDatabaseHandle();
            }

            /// <summary>
            /// IdToSQLs is cleared first, so every early return leaves it null, including a return
            /// during a result change or when there is no global metadata.
            /// </summary>
            internal void UpdateIdsToSQLs()
            {
                FIdToSQLs = null;
                if (FResultChangedCount > 0)
                    return;
                if (ResultMgr.GlobalMetadata == null)
                    return;
                dimension.TLra_IdsDimension IdsDimension = null;
                // The dimension is looked up by the SQL dimension's UI name, read from a resource
                // string. Only an ids dimension yields values, and CheckVals is called before its
                // AllVals are taken.
                dimension.TLra_Dimension Dimension = ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)(ResultMgr.GlobalMetadata)).GetDimensionObj(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SQL_DIMENSION_UI_NAME"));
                if (Dimension is dimension.TLra_IdsDimension)
                    IdsDimension = (dimension.TLra_IdsDimension)Dimension;
                if (IdsDimension != null)
                {
                    IdsDimension.CheckVals();
                    FIdToSQLs = IdsDimension.AllVals;
                }
            }

            public TLra_SessionMgr()
            {
                FResultMgr = null;
                FBreakdownMgr = new TBreakdownMgr();
                FResultChangedCount = 0;
                // The list is created owning its components, so clearing it frees the floating
                // forms.
                FFloatingForms = new TComponentList(true);
                FIdToSQLs = null;

                // Registers the callback that the dimension unit uses to reach the metadata data
                // module; Dispose resets it to null.
                dimension.Units.dimension.GProcGetMetadataDataModule = new dimension.TProcGetMetadataDataModule(SessionMgr.Units.SessionMgr.GSessionMgrGetMetaDatDataModule);

                AlertManager = null;

                IsValidAlertsConfiguration = true;

                TMyMemIniFile ini_file = new TMyMemIniFile(TConstUtil.Get_Ini_FileName(TConstUtil.INI_FILE_NAME), false);
                // CalcAlerts in section Alerts defaults to true when the key is missing.
                IsAlertsRequired = ini_file.ReadBool("Alerts", "CalcAlerts", true);
                // The dat directory path is joined directly to
                // "Diagnostics\Alerts\SAP_Alerts.txt", with no separator added.
                AlertsFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "Diagnostics\\Alerts" + "\\" + "SAP_Alerts.txt";
            }

            public virtual void Dispose()
            {
                if (!Disposed_)
                {
                    // Forms are cleared before the list is freed, and the dimension callback is
                    // removed after the breakdown manager is freed. A leftover alerts file is
                    // deleted before the alert manager is released.
                    FFloatingForms.Clear();
                    FFloatingForms.Free();
                    FBreakdownMgr.Free();
                    dimension.Units.dimension.GProcGetMetadataDataModule = null;

                    if (System.IO.File.Exists(AlertsFileName))
                        Borland.Vcl.Units.SysUtils.DeleteFile(AlertsFileName);
                    // FreeAndNil takes an object by reference, so the typed field goes through a
                    // local variable. Reading the local back afterwards leaves m_AlertManager
                    // null.
                    object AlertManagerObj = m_AlertManager;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref AlertManagerObj);
                    m_AlertManager = AlertManagerObj as TAlertManager;
                    Disposed_ = true;
                }

            }

            internal bool m_IsValidAlertsConfiguration = false;

            internal bool m_IsAlertsRequired = false;

            internal string m_AlertsFileName = String.Empty;

            public void BeforeResultsChanged()
            {
                // Setting the database to null clears the breakdown tree. The count is raised
                // before UpdateIdsToSQLs runs, so that call always leaves IdToSQLs null.
                FBreakdownMgr.Database = null;
                ++FResultChangedCount;
                Workarounds.Units.Workarounds.ClearComponentList(FFloatingForms);
                UpdateIdsToSQLs();

                if (System.IO.File.Exists(AlertsFileName))
                    Borland.Vcl.Units.SysUtils.DeleteFile(AlertsFileName);
            }

            internal bool m_SavedAlertManager_AlertsNeeded = false;

            public void AfterResultChanged()
            {
                TLog.Log(TLog.MESSAGES_COMPONENT, "   AfterResultChanged - 1");
                // Calls must pair with BeforeResultsChanged. For example, two nested Before calls
                // raise the count to 2. The first After brings it to 1 and reloads nothing; the
                // second brings it to 0 and reloads the database and the SQL ids.
                --FResultChangedCount;
                if (FResultChangedCount == 0)
                {
                    FBreakdownMgr.Database = FResultMgr.GetDatabaseHandle();
                    UpdateIdsToSQLs();
                    TLog.Log(TLog.MESSAGES_COMPONENT, "   AfterResultChanged - 1.1");
                }

                // The array is built only when at least one result exists, and it holds just the
                // first result object.
                TLra_Result[] Result = null;
                if (ResultMgr != null && ResultMgr.GetResultCount() > 0)
                {
                    System.Array.Resize(ref Result, 1);
                    Result[0] = ResultMgr.FirstResultObj();
                    TLog.Log(TLog.MESSAGES_COMPONENT, "   AfterResultChanged - 1.2");
                }

                // The manager is created only once, on the first call that finds results while the
                // configuration is still valid. Any exception shows its message and marks the
                // configuration invalid, so later calls do not try again.
                if (AlertManager == null && ResultMgr != null && ResultMgr.GetResultCount() > 0)
                {
                    try
                    {
                        if (IsValidAlertsConfiguration)
                            AlertManager = new TAlertManager(ResultMgr.AlertsPath, Result);
                        TLog.Log(TLog.MESSAGES_COMPONENT, "   AfterResultChanged - 1.3");
                    }
                    catch (TInvalidAlertsConfigFileException E)
                    {
                        Lra_Functions.Units.Lra_Functions.MyShowMessage(E.Message);
                        IsValidAlertsConfiguration = false;
                    }
                    catch (System.Exception E)
                    {
                        Lra_Functions.Units.Lra_Functions.MyShowMessage(E.Message);
                        IsValidAlertsConfiguration = false;
                    }
                }
                else
                {
                    // An existing manager gets the new first result. When no results exist, Result
                    // is null and the manager keeps its previous results.
                    if (AlertManager != null && Result != null)
                        AlertManager.Results = Result;
                    TLog.Log(TLog.MESSAGES_COMPONENT, "   AfterResultChanged - 2");
                }
            }

            public void AddFloatingForm(System.ComponentModel.Component AComponent)
            {
                FFloatingForms.Add(AComponent);
            }

            /// <summary>
            /// Saves the manager's AlertsNeeded flag and turns it off. RestorAlertsStatus writes
            /// the saved value back. Both do nothing without a manager, and the saved flag starts
            /// out false.
            /// </summary>
            public void SaveAndDisbaleAlertsStatus()
            {
                if (AlertManager != null)
                {
                    m_SavedAlertManager_AlertsNeeded = AlertManager.AlertsNeeded;
                    AlertManager.AlertsNeeded = false;
                }
            }

            public void RestorAlertsStatus()
            {
                if (AlertManager != null)

                    AlertManager.AlertsNeeded = m_SavedAlertManager_AlertsNeeded;
            }

            /// <summary>
            /// Checks only that the first result name, read through the global session manager,
            /// exists as a file. A missing file is logged as an error and gives false. At least one
            /// result name is assumed.
            /// </summary>
            public bool ValidateResDir()
            {
                bool Result;
                PCLoggerFactory.TPCLoggerSingleton log = null;
                string LRA_FileName = null;

                log = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");

                LRA_FileName = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.AllResultNames[0];
                if (!System.IO.File.Exists(LRA_FileName))
                {
                    log.Log(RCW_PCLogger.LogLevel.LogError, "TLra_SessionMgr.ValidateResDir: The Result directory is invalid", "", -1);
                    Result = false;
                }

                else
                    Result = true;

                return Result;
            }

            /// <summary>
            /// Reads LRRID from the Scenario section of the first result file and compares it
            /// ordinally with the GUID of result 0, treating null as empty. Only an exact match
            /// returns true; a mismatch is logged and gives false.
            /// </summary>
            public bool IsResultGUIDValid()
            {
                bool Result;
                TMyMemIniFile ini = null;
                PCLoggerFactory.TPCLoggerSingleton log = null;
                string LRA_FileName = null;
                string LRRID = null;

                Result = false;
                try
                {
                    log = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");

                    LRA_FileName = ResultMgr.AllResultNames[0];
                    ini = new TMyMemIniFile(LRA_FileName, false);
                    LRRID = ini.ReadString("Scenario", "LRRID", "");

                    if (string.CompareOrdinal(LRRID ?? "", ResultMgr.GetResult(0).ResultGUID ?? "") != 0)
                        log.Log(RCW_PCLogger.LogLevel.LogError, "TLra_SessionMgr.IsResultGUIDValid: The Result that was requested is different from the current result guid in the LRA file", "", -1);
                    else
                        Result = true;
                }
                finally
                {
                    ini.Free();
                }
                return Result;
            }

            public void Free()
            {
                Borland.Delphi.TObjectHelper.Free(this);
            }
        }
    }
