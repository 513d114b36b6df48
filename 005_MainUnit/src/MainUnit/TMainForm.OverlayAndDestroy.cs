/*
 * Drives the main form's chart tabs: it shows or hides the breakdown tree panel, builds overlay,
 * tile or correlate views from the active chart, loads and saves workspace results, closes tabs
 * and tears the form down. These methods share the form's state: ActiveGraph, the AllGraphs and
 * NodeViewList collections, and the dock panels in m_DockContentImages. OverlayGraphs fills the
 * overlay dialog with compatible charts and inserts the new view through the chart view factory.
 * It then calls HandleBreakdownWindow so the breakdown panel matches whichever tab is active
 * afterwards. Destroy frees owned objects in a fixed order and is guarded so it only runs once.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MainUnit
{
	public partial class TMainForm : global::LraBaseForm.TAForm, global::MainUnitInf.IMainForm
	{
		/// <summary>
		/// Makes the breakdown dock panel match the active tab. The panel is shown only when that
		/// tab's chart has data that can be broken down, and it stays visible only if the resulting
		/// tree has child nodes. When BuildTree is false, the panel is shown without calling
		/// SetDocument, so whatever the tree already holds is reused.
		/// </summary>
		public void HandleBreakdownWindow(bool BuildTree = true)
		{
			bool showTree = false;
			// The && order matters: each test guards the cast in the next. The chart qualifies if
			// its data is not NoData and it is either single chart data with the BreakdownTree
			// flag set or breakdown data.
			if (ActiveGraph != null && IsChartForm(((Control)ActiveGraph).Tag) && ((Control)ActiveGraph).Tag is global::LraChartForm.TLra_ChartForm && !((global::LRView.TLra_TabView)(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm)).GetDocument().GetChartDataObject().NoData && (((global::LRView.TLra_TabView)(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm)).GetDocument().GetChartDataObject() is global::LraChartData.TLra_SingleChartData && ((global::LRView.TLra_TabView)(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm)).GetDocument().GetChartDataObject().BreakdownTree || ((global::LRView.TLra_TabView)(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm)).GetDocument().GetChartDataObject() is global::LraChartData.TLra_BreakdownData))
			{
				showTree = true;
			}
			// A chart that does not qualify hides the panel and clears the tree, so no stale nodes
			// remain for a later Show.
			if (!showTree)
			{
				if (m_DockContentImages.dcwBreakdownUITreeForm != null)
				{
					((WeifenLuo.WinFormsUI.Docking.DockContent)m_DockContentImages.dcwBreakdownUITreeForm).Hide();
				}
				if (m_BreakdownTree != null)
				{
					m_BreakdownTree.Clear();
				}
				return;
			}
			if (m_DockContentImages.dcwBreakdownUITreeForm != null)
			{
				((WeifenLuo.WinFormsUI.Docking.DockContent)m_DockContentImages.dcwBreakdownUITreeForm).Show();
			}
			((Control)ActiveGraph).Focus();
			if (BuildTree)
			{
				// Hands the active chart document to the breakdown tree, which fills
				// BreakdownUITree. That tree's content is checked next.
				m_BreakdownTree.SetDocument(((global::LRView.TLra_ChartView)(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm)).GetChartDocument());
			}
			// A chart can qualify and still give nothing to break down, for example a tree with
			// only a childless root. In that case the panel is hidden again and cleared.
			if (((TTreeView)BreakdownUITree).Items.Count == 0 || !((TTreeView)BreakdownUITree).Items[0].HasChildren)
			{
				if (m_DockContentImages.dcwBreakdownUITreeForm != null)
				{
					((WeifenLuo.WinFormsUI.Docking.DockContent)m_DockContentImages.dcwBreakdownUITreeForm).Hide();
				}
				if (m_BreakdownTree != null)
				{
					m_BreakdownTree.Clear();
				}
			}
			else if (((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm is global::LraBreakdownForm.TLra_BreakdownForm)
			{
				((((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm) as global::LraBreakdownForm.TLra_BreakdownForm).ShowChartIfOnPageBreakdown();
			}
		}

		/// <summary>
		/// Refreshes every node view in list order. The first exception stops the loop, so later
		/// views stay unrefreshed, and a single NO_TAB_DATA message box is shown instead.
		/// </summary>
		public void RefreshNodeViews()
		{
			try
			{
				int lastIndex = NodeViewList.Count - 1;
				for (int i = 0; i <= lastIndex; i++)
				{
					(NodeViewList[i] as global::LRView.TLra_ChartView).Refresh();
				}
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(global::LraConstants.Units.LraConstants.NO_TAB_DATA, Borland.Vcl.Units.Forms.Application.Title, 48);
			}
		}

		public void OverlayGraphs()
		{
			// With no tabs open it returns at once, and HandleBreakdownWindow is not called.
			if (AllGraphs.Count == 0)
			{
				return;
			}
			global::LraChart.TLra_Chart activeChart;
			global::LraChart.TLra_Chart otherChart;
			global::LraChart.TLra_Chart[] charts = null;
			global::LraChartData.TLra_ChartData chartData;
			string granularity;
			global::LRTypes.TLra_ChartType overlayType;
			bool ownsSecondChart;
			global::LraResult.TLra_Result[] results = null;
			activeChart = (((Control)ActiveGraph).Tag as global::LRView.TLra_ChartView).GetChartDocument();
			// Only these six chart types may serve as the base of an overlay. Any other type shows
			// NO_OVERLAY_MESSAGE1 and returns.
			if (activeChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_SINGLE && activeChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_OVERLAY && activeChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_SUMMARY && activeChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_BREAKDOWN_BUILDING_BLOCK && activeChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_BREAKDOWN && activeChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_HIDDEN)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(global::LraConstants.Units.LraConstants.NO_OVERLAY_MESSAGE1, Borland.Vcl.Units.Forms.Application.Title, 64);
				return;
			}
			chartData = activeChart.GetChartDataObject();
			try
			{
				// The granularity of dimension 0 is the key used for matching candidates. If the
				// data is missing, ELra_NoDataException reaches the outer catch, which shows
				// NO_OVERLAY_MESSAGE2.
				granularity = chartData.GetGranularityDimension(0);
				global::OverlayDialog.TOverlayDlg dialog = new global::OverlayDialog.TOverlayDlg((Component)this);
				// The open-dialog counter is decremented in the matching finally, so it stays
				// balanced even when filling the dialog throws.
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				try
				{
					// An overlay chart can only be overlaid further, so the tile and correlate
					// options are turned off for it.
					if (activeChart != null && activeChart.GetChartType() == global::LRTypes.TLra_ChartType.lrc_OVERLAY)
					{
						dialog.RadioTile.Enabled = false;
						dialog.RadioCorrelate.Enabled = false;
					}
					else
					{
						dialog.RadioTile.Enabled = true;
						dialog.RadioCorrelate.Enabled = true;
					}
					dialog.SetGraphTitle(activeChart.ChartTitle);
					int lastGraph = AllGraphs.Count - 1;
					for (int i = 0; i <= lastGraph; i++)
					{
						// Skips the active tab itself and any tab that is not a chart form.
						if (object.Equals(AllGraphs[i], ActiveGraph) || !IsChartForm(((Control)AllGraphs[i]).Tag))
						{
							continue;
						}
						otherChart = (((Control)AllGraphs[i]).Tag as global::LRView.TLra_ChartView).GetChartDocument();
						if (otherChart.GetChartType() == global::LRTypes.TLra_ChartType.lrc_SINGLE || otherChart.GetChartType() == global::LRTypes.TLra_ChartType.lrc_OVERLAY || otherChart.GetChartType() == global::LRTypes.TLra_ChartType.lrc_HIDDEN)
						{
							global::LRTypes.TDisplayOptions displayOptions = otherChart.DisplayOptions;
							global::LRTypes.TDisplayType displayType = displayOptions.DisplayType;
							// The display type is tested as a bit in the OverTimeDisplayTypes
							// mask, and only values 0 to 15 are tested. For example, display type
							// 3 checks bit 1<<3 = 8.
							if ((int)displayType >= 0 && (int)displayType < 16 && ((int)global::LRTypes.Units.LRTypes.OverTimeDisplayTypes & (1 << (int)displayType)) != 0)
							{
								try
								{
									// Null granularities compare as empty strings, so two charts
									// with no granularity match. A candidate whose data throws is
									// skipped silently.
									if ((otherChart.GetChartDataObject().GetGranularityDimension(0) ?? "") == (granularity ?? ""))
									{
										dialog.OverlayCombo.Items.AddObject(otherChart.ChartTitle, otherChart);
										dialog.FullGraphList.AddObject(otherChart.ChartTitle, otherChart);
										// Overlay charts go into the combo and the full list but
										// not into the filtered list.
										if (otherChart.GetChartType() != global::LRTypes.TLra_ChartType.lrc_OVERLAY)
										{
											dialog.FilteredGraphList.AddObject(otherChart.ChartTitle, otherChart);
										}
									}
								}
								catch (global::LraChartData.ELra_NoDataException)
								{
								}
								catch (Exception)
								{
								}
							}
						}
					}
					TComboBox overlayCombo = dialog.OverlayCombo;
					// With no candidate, EOverlayException carrying NO_OVERLAY_MESSAGE3 is thrown.
					// The inner finally frees the dialog, and the outer catch shows the message.
					if (overlayCombo.Items.Count > 0)
					{
						overlayCombo.ItemIndex = 0;
					}
					else
					{
						throw new EOverlayException(global::LraConstants.Units.LraConstants.NO_OVERLAY_MESSAGE3);
					}
					// The suggested title joins the two chart titles. For example, "Sales" with
					// the first candidate "Load" gives "Sales - Load".
					string newTitle = activeChart.ChartTitle + " - " + dialog.OverlayCombo.Items[dialog.OverlayCombo.ItemIndex];
					dialog.SetNewTitleEdit(newTitle);
					ownsSecondChart = false;
					// Any result other than 1 skips creation entirely. The dialog is still freed,
					// and the breakdown panel is still updated.
					if (dialog.ShowModal() == 1)
					{
						charts = new global::LraChart.TLra_Chart[2];
						charts[0] = activeChart;
						TComboBox selectedCombo = dialog.OverlayCombo;
						// A combo entry that is not a chart is treated as a chart template. A
						// chart is built from it against the first result, and ownsSecondChart
						// makes the finally free that temporary chart after the view is inserted.
						if (!(selectedCombo.Items.get_Objects(selectedCombo.ItemIndex) is global::LraChart.TLra_Chart))
						{
							ownsSecondChart = true;
							results = new global::LraResult.TLra_Result[1];
							results[0] = ResultManager.FirstResultObj();
							charts[1] = m_ChartViewFactory.ChartFactory.CreateChart((global::LraChart.TLra_ChartTemplate)selectedCombo.Items.get_Objects(selectedCombo.ItemIndex), results);
						}
						else
						{
							charts[1] = selectedCombo.Items.get_Objects(selectedCombo.ItemIndex) as global::LraChart.TLra_Chart;
						}
						if (dialog.RadioOverlay.Checked)
						{
							overlayType = global::LRTypes.TLra_ChartType.lrc_OVERLAY;
						}
						else if (dialog.RadioTile.Checked)
						{
							overlayType = global::LRTypes.TLra_ChartType.lrc_TILE;
						}
						else
						{
							// Correlation needs one line per input. With a single result, more
							// than one series is rejected. With several results, more than one
							// series is allowed only when the data has one series per result.
							// otherChart is reused here for the active chart's document.
							overlayType = global::LRTypes.TLra_ChartType.lrc_CORRELATE;
							global::Chart.TChart mainChart = (((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm).MainChart;
							otherChart = (((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm).GetChartDocument();
							if (ResultManager.GetResultCount() == 1)
							{
								if (mainChart.SeriesCount() > 1)
								{
									throw new EOverlayException(global::LraConstants.Units.LraConstants.SET_FILTER_TO_ONE_LINE);
								}
							}
							else if (mainChart.SeriesCount() > 1 && !otherChart.GetChartDataObject().IsOneSeriesPerResult())
							{
								throw new EOverlayException(global::LraConstants.Units.LraConstants.SET_FILTER_TO_ONE_LINE_PER_RESULT);
							}
						}
						// The hourglass cursor is reset in the finally, even when view creation
						// throws.
						Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crHourGlass;
						try
						{
							InserTab(m_ChartViewFactory.CreateChartView(overlayType, charts, dialog.NewTitleEdit.Text), true, true, null, true);
							// The lines below act on whatever ActiveGraph holds after InserTab. It
							// is standardized to follow the source data unless the view is a tile,
							// which is always unstandardized.
							if (chartData.StandardizedBool && overlayType != global::LRTypes.TLra_ChartType.lrc_TILE)
							{
								(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm).Standardize();
							}
							else
							{
								(((Control)ActiveGraph).Tag as global::LraChartForm.TLra_ChartForm).UnStandardize();
							}
						}
						finally
						{
							if (ownsSecondChart)
							{
								charts[1].Free();
							}
							charts = null;
							Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crDefault;
						}
					}
				}
				finally
				{
					dialog.Free();
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				}
			}
			catch (global::LraChartData.ELra_NoDataException)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(global::LraConstants.Units.LraConstants.NO_OVERLAY_MESSAGE2, Borland.Vcl.Units.Forms.Application.Title, 64);
			}
			catch (Exception ex)
			{
				Borland.Vcl.Units.Forms.Application.MessageBox(ex.Message, Borland.Vcl.Units.Forms.Application.Title, 64);
			}
			// Runs after a created view, a cancelled dialog or a handled error, but not after the
			// two early returns above.
			HandleBreakdownWindow(true);
		}

		/// <summary>
		/// Refreshes the raw data grid and brings its dock panel to the front.
		/// </summary>
		public void UpdateRawData()
		{
			frmRawData.Refresh();
			((WeifenLuo.WinFormsUI.Docking.DockContent)m_DockContentImages.dcwRawData).Activate();
		}

		/// <summary>
		/// Disposed_ is set only after all teardown succeeds, so any later call returns
		/// immediately.
		/// </summary>
		public override void Destroy()
		{
			if (Disposed_)
			{
				return;
			}
			m_LastAppliedTemplateObject.Free();
			// The layout is saved while the dock panels still exist, before any of them are freed.
			m_DockContentImages.SaveLayout(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "layout.xml");
			SwitchToWinHelp();
			m_QcManager = null;
			int lastNodeView = NodeViewList.Count - 1;
			for (int i = 0; i <= lastNodeView; i++)
			{
				TObjectHelper.Free(NodeViewList[i]);
			}
			NodeViewList.Free();
			TObjectHelper.Free(m_DockContentImages.dcwLegendView);
			TObjectHelper.Free(m_DockContentImages.dcwAlertsView);
			TObjectHelper.Free(m_DockContentImages.dcwDescView);
			TObjectHelper.Free(m_DockContentImages.dcwNotesView);
			TObjectHelper.Free(m_DockContentImages.dcwGridView);
			TObjectHelper.Free(m_DockContentImages.dcwRawData);
			TObjectHelper.Free(m_DockContentImages.dcwErrorsView);
			// Tabs are destroyed through tree nodes whose Data is a dock wrapper. The AllGraphs
			// entries are freed afterwards.
			int lastTreeNode = ((TTreeView)GraphsTreeView).Items.Count - 1;
			for (int i = 0; i <= lastTreeNode; i++)
			{
				if (((TTreeView)GraphsTreeView).Items[i].Data is global::DockContentWrapper.TDockContentWrapper)
				{
					DestroyTab(((TTreeView)GraphsTreeView).Items[i].Data as global::DockContentWrapper.TDockContentWrapper);
				}
			}
			int lastGraph = AllGraphs.Count - 1;
			for (int i = 0; i <= lastGraph; i++)
			{
				TObjectHelper.Free(AllGraphs[i]);
			}
			TObjectHelper.Free(m_DockContentImages.dcwGraphsTreeViewForm);
			if (TabViewList != null)
			{
				TabViewList.Free();
			}
			if (m_ChartViewFactory != null)
			{
				m_ChartViewFactory.Free();
			}
			if (MainReports != null)
			{
				MainReports.Free();
			}
			m_SessionMgr.Free();
			// Clears the global session manager reference once its object has been freed.
			global::SessionMgr.Units.SessionMgr.GSessionMgr = null;
			if (m_ResultManager != null)
			{
				m_ResultManager.Free();
			}
			global::FlowFormFactory.TFlowFormFactory.GetInstance().Free();
			int lastRecentFile = m_RecentFiles.Count - 1;
			for (int i = 0; i <= lastRecentFile; i++)
			{
				if (RcFileArr[i] != null)
				{
					RcFileArr[i].Free();
				}
			}
			if (m_RecentFiles != null)
			{
				m_RecentFiles.Free();
			}
			// m_DockContentImages is freed only after every panel read from it has been released.
			TObjectHelper.Free(m_DockContentImages.dcwBreakdownUITreeForm);
			m_DockContentImages.Free();
			// The temporary database is deleted only if it exists. analysis.log in the temp
			// directory is deleted without a check.
			if (SysUtils.FileExists(m_TempDBlocation))
			{
				Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempDBlocation);
			}
			Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(Lra_Functions.Units.Lra_Functions.GetTempDir() + "analysis.log");
			RemoveFullDataFiles();
			KillCxContainer();
			// The base class is destroyed only after all of this form's own resources are
			// released.
			base.Destroy();
			Disposed_ = true;
		}

		/// <summary>
		/// Inserts one tab per default chart the factory returns, then activates the first graph.
		/// </summary>
		public void CreateDefaultGraphs(global::LraResult.TLra_Result Result)
		{
			global::LRView.TLra_TabChartView[] defaultCharts = m_ChartViewFactory.CreateDefaultCharts(Result);
			// A null array gives lastIndex -1, so the loop is skipped. For three charts, the
			// indices run 0 to 2.
			int lastIndex = ((defaultCharts != null) ? defaultCharts.Length : 0) - 1;
			for (int i = 0; i <= lastIndex; i++)
			{
				try
				{
					// A failure while inserting one chart is swallowed, so the remaining charts
					// are still inserted.
					InserTab(defaultCharts[i], true, true, null, true);
				}
				catch (Exception)
				{
				}
			}
			ActiveGraph = AllGraphs[0];
			GraphsPagesChange(this);
		}

		/// <summary>
		/// Before a tab closes, this saves every node view, marks the session changed and picks the
		/// neighbouring tab to activate.
		/// </summary>
		public void CloseGraphTab(object Sender)
		{
			m_bDataChanged = true;
			int lastNodeView = NodeViewList.Count - 1;
			for (int i = 0; i <= lastNodeView; i++)
			{
				(NodeViewList[i] as global::LRView.TLra_ChartView).Save();
			}
			TTreeNode node = ((TCustomTreeView)GraphsTreeView).Selected;
			// Walks backwards from the selected node, skipping TGraphsTreeViewParts nodes. If that
			// finds nothing, or a node without Data, it walks forward instead.
			do
			{
				node = node.GetPrev();
			}
			while (node != null && node.Data is global::GraphsTreeViewForm.TGraphsTreeViewParts);
			if (node?.Data == null)
			{
				node = ((TCustomTreeView)GraphsTreeView).Selected;
				do
				{
					node = node.GetNext();
				}
				while (node != null && node.Data is global::GraphsTreeViewForm.TGraphsTreeViewParts);
			}
			global::DockContentWrapper.TDockContentWrapper nextGraph;
			if (node != null)
			{
				nextGraph = node.Data as global::DockContentWrapper.TDockContentWrapper;
			}
			else
			{
				nextGraph = null;
			}
			// Activates the neighbour when more than one graph exists, or when there is no summary
			// report and a neighbour was found. Otherwise the views are cleared, and the child
			// toolbar is hidden and reparented to the current tab before that tab reference is
			// dropped.
			if (AllGraphs.Count > 1 || (m_SummaryReport == null && nextGraph != null))
			{
				ActiveGraph = nextGraph;
				UpdateViews(((Control)nextGraph).Tag as global::LRView.TLra_TabView);
			}
			else
			{
				dxBarsMerge(null);
				int lastView = NodeViewList.Count - 1;
				for (int i = 0; i <= lastView; i++)
				{
					(NodeViewList[i] as global::LRView.TLra_ChartView).ClearDocument();
				}
				if (m_ChildToolBar != null)
				{
					m_ChildToolBar.Visible = false;
					((TControl)m_ChildToolBar).Parent = (TWinControl)m_CurrentTab;
				}
				m_CurrentTab = null;
			}
			// The toolbar reference is dropped when fewer than two graphs remain, or exactly two
			// when one of them is the summary report.
			if (AllGraphs.Count == 2 && m_SummaryReport != null || AllGraphs.Count < 2)
			{
				m_ChildToolBar = null;
			}
		}

		/// <summary>
		/// Saves the legend grid settings first if the active tab has a legend. The save is
		/// labelled with the first result's database path, shortened to 35 characters.
		/// </summary>
		public bool SaveWorkspace()
		{
			if (ActiveGraph != null && (((Control)ActiveGraph).Tag as global::LRView.TLra_TabView).HasLegend())
			{
				frmLegendView.SaveGridSettings();
			}
			global::SaveWorkspaceManager.TSaveWorkspaceManager saveManager = new global::SaveWorkspaceManager.TSaveWorkspaceManager(global::LraConstants.Units.LraConstants.SAVING_SESSION, Lra_Functions.Units.Lra_Functions.GetShortURLName(ResultManager.FirstResultObj().ResultDBPath, 35));
			global::UIGeneralClasses.Units.UIGeneralClasses.HideWaitDialog();
			bool result = saveManager.SaveWorkspace();
			object managerObject = saveManager;
			// FreeAndNil clears the object reference, which is then cast back so the local
			// variable is nil as well.
			SysUtils.FreeAndNil(ref managerObject);
			saveManager = managerObject as global::SaveWorkspaceManager.TSaveWorkspaceManager;
			// An upload happens only after a successful save, when the session came from the PC or
			// a QC server path is set. The upload result replaces the return value, and
			// m_IsSessionFromPC becomes true either way.
			if (result && (m_IsSessionFromPC || !string.IsNullOrEmpty(m_QcManager.UiManager.QcServerPath)))
			{
				result = UploadCurrentSessionToPcQc();
				m_IsSessionFromPC = true;
			}
			// The flow form is refreshed whether or not the save or upload succeeded.
			RefreshFlowForm();
			return result;
		}

		public bool LoadResultManager(global::MyIniFiles.TMyMemIniFile IniFile)
		{
			// A missing NumResults key reads as 0, so no results are added.
			int resultCount = IniFile.ReadInteger("Workspace", "NumResults", 0);
			TMsgDlgButtons okButton = (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK);
			// BeforeResultsChanged is paired with AfterResultChanged below. An early return on
			// failure skips AfterResultChanged.
			m_SessionMgr.BeforeResultsChanged();
			for (int i = 0; i <= resultCount - 1; i++)
			{
				// Results are read from sections Result0 to ResultN-1. For example, NumResults=2
				// reads Result0 and Result1.
				string ident = "Result" + SysUtils.IntToStr(i);
				global::LogUtils.TLog.Log("...adding Result: " + ident);
				try
				{
					// A null result and an exception both show FAILED_OPEN_SESSION and stop
					// loading at that index. For an exception, its message is appended after a
					// carriage return.
					if (ResultManager.AddResult(IniFile, ident) == null)
					{
						Lra_Functions.Units.Lra_Functions.MyMessageDlg(global::LraConstants.Units.LraConstants.FAILED_OPEN_SESSION, TMsgDlgType.mtError, okButton, -1);
						return false;
					}
				}
				catch (Exception ex)
				{
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(global::LraConstants.Units.LraConstants.FAILED_OPEN_SESSION + "\r" + ex.Message, TMsgDlgType.mtError, okButton, -1);
					return false;
				}
			}
			m_SessionMgr.AfterResultChanged();
			AdaptUiStringsToProduct();
			global::LogUtils.TLog.Log("...adding Result finished");
			return true;
		}
	}
}
