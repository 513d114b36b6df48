/*
 * Starts the main analysis window and keeps its views in step with the loaded results. FormCreate
 * reads the general settings file and builds the result manager, session manager, temporary
 * database paths and docked layout. UpdateViews and GraphsPagesChange then keep the active graph
 * page, its menu, its toolbar and the shared node views in step. CloseFile resets the workspace.
 * btnGlobalFilterClick runs the global filter dialog and recalculates every graph in the tree.
 * These methods share m_ThreadRunning, m_CurrentTab, NodeViewList and the result manager:
 * UpdateViews sets m_CurrentTab, and the filter walk reads it to decide whether the node views
 * must follow.
 */
namespace MainUnit {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Analysis.GUI;
    using Analysis.SLA;
    using Borland.Delphi;
    using Borland.Vcl;
    using LRView;
    using MainUnitInf;
    using Forms = Borland.Vcl.Units.Forms;
    using Dialogs = Borland.Vcl.Units.Dialogs;
    using SysUtils = Borland.Vcl.Units.SysUtils;
    using Lra_Functions = Lra_Functions.Units.Lra_Functions;
    using LraConstants = LraConstants.Units.LraConstants;
    using LraSplash = LraSplash.Units.LraSplash;
    using UIGeneralClasses = UIGeneralClasses.Units.UIGeneralClasses;
    using Workarounds = Workarounds.Units.Workarounds;
    

