/*
 * Main-form handlers for comparing results across sessions, reopening entries from the
 * recent-files list, opening help and web links, managing reports and templates, deleting a
 * session, showing session and run-time information, importing external data and creating Word
 * reports. Most handlers check a condition first, then build a modal form, act on its modal result
 * and free the form. They share state through ResultManager (loaded results and workspace path),
 * m_QcManager's session, the last TD test and run ids, and the dirty flags m_bDataChanged and
 * m_bWSNotSaved. Breakdown-tree events are passed straight to m_BreakdownTree.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using Analysis.ChartUI;
using Analysis.CommonUI;
using Analysis.Caesium.UI;
using Analysis.Caesium;
using LRTypes;
using GeneralClasses;
using Lra_Functions;
using cxLookAndFeels;
using cxSplitter;
using SeriesDescribeUI;
using cxProgressBar;
using LraConstants;
using Analysis.FlowUI;
using Analysis.Caesium;
using Analysis.Caesium.UI;
using OutputUIWrapperLib;
using OutputUIWrapperLib.Controls;
using IndeterminateProgressBarWrapperLib.Controls;
using Analysis.Caesium.UI;
using Analysis.Reporting;
using MainUnitInf;
using UIGeneralClasses;
using WeifenLuo.WinFormsUI.Docking;
using Analysis.CommonUI;
using Analysis.Services;
using AssemblyInfoConstants;
using LraBaseForm;
using System.Runtime;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxLookAndFeels.Units;
using cxSplitter.Units;
using cxProgressBar.Units;
using SessionMgr.Units;
using MainUnit;
using LraUpdateVer;
using LraSeries;
using GeneralClasses.Units;
using LraSeries.Units;
using SessionMgr;
using LraResult;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Data.OleDb;
using Microsoft.Win32;

namespace MainUnit
{
    public partial class TMainForm : TAForm, IMainForm
    {
        public void ShowCrossResultsDialog()
        {
            m_LastActionCode = 6;

            // Nothing happens unless HandleFullDataImport returns true; the same gate guards the
            // Word report handler below.
            if (HandleFullDataImport())
            {
                if (ResultManager.GetResultCount() > 0)
                {
                    // A session is only checked for conversion when results are loaded, because
                    // the policy is derived from ResultManager.WorkSpaceVersion.
                    TConvertPolicy cp = LraUpdateVer.Units.LraUpdateVer.GetConversionPolicy(ResultManager.WorkSpaceVersion, false);
                    bool bAskForConvert = true;
                    bool bNotNeedToAskForConvert = (cp == TConvertPolicy.ConvertPromptUserNow);

                    if (bNotNeedToAskForConvert)
                    {
                        int iRes = (int)TModalResult.mrOk;
                        // bAskForConvert is set to true just above, so the confirmation is always
                        // shown; the mrOk default in iRes is only used when that flag is false.
                        if (bAskForConvert)
                        {
                            iRes = Dialogs.MessageDlg(LraConstants.Units.LraConstants.OLD_SESSION_NEED_TO_CONVERT, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbOKCancel, -1);
                        }
                        if (iRes == (int)TModalResult.mrOk)
                        {
                            // On a failed upgrade the handler stops before the cross dialog opens.
                            // On success the workspace is cleared and reopened from
                            // ResultManager.WorkSpacePath so that the upgraded data is what gets
                            // loaded.
                            if (!UpgradeToLastVersion())
                            {
                                Forms.Application.MessageBox(LraConstants.Units.LraConstants.CAN_NOT_OPEN_SESSION, Forms.Application.Title, 0);
                                return;
                            }
                            ClearCurrentWorkSpace(true);
                            OpenWorkspace(ResultManager.WorkSpacePath, true);
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                int iIdx;
                // The dialog is seeded with every currently loaded result, so its list starts out
                // showing the present selection.
                LRCrossForm.TCrossForm CrossForm = new LRCrossForm.TCrossForm(this);

                CrossForm.Initialize(m_GenTabData.UserGivenDir, m_QcManager.QcSession, m_QcManager.UiManager, m_SupportedTestTypes);
                for (iIdx = 0; iIdx <= (ResultManager.GetResultCount() - 1); iIdx++)
                {
                    CrossForm.AddExtResult(ResultManager.GetResult(iIdx));
                }

                // This counter is raised before ShowModal and lowered only after the form is
                // freed, so it covers the dialog's whole lifetime.
                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                if (CrossForm.ShowModal() == (int)TModalResult.mrOk)
                {
                    TResultDataList tempResultDataList = new TResultDataList();

                    // Row iIdx of ResultList and CrossForm.m_ResultsData[iIdx] must describe the
                    // same result, because only rows that are checked are copied by index.
                    for (iIdx = 0; iIdx <= (CrossForm.ResultList.Items.Count - 1); iIdx++)
                    {
                        if (CrossForm.ResultList.get_Checked(iIdx))
                        {
                            tempResultDataList.AddVar(CrossForm.m_ResultsData[iIdx]);
                        }
                    }

                    m_LastTDRunId = CrossForm.iLastResId;
                    m_LastTDTestId = CrossForm.iLastTestId;

                    // Syncing is skipped only when the checked set matches the loaded set exactly.
                    // For example, with 3 loaded results and the same 3 checked, the counts match
                    // and every name is found, so BreakLoop stays true. With 2 of the 3 checked,
                    // the counts differ and SyncWithCrossDialog runs.
                    bool BreakLoop = false;
                    if (ResultManager.GetResultCount() == tempResultDataList.Count)
                    {
                        BreakLoop = true;
                        for (iIdx = 0; iIdx <= (ResultManager.GetResultCount() - 1); iIdx++)
                        {
                            if (tempResultDataList.IndexOf(ResultManager.GetResult(iIdx).ResultName) == -1)
                            {
                                BreakLoop = false;
                                break;
                            }
                        }
                    }

                    if (!BreakLoop)
                    {
                        SyncWithCrossDialog(tempResultDataList, CrossForm.CreatNewWorkSpace);
                    }

                    tempResultDataList.Free();
                }
                CrossForm.Free();
                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
            }


        }

        /// <summary>
        /// Reopens entry index of m_RecentFiles. TD entries are downloaded from the QC session and
        /// opened with HandleTDOpenSession; other entries are opened as local workspaces. Index
        /// must be valid for the list.
        /// </summary>
        public void OpenRecentFileByIndex(int index)
        {
            string sSesName = null;
            string sTemp;
            string sTempStr;
            string sTDResultPath = null;
            int tempLastTDRunId;
            int tempLastTDTestId;
            if (HandleCurrentWorkSpace())
            {
                // The last TD run and test ids are saved before the clear and written back after
                // it, so they hold their previous values whatever the clear does to them.
                tempLastTDRunId = m_LastTDRunId;
                tempLastTDTestId = m_LastTDTestId;

                if (ResultManager.GetResultCount() > 0)
                {
                    ClearCurrentWorkSpace(false);
                }

                m_LastTDRunId = tempLastTDRunId;
                m_LastTDTestId = tempLastTDTestId;
                m_LastActionCode = 4;

                sTemp = m_RecentFiles.get_Strings(index);

                // An entry that begins with either TD header, current or old, names a remote run
                // and not a file path.
                if (Lra_Functions.Units.Lra_Functions.StrHead(sTemp, LraConstants.Units.LraConstants.TD_FILEHEADER) ||
                    Lra_Functions.Units.Lra_Functions.StrHead(sTemp, LraConstants.Units.LraConstants.TD_FILEHEADER_OLD))
                {// Test director session
                    if (!IsConnectedToTD())
                    {
                        Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_NO_TD_PROJ, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);
                        return;
                    }

                    TStringList strl = new TStringList();
                    // Field 1 of the split entry is read as the test id and field 2 as the run id.
                    // StrToInt raises an exception on non-numeric text, and that happens outside
                    // the try block below.
                    Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(sTemp, strl, "", false);
                    m_LastTDTestId = SysUtils.StrToInt(strl.get_Strings(1));
                    m_LastTDRunId = SysUtils.StrToInt(strl.get_Strings(2));

                    strl.Free();
                    sTempStr = "";
                    // sTempStr collects failure text. A non-empty string returned by
                    // DownLoadTestResult, or the message of an exception, ends the open with an
                    // error dialog.
                    try
                    {
                        sSesName = m_QcManager.QcSession.GetRunName(m_LastTDTestId, m_LastTDRunId);

                        if (m_QcManager.QcSession.IsRunCompleted(m_LastTDTestId, m_LastTDRunId))
                        {
                            UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.MSG_TD_DOWNLOAD, LraConstants.Units.LraConstants.PWAIT, "");

                            Repaint();
                            // sTDResultPath receives, by ref, the folder the run data was
                            // downloaded into; the .lrr file name is built from it below.
                            sTempStr = DownLoadTestResult("-r Data\\*.*", "", 0, ref sTDResultPath);
                            UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                        }
                        else
                        {
                            // The ids are reset to -1 when the run is still in progress, so a run
                            // that was never loaded is not kept as the last TD run.
                            m_LastTDTestId = -1;
                            m_LastTDRunId = -1;
                            Dialogs.MessageDlg(
                SysUtils.Format(LraConstants.Units.LraConstants.MSG_TD_RUN_NOT_COMPLETE_FMT, new object[] { LraConstants.Units.LraConstants.MSG_TD_RUN_NOT_COMPLETE1, sSesName, LraConstants.Units.LraConstants.MSG_TD_RUN_NOT_COMPLETE2 }),
                TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);

                            return;
                        }
                    }
                    catch (Exception ExTclErr)
                    {
                        // A download error message takes priority over the exception text when
                        // both exist.
                        if (string.IsNullOrEmpty(sTempStr))
                        {
                            sTempStr = ExTclErr.Message;
                        }
                    }

                    if (!string.IsNullOrEmpty(sTempStr))
                    {
                        Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_FAILED_TD_PATH + LraConstants.Units.LraConstants.GEM_INTERNAL2 + sTempStr + ")", TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
                        return;
                    }

                    // The session file is looked up as the download folder plus the run name plus
                    // ".lrr", so sTDResultPath is expected to end with a path separator.
                    sTemp = sTDResultPath + sSesName + ".lrr";

                    Forms.Application.ProcessMessages();
                    HandleTDOpenSession(sTemp, false);


                }
                else // Regular workspace
                {
                    string tmp;
                    string sLastOpenedSesPath;

                    // Entries that start with '[' are not opened as workspaces and are silently
                    // ignored.
                    if (sTemp[0] == '[')
                    {
                        return;
                    }

                    Forms.Application.ProcessMessages();
                    // The write permission check runs before anything is opened. On failure the
                    // dirty flags are cleared so the refused open does not leave the form asking
                    // to save.
                    if (!Lra_Functions.Units.Lra_Functions.CheckWritePermissonInLocation(sTemp))
                    {
                        Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_NO_WRITE_PREM_OPEN + SysUtils.ExtractFilePath(sTemp), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
                        m_bDataChanged = false;
                        m_bWSNotSaved = false;
                        return;
                    }

                    // A file-system workspace and a TD connection do not coexist here: the user
                    // must confirm, and the TD connection is then closed before the workspace
                    // opens.
                    if (IsConnectedToTD())
                    {
                        if (Dialogs.MessageDlg(
                 LraConstants.Units.LraConstants.MSG_F_SYSTEM_AND_TD_SES,
                 TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbOKCancel, -1) != (int)TModalResult.mrOk)
                            return;

                        DisconnectFromTD(true);
                    }

                    ResultManager.WorkSpacePath = sTemp;
                    OpenWorkspace(sTemp, true);
                    sLastOpenedSesPath = ResultManager.WorkSpacePath;
                    // The directory is the path with the scanned tail cut off: length minus tail
                    // length. When the tail is null nothing is trimmed, and PadRight to that same
                    // length adds no characters.
                    tmp = Workarounds.Units.Workarounds.AnsiStrRScan(sLastOpenedSesPath, '\\');
                    if (sLastOpenedSesPath == null)
                    {
                        sLastOpenedSesPath = string.Empty;
                    }
                    sLastOpenedSesPath = sLastOpenedSesPath.Substring(0, (sLastOpenedSesPath.Length - (tmp?.Length ?? 0))).PadRight((sLastOpenedSesPath.Length - (tmp?.Length ?? 0)));
                    sLastOpendSesDirectory = sLastOpenedSesPath;
                }

                // The entry is read again from index and passed to UpdateRecentFileMenu after a
                // successful open. Both dirty flags are then cleared because a freshly opened
                // session has no unsaved changes.
                UpdateRecentFileMenu(m_RecentFiles.get_Strings(index));
                m_bDataChanged = false;
                m_bWSNotSaved = false;
                if (Lra_Functions.Units.Lra_Functions.bEnableCrystalReports)
                {
                    InitializeReports();
                }
            }
        }

        /// <summary>
        /// Returns the form's own m_RecentFiles object, not a copy, so changes made by a caller
        /// change the recent-files list.
        /// </summary>
        public TStringList MruFilesList
        { get {
            TStringList result = m_RecentFiles;
            return result;
        } }

        public void mnuHelpApiReferenceClick(object Sender)
        {
            const int SW_SHOW = 5;
            string analysisApiChmFilePath = Lra_Functions.Units.Lra_Functions.GetAnalysisApiChmFilePath();
            // The help file path is handed to the shell, which opens it with its associated
            // program; the return value is not checked.
            ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, analysisApiChmFilePath, string.Empty, string.Empty, SW_SHOW);
        }

        public void mnuHelpTroubleshootingClick(object Sender)
        {
            // A fixed web address is handed to the shell to open; failure is not reported.
            ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, "http://support.example/troubleshooting.jsp", string.Empty, string.Empty, 3);
        }

        public void miBestPracticesClick(object Sender)
        {
            // The address comes from a string resource and not from code, so it can be changed
            // without editing this method.
            ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, Borland.Delphi.Units.System.LoadResString(typeof(global::MainUnit.Units.MainUnit), "MainUnit:TMainForm.miBestPracticesClick:URL_BEST_PRACTICES"), string.Empty, string.Empty, 3);
        }

        public void Action_NewReportExecute(object Sender)
        {
            eNewReportForm.TfrmNewReport frmNewReport;
            // The hourglass is shown only while the form is being built. The finally block
            // restores the cursor even if the constructor throws.
            Forms.Screen.Cursor = TCursor.crHourGlass;
            try
            {
                frmNewReport = new eNewReportForm.TfrmNewReport(null);
            }
            finally
            {
                Forms.Screen.Cursor = TCursor.crDefault;
            }

            try
            {
                // A report is created only on mrOk, and the form is freed whether or not ShowModal
                // throws.
                if (frmNewReport.ShowModal() == (int)TModalResult.mrOk)
                {
                    CreateNewStimulReport(frmNewReport.GetCurrentReportTemplate());
                }
            }
            finally
            {
                frmNewReport.Free();
            }
        }

        public void Action_ReportTemplatesExecute(object Sender)
        {
            eRepTemplateManagerForm.TfRepTemplateManagerForm RepTemplateManagerForm;
            Forms.Screen.Cursor = TCursor.crHourGlass;
            try
            {
                RepTemplateManagerForm = new eRepTemplateManagerForm.TfRepTemplateManagerForm(null);
            }
            finally
            {
                Forms.Screen.Cursor = TCursor.crDefault;
            }

            try
            {
                Forms.Screen.Cursor = TCursor.crHourGlass;
                try
                {
                    RepTemplateManagerForm.GetData();
                    // Creating a report instance is allowed only when at least one result is
                    // loaded.
                    RepTemplateManagerForm.CanCreateReportInstance = (ResultManager.GetResultCount() > 0);
                }
                finally
                {
                    Forms.Screen.Cursor = TCursor.crDefault;
                }
                // mrRetry, not mrOk, is the result that asks for a report to be built from the
                // chosen template; any other result just closes the manager.
                if (RepTemplateManagerForm.ShowModal() == (int)TModalResult.mrRetry)
                {
                    CreateNewStimulReport(RepTemplateManagerForm.GetCurrentReportTemplate());
                }
            }
            finally
            {
                RepTemplateManagerForm.Free();
            }
        }

        public void DeleteSesClick(object Sender)
        {
            const int MB_YESNO_ICONQUESTION = 36;
            const int IDYES = 6;
            // 36 combines Yes/No buttons (4) with the question icon (32), and 6 is the Yes answer.
            // Any other answer leaves the workspace untouched.
            int iAnsType = Forms.Application.MessageBox(LraConstants.Units.LraConstants.WANT_DO_DELETE_SES,
                Forms.Application.Title, MB_YESNO_ICONQUESTION);

            if (iAnsType == IDYES)
            {
                DeleteCurrentWorkSpace();
            }
        }

        public void BreakdownUITreeMouseMove(object Sender, TShiftState Shift, int X, int Y)
        {
            // Each of the breakdown-tree handlers below only forwards its arguments to
            // m_BreakdownTree.
            m_BreakdownTree.MouseMove(Sender, Shift, X, Y);
        }

        public void BreakdownUITreeDeletion(object Sender, TTreeNode Node)
        {
            m_BreakdownTree.NodeDeleted(Sender, Node);
        }

        public void CopyToClipBoardItemPathExecute(object Sender)
        {
            m_BreakdownTree.CopyToClipBoard();
        }

        public void ViewPageInBroweserExecute(object Sender)
        {
            m_BreakdownTree.OpenPageInBrowser();
        }

        public void CopyToClipBoardItemPathUpdate(object Sender)
        {
            m_BreakdownTree.UpdateCopyToClipboardAction(Sender);
        }

        public void ViewPageInBroweserUpdate(object Sender)
        {
            m_BreakdownTree.UpdateShowInBrowserAction(Sender);
        }

        public void BooksOnline1Click(object Sender)
        {
            const int SW_SHOW = 5;
            int RetVal;
            // The PDF path is relative to the application folder, one level up and then into
            // help\books.
            RetVal = (int)ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, SysUtils.IncludeTrailingPathDelimiter(Lra_Functions.Units.Lra_Functions.GetApplicationPath()) + "..\\help\\books\\books.pdf", string.Empty, string.Empty, SW_SHOW);
            // ShellExecute returns a value greater than 32 on success, so 32 or less means the
            // shell could not open the file.
            if (RetVal <= 32)
            {
                //if the call failed it is because the client does not have acrobat installed, for example
                Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.ACROBAT_NOT_INSTALLED, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);
            }
        }

        public void mnuSesUnfoClick(object Sender)
        {
            // The dialog reads everything it shows from ResultManager through SetData before it is
            // displayed.
            SessInfoDlg.TSessionInfoDlg FormInfo = new SessInfoDlg.TSessionInfoDlg(this);

            FormInfo.SetData(ResultManager);
            FormInfo.ShowModal();
            FormInfo.Free();
        }

        public void actViewRTSExecute(object Sender)
        {
            // The scenario document wraps ResultManager and is given the QC session before the
            // dialog reads it. Both objects are freed in the finally block even if showing the
            // dialog throws.
            ScenarioDoc.TLra_ScenarioDoc ScenarioInf = new ScenarioDoc.TLra_ScenarioDoc(ResultManager);
            ScenarioForm.TTScenarioForm Dialog = new ScenarioForm.TTScenarioForm(this);
            try
            {
                ScenarioInf.QcSession = m_QcManager.QcSession;
                Dialog.SetDoc(ScenarioInf);
                // The dialog is shown only when there is run-time settings data; otherwise a
                // message box explains that there is none.
                if (Dialog.DataExists)
                {
                    Dialog.ShowModal();
                }
                else
                {
                    string message = LraConstants.Units.LraConstants.NO_RTS_INFORMATION_LR;
                    Lra_Functions.Units.Lra_Functions.MyMessageBox(message, LraConstants.Units.LraConstants.RUN_TIME_SETTINGS_TITLE, 0);
                }
            }
            finally
            {
                ScenarioInf.Free();
                Dialog.Free();
            }
        }

        public void SeriesDescChanged(object Sender)
        {
            LraSeries.TIndexToMsr SD;

            // Sender must be a TSeriesDescribeForm, or the cast throws. The form's selected
            // measurement indexes are forwarded to the legend selection unchanged.
            TSeriesDescribeForm SDesc = (TSeriesDescribeForm)Sender;
            SD = SDesc.SelectedMsrIndex;
            SelectSeriesInLegend(SD.SeriesInfoIndex, SD.SeriesIndex, SD.ValueIndex);
        }

        public void Importexternaldata1Click(object Sender)
        {
            try
            {
                // The counter is raised around the pre-checks, and the finally block lowers it
                // again even when one of the early returns below is taken.
                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                // Import is refused while the background full-data thread runs.
                if (m_FullDataThreadActive)
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_FD_BK_CANT_IMP, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
                    return;
                }

                // In summary-data mode with results loaded, the user must accept a warning before
                // importing.
                if (m_ResultManager.SummaryDataMode && m_ResultManager.GetResultCount() > 0)
                {
                    if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_SD_IMP_WARN, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOKCancel, -1) != (int)TModalResult.mrOk)
                        return;
                }
            }
            finally
            {
                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
            }

            ImpExtDataDlg.TMainImpDlg CTmpForm = new ImpExtDataDlg.TMainImpDlg(this);
            bool bModalResOK;
            ImportWrapper.TImportWrapper ExternalData;

            ExternalData = new ImportWrapper.TImportWrapper();
            bModalResOK = false;

            // iSesGMTEndTime exists only to satisfy the ref parameter; only the start time is
            // kept, in m_ImportSettings.
            int iSesGMTEndTime = 0;

            //initial edit boxes with dates
            m_ResultManager.GetResultsMinMaxStartEndTimeGMT(ref m_ImportSettings.iSesGMTStartTime, ref iSesGMTEndTime);
            CTmpForm.SetSettings(m_ImportSettings);
            try
            {
                // The dialog is shown again after every failed import, so the loop ends only on a
                // successful import or when the user cancels.
                while (!bModalResOK)
                {
                    if (CTmpForm.ShowModal() == (int)TModalResult.mrOk)
                    {
                        // BeforeResultsChanged and the import update mode are set before any files
                        // are read. Each path through the loop body then calls AfterResultChanged
                        // once.
                        m_SessionMgr.BeforeResultsChanged();
                        UpdateByMode((int)global::Lra_Functions.TMainFormUpdateMode.mumImportDr);

                        bModalResOK = CTmpForm.BuildExternalFilesData();
                        if (bModalResOK)
                        {
                            // The external files are imported only if BuildExternalFilesData
                            // succeeded. Either failure takes the restore branch.
                            bModalResOK = ExternalData.ImportExternalData(ResultManager, CTmpForm.XTFileDataArray, CTmpForm.m_DestInputDlg.OutPutLocation);
                        }

                        if (!bModalResOK)
                        {
                            CTmpForm.RestoreAfterFaile();
                            UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                            m_SessionMgr.AfterResultChanged();

                        }
                        else
                        {
                            // The settings are copied back into m_ImportSettings only after
                            // success, so they preselect the dialog the next time it opens.
                            CTmpForm.GetSettings(ref m_ImportSettings);
                            // Update result Data
                            CTmpForm.CompleteImportProcess();

                            Forms.Application.ProcessMessages();

                            m_SessionMgr.AfterResultChanged();
                            // With no session open the files went into a result directory, which File > New opens.
                            if (ResultManager.GetResultCount() > 0) ReOpenAfterExtDataImport(ExternalData.EventType);
                        }

                    }
                    else
                    {
                        bModalResOK = true;
                    }
                }
            }
            finally
            {
                // The finally block always returns the form to open-file mode and closes any wait
                // dialog, including after an exception or a cancel.
                UpdateByMode((int)global::Lra_Functions.TMainFormUpdateMode.mumOpenFile);
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                CTmpForm.Free();
                ExternalData.Free();
            }
        }

        public void mnuMSWordRepClick(object Sender)
        {
            const int MB_ICONINFORMATION = 64;
            m_LastActionCode = 7;

            if (HandleFullDataImport())
            {
                // The report is built only when m_bWordIsInstalled is set; otherwise a resource
                // message with the information icon (64) is shown.
                if (m_bWordIsInstalled)
                {
                    CreateWordReport(string.Empty, true);
                }
                else
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageBox(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgWordNotInstalled"), Forms.Application.Title, MB_ICONINFORMATION);
                }
            }
        }
    }
}
