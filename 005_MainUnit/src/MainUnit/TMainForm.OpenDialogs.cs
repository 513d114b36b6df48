using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using LogUtils;
using LraResult;
using Analysis.Caesium.Ota;
using Analysis.Caesium.UI;
using DelphiSystem = Borland.Delphi.Units.System;

namespace MainUnit
{
    public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
    {
        /// <summary>
        /// Acts only when the first result file exists, summary mode is on and exactly one result
        /// is loaded. If collating has finished, full data is imported now. If full data is on the
        /// way and no thread exists, a checker thread is started. Otherwise the user is warned,
        /// unless a thread is already running.
        /// </summary>
        public void ActionSwitcToFullData(object Sender)
        {
            m_LastActionCode = -1;
            // The existence test uses the first entry of AllResultNames, while the collate checks
            // below use GetResult(0).ResultName.
            string firstResultName = ResultManager.AllResultNames.get_Strings(0);
            if (SysUtils.FileExists(firstResultName) &&
                ResultManager.SummaryDataMode &&
                ResultManager.GetResultCount() == 1)
            {
                if (Lra_Functions.Units.Lra_Functions.FinishedCollatingResults(ResultManager.GetResult(0).ResultName))
                {
                    ImportFullData();
                }
                else if (m_FullDataIsOnTheWay && m_CollResultThread == null)
                {
                    // The thread is built with true and started only by Resume, once its result
                    // name, OnTerminate handler and shared event are in place; GoImportFullData
                    // runs when the thread ends.
                    m_CollResultThread = new GeneralClasses.TCheckCollateThread(true);
                    m_CollResultThread.SetResultName(ResultManager.GetResult(0).ResultName);
                    m_CollResultThread.OnTerminate = new TNotifyEvent(GoImportFullData);
                    // Creates a named auto-reset event that starts unsignaled and stores it in the
                    // shared GeneralClasses.hEvent field for the collate thread to use.
                    GeneralClasses.Units.GeneralClasses.hEvent = Windows.CreateEvent(IntPtr.Zero, false, false, "AnalysisCollate");
                    m_CollResultThread.Resume();
                }
                else
                {
                    // A live thread means the import is already pending, so no warning is shown a
                    // second time.
                    if (m_CollResultThread != null)
                        return;
                    string Caption =
                        DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:COLLATE_FIRST");
                    // For ProTune results every occurrence of the controller text in the message
                    // is swapped for the console text, ignoring case.
                    if (TLra_Result.IsResultProTune(TLra_Result.TLra_ResultClass.Instance, ResultManager.GetResult(0).ResultName))
                        Caption = SysUtils.StringReplace(Caption,
                            DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CONTROLLER_STR"),
                            DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CONSOLE_STR"),
                            TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                    // The button set is a bit mask with one bit per TMsgDlgBtn ordinal, here OK
                    // only.
                    Dialogs.MessageDlg(Caption, TMsgDlgType.mtWarning, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                }
            }
            else
            {
                // When the file still exists and only the mode or count test failed, the action
                // does nothing; an error appears only when the result directory is gone.
                if (SysUtils.FileExists(firstResultName))
                    return;
                Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:RES_DIR_REMOVED"), TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
            }
        }

        /// <summary>
        /// Activates the description view. If its pane is auto-hidden, that pane is also made the
        /// panel's active auto-hide content so it is actually shown.
        /// </summary>
        public void ActionShowPropertiesExecute(object Sender)
        {
            DockContentWrapper.TDockContentWrapper dockContent = DockContentImages.dcwDescView;
            dockContent.Activate();
            if (!dockContent.Pane.IsAutoHide)
                return;
            m_MainDockPanel.ActiveAutoHideContent = dockContent;
        }

        /// <summary>
        /// Runs the Open session dialog and loads what was picked. A server run is downloaded
        /// first, either through the OTA session when PC integration is active or through
        /// DownLoadTestResult. A chosen folder is resolved to its .lra workspace or, failing that,
        /// an .lrr result, and a new workspace is built from the .lrr. Any early return leaves the
        /// loaded workspace untouched, except after the clear step.
        /// </summary>
        public void ShowOpenDialog()
        {
            string downloadError = null;
            string downloadDir = null;
            TSearchRec searchRec = default(TSearchRec);
            bool fromFileSystem;
            int[] numArray = new int[48];
            m_LastActionCode = 1;
            // HandleCurrentWorkSpace can stop the action, and it runs before anything about the
            // new selection is prepared.
            if (!HandleCurrentWorkSpace())
                return;
            for (int index = 0; index <= 47; ++index)
                numArray[index] = 0;
            // Product code 36 gets two fixed filter entries. Any other product gets one leading
            // entry followed by the supported test types from slot 1, so up to 47 types fit.
            if (Lra_Functions.Units.Lra_Functions.g_ProductCode == 36)
            {
                numArray[0] = 36;
                numArray[1] = 31;
            }
            else
            {
                numArray[0] = 25;
                int count = m_SupportedTestTypes == null ? 0 : m_SupportedTestTypes.Length;
                for (int index = 0; index < count; ++index)
                    numArray[index + 1] = m_SupportedTestTypes[index];
            }
            string WorkPath;
            // An existing user-given directory wins and is used as is. The fallback is the last
            // opened session folder when the visibility test passes, else a Session1 folder under
            // the temp dir.
            if (!string.IsNullOrEmpty(m_GenTabData.UserGivenDir) && FileCtrl.DirectoryExists(m_GenTabData.UserGivenDir))
            {
                WorkPath = m_GenTabData.UserGivenDir;
            }
            else
            {
                if (N1.Visible)
                    WorkPath = sLastOpendSesDirectory;
                else
                    WorkPath = string.Concat(Lra_Functions.Units.Lra_Functions.GetTempDir(), "Session1");
                // Only the fallback path loses a trailing backslash, e.g. "C:\Tmp\Session1\"
                // becomes "C:\Tmp\Session1".
                if (!string.IsNullOrEmpty(WorkPath) && Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(WorkPath))
                    WorkPath = WorkPath.Substring(0, WorkPath.Length - 1);
            }
            // The dialog is modal. Its outcome is read afterwards from the UiManager properties
            // FileSystemPath, QcServerPath, TestID and ResultID.
            m_QcManager.UiManager.ShowOpenSessionDialog((int)THandleHelper.op_Implicit(Handle), WorkPath, numArray);
            TLog.Log(TLog.MetaTLog.Instance, "\"Open\" dialog was closed");
            string WSPath = m_QcManager.UiManager.FileSystemPath;
            string QcServerPath = m_QcManager.UiManager.QcServerPath;
            // A picked path containing ".lra" or ".lrr" is cut to its folder. ExtractFilePath
            // keeps the final backslash and Substring drops it, so "D:\res\r1\r1.lrr" becomes
            // "D:\res\r1".
            if (!string.IsNullOrEmpty(WSPath) &&
                (!string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(WSPath, ".lra")) ||
                 !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(WSPath, ".lrr"))))
            {
                m_IsSessionFromPC = false;
                WSPath = SysUtils.ExtractFilePath(WSPath);
                WSPath = WSPath.Substring(0, WSPath.Length - 1);
            }
            // A non-empty server path means the pick came from the server. A ResultID of -1 means
            // no run was chosen, and WSPath is left as the dialog returned it.
            if (!string.IsNullOrEmpty(QcServerPath))
            {
                fromFileSystem = false;
                m_LastTDTestId = m_QcManager.UiManager.TestID;
                m_LastTDRunId = m_QcManager.UiManager.ResultID;
                if (m_LastTDRunId != -1)
                {
                    string runName = m_QcManager.QcSession.GetRunName(m_LastTDTestId, m_LastTDRunId);
                    // With PC integration the run is downloaded and unpacked under the OTA
                    // session's temp path. WSPath is passed by ref, so it ends up as the unpack
                    // location. The wait dialog is closed in finally, including on the failure
                    // return.
                    if (m_QcManager.IsPcIntegrationActive)
                    {
                        OtaSession otaSession = m_QcManager.QcSession as OtaSession;
                        OtaUiManager otaUiManager = m_QcManager.UiManager as OtaUiManager;
                        WSPath = otaSession.GetTempPath();
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_DOWNLOAD"), DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:PWAIT"), "");
                        Repaint();
                        try
                        {
                            if (!otaSession.DownloadRunResultAndUnpack(otaUiManager.LastSelectedRunResult, ref WSPath))
                            {
                                Dialogs.MessageDlg(string.Concat(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_FAILED_TD_PATH"), DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL2"), downloadError, ")"), TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                                return;
                            }
                        }
                        finally
                        {
                            UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                        }
                        m_IsSessionFromPC = true;
                    }
                    else if (m_QcManager.QcSession.IsRunCompleted(m_LastTDTestId, m_LastTDRunId))
                    {
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_DOWNLOAD"), DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:PWAIT"), "");
                        Repaint();
                        downloadError = DownLoadTestResult("-r Data\\*.*", "", 0, ref downloadDir);
                        if (!FileCtrl.DirectoryExists(string.Concat(downloadDir, DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TD_DEF_SESSION_LOC"))))
                            DownLoadTestResult("*.*,sum_data\\*.*,-r Data\\*.*", "", 0, ref downloadDir);
                        UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                        if (!string.IsNullOrEmpty(downloadError))
                        {
                            Dialogs.MessageDlg(string.Concat(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_FAILED_TD_PATH"), DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL2"), downloadError, ")"), TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                            WSPath = "";
                        }
                        else
                        {
                            // On success the session path becomes the download folder plus the run
                            // name and ".lrr".
                            WSPath = string.Concat(downloadDir, runName, ".lrr");
                        }
                    }
                    else
                    {
                        // For an incomplete run both ids are reset to -1 and WSPath is emptied, so
                        // the method ends at the empty-path check after the warning.
                        m_LastTDTestId = -1;
                        m_LastTDRunId = -1;
                        Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_RUN_NOT_COMPLETE_FMT"), new object[]
                        {
                            DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_RUN_NOT_COMPLETE1"),
                            runName,
                            DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_RUN_NOT_COMPLETE2")
                        }), TMsgDlgType.mtWarning, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                        WSPath = "";
                    }
                }
            }
            else
            {
                // fromFileSystem is true only when the dialog returned no server path.
                fromFileSystem = true;
            }
            if (string.IsNullOrEmpty(WSPath))
                return;
            // In the old TD mode a file-system pick needs confirmation. On cancel, the parent
            // folder is remembered and the Open menu handler runs again. On OK, the TD connection
            // is dropped and loading continues.
            if (IsConnectedToTDOldMode() && fromFileSystem)
            {
                if (Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_F_SYSTEM_AND_TD_SES"), TMsgDlgType.mtConfirmation, (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbOK) | (1 << (int)TMsgDlgBtn.mbCancel)), -1) != Controls.mrOk)
                {
                    string sessionDir = WSPath;
                    // AnsiStrRScan returns the tail from the last backslash. For "D:\ses\s1" that
                    // is "\s1", so 9 - 3 = 6 characters are kept: "D:\ses". With no backslash the
                    // tail is null and the whole string is kept.
                    string lastSegment = Workarounds.Units.Workarounds.AnsiStrRScan(sessionDir, '\\');
                    int length = sessionDir.Length - (lastSegment == null ? 0 : lastSegment.Length);
                    sessionDir = sessionDir.Substring(0, length);
                    sLastOpendSesDirectory = sessionDir;
                    mnuOpen(null);
                    return;
                }
                DisconnectFromTD(true);
            }
            // The TD ids are saved around ClearCurrentWorkSpace and written back afterwards, so
            // the run chosen in this dialog is what later steps see.
            if (ResultManager.GetResultCount() > 0)
            {
                int runId = m_LastTDRunId;
                int testId = m_LastTDTestId;
                ClearCurrentWorkSpace(false);
                m_LastTDRunId = runId;
                m_LastTDTestId = testId;
            }
            if (IsConnectedToTDOldMode())
            {
                // In the old TD mode a server pick without a run is refused with an information
                // box.
                if (m_LastTDRunId == -1 && !string.IsNullOrEmpty(QcServerPath))
                {
                    Forms.Application.MessageBox(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MUST_SELECT_RUN"), Forms.Application.Title, Windows.MB_ICONINFORMATION);
                    return;
                }
                HandleTDOpenSession(WSPath, false);
            }
            else
            {
                TLog.Log(TLog.MetaTLog.Instance, "Starting work with Files");
                string resultDir = WSPath;
                // Copy from position 2 drops the leading backslash of the last segment. For
                // "D:\ses\s1" the folder name is "s1", and "D:\ses\s1\s1.lra" is tried first.
                string folderName = DelphiSystem.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(WSPath, '\\'), 2, int.MaxValue);
                if (SysUtils.FileExists(string.Concat(WSPath, "\\", folderName, ".lra")))
                {
                    WSPath = string.Concat(WSPath, "\\", folderName, ".lra");
                    Forms.Application.ProcessMessages();
                    // Without write permission the workspace is not opened, and both change flags
                    // are cleared so no save prompt follows.
                    if (!Lra_Functions.Units.Lra_Functions.CheckWritePermissonInLocation(WSPath))
                    {
                        Dialogs.MessageDlg(string.Concat(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_NO_WRITE_PREM_OPEN"), SysUtils.ExtractFilePath(WSPath)), TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                        m_bDataChanged = false;
                        m_bWSNotSaved = false;
                        return;
                    }
                    // An existing .lra is opened as a saved workspace. WorkSpacePath is set before
                    // the recent-file menu update and the open, and the remembered session folder
                    // is the folder, not the file.
                    ResultManager.WorkSpacePath = WSPath;
                    UpdateRecentFileMenu(WSPath);
                    OpenWorkspace(WSPath, true);
                    sLastOpendSesDirectory = resultDir;
                    m_bDataChanged = false;
                    m_bWSNotSaved = false;
                }
                else
                {
                    // Without a .lra, "<folder>.lrr" is tried, then the first *.lrr that FindFirst
                    // finds. FindClose runs in finally, even when the cant-open message returns
                    // early.
                    if (SysUtils.FileExists(string.Concat(WSPath, "\\", folderName, ".lrr")))
                    {
                        WSPath = string.Concat(WSPath, "\\", folderName, ".lrr");
                    }
                    else
                    {
                        try
                        {
                            if (SysUtils.FindFirst(string.Concat(WSPath, "\\*.lrr"), 63, ref searchRec) == 0)
                            {
                                WSPath = string.Concat(WSPath, "\\", searchRec.Name);
                            }
                            else
                            {
                                Lra_Functions.Units.Lra_Functions.MyShowMessage(string.Concat(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CANT_OPEN_DIR"), WSPath));
                                return;
                            }
                        }
                        finally
                        {
                            SysUtils.FindClose(ref searchRec);
                        }
                    }
                    // An .lrr builds a new, unsaved and changed workspace. After the summary is
                    // created, the default template and full data follow; if the summary fails,
                    // CheckClearWorkSpaceOnCancel runs instead.
                    if (CreatNewWorkSpace(WSPath, true, true))
                    {
                        m_bWSNotSaved = true;
                        m_bDataChanged = true;
                        NewGraphOption();
                        if (CreateSummary(""))
                        {
                            ApplyDefaultTemplateIfExists("");
                            CreateFullData();
                        }
                        else
                            CheckClearWorkSpaceOnCancel();
                        sLastOpendResDirectory = resultDir;
                    }
                }
            }
            // Reports are set up for every path that gets here, including the TD handoff.
            if (Lra_Functions.Units.Lra_Functions.bEnableCrystalReports)
                InitializeReports();
            TLog.Log(TLog.MetaTLog.Instance, "LOADED");
        }

        /// <summary>
        /// Runs the New dialog to load raw results from an .lrr file or a completed server run. It
        /// refuses to start when the temp dir is blank, because server downloads and the fallback
        /// folder depend on it. The steps mirror ShowOpenDialog, but only .lrr results are
        /// accepted, and a folder with no .lrr ends the action without a message.
        /// </summary>
        public void ShowNewDialog()
        {
            string resultDir = null;
            string downloadDir = null;
            TSearchRec searchRec = default(TSearchRec);
            bool fromFileSystem;
            int[] numArray = new int[48];
            if (string.IsNullOrEmpty(SysUtils.Trim(Lra_Functions.Units.Lra_Functions.GetTempDir())))
            {
                Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:ERROR_EMPTY_TMP_DIR"), TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                return;
            }
            m_LastActionCode = 3;
            if (!HandleCurrentWorkSpace())
                return;
            for (int index = 0; index <= 47; ++index)
                numArray[index] = 0;
            // Unlike the Open dialog, supported test types fill the array from slot 0, with no
            // leading entry.
            int count = m_SupportedTestTypes == null ? 0 : m_SupportedTestTypes.Length;
            for (int index = 0; index < count; ++index)
                numArray[index] = m_SupportedTestTypes[index];
            string WorkPath;
            // The starting folder is the remembered result location when the visibility test
            // passes, else a res1 folder under the temp dir. An existing user-given directory
            // still overrides both.
            if (N1.Visible)
                WorkPath = sLastOpendResDirectory;
            else
                WorkPath = string.Concat(Lra_Functions.Units.Lra_Functions.GetTempDir(), "res1");
            if (!string.IsNullOrEmpty(m_GenTabData.UserGivenDir) && FileCtrl.DirectoryExists(m_GenTabData.UserGivenDir))
            {
                WorkPath = m_GenTabData.UserGivenDir;
            }
            else
            {
                // The remembered location can be an .lrr file path, which is set further down.
                // DirectoryExists then fails and the res1 fallback is used.
                if (!string.IsNullOrEmpty(sLastOpendResDirectory) && !FileCtrl.DirectoryExists(WorkPath))
                    WorkPath = string.Concat(Lra_Functions.Units.Lra_Functions.GetTempDir(), "res1");
                if (!string.IsNullOrEmpty(WorkPath) && Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(WorkPath))
                    WorkPath = WorkPath.Substring(0, WorkPath.Length - 1);
            }
            m_QcManager.UiManager.ShowOpenResultDialog((int)THandleHelper.op_Implicit(Handle), WorkPath, numArray);
            string FilesystemPath = m_QcManager.UiManager.FileSystemPath;
            TLog.Log(TLog.MetaTLog.Instance, "*** \"New\" dialog was closed");
            // Only ".lrr" picks are cut back to their folder here; the final backslash is removed
            // as in ShowOpenDialog.
            if (!string.IsNullOrEmpty(FilesystemPath) && !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(FilesystemPath, ".lrr")))
            {
                FilesystemPath = SysUtils.ExtractFilePath(FilesystemPath);
                FilesystemPath = FilesystemPath.Substring(0, FilesystemPath.Length - 1);
            }
            if (!string.IsNullOrEmpty(m_QcManager.UiManager.QcServerPath))
            {
                fromFileSystem = false;
                FilesystemPath = string.Concat(FilesystemPath, "\\");
                m_LastTDTestId = m_QcManager.UiManager.TestID;
                m_LastTDRunId = m_QcManager.UiManager.ResultID;
                // A completed run is fetched in one download of the full pattern set.
                // IncludeTrailingPathDelimiter makes sure a backslash separates the folder from
                // "<run>.lrr".
                if (m_LastTDRunId != -1)
                {
                    string runName = m_QcManager.QcSession.GetRunName(m_LastTDTestId, m_LastTDRunId);
                    if (m_QcManager.QcSession.IsRunCompleted(m_LastTDTestId, m_LastTDRunId))
                    {
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_DOWNLOAD"), DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:PWAIT"), "");
                        Repaint();
                        string downloadError = DownLoadTestResult("*.*,sum_data\\*.*,-r Data\\*.*", "", 0, ref downloadDir);
                        UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                        if (string.IsNullOrEmpty(downloadError))
                        {
                            FilesystemPath = string.Concat(SysUtils.IncludeTrailingPathDelimiter(downloadDir), runName, ".lrr");
                        }
                        else
                        {
                            Dialogs.MessageDlg(string.Concat(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_FAILED_TD_PATH"), DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GEM_INTERNAL2"), downloadError, ")"), TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                            FilesystemPath = "";
                        }
                    }
                    else
                    {
                        m_LastTDTestId = -1;
                        m_LastTDRunId = -1;
                        Dialogs.MessageDlg(SysUtils.Format(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_RUN_NOT_COMPLETE_FMT"), new object[]
                        {
                            DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_RUN_NOT_COMPLETE1"),
                            runName,
                            DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_TD_RUN_NOT_COMPLETE2")
                        }), TMsgDlgType.mtWarning, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
                        FilesystemPath = "";
                    }
                }
                else
                {
                    // With no run chosen, the user is told to select one and the empty path ends
                    // the method.
                    Forms.Application.MessageBox(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MUST_SELECT_RUN"), Forms.Application.Title, Windows.MB_ICONINFORMATION);
                    FilesystemPath = "";
                }
            }
            else
            {
                // An empty file-system path means the dialog was cancelled.
                TLog.Log(TLog.MetaTLog.Instance, "Starting work with file system");
                if (string.IsNullOrEmpty(FilesystemPath))
                    return;
                fromFileSystem = true;
                resultDir = FilesystemPath;
                string folderName = DelphiSystem.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(FilesystemPath, '\\'), 2, int.MaxValue);
                if (SysUtils.FileExists(string.Concat(FilesystemPath, "\\", folderName, ".lrr")))
                {
                    FilesystemPath = string.Concat(FilesystemPath, "\\", folderName, ".lrr");
                }
                else
                {
                    // FindFirst runs before the try block and FindClose runs in finally. No match
                    // leaves an empty path, so the method returns without a message.
                    int found = SysUtils.FindFirst(string.Concat(FilesystemPath, "\\*.lrr"), 63, ref searchRec);
                    try
                    {
                        FilesystemPath = found != 0 ? "" : string.Concat(FilesystemPath, "\\", searchRec.Name);
                    }
                    finally
                    {
                        SysUtils.FindClose(ref searchRec);
                    }
                }
            }
            if (string.IsNullOrEmpty(FilesystemPath))
                return;
            // Same confirmation as in ShowOpenDialog. Cancel remembers the result folder and
            // reruns the New handler; OK disconnects from TD before loading.
            if (IsConnectedToTDOldMode() && fromFileSystem)
            {
                if (Dialogs.MessageDlg(DelphiSystem.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_F_SYSTEM_AND_TD_RES"), TMsgDlgType.mtConfirmation, (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbOK) | (1 << (int)TMsgDlgBtn.mbCancel)), -1) != Controls.mrOk)
                {
                    sLastOpendResDirectory = resultDir;
                    New1Click(null);
                    return;
                }
                DisconnectFromTD(true);
            }
            // For server picks resultDir is still null here, so the remembered folder is cleared.
            sLastOpendResDirectory = resultDir;
            if (ResultManager.GetResultCount() > 0)
            {
                int runId = m_LastTDRunId;
                int testId = m_LastTDTestId;
                ClearCurrentWorkSpace(false);
                m_LastTDRunId = runId;
                m_LastTDTestId = testId;
            }
            if (IsConnectedToTDOldMode())
            {
                HandleTDOpenSession(FilesystemPath, true);
            }
            else
            {
                TLog.Log(TLog.MetaTLog.Instance, "*** LOADING RAW RESULTS");
                TLog.Log(TLog.MetaTLog.Instance, "Creating new Work Space...");
                // Outside TD mode the remembered location is overwritten with the .lrr file path
                // itself.
                sLastOpendResDirectory = FilesystemPath;
                // The graph option, summary and full-data steps run even when CreatNewWorkSpace
                // returns false; only the change flags depend on its result.
                if (CreatNewWorkSpace(FilesystemPath, true, true))
                {
                    m_bWSNotSaved = true;
                    m_bDataChanged = true;
                }
                TLog.Log(TLog.MetaTLog.Instance, "New Work Space was created");
                NewGraphOption();
                TLog.Log(TLog.MetaTLog.Instance, "Creating Summary Info...");
                if (CreateSummary(""))
                {
                    TLog.Log(TLog.MetaTLog.Instance, "Summary Info was created successfully");
                    TLog.Log(TLog.MetaTLog.Instance, "Applying Default Template if it exists...");
                    // The finally only makes sure the log line is written. An exception from the
                    // template step still propagates afterwards and skips CreateFullData.
                    try
                    {
                        ApplyDefaultTemplateIfExists("");
                    }
                    finally
                    {
                        TLog.Log(TLog.MetaTLog.Instance, "Default Template was Applyed");
                    }
                    CreateFullData();
                }
                else
                {
                    TLog.Log(TLog.MetaTLog.Instance, "Summary Info was not created");
                    CheckClearWorkSpaceOnCancel();
                }
            }
            TLog.Log(TLog.MetaTLog.Instance, "*** RAW RESULTS WERE LOADED");
        }
    }
}