    public partial class TMainForm : LraBaseForm.TAForm, IMainForm {
        /// <summary>
        /// The whole startup sequence runs inside one try. Any exception skips every step after it
        /// and is reported in a single startup error dialog, so a failure part-way can leave later
        /// fields such as the temp paths, the session link or m_pLogger unassigned.
        /// </summary>
        public void FormCreate(object Sender) {
            int I;
            bool AgentQC;
            try {
                // This is assigned before any other initialisation, so code reached through the
                // IMainForm global from the calls below already finds this instance.
                MainUnitInf.Units.MainUnitInf.MainFormObj = this;//for interface IMainForm
                m_LastAppliedTemplateObject = new TemplatesOptionsDlg.TTemplateListItem();
                InitDockPanel();
                InitGraphsTreeView();
                InitBreakdownUITree();
                Lra_Functions.AddPathToEnvironment();
                InitDataMembers();
                // The database delimiter is aligned with the locale list separator. If that fails,
                // the user only gets a warning and startup goes on.
                if (!Lra_Functions.SetJetDefaultDelimiter(Lra_Functions.GetJetFormat(SysUtils.ListSeparator))) {
                    Lra_Functions.MyMessageBox(LraConstants.MSG_ERR_CANNOT_SYNC_JET_DELIMITER_WITH_LISTSEPARATOR, Forms.Application.Title, 16);
                }
                // When the locale uses one character for both thousands and decimal separators,
                // numbers are ambiguous, so the user is warned; startup still continues.
                if (SysUtils.ThousandSeparator == SysUtils.DecimalSeparator) {
                    Lra_Functions.MyMessageBox(SysUtils.Format(LraConstants.UNABLE_TO_FORMAT_NUMBER, new[] { (object)SysUtils.ThousandSeparator }), Forms.Application.Title, 16);
                }
                StatusBar.ProgressBar.Smooth = true;
                m_DockContentImages.dcwBreakdownUITreeForm.Hide();
                BreakdownUITree.HelpContext = (THelpContext)(int)IDH_VUG.IDH_VUG_OVERVIEW_BREAKDOWN_TREE;
                // The return value is ignored here; the call comes before every
                // GGeneralSettingsFile read below.
                Lra_Functions.CheckGGeneralSettingsFile(false);
                // An empty or missing ApplicationTitle falls back to DEFAULT_APP_TITLE. The two
                // warning boxes above ran earlier, so they showed the title that was in effect
                // before this read.
                Forms.Application.Title = Lra_Functions.GGeneralSettingsFile.ReadString("General", "ApplicationTitle", "");
                if (string.IsNullOrEmpty(Forms.Application.Title)) {
                    Forms.Application.Title = LraConstants.DEFAULT_APP_TITLE;
                }
                // With a title of X the caption becomes "&" + ABOUT_STR + " X...", where the
                // ampersand marks the menu accelerator.
                HelpAboutMenu.Caption = ("&" + LraConstants.ABOUT_STR + " " + Forms.Application.Title + "...");
                ActionTDConnectionDlg.Visible = Lra_Functions.GGeneralSettingsFile.ReadBool("General", "TDConnectDlg", true);
                mnuSiebelDBD.Visible = Lra_Functions.GGeneralSettingsFile.ReadBool("General", "EnableSBD", false);
                m_RunMSWordVisible = Lra_Functions.GGeneralSettingsFile.ReadBool("Reports", "RunMSWordVisible", false);
                m_RunMSWordDsplyAlrts = Lra_Functions.GGeneralSettingsFile.ReadBool("Reports", "RunMSWordDsplyAlrts", false);
                // The stored integer is cast straight to TColor, so this one value colours both
                // the graphs tree and the breakdown tree.
                m_WindowsColor = Lra_Functions.GGeneralSettingsFile.ReadInteger("Display", "WindowsColor", -16777211);
                GraphsTreeView.Color = (TColor)m_WindowsColor;
                BreakdownUITree.Color = (TColor)m_WindowsColor;
                Lra_Functions.g_BaseMonitorsGran = Lra_Functions.GGeneralSettingsFile.ReadInteger("General", "MonBaseGran", -1);
                Lra_Functions.g_InstallMode = Lra_Functions.GGeneralSettingsFile.ReadInteger("General", "InstallMode", 0);
                mnuMSWordRep.Visible = Lra_Functions.GGeneralSettingsFile.ReadBool("General", "EnableWordReport", false);
                // g_ProductCode is reset to 1 and becomes 2 only when g_ProductRegName equals the
                // exact string compared below. AdaptUiStringsToProduct runs after this decision.
                Lra_Functions.g_ProductCode = 1;
                AgentQC = Lra_Functions.g_ProductRegName == "Tuning Module";
                if (AgentQC) {
                    Lra_Functions.g_ProductCode = 2;
                }
                AdaptUiStringsToProduct();
                Lra_Functions.bEnableSmartAnalysis = true;
                m_AppSettinsFileName = LraConfigUtils.TConstUtil.Get_Ini_FileName(LraConfigUtils.TConstUtil.Default);
                m_TDSettinsFileName = LraConfigUtils.TConstUtil.Get_TDSettinsFileName(LraConfigUtils.TConstUtil.Default);
                // Both help paths are the application path with the help file name appended
                // directly, with no separator added here.
                m_CHMFileName = (Lra_Functions.GetApplicationPath() + LraConstants.APP_ANALYSIS_CHM);
                m_TeeChartCHMFileName = (Lra_Functions.GetApplicationPath() + LraConstants.TEE_CHART_CHM);
                // This needs m_TDSettinsFileName, which is computed just above, so the two lines
                // must stay in this order.
                m_QcManager = new Analysis.Caesium.UI.QcConnectivityUiManager(Lra_Functions.GetQcConnectionDialogHelpFilePath(), m_TDSettinsFileName);
                ActionUploadReportToTestLab.Enabled = false;
                SwitchToHTMLHelp();
                Lra_Functions.bEnableCrystalReports = Lra_Functions.GGeneralSettingsFile.ReadBool("General", "EnableCR", false);
                Caption = Forms.Application.Title;
                // MainReports is created only when EnableCR is true; otherwise this method does
                // not assign it.
                if (Lra_Functions.bEnableCrystalReports) {
                    MainReports = new LraCrystalReport.CReports();
                }
                Forms.Application.OnIdle = ApplicationIdleHandler;
                m_bDataChanged = false;
                ChartChanged = false;
                m_bWSNotSaved = false;
                // The result manager gets its connection callbacks before LoadPrevSettings runs.
                // Its DataBaseConfigInfo, DataCollectionInfo and SLASettings are assigned only
                // afterwards, so they take whatever LoadPrevSettings left in the matching fields.
                m_ResultManager = new LraResult.TLra_ResultMgr(false);
                m_ResultManager.OnConnectionOpened = DoConnectionOpen;
                m_ResultManager.OnConnectionClosed = DoConnectionClose;
                m_SessionMgr = new SessionMgr.TLra_SessionMgr();
                // The session manager is published as the global GSessionMgr at once, but it is
                // linked to the result manager only later, after the temp paths are set.
                global::SessionMgr.Units.SessionMgr.GSessionMgr = m_SessionMgr;
                LoadPrevSettings();
                m_ResultManager.DataBaseConfigInfo = m_DataBaseInfo;
                m_ResultManager.DataCollectionInfo = m_DataCollectionInfo;
                m_ResultManager.SLASettings = m_SLASettings;
                m_RecentFiles = new TStringList();
                TabViewList = new TList();
                NodeViewList = new TList();
                m_ChartViewFactory = new LraChartViewFactory.TLra_ChartViewFactory();
                m_SummaryReport = null;
                m_SummaryTag = null;
                m_SLAResultsFrm = null;
                I = 0;
                do {
                    RcFileArr[I] = null;
                    I++;
                }
                while (I != 4);
                // Pages, persist strings, icons and the windows menu are set up before LoadLayout
                // reads layout.xml from the data directory.
                InitViewsPages();
                m_DockContentImages.InitPersistStrings();
                m_DockContentImages.InitIcons();
                InitWindowsMenu(mnuWindows);
                m_DockContentImages.LoadLayout((Lra_Functions.GetDatDirectoryPath() + "layout.xml"));
                UpdateModeStatusBar();
                // The form is shown before the splash screen is inserted as a component of the
                // form and repainted on top of it.
                Show();
                if (LraSplash.SplashScreen != null) {
                    InsertComponent(LraSplash.SplashScreen);
                    LraSplash.SplashScreen.Repaint();
                }
                LoadRecentFiles();
                // The last session directory comes from the first recent file. Idx is the entry's
                // length minus the length of the string AnsiStrRScan returns, and the first Idx
                // characters are kept. For a 15-character entry with an 8-character result, Idx is
                // 7. A null result counts as length 0, so the whole entry is kept.
                if (m_RecentFiles.Count > 0) {
                    string DriveStr = m_RecentFiles.get_Strings(0);
                    string FileName = Workarounds.AnsiStrRScan(DriveStr, '\\');
                    int Idx = (DriveStr == null ? 0 : DriveStr.Length) - (FileName == null ? 0 : FileName.Length);
                    if (DriveStr == null) {
                        DriveStr = string.Empty;
                    }
                    if (!(Idx > DriveStr.Length)) {
                        DriveStr = DriveStr.Substring(0, Idx);
                    } else {
                        DriveStr = DriveStr.PadRight(Idx);
                    }
                    sLastOpendSesDirectory = DriveStr;
                } else {
                    sLastOpendSesDirectory = "";
                }
                // A version value of 0 or 2 sets the default result directory to "res" under the
                // temp directory. Any other value leaves it empty.
                siDummy = Lra_Functions.GetWindowsVersion();
                if ((siDummy == 0) || (siDummy == 2)) {
                    sLastOpendResDirectory = (Lra_Functions.GetTempDir() + "res");
                } else {
                    sLastOpendResDirectory = "";
                }
                // One unique base name under the temp directory gives both temp databases. For
                // base T, TempPath is T + "ATWS.mdb" and TempFDPath is T + "FD" + ".mdb".
                // m_TempDBlocation must be built before m_TempFDlocation is overwritten with the
                // "FD" suffix.
                m_TempFDlocation = (Lra_Functions.GetTempDir() + Lra_Functions.GenerateUniqString(sLastOpendSesDirectory));
                m_TempDBlocation = (m_TempFDlocation + "ATWS.mdb");
                m_TempFDlocation = (m_TempFDlocation + "FD");
                m_ResultManager.TempPath = m_TempDBlocation;
                m_ResultManager.TempFDPath = (m_TempFDlocation + ".mdb");
                // The session manager is linked to the result manager only after the temp paths
                // are set.
                m_SessionMgr.ResultMgr = m_ResultManager;
                // The splash may now close on its own. With more than one command-line parameter,
                // it is closed at once.
                if (LraSplash.SplashScreen != null) {
                    LraSplash.SplashScreen.CanAutoClose = true;
                    if (Borland.Delphi.Units.System.ParamCount() > 1) {
                        LraSplash.SplashScreen.Close();
                    }
                }
                m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
                // The start page button follows the saved setting, and the page itself opens only
                // when ShouldDisplayStartPage agrees.
                ShowStartPageBtn(m_GenTabData.bShowStartPageOnStartUp);
                if (ShouldDisplayStartPage()) {
                    ShowStartPage();
                }
            } catch (Exception E) {
                Dialogs.MessageDlg(("Startup error:\r" + E.Message), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
            }
        }

        public void ExitExecute(object Sender) {
            Close();
        }

        /// <summary>
        /// CurrentView is dereferenced without a null check. The previous view's toolbar is parked
        /// first, then the new view's menu and toolbar are attached, and finally the node views are
        /// saved and bound to the new document.
        /// </summary>
        public void UpdateViews(TLra_TabView CurrentView) {
            HandleSwitcedForm();
            // At this point m_CurrentTab still refers to the previous view. The old toolbar goes
            // back to that view, or to m_SummaryReport when no tab was recorded, and is hidden.
            if (m_ChildToolBar != null) {
                if (m_CurrentTab != null) {
                    m_ChildToolBar.Parent = m_CurrentTab;
                } else {
                    m_ChildToolBar.Parent = m_SummaryReport;
                }
                m_ChildToolBar.Visible = false;
            }
            Menu.Merge(CurrentView.GetMenu());
            // The chart menu stays disabled while m_ThreadRunning is set, for example during the
            // global filter walk.
            mnuChart.Enabled = !m_ThreadRunning;
            UpdateViewsdxBar(CurrentView);
            int I;
            int Cnt;
            TToolBar ChildToolBar = CurrentView.GetToolBar();
            // A view without a toolbar clears both m_CurrentTab and m_ChildToolBar. The global
            // filter walk then treats no view as current.
            if (ChildToolBar != null) {
                m_ChildToolBar = ChildToolBar;
                m_ChildToolBar.Parent = ViewPanel;
                m_ChildToolBar.Visible = true;
                m_ChildToolBar.Left = 1;
                m_CurrentTab = CurrentView;
            } else {
                m_CurrentTab = null;
                m_ChildToolBar = null;
            }
            {
                // Each node view is saved in its own try. A failure is logged with its index and
                // the loop moves on to the next view.
                int stop = NodeViewList.Count - 1;
                for (I = 0; I <= stop; I++) {
                    try {
                        (NodeViewList.get_Items(I) as TLra_ChartView).Save();
                    } catch (Exception E) {
                        LogUtils.TLog.Log(LogUtils.TLog.Category, ("TMainForm.UpdateViews: Cannot save Lra_ChartView (Index = " + SysUtils.IntToStr(I) + ") : " + E.Message));
                    }
                }
                {
                    int stop1 = NodeViewList.Count - 1;
                    // Index 0 gets the new document only when the view has a legend, and is
                    // cleared otherwise; every other index always gets it. With three node views
                    // and no legend, view 0 is cleared and views 1 and 2 get the document.
                    for (Cnt = 0; Cnt <= stop1; Cnt++) {
                        try {
                            if ((Cnt != 0) || (CurrentView.HasLegend())) {
                                (NodeViewList.get_Items(Cnt) as TLra_ChartView).SetDocument(CurrentView.GetDocument());
                            } else {
                                (NodeViewList.get_Items(Cnt) as TLra_ChartView).ClearDocument();
                            }
                        } catch (Exception E) {
                            LogUtils.TLog.Log(LogUtils.TLog.Category, ("TMainForm.UpdateViews: Cannot set/clear document (Index = " + SysUtils.IntToStr(Cnt) + "): " + E.Message));
                        }
                    }
                    // Check if we have at least one SAP data
                    try {
                        // Both null checks guard the lookup. Any exception from it is only logged,
                        // so the legend check below still runs.
                        if ((m_ResultManager != null) && (m_DockContentImages.dcwAlertsView != null)) {
                            // Try to locate records that are associated with SAP transaction (in All data)
                            if (m_ResultManager.CheckIfDataExistForEventEx("Sap Transaction", "")) {
                                m_DockContentImages.dcwAlertsView.Show();
                            } else {
                                m_DockContentImages.dcwAlertsView.Hide();
                            }
                        }
                    } catch (Exception E) {
                        LogUtils.TLog.Log(LogUtils.TLog.Category, ("TMainForm.UpdateViews: Sap Transaction: " + E.Message));
                    }
                    // For Legend dialog
                    CheckNeedToShowLegend(null);
                }
            }
        }

        public void UpdateViewsdxBar(TLra_TabView CurrentView) {
            // The bar merge is reset for every view. Only chart forms also subscribe
            // dxBarChartFormChanged to their OndxBarChanged event.
            dxBarsMerge(null);
            if (CurrentView is LraChartForm.TLra_ChartForm) {
                (CurrentView as LraChartForm.TLra_ChartForm).OndxBarChanged += dxBarChartFormChanged;
            }
        }

        public void GraphsPagesChange(object Sender) {
            // The views are updated from the new page's tag first. After that, the tree selection
            // is moved to match the page.
            UpdateViews(ActiveGraph.Tag as TLra_TabView);
            int I;
            DockContentWrapper.TDockContentWrapper AActiveGraph = ActiveGraph;
            {
                int stop = GraphsTreeView.Items.Count - 1;
                for (I = 0; I <= stop; I++) {
                    DockContentWrapper.TDockContentWrapper Node = GraphsTreeView.Items[I].Data as DockContentWrapper.TDockContentWrapper;
                    // Only the first node whose Data is the active wrapper is selected, and the
                    // selection is wrapped between HandleGraphsTreeViewChange(false) and
                    // HandleGraphsTreeViewChange(true).
                    if (object.Equals( Node,AActiveGraph)) {
                        HandleGraphsTreeViewChange(false);
                        GraphsTreeView.Selected = GraphsTreeView.Items[I];
                        HandleGraphsTreeViewChange(true);
                        break;
                    }
                }
            }
            SetHelpContextForGraphsTreeView();
            tabChanged(Sender);
            HandleBreakdownWindow(true);
            // A tab chart view that has an OnResize handler gets it invoked directly with a null
            // sender after the page switch.
            if ((ActiveGraph.Tag is TLra_TabChartView) && ((ActiveGraph.Tag as TLra_TabChartView) as TForm).OnResize != null) {
                ((ActiveGraph.Tag as TLra_TabChartView) as TForm).OnResize(null);
            }
        }

        public void CloseFile(object Sender) {
            // m_LastActionCode is cleared even when the close is refused below.
            m_LastActionCode = 0;
            // Nothing is closed while a calculation runs or when HandleCurrentWorkSpace returns
            // false.
            if ((!m_ThreadRunning) && (HandleCurrentWorkSpace())) {
                // The workspace is cleared only if results exist. The flags, temp database,
                // summary references, full data files, session name, path and run/test ids are
                // reset either way.
                if (ResultManager.GetResultCount() > 0) {
                    ClearCurrentWorkSpace(false);
                }
                m_bDataChanged = false;
                m_bWSNotSaved = false;
                ChartChanged = false;
                if (SysUtils.FileExists(m_TempDBlocation)) {
                    Lra_Functions.LRASafeDeleteFile(m_TempDBlocation);
                }
                m_SummaryReport = null;
                m_SummaryTag = null;
                RemoveFullDataFiles();
                m_SessionName = "";
                m_SessionPath = "";
                m_LastTDRunId = -1;
                m_LastTDTestId = -1;
                if (ShouldDisplayStartPage()) {
                    ShowStartPage();
                }
            }
        }

        public void mnuOpen(object Sender) {
            ShowOpenDialog();
        }

        public void FormActivate(object Sender) {
            // Without an active graph or any graphs the menu is left alone. A summary page merges
            // m_SummaryReport's menu, and any other page merges its own view's menu.
            if ((ActiveGraph != null) && (AllGraphs.Count > 0)) {
                Menu.Merge((!IsSummaryForm(ActiveGraph.Tag)) ? (ActiveGraph.Tag as TLra_TabView).GetMenu() : m_SummaryReport.GetMenu());
            }
        }

        public void btnReportGenClick(object Sender) {
            CreateHtmlReport("", true, false, true);
        }

        public void btnGlobalFilterClick(object Sender) {
            // With no loaded results only an information box appears, and no dialog is built.
            if (ResultManager.GetResultCount() == 0) {
                Forms.Application.MessageBox(LraConstants.EMPTY_WORKSPACE_MESSAGE, Forms.Application.Title, 64);
            } else {
                // This is set before the dialog opens, so even a cancelled dialog marks the data
                // as changed.
                m_bDataChanged = true;
                // The outer try catches only EGlobalFilterException and shows its message. Other
                // exceptions pass on after the inner finally has run.
                try {
                    LogUtils.TLog.Log(LogUtils.TLog.Category,"Creating Global Filter form...");
                    GlobalFilterForm.TGlobalFilterFrm GlobalFilterFrm = new GlobalFilterForm.TGlobalFilterFrm(this);
                    try {
                        LogUtils.TLog.Log(LogUtils.TLog.Category," Global Filter initialization...");
                        GlobalFilterFrm.InitData(ResultManager);
                        LogUtils.TLog.Log(LogUtils.TLog.Category," Global Filter initialyzed");
                        // The modal-dialog counter is raised just before ShowModal and lowered
                        // again in the finally block.
                        Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                        LogUtils.TLog.Log(LogUtils.TLog.Category," Show Global Filter dialog");
                        if (GlobalFilterFrm.ShowModal() == Borland.Vcl.Units.Controls.mrOk) {
                            // This setting only picks the log text here. It is read again for each
                            // chart below to decide whether defaults are restored before
                            // filtering.
                            if (!Lra_Functions.CheckGGeneralSettingsFile(false).ReadBool("GlobalFilter", "ResetGraphsPriorFiltering", false)) {
                                LogUtils.TLog.Log(LogUtils.TLog.Category,"*** OK button was pressed (new mode)");
                            } else {
                                LogUtils.TLog.Log(LogUtils.TLog.Category,"*** OK button was pressed");
                            }
                            // m_ThreadRunning stays true for the whole walk. UpdateViews and
                            // CloseFile read it, and HandleMenuEnabling updates the menus from it.
                            UIGeneralClasses.ShowWaitDialog(LraConstants.ATTEMPTING_GLOBAL_FILTER, "", "");
                            m_ThreadRunning = true;
                            HandleMenuEnabling();
                            
                            ResultManager.FirstResultObj().SetDefaultData();
                            Repaint();
                            // The walk starts at the first child of the first root and follows
                            // GetNext, which goes depth-first and carries on into later roots.
                            // Every branch must advance GraphsNode, or the loop never ends.
                            TTreeNode FirstGraphsNode = GraphsTreeView.Items.GetFirstNode();
                            if (FirstGraphsNode != null) {
                                LogUtils.TLog.Log(LogUtils.TLog.Category," Starting calculation...");
                                TTreeNode GraphsNode = FirstGraphsNode.getFirstChild();
                                while (!ReferenceEquals(GraphsNode, null)) {
                                    var dockContentWrapper = GraphsNode.Data as DockContentWrapper.TDockContentWrapper;

                                    // Nodes that carry no wrapper are skipped.
                                    if(dockContentWrapper == null)
                                        GraphsNode = GraphsNode.GetNext();
                                    else
                                    {
                                        DockContentWrapper.TDockContentWrapper GraphsNodeGraphObj = dockContentWrapper;
                                        LogUtils.TLog.Log(LogUtils.TLog.Category, " > Starting calculate : " + GraphsNode.Text);
                                        TLra_TabView GraphsNodeTag = GraphsNodeGraphObj.Tag as TLra_TabView;

                                        // Summary, flow, SLA and report pages are matched by type
                                        // before the generic chart path. For a summary page, the
                                        // filter is applied to its document and then the summary
                                        // report is refreshed.
                                        if (IsSummaryForm(GraphsNodeGraphObj.Tag))
                                        {
                                            GraphsNode = GraphsNode.GetNext();
                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing Summary page...");
                                            GraphsNodeTag.GetDocument().ApplyGlobalFilter();
                                            m_SummaryReport.RefreshAfterFilter();
                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing Summary page done");
                                        }
                                        else if (IsFlowForm(GraphsNodeGraphObj.Tag))
                                        {
                                            // Flow pages are not recalculated.
                                            GraphsNode = GraphsNode.GetNext();
                                        }
                                        else if (IsSLAResultsForm(GraphsNodeGraphObj.Tag))
                                        {
                                            GraphsNode = GraphsNode.GetNext();
                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing SLA...");
                                            // SLA pages are refreshed through m_SLAResultsFrm, not
                                            // through the node's own tag.
                                            m_SLAResultsFrm.Refresh();
                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing SLA done");
                                        }
                                        else if (IsReportForm(GraphsNodeGraphObj.Tag))
                                        {
                                            // Report pages are not recalculated.
                                            GraphsNode = GraphsNode.GetNext();
                                        }
                                        else
                                        {
                                            LraChartData.TLra_ChartData ChartDataObject = GraphsNodeTag.GetDocument().GetChartDataObject();

                                            // Views without a chart data object are skipped.
                                            if (ReferenceEquals(ChartDataObject, null))
                                            {
                                                GraphsNode = GraphsNode.GetNext();
                                            }
                                            else
                                            {

                                                // When the setting is on, filters and grouping are
                                                // reset before the new filter is applied.
                                                // Single-chart data with a breakdown tree uses
                                                // SetGraphDefaultGroupByAndClearFilter(true), and
                                                // every other case uses SetGraphDefaults(true).
                                                if (Lra_Functions.CheckGGeneralSettingsFile(false).ReadBool("GlobalFilter",
                                                                                                                   "ResetGraphsPriorFiltering", false))
                                                {
                                                    if (ChartDataObject.BreakdownTree)
                                                    {
                                                        if (ChartDataObject is LraChartData.TLra_SingleChartData)
                                                        {
                                                            (ChartDataObject as LraChartData.TLra_SingleChartData)
                                                                .SetGraphDefaultGroupByAndClearFilter(true);
                                                        }
                                                        else
                                                        {
                                                            ChartDataObject.SetGraphDefaults(true);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ChartDataObject.SetGraphDefaults(true);
                                                    }
                                                }
                                                // DataChanged, read right after the filter is
                                                // applied, decides whether the chart and its view
                                                // need a refresh at all.
                                                ChartDataObject.ApplyGlobalFilter();
                                                if (!ChartDataObject.DataChanged)
                                                {
                                                    GraphsNode = GraphsNode.GetNext();
                                                    LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing \"" + ChartDataObject.ChartTitle + "\" skipped.");
                                                }
                                                else
                                                {
                                                    LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing chart...");
                                                    ChartDataObject.Refresh();
                                                    LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing chart done");
                                                    // If the view refresh fails, a chart form shows its
                                                    // no-data graph instead; for other views the
                                                    // exception is swallowed.
                                                    try
                                                    {
                                                        LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing TabView...");
                                                        GraphsNodeTag.Refresh();
                                                        LogUtils.TLog.Log(LogUtils.TLog.Category, " Refreshing TabView done");
                                                    }
                                                    catch (Exception)
                                                    {
                                                        if (GraphsNodeTag is LraChartForm.TLra_ChartForm)
                                                        {
                                                            (GraphsNodeTag as LraChartForm.TLra_ChartForm).DisplayNoDataGraph();
                                                        }
                                                    }

                                                    if (GraphsNodeTag is LraChartForm.TLra_ChartForm)
                                                    {
                                                        LogUtils.TLog.Log(LogUtils.TLog.Category, " Adding to action list...");
                                                        (GraphsNodeTag as LraChartForm.TLra_ChartForm).AddToActionList(12);
                                                        LogUtils.TLog.Log(LogUtils.TLog.Category, " Adding to action list done");
                                                    }

                                                    // Node views follow only the currently shown tab:
                                                    // with no data every node view's document is
                                                    // cleared, otherwise RefreshNodeViews reloads them.
                                                    // When the current view had no toolbar, m_CurrentTab
                                                    // is null and this step never matches.
                                                    if (object.Equals(m_CurrentTab,GraphsNodeTag))
                                                    {
                                                        if (ChartDataObject.NoData)
                                                        {
                                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " No Data! thus cleaning documents...");
                                                            {
                                                                int stop = NodeViewList.Count - 1;

                                                                for (int i = 0; i <= stop; i++)
                                                                    (NodeViewList.get_Items(i) as TLra_ChartView).ClearDocument();
                                                            }
                                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " Documents were cleared");
                                                        }
                                                        else
                                                        {
                                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " We have Data, thus refreshing nodes...");
                                                            RefreshNodeViews();
                                                            LogUtils.TLog.Log(LogUtils.TLog.Category, " Nodes were refreshed");
                                                        }
                                                    }
                                                    // GraphsNode still points at the processed node
                                                    // here, because it advances only on the next line.
                                                    LogUtils.TLog.Log(LogUtils.TLog.Category, " > Calculation finished : " + GraphsNode.Text);
                                                    GraphsNode = GraphsNode.GetNext();
                                                }

                                            }
                                        }
                                    }
                                    
                                        
                                }
                            }
                        }
                    } finally {
                        // This runs whether the dialog was accepted, cancelled or threw. It clears
                        // m_ThreadRunning, restores the menus, frees the dialog, closes the wait
                        // dialog and lowers the modal counter to balance the earlier increment.
                        LogUtils.TLog.Log(LogUtils.TLog.Category," All useful work done successfully, clearing work objects and other...");
                        m_ThreadRunning = false;
                        HandleMenuEnabling();
                        GlobalFilterFrm.Free();
                        UpdateByMode(3);
                        HandleBreakdownWindow(true);
                        UIGeneralClasses.CloseWaitDialog();
                        Lra_Functions.NumOfOpenDialogsThroughShowModal--;
                        LogUtils.TLog.Log(LogUtils.TLog.Category,"*** Global filtering finished");
                    }
                } catch (GlobalFilterForm.EGlobalFilterException E) {
                    Forms.Application.MessageBox(E.Message, Forms.Application.Title, 64);
                }
            }
        }

        /// <summary>
        /// This value is cast to THelpContext in FormCreate to set the breakdown tree's help
        /// context.
        /// </summary>
        private enum IDH_VUG : int {
            IDH_VUG_OVERVIEW_BREAKDOWN_TREE = 576,
        }
    }
}
