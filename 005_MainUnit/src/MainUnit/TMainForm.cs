/*
 * Declares part of the main analysis window: its designer component references, a group of action
 * and menu handlers, and the state fields those handlers share. The handlers for SLA
 * configuration, SLA rules and flow analysis first check how many results the result manager
 * holds. Only a workspace with exactly one result goes further; zero or several results get an
 * information message box. The SLA and flow paths raise a shared count of open modal dialogs and
 * lower it again in a finally block, so the count stays balanced when the work throws. SLA edits
 * are written back onto the single result, and the result manager and session are then updated.
 */
namespace MainUnit
{
	using System.Collections;
	using System.Security;
	using System.Windows.Forms;
	
	using Borland.Vcl;
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl.Units;
	using Borland.Wrapper.DockPanelWrapperLib;
	using Analysis.Caesium;
	using Analysis.Caesium.UI;
	using Analysis.Logger;
	using GeneralClasses.Units;
	using Lra_Functions.Units;
	using LraConstants.Units;
	using LraProgress.Units;
	using RG_AnalysisInterfaces.Units;

	[Borland.Delphi.TUnitNameAttribute("MainUnit")]
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		#region Designer support code

		// Component references
		public Borland.Vcl.TMainMenu MainFormMenu;
		public Borland.Vcl.TMenuItem FileMenu;
		public Borland.Vcl.TMenuItem mnuFileExit;
		public Borland.Vcl.TMenuItem N1;
		public Borland.Vcl.TImageList TBarImageList;
		public Borland.Vcl.TMenuItem mnuChart;
		public Borland.Vcl.TMenuItem N2;
		public Borland.Vcl.TPanel BottomPanel;
		public Borland.Vcl.TToolBar MainTBar;
		public Borland.Vcl.TToolButton btnNew;
		public Borland.Vcl.TToolButton btnOpenRes;
		public Borland.Vcl.TPanel ViewPanel;
		public Borland.Vcl.TToolButton btnSave;
		public Borland.Vcl.TToolButton ToolButton2;
		public Borland.Vcl.TMenuItem N3;
		public Borland.Vcl.TMenuItem mnuGlobalFilter;
		public Borland.Vcl.TMenuItem N4;
		public Borland.Vcl.TMenuItem HelpMenu;
		public Borland.Vcl.TMenuItem HelpAboutMenu;
		public Borland.Vcl.TPopupMenu MainPopupMenu;
		public Borland.Vcl.TMenuItem mnuAddGraph;
		public Borland.Vcl.TMenuItem mnuDeleteGraph;
		public Borland.Vcl.TActionList MainActionList;
		public Borland.Vcl.TAction ActionAddGraph;
		public Borland.Vcl.TAction ActionDeleteGraph;
		public Borland.Vcl.TToolButton btnHTMLRep;
		public Borland.Vcl.TAction ActionReportGen;
		public Borland.Vcl.TAction ActionGlobalFilter;
		public Borland.Vcl.TToolButton ToolButton4;
		public Borland.Vcl.TMenuItem EditMenu;
		public Borland.Vcl.TMenuItem Copy1;
		public Borland.Vcl.TMenuItem CopyGraph;
		public Borland.Vcl.TMenuItem CopyGraphData;
		public Borland.Vcl.TMenuItem CopyRawData;
		public Borland.Vcl.TMenuItem CopyNotes;
		public Borland.Vcl.TMenuItem New1;
		public Borland.Vcl.TMenuItem Open1;
		public Borland.Vcl.TMenuItem GraphMenu;
		public Borland.Vcl.TMenuItem AddGraph2;
		public Borland.Vcl.TMenuItem DeleteGraph2;
		public Borland.Vcl.TMenuItem mnuFileClose;
		public Borland.Vcl.TMenuItem Save1;
		public Borland.Vcl.TMenuItem SaveAs;
		public Borland.Vcl.TMenuItem N7;
		public Borland.Vcl.TMenuItem CrossWithResult1;
		public Borland.Vcl.TMenuItem mnuPrint;
		public Borland.Vcl.TToolButton btnGlobFilter;
		public Borland.Vcl.TToolButton btnPrint;
		public Borland.Vcl.TToolButton ToolButton5;
		public Borland.Vcl.TToolButton btnFlowSeparator;
		public Borland.Vcl.TAction ActionOpenFile0;
		public Borland.Vcl.TAction ActionOpenFile1;
		public Borland.Vcl.TAction ActionOpenFile2;
		public Borland.Vcl.TAction ActionOpenFile3;
		public Borland.Vcl.TMenuItem RenameGraph;
		public Borland.Vcl.TMenuItem N8;
		public Borland.Vcl.TToolButton btnUndoAction;
		public Borland.Vcl.TToolButton btnRedoAction;
		public Borland.Vcl.TToolButton btnUndoRedoSeparator;
		public Borland.Vcl.TMenuItem mnuTools;
		public Borland.Vcl.TMenuItem mnuQualityCenter;
		public Borland.Vcl.TMenuItem Reports;
		public Borland.Vcl.TMenuItem ActivityReports1;
		public Borland.Vcl.TMenuItem PerformanceReports1;
		public Borland.Vcl.TMenuItem ScenarioExecution1;
		public Borland.Vcl.TMenuItem FailedTransaction1;
		public Borland.Vcl.TMenuItem FailedVusers1;
		public Borland.Vcl.TMenuItem DataPoint1;
		public Borland.Vcl.TMenuItem DetailedTransaction1;
		public Borland.Vcl.TMenuItem TransactionPerformanceSummary1;
		public Borland.Vcl.TMenuItem TransactionPerformancebyVuser1;
		public Borland.Vcl.TMenuItem CreateHTMLReport1;
		public Borland.Vcl.TMenuItem mnuUndoAction;
		public Borland.Vcl.TMenuItem mnuRedoAction;
		public Borland.Vcl.TMenuItem mnuRename;
		public Borland.Vcl.TMenuItem ContentsAndIndex;
		public Borland.Vcl.TMenuItem N5;
		public Borland.Vcl.TMenuItem TechnicalSupportOnline1;
		public Borland.Vcl.TMenuItem N9;
		public Borland.Vcl.TMenuItem SolnoRexontheWeb1;
		public Borland.Vcl.TMenuItem ToolsOptions;
		public Borland.Vcl.TPopupMenu BreakdownPopupMenu;
		public Borland.Vcl.TMenuItem menuBreak;
		public Borland.Vcl.TMenuItem N10;
		public Borland.Vcl.TMenuItem menuShowOnlySelected;
		public Borland.Vcl.TMenuItem N11;
		public Borland.Vcl.TMenuItem menuWebPagesBreakdownFor;
		public Borland.Vcl.TMenuItem N12;
		public Borland.Vcl.TMenuItem Templates1;
		public Borland.Vcl.TMenuItem mnuFullDataImport;
		public Borland.Vcl.TMenuItem mnuFileDelete;
		public Borland.Vcl.TMenuItem mnuBreakdownCopyToClip;
		public Borland.Vcl.TMenuItem N13;
		public Borland.Vcl.TMenuItem mnuOpenBreakdownInBrowser;
		public Borland.Vcl.TMenuItem CopyBreakdownItemPath;
		public Borland.Vcl.TAction CopyToClipBoardItemPath;
		public Borland.Vcl.TAction ViewPageInBroweser;
		public Borland.Vcl.TMenuItem mnuSesUnfo;
		public Borland.Vcl.TToolButton btnRunTimeSettings;
		public Borland.Vcl.TAction actViewRTS;
		public Borland.Vcl.TMenuItem N16;
		public Borland.Vcl.TMenuItem Viewpageinbrowser1;
		public Borland.Vcl.TMenuItem ViewRunTimeSettings1;
		public Borland.Vcl.TMenuItem ImportExternalData1;
		public Borland.Vcl.TMenuItem mnuMSWordRep;
		public Borland.Vcl.TMenuItem mnuImportExtData;
		public Borland.Vcl.TMenuItem mnuImpMonSett;
		public Borland.Vcl.TMenuItem mnuExpMonSett;
		public Borland.Vcl.TMenuItem CrystalReports1;
		public Borland.Vcl.TMenuItem EjbOptionsMenuItem;
		public Borland.Vcl.TMenuItem EJBSourcePath1;
		public Borland.Vcl.TMenuItem mnuSiebelDBD;
		public Borland.Vcl.TAction ActionDuplicateGraph;
		public Borland.Vcl.TTimer GraphsTreeDragTimer;
		public Borland.Vcl.TMenuItem pmnuDuplicateGraph;
		public Borland.Vcl.TMenuItem N6;
		public Borland.Vcl.TMenuItem mnuDuplicateGraph;
		public Borland.Vcl.TAction ActionTDConnectionDlg;
		public Borland.Vcl.TMenuItem mnuSAPDiagAalertscfg;
		public Borland.Vcl.TMenuItem CopyGraphOnly;
		public TDStBar.TTDStatusBar StatusBar;
		public Borland.Vcl.TMenuItem mnuWindows;
		public Borland.Vcl.TMenuItem mnuDummy;
		public Borland.Vcl.TMenuItem N14;
		public Borland.Vcl.TMenuItem mnuRestoreDefaultLayout;
		public Borland.Vcl.TMenuItem mnuLayoutLocked;
		public Borland.Vcl.TMenuItem mnuRestoreClassicLayout;
		public Borland.Vcl.TToolButton btnStartFlow;
		public Borland.Vcl.TToolButton ToolButton7;
		/// <summary>
		/// Runs ActionStartFlowExecute, which switches the window into flow mode while the flow
		/// client analyses the single loaded result.
		/// </summary>
		public Borland.Vcl.TAction ActionStartFlow;
		/// <summary>
		/// Runs ActionStartSLAExecute, which opens the summary report's SLA rules view after the
		/// same result-count checks as the flow action.
		/// </summary>
		public Borland.Vcl.TAction ActionStartSLA;
		public Borland.Vcl.TAction ActionUploadReportToTestLab;
		public Borland.Vcl.TAction ActionShowProperties;
		public Borland.Vcl.TMenuItem N15;
		public Borland.Vcl.TMenuItem mnuShowProperties;
		public Borland.Vcl.TPopupMenu SummaryModePopupMenu;
		public Borland.Vcl.TMenuItem GenerateCompleteData1;
		public Borland.Vcl.TPopupMenu GettingFullDataPopupMenu;
		public Borland.Vcl.TMenuItem mnuCancelGettingFullData;
		/// <summary>
		/// Runs ActionConfigSLAExecute, which edits the SLA rules of the only loaded result in a
		/// modal dialog.
		/// </summary>
		public Borland.Vcl.TAction ActionConfigSLA;
		public Borland.Vcl.TMenuItem ConfigureSLARules;
		public Borland.Vcl.TToolButton btnCrossWithResult;
		public Borland.Vcl.TMenuItem AddNewGraph1;
		public Borland.Vcl.TMenuItem AddNewFlow1;
		public Borland.Vcl.TMenuItem AddSLA1;
		public Borland.Vcl.TMenuItem AnalyzeTransaction1;
		public Borland.Vcl.TMenuItem SLAResults1;
		public Borland.Vcl.TMenuItem N17;
		public Borland.Vcl.TMenuItem mnuReportTestLabSeparatorLine;
		public Borland.Vcl.TMenuItem mnuUploadReportToTestLab;
		public Borland.Vcl.TToolButton btnShowStartPage;
		public Borland.Vcl.TToolButton ToolButton1;
		/// <summary>
		/// Runs ActionShowStartPageExecute, which calls ShowStartPage only while the dock content
		/// form holds no start page.
		/// </summary>
		public Borland.Vcl.TAction ActionShowStartPage;
		/// <summary>
		/// The main window's web copy command; its handler forwards to the summary report's own
		/// Action_WebCopy.
		/// </summary>
		public Borland.Vcl.TAction Action_WebCopy;
		public Borland.Vcl.TMenuItem mnuWebCopy;
		public Borland.Vcl.TMenuItem mnuHelpApiReference;
		public Borland.Vcl.TMenuItem mnuHelpTroubleshooting;
		public Borland.Vcl.TToolButton btnConfigureSLA;
		public Borland.Vcl.TMenuItem miBestPractices;
		public Borland.Vcl.TMenuItem mnuNewReport;
		public Borland.Vcl.TMenuItem mnuReportTemplates;
		public Borland.Vcl.TAction Action_NewReport;
		public Borland.Vcl.TAction Action_ReportTemplates;
		public Borland.Vcl.TMenuItem pmnuAddNewReport;

