/*
 * Implements a dialog where the user picks a transaction and a time range, using suggested ranges
 * shown in a tree list and a draggable band on a chart. The caller first sets ChartCollection,
 * which builds one chart view per chart and reports progress, and TimeRanges, which preselects a
 * transaction. FormShow then creates the tree list, loads the transaction summary, chooses the
 * suggestion source and fills the grid. Focus changes, band drags and edits in the From/To boxes
 * all go through UpdateTimeValues, which keeps m_SelectedTimeRange, the text boxes and the colour
 * band in step. The form's time values and the chart axis values differ by a factor of 86400. On
 * OK the form keeps a PNG snapshot of the visible chart and its legend items for the caller to
 * read.
 */
namespace FlowForm {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;

	#region Implementation
	public class TFlowForm: LraBaseForm.TAForm, LraProgress.IExposesProgress{
		#region Переменные
		public Borland.Vcl.TButton btnOK;
		public Borland.Vcl.TButton btnCancel;
		public Borland.Vcl.TButton btnHelp;
		public Borland.Vcl.TButton btnAdvanced;
		public Borland.Vcl.TLabel lblFrom;
		public Borland.Vcl.TLabel lblTo;
		public Borland.Vcl.TLabel lblFormat;
		public Borland.Vcl.TMaskEdit txtFrom;
		public Borland.Vcl.TMaskEdit txtTo;
		public Borland.Vcl.TLabel lblTitle;
		public Borland.Vcl.TLabel lblSuggestedTimeRange;
		public Borland.Vcl.TPanel pnlChart;
		public Borland.Vcl.TRadioButton radVusers;
		public Borland.Vcl.TRadioButton radThroughput;
		public Borland.Vcl.TRadioButton radHitsPerSecond;
		public Borland.Vcl.TPanel pnlExtraColor;
		public Borland.Vcl.TPanel pnlTransactionColor;
		public Borland.Vcl.TPanel pnlSLAColor;
		public Borland.Vcl.TLabel lblSelectedTransactionInLegend;
		public Borland.Vcl.TLabel lblSLAInLegend;
		public Borland.Vcl.TComboBox cmbAnalyzeMode;
		public Borland.Vcl.TLabel lblAnalyzeMode;
		public Borland.Vcl.TPanel pnlReplaceWithTreeList;
		/// <summary>
		/// Created again by InitTreeList on every show and freed in FormHide, so the tree list
		/// exists only while the form is visible.
		/// </summary>
		internal Borland.Wrapper.TreeListWrapperLib.TImpTreeListWrapper m_ImpTreeListWrapper1;
		internal TimeRangeSuggestions.TTimeRangeSuggestions[] m_TimeRanges;
		internal TreeList m_TreeList;
		internal TreeListColumn m_TransactionColumn;
		/// <summary>
		/// Rectangular table in which row 0 holds the column captions and each later row holds one
		/// transaction's values. Both BuildTreeListColumns and AddTransactionsToGrid rely on this
		/// layout.
		/// </summary>
		internal string[][] m_TransactionSummary;
		/// <summary>
		/// The current range in the form's time units. UpdateTimeValues is its only writer.
		/// </summary>
		internal LRTypes.TRangePair m_SelectedTimeRange;
		internal string m_SelectedTransaction;
		/// <summary>
		/// The suggestion set picked by source: SLA violations or transactions. The grid is filled
		/// from it.
		/// </summary>
		internal TimeRangeSuggestions.TTimeRangeSuggestions m_AvailableTimeRanges;
		internal TimeRangeFunction.TUITimeRange m_UITimeRange;
		internal LraChart.TLra_Chart[] m_ChartCollection;
		internal Image m_ChartSnapshot;
		internal FlowLegendItems.TFlowLegendItems m_FlowLegendItems;
		/// <summary>
		/// One view per entry of ChartCollection, in the same order. The index picked by a graph
		/// radio button points into this array.
		/// </summary>
		internal LRView.TLra_TabChartView[] m_ChartViewArray;
		/// <summary>
		/// The view currently shown. DisplaySelectedGraph sets it, and the focus handler reads its
		/// axis range.
		/// </summary>
		internal LRView.TLra_TabChartView m_ChartView;
		/// <summary>
		/// The band on the current view. It moves whenever UpdateTimeValues runs, and its end lines
		/// feed LineDragged.
		/// </summary>
		internal TeeTools.TColorBandTool m_ColorBandTool;
		internal LraProgress.ProgressUpdatedEventHandler m_ProgressUpdated;
		/// <summary>
		/// True from FormCreate until FormShow finishes without an exception.
		/// </summary>
		internal Boolean m_FreshForm;
		#endregion
		#region Методы публичные
		public void btnHelpClick(Object Sender)
		{
			Borland.Vcl.Units.Forms.Application.HelpContext(HelpContext);
		}
		/// <summary>
		/// Pairs with InitTreeList, which builds a new wrapper each time the form is shown.
		/// </summary>
		public void FormHide(object Sender)
		{
			m_ImpTreeListWrapper1.Free();
		}
		/// <summary>
		/// Each combo item carries its SuggestionSource as its object. Changing the mode reloads
		/// the grid from that source and then refocuses the row of the current transaction.
		/// </summary>
		public void cmbAnalyzeModeChanged(Object Sender)
		{
			try
			{
				var comboBox = Sender as Borland.Vcl.TComboBox;
				var index = comboBox.ItemIndex;
				// An index of -1 means no item is selected, so there is no source to load.
				if(index == -1)
					return;
				var source = (StatisticClasses.SuggestionSource)comboBox.Items.get_Objects(index);
				m_AvailableTimeRanges = this.FindSuggestionsWithSource(source);
				SetTimeRangesToGrid();
				SelectRowWithTransaction(SelectedTransaction);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.cmbAnalyzeModeChanged: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Moving focus to OK first lets any pending From/To edit exit handler run before the
		/// snapshot, so the band reflects the typed range. A failure to focus is ignored so that
		/// the snapshot is still taken.
		/// </summary>
		public void btnOKClick(Object Sender)
		{
			try
			{
				this.btnOK.SetFocus();
			}
			catch{}
			try
			{
				var settings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings;
				// The snapshot size comes from the shared flow settings, which the Advanced dialog
				// also edits.
				var sendItPNG = ((LRView.TLra_TabView)m_ChartView).GetImgAsPNG(settings.ChartSnapshotWidth, settings.ChartSnapshotHeight);
				m_ChartSnapshot = sendItPNG.img;
				m_FlowLegendItems = this.CreateFlowLegendItems();
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.btnOKClick: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// The order of these steps matters. The tree list must exist before the columns are added.
		/// The summary must be loaded before columns are built, since the captions come from row 0.
		/// The suggestion source must be chosen before the grid is filled. A chart view and its
		/// band must be chosen before a row is focused, because the focus handler writes to the
		/// band and reads the view's axis.
		/// </summary>
		public void FormShow(Object Sender)
		{
			try
			{
				// Taken before any grid work, so it reflects whether the caller or the TimeRanges
				// setter already chose a transaction.
				Boolean hasPreselectedTransaction = !String.IsNullOrEmpty(SelectedTransaction);
				InitTreeList();
				this.InitTransactionSummary();
				BuildTreeListColumns();
				InitAvailableSuggestions();
				SetTimeRangesToGrid();
				radVusers.Checked = true;
				this.DisplaySelectedGraph(0);
				// A preselected transaction that has no root row left after filtering is treated
				// as an error rather than silently replaced by the first row.
				if(!hasPreselectedTransaction)
					SelectFirstRow();
				else if(!SelectRowWithTransaction(SelectedTransaction))
					throw new FlowException.TFlowException("Transaction " + SelectedTransaction + " can't be analyzed since it has no data points.");
				// Reached only when every step above succeeded, so a failed show leaves FreshForm
				// true.
				m_FreshForm = false;
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.FormShow: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// The sender's Tag is used as the index into m_ChartViewArray. The transaction highlight
		/// is applied again after switching views.
		/// </summary>
		public void GraphRadioButtonSelected(Object Sender)
		{
			try
			{
				var tag = ((Borland.Vcl.TControl)Sender).Tag;
				var GraphIndex = Convert.ToInt32(tag);
				DisplaySelectedGraph(GraphIndex);
				SelectTransactionInChart(SelectedTransaction);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.GraphRadioButtonSelected: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// DoToEditExit returns a non-empty message when the typed end time is rejected. Otherwise
		/// the start is kept and only the end is replaced with the parsed value.
		/// </summary>
		public void txtToExit(Object Sender)
		{
			try
			{
				var msg = m_UITimeRange.DoToEditExit();
				if(!String.IsNullOrEmpty(msg))
					Lra_Functions.Units.Lra_Functions.MyMessageBox(msg, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONWARNING);
				else
					UpdateTimeValues(m_SelectedTimeRange.min, m_UITimeRange.ToTime);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.txtToExit: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Mirror of txtToExit: a rejected start only shows the warning, while an accepted one
		/// keeps the current end.
		/// </summary>
		public void txtFromExit(Object Sender)
		{
			try
			{
				var msg = m_UITimeRange.DoFromEditExit();
				if(!String.IsNullOrEmpty(msg))
					Lra_Functions.Units.Lra_Functions.MyMessageBox(msg, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONWARNING);
				else
				{
					UpdateTimeValues(m_UITimeRange.FromTime, m_SelectedTimeRange.max);
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.txtFromExit: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// m_UITimeRange is created here rather than on show, because the edit exit handlers and
		/// the focus handler all dereference it.
		/// </summary>
		public void FormCreate(Object Sender)
		{
			m_FreshForm = true;
			m_UITimeRange = new TimeRangeFunction.TUITimeRange();
		}
		/// <summary>
		/// The dialog is handed the session's FlowSettings object and is freed in finally, even
		/// when ShowModal throws.
		/// </summary>
		public void btnAdvancedClick(Object Sender)
		{
			var AdvancedForm = new FlowAdvancedForm.TFlowAdvancedForm(null);
			try
			{
				AdvancedForm.FlowSettings = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FlowSettings;
				AdvancedForm.ShowModal();
			}
			finally
			{
				AdvancedForm.Free();
			}
		}
		#endregion
		#region Методы внутренние
		/// <summary>
		/// Does nothing when no time ranges were supplied. Otherwise it rebuilds the grid: it adds
		/// transaction rows, attaches suggestions under them, drops rows left without data, then
		/// sorts.
		/// </summary>
		internal void SetTimeRangesToGrid()
		{
			try
			{
				if(TimeRanges == null || TimeRanges.Length == 0)
					return;
				AddTransactionsToGrid();
				AddSuggestionsToGrid();
				RemoveTransactionsWithNoSuggestions();
				SetGridSortOrder();
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.SetTimeRangesToGrid: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Appends one root node per data row of the summary, skipping header row 0. For example, a
		/// summary of 3 rows gives 2 nodes. Column j of a row goes to tree column j, so the
		/// transaction column added first in BuildTreeListColumns receives the row's first value as
		/// a plain string.
		/// </summary>
		internal void AddTransactionsToGrid()
		{
			// Clearing inside the unbound-load bracket rebuilds the grid in a single update.
			// EndUnboundLoad in finally closes the bracket even if a row fails.
			m_TreeList.BeginUnboundLoad();
			m_TreeList.ClearNodes();
			try
			{
				var rowCount = m_TransactionSummary == null ? 0 : m_TransactionSummary.Length;
				for(int i = 1; i <= rowCount - 1; i++)
				{
					TreeListNode newNode = m_TreeList.AppendNode(null, -1);
					var header = m_TransactionSummary[0];
					var columnCount = header == null ? 0 : header.Length;
					for(int j = 0; j <= columnCount - 1; j++)
					{
						var value = m_TransactionSummary[i][j];
						newNode.SetValue(j, value);
					}
				}
			}
			finally
			{
				m_TreeList.EndUnboundLoad();
			}
		}
		/// <summary>
		/// The user cannot sort this column, because AllowSort is off. Sorting is set here in code,
		/// and the order comes from TreeListCompareNodeValues.
		/// </summary>
		internal void SetGridSortOrder()
		{
			m_TreeList.BeginSort();
			try
			{
				m_TransactionColumn.SortOrder = SortOrder.Ascending;
				m_TransactionColumn.BestFit();
			}
			finally
			{
				m_TreeList.EndSort();
			}
		}
		internal string FormatTimeAsText(double Time)
		{
			string result;
			result = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(Time);
			return result;
		}
		/// <summary>
		/// Focusing null first makes each later assignment a real change, so
		/// TreeListFocusedNodeChanged runs. Focusing the first child before the root sets
		/// m_SelectedTimeRange to that suggestion's range. The root focus then reuses
		/// SelectedTimeRange, so the root row opens showing its first suggestion.
		/// </summary>
		internal void SelectFirstRow()
		{
			try
			{
				TreeListNode TransactionNode = m_TreeList.Nodes[0];
				m_TreeList.FocusedNode = null;
				if(TransactionNode.Nodes.Count > 0)
					m_TreeList.FocusedNode = TransactionNode.Nodes[0];
				m_TreeList.FocusedNode = TransactionNode;
				// Collapsing after the focus calls means the root row stays selected while its
				// suggestion rows are hidden.
				m_TreeList.CollapseAll();
				var value = TransactionNode.GetValue(m_TransactionColumn);
				var tag = value as FlowSuggestionInfo.TFlowFormCellInfo;
				if(tag == null)
					return;
				SelectedTransaction = tag.TransactionName;
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.SelectFirstRow: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Searches root nodes only, matching names ordinally, which is case-sensitive. Returns
		/// false when no root row carries that name. Resetting focus to null first makes the focus
		/// handler run even if the row was already focused.
		/// </summary>
		internal Boolean SelectRowWithTransaction(string TransactionName)
		{
			TreeListNode CurrentNode;
			int I;
			Boolean hasSelectedRow;
			FlowSuggestionInfo.TFlowFormCellInfo Tag;
			try
			{
				hasSelectedRow = false;
				for(I = 0; I <= m_TreeList.Nodes.Count - 1; I++)
				{
					CurrentNode = m_TreeList.Nodes[I];
					Tag = CurrentNode.GetValue(m_TransactionColumn) as FlowSuggestionInfo.TFlowFormCellInfo;
					if(String.CompareOrdinal(Tag.TransactionName, TransactionName) == 0)
					{
						m_TreeList.FocusedNode = null;
						m_TreeList.FocusedNode = CurrentNode;
						hasSelectedRow = true;
						break;
					}
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.SelectRowWithTransaction: Exception raised, see inner exception for details", e);
			}
			return hasSelectedRow;
		}
		/// <summary>
		/// Views are stacked in pnlChart filling the client area, so bringing one to front is what
		/// displays it. The first colour band tool found on that chart becomes m_ColorBandTool, and
		/// the current range is reapplied to it.
		/// </summary>
		internal void DisplaySelectedGraph(int SelectedGraphIndex)
		{
			try
			{
				m_ChartView = m_ChartViewArray[SelectedGraphIndex];
				m_ChartView.BringToFront();
				var Tools = ((TeEngine.TCustomAxisPanel)m_ChartView.GetMainChart()).Tools;
				TeEngine.TTeeCustomTool Tool;
				for(int I = 0; I <= Tools.Count - 1; I++)
				{
					Tool = Tools.get_Items(I);
					if(Tool is TeeTools.TColorBandTool)
					{
						m_ColorBandTool = Tool as TeeTools.TColorBandTool;
						break;
					}
				}
				UpdateTimeValues(m_SelectedTimeRange.min, m_SelectedTimeRange.max);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.DisplaySelectedGraph: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// The transaction is highlighted in every view, not only the visible one, so switching
		/// graphs later keeps the highlight.
		/// </summary>
		internal void SelectTransactionInChart(string SelectedTransaction)
		{
			try
			{
				if(m_ChartViewArray == null)
					return;
				var graphHelper = new FlowGraphHelper.TFlowGraphHelper();
				foreach(var toView in m_ChartViewArray)
				{
					graphHelper.SelectTransactionInChart(SelectedTransaction, toView);
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.SelectTransactionInChart: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// For each chart, the tool list is reset to a count of 2 and then one band is added per
		/// suggestion child of the focused node's root. Focusing either a transaction row or one of
		/// its suggestion rows therefore shows all of that transaction's suggestions.
		/// </summary>
		internal void PrepareSuggestionColorBands(TreeListNode FocusedNode)
		{
			try
			{
				TeeTools.TColorBandTool Tool;
				FlowSuggestionInfo.TFlowFormCellInfo Tag;
				if(m_ChartViewArray != null)
				{
					foreach(var ChartView in m_ChartViewArray)
					{
						var MainChart = ChartView.GetMainChart();
						// Resetting the count before adding means each focus change starts from
						// the same base. Otherwise bands from earlier focused rows would pile up.
						Workarounds.Units.Workarounds.SetListCount(((TeEngine.TCustomAxisPanel)MainChart).Tools, 2);
						var RootNode = FocusedNode.RootNode;
						foreach(TreeListNode ChildNode in RootNode.Nodes)
						{
							Tag = ChildNode.GetValue(m_TransactionColumn) as FlowSuggestionInfo.TFlowFormCellInfo;
							if(Tag != null)
							{
								Tool = new TeeTools.TColorBandTool(ChartView);
								Tool.Color = (Borland.Vcl.TColor)Borland.Vcl.Units.Windows.RGB(190, 190, 190);
								Tool.Transparency = (TeCanvas.TTeeTransparency)50;
								Tool.Axis = MainChart.BottomAxis;
								// Converts to axis units. For example, a suggestion from 3600 to
								// 7200 gives a band from 0.041666… to 0.083333….
								Tool.StartValue = (Tag.StartTime / 86400.0);
								Tool.EndValue = (Tag.EndTime / 86400.0);
								ChartView.GetMainChart().Tools.Add(Tool);
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.PrepareSuggestionColorBands: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Reads both band lines back into the form's time units. The values are swapped if the end
		/// line was dragged before the start line, then clamped to the axis. For example, lines at
		/// 0.01 and 0.005 give 864 and 432, which are swapped to a range of 432 to 864.
		/// </summary>
		internal void LineDragged(TeeTools.TColorLineTool Sender)
		{
			try
			{
				var StartTime = (m_ColorBandTool.StartLine.Value * 86400.0);
				var EndTime = (m_ColorBandTool.EndLine.Value * 86400.0);
				if(EndTime < StartTime)
					TeCanvas.Units.TeCanvas.SwapDouble(ref StartTime, ref EndTime);
				StartTime = Math.Max(StartTime, (m_ColorBandTool.Axis.Minimum * 86400.0));
				EndTime = Math.Min(EndTime, (m_ColorBandTool.Axis.Maximum * 86400.0));
				UpdateTimeValues(StartTime, EndTime);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.LineDragged: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// The single place where the selected range, both text boxes and the band are updated
		/// together, so that they stay consistent. The stored minimum is never below 0.
		/// </summary>
		internal void UpdateTimeValues(double StartTime, double EndTime)
		{
			try
			{
				m_SelectedTimeRange.min = Math.Max(0.0, StartTime);
				m_SelectedTimeRange.max = EndTime;
				txtFrom.Text = this.FormatTimeAsText(StartTime);
				txtTo.Text = this.FormatTimeAsText(EndTime);
				m_ColorBandTool.StartValue = (StartTime / 86400.0);
				m_ColorBandTool.EndValue = (EndTime / 86400.0);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.UpdateTimeValues: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Builds the tree list in place of the design-time placeholder panel, taking its bounds
		/// and hiding the panel. It then switches off editing, the column menu, the row indicator
		/// and the focused-cell look, so a whole row reads as selected.
		/// </summary>
		internal void InitTreeList()
		{
			try
			{
				m_ImpTreeListWrapper1 = new Borland.Wrapper.TreeListWrapperLib.TImpTreeListWrapper(this);
				m_ImpTreeListWrapper1.DoubleBuffered = true;
				m_ImpTreeListWrapper1.TreeListWrapper.RowNavigationWithArrows = true;
				m_TreeList = m_ImpTreeListWrapper1.GetTreeList();
				m_TreeList.OptionsBehavior.Editable = false;
				m_TreeList.OptionsMenu.EnableColumnMenu = false;
				m_TreeList.OptionsView.ShowIndicator = false;
				m_TreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
				// Each grid event is routed through a lambda to the matching handler method below.
				m_TreeList.GetNodeDisplayValue += new GetNodeDisplayValueEventHandler((o, Args) => 
					{
						TreeListGetNodeDisplayValue(o, Args);
					});
				m_TreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler((o, Args) => 
					{
						TreeListFocusedNodeChanged(o, Args);
					});
				m_TreeList.CompareNodeValues += new CompareNodeValuesEventHandler((o, Args) => 
					{
						TreeListCompareNodeValues(o, Args);
					});
				m_TreeList.CustomDrawColumnHeader += new CustomDrawColumnHeaderEventHandler((o, Args) => 
					{
						TreeListCustomDrawColumnHeader(o, Args);
					});
				m_ImpTreeListWrapper1.SetBounds(pnlReplaceWithTreeList.Left, pnlReplaceWithTreeList.Top, pnlReplaceWithTreeList.Width, pnlReplaceWithTreeList.Height);
				pnlReplaceWithTreeList.Visible = false;
				m_ImpTreeListWrapper1.TabOrder = 0;
				// Focus is set both through the control and through the Win32 call on the inner
				// handle, so arrow-key row navigation works at once.
				m_ImpTreeListWrapper1.SetFocus();
				var treeListHandle = m_ImpTreeListWrapper1.TreeListWrapper.Handle;
				Borland.Vcl.Units.Windows.SetFocus(treeListHandle);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.InitTreeList: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// The combo always gets the transactions entry first. The SLA entry is added only when SLA
		/// suggestions hold at least one suggestion, and in that case they become the active set.
		/// Selecting the last item therefore picks the SLA mode when it exists. Having neither set
		/// is an error.
		/// </summary>
		internal void InitAvailableSuggestions()
		{
			try
			{
				cmbAnalyzeMode.Items.Clear();
				cmbAnalyzeMode.Items.AddObject(FlowConstants.Units.FlowConstants.ANALYZE_MODE_SUGGESTIONS, StatisticClasses.SuggestionSource.LoadRunnerTransactionsSource);
				m_AvailableTimeRanges = null;
				var Suggestions = FindSuggestionsWithSource(StatisticClasses.SuggestionSource.SLA);
				if(!AreSLAViolations(Suggestions))
				{
					var SlaSuggestions = FindSuggestionsWithSource(StatisticClasses.SuggestionSource.LoadRunnerTransactionsSource);
					if(SlaSuggestions == null)
						throw new FlowException.TFlowException("Can't find any suggestions.");
					m_AvailableTimeRanges = SlaSuggestions;
				}
				else
				{
					cmbAnalyzeMode.Items.AddObject(FlowConstants.Units.FlowConstants.ANALYZE_MODE_SLA_VIOLATIONS, StatisticClasses.SuggestionSource.SLA);
					m_AvailableTimeRanges = Suggestions;
				}
				cmbAnalyzeMode.ItemIndex = cmbAnalyzeMode.Items.Count - 1;
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.InitAvailableSuggestions: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Returns null when nothing matches. When several entries share the source, the last one
		/// in TimeRanges wins, because the loop does not stop at the first match.
		/// </summary>
		internal TimeRangeSuggestions.TTimeRangeSuggestions FindSuggestionsWithSource(StatisticClasses.SuggestionSource WantedSource)
		{
			TimeRangeSuggestions.TTimeRangeSuggestions result;
			StatisticClasses.SuggestionSource CurrentSource;
			try
			{
				result = null;
				var AllSuggestions = TimeRanges;
				if(AllSuggestions != null)
				{
					foreach(var CurrentSuggestion in AllSuggestions)
					{
						CurrentSource = CurrentSuggestion.Source;
						if(CurrentSource == WantedSource)
							result = CurrentSuggestion;
					}
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.FindSuggestionsWithSource: Exception raised, see inner exception for details", e);
			}
			return result;
		}
		/// <summary>
		/// A root row shows the transaction name, while a child row shows its range as "from - to"
		/// in formatted time. Values that are still plain strings are left as they are.
		/// </summary>
		internal void TreeListGetNodeDisplayValue(Object Sender, DevExpress.XtraTreeList.GetNodeDisplayValueEventArgs Args)
		{
			try
			{
				if(Object.ReferenceEquals(Args.Column, m_TransactionColumn))
				{
					var value = Args.Value as FlowSuggestionInfo.TFlowFormCellInfo;
					if(value != null)
						if(Equals(Args.Node.ParentNode, null))
							Args.Value = value.TransactionName;
						else
							Args.Value = (this.FormatTimeAsText(value.StartTime) + (" - " + this.FormatTimeAsText(value.EndTime)));
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.TreeListGetNodeDisplayValue: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Focusing a suggestion row adopts its range. Focusing a transaction row keeps the current
		/// range. The chart highlight and bands are then refreshed, and m_UITimeRange is given the
		/// visible axis range, widened to whole units, as the limits for later typed values.
		/// </summary>
		internal void TreeListFocusedNodeChanged(Object Sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs Args)
		{
			try
			{
				var Node = Args.Node;
				if(Equals(Node, null))
					return;
				object value = Node.GetValue(m_TransactionColumn);
				var data1 = value as FlowSuggestionInfo.TFlowFormCellInfo;
				if(data1 == null)
					return;
				SelectedTransaction = data1.TransactionName;
				double StartTime, EndTime;
				if(Equals(Node.ParentNode, null))
				{
					// A transaction row's cell spans the whole scenario, so its stored times are
					// not used as the selection.
					StartTime = SelectedTimeRange.min;
					EndTime = SelectedTimeRange.max;
				}
				else
				{
					StartTime = data1.StartTime;
					EndTime = data1.EndTime;
				}
				UpdateTimeValues(StartTime, EndTime);
				SelectTransactionInChart(SelectedTransaction);
				PrepareSuggestionColorBands(Node);
				double MainChartBottomAxisMin = 0.0, MainChartBottomAxisMax = 0.0;
				// CalcMinMax fills both values in axis units. Flooring the minimum and ceiling the
				// maximum after scaling means the limits never cut into the plotted data.
				m_ChartView.GetMainChart().BottomAxis.CalcMinMax(ref MainChartBottomAxisMin, ref MainChartBottomAxisMax);
				MainChartBottomAxisMin = Math.Floor(MainChartBottomAxisMin * 86400.0);
				MainChartBottomAxisMax = Math.Ceiling(MainChartBottomAxisMax * 86400.0);
				m_UITimeRange.Init(txtFrom, txtTo, MainChartBottomAxisMin, MainChartBottomAxisMax, StartTime, EndTime);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.TreeListFocusedNodeChanged: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Orders rows by transaction name (ordinal), then start time, then end time. For example,
		/// (Login, 30, 60) sorts before (Login, 30, 90). For other columns, or when either value is
		/// not cell info, Result is left as set by the grid.
		/// </summary>
		internal void TreeListCompareNodeValues(Object Sender, DevExpress.XtraTreeList.CompareNodeValuesEventArgs Args)
		{
			FlowSuggestionInfo.TFlowFormCellInfo Transaction1, Transaction2;
			try
			{
				if(!Object.ReferenceEquals(Args.Column, m_TransactionColumn))
					return;
				Transaction1 = Args.NodeValue1 as FlowSuggestionInfo.TFlowFormCellInfo;
				Transaction2 = Args.NodeValue2 as FlowSuggestionInfo.TFlowFormCellInfo;
				if(Transaction1 == null || Transaction2 == null)
					return;
				if(String.CompareOrdinal(Transaction1.TransactionName, Transaction2.TransactionName) < 0)
					Args.Result = -1;
				if(String.CompareOrdinal(Transaction1.TransactionName, Transaction2.TransactionName) > 0)
					Args.Result = 1;
				if(String.CompareOrdinal(Transaction1.TransactionName, Transaction2.TransactionName) == 0)
				{
					if(Transaction1.StartTime < Transaction2.StartTime)
						Args.Result = -1;
					if(Transaction1.StartTime > Transaction2.StartTime)
						Args.Result = 1;
					if(Transaction1.StartTime == Transaction2.StartTime)
					{
						if(Transaction1.EndTime < Transaction2.EndTime)
							Args.Result = -1;
						if(Transaction1.EndTime > Transaction2.EndTime)
							Args.Result = 1;
						if(Transaction1.EndTime == Transaction2.EndTime)
							Args.Result = 0;
					}
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.TreeListCompareNodeValues: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// Zeroing the bounds of the sort-shape element hides the sort arrow in every header, even
		/// though the transaction column is sorted in code.
		/// </summary>
		internal void TreeListCustomDrawColumnHeader(Object Sender, DevExpress.XtraTreeList.CustomDrawColumnHeaderEventArgs Args)
		{
			DevExpress.XtraTreeList.ViewInfo.ColumnInfo ColumnInfo = (DevExpress.XtraTreeList.ViewInfo.ColumnInfo)Args.ObjectArgs;
			foreach(DevExpress.Utils.Drawing.DrawElementInfo Element in ColumnInfo.InnerElements)
			{
				if(Element.ElementInfo is DevExpress.Utils.Drawing.SortedShapeObjectInfoArgs)
					Element.ElementInfo.Bounds = Rectangle.Empty;
			}
		}
		internal void InitTransactionSummary()
		{
			try
			{
				// The factory supplies the summary table. Its layout, with row 0 as captions, is
				// assumed by the column and row builders.
				var provider = FlowFactories.TFlowFactories.CreateDataProvider(FlowFactories.TFlowFactories.ClassRefTypes.Instance);
				m_TransactionSummary = provider.TransactionSummary;
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.InitTransactionSummary: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// The transaction column is added first, so it becomes column 0 and takes its own caption.
		/// Captions from index 1 onward each get one extra column, which lines up with the summary
		/// values written by AddTransactionsToGrid.
		/// </summary>
		internal void BuildTreeListColumns()
		{
			int I;
			string ColumnName;
			TreeListColumn NewColumn;
			try
			{
				m_TransactionColumn = m_TreeList.Columns.Add();
				m_TransactionColumn.VisibleIndex = m_TreeList.Columns.Count;
				m_TransactionColumn.Caption = FlowConstants.Units.FlowConstants.TRANSACTION_COLUMN_CAPTION;
				m_TransactionColumn.OptionsColumn.AllowSort = false;
				m_TransactionColumn.OptionsColumn.AllowMove = false;
				var Captions = m_TransactionSummary[0];
				for(I = 1; I <= (Captions == null ? 0 : Captions.Length) - 1; I++)
				{
					ColumnName = m_TransactionSummary[0][I];
					NewColumn = m_TreeList.Columns.Add();
					NewColumn.Caption = ColumnName;
				}
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.BuildTreeListColumns: Exception raised, see inner exception for details", e);
			}
		}
		/// <summary>
		/// For each suggestion table, finds the root row whose value is still the plain transaction
		/// string. It replaces that value with cell info spanning the whole scenario, then appends
		/// one child per suggestion. The transaction rows must therefore already exist, and each
		/// table's transaction must have a matching row.
		/// </summary>
		internal void AddSuggestionsToGrid()
		{
			StatisticClasses.TLra_SegSuggest CurrentSuggestion = default(StatisticClasses.TLra_SegSuggest);
			m_TreeList.BeginUnboundLoad();
			try
			{
				double StartTimeInDays, EndTimeInDays;
				FlowSuggestionInfo.TFlowSuggestionInfo CurrentSuggestionsTableTag;
				string CurrentTransaction;
				TreeListNode TransactionNode;
				string TransactionNodeValue;
				TreeListNode SuggestionNode;
				var SuggestionsTables = m_AvailableTimeRanges.Suggestions;
				if(SuggestionsTables != null)
				{
					foreach(var CurrentSuggestionsTable in SuggestionsTables)
					{
						CurrentSuggestionsTableTag = (CurrentSuggestionsTable.Tag as FlowSuggestionInfo.TFlowSuggestionInfo);
						CurrentTransaction = CurrentSuggestionsTableTag.TransactionName;
						var indexI = 0;
						TransactionNode = m_TreeList.Nodes[indexI];
						// A row already turned into cell info reads as null here, so it will not
						// match again.
						TransactionNodeValue = TransactionNode.GetValue(m_TransactionColumn) as string;
						while(String.CompareOrdinal(TransactionNodeValue, CurrentTransaction) != 0)
						{
							indexI++;
							TransactionNode = m_TreeList.Nodes[indexI];
							TransactionNodeValue = TransactionNode.GetValue(m_TransactionColumn) as string;
						}
						var scenarioStartTime = CurrentSuggestionsTableTag.EntireScenarioStartTime * 86400.0;
						var scenarioEndTime = CurrentSuggestionsTableTag.EntireScenarioEndTime * 86400.0;
						TransactionNode.SetValue(m_TransactionColumn, new FlowSuggestionInfo.TFlowFormCellInfo(CurrentTransaction, scenarioStartTime, scenarioEndTime));
						// InitIndex resets iteration before Next walks the suggestions one by one,
						// filling CurrentSuggestion by reference.
						CurrentSuggestionsTable.InitIndex();
						while(CurrentSuggestionsTable.Next(ref CurrentSuggestion))
						{
							StartTimeInDays = (CurrentSuggestion.StartTime * 86400.0);
							EndTimeInDays = (CurrentSuggestion.EndTime * 86400.0);
							SuggestionNode = m_TreeList.AppendNode(null, TransactionNode);
							SuggestionNode.SetValue(m_TransactionColumn, new FlowSuggestionInfo.TFlowFormCellInfo(CurrentTransaction, StartTimeInDays, EndTimeInDays));
						}
					}
				}
			}
			finally
			{
				m_TreeList.EndUnboundLoad();
			}
		}
		/// <summary>
		/// Removes rows whose value is still a plain string, meaning no suggestion table named
		/// them. In SLA mode it also removes rows that have no suggestion children. The index
		/// advances only when a row is kept, because removal shifts the next row into the same
		/// slot.
		/// </summary>
		internal void RemoveTransactionsWithNoSuggestions()
		{
			int I;
			TreeListNode CurrentNode;
			FlowSuggestionInfo.TFlowFormCellInfo ColumnData;
			I = 0;
			while(I < m_TreeList.Nodes.Count)
			{
				CurrentNode = m_TreeList.Nodes[I];
				ColumnData = CurrentNode.GetValue(m_TransactionColumn) as FlowSuggestionInfo.TFlowFormCellInfo;
				if(ColumnData == null || m_AvailableTimeRanges.Source == StatisticClasses.SuggestionSource.SLA && CurrentNode.Nodes.Count == 0)
					m_TreeList.Nodes.RemoveAt(I);
				else
					I = I + 1;
			}
		}
		/// <summary>
		/// The graph name is the caption of whichever radio button is checked, or null if none is
		/// checked. It is combined with the selected transaction to build the legend items returned
		/// by OK.
		/// </summary>
		internal FlowLegendItems.TFlowLegendItems CreateFlowLegendItems()
		{
			FlowLegendItems.TFlowLegendItems result;
			string graph = null;
			try
			{
				if(radVusers.Checked)
					graph = radVusers.Caption;
				else if(radThroughput.Checked)
					graph = radThroughput.Caption;
				else if(radHitsPerSecond.Checked)
					graph = radHitsPerSecond.Caption;
				var graphHelper = new FlowGraphHelper.TFlowGraphHelper();
				result = graphHelper.CreateFlowLegendItems(SelectedTransaction, graph);
			}
			catch(Exception e)
			{
				throw new FlowException.TFlowException("TFlowForm.CreateFlowLegendItems: Exception raised, see inner exception for details", e);
			}
			return result;
		}
		/// <summary>
		/// True when any table in the set holds at least one suggestion. A null set or an empty set
		/// gives false.
		/// </summary>
		internal Boolean AreSLAViolations(TimeRangeSuggestions.TTimeRangeSuggestions SlaSuggestions)
		{
			Boolean result;
			int I;
			StatisticClasses.TLra_SegSuggests currentSuggestions;
			result = false;
			if(SlaSuggestions != null)
			{
				var suggestionTables = SlaSuggestions.Suggestions;
				for(I = 0; I <= (suggestionTables == null ? 0 : suggestionTables.Length) - 1; I++)
				{
					currentSuggestions = SlaSuggestions.Suggestions[I];
					if(currentSuggestions.Count > 0)
						result = true;
				}
			}
			return result;
		}
		#endregion
		/// <summary>
		/// Both overloads end in the single event field. Nothing happens when no handler is
		/// subscribed.
		/// </summary>
		protected internal void OnProgressUpdated(int Progress, string Message)
		{
			OnProgressUpdated(new LraProgress.ProgressUpdatedEventArgs(Progress, Message));
		}
		protected internal virtual void OnProgressUpdated(LraProgress.ProgressUpdatedEventArgs E)
		{
			if(m_ProgressUpdated != null)
				m_ProgressUpdated(this, E);
		}
		#region Свойства
		public TimeRangeSuggestions.TTimeRangeSuggestions[] TimeRanges
		{
			get
			{
				var result = m_TimeRanges;
				return result;
			}
			// Preselects the transaction named by the first table of the first entry. Any failure
			// while reaching it, such as empty arrays or a missing tag, is caught and leaves
			// SelectedTransaction as it was.
			set
			{
				m_TimeRanges = value;
				if(m_TimeRanges != null)
					try
					{
						var FirstSuggestionsList = m_TimeRanges[0];
						var SuggestionsTables = FirstSuggestionsList.Suggestions;
						var FirstSuggestion = SuggestionsTables[0];
						var FirstSuggestionTag = FirstSuggestion.Tag as FlowSuggestionInfo.TFlowSuggestionInfo;
						var FirstTransactionName = FirstSuggestionTag.TransactionName;
						SelectedTransaction = FirstTransactionName;
					}
					catch(Exception)
					{
					}
			}
		}
		public LRTypes.TRangePair SelectedTimeRange
		{
			get
			{
				var result = m_SelectedTimeRange;
				return result;
			}
		}
		public string SelectedTransaction
		{
			get
			{
				var result = m_SelectedTransaction;
				return result;
			}
			// Sets each chart's title to the name, trimmed to fit. When trimming happened, the
			// full name is shown as the hint. The legend label is also updated, and a non-empty
			// name is highlighted in every view.
			set
			{
				m_SelectedTransaction = value;
				if(m_ChartViewArray != null)
				{
					foreach(var view in m_ChartViewArray)
					{
						var mainChart = view.GetMainChart();
						var title = value;
						mainChart.ShowHint = TChartTitleTrimmer.SetChartTitleTrimmed(TChartTitleTrimmer.TTrimStyle.Default, ref title, view.GetMainChart());
						if(mainChart.ShowHint)
							mainChart.Hint = value;
						mainChart.Title.Caption = title;
					}
				}
				lblSelectedTransactionInLegend.Caption = value;
				if(!String.IsNullOrEmpty(value))
					SelectTransactionInChart(value);
			}
		}
		public LraChart.TLra_Chart[] ChartCollection
		{
			get
			{
				var result = m_ChartCollection;
				return result;
			}
			set
			{
				m_ChartCollection = value;
				// Charts supplied again (a show that failed leaves the form fresh) replace the views
				// of the earlier ones, which would otherwise stay in the chart panel.
				if(m_ChartViewArray != null)
					foreach(var OldView in m_ChartViewArray)
						OldView?.Free();
				// One view slot per chart. A null collection gives an empty array.
				Array.Resize<LRView.TLra_TabChartView>(ref this.m_ChartViewArray, (ChartCollection == null?0:ChartCollection.Length));
				var chartFactory = new LraChartViewFactory.TLra_ChartViewFactory();
				for(int I = 0; I <= m_ChartViewArray.Length - 1; I++)
				{
					// Progress is reported before each chart. For example, with 3 charts the
					// values are 0, 33 and 67, followed by 100 at the end.
					OnProgressUpdated(Convert.ToInt32(((double)I / m_ChartViewArray.Length * 100.0)), FlowConstants.Units.FlowConstants.FLOW_PROGRESS_CREATING_CHART + ChartCollection[I].ChartTitle);
					m_ChartView = chartFactory.CreateView(ChartCollection[I]);
					m_ChartView.Parent = pnlChart;
					m_ChartView.Visible = true;
					m_ChartView.Align = Borland.Vcl.TAlign.alClient;
					m_ChartView.PopupMenu = null;
					var graphHelper = new FlowGraphHelper.TFlowGraphHelper();
					// Each view gets its own colour band tool. Both end lines report drags to
					// LineDragged, so dragging either edge updates the range.
					m_ColorBandTool = graphHelper.PrepareColorBandForChart(m_ChartView);
					m_ColorBandTool.StartLine.OnEndDragLine = new TeeTools.TColorLineToolOnDrag((o) => 
						{
							LineDragged(o);
						});
					m_ColorBandTool.EndLine.OnEndDragLine = new TeeTools.TColorLineToolOnDrag((o) => 
						{
							LineDragged(o);
						});
					// The expected-SLA series and the legend are added only to views that have
					// data.
					if(m_ChartView.HasData())
					{
						graphHelper.AddExpectedSLASeriesToChart(m_ChartView);
						graphHelper.PrepareLegendForChart(m_ChartView);
					}
					// After the loop, m_ChartView and m_ColorBandTool refer to the last chart,
					// until DisplaySelectedGraph picks another one.
					m_ChartViewArray[I] = m_ChartView;
				}
				OnProgressUpdated(100, FlowConstants.Units.FlowConstants.FLOW_PROGRESS_DONE_CREATING_CHARTS);
			}
		}
		public Image ChartSnapshot
		{
			get
			{
				var result = m_ChartSnapshot;
				return result;
			}
		}
		public FlowLegendItems.TFlowLegendItems ChartLegend
		{
			get
			{
				var result = m_FlowLegendItems;
				return result;
			}
		}
		public event LraProgress.ProgressUpdatedEventHandler ProgressUpdated
		{
			add
			{
				m_ProgressUpdated += value;
			}
			remove
			{
				m_ProgressUpdated -= value;
			}
		}
		public Boolean FreshForm
		{
			get
			{
				var result = m_FreshForm;
				return result;
			}
		}
		#endregion
		#region Methods TFlowForm !!!Global
		/// <summary>
		/// A null or empty name falls back to the selected transaction.
		/// </summary>
		public LRTypes.TRangePair GetTransactionDuration(string aTransactionName = "")
		{
			LRTypes.TRangePair result;
			string TransactionName;
			if(String.IsNullOrEmpty(aTransactionName))
				TransactionName = m_SelectedTransaction;
			else
				TransactionName = aTransactionName;
			result = LraChartData.TLra_ChartData.GetAbsoluteTransactionDuration(LraChartData.TLra_ChartData.MetaTLra_ChartData.Instance, TransactionName, null);
			return result;
		}
		#endregion
		#region Конструкторы / Деструкторы
		public TFlowForm(System.ComponentModel.Component AOwner): base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TFlowForm(System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateMode = 0): base(AOwner, Dummy, CreateMode)
		{
		}
		#endregion
	}
	#endregion
}
