using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DockContentWrapper;
using DockContentWrapperCollection;
using GraphsTreeViewForm;
using LRView;

namespace MainUnit
{
	/// <summary>
	/// The members of TMainForm that its other files call: construction of the dock panel and of
	/// the docked views, the graph list, session loading of charts, flows and SLA results, and
	/// closing.
	/// </summary>
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		/// <summary>Test types the open dialog lists (m_SupportedTestTypes).</summary>
		public static class TtestType
		{
			public const int ttLoadRUNTest = 0;
			public const int ttHPSilkRUNTest = 1;
			public const int ttUserRUNTest = 2;
			public const int ttJMRUNTest = 3;
			public const int ttGenTabRUNTest = 4;
		}

		/// <summary>m_MutexMode values: 0 = no collate wait (TMainForm.CreatNewWorkSpace's "m_MutexMode != 0" test).</summary>
		public static class TLra_MutexMode
		{
			public const int TD_NO_MUTEX = 0;
		}

		internal ComponentsTreeView.TBreakdownTreeControl m_BreakdownTree;

		public TMainForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			: base(AOwner, Dummy, p2)
		{
		}

		/// <summary>
		/// Every graph window of the workspace (the summary included), in the order of the graphs
		/// tree; a window already freed (DestroyTab) is gone even while its node is still there.
		/// </summary>
		[Browsable(false)]
		public TDockContentWrapperCollection AllGraphs
		{
			get
			{
				m_AllGraphs.Clear();
				if (GraphsTreeView != null)
				{
					for (int I = 0; I < GraphsTreeView.Items.Count; I++)
					{
						TDockContentWrapper DCW = GraphsTreeView.Items[I].Data as TDockContentWrapper;
						if (DCW != null && !DCW.IsDisposed && !m_AllGraphs.Contains(DCW))
							m_AllGraphs.Add(DCW);
					}
				}
				return m_AllGraphs;
			}
		}

		public TDockContentWrapper GetActiveGraph()
		{
			return m_ActiveGraph;
		}

		public void SetActiveGraph(TDockContentWrapper Value)
		{
			m_ActiveGraph = Value;
			if (Value != null && Value.DockPanel != null)
				Value.Activate();
		}

		/// <summary>The dock panel fills the form; the dock-content host keeps its panes.</summary>
		internal void InitDockPanel()
		{
			ImpDockPanelOnForm1 = new Borland.Wrapper.DockPanelWrapperLib.TImpDockPanelOnForm(this);
			ImpDockPanelOnForm1.Align = TAlign.alClient;
			m_MainDockPanel = ImpDockPanelOnForm1.GetDockPanel();
			TMainDockTheme Theme = new TMainDockTheme();
			m_MainDockPanel.Theme = Theme;
			m_MainDockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
			// A document tab picked by the user becomes the active graph, as the graphs pages did. The dock panel's
			// ActiveDocumentChanged is not taken: while a new tab is shown it reports the document active before it.
			Theme.TabPicked += (s, e) =>
			{
				TDockContentWrapper DCW = s as TDockContentWrapper;
				if (DCW != null && DCW != m_ActiveGraph && DCW.Tag is TLra_TabView)
				{
					m_ActiveGraph = DCW;
					GraphsPagesChange(this);
				}
			};
			m_DockContentImages = global::DockContentImages.TDockContentImagesForm.CreateInstance(m_MainDockPanel);
		}

		internal void InitGraphsTreeView()
		{
			GraphsTreeViewForm = new TGraphsTreeViewForm(this);
			GraphsTreeView = GraphsTreeViewForm.GraphsTreeView;
			GraphsTreeView.PopupMenu = MainPopupMenu;
			lblDeleteGraphGraphsTree = GraphsTreeViewForm.btnDeleteGraph;
			lblRenameGraphGraphsTree = GraphsTreeViewForm.btnRenameGraph;
			lblDuplicateGraphGraphsTree = GraphsTreeViewForm.btnDuplicateGraph;
			btnMoveGraphUpGraphsTree = GraphsTreeViewForm.btnMoveGraphUp;
			btnMoveGraphDownGraphsTree = GraphsTreeViewForm.btnMoveGraphDown;
			lblDeleteGraphGraphsTree.Action = ActionDeleteGraph;
			lblRenameGraphGraphsTree.OnClick = RnameGraphTreeItem;
			btnMoveGraphUpGraphsTree.OnClick = btnMoveGraphUpGraphsTreeClick;
			btnMoveGraphDownGraphsTree.OnClick = btnMoveGraphDownGraphsTreeClick;
			lblDuplicateGraphGraphsTree.Action = ActionDuplicateGraph;
			GraphsTreeViewForm.btnAddNewGraph.Action = ActionAddGraph;
			GraphsTreeViewForm.btnAddNewFlow.Action = ActionStartFlow;
			GraphsTreeViewForm.AddSLA1.Action = ActionStartSLA;
			GraphsTreeViewForm.miNewReport.Action = Action_NewReport;
			InitGraphsTreeView_AddOrRemoveHandlers(true);
			m_DockContentImages.dcwGraphsTreeViewForm = new StandardDCW.TStandardDCW(GraphsTreeViewForm);
			m_DockContentImages.dcwGraphsTreeViewForm.TabText = GraphsTreeViewForm.Caption;
			m_DockContentImages.dcwGraphsTreeViewForm.VCLShow(m_MainDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);
		}