		#endregion

		#region Methods

		/// <summary>
		/// The summary report's action is executed only when a summary exists and that action is
		/// both visible and enabled. With no summary, or a disabled summary action, the main
		/// window's command does nothing.
		/// </summary>
		public void Action_WebCopyExecute(object Sender)
		{
			if (m_SummaryReport != null)
			{
				Borland.Vcl.TAction action = m_SummaryReport.Action_WebCopy;

				if (action.Visible && action.Enabled)
					action.Execute();
			}
		}

		/// <summary>
		/// dcwStartPage being non-null means a start page is already held, so the call is skipped
		/// rather than showing another one.
		/// </summary>
		public void ActionShowStartPageExecute(object Sender)
		{
			if (m_DockContentImages.dcwStartPage == null)
			{
				ShowStartPage();
			}
		}

		public void ActionConfigSLAExecute(object Sender)
		{
			// GetResultCount is asked twice. With 0 results the empty-workspace message is shown,
			// and with 2 or more the cross-result message is shown. Only a count of exactly 1
			// reaches the dialog below.
			if (ResultManager.GetResultCount() == 0)
				Borland.Vcl.Units.Forms.Application.MessageBox(global::LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE,
					 Borland.Vcl.Units.Forms.Application.Title, 
					 Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
			else if (ResultManager.GetResultCount() > 1)
				Borland.Vcl.Units.Forms.Application.MessageBox(SLAConstants.Units.SLAConstants.SLA_CROSS_RESULT_NOT_SUPPORTED_MESSAGE,
					 Borland.Vcl.Units.Forms.Application.Title, 
					 Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
			else
			{
				// With exactly one result loaded, the first result is that result.
				LraResult.TLra_Result aResult = ResultManager.FirstResultObj();
				
				// if currently empty SLA config string then create an empty rules file
				if (string.IsNullOrEmpty(aResult.SLAConfigString))
				{
					aResult.SLAConfigString = aResult.CreateEmptyRulesFile();
				}

				ArrayList txList;

				// The transaction list comes from the supervisor's data provider only when both
				// the supervisor and the provider exist. Otherwise the dialog receives a null
				// TxList.
				if ((aResult.SLASupervisor != null)
					&&  (aResult.SLASupervisor.GetDataProvider() != null))
				{
					txList = aResult.SLASupervisor.GetDataProvider().GetTxList();
				}
				else
				{
					txList = null;
				}
			
				SLARulesConfig.TSLARulesConfigDlg dlg = new SLARulesConfig.TSLARulesConfigDlg();

				try
				{
					dlg.SLAConfigString = aResult.SLAConfigString;
					dlg.ShowWelcomePage = m_SLASettings.ShowWelcomePage;
					dlg.TxList = txList;
					// The count is raised just before the modal Invoke and lowered in the finally
					// block. An exception from the dialog therefore cannot leave the count too
					// high.
					++global::Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal;
					dlg.Invoke();
					// Changes are applied only when the dialog reports that its definitions
					// changed. When nothing changed, an empty rules string created above stays on
					// the result, but m_bDataChanged is left as it was.
					if (dlg.DefinitionsChanged)
					{
						m_bDataChanged = true;
						m_SLASettings.ShowWelcomePage = dlg.ShowWelcomePage;
						// The edited string is stored on the result before UpdateSLAConfiguration
						// and UpdateSessionAfterSLARulesUpdate run, so both run after the result
						// already holds the new rules.
						aResult.SLAConfigString = dlg.SLAConfigString;
						ResultManager.UpdateSLAConfiguration();
						UpdateSessionAfterSLARulesUpdate();
					}
				}
				finally
				{
					--global::Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal;
					// The dialog is freed in the finally block, whether the user changed anything
					// or not.
					dlg.Free();
				}
			}
		}

		/// <summary>
		/// Delegates to CancelGettingFullDataClick, which does the actual cancelling.
		/// </summary>
		public void mnuCancelGettingFullDataClick(object Sender)
		{
			CancelGettingFullDataClick();
		}

		/// <summary>
		/// Uses the same checks as ActionConfigSLAExecute: 0 results or more than 1 result gives a
		/// message. With one result, the summary's SLA rules view is requested with a null
		/// argument, and nothing happens if no summary report exists.
		/// </summary>
		public void ActionStartSLAExecute(object Sender)
		{
			if (ResultManager.GetResultCount() == 0)
				Borland.Vcl.Units.Forms.Application.MessageBox(global::LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE,
															   Borland.Vcl.Units.Forms.Application.Title, 
															   Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
			else if (ResultManager.GetResultCount() > 1)
				Borland.Vcl.Units.Forms.Application.MessageBox(SLAConstants.Units.SLAConstants.SLA_CROSS_RESULT_NOT_SUPPORTED_MESSAGE,
															   Borland.Vcl.Units.Forms.Application.Title, 
															   Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
			else
				if (m_SummaryReport != null)
					m_SummaryReport.GetSLARulesView(null);			
		}

		/// <summary>
		/// The window handle is converted to an int for the upload dialog, together with the
		/// directory of the last opened session.
		/// </summary>
		public void ActionUploadReportToTestLabExecute(object Sender)
		{
			m_QcManager.UiManager.ShowUploadReportDialog((int)Borland.Vcl.THandleHelper.op_Implicit(this.Handle), m_LastOpendSesDirectory);
		}

		public void ActionStartFlowExecute(object Sender)
		{
			// Uses the same guards as the SLA actions, but with the flow-specific message when
			// more than one result is loaded.
			if (ResultManager.GetResultCount() == 0)
				Borland.Vcl.Units.Forms.Application.MessageBox(global::LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE,
															   Borland.Vcl.Units.Forms.Application.Title,
															   Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
			else if (ResultManager.GetResultCount() > 1)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(FlowConstants.Units.FlowConstants.FLOW_CROSS_RESULT_NOT_SUPPORTED_MESSAGE,
															   Borland.Vcl.Units.Forms.Application.Title,
															   Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
			}
			else
			{
				FlowClient.TFlowClient flowClient = new FlowClient.TFlowClient();
				// Progress from the flow client is routed to the summary's handler while the
				// analysis runs.
				flowClient.ProgressUpdated += new global::LraProgress.ProgressUpdatedEventHandler(m_SummaryReport.HandleFlowClientProgressUpdated);
				// The count is raised before the try block and lowered in its finally block, so it
				// is balanced whether or not the analysis throws.
				++global::Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal;
				try
				{
					// The window stays in flow mode only while AnalyzeAsync runs. The finally
					// block switches back to single-tab mode on both the normal path and the
					// exception path.
					UpdateByMode((int)LRTypes.eOperationMode.FLOW_MODE);

					flowClient.AnalyzeAsync();
				}				
				finally
				{
					// FreeAndNil takes its argument by reference as an object. The summary's
					// progress form is therefore copied into a local, freed and cleared there, and
					// the cleared local is cast back into the field, leaving the field null.
					object obj_0 = m_SummaryReport.m_FlowProgressForm;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj_0);
					m_SummaryReport.m_FlowProgressForm = obj_0 as LRASimpleProgressForm.TSimpleProgressForm;
					--global::Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal;
					UpdateByMode((int)LRTypes.eOperationMode.SINGLE_TAB_MODE);
				}

				// The report tab is inserted after the finally block and only when the flow client
				// produced a report form. If AnalyzeAsync throws, this step is not reached.
				if (flowClient.FlowReportForm != null)
				{
					InserTab(flowClient.FlowReportForm, true, true, null, true);	
				}
			}			
		}

		public void mnuRestoreClassicLayoutClick(object Sender)
		{
			// The layout path is built by plain concatenation, so the value from
			// GetDatDirectoryPath is expected to end with a directory separator.
			m_DockContentImages.LoadLayout(global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "classiclayout.xml");
		}

		#endregion

		#region Fields

		/// <summary>
		/// The graph wrapper currently in focus; it starts as null.
		/// </summary>
		internal DockContentWrapper.TDockContentWrapper m_ActiveGraph = null;
		internal DockContentWrapperCollection.TDockContentWrapperCollection m_AllGraphs;
		public Borland.Vcl.TList m_NodeViewList;
		internal LRView.TLra_ChartView frmAlertsView;
		internal LRView.TLra_ChartView frmDescView;
		internal LRView.TLra_ChartView frmNotesView;
		internal Legend.TLegendForm frmLegendView;
		internal GridViewFrm.TGridViewForm frmGridView;
		internal RawDataFrm.TRawDataForm frmRawData;
		internal ErrorsViewForm.TErrorsViewForm frmErrorsView;
		internal TreeViewFix.TTreeViewFix GraphsTreeView;
		internal GraphsTreeViewForm.TGraphsTreeViewForm GraphsTreeViewForm;
		internal TreeViewFix.TTreeViewFix BreakdownUITree;
		internal BreakdownUITreeForm.TBreakdownUITreeForm BreakdownUITreeForm;
		public LraCrystalReport.CReports MainReports;
		internal Borland.Wrapper.DockPanelWrapperLib.TImpDockPanelOnForm ImpDockPanelOnForm1;
		internal WeifenLuo.WinFormsUI.Docking.DockPanel m_MainDockPanel;

		/// <summary>
		/// The dock content host. The start-page handler reads its dcwStartPage, and the
		/// classic-layout handler loads a layout into it.
		/// </summary>
		internal DockContentImages.TDockContentImagesForm m_DockContentImages = null;

		internal bool m_RunMSWordVisible = true;
		internal bool m_RunMSWordDsplyAlrts = true;
		internal LRView.TLra_TabView m_CurrentTab = null;
		internal LraChartViewFactory.TLra_ChartViewFactory m_ChartViewFactory = null;
		internal Borland.Vcl.TList TabViewList = null;
		internal string m_SessionName;
		internal string m_SessionPath;
		internal Borland.Vcl.TToolBar m_ChildToolBar = null;
		/// <summary>
		/// Set to true when the SLA dialog reports changed definitions.
		/// </summary>
		internal bool m_bDataChanged = false;
		internal bool m_bWSNotSaved = false;
		internal string m_TempDBlocation;
		internal string m_TempFDlocation;
		internal LraResult.TLra_ResultMgr m_ResultManager = null;
		internal SessionMgr.TLra_SessionMgr m_SessionMgr = null;
		internal Borland.Vcl.TStringList m_RecentFiles;
		internal Borland.Vcl.TToolButton lblDeleteGraphGraphsTree;
		internal Borland.Vcl.TToolButton lblRenameGraphGraphsTree;
		internal Borland.Vcl.TToolButton lblDuplicateGraphGraphsTree;
		internal Borland.Vcl.TToolButton btnMoveGraphUpGraphsTree;
		internal Borland.Vcl.TToolButton btnMoveGraphDownGraphsTree;
		public RG_Interfaces.IRG_Formatter Formatter;
		internal object m_SummaryTag = null;
		/// <summary>
		/// The summary report form. The web copy and SLA rules handlers check it for null first;
		/// the flow handler attaches its progress handler and clears its progress form.
		/// </summary>
		internal LraSummary.TLrSummaryForm m_SummaryReport = null;
		internal string m_LastOpendResDirectory;
		/// <summary>
		/// Passed as the starting directory to the upload-report dialog.
		/// </summary>
		internal string m_LastOpendSesDirectory;
		/// <summary>
		/// Provides the UI manager whose upload dialog is shown by
		/// ActionUploadReportToTestLabExecute.
		/// </summary>
		internal Analysis.Caesium.UI.QcConnectivityUiManager m_QcManager;
		internal bool m_IsSessionFromPC = false;
		internal bool m_ThreadRunning = false;
		internal bool m_StayInActiveTab = false;
		internal int m_DataCollectionMode;
		internal LRTypes.DBConfigRec m_DataBaseInfo;
		internal LRTypes.DataCollectionCfgRec m_DataCollectionInfo;
		internal LRTypes.TTBDCfgInfo m_TBDCfgInfo;
		internal bool m_FullDataThreadActive = false;
		internal global::GeneralClasses.TCheckCollateThread m_CollResultThread = null;
		internal int m_LastActionCode;
		internal int m_MutexMode;
		internal bool m_CanCallFullDataFunction;
		internal bool m_FullDataIsOnTheWay;
		internal string m_AppSettinsFileName;
		internal string m_TDSettinsFileName;
		internal string m_CHMFileName;
		internal string m_TeeChartCHMFileName;
		internal int m_LastTDRunId;
		internal int m_LastTDTestId;
		public RCW_ReportGeneratorLib.IRG_Preferences ReportPreferences;
		public global::RG_AnalysisInterfaces.IRG_AnaRepPreferences AnaRepPreferences;
		internal LRTypes.TGenTabAppDataRec m_GenTabData;
		internal int m_LastFileMenuIndex;
		internal bool m_bRefreshSummaryFromTemplate = false;
		internal int m_WindowsColor;
		/// <summary>
		/// A fresh settings record is created for each form instance.
		/// </summary>
		internal LRTypes.TSrcImputSetRec m_ImportSettings = new LRTypes.TSrcImputSetRec();
		/// <summary>
		/// The installation check runs once, when the form instance is constructed, and is not
		/// repeated later.
		/// </summary>
		internal bool m_bWordIsInstalled = global::Lra_Functions.Units.Lra_Functions.CheckIFAppIsInstalled("winword.exe");
		internal bool m_bLoadAfterExternal = false;
		internal bool m_bWarnOnImpDataInSummary = false;
		//-----Drag-Drop related data-----
		internal Borland.Vcl.TTreeNode m_DragTN = null;
		internal int m_DragX;
		internal int m_DragY;
		//--------------------------------
		internal bool m_bCloseApp = false;
		internal bool m_ClearingWorkspace = false;
		internal LRTypes.TMainCommandInfo m_AfterCreateCmdInfo;
		internal int[] m_SupportedTestTypes;
		internal bool m_TemplateVersionChecked = false;
		internal int siDummy;
		internal bool m_LayoutLocked = false;
		internal RCW_TulipAppInfo.IInitInfo m_spTulipAppInfo;
		internal IndeterminateProgressForm.TIndeterminateProgressForm indeterminateProgBar = null;
		internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		/// <summary>
		/// Holds the SLA welcome-page preference. The SLA configuration dialog is seeded from it
		/// and writes it back when definitions change.
		/// </summary>
		internal SLASettings.TSLASettings m_SLASettings;
		/// <summary>
		/// A separate field from the summary report's m_FlowProgressForm. The flow handler frees
		/// the summary's progress form, not this one.
		/// </summary>
		internal LRASimpleProgressForm.TSimpleProgressForm m_FlowProgressForm;
		internal SLAResultsForm.TSLAResultsForm m_SLAResultsFrm;
		internal bool m_OpenWorkSpace_IsInProgress;
		internal bool m_MovingGraph_IsInProgress;
		internal TemplatesOptionsDlg.TTemplateListItem m_LastAppliedTemplateObject;
		public bool m_ChartChanged;

		internal bool m_ForceChartFilterDialog;

		#endregion
	}
}
