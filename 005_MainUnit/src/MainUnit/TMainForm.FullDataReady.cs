/*
 * Handles the end of a background full-data build and the switch of the loaded results to it,
 * along with related workspace, template, log and view upkeep for the main form. When the build
 * finishes, FullDataReadyFunction reads the load outcome from ResultManager.DataBaseBuilder and
 * asks the user whether to switch. On a switch it saves the current layout to a temporary
 * template, swaps the results inside the m_SessionMgr change bracket, reloads chart views from
 * m_TempFDlocation + ".cf" and restores the template. ReOpenAfterExtDataImport follows the same
 * save-template, rebuild, reload-template order. The other members check report folders, build a
 * WAN emulation overlay, pick help contexts and tree images, and show, save and delete the
 * analysis log.
 */
namespace MainUnit {
    using System;
    using System.Diagnostics;
    
    #pragma warning disable 108, 114

    public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm {

        /// <summary>
        /// Runs every outcome of the full-data build. A non-OK load cleans up and replays the last
        /// action. An unfinished progress bar or a declined prompt ends without switching. A
        /// confirmed prompt switches the results. UpdateModeStatusBar runs in the outer finally on
        /// every path, including the early returns.
        /// </summary>
        internal void FullDataReadyFunction() {

            try {
                UIGeneralClasses.Units.UIGeneralClasses.SetProgressObjectType(0);
                // Cleared before any check, so the flag is false on every way out of this method.
                m_CanCallFullDataFunction = false;
                StatusBar.Panels[2].Text = "";
                string templocation;
                LRTypes.LoadInfoRec loadInfo;
                loadInfo = ResultManager.DataBaseBuilder.rLoadInfo;
                // Failed or aborted load: the running-thread flag is dropped, partial files are
                // removed, and the menus and the wait dialog are restored before any message is
                // shown.
                if (loadInfo.EndLoadMode != LRTypes.TEndLoadMode.elmOK) {
                    m_ThreadRunning = false;
                    RemoveFullDataFiles();
                    HandleMenuEnabling();
                    UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                    Repaint();
                    // The files are removed a second time after a repaint and a 5 ms pause. The
                    // load info is then read again, so the message depends on the final mode.
                    Borland.Vcl.Units.SysUtils.Sleep(5);
                    RemoveFullDataFiles();
                    LRTypes.LoadInfoRec finalLoadInfo;
                    finalLoadInfo = ResultManager.DataBaseBuilder.rLoadInfo;
                    // Only elmError shows the failure message. Any other non-OK mode ends without
                    // one.
                    if (finalLoadInfo.EndLoadMode == LRTypes.TEndLoadMode.elmError) {
                        Lra_Functions.Units.Lra_Functions.MessageDlgWithFocus(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_FAILED_TO_CREATE_FULL_DATA"), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, Borland.Vcl.TMsgDlgBtn.mbOK, -1);
                    }
                    // The stored action is replayed once, then reset to -1 so a later call cannot
                    // replay it again.
                    ExecLastActionByCode();
                    m_LastActionCode = -1;
                    m_bRefreshSummaryFromTemplate = false;
                    return;
                }
                m_FullDataThreadActive = false;
                // With no results loaded, the files are removed but the method still goes on to
                // the progress check below.
                if (ResultManager.GetResultCount() < 1) {
                    RemoveFullDataFiles();
                }
                // Only a progress bar at exactly 100 counts as a finished build. Any other
                // position returns without a prompt.
                if (StatusBar.ProgressBar.Position != 100) {
                    m_bRefreshSummaryFromTemplate = false;
                    return;
                }
                string msg;
                // The prompt starts with the full-data text in summary mode and the
                // regenerated-data text otherwise. The flow warning is added only when a flow form
                // is open, and the switch question always comes last, each on its own line.
                if (ResultManager.SummaryDataMode) {
                    msg = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FULL_DATA_READY");
                }
                else {
                    msg = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:REGEN_DATA_READY");
                }
                if (GetFlowForms().Count > 0) {
                    msg = msg + "\n" + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FLOW_DOCUMENTS_WILL_BE_CLOSED_WARNING");
                }
                msg = msg + "\n" + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SWITCH_TO_FULL_DATA_PROMPT");
                bool canSwitchToFullData = true;
                string outLogFileName = "";
                // IsCompleteDataOverLimit fills outLogFileName by ref. When it returns true, that
                // log is offered to the user and the switch is refused. The && below then skips
                // the Yes/No dialog, and the else branch removes the files.
                if (ResultManager.IsCompleteDataOverLimit(ref outLogFileName)) {
                    this.HandleAnalysisLog(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_ERRS_IN_LOG_COMPL_DATA"), outLogFileName);
                    canSwitchToFullData = false;
                }
                if (((canSwitchToFullData) 
                            && (Lra_Functions.Units.Lra_Functions.MessageDlgWithFocus(msg, Borland.Vcl.TMsgDlgType.mtConfirmation, Borland.Vcl.TMsgDlgButtons.mbYesNo, Borland.Vcl.TMsgDlgBtn.mbYes, -1) 
                                == Borland.Vcl.Units.Controls.mrYes))) {
                    try {
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MOVING_TO_CDATA"), "", "");
                        Repaint();
                        m_ChartViewFactory.Clear();
                        // The temporary template goes in a folder named m_TempFDlocation + "U", in
                        // a file named after that folder. For example, "C:\tmp\FD1" gives
                        // "C:\tmp\FD1U\FD1U.tem".
                        templocation = m_TempFDlocation + "U";
                        // The last path segment, whichever delimiter the temp folder's path uses (GetTempDir gives '/' under Mono).
                        string SessionName = Borland.Vcl.Units.SysUtils.ExtractFileName(templocation);
                        templocation = templocation + "\\" + SessionName + ".tem";
                        // The layout must be saved before SwitchToFullData, because LoadTemplate
                        // below uses this file to rebuild the views after the results are
                        // replaced.
                        SaveTemplate(templocation);
                        m_SessionMgr.BeforeResultsChanged();
                        bool WasInSummaryDataMode;
                        // The finally makes AfterResultChanged always pair with
                        // BeforeResultsChanged, even when the switch fails and returns early or
                        // throws.
                        try {
                            RemoveAllOpendGraphs();
                            // Read before SwitchToFullData, so the summary report below receives
                            // the mode that was in effect before the switch.
                            WasInSummaryDataMode = ResultManager.SummaryDataMode;
                            int switchToFullDataRes = ResultManager.SwitchToFullData();
                            // 1 means success. 0 shows the failure message. Any other value cleans
                            // up silently. The early return still runs both finally blocks, so the
                            // wait dialog is closed a second time.
                            if (switchToFullDataRes != 1) {
                                if (switchToFullDataRes == 0) {
                                    Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILE_MOVE_TO_FD"), Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.TMsgDlgButtons.mbOK, -1);
                                }
                                this.RemoveFullDataFiles();
                                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                                m_bRefreshSummaryFromTemplate = false;
                                return;
                            }
                        }
                        finally {
                            m_SessionMgr.AfterResultChanged();
                        }
                        // Chart views are reloaded from the .cf file next to the temp location and
                        // bound to the first result after the switch.
                        m_ChartViewFactory.LoadFromFile(ResultManager.GetResult(0), (m_TempFDlocation + ".cf"));
                        // When the summary is being refreshed from the template, the summary
                        // report is left for LoadTemplate to rebuild instead.
                        if (!m_bRefreshSummaryFromTemplate) {
                            m_SummaryReport.SwitchToFullData(ResultManager.FirstResultObj(), WasInSummaryDataMode);
                        }
                        // For a saved workspace, the reloaded chart views are also written to its
                        // path so it matches the new data.
                        if (ResultManager.WorkSpaceSaved) {
                            m_ChartViewFactory.SaveToFile(ResultManager.WorkSpacePath);
                        }
                        LoadTemplate(templocation, true, false);
                        Caption = Borland.Vcl.Units.Forms.Application.Title + " - " + this.m_SessionName;
                        if (Lra_Functions.Units.Lra_Functions.bEnableCrystalReports) {
                            InitializeReports();
                        }
                        try {
                            // Failure to delete the temporary template folder is ignored, so it
                            // cannot stop the switch after the data has already changed.
                            Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDirAndDir((m_TempFDlocation + "U"), false);
                        }
                        catch (Exception) {
                        }
                        try {
                            // A failure here is logged and not rethrown, so the wait dialog still
                            // closes and the analysis log is still offered.
                            frmErrorsView.RefreshFilter();
                        }
                        catch (Exception ex) {
                            m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TMainForm.FullDataReadyFunction caught an exception when refreshing errors filter. Message: " +  ex.Message, "", -1);
                        }
                    }
                    finally {
                        UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                    }

                    // Empty arguments make HandleAnalysisLog use its default message and
                    // ResultManager.LogFileName.
                    this.HandleAnalysisLog("", "");
                }
                else {
                    // Reached when the switch was refused for the limit or declined by the user.
                    // The built files are discarded.
                    this.RemoveFullDataFiles();
                }
            }
            finally {
                UpdateModeStatusBar();
            }
        }

        /// <summary>
        /// With a saved workspace, the views, results, database, files and folder are removed in
        /// that order. Without one, only the in-memory workspace is cleared.
        /// </summary>
        internal void DeleteCurrentWorkSpace() {
            if (ResultManager.WorkSpaceSaved) {
                // The folder is taken from WorkSpacePath before FreeWorkSpace and
                // ClearCurrentWorkSpace run. ExtractFilePath keeps the trailing delimiter.
                string fullDataDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(ResultManager.WorkSpacePath);
                m_ChartViewFactory.Clear();
                FreeWorkSpace(false);
                // Deleting a result rereads the scripts of those left from the database, so all
                // results but the first go before the database is removed.
                for (int i = ResultManager.GetResultCount() - 1; i > 0; i--) DeleteResult(i, false);
                ResultManager.RemoveDataBase();
                ClearCurrentWorkSpace(false);
                Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir(fullDataDir, false);
                // The trailing delimiter is dropped so RmDir gets a plain folder path, e.g.
                // "C:\ws\a\" becomes "C:\ws\a". A null path becomes "" and is left as is.
                fullDataDir = (fullDataDir ?? "");
                if (fullDataDir.Length > 0) {
                    fullDataDir = fullDataDir.Substring(0, fullDataDir.Length - 1);
                }
                try {
                    // Any failure to remove the folder is swallowed, so the workspace counts as
                    // deleted even if the folder remains.
                    Borland.Delphi.Units.System.RmDir(fullDataDir);
                }
                catch (Exception) {
                }
            }
            else {
                ClearCurrentWorkSpace(false);
            }
        }

        /// <summary>
        /// Returns true only when UpdateToLatestVersion succeeds. On failure it shows a stop-icon
        /// message box and returns false.
        /// </summary>
        internal bool ConvertTemplateVersion(string TemplateDirectory, string TemplateFileName) {
            bool result = false;
            LraUpdateVer.TLra_ConvertVersion tmpConvertVersion = new LraUpdateVer.TLra_ConvertVersion(ResultManager, TemplateDirectory, TemplateFileName);
            bool retVal = tmpConvertVersion.UpdateToLatestVersion();
            if (!retVal) {
                Borland.Vcl.Units.Forms.Application.MessageBox(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CAN_NOT_CONVERT_TEMPLATE"), Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONSTOP);
            }
            else {
                result = true;
            }
            return result;
        }

        internal void SwitchToHTMLHelp() {
            // Points the application help at m_CHMFileName. Later help requests use whatever file
            // name that field holds.
            Borland.Vcl.Units.Forms.Application.HelpFile = m_CHMFileName;
        }

        internal void SwitchToWinHelp() {
        }

        /// <summary>
        /// Starts from 526 for the tree. A selected node that has a parent and holds a dock wrapper
        /// may override it. The checks run in the order summary, flow, SLA, then the chart
        /// template's own HelpContext, and the first match wins.
        /// </summary>
        internal void SetHelpContextForGraphsTreeView() {
            if (GraphsTreeView != null) {
                this.GraphsTreeView.HelpContext = 526;
                if (((GraphsTreeView.Selected != null) 
                            && ((GraphsTreeView.Selected.Parent != null) 
                            && (GraphsTreeView.Selected.Data is DockContentWrapper.TDockContentWrapper)))) {
                    if (IsSummaryForm(((DockContentWrapper.TDockContentWrapper)(GraphsTreeView.Selected.Data)).Tag)) {
                        GraphsTreeView.HelpContext = 570;
                    }
                    else {
                        if (IsFlowForm(((DockContentWrapper.TDockContentWrapper)(GraphsTreeView.Selected.Data)).Tag)) {
                            GraphsTreeView.HelpContext = 1031;
                        }
                        else {
                            if (IsSLAResultsForm(((DockContentWrapper.TDockContentWrapper)(GraphsTreeView.Selected.Data)).Tag)) {
                                GraphsTreeView.HelpContext = 1030;
                            }
                            else {
                                // A failure while reading the chart template is logged. The tree
                                // then keeps the value already set.
                                try {
                                    LRView.TLra_ChartView ChartView = (((DockContentWrapper.TDockContentWrapper)(GraphsTreeView.Selected.Data)).Tag as LRView.TLra_ChartView);
                                    if (((ChartView != null) && (ChartView.GetChartDocument() != null))) {
                                        GraphsTreeView.HelpContext = ((LraChart.TLra_ChartTemplate)(ChartView.GetChartDocument())).HelpContext;
                                    }
                                }
                                catch (Exception ex) {
                                    LogUtils.TLog.Log(LogUtils.TLog.tlError, ex);
                                }
                            }
                        }
                    }
                    // The active graph's control gets the same context as the tree, but only when
                    // a wrapped non-root node was selected.
                    if ((ActiveGraph != null)) {
                        ActiveGraph.WrappedControl.HelpContext = GraphsTreeView.HelpContext;
                    }
                }
            }
        }

        /// <summary>
        /// Shows, saves and then deletes an analysis log. Empty arguments fall back to the default
        /// message and ResultManager.LogFileName. The user is asked only when a log name is known.
        /// </summary>
        internal void HandleAnalysisLog([System.Runtime.InteropServices.DefaultParameterValue("")] string sMessage, [System.Runtime.InteropServices.DefaultParameterValue("")] string sInLogFileName) {
            if (string.IsNullOrEmpty(sMessage)) {
                sMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_ERRS_IN_LOG");
            }
            if (string.IsNullOrEmpty(sInLogFileName)) {
                sInLogFileName = ResultManager.LogFileName;
            }
            string outfile = "";
            if ((!string.IsNullOrEmpty(sInLogFileName) 
                        && (Borland.Vcl.Units.Dialogs.MessageDlg(sMessage, Borland.Vcl.TMsgDlgType.mtConfirmation, Borland.Vcl.TMsgDlgButtons.mbYesNo, -1) 
                        == Borland.Vcl.Units.Controls.mrYes))) {
                try {
                    // Notepad is started without waiting for it to close. A failure to start it is
                    // ignored, and the save question still follows.
                    Lra_Functions.Units.Lra_Functions.WinExecAndDoNotWait("notepad", sInLogFileName, ProcessWindowStyle.Normal);
                }
                catch (Exception) {
                }
                if ((Borland.Vcl.Units.Dialogs.MessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_SAVE_LOG"), Borland.Vcl.TMsgDlgType.mtConfirmation, Borland.Vcl.TMsgDlgButtons.mbYesNo, -1) 
                            == Borland.Vcl.Units.Controls.mrYes)) {
                    Borland.Vcl.TSaveDialog saveDialog;
                    saveDialog = new Borland.Vcl.TSaveDialog(this);
                    try {
                        bool Cancelled = false;
                        saveDialog.DefaultExt = "log";
                        
                        saveDialog.FileName = "analysislog";
                        saveDialog.Filter = "Text files (*.log,*.txt)|*.log;*.txt";
                        saveDialog.InitialDir = Borland.Vcl.Units.SysUtils.ExtractFilePath(sInLogFileName);
                        saveDialog.Title = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SAVE_LOG");
                        // The dialog asks before overwriting an existing file. A cancelled dialog
                        // leaves outfile empty, so nothing is copied.
                        saveDialog.Options = ((Borland.Vcl.TOpenOptions.ofOverwritePrompt | Borland.Vcl.TOpenOptions.ofHideReadOnly));
                        if ((saveDialog.Execute() == false)) {
                            Cancelled = true;
                        }
                        if ((Cancelled == false)) {
                            outfile = saveDialog.FileName;
                        }
                    }
                    finally {
                        saveDialog.Free();
                    }
                }
            }
            if (!string.IsNullOrEmpty(outfile)) {
                // The last argument is false, so Win32 CopyFile overwrites the target if it
                // exists. The user has already confirmed that in the dialog.
                Borland.Vcl.Units.Windows.CopyFile(sInLogFileName, outfile, false);
            }
            // The log is deleted and LogFileName cleared whatever the user answered, so each log
            // is offered only once.
            Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(sInLogFileName);
            ResultManager.LogFileName = "";
        }

        /// <summary>
        /// Clears the TableName value under [Graph Definitions] in every *.def file of the folder.
        /// The folder must exist and allow writes. A null or empty folder does nothing.
        /// </summary>
        internal void DeleteTableNamesInTemplateDefFiles(string inTemplateDir) {
            MyIniFiles.TMyMemIniFile DefFileIni;
            int FilResult;
            Borland.Vcl.TSearchRec F = default(Borland.Vcl.TSearchRec);
            if (!string.IsNullOrEmpty(inTemplateDir)) {
                string outTemplateDir = inTemplateDir;
                // A trailing backslash is added so both the search mask and each file's path join
                // correctly.
                if (!Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(outTemplateDir)) {
                    outTemplateDir = outTemplateDir + "\\";
                }
                if ((Borland.Vcl.Units.FileCtrl.DirectoryExists(outTemplateDir) 
                            && Lra_Functions.Units.Lra_Functions.CheckWritePermissonInLocation(outTemplateDir))) {
                    FilResult = Borland.Vcl.Units.SysUtils.FindFirst((outTemplateDir + "*.def"), Borland.Vcl.Units.SysUtils.faAnyFile, ref F);
                    if ((FilResult == 0)) {
                        do {
                            try {
                                string origFN = outTemplateDir + F.Name;
                                DefFileIni = new MyIniFiles.TMyMemIniFile(origFN, false);
                                try {
                                    if (!string.IsNullOrEmpty(DefFileIni.ReadString("Graph Definitions", "TableName", ""))) {
                                        DefFileIni.WriteString("Graph Definitions", "TableName", "");
                                    }
                                }
                                finally {
                                    // UpdateFile runs in the finally, so each file is written back
                                    // even when its TableName was already empty.
                                    DefFileIni.UpdateFile();
                                    DefFileIni.Free();
                                }
                            }
                            catch (Exception) {
                            }
                            FilResult = Borland.Vcl.Units.SysUtils.FindNext(ref F);
                        }
                        while ((FilResult == 0));
                    }
                    // FindClose runs even when FindFirst found nothing.
                    Borland.Vcl.Units.SysUtils.FindClose(ref F);
                }
            }
        }

        /// <summary>
        /// Rebuilds the metadata with the same temp template round trip used for the full-data
        /// switch. m_bLoadAfterExternal is true for the whole reload. Returns true when nothing
        /// throws; an exception still runs the finally and then propagates.
        /// </summary>
        internal bool ReOpenAfterExtDataImport(string sEventName) {
            bool result;
            try {
                m_bLoadAfterExternal = true;
                m_ChartViewFactory.Clear();
                string templocation = m_TempFDlocation + "U";
                // The last path segment, whichever delimiter the temp folder's path uses (GetTempDir gives '/' under Mono).
                string SessionName = Borland.Vcl.Units.SysUtils.ExtractFileName(templocation);
                templocation = templocation + "\\" + SessionName + ".tem";
                SaveTemplate(templocation);
                // Runs between SaveTemplate and LoadTemplate, so the saved layout is applied to
                // the rebuilt metadata.
                ResultManager.ReBuildGlobalMataData();
                LoadTemplate(templocation, true, false);
                try {
                    // Failures while deleting the temp folder's files or the folder itself are
                    // ignored.
                    Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir((m_TempFDlocation + "U"), false);
                    Borland.Delphi.Units.System.RmDir((m_TempFDlocation + "U"));
                }
                catch (Exception) {
                }
            }
            finally {
                m_bLoadAfterExternal = false;
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
            }
            result = true;
            return result;
        }

        internal bool PopulateRawData() {
            frmRawData.PopulateRawData();
            // True when the raw data grid has rows after it is filled.
            bool result = !frmRawData.IsEmptyGrid();
            return result;
        }

        internal void SetLastOpendResDirectory(string sDir) {
            // Only an existing folder is stored. Otherwise the remembered folder is reset to "".
            if (Borland.Vcl.Units.FileCtrl.DirectoryExists(sDir)) {
                m_LastOpendResDirectory = sDir;
            }
            else {
                m_LastOpendResDirectory = "";
            }
        }

        internal void SetLastOpendSesDirectory(string sDir) {
            // Same rule as the results folder: a missing folder is stored as "".
            if (Borland.Vcl.Units.FileCtrl.DirectoryExists(sDir)) {
                m_LastOpendSesDirectory = sDir;
            }
            else {
                m_LastOpendSesDirectory = "";
            }
        }

        internal void HandleSwitcedForm() {
            // Only chart forms get the view handling and an enabled properties menu. Other tabs
            // leave the menu as it is.
            if (m_CurrentTab is LraChartForm.TLra_ChartForm) {
                LraChartForm.TLra_ChartForm tmpForm = ((LraChartForm.TLra_ChartForm)(m_CurrentTab));
                tmpForm.HandleLeaView();
                mnuShowProperties.Enabled = true;
            }
        }

        internal LraChartForm.TLra_ChartForm GetCurrentForm() {
            LraChartForm.TLra_ChartForm result;
            // Returns null when the current tab is not a chart form, so callers must check the
            // result.
            if (m_CurrentTab is LraChartForm.TLra_ChartForm) {
                result = ((LraChartForm.TLra_ChartForm)(m_CurrentTab));
            }
            else {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Prepares the report output: makes sure both folders exist, then copies three images from
        /// the dat folder and, if enabled, the company logo. The first failure throws, and files
        /// copied before it stay in place.
        /// </summary>
        internal void PrepareEnv() {
            if (!Borland.Vcl.Units.FileCtrl.DirectoryExists(ReportPreferences.OutputDir)) {
                if (!Lra_Functions.Units.Lra_Functions.CreatePath(ReportPreferences.OutputDir)) {
                    throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_CR_DIR"));
                }
            }
            if (!Borland.Vcl.Units.FileCtrl.DirectoryExists(ReportPreferences.ImagesDir)) {
                if (!Lra_Functions.Units.Lra_Functions.CreatePath(ReportPreferences.ImagesDir)) {
                    throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_CR_DIR"));
                }
            }
            string src = (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "MI.png");
            string dest = (ReportPreferences.ImagesDir + "MI.png");
            if (!Lra_Functions.Units.Lra_Functions.copy_file_as(src, dest, false)) {
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_COPY_FILE"));
            }
            src = (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "mi_logo2.png");
            dest = (ReportPreferences.ImagesDir + "mi_logo2.png");
            if (!Lra_Functions.Units.Lra_Functions.copy_file_as(src, dest, false)) {
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_COPY_FILE"));
            }
            src = (Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "lr_bg.png");
            dest = (ReportPreferences.ImagesDir + "lr_bg.png");
            if (!Lra_Functions.Units.Lra_Functions.copy_file_as(src, dest, false)) {
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_COPY_FILE"));
            }
            if (ReportPreferences.IncCompanyLogo) {
                src = ReportPreferences.CompanyLogoBMP;
                // The logo keeps its own file name but is copied into the images folder.
                dest = (ReportPreferences.ImagesDir + Borland.Vcl.Units.SysUtils.ExtractFileName(ReportPreferences.CompanyLogoBMP));
                if (!Lra_Functions.Units.Lra_Functions.copy_file_as(src, dest, false)) {
                    throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FAILED_TO_COPY_FILE"));
                }
            }
        }

        /// <summary>
        /// Only the six listed chart types accept an overlay. Any other type gets an information
        /// message.
        /// </summary>
        internal void CreateOverlayWithWANEmulation() {
            LraChart.TLra_Chart SourceChart = (ActiveGraph.Tag as LRView.TLra_ChartView).GetChartDocument();
            if ((SourceChart.GetChartType() != LRTypes.TLra_ChartType.ctNetworkOverTimeMonitorClient) 
                        && (SourceChart.GetChartType() != LRTypes.TLra_ChartType.ctOverlayHost) 
                        && (SourceChart.GetChartType() != LRTypes.TLra_ChartType.ctTransaction_Net_Monitor_Server) 
                        && (SourceChart.GetChartType() != LRTypes.TLra_ChartType.ctNetworkOverTimeMonitorServer) 
                        && (SourceChart.GetChartType() != LRTypes.TLra_ChartType.ctDataPointDisTimeClient) 
                        && (SourceChart.GetChartType() != LRTypes.TLra_ChartType.ctDataPointDisTimeServer)) {
                Borland.Vcl.Units.Forms.Application.MessageBox(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_OVERLAY_MESSAGE1"), Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
            }
            else {
                // The overlay series come from the HostsInWAN.def template in the dat folder. The
                // template is freed on both paths once it is no longer needed.
                LraChart.TLra_ChartTemplate OverlayTemplate = new LraChart.TLra_ChartTemplate((Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "HostsInWAN.def"));
                if (!ResultManager.CheckIfDataExistForEventEx(OverlayTemplate.EventType, OverlayTemplate.EventName)) {
                    Borland.Vcl.Units.Forms.Application.MessageBox((Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_DATA1") 
                                    + OverlayTemplate.ChartTitle), Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
                    OverlayTemplate.Free();
                }
                else {
                    LraChartForm.TLra_ChartForm parentForm = ActiveGraph.Tag as LraChartForm.TLra_ChartForm;
                    
                    LraChartData.TLra_ChartData tmpChartData = SourceChart.GetChartDataObject();
                    // The template chart is built against the first result only and overlaid with
                    // the source chart in a new ctOverlayHost view. The view is titled with the
                    // parent form's caption plus the WAN suffix.
                    LraChart.TLra_Chart SourceChartTMP = m_ChartViewFactory.ChartFactory.CreateChart(OverlayTemplate, new LraResult.TLra_Result[] {
                                ResultManager.FirstResultObj()});
                    OverlayTemplate.Free();
                    LraChart.TLra_Chart[] ChartList = new LraChart.TLra_Chart[] {SourceChart, SourceChartTMP};
                    try {
                        Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;
                        try {
                            InserTab(m_ChartViewFactory.CreateChartView(LRTypes.TLra_ChartType.ctOverlayHost, ChartList, ((parentForm.Caption + " ") 
                                                        + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:WAN_EMULATION"))), true, true, null, true);
                            // The source chart's standardization is applied to ActiveGraph as it
                            // stands after InserTab.
                            if (tmpChartData.StandardizedBool) {
                                (ActiveGraph.Tag as LraChartForm.TLra_ChartForm).Standardize();
                            }
                            else {
                                (ActiveGraph.Tag as LraChartForm.TLra_ChartForm).UnStandardize();
                            }
                        }
                        finally {
                            ChartList = null;
                            // The cursor returns to default even when view creation throws. The
                            // catches below then report the error.
                            Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
                        }
                    }
                    catch (LraChartData.ELra_NoDataException) {
                        // A no-data error gets its own message. Any other exception shows its
                        // text.
                        Borland.Vcl.Units.Forms.Application.MessageBox(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_OVERLAY_MESSAGE2"), Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
                    }
                    catch (Exception e) {
                        Borland.Vcl.Units.Forms.Application.MessageBox(e.Message, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
                    }

                    // Runs after the view is created and also after either caught error.
                    HandleBreakdownWindow(true);
                }
            }
            
        }

        internal void InitTeeChart() {
            // Turns off mouse-wheel handling for TeeChart across the whole library, not just one
            // chart.
            Chart.Units.Chart.TeeUseMouseWheel = false;
        }

        internal void StartDragging(int X, int Y) {
            // Dragging starts only on a node whose absolute index is above 0 and whose data is a
            // dock wrapper. This excludes the tree's first node.
            m_DragTN = GraphsTreeView.GetNodeAt(X, Y);
            if ((m_DragTN != null) 
                        && ((m_DragTN.AbsoluteIndex > 0) 
                        && (m_DragTN.Data is DockContentWrapper.TDockContentWrapper))) {
                SetNodeForDragging();
                GraphsTreeView.BeginDrag(true, -1);
            }
        }

        /// <summary>
        /// Checks run in the order flow, SLA, report, then chart template name. The first match
        /// decides the index. A view with no chart document or any other template name gets 92.
        /// </summary>
        internal int GetViewImageIndex(LRView.TLra_TabView TabView) {
            int result;
            if (this.IsFlowForm(TabView)) {
                result = 84;
            }
            else {
                if (this.IsSLAResultsForm(TabView)) {
                    result = 85;
                }
                else {
                    if (this.IsReportForm(TabView)) {
                        result = 105;
                    }
                    else {
                        LraChart.TLra_Chart tmpChart = TabView.GetChartDocument();
                        if (tmpChart != null) {
                            if (tmpChart.GetTemplateName() == "EjbBreakdown") {
                                result = 45;
                            }
                            else {
                                if (tmpChart.GetTemplateName() == "COMplusBreakdown") {
                                    result = 46;
                                }
                                else {
                                    result = 92;
                                }
                            }
                        }
                        else {
                            result = 92;
                        }
                    }
                }
            }
            return result;
        }
    }
}
#pragma warning restore 108, 114
