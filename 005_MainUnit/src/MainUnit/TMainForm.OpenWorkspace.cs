/*
 * Opens a saved analysis session from its workspace file and manages the main form's menus around
 * it. OpenWorkspace checks the file, its companion .mdb and the folder's write access. It then
 * reads the workspace into ResultManager, converting older versions if needed, builds the summary
 * and reloads each saved chart, flow and SLA file into dock windows. While this runs,
 * m_ThreadRunning locks the UI through HandleMenuEnabling, which derives every menu and button
 * state from the session's current state. HandleCurrentWorkSpace asks whether to save changes
 * before a reset, and FreeWorkSpace tears down all views and per-session fields.
 */
namespace MainUnit
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using LRTypes;
	using UserNotes;

	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		//***************************************************************************
		// implementation of IMainForm
		public void OpenWorkspace(string WorkspaceName, [DefaultParameterValue(true)] bool CreatResObjects)
		{
			string sWSName = null;
			LraResult.TLra_Result[] pResult = null;
			int i;
			Exception eEx;
			int iGraphNum;
			LRView.TLra_TabChartView pLRView;
			MyIniFiles.TMyMemIniFile WSFile;
			int iExt;
			int rc;
			string Ext;
			string szPath;
			string szTitle;
			string szCopyToFileName;
			DockContentWrapper.TDockContentWrapper dockGraphWindow;
			bool bConvertedSession = false;
			bool bOpenCancelled = false;

			// A missing workspace file is reported and nothing else changes; the Start Page stays
			// open because it is closed only after this check.
			if (!SysUtils.FileExists(WorkspaceName))
			{
				Forms.Application.MessageBox(LraConstants.Units.LraConstants.NO_EXISTS1 + WorkspaceName + LraConstants.Units.LraConstants.NO_EXISTS2,
					Forms.Application.Title,
					(int)MessageBoxIcon.Exclamation);
				return;
			}

			// Writing to LRA log the Start Page close
			LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Closing Start Page...");

			// Close Start Page - it's not useful after opening a session
			CloseStartPage();
			LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Start Page was closed");

			// The database path keeps everything up to and including the last '.' and appends
			// "mdb": for "C:\s\run.lra" with Ext ".lra", 12 - 4 + 1 = 9 characters give
			// "C:\s\run." and then "C:\s\run.mdb".
			Ext = Workarounds.Units.Workarounds.AnsiStrRScan(WorkspaceName, '.');
			string MdbPath = WorkspaceName.Substring(0, global::System.Math.Min(WorkspaceName.Length, WorkspaceName.Length - (Ext == null ? 0 : Ext.Length) + 1)) + ("mdb");

			// Check for db file existence and read/write attributes (DB must have write priviledges)
			iExt = SysUtils.FileGetAttr(MdbPath);
			// Bit 1 of the file attributes is the read-only flag; the session needs to write to
			// its database, so a read-only .mdb stops the open.
			if ((1 & iExt) != 0)
			{
				Forms.Application.MessageBox(
					LraConstants.Units.LraConstants.CANT_CON_TO_DB1 + MdbPath + LraConstants.Units.LraConstants.CANT_CON_TO_DB3,
					Forms.Application.Title,
					(int)MessageBoxIcon.Exclamation);
				return;
			}

			// Write permission is checked on the folder, not the file, because the session writes
			// graph, order and save files beside the workspace.
			bool b_SessionPrivilige =
				Lra_Functions.Units.Lra_Functions.CheckWritePermissonInLocation(SysUtils.ExtractFilePath(WorkspaceName));
			if (!b_SessionPrivilige)
			{
				// session is in a location with limited priviliges - show message and do not open the session
				Forms.Application.MessageBox(
					LraConstants.Units.LraConstants.MSG_NO_WRITE_PREM_OPEN + SysUtils.ExtractFilePath(WorkspaceName),
					Forms.Application.Title, (int)MessageBoxIcon.Exclamation);
				return;
			}
			else
			{
				// Outside the no-mutex mode, any pending full-data transfer flag is cleared before
				// the new session replaces the data.
				if (m_MutexMode != TLra_MutexMode.TD_NO_MUTEX)
				{
					m_FullDataIsOnTheWay = false;
				}

				dockGraphWindow = null;
				m_bWarnOnImpDataInSummary = true;
				// Ext is reused for the part after the last backslash, which splits the workspace
				// into folder and title: for "C:\s\run.lra" with Ext "\run.lra", 12 - 8 + 1 = 5
				// gives szPath "C:\s\" (trailing backslash kept) and szTitle "run.lra".
				Ext = Workarounds.Units.Workarounds.AnsiStrRScan(WorkspaceName, '\\');
				szPath = WorkspaceName.Substring(0, global::System.Math.Min(WorkspaceName.Length, WorkspaceName.Length - (Ext == null ? 0 : Ext.Length) + 1));
				szTitle = (Ext == null) ? string.Empty : Ext.Substring(1);
				EnsureGraphTreeViewSessionRootNode(szTitle);
				Forms.Screen.Cursor = Controls.crHourGlass;
				LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "*** OPEN SESSION START - Reading LRA-file");
				// Lets the closed Start Page, the tree root and the hourglass cursor repaint
				// before the blocking file read.
				Forms.Application.ProcessMessages();
				WSFile = new MyIniFiles.TMyMemIniFile(WorkspaceName, false);
				try
				{
					// While this flag is true, HandleMenuEnabling disables most of the UI and
					// returns, so the user cannot act on a half-loaded session.
					m_ThreadRunning = true;
					HandleMenuEnabling();
					try
					{
						// Chart views take an array of results; here it is a one-element array
						// whose single slot is set to the first result object below. pResult is
						// still null at this point, so nothing is copied into it.
						LraResult.TLra_Result[] tmpResult = new LraResult.TLra_Result[1];
						if (pResult != null)
							Array.Copy(pResult, tmpResult, global::System.Math.Min(1, pResult.Length));
						pResult = tmpResult;

						if (CreatResObjects)
						{
							// The workspace is read first so its stored version is known before
							// deciding whether to convert.
							ResultManager.ReadFromFile(WSFile);

							// Only the Excel conversion policy asks the user first; every other
							// policy except the two no-convert values converts without a prompt,
							// because rc starts as OK.
							LRTypes.TConvertPolicy eConvertPolicy = LraUpdateVer.Units.LraUpdateVer.GetConversionPolicy(ResultManager.WorkSpaceVersion, false);
							bool bConfirmConversion =
								(eConvertPolicy == LRTypes.TConvertPolicy.LRA_CONV_FROM_EXCEL);

							bool bVerUpdateRequired = ((eConvertPolicy != LRTypes.TConvertPolicy.LRA_NO_CONVERT) &&
								(eConvertPolicy != LRTypes.TConvertPolicy.LRA_NO_CONVERT_WS_VER_NEWER));

							if (bVerUpdateRequired)
							{
								rc = (int)DialogResult.OK;
								if (bConfirmConversion)
								{
									rc = Forms.Application.MessageBox(LraConstants.Units.LraConstants.CONVERT_SESSION_TO_LATEST_VERSION,
										Forms.Application.Title, (int)MessageBoxButtons.OKCancel);
								}
								// Cancelling the conversion prompt frees the partly opened
								// session. The return still runs both finally blocks, so the INI
								// file is freed, the cursor reset and the menus re-enabled.
								if (rc != (int)DialogResult.OK)
								{
									// deep breath ...go back to non-open mode
									FreeWorkSpace(false);
									return;
								}
								else
								{
									// do conversion
									bConvertedSession = UpgradeToLastVersion();

									if (!bConvertedSession)
									{
										// conversion failed... go back to non-open mode
										Forms.Application.MessageBox(
											LraConstants.Units.LraConstants.CAN_NOT_OPEN_SESSION,
											Forms.Application.Title, (int)MessageBoxButtons.OK);
										FreeWorkSpace(false);
										return;
									}
								}
								// Reaching this line means the conversion ran and succeeded.
								bConvertedSession = true;
							}
							if (bConvertedSession && bConfirmConversion)
							{
								// The wait dialog appears only for a confirmed Excel conversion;
								// it is closed in the outer finally, which also saves the
								// converted session.
								UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.MSG_HANDLEING_CONVERTED_SESSION, "", "");
							}
							// Only sessions that were not converted load the result manager here;
							// a failed load frees the workspace and aborts the open.
							if (!bConvertedSession)
							{
								LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Loading Result Manager...");
								if (!LoadResultManager(WSFile))
								{
									FreeWorkSpace(false);
									return;
								}
								LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Result Manager was loaded");
							}

							// Both branches put the first result into the array passed to every
							// chart view created below.
							pResult[0] = ResultManager.FirstResultObj();

							m_ChartViewFactory.Load(ResultManager.FirstResultObj());
							// Graph counts are stored per result section; only section "Result0"
							// is read, and a missing "NumGraphs" key gives 0, so no charts are
							// loaded.
							sWSName = "Result" + "0";
							iGraphNum = WSFile.ReadInteger(sWSName, "NumGraphs", 0);
						}
						else
						{
							pResult[0] = ResultManager.FirstResultObj();
							// Without result objects, sWSName stays null, but iGraphNum is 0, so
							// the chart loop below never builds file names from it.
							iGraphNum = 0;
						}

						NewGraphOption();

						// Creating the Summary report
						if (CreatResObjects)
						{
							LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Creating Summary...");
							// A failed or cancelled summary sets bOpenCancelled, so the outer
							// finally will not save a converted session that was never fully
							// opened.
							if (!CreateSummary(WorkspaceName))
							{
								FreeWorkSpace(false);
								bOpenCancelled = true;
								return;
							}
							// The flag is set true again here so the UI stays locked for the chart
							// loading that follows, whatever CreateSummary left in it.
							m_ThreadRunning = true;
							LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Summary was created");
						}

						// Alerts are saved and disabled while charts load; the outer finally
						// restores them on every exit path after this point.
						global::SessionMgr.Units.SessionMgr.GSessionMgr.SaveAndDisbaleAlertsStatus();

						m_OpenWorkSpace_IsInProgress = true;

						LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Creating Charts...");

						// Graph i is looked up as a chart file first, for example
						// "C:\s\Result0_Graph3" plus GRAPH_EXTENSION, and only if that is missing
						// as a flow file "Result0_Flow3". If neither exists, the index is skipped
						// silently.
						for (i = 0; i <= iGraphNum - 1; i++)
						{
							try
							{
								// Creating the view
								string szId = SysUtils.IntToStr(i);

								szCopyToFileName = szPath + sWSName + "_Graph" + szId + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
								if (SysUtils.FileExists(szCopyToFileName))
								{
									LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Creating Chart View: " + szId);
									// The chart view is built from the saved graph file and the
									// one-element result array, then loaded into a dock window.
									// dockGraphWindow is passed by reference, so it ends up
									// holding the last window loaded.
									pLRView = m_ChartViewFactory.CreateChartView(szCopyToFileName, pResult, true);

									// Loading the the created view
									LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Loading created chart...");
									LoadChart(szCopyToFileName, pLRView, ref dockGraphWindow);
									LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Created Chart was Loaded");
								}
								else
								{
									szCopyToFileName = szPath + sWSName + "_Flow" + szId;
									if (SysUtils.FileExists(szCopyToFileName + LraConstants.Units.LraConstants.GRAPH_EXTENSION))
									{
										// Loading the flow
										LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Loading Chart Flow...");
										// LoadFlow gets the name without the extension, unlike
										// LoadChart, which gets the full file name.
										LoadFlow(szCopyToFileName, ref dockGraphWindow);
										LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Chart Flow was loaded");
									}
								}
							}
							catch (Exception ee)
							{

								// A failure in one chart is logged with its index and exception
								// type, and the loop continues with the next graph, so one bad
								// file does not abort the open.
								eEx = ee;
								LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, SysUtils.Format("ERROR: Chart #%d : (%s) : %s", new object[] { i, eEx.GetType().Name, eEx.Message }));
							}
						}

						// Report instances are loaded from the session folder after all charts
						// exist.
						LoadReportInstances(szPath);

						m_OpenWorkSpace_IsInProgress = false;

						LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Charts were created");

						// SLA results use a fixed name in the session folder, "SLAResults0" plus
						// the graph extension, and are loaded only if that file exists.
						szCopyToFileName = szPath + "SLAResults" + "0";
						if (SysUtils.FileExists(szCopyToFileName + LraConstants.Units.LraConstants.GRAPH_EXTENSION))
						{
							// Loading the slaResults
							LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Loading SLA Rules...");
							LoadSLAResults(szCopyToFileName, ref dockGraphWindow);
							LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "SLA Rules were loaded");
						}

						UpdateByMode(8);
					}
					finally
					{
						// Runs on every exit from the inner block, including the early returns, so
						// the INI file is always released and the hourglass removed.
						WSFile.Free();
						Forms.Screen.Cursor = Controls.crDefault;
					}
					// The flag is cleared before the active graph is chosen because
					// HandleMenuEnabling re-enables controls only while it is false.
					m_ThreadRunning = false;
					LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Graph Pages Change notification...");
					// The last loaded dock window becomes active; if none came from chart, flow or
					// SLA files, the first open graph is used, and with no graphs nothing is
					// activated.
					if (dockGraphWindow != null)
					{
						ActiveGraph = dockGraphWindow;
						GraphsPagesChange(this);
					}
					else if (AllGraphs.Count > 0)
					{
						ActiveGraph = AllGraphs[0];
						GraphsPagesChange(this);
					}
					LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Graph Pages Change nofification was done");
					// Session name and path are stored only after a successful load; early returns
					// leave the previous values untouched.
					m_SessionName = szTitle;
					m_SessionPath = szPath;
					pResult = null;

					// Freshly loaded graphs are marked as saved and ChartChanged is reset so the
					// open itself does not trigger a save prompt in HandleCurrentWorkSpace.
					MarkAllGraphsAsSaved();
					ChartChanged = false;
					SetHelpContextForGraphsTreeView();
					AdaptUiStringsToProduct();
					LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Refreshing Errors View state...");
					frmErrorsView.AnalysisStateRefresh();
					LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Errors View state was refreshed");
					UpdateModeStatusBar();
					// Load Graph Tree Order File
					GraphTreeOrderSaver.TGraphTreeOrderSaver.LoadOrder(GraphTreeOrderSaver.TGraphTreeOrderSaver.TOrderModule.s_MainUnit, this.GraphsTreeViewForm.GetSpecificRoot(global::GraphsTreeViewForm.TGraphsTreeViewParts.REPORT), szPath);
				}
				finally
				{
					// Runs on every exit after the workspace file was opened. A converted session
					// is saved at once unless the summary step cancelled the open, then the flag
					// is cleared and the menus rebuilt.
					LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "*** OPEN SESSION END");
					if (bConvertedSession)
					{
						if (!bOpenCancelled)
						{
							SaveWorkspace();
						}
						UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
					}

					m_ThreadRunning = false;
					HandleMenuEnabling();
					global::SessionMgr.Units.SessionMgr.GSessionMgr.RestorAlertsStatus();
				}
			}
		}

		/// <summary>
		/// Returns the open chart form with the given title; if none is open, the chart is created
		/// from the template tree using the first result and looked up again. Returns null when no
		/// template has that title.
		/// </summary>
		public LraChartForm.TLra_ChartForm GetChartFormByTitle(string GraphTitle)
		{
			LraChartForm.TLra_ChartForm Result;

			LraResult.TLra_Result[] pResult = null;

			Result = FindChartFormByTitle(GraphTitle);
			if (Result == null)
			{
				LraChart.TLra_ChartTemplate ChartTemplate = null;
				LraChart.TLra_ChartTemplateTree ChartTemplateTree = new LraChart.TLra_ChartTemplateTree();
				try
				{
					ChartTemplate = ChartTemplateTree.GetTemplateByTitle(GraphTitle);
					if (ChartTemplate != null)
					{
						LraResult.TLra_Result[] tmppResult = pResult;
						pResult = new LraResult.TLra_Result[1];
						if (tmppResult != null)
							Array.Copy(tmppResult, pResult, global::System.Math.Min(1, tmppResult.Length));

						pResult[0] = ResultManager.FirstResultObj();
						CreateView(ChartTemplate, pResult);
						Result = FindChartFormByTitle(GraphTitle);
					}
				}
				finally
				{
					// Both template objects are released whether or not a view was created.
					ChartTemplateTree.Free();
					ChartTemplate.Free();
				}
			}
			return Result;
		}

		/// <summary>
		/// Decides whether the current session may be reset, returning false when a full-data
		/// import or result collation is declined or the user cancels. If nothing changed, it
		/// returns true without clearing anything.
		/// </summary>
		public bool HandleCurrentWorkSpace()
		{
			bool CanReset = true;
			int res;

			if (!HandleFullDataImport())
			{
				return false;
			}

			if (!HandleCollateResult())
			{
				return false;
			}

			if (m_bDataChanged || ChartChanged)
			{
				// Icon and button flags occupy separate bits, so adding them combines a question
				// icon with Yes/No/Cancel buttons.
				res = Forms.Application.MessageBox(LraConstants.Units.LraConstants.IF_TO_SAVE, Forms.Application.Title,
					(int)MessageBoxIcon.Question + (int)MessageBoxButtons.YesNoCancel);
				if (res == (int)DialogResult.Yes)
				{
					// A workspace never saved to a file needs a target first: in the old TD
					// connection mode it is saved through TD, otherwise through Save As. The
					// session is cleared only if Save As succeeds, and its result becomes the
					// return value.
					if (m_bWSNotSaved)
					{
						if (IsConnectedToTDOldMode())
						{
							HandleTDSaveSession();
						}
						else
						{
							CanReset = SaveAsWorkSpace("Save As", false, ""); // save as...
							if (CanReset)
							{
								ClearCurrentWorkSpace(false);
							}
						}
					}
					else
					{
						// The true argument to ClearCurrentWorkSpace marks this as a
						// save-then-reset.
						ClearCurrentWorkSpace(true); // simple save
					}

				}
				else if (res == (int)DialogResult.No)
				{
					ClearCurrentWorkSpace(false); // do not save. Simple reset
				}
				else
				{
					CanReset = false;
				}
			}

			HandleMenuEnabling();

			return CanReset;
		}

		/// <summary>
		/// Recomputes the enabled and visible state of menus, toolbar buttons and tree actions from
		/// the session state; any exception is logged and swallowed, leaving the controls already
		/// updated as they are.
		/// </summary>
		public void HandleMenuEnabling()
		{
			TTreeNode graphTreeItem;
			try
			{
				// Flow controls are hidden before the thread check, so this happens even while the
				// UI is locked.
				if (ResultManager != null)
				{
					if (ResultManager.FlowSettings.IsEnabled == false)
					{
						btnStartFlow.Visible = false;
						btnFlowSeparator.Visible = btnStartFlow.Visible;
					}
				}

				if (m_ThreadRunning)
				{
					DisableMostUIElements();
					return;
				}

				Enabled = true;
				mnuChart.Enabled = true;
				FileMenu.Enabled = true;
				MainTBar.Enabled = true;
				HelpMenu.Enabled = true;
				EditMenu.Enabled = true;
				GraphMenu.Enabled = true;
                Reports.Enabled = true;
                mnuTools.Enabled = true;
				mnuWindows.Enabled = true;
				btnNew.Enabled = true;
				btnOpenRes.Enabled = true;
				GraphsTreeView.ReadOnly = false;
				Templates1.Enabled = true;

				Save1.Enabled = (m_bDataChanged || ChartChanged) ? true : false;
				btnSave.Enabled = Save1.Enabled;

				bool connectedToTD = IsConnectedToTDOldMode();
				// SaveAs.Enabled serves as the "a session with results is open and not in old TD
				// mode" flag; many items below copy it, and the layout-restore items take its
				// inverse.
				SaveAs.Enabled = (ResultManager.GetResultCount() > 0) && !connectedToTD;
				mnuFileClose.Enabled = SaveAs.Enabled;
				mnuRestoreDefaultLayout.Enabled = !SaveAs.Enabled;
				mnuRestoreClassicLayout.Enabled = !SaveAs.Enabled;

				mnuImportExtData.Enabled = SaveAs.Enabled;
				ActionStartSLA.Enabled = SaveAs.Enabled;
				ActionStartFlow.Enabled = SaveAs.Enabled;

				// Delete needs a closable session that has been saved to disk and no old-mode TD
				// connection.
				mnuFileDelete.Enabled = (mnuFileClose.Enabled && ResultManager.WorkSpaceSaved && !IsConnectedToTDOldMode()) ? true : false;

				// Undo and redo follow the active chart form and stay off while the workspace is
				// being cleared. Notes are editable only when a graph is active.
				if (ActiveGraph != null && AllGraphs.Count > 0)
				{
					if ((frmNotesView as TNotesForm).NotesMemo != null)
					{
						(frmNotesView as TNotesForm).NotesMemo.ReadOnly = false;
					}
					if (!m_ClearingWorkspace && IsChartForm(ActiveGraph.Tag))
					{
						mnuUndoAction.Enabled = (ActiveGraph.Tag as LraChartForm.TLra_ChartForm).GetUndoEnable();
						mnuRedoAction.Enabled = (ActiveGraph.Tag as LraChartForm.TLra_ChartForm).GetRedoEnable();
						btnUndoAction.Enabled = mnuUndoAction.Enabled;
						btnRedoAction.Enabled = mnuRedoAction.Enabled;
					}
					else
					{
						mnuUndoAction.Enabled = false;
						mnuRedoAction.Enabled = false;
						btnUndoAction.Enabled = false;
						btnRedoAction.Enabled = false;
					}
				}
				else
				{
					mnuUndoAction.Enabled = false;
					mnuRedoAction.Enabled = false;
					btnUndoAction.Enabled = mnuUndoAction.Enabled;
					btnRedoAction.Enabled = mnuRedoAction.Enabled;
					(frmNotesView as TNotesForm).NotesMemo.ReadOnly = true;
				}

				graphTreeItem = GraphsTreeView.Selected;
				if (graphTreeItem != null)
				{
					// A tree node can be deleted or renamed only if it holds a dock window and is
					// not the summary node.
					if ((graphTreeItem.Data is DockContentWrapper.TDockContentWrapper) && (string.CompareOrdinal(graphTreeItem.Text, LraConstants.Units.LraConstants.SUMMARY_UI_NAME) != 0))
					{
						DeleteGraph2.Enabled = true;
					}
					else
					{
						DeleteGraph2.Enabled = false;
					}
				}
				else
				{
					DeleteGraph2.Enabled = false;
				}

				if (ActiveGraph != null)
				{
					// The summary report counts as one graph, so with a summary open, printing
					// needs at least one other graph; without a summary, any active graph is
					// enough.
					if ((AllGraphs.Count > 1) || (m_SummaryReport == null))
					{
						mnuPrint.Enabled = true;
					}
					else
					{
						mnuPrint.Enabled = false;
					}
				}
				else
				{
					mnuPrint.Enabled = false;
				}

				btnPrint.Enabled = true;
				ActionAddGraph.Enabled = SaveAs.Enabled;

				lblDeleteGraphGraphsTree.Enabled = DeleteGraph2.Enabled;
				lblRenameGraphGraphsTree.Enabled = DeleteGraph2.Enabled;

				if ((ActiveGraph != null) && IsChartForm(ActiveGraph.Tag) && DeleteGraph2.Enabled)
				{
					lblDuplicateGraphGraphsTree.Enabled = true;
				}
				else
				{
					lblDuplicateGraphGraphsTree.Enabled = false;
				}

				// A graph moves down or up only when the neighbouring node also holds a dock
				// window, so graphs never move past non-graph nodes.
				btnMoveGraphDownGraphsTree.Enabled = graphTreeItem != null &&
					graphTreeItem.Data is DockContentWrapper.TDockContentWrapper &&
					graphTreeItem.GetNext() != null &&
					graphTreeItem.GetNext().Data is DockContentWrapper.TDockContentWrapper;
				btnMoveGraphUpGraphsTree.Enabled = graphTreeItem != null &&
					graphTreeItem.Data is DockContentWrapper.TDockContentWrapper &&
					graphTreeItem.GetPrev() != null &&
					graphTreeItem.GetPrev().Data is DockContentWrapper.TDockContentWrapper;
				actViewRTS.Enabled = ActionAddGraph.Enabled;
				ActionGlobalFilter.Enabled = SaveAs.Enabled;
				btnGlobFilter.Enabled = SaveAs.Enabled;
				btnStartFlow.Enabled = SaveAs.Enabled;
				ActionDuplicateGraph.Enabled = ActiveGraph != null && !IsReportForm(ActiveGraph.Tag) && IsChartForm(ActiveGraph.Tag) && DeleteGraph2.Enabled;
				mnuSesUnfo.Enabled = SaveAs.Enabled;
				mnuRename.Enabled = DeleteGraph2.Enabled;

				Copy1.Enabled = SaveAs.Enabled;

				if (ActiveGraph != null && IsChartForm(ActiveGraph.Tag))
				{
					CopyGraph.Enabled = true;
					CopyGraphData.Enabled = frmGridView.GridDataLoaded;
					CopyRawData.Enabled = frmRawData.GridDataLoaded;
				}
				else
				{
					CopyGraph.Enabled = false;
					CopyGraphData.Enabled = false;
					CopyRawData.Enabled = false;
				}

				// Report generation follows the same count rule as printing: at least one graph
				// besides the summary.
				if ((m_SummaryReport != null && AllGraphs.Count > 1) || m_SummaryReport == null && AllGraphs.Count > 0)
				{
					ActionReportGen.Enabled = true;
					btnHTMLRep.Enabled = true;
				}
				else
				{
					ActionReportGen.Enabled = false;
					btnHTMLRep.Enabled = false;
				}

				Action_WebCopy.Enabled = IsSummaryFormActive();
				CrossWithResult1.Enabled = !IsConnectedToTD();
				btnCrossWithResult.Enabled = CrossWithResult1.Enabled;
				// Full-data import is offered only for a single result in summary-data mode while
				// no import thread is running.
				mnuFullDataImport.Enabled = ResultManager.SummaryDataMode && ResultManager.GetResultCount() == 1 && !m_FullDataThreadActive;
				CrystalReports1.Visible = Lra_Functions.Units.Lra_Functions.bEnableCrystalReports;
				CrystalReports1.Enabled = ResultManager.GetResultCount() == 1;
				// EJB options are shown only when the result has data for the "ejb_class" event.
				if (m_ResultManager.CheckIfDataExistForEventEx("ejb_class", ""))
				{
					EjbOptionsMenuItem.Visible = true;
					EjbOptionsMenuItem.Enabled = true;
				}
				else
				{
					EjbOptionsMenuItem.Visible = false;
				}
				mnuImpMonSett.Enabled = (Lra_Functions.Units.Lra_Functions.g_InstallMode == LraResult.TLra_InstallMode.RMTMON);
				mnuExpMonSett.Enabled = (Lra_Functions.Units.Lra_Functions.g_InstallMode == LraResult.TLra_InstallMode.RMTMON);
				// Both transaction breakdown items are disabled when data was created in design
				// mode or aggregated on transactions, unless the mode is extended.
				DetailedTransaction1.Enabled = !((m_ResultManager.DataCollectionInfo.DataCreationMode == TLra_CollectionMode.DESIGN_MODE ||
					m_ResultManager.DataCollectionInfo.bAggOnTrnas) &&
					m_ResultManager.DataCollectionInfo.DataCreationMode != TLra_CollectionMode.EXTENDED_MODE);
				TransactionPerformancebyVuser1.Enabled = !((m_ResultManager.DataCollectionInfo.DataCreationMode == TLra_CollectionMode.DESIGN_MODE ||
					m_ResultManager.DataCollectionInfo.bAggOnTrnas) &&
					m_ResultManager.DataCollectionInfo.DataCreationMode != TLra_CollectionMode.EXTENDED_MODE);
				if (ResultManager.GetResultCount() > 0)
				{
					mnuMSWordRep.Enabled = true;
					Action_NewReport.Enabled = true;
				}
				else
				{
					mnuMSWordRep.Enabled = false;
					Action_NewReport.Enabled = false;
				}
				// SLA configuration requires exactly one result with SLA enabled.
				if (ResultManager.GetResultCount() == 1 && ResultManager.IsSLAEnabled())
				{
					ActionConfigSLA.Enabled = true;
				}
				else
				{
					ActionConfigSLA.Enabled = false;
				}

				if (ActionShowStartPage != null)
				{
					ActionShowStartPage.Enabled = !SaveAs.Enabled;
				}
			}
			catch (Exception eex)
			{
				LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Error in HandleMenuEnabling: " + eex.Message);
			}
		}

		// Free the current worksapce   #22717
		public void FreeWorkSpace([DefaultParameterValue(true)] bool toSave)
		{
			int i;
			int iLast;

			/* Let SessionMgr know about the data reset which follows */
			m_SessionMgr.BeforeResultsChanged();

			m_ResultManager.ClearWiseQueryRecords();

			if (GraphsTreeView.Items.GetFirstNode() != null)
			{
				// Errors while saving individual views are ignored so that the teardown always
				// goes ahead.
				try
				{
					iLast = NodeViewList.Count - 1;
					for (i = 0; i <= iLast; i++)
					{
						(NodeViewList[i] as LRView.TLra_ChartView).Save();
					}
				}
				catch (Exception)
				{
				}
				if (toSave)
				{
					SaveWorkspace();
				}
				iLast = NodeViewList.Count - 1;
				for (i = 0; i <= iLast; i++)
				{
					(NodeViewList[i] as LRView.TLra_ChartView).ClearDocument();
				}
				try
				{
					// m_ClearingWorkspace keeps HandleMenuEnabling from querying undo state on
					// forms that are being destroyed. Tree change handling is switched off during
					// teardown and switched back on in the finally.
					m_ClearingWorkspace = true;
					HandleGraphsTreeViewChange(false);
					// The loop keeps destroying the first tab until the list is empty, so
					// DestroyTab must remove the tab from AllGraphs.
					while (AllGraphs.Count > 0)
					{
						DestroyTab(AllGraphs[0]);
					}
					this.GraphsTreeViewForm.ClearTree();
				}
				finally
				{
					HandleGraphsTreeViewChange(true);
					m_SessionMgr.AfterResultChanged();
					m_ClearingWorkspace = false;
				}

				HandleBreakdownWindow(true);
				m_ChartViewFactory.Clear();
				m_ChildToolBar = null;
				m_bDataChanged = false;
				ChartChanged = false;
				m_SummaryReport = null;
				m_SummaryTag = null;
				// -1 marks that no TD run or test is linked to the session.
				m_LastTDRunId = -1;
				m_LastTDTestId = -1;
				m_CurrentTab = null;
				m_BreakdownTree.ClearAll();
			}
		}
	}
}
