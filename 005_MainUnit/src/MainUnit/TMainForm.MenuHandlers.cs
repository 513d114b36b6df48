/*
 * Event handlers for the main form's menus, actions, graph tree view, breakdown popup and help
 * items, most of which pass work on to other TMainForm members. Tree nodes carry a
 * TDockContentWrapper in Data, and its Tag holds the view form: chart, report or summary, with the
 * summary form excluded from renaming, undo and multi-graph printing. A shared static counter,
 * NumOfOpenDialogsThroughShowModal, is raised around modal dialogs and lowered in finally blocks.
 * ApplicationIdleHandler reads that counter to decide whether FullDataReadyFunction may run, and
 * resets it to zero if it has gone below zero. Both print paths save every node view first, then
 * print through TPrintGraph between BeginDoc and EndDoc.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LRTypes;
using System;

namespace MainUnit
{
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		/// <summary>
		/// Shows the About dialog modally. The counter is raised inside try and lowered in finally
		/// next to Free, so the idle handler sees an open dialog for exactly as long as it is
		/// shown.
		/// </summary>
		public void HelpAboutMenuClick(object Sender)
		{
			HelpAbout.TAboutForm self = new HelpAbout.TAboutForm(this);
			try
			{
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				self.ShowModal();
			}
			finally
			{
				self.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
		}

		/// <summary>
		/// Closes the active graph, but not while a graph move is in progress or when no graph is
		/// active.
		/// </summary>
		public void ActionDeleteGraphExecute(object Sender)
		{
			if (!this.m_MovingGraph_IsInProgress && this.ActiveGraph != null)
			{
				// Called with false before the close and with true in finally, so the second call
				// runs even if Close throws.
				this.InitGraphsTreeView_AddOrRemoveHandlers(false);
				try
				{
					LogUtils.TLog.Log(LogUtils.TLog.eLogLevel.JAVA_ONLY, "Deleting Active Graph - start");
					// Focus is read before Close, which can move it, and the tree view gets focus
					// back only if it had it beforehand.
					bool willFocusGraphsTreeViewAfterwards = this.GraphsTreeView.Focused();
					this.ActiveGraph.Close();
					if (willFocusGraphsTreeViewAfterwards)
					{
						this.GraphsTreeView.SetFocus();
					}
				}
				finally
				{
					this.InitGraphsTreeView_AddOrRemoveHandlers(true);
					LogUtils.TLog.Log(LogUtils.TLog.eLogLevel.JAVA_ONLY, "Deleting Active Graph - end");
				}
			}
		}

		public void CopyGraphClick(object Sender)
		{
			this.CopyGraphFactory(true);
		}

		public void CopyGraphDataClick(object Sender)
		{
			this.frmGridView.CopyToClipBoard();
		}

		public void CopyNotesClick(object Sender)
		{
			this.frmNotesView.CopyToClipBoard();
		}

		public void CopyRawDataClick(object Sender)
		{
			// The raw data view is copied only when PopulateRawData reports success.
			if (this.PopulateRawData())
			{
				this.frmRawData.CopyToClipBoard();
			}
		}

		public void AddResult1Click(object Sender)
		{
			this.ShowCrossResultsDialog();
		}

		public void New1Click(object Sender)
		{
			this.ShowNewDialog();
		}

		public void Save1Click(object Sender)
		{
			// With an empty tree there is nothing to save, so the changed flag is cleared and
			// nothing is written.
			if (this.GraphsTreeView.Items.Count <= 0)
			{
				this.m_bDataChanged = false;
				return;
			}
			// Both connection modes send an already saved workspace to SaveWorkspace. An unsaved
			// one goes to the session save handler in the connected old mode, and to the Save As
			// path otherwise.
			if (this.IsConnectedToTDOldMode())
			{
				if (this.m_bWSNotSaved)
				{
					this.HandleTDSaveSession();
					return;
				}
				this.SaveWorkspace();
				return;
			}
			else
			{
				if (this.m_bWSNotSaved)
				{
					this.SaveAsWorkSpace("Save As", false, "");
					return;
				}
				this.SaveWorkspace();
				return;
			}
		}

		public void SaveAsClick(object Sender)
		{
			// Same call as Save's unsaved branch, except that the second argument is true rather
			// than false.
			this.SaveAsWorkSpace("Save As", true, "");
		}

		public void zAddGraph(object Sender)
		{
			LogUtils.TLog.Log(LogUtils.TLog.eLogLevel.JAVA_ONLY, "*** Add new GRAPH");
			LRTreeForm.TTreeForm lraTreeForm = null;
			// The tree dialog opens only when results exist; otherwise an empty-workspace message
			// is shown.
			if (this.ResultManager.GetResultCount() > 0)
			{
				lraTreeForm = new LRTreeForm.TTreeForm(this);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				try
				{
					// The same dialog is shown again each time ShowModal returns 1, and the loop
					// ends on any other result.
					while (lraTreeForm.ShowModal() == 1)
					{
					}
				}
				finally
				{
					// The nested try makes the counter decrement run even if Free throws.
					try
					{
						lraTreeForm.Free();
					}
					finally
					{
						Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
					}
				}
			}
			else
			{
				Forms.Application.MessageBox(LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE, Forms.Application.Title, 64);
			}
			LogUtils.TLog.Log(LogUtils.TLog.eLogLevel.JAVA_ONLY, "*** End of Add new GRAPH");
		}

		public void tabChanged(object Sender)
		{
		}

		public void FileCloseAll(object Sender)
		{
			int i = 0;
			// Saves and then clears the document of every node view before any graph is freed.
			int num = this.NodeViewList.Count - 1;
			for (i = 0; i <= num; i++)
			{
				((this.NodeViewList[i] as LRView.TLra_ChartView) as LRView.TLra_TabView).Save();
				(this.NodeViewList[i] as LRView.TLra_ChartView).ClearDocument();
			}
			// Walks AllGraphs from the last index down, which keeps the lower indices valid if an
			// entry leaves the list as it is freed.
			for (i = this.AllGraphs.Count - 1; i >= 0; i--)
			{
				TObjectHelper.Free(this.AllGraphs[i]);
			}
		}

		/// <summary>
		/// Runs on each application idle pass: it flushes leftover chart controls and actions,
		/// refreshes menus and the caption, starts full-data processing when allowed, updates the
		/// connection status bar and carries out a pending close request.
		/// </summary>
		public void ApplicationIdleHandler(object Sender, ref bool Done)
		{
			// Old controls are cleared before the views toolbar is rebuilt for the active chart
			// view, and old actions only after the rebuild.
			if (LraChartForm.Units.LraChartForm.GOldActions.Count > 0 || LraChartForm.Units.LraChartForm.GOldControls.Count > 0)
			{
				Workarounds.Units.Workarounds.ClearComponentList(LraChartForm.Units.LraChartForm.GOldControls);
				if (this.ActiveGraph != null)
				{
					this.UpdateViewsdxBar(this.ActiveGraph.Tag as LRView.TLra_TabChartView);
				}
				Workarounds.Units.Workarounds.ClearComponentList(LraChartForm.Units.LraChartForm.GOldActions);
			}
			// Any exception in this block is logged with its class name and message and not
			// rethrown, so the remaining idle steps still run.
			try
			{
				this.HandleMenuEnabling();
				if (this.ActiveGraph != null && !this.IsSummaryForm(this.ActiveGraph.Tag))
				{
					(this.ActiveGraph.Tag as LRView.TLra_TabView).UpdateMenus();
				}
				// An edit in the notes view marks the chart as changed, and the notes flag is
				// reset so the same edit is counted once.
				if ((this.frmNotesView as UserNotes.TNotesForm).MemeChanged)
				{
					this.ChartChanged = true;
					(this.frmNotesView as UserNotes.TNotesForm).MemeChanged = false;
				}
				// If the session name is missing from the caption, the caption is rebuilt as the
				// title, " - " and the session name. For example, title "Analysis" and session
				// "run1" give "Analysis - run1", and summary mode then appends " (Summary Data)"
				// once.
				string tstr = this.Caption;
				if (!string.IsNullOrEmpty(this.m_SessionName))
				{
					if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(tstr, this.m_SessionName)))
					{
						this.Caption = string.Concat(Forms.Application.Title, " - ", this.m_SessionName);
					}
					if (this.ResultManager.SummaryDataMode && string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(this.Caption, " (Summary Data)")))
					{
						this.Caption += " (Summary Data)";
					}
				}
				else if (string.CompareOrdinal(this.Caption, Forms.Application.Title) != 0)
				{
					this.Caption = Forms.Application.Title;
				}
				// The counter is clamped so that an extra decrement cannot leave it negative.
				if (Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal <= 0)
				{
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = 0;
				}
			}
			catch (Exception e)
			{
				LogUtils.TLog.Log(LogUtils.TLog.eLogLevel.JAVA_ONLY, SysUtils.Format("OnIdle exception (%s): %s", new object[]
				{
					TObjectHelper.ClassName(e),
					e.Message
				}));
			}
			// Full-data processing starts only when it is pending and no counted modal dialog is
			// open. While dialogs are open, status panel 2 shows the close-all-dialogs message and
			// the check repeats on the next idle pass.
			if (this.m_CanCallFullDataFunction && Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal <= 0)
			{
				this.FullDataReadyFunction();
			}
			else if (this.m_CanCallFullDataFunction)
			{
				this.StatusBar.Panels[2].Text = LraConstants.Units.LraConstants.CLOSE_ALL_DLG;
			}
			this.UpdateConnectionStatusBar();
			// A pending close request is carried out from the idle handler through ExitExecute.
			if (this.m_bCloseApp)
			{
				this.ExitExecute(null);
			}
		}

		public void ActionOpenFile0Execute(object Sender)
		{
			// The action's caption is parsed as the recent-file index, so a caption of "2" opens
			// entry 2. A null Sender reopens the last index used, and a non-numeric caption makes
			// StrToInt raise.
			if (Sender != null)
			{
				this.m_LastFileMenuIndex = SysUtils.StrToInt((Sender as Borland.Vcl.TAction).Caption);
			}
			this.OpenRecentFileByIndex(this.m_LastFileMenuIndex);
		}

		/// <summary>
		/// Ignored while a background thread runs. The root node (no parent) shows a session
		/// document in the description view, a node without a wrapper disables Properties, and any
		/// other node becomes the active graph.
		/// </summary>
		public void GraphsTreeViewChange(object Sender, TTreeNode Node)
		{
			if (this.m_ThreadRunning)
			{
				return;
			}
			TTreeNode Selected_Node = this.GraphsTreeView.Selected;
			this.SetHelpContextForGraphsTreeView();
			if (Selected_Node == null)
			{
				return;
			}
			if (Selected_Node.Parent == null)
			{
				this.mnuShowProperties.Enabled = true;
				this.frmDescView.SetDocument(new SessionDocument.TSessionDocument(this.ResultManager));
				return;
			}
			DockContentWrapper.TDockContentWrapper LDockContent = Selected_Node.Data as DockContentWrapper.TDockContentWrapper;
			if (LDockContent == null)
			{
				this.mnuShowProperties.Enabled = false;
				return;
			}
			this.mnuShowProperties.Enabled = true;
			if (this.IsSummaryForm(LDockContent.Tag))
			{
				// Summary nodes are not renamed, so any label edit on them is ended with true.
				Selected_Node.EndEdit(true);
			}
			this.ActiveGraph = LDockContent;
			this.GraphsPagesChange(this.GraphsTreeView);
			// Focus returns to the tree only when the event came from the tree view itself.
			if (object.Equals(Sender, this.GraphsTreeView))
			{
				this.GraphsTreeView.SetFocus();
			}
		}

		/// <summary>
		/// Propagates a new node label S to the node text, tab text, view caption, chart name or
		/// report tab caption, and chart and chart-data titles, then refreshes views and marks the
		/// workspace changed. Summary views are left unchanged.
		/// </summary>
		public void GraphsTreeViewEdited(object Sender, TTreeNode Node, ref string S)
		{
			// An empty new name is ignored: S gives the node its old text back.
			if (Node != null && string.IsNullOrEmpty(S))
			{
				S = Node.Text;
				return;
			}
			// A null node or a node with no data has nothing to rename.
			if (Node == null || Node.Data == null)
			{
				return;
			}
			DockContentWrapper.TDockContentWrapper LDockContent = Node.Data as DockContentWrapper.TDockContentWrapper;
			if (!this.IsSummaryForm(LDockContent.Tag))
			{
				Node.Text = S;
				LDockContent.TabText = S;
				LRView.TLra_TabView LTabView = LDockContent.Tag as LRView.TLra_TabView;
				LTabView.Caption = S;
				if (this.IsChartForm(LDockContent.Tag))
				{
					((LTabView as LraChartForm.TLra_ChartForm) as LRView.TLra_TabView).UpdateChartName(S);
				}
				else if (this.IsReportForm(LDockContent.Tag))
				{
					(LTabView as LraReportViewFormObject.TLra_ReportView).TabCaption = S;
				}
				// Views without a chart document skip the title update; chart data is updated only
				// if the chart has it.
				LraChart.TLra_Chart LLra_Chart = LTabView.GetChartDocument();
				if (LLra_Chart != null)
				{
					LLra_Chart.ChartTitle = S;
					LraChartData.TLra_ChartData LData = LLra_Chart.GetChartDataObject();
					if (LData != null)
					{
						LData.ChartTitle = S;
					}
				}
				this.UpdateViews(LTabView);
				this.m_bDataChanged = true;
				if (this.IsChartForm(LDockContent.Tag))
				{
					(LTabView as LraChartForm.TLra_ChartForm).AddToActionList(13); // 13: the rename-graph action (TLra_ChartForm.GetActionName)
				}
			}
		}

		/// <summary>
		/// Starts an in-place edit only when the selected node holds a wrapper whose view is not
		/// the summary form; focus moves to the tree first.
		/// </summary>
		public void RnameGraphTreeItem(object Sender)
		{
			this.SetHelpContextForGraphsTreeView();
			if (this.GraphsTreeView.Selected != null && this.GraphsTreeView.Selected.Data is DockContentWrapper.TDockContentWrapper && !this.IsSummaryForm((this.GraphsTreeView.Selected.Data as DockContentWrapper.TDockContentWrapper).Tag))
			{
				TTreeNode LTreeNode = this.GraphsTreeView.Selected;
				this.GraphsTreeView.SetFocus();
				LTreeNode.EditText();
			}
		}

		/// <summary>
		/// Undo and Redo act only when the active graph's view is a chart form.
		/// </summary>
		public void ActionUndoClick(object Sender)
		{
			if (this.IsChartForm(this.ActiveGraph.Tag))
			{
				(this.ActiveGraph.Tag as LraChartForm.TLra_ChartForm).UnDoLastAction();
			}
		}

		public void ActionRedo(object Sender)
		{
			if (this.IsChartForm(this.ActiveGraph.Tag))
			{
				(this.ActiveGraph.Tag as LraChartForm.TLra_ChartForm).ReDoLastAction();
			}
		}

		/// <summary>
		/// Key presses go to the active graph form's own OnKeyDown handler, if it has one, unless
		/// the tree view has focus, so keys typed in the tree stay there.
		/// </summary>
		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (!this.GraphsTreeView.Focused() && this.ActiveGraph != null)
			{
				TForm aform = this.ActiveGraph.Tag as TForm;
				if (aform.OnKeyDown != null)
				{
					aform.OnKeyDown(Sender, ref Key, Shift);
				}
			}
		}

		/// <summary>
		/// While a background thread runs, add, delete, rename and duplicate are all disabled.
		/// Otherwise add and delete follow their other menu copies, rename follows delete, and
		/// duplicate is enabled only for chart forms.
		/// </summary>
		public void CheckEnabledItems(object Sender)
		{
			if (this.m_ThreadRunning)
			{
				this.mnuAddGraph.Enabled = false;
				this.mnuDeleteGraph.Enabled = false;
				this.RenameGraph.Enabled = false;
				this.ActionDuplicateGraph.Enabled = false;
				return;
			}
			this.mnuAddGraph.Enabled = this.AddGraph2.Enabled;
			this.mnuDeleteGraph.Enabled = this.DeleteGraph2.Enabled;
			this.RenameGraph.Enabled = this.DeleteGraph2.Enabled;
			if (this.ActiveGraph != null && this.IsChartForm(this.ActiveGraph.Tag))
			{
				this.ActionDuplicateGraph.Enabled = true;
				return;
			}
			this.ActionDuplicateGraph.Enabled = false;
		}

		/// <summary>
		/// Each report item first checks CheckIfCanProduceCrystalReports. Some reports also take
		/// the metadata module from the result manager.
		/// </summary>
		public void ScenarioExecution1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowScenarioExecutionReport(this.ResultManager.GetMetadataHandle().MetadataModule);
			}
		}

		public void FailedTransaction1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowFailedTransactionReport();
			}
		}

		public void FailedVusers1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowFailedVusersReport(this.ResultManager.GetMetadataHandle().MetadataModule);
			}
		}

		public void DataPoint1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowDataPointReport();
			}
		}

		public void DetailedTransaction1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowDetailedTransactionReport();
			}
		}

		public void TransactionPerformancebyVuser1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowTransactionPerformancebyVuserReport(this.ResultManager.GetMetadataHandle().MetadataModule);
			}
		}

		public void TransactionPerformanceSummary1Click(object Sender)
		{
			if (this.CheckIfCanProduceCrystalReports())
			{
				this.MainReports.ShowTransactionPerformanceSummaryReport(this.ResultManager.GetMetadataHandle().MetadataModule);
			}
		}

		/// <summary>
		/// Prints only the active graph, after saving every node view.
		/// </summary>
		public void btnPrintClick(object Sender)
		{
			if (this.GraphsTreeView.Items.Count == 0)
			{
				Forms.Application.MessageBox(LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE, Forms.Application.Title, 64);
				return;
			}
			int i = 0;
			int num = this.NodeViewList.Count - 1;
			for (i = 0; i <= num; i++)
			{
				((this.NodeViewList[i] as LRView.TLra_ChartView) as LRView.TLra_TabView).Save();
			}
			if (this.ActiveGraph != null)
			{
				// A print request is refused while the printer is already printing.
				if (Printers.Printer().Printing)
				{
					Dialogs.ShowMessage(LraConstants.Units.LraConstants.PRINTING_IN_PROGRESS);
					return;
				}
				// The summary form is printed from its browser without a prompt. The code waits
				// until the browser is idle and complete both before and after the print command,
				// and the update mode is restored in finally, also on the return path.
				if (this.IsSummaryForm(this.ActiveGraph.Tag))
				{
					try
					{
						this.UpdateByMode((int)global::Lra_Functions.TMainFormUpdateMode.mumImportDr);
						while (this.m_SummaryReport.SummaryBrowser.Busy || this.m_SummaryReport.SummaryBrowser.ReadyState != Interop.SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
						{
							Forms.Application.ProcessMessages();
						}
						IOleCommandTarget oCManager = (IOleCommandTarget)this.m_SummaryReport.SummaryBrowser.Document;
						object OLECMD = IntPtr.Zero;
						object OLECMDI = IntPtr.Zero;
						this.m_SummaryReport.SummaryBrowser.ExecWB(Interop.SHDocVw.OLECMDID.OLECMDID_PRINT, Interop.SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER, ref OLECMD, ref OLECMDI);
						while (this.m_SummaryReport.SummaryBrowser.Busy || this.m_SummaryReport.SummaryBrowser.ReadyState != Interop.SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE)
						{
							Forms.Application.ProcessMessages();
						}
						return;
					}
					finally
					{
						this.UpdateByMode((int)global::Lra_Functions.TMainFormUpdateMode.mumOpenFile);
					}
				}
				// Other views print without graph details or user notes, and EndDoc runs even if
				// Print throws.
				PrintGraph.TPrintGraph LPrintGraph = new PrintGraph.TPrintGraph(this.ActiveGraph.Tag as LRView.TLra_TabView, false, false);
				try
				{
					Printers.Printer().BeginDoc();
					try
					{
						LPrintGraph.Print();
					}
					finally
					{
						Printers.Printer().EndDoc();
					}
				}
				finally
				{
					LPrintGraph.Free();
				}
			}
		}

		/// <summary>
		/// Prints a user-chosen set of graphs. Candidates are all non-summary views, and nothing
		/// happens if there are none.
		/// </summary>
		public void mnuPrintClick(object Sender)
		{
			if (this.GraphsTreeView.Items.Count == 0)
			{
				Forms.Application.MessageBox(LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE, Forms.Application.Title, 64);
				return;
			}
			if (Printers.Printer().Printing)
			{
				Dialogs.ShowMessage(LraConstants.Units.LraConstants.PRINTING_IN_PROGRESS);
				return;
			}
			int num = this.NodeViewList.Count - 1;
			for (int i = 0; i <= num; i++)
			{
				(this.NodeViewList[i] as LRView.TLra_TabView).Save();
			}
			// The array grows by one slot per view, so three non-summary views out of four graphs
			// give length 3.
			object[] AllGraphsArray = new object[0];
			int num3 = this.AllGraphs.Count - 1;
			for (int i = 0; i <= num3; i++)
			{
				if (!this.IsSummaryForm(this.AllGraphs[i].Tag))
				{
					LRView.TLra_TabView tabView = this.AllGraphs[i].Tag as LRView.TLra_TabView;
					Array.Resize(ref AllGraphsArray, AllGraphsArray.Length + 1);
					AllGraphsArray[AllGraphsArray.Length - 1] = tabView;
				}
			}
			if (AllGraphsArray.Length <= 0)
			{
				return;
			}
			// When the summary form is active, null is passed as the active graph to the print
			// configuration.
			object ActiveGraphTag;
			if (this.IsSummaryForm(this.ActiveGraph.Tag))
			{
				ActiveGraphTag = null;
			}
			else
			{
				ActiveGraphTag = (this.ActiveGraph.Tag as LRView.TLra_TabView);
			}
			PrintConfig.Units.PrintConfig.PrintConfiguration = new PrintConfig.TPrintConfiguration(null, AllGraphsArray, ActiveGraphTag, PrintConfig.TPrintConfiguration.TPrintFormCreateTag.Default);
			try
			{
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				// The system print dialog appears only after the configuration dialog returns 1.
				// An exception from Execute counts as accepted, and a cancel returns with the
				// finally block still run.
				if (PrintConfig.Units.PrintConfig.PrintConfiguration.ShowModal() == 1)
				{
					TPrintDialog PDialog = new TPrintDialog(null);
					bool Result;
					try
					{
						Result = PDialog.Execute();
					}
					catch (Exception)
					{
						Result = true;
					}
					finally
					{
						PDialog.Free();
					}
					if (!Result)
					{
						return;
					}
					try
					{
						Printers.Printer().BeginDoc();
						Printers.Printer().Title = this.m_SessionName;
						int AmountOfSettedGraphs = 0;
						object[] selectedGraphs = PrintConfig.Units.PrintConfig.PrintConfiguration.SelectedGraphs;
						int num6 = ((selectedGraphs != null) ? selectedGraphs.Length : 0) - 1;
						// For each selected graph the tree is searched for the node whose view
						// matches. The inner break stops at the first match, so each selection
						// prints at most once.
						for (int i = 0; i <= num6; i++)
						{
							int num7 = this.GraphsTreeView.Items.Count - 1;
							for (int k = 0; k <= num7; k++)
							{
								if (this.GraphsTreeView.Items[k].Data is DockContentWrapper.TDockContentWrapper)
								{
									LRView.TLra_TabView CurrentGraph = (this.GraphsTreeView.Items[k].Data as DockContentWrapper.TDockContentWrapper).Tag as LRView.TLra_TabView;
									if (object.Equals(PrintConfig.Units.PrintConfig.PrintConfiguration.SelectedGraphs[i], CurrentGraph))
									{
										PrintGraph.TPrintGraph LPrintGraph = new PrintGraph.TPrintGraph(CurrentGraph, PrintConfig.Units.PrintConfig.PrintConfiguration.GraphDetailsBox.Checked, PrintConfig.Units.PrintConfig.PrintConfiguration.UsersNotesBox.Checked);
										try
										{
											byte PrintTries = 0;
											// Up to four attempts per graph, with a 2.5 second
											// pause after each failure. A failure on the fourth
											// attempt is dropped without notice, and every graph
											// after the first that prints starts on a new page.
											do
											{
												PrintTries++;
												try
												{
													if (AmountOfSettedGraphs > 0)
													{
														Printers.Printer().NewPage();
													}
													LPrintGraph.Print();
													AmountOfSettedGraphs++;
												}
												catch (Exception)
												{
													SysUtils.Sleep(2500);
													continue;
												}
												break;
											}
											while (PrintTries < 4);
										}
										finally
										{
											LPrintGraph.Free();
										}
										// The active non-summary view is repainted after each
										// printed graph.
										if (this.ActiveGraph != null && !this.IsSummaryForm(this.ActiveGraph.Tag))
										{
											(this.ActiveGraph.Tag as LRView.TLra_TabView).QuickRepaint();
										}
										break;
									}
								}
							}
						}
					}
					finally
					{
						Printers.Printer().EndDoc();
					}
				}
			}
			finally
			{
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				PrintConfig.Units.PrintConfig.PrintConfiguration.Free();
			}
		}

		/// <summary>
		/// Opens help at context 0.
		/// </summary>
		public void ContentsAndIndexClick(object Sender)
		{
			Forms.Application.HelpContext(0);
		}

		/// <summary>
		/// Opens the support site URL from the culture provider through ShellExecute.
		/// </summary>
		public void TechnicalSupportOnline1Click(object Sender)
		{
			string Url = AnalysisCultureInfoProvider.Units.AnalysisCultureInfoProvider.GetHpSupportSiteUrl();
			ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, Url, "", "", 3);
		}

		/// <summary>
		/// Same as the support item, but opens the provider's web site URL.
		/// </summary>
		public void SolnoRexontheWeb1Click(object Sender)
		{
			string Url = AnalysisCultureInfoProvider.Units.AnalysisCultureInfoProvider.GetHpWebSiteUrl();
			ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, Url, "", "", 3);
		}

		/// <summary>
		/// Editing is refused for the node titled with the summary name and for any node without a
		/// wrapper.
		/// </summary>
		public void GraphsTreeViewbeingEdited(object Sender, TTreeNode Node, ref bool AllowEdit)
		{
			if (string.CompareOrdinal(Node.Text, LraConstants.Units.LraConstants.SUMMARY_UI_NAME) == 0 || Node.Data as DockContentWrapper.TDockContentWrapper == null)
			{
				AllowEdit = false;
			}
		}

		public void OptionClicked(object Sender)
		{
			this.GoToolsOptions(TToolsOptionsTab.GENERAL_TAB);
		}

		public void BreakdownUITreeDblClick(object Sender)
		{
			this.m_BreakdownTree.WasDblClicked();
		}

		/// <summary>
		/// The splitter and form resize both re-lay the breakdown window with the same false
		/// argument.
		/// </summary>
		public void BottomSplitterMoved(object Sender)
		{
			this.HandleBreakdownWindow(false);
		}

		public void BreakdownPopupMenuPopup(object Sender)
		{
			// Prepares the breakdown tree first, then lets it update each popup item.
			this.m_BreakdownTree.OnPopupShow();
			this.m_BreakdownTree.UpdateBreakdownMenuItem(this.menuBreak);
			this.m_BreakdownTree.UpdateWebPagesBreakdownForTransactionMenuItem(this.menuWebPagesBreakdownFor);
			this.m_BreakdownTree.UpdateShowOnlySelectedMenuItem(this.menuShowOnlySelected);
		}

		public void menuShowOnlySelectedClick(object Sender)
		{
			this.m_BreakdownTree.ShowOnlySelectedWasClicked();
		}

		public void menuBreakClick(object Sender)
		{
			this.m_BreakdownTree.BreakDownFromPopUp();
		}

		public void menuWebPagesBreakdownForClick(object Sender)
		{
			this.m_BreakdownTree.WebPagesBreakdownForTransactionFromPopUp();
		}

		public void LoadTemplateMenuClick(object Sender)
		{
			this.LoadTemplate("", false, false);
		}

		/// <summary>
		/// Counted as a modal dialog while the message may show. If the full-data thread is active,
		/// only the message appears, and TemplateOptions runs only after the finally block when it
		/// is not active.
		/// </summary>
		public void TemplatesClick(object Sender)
		{
			try
			{
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				if (this.m_FullDataThreadActive)
				{
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_FD_BK_CANT_APPT, TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, -1);
					return;
				}
			}
			finally
			{
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
			}
			this.TemplateOptions();
		}

		public void FormResize(object Sender)
		{
			this.HandleBreakdownWindow(false);
		}
	}
}
