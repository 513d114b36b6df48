/*
 * Part of the main form that saves workspace template data, reopens saved report tabs, builds
 * Stimulsoft report tabs from the session's graphs, drives the report generator's progress dialog
 * and creates chart views from templates. InserTab is the shared route for every new view: it
 * appends the view to TabViewList, wraps it in a docked tab, optionally adds it to the workspace
 * tree and sets m_bDataChanged. Report creation first gathers chart views with GetSessionGraphs,
 * then hands them and ResultManager to the report builders. CreateView brackets chart creation
 * with m_ThreadRunning and HandleMenuEnabling so menus reflect the busy state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Stimulsoft.Report;
using Interop.LraCrystalCom;
using LraReportViewFormObject;
using ReportCreator;
using TemplatesOptionsDlg;
using Analysis.Reporting;
using Analysis.Caesium;
using Analysis.Caesium.UI;
using LogUtils;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Delphi;
using LRView;
using MainUnitInf;
using LraBaseForm;
using LraChartForm;
using LRTypes;
using MyIniFiles;
using LraResult;
using LraChart;
using LraChartData;
using WeifenLuo.WinFormsUI;

namespace MainUnit
{
	public partial class TMainForm : TAForm, IMainForm
	{
		/// <summary>
		/// Both QC properties forward to m_QcManager, so reading them before that manager is
		/// assigned throws a NullReferenceException.
		/// </summary>
		public AnalysisQcIntegrationSession QcSession
		{
			get { return m_QcManager.QcSession; }
		}

		public AnalysisQcUiManager UiManager
		{
			get { return m_QcManager.UiManager; }
		}

		/// <summary>
		/// Writes the workspace template: result data, summary data, one graph file per chart tab
		/// beside the ini, one "ResultN" section per result and the result count. SLAResultsIndex
		/// is one counter shared by SLA tabs and chart tabs. Example with children chart, SLA,
		/// chart: the first chart writes Result0_Graph0 and the index becomes 1; the SLA tab writes
		/// SLAResultsIndex=1 and it becomes 2; the second chart writes Result0_Graph2; NumGraphs
		/// for Result0 is 3.
		/// </summary>
		internal void SaveDataToNewTemplateIni(TMyMemIniFile aIniFile)
		{
			string sGraphName;
			DockContentWrapper.TDockContentWrapper Frm;
			int I;
			int SLAResultsIndex;
			int iResults;
			TTreeNode first;
			TTreeNode Node;

			// The busy cursor is set here and reset in the finally block to cursor value 0, not to
			// the cursor that was showing before the call.
			Borland.Vcl.Units.Forms.Screen.Cursor = unchecked((Borland.Vcl.TCursor)(-11));
            try
            {
				ResultManager.SaveToTemplateFile(aIniFile);
                if (m_SummaryReport!=null)
                 m_SummaryReport.GetSummaryData().SaveToTemplateFile(aIniFile.FileName);
                // The walk starts at the first child of the first root and then advances with
                // GetNext; an empty tree skips the loop.
                first = GraphsTreeView.Items.GetFirstNode();
                if (first != null)
                    Node = first.getFirstChild();
                else
                    Node = null;
                SLAResultsIndex = 0;
                iResults = 0;
				// Graph files are stored in the same directory as the template ini.
				string ProjectPath = SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(aIniFile.FileName));
                while (Node != null)
                {
                    Frm = Node.Data as DockContentWrapper.TDockContentWrapper;
                    // Nodes whose Data is not a dock wrapper, and summary tabs, add no graph file
                    // and do not move the counter.
                    if (Frm != null && !IsSummaryForm(Frm.Tag))
                    {
                        if (IsSLAResultsForm(Frm.Tag))
                        {
                            aIniFile.WriteBool("SLAResults", "IsSLAResults", true);
                            aIniFile.WriteInteger("SLAResults", "SLAResultsIndex",SLAResultsIndex);
                            SLAResultsIndex++;
                        }
                        // save ChartGraph
                        if (IsChartForm(Frm.Tag))
                        {
							// Removes any existing graph file with the index about to be written,
							// so the new file does not mix with stale content.
							Lra_Functions.Units.Lra_Functions.DeleteGraphFilesFromDirectory(ProjectPath, SLAResultsIndex, SLAResultsIndex);

							// iResults is still 0 inside this loop, so every graph file is named
							// under Result0.
							sGraphName = ProjectPath +"\\"+ "Result"+SysUtils.IntToStr(iResults) + "_Graph"+SysUtils.IntToStr(SLAResultsIndex)+ LraConstants.Units.LraConstants.GRAPH_EXTENSION;

							TMyMemIniFile GraphIniFile = new TMyMemIniFile(sGraphName, false);
							try
                            {
                                GraphIniFile.WriteBool("TabSheet", "Visible", true);
                                // Only the tab that is currently ActiveGraph is stored as the
                                // active page.
                                GraphIniFile.WriteBool("TabSheet", "ActivePage", object.Equals(Frm, this.ActiveGraph));
								(Frm.Tag as TLra_ChartForm).SaveChartToCFGFile(sGraphName, false, true);
                                (Frm.Tag as TLra_ChartForm).SaveUIInfos(GraphIniFile);
								TLra_ChartView LocalTabViewForm = (Frm.Tag as TLra_ChartView);
								TLra_Chart LocalChart = LocalTabViewForm.GetChartDocument();
                                LocalChart.SaveToFile(GraphIniFile, false);

                                // UpdateFile writes the in-memory ini to disk; it must run before
                                // Free or the graph settings are lost.
                                GraphIniFile.UpdateFile();
                            }
                            finally
                            {
                                GraphIniFile.Free();
                            }
                            SLAResultsIndex++;
                        }
                    }

                    Node = Node.GetNext();
                }

				//Delete any additional Graph Files
				Lra_Functions.Units.Lra_Functions.DeleteGraphFilesFromDirectory(ProjectPath, SLAResultsIndex, Int32.MaxValue);

				// save ResultsSummary
				sGraphName = "Result0";
                // All graph tabs are counted against Result0; the other results are written with
                // NumGraphs 0.
                ResultManager.GetResult(0).SaveToTemplateFile(aIniFile, sGraphName);
                aIniFile.WriteInteger(sGraphName, "NumGraphs", SLAResultsIndex);

                iResults = 1;
                for (I = 1; I < ResultManager.GetResultCount(); I++)
                {
                    sGraphName = "Result" + SysUtils.IntToStr(I);
                    ResultManager.GetResult(iResults).SaveToTemplateFile(aIniFile, sGraphName);
                    aIniFile.WriteInteger(sGraphName, "NumGraphs", 0);
                    iResults++;
                }
                aIniFile.WriteInteger("Workspace", "NumResults", iResults);
                aIniFile.UpdateFile();
				// Runs after the template ini has been written to disk.
				DeleteTableNamesInTemplateDefFiles(ProjectPath);
			}
			finally
			{
				Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)0;
			}
		}

		/// <summary>
		/// Reopens saved report tabs from aSessionPath\Reports; a missing folder returns silently.
		/// Any exception is logged and not rethrown, so a failing report stops the remaining ones
		/// from loading.
		/// </summary>
		internal void LoadReportInstances([In] string aSessionPath)
		{
			TStringList ReportSessionNames;
			TSearchRec SearchRec = default(TSearchRec);
            string ReportDir;
            int I;
            TLra_ReportView NewForm;

			try
			{
                ReportDir = Path.Combine(aSessionPath, "Reports");
                if (!Directory.Exists(ReportDir))
					return;
				ReportSessionNames = new TStringList();
				try
				{
					// A sorted list makes reports open in the order of their full file paths.
					ReportSessionNames.Sorted = true;
					// Find all the report files
					if (SysUtils.FindFirst(Path.Combine(ReportDir, "*XML"), 63, ref SearchRec) == 0)
					{
						try
						{
							do
							{
                                // Directories and files that IsReportFile rejects are ignored even
                                // when they match the pattern.
                                if ((SearchRec.Attr & (int)FileAttributes.Directory) != (int)FileAttributes.Directory && LraReportViewFormObject.Units.LraReportViewFormObject.IsReportFile(SearchRec.Name))
                                {
                                    ReportSessionNames.Add(Path.Combine(ReportDir, SearchRec.Name));
                                }
                            }
							while (SysUtils.FindNext(ref SearchRec) == 0);
						}
						finally
						{
							SysUtils.FindClose(ref SearchRec);
						}
					}
                    for (I = 0; I < ReportSessionNames.Count; I++)
                    {
						TLog.Log(TLog.MetaTLog.Instance, " Loading report " + ReportSessionNames.get_Strings(I));
						NewForm = TLra_ReportView.LoadFromFile(TLra_ReportView.MetaTLra_ReportView.Instance, ReportSessionNames.get_Strings(I), this);
                        // Each report becomes a visible workspace tab before its content is shown.
                        InserTab(NewForm, true, true, null, true);
                        NewForm.ShowLoadedReport();
                    }
				}
				finally
				{
					ReportSessionNames.Free();
					// Logged in the finally block, so this message also appears when loading
					// failed.
					TLog.Log(TLog.MetaTLog.Instance, " Reports are loaded");
				}
			}
			catch (Exception E)
			{
				TLog.Log(TLog.MetaTLog.Instance, SysUtils.Format("  Error while loading report templates: %s", new object[] { E.Message }));
			}
		}

		/// <summary>
		/// Deletes the temporary database file and its siblings with the same name and the .lra and
		/// .mtd extensions.
		/// </summary>
		internal void DeleteTemporaryFiles()
		{
			DeleteFileIfExists(m_TempDBlocation);
			DeleteFileIfExists(SysUtils.ChangeFileExt(m_TempDBlocation, ".lra"));
			DeleteFileIfExists(SysUtils.ChangeFileExt(m_TempDBlocation, ".mtd"));
		}

		// Report generation methods
		internal TLra_ReportView CreateNewStimulReport(ReportTemplate aReportTemplate)
		{
			string Msg;

			try
			{
				Borland.Vcl.TCursor OldCursor = Borland.Vcl.Units.Forms.Screen.Cursor;
				List<TLra_TabView> ChartViewForms = new List<TLra_TabView>();
				Borland.Vcl.Units.Forms.Screen.Cursor = unchecked((Borland.Vcl.TCursor)(-11));
				try
				{
					GetSessionGraphs(ChartViewForms);
					StiReport Report = TReportCreator.CreateNewStimulReport(TReportCreator.MetaTReportCreator.Instance, aReportTemplate, ChartViewForms, ResultManager, true);
					return CreateNewStimulReport(Report, aReportTemplate);
				}
				finally
				{
					// Restores the cursor that was active before the call, unlike
					// SaveDataToNewTemplateIni.
					Borland.Vcl.Units.Forms.Screen.Cursor = OldCursor;
				}
			}
			catch (Exception E)
			{
				Dialogs.MessageDlg(E.Message, TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
				Msg = SysUtils.Format("Error while generating report of class %s.\rMessage: %s", new object[] { E.GetType().Name, E.Message });
				throw new Exception(Msg, E);
			}
		}

		/// <summary>
		/// InserTab runs in the finally block, so the tab is added even if AssignTemplateInstance
		/// throws; in that case the exception propagates and SetReport is never called.
		/// </summary>
		internal TLra_ReportView CreateNewStimulReport(StiReport aReport, ReportTemplate aReportTemplate)
		{
			TLra_ReportView NewForm = new TLra_ReportView(this);
			try
			{
				NewForm.AssignTemplateInstance(aReportTemplate);
			}
			finally
			{
				InserTab(NewForm, true, true, null, true);
			}
			NewForm.SetReport(aReport);
			return NewForm;
		}

		/// <summary>
		/// The template builder fills TheReportsAndTemplates; each pair is then opened as its own
		/// tab in list order.
		/// </summary>
		internal void GenerateTemplateReports(string aTemplateDefFileName)
		{
			int I;
			List<TLra_TabView> ChartViewForms = new List<TLra_TabView>();
			TReportAndTemplatePairList TheReportsAndTemplates = new TReportAndTemplatePairList();
			GetSessionGraphs(ChartViewForms);
			TTemplateListItem.GenerateTemplateReports(TTemplateListItem.MetaTTemplateListItem.Instance, aTemplateDefFileName, ChartViewForms, ResultManager, SessionPath, TheReportsAndTemplates, true);
			for (I = 0; I < TheReportsAndTemplates.Count; I++)
			{
				CreateNewStimulReport(TheReportsAndTemplates[I].Report, TheReportsAndTemplates[I].Template);
			}
		}

		/// <summary>
		/// Handles window message 1528: posts message 7 to the progress form if one exists,
		/// otherwise to the main form, then asks a yes/no question. Only a dialog result of 6 lets
		/// the formatter continue; any other answer stops it.
		/// </summary>
		[MessageMethod(1528)]
		public virtual void RGIntrusionMessage(ref TMessage Msg)
		{
			if (UIGeneralClasses.Units.UIGeneralClasses.GUIProgress != null)
			{
				Windows.PostMessage(UIGeneralClasses.Units.UIGeneralClasses.GUIProgress.ProgressForm.Handle, 7u, IntPtr.Zero, IntPtr.Zero);
			}
			else
			{
				Windows.PostMessage(this.Handle, 7u, IntPtr.Zero, IntPtr.Zero);
			}

			if (Dialogs.MessageDlg(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgIntrusionMsg, TMsgDlgType.mtWarning, (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbYes) | (1 << (int)TMsgDlgBtn.mbNo)), -1) == 6)
			{
				Formatter.SetIntrusionContinue(true);
			}
			else
			{
				Formatter.SetIntrusionContinue(false);
			}
		}

		// CallBacks for Report Generator
		public void UpdateProgressCb(int Current, IXMLNode Node)
		{
			UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(Current);
			// For Capturing [ESC] keypress
			Borland.Vcl.Units.Forms.Application.ProcessMessages();
			if (UIGeneralClasses.Units.UIGeneralClasses.ProgressStoped())
			{
				throw new RG_Exception.ERG_Cancel();
			}
		}

		/// <summary>
		/// Resets the position, queues numbered progress commands carrying Text, Max, Caption,
		/// EnableCancel and the cancel message, then shows the dialog; the commands are queued
		/// before ShowProgress.
		/// </summary>
		public void InitProgressCb(string Caption, string Text, int Max, bool EnableCancel)
		{
			UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(0);
			UIGeneralClasses.Units.UIGeneralClasses.HandlePendingProgressCommand(4, false, Text, "", -1);
			UIGeneralClasses.Units.UIGeneralClasses.HandlePendingProgressCommand(8, false, SysUtils.EmptyStr, SysUtils.EmptyStr, Max);
			UIGeneralClasses.Units.UIGeneralClasses.HandlePendingProgressCommand(3, false, Caption, "", -1);
			UIGeneralClasses.Units.UIGeneralClasses.HandlePendingProgressCommand(0, EnableCancel, "", "", -1);
			UIGeneralClasses.Units.UIGeneralClasses.HandlePendingProgressCommand(10, false, RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgCancelMsg, "", -1);
			UIGeneralClasses.Units.UIGeneralClasses.HandlePendingProgressCommand(-1, false, "", "", -1);
			UIGeneralClasses.Units.UIGeneralClasses.ShowProgress();
		}

		/// <summary>
		/// The common entry for every new view. m_bDataChanged takes the value of
		/// addTabToWorkspace, so an insert with false clears the flag. The wrapper's Tag holds the
		/// view just added to TabViewList, and the wrapper is returned.
		/// </summary>
		public DockContentWrapper.TDockContentWrapper InserTab(TLra_TabView ChartViewForm, bool TabVisible = true, bool bUpdateViews = true, TTreeNode PreviousNode = null, bool addTabToWorkspace = true)
		{
			DockContentWrapper.TDockContentWrapper result;
			int I;
			DockContentWrapper.TDockContentWrapper TabSheet;

			m_bDataChanged = addTabToWorkspace;

			I = TabViewList.Add(ChartViewForm);
			ChartViewForm.Align = TAlign.alClient;
			TabSheet = new GraphDCW.TGraphDCW(ChartViewForm);
			TabSheet.TabText = ChartViewForm.GetTabTitle();
			result = TabSheet;
			TabSheet.Tag = TabViewList.List[I];

			if (TabVisible)
			{
				// While the tab becomes active and is docked, the view learns whether a workspace
				// is being opened; the flag is reset to false afterwards even if docking throws.
				ChartViewForm.LoadingSessionIsInProgress = m_OpenWorkSpace_IsInProgress;
				try
				{
					ActiveGraph = TabSheet;

					TabSheet.VCLShow(this.m_MainDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
				}
				finally
				{
					ChartViewForm.LoadingSessionIsInProgress = false;
				}
			}
			ChartViewForm.Show();
			if (addTabToWorkspace)
				AddToWorkspace(ChartViewForm, TabSheet, PreviousNode);
			if (bUpdateViews)
				UpdateViews(ChartViewForm);
			SetHelpContextForGraphsTreeView();
			return result;
		}

		// Marking all modified graphs as saved
		public void MarkAllGraphsAsSaved()
		{
			DockContentWrapper.TDockContentWrapper Frm;
			TLra_Document Doc;
			int I;
			TLra_TabView ChartViewForm;

			for (I = AllGraphs.Count - 1; I >= 0; I--)
			{
				Frm = AllGraphs[I];
				if (!IsSummaryForm(Frm.Tag))
				{
					ChartViewForm = Frm.Tag as TLra_TabView;

					Doc = ChartViewForm.GetDocument();
					if ((Doc != null) && !Doc.Saved)
					{
						Doc.Saved = true;
						Doc.AdjustTables();
					}
				}
			}
		}

		public bool ChartChanged
		{
			get { return m_ChartChanged; }
			set { m_ChartChanged = value; }
		}

		public TLra_ResultMgr ResultManager
		{
			get { return m_ResultManager; }
		}

		/// <summary>
		/// Returns the list that InserTab appends each new view to.
		/// </summary>
		public TList get_TabViewList()
		{
			return TabViewList;
		}

		public object SummaryTag
		{
			get { return m_SummaryTag; }
		}

		public DataCollectionCfgRec DataCollectionInfo
		{
			get { return m_DataCollectionInfo; }
		}

		/// <summary>
		/// The value set here is read by InserTab while it docks a visible tab.
		/// </summary>
		public void Setm_OpenWorkSpace_IsInProgress([In] bool Value)
		{
			m_OpenWorkSpace_IsInProgress = Value;
		}

		/// <summary>
		/// Returns an empty string if either the session path or the name is null or empty;
		/// otherwise the two are combined into one path.
		/// </summary>
		public string GetSessionFileName()
		{
			if (string.IsNullOrEmpty(m_SessionPath) || string.IsNullOrEmpty(m_SessionName))
				return "";
			return Path.Combine(m_SessionPath, m_SessionName);
		}

		[System.ComponentModel.Browsable(false)]
		public string SessionPath
		{
			get { return m_SessionPath; }
		}

		public LraChartViewFactory.TLra_ChartViewFactory ChartViewFactory
		{
			get { return m_ChartViewFactory; }
		}

		public TList NodeViewList
		{
			get { return m_NodeViewList; }
			set { m_NodeViewList = value; }
		}

		public global::DockContentImages.TDockContentImagesForm DockContentImages
		{
			get { return m_DockContentImages; }
		}

		public bool bDataChanged
		{
			get { return m_bDataChanged; }
			set { m_bDataChanged = value; }
		}

		public bool bWSNotSaved
		{
			get { return m_bWSNotSaved; }
			set { m_bWSNotSaved = value; }
		}

		public TLra_ChartView NotesView
		{
			get { return frmNotesView; }
		}

		public TreeViewFix.TTreeViewFix MainGraphsTreeView
		{
			get { return GraphsTreeView; }
		}

		public int LastTDTestId
		{
			get { return m_LastTDTestId; }
			set { m_LastTDTestId = value; }
		}

		public void NewGraphOption()
		{
		}

		/// <summary>
		/// Points the report module at the data directory and the workspace path, then copies the
		/// database type and the server, user, password and database name from the result manager's
		/// database configuration.
		/// </summary>
		public void InitializeReports()
		{
			CoPELogOnInfo LogOnInfo = new CoPELogOnInfo();
			DBConfigRec DBConfig;

			MainReports.InitReports(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "NewAna_Eng", ResultManager.WorkSpacePath);
			DBConfig = ResultManager.DataBaseConfigInfo;
			MainReports.SetDBType(ResultManager.DataBaseConfigInfo.DBType);
			LogOnInfo.ServerName = DBConfig.sServerName;
			LogOnInfo.UserID = DBConfig.sUserName;
			LogOnInfo.Password = DBConfig.sPassword;
			LogOnInfo.DatabaseName = DBConfig.sDBName;
			MainReports.SetLogInfo(LogOnInfo);
		}

		/// <summary>
		/// Returns a one-element array holding the first result object.
		/// </summary>
		public TLra_Result[] GetResultArrayForCreateView()
		{
			TLra_Result[] ResultList = new TLra_Result[1];
			ResultList[0] = ResultManager.FirstResultObj();
			return ResultList;
		}

		/// <summary>
		/// Creates a chart view from a template and inserts it as a tab. A template with an event
		/// type and no matching data returns early with a message, before any wait dialog or menu
		/// change.
		/// </summary>
		public void CreateView(TLra_ChartTemplate Template, TLra_Result[] ResultList)
		{
			TLra_TabChartView ChartView;

			if (!string.IsNullOrEmpty(Template.EventType) && !ResultManager.CheckIfDataExistForEventEx(Template.EventType, Template.EventName))
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.NO_DATA1 + Template.ChartTitle, Borland.Vcl.Units.Forms.Application.Title, Windows.MB_ICONINFORMATION);
				return;
			}

			TLog.Log(TLog.MetaTLog.Instance, "TMainForm.CreateView - start");
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(MainUnit.Units.MainUnit), "MainUnit:TMainForm.CreateView:FormatStr"), new object[] { LraConstants.Units.LraConstants.CR_GRAPH, Template.ChartTitle }), "", "");
			this.Repaint();
			m_ThreadRunning = true;
			HandleMenuEnabling();
			try
			{
				TLog.Log(TLog.MetaTLog.Instance, "ChartViewFactory.CreateChartView - start");
				// ForceChartFilterDialog is passed to the factory for this single creation, and
				// both flags are reset to false whether or not creation succeeds.
				m_ChartViewFactory.ForceChartFilterDialog = ForceChartFilterDialog;
				try
				{
					ChartView = m_ChartViewFactory.CreateChartView(Template, ResultList);
				}
				finally
				{
					m_ChartViewFactory.ForceChartFilterDialog = false;
					ForceChartFilterDialog = false;
				}
				TLog.Log(TLog.MetaTLog.Instance, "ChartViewFactory.CreateChartView - end");
			}
			catch (Exception)
			{
				// Any factory failure is reported as missing data; the wait dialog is closed and
				// the menus are restored before returning.
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.NO_DATA1 + Template.ChartTitle, Borland.Vcl.Units.Forms.Application.Title, Windows.MB_ICONINFORMATION);
				m_ThreadRunning = false;
				HandleMenuEnabling();
				return;
			}

			// In summary mode the template name is recorded even when the factory returned no
			// view.
			if (ResultManager.SummaryDataMode)
				UIGeneralClasses.Units.UIGeneralClasses.AddTemplateNameToTemplateList(Template.GetTemplateName());

			try
			{
				if (ChartView != null)
				{
					TLog.Log(TLog.MetaTLog.Instance, "InserTab - start");
					InserTab(ChartView, true, true, null, true);
					TLog.Log(TLog.MetaTLog.Instance, "InserTab - end");
				}
			}
			catch (EIniDataMissingException E)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.ERROR_IN_GRAPH_DEF + E.Message + " missing", Borland.Vcl.Units.Forms.Application.Title, Windows.MB_ICONINFORMATION);
			}
			catch (EBadIniData E)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.GRAPH_DEF_MISSING + E.Message, Borland.Vcl.Units.Forms.Application.Title, Windows.MB_ICONINFORMATION);
			}
			catch (Exception E)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(E.Message, Borland.Vcl.Units.Forms.Application.Title, Windows.MB_ICONINFORMATION);
			}

			m_ThreadRunning = false;
			TLog.Log(TLog.MetaTLog.Instance, "finishing...");
			// The view's menu is merged whenever a view was created, even if InserTab failed.
			if (ChartView != null)
				Menu.Merge(((TLra_ChartView)ChartView).GetMenu());
			HandleMenuEnabling();
			UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
			// The workspace is marked changed even when no view was created.
			m_bDataChanged = true;
			HandleBreakdownWindow(true);
			TLog.Log(TLog.MetaTLog.Instance, "TMainForm.CreateView - end");
		}
	}
}
