/*
 * Applies a saved chart template to the loaded results and saves template options back to disk.
 * LoadTemplate expects the template at <dir>\<name>\<name>.tem. It checks the file and its
 * version, removes every open graph, and rebuilds one tab for each graph entry recorded per
 * result. It collects the titles of graphs it could not build and reports them at the end. It then
 * runs the optional steps set in the TemplateOptions section: analysis, summary refresh, reports,
 * auto-save, HTML export and closing the application. SaveTemplate creates the same folder layout
 * and writes m_LastAppliedTemplateObject plus the new template data, which LoadTemplate reads back
 * through LoadFromIni.
 */
using System;
using System.IO;
using Analysis.CommonUI;
using Borland.Delphi;
using Borland.Vcl;
using TeCanvas;
using Analysis.Caesium;
using Analysis.Caesium.UI;

using Borland.Vcl.Units;

namespace MainUnit {
    public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm {

        /// <summary>
        /// Does nothing unless at least one result is loaded. Every return inside the outer try
        /// still runs the outer finally, which restores the mode, closes the wait dialog and may
        /// show the missing-graphs message. SwitchFromSummaryToFull and a pending external load
        /// both mark the call as "after external call", which keeps existing graphic elements on
        /// reloaded charts. bApplyOnSummary only matters when m_bRefreshSummaryFromTemplate is
        /// false.
        /// </summary>
        public void LoadTemplate(System.String inTemplateFileName, System.Boolean SwitchFromSummaryToFull, [System.Runtime.InteropServices.DefaultParameterValue(false)] System.Boolean bApplyOnSummary) {
            LRView.TLra_TabChartView ChartView = default(LRView.TLra_TabChartView);
            DockContentWrapper.TDockContentWrapper NewPage = default(DockContentWrapper.TDockContentWrapper);
            String[] EmptyTabSheetList = null;
            String msg = "";
            Boolean AutoClose = false;
            if (m_ResultManager.GetResultCount() > 0) {
                UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
                Repaint();
                Borland.Vcl.Units.Forms.Application.ProcessMessages();

                // Captured before m_bLoadAfterExternal is reset below, so the reset does not
                // change how this call treats chart graphic elements.
                Boolean bIsAfterExtCall = m_bLoadAfterExternal || SwitchFromSummaryToFull;
                // After an external load the wait dialog is not opened here. The flag is cleared
                // at once, so it affects only this one call.
                if (!m_bLoadAfterExternal) {
                    UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.ATTEMPTING_TO_APPLY_TEMPLATE, "", "");
                }
                else {
                    m_bLoadAfterExternal = false;
                }
                UIGeneralClasses.Units.UIGeneralClasses.ShowCancelOnWaitDialog();
                try {
                    Boolean TemplateFound;
                    TemplateFound = true;
                    // Paired with UpdateByMode(5) in the outer finally, so the mode switch is
                    // undone on every exit path.
                    UpdateByMode(4);
                    if (String.IsNullOrEmpty(inTemplateFileName)) {
                        TemplateFound = false;
                    }

                    String TemplateFileName;
                    String DirectoryName = "";
                    String FileName = "";
                    if (TemplateFound) {
                        // The code drops the first character of the returned tail, so it relies on
                        // that tail starting with the last backslash.
                        String LastPart = Workarounds.Units.Workarounds.AnsiStrRScan(inTemplateFileName, '\\');
                        String NameWithExt = String.IsNullOrEmpty(LastPart) ? "" : LastPart.Substring(1);
                        // Drops a four-character extension. For "C:\T\Foo\Foo.tem", LastPart is
                        // "\Foo.tem", NameWithExt is "Foo.tem" and FileName is "Foo".
                        FileName = NameWithExt.Substring(0, NameWithExt.Length - 4);
                        // Strips the extension plus one separator (5 characters) and the name
                        // twice (folder and file). For "C:\T\Foo\Foo.tem" (16 characters): 16 - 5
                        // - 6 = 10 characters are removed, leaving "C:\T\". This only works when
                        // the file sits in a folder with its own name.
                        DirectoryName = inTemplateFileName.Substring(0, inTemplateFileName.Length - 5 - 2 * FileName.Length);
                        if (!SysUtils.FileExists(DirectoryName + FileName + Path.DirectorySeparatorChar + FileName + ".tem")) {
                            TemplateFound = false;
                            Dialogs.ShowMessage(LraConstants.Units.LraConstants.CANT_FIND_TEMPLATE_FILE + ": " + DirectoryName + FileName + ".tem");
                        }
                    }
                    if (!TemplateFound) {
                        // Leaves before any graph is removed, so a missing template keeps the
                        // current workspace intact.
                        return;
                    }
                    // Called on the template folder before the template is opened.
                    DeleteTableNamesInTemplateDefFiles(DirectoryName + FileName + Path.DirectorySeparatorChar);
                    TemplateFileName = DirectoryName + FileName + Path.DirectorySeparatorChar + FileName + ".tem";

                    MyIniFiles.TMyMemIniFile TemplateFile = new MyIniFiles.TMyMemIniFile(TemplateFileName, false);
                    try {
                        // The version check runs before RemoveAllOpendGraphs, so a rejected
                        // template also leaves existing graphs untouched.
                        if (CheckTemplateVersion(TemplateFileName, false) == false) {
                            return;
                        }
                    } finally {
                        TemplateFile.Free();
                    }
                    NewPage = null;
                    // Reset to crDefault in the finally below.
                    Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;

                    Boolean AutoHtml = false;
                    Boolean AutoLaunchHtml = false;
                    System.String HtmlName = "";
                    Boolean AutoAnalyze = false;
                    Boolean AutoSave = false;
                    System.String AutoSaveName = "";
                    Boolean IsSLAResults = false;
                    Boolean SLA_Results_Created = false;
                    // Index of the graph slot at which the SLA rules view is requested. -1 means
                    // none.
                    int SLAResultIndex = -1;

                    // The previous value is restored in the finally rather than forced to false,
                    // so a call nested inside a workspace open keeps that state.
                    System.Boolean PrevOpenWorkSpaceInProgress = m_OpenWorkSpace_IsInProgress;
                    m_OpenWorkSpace_IsInProgress = true;
                    try {
                        // Only the first loaded result is handed to the chart factory, whatever
                        // the number of results in the template.
                        LraResult.TLra_Result[] ResultArray = new LraResult.TLra_Result[1];
                        ResultArray[0] = ResultManager.GetResult(0);
                        RemoveAllOpendGraphs();
                        // Reopened here after the version-check instance was freed. It stays open
                        // for the whole graph loop.
                        TemplateFile = new MyIniFiles.TMyMemIniFile(TemplateFileName, false);
                        try {
                            // recall last applied template for less questions
                            m_LastAppliedTemplateObject.LoadFromIni(TemplateFile);
                            // A global switch that affects every chart created in the loop. It is
                            // set back to false (not to its old value) in the finally.
                            Lra_Functions.Units.Lra_Functions.UseAutoGranularityWhenLoadingFromDefFile = TemplateFile.ReadBool("TemplateOptions", "AutoGranu", true);
                            AutoHtml = TemplateFile.ReadBool("TemplateOptions", "AutoHtml", false);
                            AutoLaunchHtml = TemplateFile.ReadBool("TemplateOptions", "OpenHtml", true);
                            HtmlName = TemplateFile.ReadString("TemplateOptions", "AutoHtmlName", "");
                            AutoAnalyze = TemplateFile.ReadBool("TemplateOptions", "AutoAnalyze", false);
                            AutoSave = TemplateFile.ReadBool("TemplateOptions", "AutoSave", false);
                            AutoClose = TemplateFile.ReadBool("TemplateOptions", "AutoClose", false);
                            AutoSaveName = TemplateFile.ReadString("TemplateOptions", "AutoSaveName", "");
                            // Collects the titles of graphs that could not be built. Before this
                            // line the list is null, so early returns above show no message in the
                            // finally.
                            EmptyTabSheetList = new String[0];

                            int NumResults = TemplateFile.ReadInteger("Workspace", "NumResults", 0);
                            IsSLAResults = TemplateFile.ReadBool("SLAResults", "IsSLAResults", false);
                            SLAResultIndex = TemplateFile.ReadInteger("SLAResults", "SLAResultsIndex", -1);
                            SLA_Results_Created = false;

                            // Graph files follow "Result<i>_Graph<j>" naming inside the template
                            // folder. A result with NumGraphs 0 contributes nothing.
                            for (int i = 0; i < NumResults; i++) {
                                int GraphNum = TemplateFile.ReadInteger("Result" + SysUtils.IntToStr(i), "NumGraphs", 0);
                                for (int j = 0; j < GraphNum; j++) {
                                    // Pumps messages so a click on the wait dialog's cancel button
                                    // is seen before each graph is built.
                                    Forms.Application.ProcessMessages();
                                    if (UIGeneralClasses.Units.UIGeneralClasses.GWaitCancelled) {
                                        // Cancelling leaves whatever tabs were already created.
                                        // AutoAnalyze and the save steps are skipped, but the
                                        // outer finally still runs.
                                        return;
                                    }
                                    // The comparison uses the graph index j, not the result index
                                    // i, so the SLA view is requested at that slot of every result
                                    // that has one. A failure is only recorded, and reported after
                                    // the loop.
                                    if (IsSLAResults && m_SummaryReport != null && SLAResultIndex >= 0 && j == SLAResultIndex) {
                                         try {
                                             m_SummaryReport.GetSLARulesView(SysUtils.EmptyStr);
                                             SLA_Results_Created = true;
                                         }
                                         catch (Exception) {
                                             SLA_Results_Created = false;
                                         }
                                    }

                                    // For i=0, j=2 this is "<dir>\Foo\Result0_Graph2" plus
                                    // GRAPH_EXTENSION. The .cfg name below holds the chart
                                    // settings passed to LoadChartFiles.
                                    String FileToLoad = DirectoryName + FileName + Path.DirectorySeparatorChar + "Result" + SysUtils.IntToStr(
                                            i) + "_Graph" + SysUtils.IntToStr(j) + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                                    String InterDTV2FileName = DirectoryName + FileName + Path.DirectorySeparatorChar + "Result" + 
                                        SysUtils.IntToStr(i) + "_Graph" + SysUtils.IntToStr(j) + ".cfg";
                                    System.String GraphTemplateName = "";
                                    ChartView = null;
                                    System.String InterDTV1FileName = "";

                                    System.String key_event = "";
                                    System.String main_graph = "";

                                    System.Boolean SmartCorrBool = false;
                                    MyIniFiles.TMyMemIniFile GraphFile;

                                    try {
                                        // First attempt: the graph definition stored in the
                                        // template folder. SmartCorrBool is read only here, so it
                                        // stays false when this file is absent.
                                        if (SysUtils.FileExists(FileToLoad)) {
                                            GraphFile = new MyIniFiles.TMyMemIniFile(FileToLoad, false);
                                            try {
                                                SmartCorrBool = GraphFile.ReadBool("SmartCorrData", "SmartCorrBool", false);
                                                key_event = GraphFile.ReadString("BasicInfo", "EventType", "");
                                                main_graph = GraphFile.ReadString("BasicInfo", "EventName", "");
                                            } finally {
                                                GraphFile.Free();
                                            }
                                            // A graph tied to an event with no data in the results
                                            // is skipped instead of built empty. An empty
                                            // EventType always proceeds to creation.
                                            if ((key_event != "") && (!ResultManager.CheckIfDataExistForEventEx(key_event, main_graph))) {
                                                ChartView = null;
                                            } else {
                                                ChartView = m_ChartViewFactory.CreateChartView(FileToLoad, ResultArray, true);
                                            }
                                        }
                                    } catch (Exception) {
                                        ChartView = null;
                                    }
                                    // Fallback: the saved file's TemplateName points to a shared
                                    // definition in the dat directory. If the saved file is
                                    // missing, GraphTemplateName stays empty and the lookup uses
                                    // just the dat path plus the extension.
                                    if (ChartView == null) {
                                        if (SysUtils.FileExists(FileToLoad)) {
                                            GraphFile = new MyIniFiles.TMyMemIniFile(FileToLoad, false);
                                            try {
                                                InterDTV1FileName = GraphFile.ReadString("BasicInfo", "Title", "");
                                                GraphTemplateName = GraphFile.ReadString("BasicInfo", "TemplateName", "");
                                            } finally {
                                                GraphFile.Free();
                                            }
                                        }
                                        // Overwrites the Title read just above. The name reported
                                        // for a failed graph is therefore the dat file's Title
                                        // when that file exists, and otherwise the template name.
                                        InterDTV1FileName = GraphTemplateName;
                                        FileToLoad = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() +
                                                GraphTemplateName + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                                        if (SysUtils.FileExists(FileToLoad)) {
                                            GraphFile = new MyIniFiles.TMyMemIniFile(FileToLoad, false);
                                            try {
                                                InterDTV1FileName = GraphFile.ReadString("BasicInfo", "Title", GraphTemplateName);
                                                key_event = GraphFile.ReadString("BasicInfo", "EventType", "");
                                                main_graph = GraphFile.ReadString("BasicInfo", "EventName", "");

                                            } finally {
                                                GraphFile.Free();
                                            }
                                            try {
                                                // Same event-data rule as the first attempt, applied
                                                // to the dat definition. Exceptions again just leave
                                                // the chart uncreated.
                                                if ((key_event != "") && (!ResultManager.CheckIfDataExistForEventEx(key_event, main_graph))) {
                                                    ChartView = null;
                                                } else {
                                                    ChartView = m_ChartViewFactory.CreateChartView(FileToLoad, ResultArray, true);
                                                }
                                            } catch (Exception) {
                                                ChartView = null;
                                            }
                                        }
                                    }
                                    if (ChartView == null) {
                                        // Failed graphs with no usable name are skipped silently
                                        // and do not appear in the final message.
                                        if (InterDTV1FileName != "") {
                                            Array.Resize(ref EmptyTabSheetList, (EmptyTabSheetList == null ? 0 : EmptyTabSheetList.Length) + 1);
                                            EmptyTabSheetList[EmptyTabSheetList.Length - 1] = InterDTV1FileName;
                                        }
                                        continue;
                                    }

                                    System.Boolean Visible;
                                    System.Boolean ActivePage;
                                    // FileToLoad now names whichever file produced the chart,
                                    // saved or dat, so the tab flags come from that file.
                                    GraphFile = new MyIniFiles.TMyMemIniFile(FileToLoad, false);
                                    try {
                                        Visible = GraphFile.ReadBool("TabSheet", "Visible", true);
                                        ActivePage = GraphFile.ReadBool("TabSheet", "ActivePage", false);

                                    } finally {
                                        GraphFile.Free();
                                    }

                                    DockContentWrapper.TDockContentWrapper tabSheetDockContentWrapper = InserTab(ChartView, Visible,
                                        false,null,true);
                                    // When several graphs are flagged ActivePage, the last one
                                    // loaded becomes the page selected later.
                                    if (ActivePage == true) {
                                        NewPage = tabSheetDockContentWrapper;
                                    }

                                    // Errors while applying chart settings are swallowed, so one
                                    // faulty graph does not stop the rest of the template from
                                    // loading.
                                    try {
                                        ((LraChart.TLra_ChartTemplate) ChartView.GetChartDocument()).ChartFileName = InterDTV2FileName;
                                        // load the chart settings
                                        if (ChartView.HasMainChart()) {
                                            (tabSheetDockContentWrapper.Tag as LraChartForm.TLra_ChartForm).Visible = false;
                                            (tabSheetDockContentWrapper.Tag as LraChartForm.TLra_ChartForm).LoadChartFiles(FileToLoad, InterDTV2FileName, false);
                                            // The form is hidden during LoadChartFiles. Graphic
                                            // elements are cleared only for a plain template
                                            // apply, not after an external call or a
                                            // summary-to-full switch.
                                            if (!bIsAfterExtCall) {
                                                (tabSheetDockContentWrapper.Tag as LraChartForm.TLra_ChartForm).ClearGraphicElements();
                                            }

                                            // LoadingSessionIsInProgress is true only while the
                                            // form is shown again, and the finally resets it even
                                            // if showing fails.
                                            try {
                                                (tabSheetDockContentWrapper.Tag as LraChartForm.TLra_ChartForm).LoadingSessionIsInProgress = true;
                                                (tabSheetDockContentWrapper.Tag as LraChartForm.TLra_ChartForm).Visible = true;
                                            } finally {
                                                (tabSheetDockContentWrapper.Tag as LraChartForm.TLra_ChartForm).LoadingSessionIsInProgress = false;
                                            }
                                        }
                                        // Restores smart-correlation state from the saved graph
                                        // file. bRefreshCorrMat marks the correlation matrix for
                                        // recalculation.
                                        ChartView.GetDocument().GetChartDataObject().SmartCorrBool = SmartCorrBool;
                                        ChartView.GetDocument().GetChartDataObject().bRefreshCorrMat = true;
                                    } catch (Exception) {
                                    }
                                }
                            }
                        } finally {
                            // Frees the template file on every path, including cancellation inside
                            // the loop.
                            TemplateFile.Free();
                        }
                    } finally {
                        // Runs even on cancel, so the global granularity switch, the workspace
                        // flag and the cursor never stay in loading state.
                        Lra_Functions.Units.Lra_Functions.UseAutoGranularityWhenLoadingFromDefFile = false;
                        m_OpenWorkSpace_IsInProgress = PrevOpenWorkSpaceInProgress;
                        Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
                    }
                    if (AutoAnalyze) {
                        // Runs before the cancellation check, so analysis still happens if the
                        // user cancelled during the last step of the loop.
                        AnalyzeProblematicTransactions();
                    }
                    
                    if (UIGeneralClasses.Units.UIGeneralClasses.GWaitCancelled) {
                        return;
                    }

                    // A summary form in the first tab takes precedence over any ActivePage flag.
                    // This assumes AllGraphs has at least one entry.
                    if (IsSummaryForm(AllGraphs[0].Tag)){//check in all cases if summary is the first form
                      NewPage = AllGraphs[0];
                    }
                    // GraphsPagesChange is called explicitly so the selection side effects run for
                    // the page chosen here.
                    if (NewPage != null) {
                        ActiveGraph = NewPage;
                        GraphsPagesChange(this);
                    }
                    // avoid ask_for_save in the first change of the view...
                    for (int i = 0; i < NodeViewList.Count; i++) {
                        (NodeViewList.get_Items(i) as LRView.TLra_ChartView).ClearDocument();
                     }
                    // A pending summary refresh uses the temporary summary file and clears its
                    // flag. Otherwise the summary is reapplied from the template only when the
                    // caller asked for it.
                    if (m_bRefreshSummaryFromTemplate) {
                        // used 'GetResult(0)' and not 'ResultArray[0]' since m_SummaryReport belongs to first result
                        if (m_SummaryReport != null) {
                            m_SummaryReport.ApplyTemplate(ResultManager.GetResult(0), GetTempSummaryFileName());
                        }
                        m_bRefreshSummaryFromTemplate = false;
                    } else {
                        // if user chose to apply/re-apply on summary
                        if (m_SummaryReport != null & bApplyOnSummary) {
                            m_SummaryReport.ApplyTemplate(ResultManager.GetResult(0), inTemplateFileName);
                        }
                    }

                    RefreshAfterLoadTemplate();

                    Forms.Application.ProcessMessages();

                    // Covers both the SLA view throwing and the stored index never being reached
                    // in the loop.
                    if (!SLA_Results_Created & IsSLAResults) {
                        Array.Resize(ref EmptyTabSheetList, (EmptyTabSheetList == null ? 0 : EmptyTabSheetList.Length) + 1);
                        EmptyTabSheetList[EmptyTabSheetList.Length - 1] = LraConstants.Units.LraConstants.SLA_RESULTS_DEFAULT_TITLE;
                    }

                    // Builds a numbered list, e.g. "1. CPU\n2. Hits\n", between the header and the
                    // possible-reason text. It is shown only in the finally.
                    if ((EmptyTabSheetList==null?0:EmptyTabSheetList.Length) > 0) {
                        msg = LraConstants.Units.LraConstants.GRAPHS_NOT_CREATED + "\n";
                        for (int i = 0; i <= (EmptyTabSheetList==null?0:EmptyTabSheetList.Length) - 1; i++) {
                            msg = msg + SysUtils.IntToStr(i + 1) + ". " + EmptyTabSheetList[i] + "\n";
                        }
                        msg = msg + "\n" + LraConstants.Units.LraConstants.POSSIBLE_REASON + ":\n" + LraConstants.Units.LraConstants.NO_DATA_AS_DEFINED;
                    }
                    GenerateTemplateReports(TemplateFileName);
                    Boolean bSessionSaved = false;
                    Boolean bHtmlCreated = false;
                    // The save is attempted after the reports so the saved workspace holds the
                    // rebuilt graphs.
                    if (AutoSave) {
                        try {
                            Refresh();
                            Forms.Application.ProcessMessages();

                            // Old-mode connections save through the connection when the workspace
                            // is unsaved, and otherwise save in place. Either way success is
                            // assumed without checking a return value.
                            if (IsConnectedToTDOldMode()) {
                                if (m_bWSNotSaved) HandleTDSaveSession();
                                else SaveWorkspace(); 
                                bSessionSaved = true;
                            } else {
                                // RESULT_DIR in AutoSaveName is replaced by the parent folder of
                                // the first result. For ResultName "C:\Res\Run1", the tail "\Run1"
                                // (5 chars) is cut from 11, giving "C:\Res". A name with no
                                // backslash is used whole.
                                if (!String.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(AutoSaveName, LraConstants.Units.LraConstants.RESULT_DIR))) {
                                    System.String FolderName = m_ResultManager.GetResult(0).ResultName;
                                    System.String FolderLastPart = Workarounds.Units.Workarounds.AnsiStrRScan(FolderName, '\\');
                                    if (FolderName == null) FolderName = "";
                                    FolderName = FolderName.Substring(0, FolderName.Length - (FolderLastPart == null ? 0 : FolderLastPart.Length));
                                    AutoSaveName = SysUtils.StringReplace(AutoSaveName, LraConstants.Units.LraConstants.RESULT_DIR, FolderName, TReplaceFlags.rfReplaceAll);
                                }
                                if (SaveAsWorkSpace("Save As", true, AutoSaveName)) {
                                    bSessionSaved = true;
                                }
                            }
                        } catch (Exception) {
                        }
                        // Any exception or false return ends here. The wait dialog is closed so
                        // the warning is visible, then reopened afterwards, because later steps
                        // and the finally expect it open.
                        if (bSessionSaved == false) {
                            UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                            Repaint();
                            // The counter of modal dialogs is raised around every MessageDlg in
                            // this method and lowered in a finally, so it stays balanced even if
                            // the dialog throws.
                            Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal+1;
                            try {
                                Dialogs.MessageDlg(LraConstants.Units.LraConstants.FAILED_SAVING_SESSION, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);
                            } finally {
                                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal-1;
                            }
                            UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.ATTEMPTING_TO_APPLY_TEMPLATE, "", "");
                        }
                    }

                    if (AutoHtml) {
                        try {
                            Refresh();
                            Forms.Application.ProcessMessages();
                            // Same RESULT_DIR substitution as for AutoSaveName, applied to the
                            // HTML path.
                            if (!String.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(HtmlName, LraConstants.Units.LraConstants.RESULT_DIR))) {
                                System.String FolderName = m_ResultManager.GetResult(0).ResultName;
                                System.String FolderLastPart = Workarounds.Units.Workarounds.AnsiStrRScan(FolderName, '\\');
                                if (FolderName == null) FolderName = "";
                                FolderName = FolderName.Substring(0, FolderName.Length - (FolderLastPart == null ? 0 : FolderLastPart.Length));
                                HtmlName = SysUtils.StringReplace(HtmlName, LraConstants.Units.LraConstants.RESULT_DIR, FolderName, TReplaceFlags.rfReplaceAll);
                            }
                            if (CreateHtmlReport(HtmlName, true, false, AutoLaunchHtml)) {
                                bHtmlCreated = true;
                            }
                        } catch (Exception) {
                        }
                        // On failure the folder part of HtmlName is taken, for "C:\Out\r.html"
                        // that is "C:\Out". If CreatePath succeeds the plain failure is shown,
                        // otherwise the message adds the no-write-permission text and the folder.
                        // An empty HtmlName gives no message.
                        if (bHtmlCreated == false && !String.IsNullOrEmpty(HtmlName)) {
                            FileName = HtmlName;
                            System.String HtmlLastPart = Workarounds.Units.Workarounds.AnsiStrRScan(FileName, '\\');
                            DirectoryName = FileName.Substring(0, FileName.Length - (HtmlLastPart == null ? 0 : HtmlLastPart.Length));
                            UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                            Repaint();
                            Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal+1;
                            try {
                                if (Lra_Functions.Units.Lra_Functions.CreatePath(DirectoryName)) {
                                    Dialogs.MessageDlg(LraConstants.Units.LraConstants.FAILED_CREATING_HTML, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);
                                } else {
                                    Dialogs.MessageDlg(LraConstants.Units.LraConstants.FAILED_CREATING_HTML + "\n\n" + LraConstants.Units.LraConstants.NO_WRITE_PERMISSION + ": " +
                                        DirectoryName, TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);
                                }
                            } finally {
                                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal-1;
                            }
                            UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.ATTEMPTING_TO_APPLY_TEMPLATE, "", "");
                        }
                    }
                    SetHelpContextForGraphsTreeView();
                    Refresh();
                    Forms.Application.ProcessMessages();
                } finally {
                    UpdateByMode(5);
                    // Refreshes the summary views when the active page is a summary, whether the
                    // load finished, failed early or was cancelled.
                    if (IsSummaryForm(ActiveGraph.Tag)) {
                        UpdateViews(ActiveGraph.Tag as LRView.TLra_TabView);
                    }
                    UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();

                    // The missing-graphs list is not shown in auto-close runs, nor when
                    // WillGetFullDataSoon reports that full data is coming.
                    if ((EmptyTabSheetList==null?0:EmptyTabSheetList.Length) > 0 && AutoClose == false) {
                        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal+1;
                        try {
                            if (!WillGetFullDataSoon()) Dialogs.MessageDlg(msg, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
                        } finally {
                            Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal-1;
                        }
                    }
                    // Closes the application only when HandleCurrentWorkSpace returns true.
                    // m_bCloseApp is set first so ExitExecute knows the close is intentional.
                    if (AutoClose && HandleCurrentWorkSpace()) {
                        m_bCloseApp = true;
                        ExitExecute(null);
                    }
                }
            }
        }
        /// <summary>
        /// Given "C:\T\Foo\Foo.tem", FileName is "Foo" and ParentDir is "C:\T". It makes sure both
        /// "C:\T" and "C:\T\Foo" exist, the same &lt;dir&gt;\&lt;name&gt;\ layout LoadTemplate
        /// looks inside. An empty or null name does nothing.
        /// </summary>
        public void SaveTemplate(System.String aFileName) {
            if (!String.IsNullOrEmpty(aFileName)) {
                System.String FileName = Path.GetFileNameWithoutExtension(aFileName);
                System.String ParentDir = Path.GetDirectoryName(Path.GetDirectoryName(aFileName));
                System.String FileDir = null;
                try {
                    // Each level is created separately. Any failure in either step is reported
                    // with the target folder and the exception text, and nothing is written.
                    if (!FileCtrl.DirectoryExists(ParentDir)) {
                        Borland.Delphi.Units.System.MkDir(ParentDir);
                    }
                    FileDir = Path.Combine(ParentDir, FileName);
                    if (!FileCtrl.DirectoryExists(FileDir)) {
                        Borland.Delphi.Units.System.MkDir(FileDir);
                    }
                } catch (Exception E) {
                    // Delphi-style %s placeholders, filled in order by SysUtils.Format from Args.
                    // FileDir is still null when ParentDir creation fails.
                    String aMessage = "Failed to create directory \"%s\": %s";
                    Object[] Args = { FileDir, E.Message };
                    Dialogs.MessageDlg(SysUtils.Format(aMessage, Args), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
                    return;
                }
                // The ini path comes from the options dialog helper for the template folder and
                // name. The last-applied template object is written first, then the template data.
                MyIniFiles.TMyMemIniFile TemplateFile = new MyIniFiles.TMyMemIniFile(TemplatesOptionsDlg.TTemplateOptionsDlg.GetTemplateIniFileName(Path.Combine(ParentDir, FileName), FileName), false);
                try {
                    m_LastAppliedTemplateObject.SaveToIni(TemplateFile);
                    SaveDataToNewTemplateIni(TemplateFile);
                } finally {
                    TemplateFile.Free();
                }
            }
        }
    }
}