		/// <summary>
		/// Binds (true) or unbinds (false) the graphs tree's events, so that a graph can be closed
		/// or copied without the tree reacting to its own changes.
		/// </summary>
		internal void InitGraphsTreeView_AddOrRemoveHandlers(bool bAdd)
		{
			HandleGraphsTreeViewChange(bAdd);
			GraphsTreeView.OnClick = bAdd ? new TNotifyEvent(GraphsTreeViewClick) : null;
			GraphsTreeView.OnKeyDown = bAdd ? new TKeyEvent(GraphsTreeViewKeyDown) : null;
			GraphsTreeView.OnMouseDown = bAdd ? new TMouseEvent(GraphsTreeViewMouseDown) : null;
			GraphsTreeView.OnMouseUp = bAdd ? new TMouseEvent(GraphsTreeViewMouseUp) : null;
			GraphsTreeView.OnEdited = bAdd ? new TTVEditedEvent(GraphsTreeViewEdited) : null;
			GraphsTreeView.OnEditing = bAdd ? new TTVEditingEvent(GraphsTreeViewbeingEdited) : null;
			GraphsTreeView.OnDragDrop = bAdd ? new TDragDropEvent(GraphsTreeViewDragDrop) : null;
			GraphsTreeView.OnDragOver = bAdd ? new TDragOverEvent(GraphsTreeViewDragOver) : null;
		}

		internal void InitBreakdownUITree()
		{
			BreakdownUITreeForm = new BreakdownUITreeForm.TBreakdownUITreeForm(this);
			BreakdownUITree = BreakdownUITreeForm.BreakdownUITree;
			BreakdownUITree.PopupMenu = BreakdownPopupMenu;
			BreakdownUITree.OnDblClick = BreakdownUITreeDblClick;
			BreakdownUITree.OnMouseMove = BreakdownUITreeMouseMove;
			BreakdownUITree.OnDeletion = BreakdownUITreeDeletion;
			m_BreakdownTree = new ComponentsTreeView.TBreakdownTreeControl(this, BreakdownUITree, BreakdownPopupMenu);
			m_DockContentImages.dcwBreakdownUITreeForm = new StandardDCW.TStandardDCW(BreakdownUITreeForm);
			m_DockContentImages.dcwBreakdownUITreeForm.TabText = BreakdownUITreeForm.Caption;
			m_DockContentImages.dcwBreakdownUITreeForm.VCLShow(m_MainDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockLeft);
		}

		internal void InitDataMembers()
		{
			m_AllGraphs = new TDockContentWrapperCollection();
			m_ActiveGraph = null;
			m_SessionName = "";
			m_SessionPath = "";
			m_LastActionCode = -1;
			m_LastTDRunId = -1;
			m_LastTDTestId = -1;
			m_LastFileMenuIndex = 0;
		}

		/// <summary>
		/// Creates the views that follow the active graph (legend first: UpdateViews binds index 0
		/// only for views with a legend), docks each one and registers it with the dock-content
		/// host.
		/// </summary>
		internal void InitViewsPages()
		{
			frmLegendView = new Legend.TLegendForm(this);
			frmAlertsView = new Alerts.TAlertsForm(this);
			frmDescView = new Desc.TDescForm(this);
			frmNotesView = new UserNotes.TNotesForm(this);
			frmGridView = new GridViewFrm.TGridViewForm(this);
			frmRawData = new RawDataFrm.TRawDataForm(this);
			frmErrorsView = new ErrorsViewForm.TErrorsViewForm(this);
			NodeViewList.Add(frmLegendView);
			NodeViewList.Add(frmAlertsView);
			NodeViewList.Add(frmDescView);
			NodeViewList.Add(frmNotesView);
			NodeViewList.Add(frmGridView);
			NodeViewList.Add(frmRawData);
			m_DockContentImages.dcwLegendView = DockView(frmLegendView, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
			m_DockContentImages.dcwAlertsView = DockView(frmAlertsView, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
			m_DockContentImages.dcwDescView = DockView(frmDescView, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
			m_DockContentImages.dcwNotesView = DockView(frmNotesView, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
			m_DockContentImages.dcwGridView = DockView(frmGridView, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
			m_DockContentImages.dcwRawData = DockView(frmRawData, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
			m_DockContentImages.dcwErrorsView = DockView(frmErrorsView, WeifenLuo.WinFormsUI.Docking.DockState.DockBottom);
		}

		internal TDockContentWrapper DockView(TForm View, WeifenLuo.WinFormsUI.Docking.DockState State)
		{
			TDockContentWrapper Result = new StandardDCW.TStandardDCW(View);
			Result.TabText = View.Caption;
			Result.VCLShow(m_MainDockPanel, State);
			return Result;
		}

		internal void InitWindowsMenu(TMenuItem mnuWindows)
		{
			m_DockContentImages.InitWindowsMenu(mnuWindows);
		}

		/// <summary>The start page opens when the options ask for it and it is not open yet.</summary>
		internal bool ShouldDisplayStartPage()
		{
			return m_GenTabData.bShowStartPageOnStartUp && (m_DockContentImages.dcwStartPage == null);
		}

		/// <summary>The start page view when it is the active graph, else null.</summary>
		internal LRStartPageView.TLra_StartPageView GetStartPageIfActive()
		{
			if (ActiveGraph != null && m_DockContentImages.dcwStartPage == ActiveGraph)
				return ActiveGraph.Tag as LRStartPageView.TLra_StartPageView;
			return null;
		}

		/// <summary>Shows a chart view read from its session graph file.</summary>
		internal void LoadChart(string FileName, TLra_TabChartView pLRView, ref TDockContentWrapper dockGraphWindow)
		{
			bool Visible;
			bool ActivePage;
			MyIniFiles.TMyMemIniFile GraphFile = new MyIniFiles.TMyMemIniFile(FileName, false);
			try
			{
				Visible = GraphFile.ReadBool("TabSheet", "Visible", true);
				ActivePage = GraphFile.ReadBool("TabSheet", "ActivePage", false);
			}
			finally
			{
				GraphFile.Free();
			}
			TDockContentWrapper TabSheet = InserTab(pLRView, Visible, false, null, true);
			if (pLRView.HasMainChart())
			{
				LraChartForm.TLra_ChartForm ChartForm = TabSheet.Tag as LraChartForm.TLra_ChartForm;
				ChartForm.LoadChartFiles(FileName, SysUtils.ChangeFileExt(FileName, ".cfg"), false);
				ChartForm.LoadUIInfos(FileName);
			}
			if (ActivePage)
				dockGraphWindow = TabSheet;
		}

		/// <summary>Shows a flow report read from its session files (FileName without extension).</summary>
		internal void LoadFlow(string FileName, ref TDockContentWrapper dockGraphWindow)
		{
			FlowDocument.TFlowDocument Document = new FlowPersistency.TFlowPersistencyHelper().DepersistDocument(FileName);
			// The page is formatted into the temp folder, as a new analysis is.
			string Prefix = Lra_Functions.Units.Lra_Functions.GetTempDir() + Lra_Functions.Units.Lra_Functions.GenerateUniqString("") + "F";
			new FlowPersistency.TFlowPersistencyHelper().PersistAndFormatDocument(Document, Prefix, FindingsHTMLFormatter.TFlowFormatType.Standard);
			FlowReportForm.TFlowReportForm FlowForm = new FindingsUIHandler.TFindingsUIHandler().GetFindingsAsTabsheet(Document, Prefix);
			dockGraphWindow = InserTab(FlowForm, true, false, null, true);
		}

		/// <summary>Shows the SLA results read from the session files (FileName without extension).</summary>
		internal void LoadSLAResults(string FileName, ref TDockContentWrapper dockGraphWindow)
		{
			SLAResultsData.TSLAResultsDocument Document = new SLAEnginePersistency.TSLAPersistencyHelper().DepersistSLAResultsDocument(FileName) as SLAResultsData.TSLAResultsDocument;
			m_SLAResultsFrm = new SLAResultsForm.TSLAResultsForm(ResultManager.FirstResultObj().SLASupervisor);
			m_SLAResultsFrm.SetDocument(Document);
			string Prefix = Lra_Functions.Units.Lra_Functions.GetTempDir() + Lra_Functions.Units.Lra_Functions.GenerateUniqString("") + "SLAResults";
			m_SLAResultsFrm.PersistAndFormatDocument(Document, Prefix);
			m_SLAResultsFrm.CurrentURL = System.IO.Path.ChangeExtension(Prefix, ".html");
			dockGraphWindow = InserTab(m_SLAResultsFrm, true, false, null, true);
		}

		/// <summary>
		/// Moves the graph of tree item FromIndex before the item ToIndex (Int32.MaxValue: after
		/// the last one) within its part of the tree.
		/// </summary>
		internal void MoveViews(int FromIndex, int ToIndex)
		{
			TTreeNode FromNode = GraphsTreeView.Items[FromIndex];
			m_MovingGraph_IsInProgress = true;
			try
			{
				if (ToIndex >= GraphsTreeView.Items.Count)
				{
					FromNode.MoveTo(FromNode.Parent, TNodeAttachMode.naAddChild);
				}
				else
				{
					TTreeNode ToNode = GraphsTreeView.Items[ToIndex];
					if (ToNode.Parent == FromNode.Parent)
						FromNode.MoveTo(ToNode, TNodeAttachMode.naInsert);
					else if (ToNode == FromNode.Parent)
						FromNode.MoveTo(ToNode, TNodeAttachMode.naAddChildFirst);
				}
				FromNode.Selected = true;
				m_bDataChanged = true;
			}
			finally
			{
				m_MovingGraph_IsInProgress = false;
			}
		}

		/// <summary>Move Graph Up: the picked graph goes before the graph above it, as a drop on that graph puts it.</summary>
		public void btnMoveGraphUpGraphsTreeClick(object Sender)
		{
			MoveViews(GraphsTreeView.Selected.AbsoluteIndex, GraphsTreeView.Selected.GetPrev().AbsoluteIndex);
		}

		/// <summary>Move Graph Down: the picked graph goes after the graph below it (before the one after that, or last).</summary>
		public void btnMoveGraphDownGraphsTreeClick(object Sender)
		{
			TTreeNode After = GraphsTreeView.Selected.GetNext().getNextSibling();
			MoveViews(GraphsTreeView.Selected.AbsoluteIndex, After == null ? Int32.MaxValue : After.AbsoluteIndex);
		}

		/// <summary>
		/// Quitting: pending full-data and collate work and the unsaved session are handled first;
		/// when the user cancels, the form stays open.
		/// </summary>
		public void FormClose(object Sender, ref TCloseAction Action)
		{
			m_LastActionCode = (int)LRTypes.TForceClosingActions.fca_QuitApp;
			if (m_ThreadRunning || !HandleCurrentWorkSpace())
			{
				Action = TCloseAction.caNone;
				return;
			}
			m_LastActionCode = -1;
			// The recent files and the last settings (window place, layout lock) are kept for the
			// next start, which reads them in FormCreate.
			SaveRecentFiles();
			SaveLastSettings();
			Action = TCloseAction.caFree;
			Borland.Vcl.Units.Forms.Application.Terminate();
		}

		/// <summary>
		/// Shows the active view's tool bar on the view panel again after it changed (Sender, the view); a tool bar freed
		/// with its view (the summary's, as the workspace is cleared) is no longer merged. UpdateViews, which calls it with
		/// no view, places the new view's bar itself.
		/// </summary>
		public void dxBarsMerge(object Sender)
		{
			if (m_ChildToolBar != null && Sender != null && Sender == (object)m_CurrentTab && (m_ChildToolBar.ComponentState & TComponentState.csDestroying) == 0)
			{
				m_ChildToolBar.Parent = ViewPanel;
				m_ChildToolBar.Visible = true;
				m_ChildToolBar.Left = 1;
			}
		}

		public void dxBarChartFormChanged(object Sender, bool ShouldCreate)
		{
			dxBarsMerge(Sender);
		}

		/// <summary>Asks the running full-data build to stop; its end handler cleans up.</summary>
		internal void CancelGettingFullDataClick()
		{
			if (m_FullDataThreadActive)
			{
				LogUtils.TLog.Log(LogUtils.TLog.Category, "Cancel getting full data");
				ResultManager.DataBaseBuilder.EndExecPart();
			}
		}

		/// <summary>Creates the summary and then the full data; a cancelled summary clears the workspace.</summary>
		internal void CreateSummaryEx()
		{
			if (CreateSummary(""))
				CreateFullData();
			else
				CheckClearWorkSpaceOnCancel();
		}

		/// <summary>The graphs tree has a session root (named after the session, if given) with its parts.</summary>
		internal void EnsureGraphTreeViewSessionRootNode(string SessionTitle)
		{
			TTreeNode Root = GraphsTreeView.Items.GetFirstNode();
			if (Root == null)
			{
				Root = GraphsTreeViewForm.AddEx(null, LraConstants.Units.LraConstants.DEF_SES_NAME);
				Root.ImageIndex = 103;
				Root.SelectedIndex = 103;
			}
			if (!string.IsNullOrEmpty(SessionTitle))
				Root.Text = SessionTitle;
			GraphsTreeViewForm.CreatePartsIfNeeded();
		}

		internal bool GraphExistsByName(string Name)
		{
			TDockContentWrapperCollection Graphs = AllGraphs;
			for (int I = 0; I < Graphs.Count; I++)
			{
				if (SysUtils.AnsiCompareText(Graphs[I].TabText, Name) == 0)
					return true;
			}
			return false;
		}

		/// <summary>The tree part a graph window belongs to.</summary>
		internal TGraphsTreeViewParts DeducePartFromDcw(TDockContentWrapper dcwGraph)
		{
			object Tag = dcwGraph.Tag;
			if (IsSLAResultsForm(Tag))
				return TGraphsTreeViewParts.SLA;
			if (IsFlowForm(Tag))
				return TGraphsTreeViewParts.FLOW;
			if (IsReportForm(Tag) || IsSummaryForm(Tag))
				return TGraphsTreeViewParts.REPORT;
			return TGraphsTreeViewParts.GRAPH;
		}

		/// <summary>Status bar: whether the session shows summary or complete data.</summary>
		internal void UpdateModeStatusBar()
		{
			if (m_ResultManager == null || m_ResultManager.GetResultCount() == 0)
				StatusBar.Panels[1].Text = "";
			else if (m_ResultManager.SummaryDataMode)
				StatusBar.Panels[1].Text = LraConstants.Units.LraConstants.SUMMARY_DATA_CONST;
			else
				StatusBar.Panels[1].Text = LraConstants.Units.LraConstants.COMPLETE_DATA_CONST;
		}

		/// <summary>The index of the analysis template of that name in the application ini, or -1.</summary>
		internal int GetTemplateIndex(MyIniFiles.TMyMemIniFile AppIni, string sTemplateName)
		{
			int NumOfTems = AppIni.ReadInteger("AvailableTemplates", "NumOfTemplates", 0);
			for (int I = 0; I < NumOfTems; I++)
			{
				if (SysUtils.AnsiCompareText(AppIni.ReadString("AvailableTemplates", "Template" + SysUtils.IntToStr(I) + "_Name", ""), sTemplateName) == 0)
					return I;
			}
			return -1;
		}

		/// <summary>Whether complete data is being built or is announced (collate from the command line).</summary>
		internal bool WillGetFullDataSoon()
		{
			return m_FullDataThreadActive || m_FullDataIsOnTheWay;
		}

		/// <summary>The graph to be dragged is the selected one while it is dragged.</summary>
		internal void SetNodeForDragging()
		{
			GraphsTreeView.Selected = m_DragTN;
		}

		/// <summary>While a background job pins the active graph, the graphs tree cannot switch graphs.</summary>
		internal void IsolateActiveTab()
		{
			GraphsTreeView.Enabled = !m_StayInActiveTab;
		}

		/// <summary>The active graph's tab, tree item and view caption show its view's current title.</summary>
		internal void UpdateCurrentGraphTitle()
		{
			if (ActiveGraph == null)
				return;
			ActiveGraph.TabText = (ActiveGraph.Tag as TLra_TabView).GetTabTitle();
			(ActiveGraph.Tag as TLra_TabView).Caption = ActiveGraph.TabText;
			for (int I = 0; I < GraphsTreeView.Items.Count; I++)
			{
				if (GraphsTreeView.Items[I].Data == ActiveGraph)
					GraphsTreeView.Items[I].Text = ActiveGraph.TabText;
			}
		}

		/// <summary>The legend window is shown for views that have a legend and hidden for the others.</summary>
		internal void CheckNeedToShowLegend(object Sender)
		{
			if (ActiveGraph == null || m_DockContentImages.dcwLegendView == null)
				return;
			if ((ActiveGraph.Tag as TLra_TabView).HasLegend())
				m_DockContentImages.dcwLegendView.Show();
			else
				m_DockContentImages.dcwLegendView.Hide();
		}

		/// <summary>
		/// While a load runs, the menus, tool bar and graphs tree take no commands (Help stays);
		/// HandleMenuEnabling turns the same items on again afterwards.
		/// </summary>
		internal void DisableMostUIElements()
		{
			mnuChart.Enabled = false;
			FileMenu.Enabled = false;
			MainTBar.Enabled = false;
			EditMenu.Enabled = false;
			GraphMenu.Enabled = false;
			Reports.Enabled = false;
			mnuTools.Enabled = false;
			mnuWindows.Enabled = false;
			btnNew.Enabled = false;
			btnOpenRes.Enabled = false;
			GraphsTreeView.ReadOnly = true;
			Templates1.Enabled = false;
		}

		/// <summary>Status bar: the test-management server the session is connected to, if any.</summary>
		internal void UpdateConnectionStatusBar()
		{
			StatusBar.Panels[0].Text = IsConnectedToTD() ? m_QcManager.UiManager.QcServerPath : "";
		}

		/// <summary>
		/// Product 2 (Tuning Module) calls a scenario a step: the main menu's captions are
		/// adapted the way the dialogs adapt theirs (ChangeScenarioToStepIfNeeded).
		/// </summary>
		internal void AdaptUiStringsToProduct()
		{
			if (Lra_Functions.Units.Lra_Functions.g_ProductCode != 2)
				return;
			for (int i = 0; i < ComponentCount; i++)
			{
				TMenuItem Item = get_Components(i) as TMenuItem;
				if (Item != null)
					Item.Caption = SysUtils.StringReplace(Item.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
			}
		}

		/// <summary>After a save each open flow report rewrites its document and shows it again.</summary>
		internal void RefreshFlowForm()
		{
			TDockContentWrapperCollection FlowForms = GetFlowForms();
			for (int i = 0; i < FlowForms.Count; i++)
			{
				(FlowForms[i].Tag as FlowReportForm.TFlowReportForm).RefreshDocument();
			}
		}

		/// <summary>The SLA rules changed: the summary evaluates the new rules, then the SLA results view shows them.</summary>
		internal void UpdateSessionAfterSLARulesUpdate()
		{
			if (m_SummaryReport != null)
				m_SummaryReport.RefreshAfterFilter();
			if (m_SLAResultsFrm != null)
				m_SLAResultsFrm.Refresh();
		}

		/// <summary>The name of the graphs-tree part the graph is deleted from (the delete prompt's second value).</summary>
		internal string GetTabNameForDeletion(TDockContentWrapper Graph)
		{
			if (IsSLAResultsForm(Graph.Tag))
				return GraphsTreeViewForm.PartToCaption(TGraphsTreeViewParts.SLA);
			if (IsFlowForm(Graph.Tag))
				return GraphsTreeViewForm.PartToCaption(TGraphsTreeViewParts.FLOW);
			if (IsReportForm(Graph.Tag))
				return GraphsTreeViewForm.PartToCaption(TGraphsTreeViewParts.REPORT);
			return GraphsTreeViewForm.PartToCaption(TGraphsTreeViewParts.GRAPH);
		}

		/// <summary>
		/// Frees the DevExpress container globals before the form goes: the cx stand-in keeps no
		/// global container state, so there is nothing left to free.
		/// </summary>
		internal void KillCxContainer()
		{
		}

		/// <summary>A template asked for automatic analysis: the transaction analysis (flow) runs on the session.</summary>
		internal void AnalyzeProblematicTransactions()
		{
			ActionStartFlowExecute(this);
		}

		/// <summary>Creates the application information object the Word report's thumbnail pass needs.</summary>
		internal void CreateTulipAppInfo()
		{
			m_spTulipAppInfo = new RCW_TulipAppInfo.InitInfoClass();
		}
	}
}
