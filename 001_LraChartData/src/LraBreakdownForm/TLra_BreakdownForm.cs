/*
 * Shows a component breakdown as one main chart plus a set of secondary charts, one per
 * series-info entry of the breakdown data, and lets the user pick a page and a secondary chart to
 * look at. Picking a page in PageComboBox runs BreakPage, which filters the data by that page's
 * path ID and calls GetData to rebuild every chart; ShowChartIfOnPageBreakdown or a radio button
 * then calls ChangeSecChart. ChangeSecChart lays out the chosen chart in one of three ways, chosen
 * by its BreakdownChartType: a table of coloured labels in ScrollBox1, a line chart with a
 * separate legend form, or a stacked area chart with one radio button per component.
 * m_LastSelectedPage gates all three layouts, and m_SelectedComponentStr carries the chosen
 * component from one rebuild to the next. Every rebuild first frees the labels and radio buttons
 * the previous layout created.
 */
namespace LraBreakdownForm {
	using Borland.Delphi;
	using Borland.Vcl;
	using Chart;
	using TeeProcs;
	using filterdata;
	using groupbydata;
	using graphmetadatainfo;
	using UIInfoMsr;
	using LRTypes;
	using Workarounds;
	using TeEngine;
	using JPEGWorkarounds;
	using LraChart;
	using LraChartData;
	using dimension;
	using Legend;
	using LraSeries;
	using Series;
	using LraResult;
	using Analysis.Caesium;
	using LraChartForm;
	using Lra_Functions.Units;
	using LraConstants.Units;
	using MainUnitInf.Units;
	using UIGeneralClasses.Units;
	using Workarounds.Units;
	using LraTime.Units;

	/// <summary>
	/// Index 0 of m_TCharts is MainChart; indexes from 1 up are secondary charts built by GetData,
	/// each matching the series-info entry with the same index.
	/// </summary>
	[TUnitName("LraBreakdownForm")]
	public class TLra_BreakdownForm : LraChartForm.TLra_ChartForm {
		public TSplitter Splitter1;
		public TPanel DownPanel;
		public TSplitter Splitter2;
		public TPanel ControlPanel;
		public TSpeedButton AddAsTabBtn;
		public TRadioButton Radio1;
		public TRadioButton Radio2;
		public TRadioButton Radio3;
		public TRadioButton Radio4;
		public TComboBox PageComboBox;
		public TPanel ChartPanel;
		public TSplitter Splitter3;
		public TPanel LegendPanel;
		public TPanel TChartPanel;
		public TChart m_SecChart;
		public TScrollBox ScrollBox1;
		public TPopupMenu PopupWebResource;
		public TMenuItem menuPathToClipboard;
		public TMenuItem menuViewPageInBrowser;
		public TLabel Label1;
		public TLabel Label2;
		/// <summary>
		/// Index i matches series-info entry i and data object i. FreeTCharts frees entries from
		/// index 1 up and then sets the array to null, which is why length checks go through
		/// LengthOf.
		/// </summary>
		internal TChart[] m_TCharts;
		/// <summary>
		/// Legend form for the response-time line layout. GetData frees it and creates a new one on
		/// every rebuild.
		/// </summary>
		internal TLegendForm m_SecLegend;
		/// <summary>
		/// Index into the breakdown tree's pages, which is also the PageComboBox item index. -1
		/// means no page is selected, and then ChangeSecChart and every layout method do nothing.
		/// </summary>
		internal int m_LastSelectedPage;
		/// <summary>
		/// Bar-table grid: one row per X value of the secondary chart, each row holding SeriesCount
		/// + 2 labels (name, one bar per summed series, total, size).
		/// </summary>
		internal TLabel[][] m_Labels;
		/// <summary>
		/// Legend entries in pairs: even indexes are 13-pixel colour swatches and odd indexes are
		/// the matching series names.
		/// </summary>
		internal TLabel[] m_LegendLabels;
		/// <summary>
		/// The three column headers placed above the bar table.
		/// </summary>
		internal TLabel[] m_CaptionLabels;
		/// <summary>
		/// Distinct component names of the area layout, each being a series title with its last '.'
		/// suffix cut off.
		/// </summary>
		internal string[] m_ComponentNames;
		/// <summary>
		/// Parallel to m_ComponentNames: entry j lists the m_SecChart series indexes that belong to
		/// component j.
		/// </summary>
		internal int[][] m_RelevantSeries;
		/// <summary>
		/// One radio button per entry of m_ComponentNames, created in the area layout; each
		/// button's Tag holds that index.
		/// </summary>
		internal TRadioButton[] m_RadioBtns;
		/// <summary>
		/// Name of the chosen component. It survives chart switches and is cleared by
		/// InitBreakdownForm and BreakPage.
		/// </summary>
		internal string m_SelectedComponentStr;
		/// <summary>
		/// m_TCharts index that the graph options editor edits next; 0 means the main chart.
		/// </summary>
		internal int m_TChartForRightClick;
		/// <summary>
		/// Caption of the label or radio button whose web context menu opened last; the two web
		/// menu handlers read it.
		/// </summary>
		internal string m_PopupedCaption;

		/// <summary>
		/// Treats a null array as empty, so loops over arrays that were set to null, such as
		/// m_TCharts after FreeTCharts, run zero times.
		/// </summary>
		static int LengthOf(System.Array values) {
			return values != null ? values.Length : 0;
		}

		/// <summary>
		/// The arrays are set to empty before InitBreakdownForm runs, because that method walks
		/// them through FreeArrays and FreeTCharts. ScrollBox1 stays hidden until a layout parents
		/// and shows it.
		/// </summary>
		public void FormCreate(object Sender) {
			base.FormCreate(Sender);
			m_ComponentNames = new string[0];
			m_RelevantSeries = new int[0][];
			m_RadioBtns = new TRadioButton[0];
			m_TCharts = new TChart[0];
			ScrollBox1.Parent = ChartPanel;
			ScrollBox1.Visible = false;
			m_SelectedComponentStr = "";
			InitBreakdownForm();
		}

		public void MainChartAfterDraw(object Sender) {
			// Axes are updated after every redraw of the main chart.
			base.MainChartAfterDraw(Sender);
			AutoAxisChanged(MainChart);
		}

		public void MainChartMouseMove(object Sender, TShiftState Shift, int X, int Y) {
			base.MainChartMouseMove(Sender, Shift, X, Y);
		}

		public void MainChartMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
		}

		public void MainChartMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y) {
		}

		public void ChartSettingsExecute(object Sender) {
			// The settings action does not apply to this form; it only shows a message.
			Lra_Functions.MyMessageBox(LraConstants.CANT_CHANGE_SETTINGS2, Borland.Vcl.Units.Forms.Application.Title, 64);
		}

		public void Memo1Click(object Sender) {
			// Each memo selects the radio button with the same number; radios 1 to 4 map directly
			// to secondary charts 1 to 4.
			Radio1.Checked = true;
		}

		public void Memo2Click(object Sender) {
			Radio2.Checked = true;
		}

		public void Memo3Click(object Sender) {
			Radio3.Checked = true;
		}

		public void Memo4Click(object Sender) {
			Radio4.Checked = true;
		}

		public void Radio1Click(object Sender) {
			// The number passed is the m_TCharts index to show.
			ChartRadioButtonClicked(Sender, 1);
		}

		public void Radio2Click(object Sender) {
			ChartRadioButtonClicked(Sender, 2);
		}

		public void Radio3Click(object Sender) {
			ChartRadioButtonClicked(Sender, 3);
		}

		public void Radio4Click(object Sender) {
			ChartRadioButtonClicked(Sender, 4);
		}

		public void PageComboBoxChange(object Sender) {
			// OnChange is detached while the page is broken down, so that combo-box changes made
			// by BreakPage and GetData cannot re-enter this handler. The finally block puts it
			// back even if BreakPage throws.
			try {
				PageComboBox.OnChange = default;
				if (PageComboBox.ItemIndex > -1) {
					BreakPage(PageComboBox.ItemIndex);
					// Checked again because GetData may have cleared the combo box or left it
					// without a selection.
					if (PageComboBox.ItemIndex > -1) {
						PageComboBox.Hint = GetHintForComboItem(PageComboBox.ItemIndex);
					}
				}
			} finally {
				PageComboBox.OnChange = new TNotifyEvent(PageComboBoxChange);
			}
		}

		public void DownPanelResize(object Sender) {
			// Re-lays out the current secondary chart for the new size, but only when not in COM
			// server mode and only when this form is the active graph.
			if (!Lra_Functions.COMServerMode) {
				if (MainUnitInf.MainFormObj.ActiveGraph != null && object.Equals(MainUnitInf.MainFormObj.ActiveGraph.Tag as TLra_ChartForm, this)) {
					ChangeSecChart(GetSecChartNum());
				}
			}
		}

		/// <summary>
		/// Opens the current secondary chart as a separate view. The template is named after the
		/// breakdown type; any other type leaves templateName empty. The filter, group-by and
		/// granularity of the matching data object are copied into the new view, and line types
		/// also narrow the filter to the chosen component.
		/// </summary>
		public void AddAsTabBtnClick(object Sender) {
			string templateName = "";
			string breakdownType = this.Chart.GetChartDataObject().GetObjectByIndex(GetSecChartNum()).BreakdownChartType;
			LraResult.TLra_Result[] results = new LraResult.TLra_Result[1];
			if (System.String.CompareOrdinal(breakdownType, "BreakdownBar") == 0) {
				templateName = "BreakdownBar";
			} else if (System.String.CompareOrdinal(breakdownType, "BreakdownLineResponseTime") == 0) {
				templateName = "BreakdownLineResponseTime";
			} else if (System.String.CompareOrdinal(breakdownType, "BreakdownLineNetworkServer") == 0) {
				templateName = "BreakdownLineNetworkServer";
			} else if (System.String.CompareOrdinal(breakdownType, "BreakdownLine") == 0) {
				templateName = "BreakdownLine";
			}

			var newChartTemplate = new TLra_ChartTemplate(Lra_Functions.GetDatDirectoryPath() + templateName + LraConstants.GRAPH_EXTENSION);
			// Only the first loaded result goes into the new view.
			results[0] = MainUnitInf.MainFormObj.ResultManager.GetResult(0);
			MainUnitInf.MainFormObj.CreateView(newChartTemplate, results);

			// CreateView is expected to make the new view the active graph, so the view is read
			// back from ActiveGraph.Tag. If that is still this form, nothing is copied.
			TLra_ChartForm newView = MainUnitInf.MainFormObj.ActiveGraph.Tag as TLra_ChartForm;
			if (!object.Equals(newView, this)) {
				var breakData = this.Chart.GetChartDataObject() as TLra_MultiChartData;
				var currentSingleChartData = breakData.DataObjects[GetSecChartNum()];
				newView.GetDocument().GetChartDataObject().GetDataObject().GetFilterObject().Assign(currentSingleChartData.GetDataObject().GetFilterObject());
				newView.GetDocument().GetChartDataObject().GetDataObject().GetGroupByObject().Assign(currentSingleChartData.GetDataObject().GetGroupByObject());
				// Granularity is copied only from single-chart data that has at least one
				// granularity item.
				if (currentSingleChartData is TLra_SingleChartData && (currentSingleChartData as TLra_SingleChartData).GetGranularityObject().GranularityItemsCount > 0) {
					float granularity = 0;
					currentSingleChartData.GetGranularity(ref granularity);
					newView.GetDocument().GetChartDataObject().ChangeGranularity(granularity);
				}
				// For line types, the selected component's dimension values are taken from the
				// first series info. An early return in this block also skips the refresh and view
				// updates below.
				if (System.String.CompareOrdinal(breakdownType, "BreakdownLineNetworkServer") == 0 || System.String.CompareOrdinal(breakdownType, "BreakdownLine") == 0) {
					var pNames = new Borland.Vcl.TStringList();
					TLra_SeriesInfo selected = (currentSingleChartData as TLra_SingleChartData)[0];
					if (selected == null) {
						return;
					}
					bool found = false;
					for (var i = 0; i <= selected.GetSeriesCount() - 1; i++) {
						TLra_Series currentSeries = selected.GetSeries(i);
						if (currentSeries == null) {
							return;
						}
						// An exact title match fills pNames with name=value pairs. A match on the
						// pattern "*name*.[*]" counts as found but leaves pNames empty, so no
						// dimensions are added.
						if (System.String.CompareOrdinal(currentSeries.Title, m_SelectedComponentStr) == 0) {
							(currentSingleChartData as TLra_SingleChartData).GetDimensionValueList(currentSeries, -1, pNames, false, true);
							found = true;
							break;
						} else if (Lra_Functions.WildCardsMatch(currentSeries.Title, "*" + m_SelectedComponentStr + "*.[*]", false)) {
							found = true;
							break;
						}
					}
					if (!found) {
						return;
					}
					// For each pair, an existing filter dimension is cleared and set to that
					// single value. Otherwise the dimension is cloned from the metadata into the
					// new view's filter and set the same way.
					for (var i = 0; i <= pNames.Count - 1; i++) {
						TLra_Dimension aDim = newView.GetDocument().GetChartDataObject().GetDataObject().GetFilterObject().GetDimensionObj(pNames.get_Names(i));
						if (aDim != null) {
							aDim.ClearAll();
							aDim.AddDimensionValue(pNames.get_Values(pNames.get_Names(i)));
						} else {
							aDim = ((TGalratra_DimensionMetaDataInfo)currentSingleChartData.DataObj.GraphMetaDataInfoObj).GetDimensionObj(pNames.get_Names(i));
							if (aDim != null) {
								TLra_Dimension clonedDim = newView.GetDocument().GetChartDataObject().GetDataObject().GetFilterObject().AddDimension(aDim, true, false);
								clonedDim.ClearAll();
								clonedDim.AddDimensionValue(pNames.get_Values(pNames.get_Names(i)));
							}
						}
					}
					// A non-empty component-name value is added as its own custom dimension on top
					// of the pairs above.
					if (System.String.CompareOrdinal(pNames.get_Values(LraConstants.COMPONENT_NAME_DIMENSION_NAME), "") != 0) {
						TLra_Dimension theDim = newView.GetDocument().GetChartDataObject().GetDataObject().GetFilterObject().AddDimension(TDimensionType.CUSTOM, LraConstants.COMPONENT_NAME_DIMENSION_NAME, "Event Name", "Breakdown_map", "");
						theDim.AddDimensionValue(pNames.get_Values(LraConstants.COMPONENT_NAME_DIMENSION_NAME));
					}
					pNames.Free();
				}
				// DataChanged must be set before Refresh so the new view actually reloads its data
				// with the copied filter.
				newView.GetDocument().GetChartDataObject().DataChanged = true;
				newView.GetDocument().GetChartDataObject().Refresh();
				((LRView.TLra_ChartView)newView).Refresh();
				if (!Lra_Functions.COMServerMode) {
					MainUnitInf.MainFormObj.UpdateViews(newView);
					MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
				}
				newView.ClearActionList();
			}
		}

		/// <summary>
		/// A bar layout is rebuilt in full for the new width. The area layouts only resize their
		/// radio buttons, because the rest of their layout is anchored to TChartPanel.
		/// </summary>
		public void Splitter3Moved(object Sender) {
			int j, iPos;
			string breakdownType = this.Chart.GetChartDataObject().GetObjectByIndex(GetSecChartNum()).BreakdownChartType;
			if (System.String.CompareOrdinal(breakdownType, "BreakdownBar") == 0) {
				ChangeSecChart(GetSecChartNum());
			} else if (System.String.CompareOrdinal(breakdownType, "BreakdownLineNetworkServer") == 0 || System.String.CompareOrdinal(breakdownType, "BreakdownLine") == 0) {
				if (LengthOf(m_RadioBtns) >= 1) {
					// Rows are 14 px apart. If every row fits (count * 14 + 1 < height) there is
					// no vertical scrollbar and 7 px are kept free; otherwise 23 px are kept to
					// leave room for the scrollbar. Example: 10 radios need 141 px, so in a 200 px
					// box the width is LegendPanel.Width - 7.
					if (LengthOf(m_RadioBtns) * 14 + 1 < ScrollBox1.Height) {
						iPos = LegendPanel.Width - 7;
					} else {
						iPos = LegendPanel.Width - 23;
					}
					for (j = 0; j <= LengthOf(m_RadioBtns) - 1; j++) {
						m_RadioBtns[j].Width = iPos;
					}
					m_SecChart.Width = TChartPanel.Width;
				}
			}
		}

		public override void ChartPopupMenuPopup(object Sender) {
			base.ChartPopupMenuPopup(Sender);
			UpdateMenus();
			if (!this.Chart.GetChartDataObject().NoData) {
				// Reset first, so the options editor targets the main chart unless the popup
				// opened over the secondary area.
				m_TChartForRightClick = 0;
				TPoint aPoint = new TPoint(0, 0);
				aPoint = DownPanel.ClientToScreen(aPoint);
				// A cursor at or below the top of DownPanel, in screen coordinates, means the menu
				// opened over the secondary chart. Most items are then disabled, and only
				// granularity and graph options for the current secondary chart stay enabled.
				if (Borland.Vcl.Units.Controls.Mouse.CursorPos.Y >= aPoint.Y) {
					base.DisablePopUpMenus();
					ActionGranularity.Enabled = true;
					if (GetSecChartNum() > 0) {
						ActionGraphOptions.Enabled = true;
						m_TChartForRightClick = GetSecChartNum();
					}
				}
			}
		}

		public void m_SecChartAfterDraw(object Sender) {
			AutoAxisChanged(m_SecChart);
		}

		public void ActionGraphOptionsExecute(object Sender) {
			// 0 means the main chart. Any other value comes from ChartPopupMenuPopup and selects a
			// secondary chart in m_TCharts.
			if (m_TChartForRightClick == 0) {
				ChartOptionEditor.Chart = MainChart;
				base.ActionGraphOptionsExecute(Sender);
			} else {
				try {
					ExecuteChartOptionsEditor(m_TCharts[m_TChartForRightClick]);
				} finally {
					// The editor is pointed back at the main chart and the target cleared even if
					// editing fails, so the next use defaults to the main chart.
					ChartOptionEditor.Chart = MainChart;
					m_TChartForRightClick = 0;
				}
				// The layout is rebuilt, since the editor may have changed the secondary chart's
				// settings.
				ChangeSecChart(GetSecChartNum());
			}
		}

		public void m_SecChartClickSeries(TCustomChart Sender, TChartSeries Series, int ValueIndex, TMouseButton Button, TShiftState Shift, int X, int Y) {
			// Only the response-time line layout reacts to series clicks, and never to right
			// clicks. The clicked series title becomes the chosen component, and the chart is
			// rebuilt to highlight it in the legend.
			if (Button != TMouseButton.mbRight && !this.Chart.GetChartDataObject().NoData && this.Chart.GetChartDataObject().SeriesInfoArray != null && this.Chart.GetChartDataObject().SeriesInfoArray[0] != null && System.String.CompareOrdinal(this.Chart.GetChartDataObject().GetObjectByIndex(GetSecChartNum()).BreakdownChartType, "BreakdownLineResponseTime") == 0) {
				m_SelectedComponentStr = Series.Title;
				ChangeSecChart(GetSecChartNum());
			}
		}

		public void menuViewPageInBrowserClick(object Sender) {
			string fullPath = default;
			// m_PopupedCaption is set by WebLabelPopup or SecLegendPopuped when the context menu
			// opens. An empty caption does nothing.
			if (System.String.CompareOrdinal(m_PopupedCaption, "") != 0) {
				if (GetFullPathWeb(m_PopupedCaption, ref fullPath)) {
					Lra_Functions.LaunchBrowser(fullPath);
				} else {
					Lra_Functions.MyShowMessage(LraConstants.COMPONENT_HAS_NO_URL);
				}
			}
		}

		public void menuPathToClipboardClick(object Sender) {
			string fullPath = default;
			if (System.String.CompareOrdinal(m_PopupedCaption, "") != 0) {
				if (GetFullPathWeb(m_PopupedCaption, ref fullPath)) {
					Borland.Vcl.Units.Clipbrd.Clipboard().AsText = fullPath;
				} else {
					Lra_Functions.MyShowMessage(LraConstants.COMPONENT_HAS_NO_URL);
				}
			}
		}

		public void FormShow(object Sender) {
			base.FormShow(Sender);
		}

		internal LraSeries.TLra_SeriesInfo[] GetTheSeriesInfoArray() {
			LraSeries.TLra_SeriesInfo[] result = default;
			result = this.Chart.GetChartDataObject().SeriesInfoArray;
			return result;
		}

		internal void ChartRadioButtonClicked(object Sender, int ChartRadioNum) {
			// Acts only when the sender is a checked radio button and a page is selected. The wait
			// dialog is closed in finally even if ChangeSecChart throws.
			if (Sender is TRadioButton && (Sender as TRadioButton).Checked && m_LastSelectedPage != -1) {
				try {
					UIGeneralClasses.ShowWaitDialog(LraConstants.PWAIT, "", "");
					ChangeSecChart(ChartRadioNum);
				} finally {
					UIGeneralClasses.CloseWaitDialog();
				}
			}
		}

		/// <summary>
		/// Callback of the secondary legend's popup: it records the title for the web menu handlers
		/// and reports whether the breakdown tree has a full name for it.
		/// </summary>
		internal void SecLegendPopuped(string Title, ref bool Exists, ref string FullPath) {
			m_PopupedCaption = Title;
			Exists = GetFullPathWeb(Title, ref FullPath);
		}

		protected internal int GetSecChartNum() {
			// Falls back to 1, the first secondary chart, when the chart data is not breakdown
			// data.
			int result = 1;
			TLra_ChartData chartDataObject = this.Chart.GetChartDataObject();
			if (chartDataObject is TLra_BreakdownData) {
				result = (this.Chart.GetChartDataObject() as TLra_BreakdownData).SecChartNum;
			}
			return result;
		}

		protected internal override void ApplyAllUIInfo() {
			int i;
			// m_SeriesInfoArray is re-read from the chart data on every access, and null entries
			// are skipped. Scaling runs after all UI info has been applied.
			for (i = 0; i <= LengthOf(m_SeriesInfoArray) - 1; i++) {
				if (m_SeriesInfoArray != null && m_SeriesInfoArray[i] != null) {
					ApplyUIInfo(i, m_SeriesInfoArray[i]);
				}
			}
			HandleScaleAndStandardize();
		}

		protected internal override TDisplayOptions[] GetAvailableDisplays() {
			// The array has nine slots, indexed by the integer value of TDisplayType. Every slot
			// starts as Undefined, and only chart, chop and queue are then offered, all with
			// breakdown measures.
			TDisplayOptions[] result = new TDisplayOptions[9];
			for (var i = 0; i <= result.Length - 1; i++) {
				result[i].DisplayType = TDisplayType.Undefined;
				result[i].DisplayValuesSet = TDisplayValuesSet.dvsUndefined;
				result[i].DisplayValIsMsr = false;
				result[i].BDMsrShow = false;
			}
			result[(int)TDisplayType.dtChart].DisplayType = TDisplayType.dtChart;
			result[(int)TDisplayType.dtChart].DisplayValuesSet = TDisplayValuesSet.dvsMsrBrkdown;
			result[(int)TDisplayType.dtChop].DisplayType = TDisplayType.dtChop;
			result[(int)TDisplayType.dtChop].DisplayValuesSet = TDisplayValuesSet.dvsMsrBrkdown;
			result[(int)TDisplayType.dtQueue].DisplayType = TDisplayType.dtQueue;
			result[(int)TDisplayType.dtQueue].DisplayValuesSet = TDisplayValuesSet.dvsMsrBrkdown;
			return result;
		}

		protected internal override TDisplayType GetCurrentDisplayType() {
			TDisplayType result = default;
			// The first series-info entry decides the display type; dtChart is used when there is
			// none.
			if (m_SeriesInfoArray != null && m_SeriesInfoArray[0] != null) {
				result = m_SeriesInfoArray[0].DisplayType;
			} else {
				result = TDisplayType.dtChart;
			}
			return result;
		}

		protected internal TDisplayType GetDisplayTypeForSmallChart(int Index) {
			TDisplayType result = default;
			if (m_SeriesInfoArray != null && m_SeriesInfoArray[Index] != null) {
				// Without series info, each chart falls back to a fixed type: index 1 a bar, 2 a
				// line chart, 3 and 4 an area, and any other index a line chart.
				result = m_SeriesInfoArray[Index].DisplayType;
			} else {
				switch (Index) {
					case 1:
						return TDisplayType.dtBar;
					case 2:
						return TDisplayType.dtChart;
					case 3:
					case 4:
						return TDisplayType.dtArea;
					default:
						return TDisplayType.dtChart;
				}
			}
			return result;
		}

		protected internal string GetHintForComboItem(int ItemIndex) {
			string result = default;
			LraChartData.TBreakdownComponent oComp = default;
			// ItemIndex is not read: the hint is the full name of the page at m_LastSelectedPage.
			// The result is null when no page is selected or the page is missing from the tree.
			if (m_LastSelectedPage != -1) {
				oComp = this.Chart.GetChartDataObject().BDTree[m_LastSelectedPage];
				if (oComp != null) {
					result = oComp.FullName;
				}
			}
			return result;
		}

		protected internal void InitBreakdownForm() {
			// The reference is dropped without freeing the chart, since the same chart is held in
			// m_TCharts and FreeTCharts frees it below.
			m_SecChart = null;
			ScrollBox1.Visible = false;
			AddAsTabBtn.Visible = false;
			m_SelectedComponentStr = "";
			m_LastSelectedPage = -1;
			m_TChartForRightClick = 0;
			Radio1.Checked = true;
			Radio2.Checked = false;
			Radio3.Checked = false;
			Radio4.Checked = false;
			// FreeArrays must run before FreeTCharts because the labels and radio buttons it frees
			// sit on panels that show those charts.
			FreeArrays();
			FreeTCharts();
			Repaint();
		}

		protected internal void ChangeSecChart(int ChartNum) {
			// Only indexes 1 up to the last chart are accepted, since index 0 is the main chart.
			// Nothing happens until a page has been selected.
			if (ChartNum >= 1 && ChartNum < LengthOf(m_TCharts)) {
				if (m_LastSelectedPage != -1) {
					// The number is stored in the breakdown data first, because the layout methods
					// and SetBarInfo read it back through GetSecChartNum.
					SetSecChartNum(ChartNum);
					FreeArrays();
					ScrollBox1.Visible = false;
					AddAsTabBtn.Visible = false;
					LegendPanel.Width = 0;
					if (m_SecChart != null) {
						m_SecChart.Visible = false;
					}
					m_SecChart = m_TCharts[ChartNum];
					// Kept hidden while the layout is built. The bar layout never shows it again
					// and only reads its series to build labels; the line and area layouts make it
					// visible when they finish.
					m_SecChart.Visible = false;
					m_SecChart.Parent = TChartPanel;
					m_SecChart.Align = TAlign.alClient;
					m_SecLegend.Visible = false;
					ControlPanel.Repaint();
					ChartPanel.Repaint();
					string aType = this.Chart.GetChartDataObject().GetObjectByIndex(ChartNum).BreakdownChartType;
					if (System.String.CompareOrdinal(aType, "BreakdownBar") == 0) {
						SetBreakdownBarChart();
					} else if (System.String.CompareOrdinal(aType, "BreakdownLineResponseTime") == 0) {
						SetBreakdownLineResponseTimeChart();
					} else if (System.String.CompareOrdinal(aType, "BreakdownLineNetworkServer") == 0 || System.String.CompareOrdinal(aType, "BreakdownLine") == 0) {
						SetAreaOnlyOneComponentVisible(aType);
					}
					AddAsTabBtn.Parent = ControlPanel;
					// The add-as-tab button is shown only when ControlPanel is at least 732 px
					// wide. An unknown chart type still gets the button but no layout.
					AddAsTabBtn.Visible = ControlPanel.Width >= 732;
					AddAsTabBtn.BringToFront();
				}
			}
		}

		/// <summary>
		/// Draws horizontal stacked bars out of labels inside ScrollBox1, one row per X value,
		/// sorted by total time in descending order. Every series except the last is summed and
		/// drawn as a bar, and the last series fills the size column. Example: rows (1,2,5) and
		/// (3,1,7) give totals 3 and 4, so row 1 comes first.
		/// </summary>
		protected internal void SetBreakdownBarChart() {
			if (m_LastSelectedPage != -1) {
				double[] iToY = default;
				int[] iToX = default;
				int i, j, iPos;
				double dSumOfChartsYVal, dMaxVal, dToSort;
				bool bLabelFound;
				LraChartData.TBreakdownComponent oCurrent, oBase, oComp;
				oBase = this.Chart.GetChartDataObject().BDTree.Root;
				oCurrent = this.Chart.GetChartDataObject().BDTree[m_LastSelectedPage];
				if (oCurrent == null) {
					oCurrent = oBase;
				}
				// iToX starts as the identity order and is permuted together with iToY, so iToX[i]
				// gives the original X index of display row i. Every series is assumed to have as
				// many values as series 0.
				System.Array.Resize(ref iToX, m_SecChart.SeriesList.get_Items(0).XValues.Count);
				for (i = 0; i <= LengthOf(iToX) - 1; i++) {
					iToX[i] = i;
				}
				System.Array.Resize(ref iToY, m_SecChart.SeriesList.get_Items(0).XValues.Count);
				dMaxVal = 0d;
				for (i = 0; i <= LengthOf(iToY) - 1; i++) {
					dSumOfChartsYVal = 0d;
					// SeriesCount - 2 is the last summed index: the last series holds component
					// sizes and is left out of the total. dMaxVal keeps the largest total, which
					// later scales bar widths.
					for (j = 0; j <= m_SecChart.SeriesCount() - 1 - 1; j++) {
						dSumOfChartsYVal += m_SecChart.SeriesList.get_Items(j).YValues.get_Items(i);
					}
					iToY[i] = dSumOfChartsYVal;
					if (dSumOfChartsYVal > dMaxVal) {
						dMaxVal = dSumOfChartsYVal;
					}
				}
				// Bubble sort in descending order. A pass with no swap ends it, and the strict >
				// keeps rows with equal totals in their original order. In the example, iToY
				// becomes [4,3] and iToX becomes [1,0].
				do {
					bLabelFound = false;
					for (i = 1; i <= LengthOf(iToY) - 1; i++) {
						if (iToY[i] > iToY[i - 1]) {
							bLabelFound = true;
							dToSort = iToY[i];
							iToY[i] = iToY[i - 1];
							iToY[i - 1] = dToSort;
							iPos = iToX[i];
							iToX[i] = iToX[i - 1];
							iToX[i - 1] = iPos;
						}
					}
				} while (bLabelFound);
				ScrollBox1.Parent = TChartPanel;
				ScrollBox1.Align = TAlign.alNone;
				ScrollBox1.Top = 20;
				// 20 px margins on each side; the extra height subtracted leaves room for the
				// legend row placed below the box.
				ScrollBox1.Height = TChartPanel.Height - 40 - 3;
				ScrollBox1.Left = 20;
				ScrollBox1.Width = TChartPanel.Width - 40;
				// Bars get 60% of the width left after the 180 px name column. Example: a 780 px
				// box gives (780 - 180) * 0.6 = 360 px for the longest bar.
				int YChartWidth = (int)System.Math.Round((ScrollBox1.Width - 180) * 0.6);
				int DurChartWidth = 180 + YChartWidth + 70;
				System.Array.Resize(ref m_CaptionLabels, 3);
				for (i = 0; i <= LengthOf(m_CaptionLabels) - 1; i++) {
					m_CaptionLabels[i] = new TLabel(TChartPanel);
					m_CaptionLabels[i].Visible = false;
					m_CaptionLabels[i].Parent = TChartPanel;
					m_CaptionLabels[i].PopupMenu = PopupWebResource;
					m_CaptionLabels[i].OnContextPopup = new TContextPopupEvent(WebLabelPopup);
					m_CaptionLabels[i].Top = ScrollBox1.Top - 15;
					m_CaptionLabels[i].Height = 13;
					if (i == 0) {
						m_CaptionLabels[i].Left = ScrollBox1.Left;
						m_CaptionLabels[i].Caption = LraConstants.COMPONENT_1;
					} else if (i == 1) {
						m_CaptionLabels[i].Left = ScrollBox1.Left + 180 + 2;
						m_CaptionLabels[i].Caption = LraConstants.DOWNLOAD_TIME_SECONDS;
					} else {
						m_CaptionLabels[i].Caption = LraConstants.COMPONENT_SIZE_KB;
						m_CaptionLabels[i].Left = ScrollBox1.Width - 150 + ScrollBox1.Left;
						// The size column starts 150 px before the box's right edge, so in the 780
						// px example DurChartWidth becomes 630, and the total column ends there.
						DurChartWidth = m_CaptionLabels[i].Left - ScrollBox1.Left;
					}
				}
				// Two labels for each summed series: (SeriesCount - 1) << 1, so 4 series give 6
				// labels. The last series has no legend entry.
				System.Array.Resize(ref m_LegendLabels, m_SecChart.SeriesCount() - 1 << 1);
				iPos = ScrollBox1.Left;
				for (i = 0; i <= LengthOf(m_LegendLabels) - 1; i++) {
					m_LegendLabels[i] = new TLabel(TChartPanel);
					m_LegendLabels[i].Parent = TChartPanel;
					m_LegendLabels[i].PopupMenu = PopupWebResource;
					m_LegendLabels[i].OnContextPopup = new TContextPopupEvent(WebLabelPopup);
					m_LegendLabels[i].Top = ScrollBox1.Top + ScrollBox1.Height + 6;
					m_LegendLabels[i].Height = 13;
					m_LegendLabels[i].Left = iPos;
					if (i % 2 == 0) {
						m_LegendLabels[i].AutoSize = false;
						m_LegendLabels[i].Width = 13;
						m_LegendLabels[i].Caption = "";
						m_LegendLabels[i].Color = m_SecChart.SeriesList.get_Items(i / 2).SeriesColor;
						iPos += (m_LegendLabels[i].Width + 2);
					} else {
						m_LegendLabels[i].Font.Name = LraConstants.FONT_NAME_FOR_LABELS_ON_BREAKDOWN;
						m_LegendLabels[i].Font.Size = 8;
						m_LegendLabels[i].AutoSize = true;
						m_LegendLabels[i].Caption = m_SecChart.SeriesList.get_Items(i / 2).Title;
						if (System.String.CompareOrdinal(m_LegendLabels[i].Caption, "") != 0) {
							// The " " + TIME_STR suffix is removed from legend names.
							m_LegendLabels[i].Caption = Borland.Vcl.Units.SysUtils.StringReplace(m_LegendLabels[i].Caption, " " + LraConstants.TIME_STR, "", TReplaceFlags.rfReplaceAll);
						}
						m_LegendLabels[i].Color = TColor.clBtnFace;
						iPos += (m_LegendLabels[i].Width + 5);
					}
				}
				for (i = 0; i <= LengthOf(m_CaptionLabels) - 1; i++) {
					m_CaptionLabels[i].Visible = true;
					m_CaptionLabels[i].Repaint();
				}
				for (i = 0; i <= LengthOf(m_LegendLabels) - 1; i++) {
					m_LegendLabels[i].Visible = true;
					m_LegendLabels[i].Repaint();
				}
				// iSel records the row of the chosen component, for scrolling. Rows start 1 px
				// from the top and then step down 14 px.
				int iSel = -1;
				iPos = 1;
				int iTop = 1;
				System.Array.Resize(ref m_Labels, m_SecChart.SeriesList.get_Items(0).XValues.Count);
				for (i = 0; i <= LengthOf(m_Labels) - 1; i++) {
					for (j = 0; j <= LengthOf(m_Labels) - 1; j++) {
						// Each row gets SeriesCount + 2 labels: column 0 is the name, 1 to
						// SeriesCount - 1 are bars, SeriesCount is the total, and the last is the
						// size.
						System.Array.Resize(ref m_Labels[j], m_SecChart.SeriesCount() + 2);
					}
					for (j = 0; j <= LengthOf(m_Labels[i]) - 1; j++) {
						m_Labels[i][j] = new TLabel(ScrollBox1);
						TLabel aLabel = m_Labels[i][j];
						aLabel.Parent = ScrollBox1;
						aLabel.Height = 13;
						aLabel.Color = TColor.clWindow;
						aLabel.Font.Color = TColor.clWindowText;
						aLabel.Caption = "";
						aLabel.Top = iTop;
						aLabel.Left = iPos;
						aLabel.AutoSize = false;
						aLabel.OnClick = new TNotifyEvent(LabelClick);
						// LabelClick uses the Tag, which holds the row index.
						aLabel.Tag = i;
						if (j == 0) {
							// The name is taken through iToX, so rows appear in sorted order. The
							// row matching the chosen component is highlighted.
							aLabel.Caption = m_SecChart.SeriesList.get_Items(0).get_XLabel(iToX[i]);
							aLabel.PopupMenu = PopupWebResource;
							aLabel.OnContextPopup = new TContextPopupEvent(WebLabelPopup);
							if (System.String.CompareOrdinal(aLabel.Caption, m_SelectedComponentStr) == 0) {
								aLabel.Color = TColor.clHighlight;
								aLabel.Font.Color = TColor.clWindow;
								iSel = i;
							}
							aLabel.Hint = aLabel.Caption;
							// The hint shows the component's full name from the breakdown tree
							// when it has one, and otherwise the short name.
							oComp = oCurrent.GetComponentByNameAndParentPathID(aLabel.Caption, oCurrent.PathID);
							if (oComp != null && System.String.CompareOrdinal(oComp.FullName, "") != 0) {
								aLabel.Hint = oComp.FullName;
							}
							aLabel.ShowHint = true;
							aLabel.Width = 180;
							iPos += (aLabel.Width + 1);
						} else if (j == LengthOf(m_Labels[i]) - 1) {
							aLabel.Left = DurChartWidth;
							// The size column shows the last series' value rounded to three
							// decimals, e.g. 12.34567 becomes 12.346.
							aLabel.Caption = Borland.Vcl.Units.SysUtils.FloatToStr(System.Math.Round(m_SecChart.SeriesList.get_Items(LengthOf(m_Labels[i]) - 3).YValues.get_Items(iToX[i]) * 1000) / 1000);
							// The width keeps 7 px free when all rows fit without a scrollbar, and
							// 23 px when they do not.
							if (m_SecChart.SeriesList.get_Items(0).XValues.Count * 14 + 1 < ScrollBox1.Height) {
								aLabel.Width = ScrollBox1.Width - aLabel.Left - 7;
							} else {
								aLabel.Width = ScrollBox1.Width - aLabel.Left - 23;
							}
							iPos += (aLabel.Width + 1);
						} else if (j == LengthOf(m_Labels[i]) - 1 - 1) {
							aLabel.Caption = Lra_Functions.FormatFloatAsString(iToY[i], 6, 3);
							// The total fills the gap from the right edge of the previous label up
							// to the size column.
							aLabel.Width = DurChartWidth - (m_Labels[i][j - 1].Left + m_Labels[i][j - 1].Width) - 2;
						} else {
							aLabel.Caption = "";
							if (dMaxVal > 0f) {
								// Width = YChartWidth / dMaxVal * value. Example: 360 px, a
								// maximum total of 4 and a value of 3 give 270 px. A zero maximum
								// gives zero width.
								aLabel.Width = (int)System.Math.Abs(System.Math.Round(YChartWidth / dMaxVal * m_SecChart.SeriesList.get_Items(j - 1).YValues.get_Items(iToX[i])));
							} else {
								aLabel.Width = 0;
							}
							aLabel.Color = m_SecChart.SeriesList.get_Items(j - 1).SeriesColor;
							aLabel.Hint = m_SecChart.SeriesList.get_Items(0).get_XLabel(iToX[i]) + "\n" + LraConstants.AVERAGE_STR + " " + m_SecChart.SeriesList.get_Items(j - 1).Title + " = " + Borland.Vcl.Units.SysUtils.FloatToStr(System.Math.Round(m_SecChart.SeriesList.get_Items(j - 1).YValues.get_Items(iToX[i]) * 1000) / 1000) + " " + LraConstants.SECONDS_STR;
							aLabel.ShowHint = true;
							// A zero-width bar does not move iPos, so the next bar starts where it
							// would have been.
							if (aLabel.Width > 0) {
								iPos = iPos + (aLabel.Width + 1);
							}
						}
						aLabel.Repaint();
					}
					iTop += 14;
					iPos = 1;
				}
				ScrollBox1.Color = TColor.clBtnFace;
				ScrollBox1.Visible = true;
				ScrollBox1.BringToFront();
				if (iSel != -1) {
					// The selected row is scrolled into view at iSel rows times the 14 px row
					// pitch, but only when there are more than two rows.
					if (LengthOf(m_Labels) > 2) {
						ScrollBox1.VertScrollBar.Position = iSel * (m_Labels[1][0].Top - m_Labels[0][0].Top);
					}
				}
				ScrollBox1.Repaint();
			}
		}

		/// <summary>
		/// Lays out the response-time line chart with the separate legend form in LegendPanel in
		/// place of the chart's own legend, and selects the chosen component in that legend. The
		/// legend update is closed in finally even if styling fails.
		/// </summary>
		protected internal void SetBreakdownLineResponseTimeChart() {
			m_SecLegend.LegendBeginUpdate();
			try {
				int i;
				for (i = 0; i <= m_SecChart.SeriesCount() - 1; i++) {
					// Line width is set on the data series, so it holds when the chart series are
					// created again from them.
					this.Chart.GetChartDataObject().SeriesInfoArray[GetSecChartNum()].GetSeries(i).LineWidth = 1;
				}
				m_SecLegend.Visible = true;
				m_SecLegend.BringToFront();
				m_SecChart.Legend.Visible = false;
				for (i = 0; i <= m_SecChart.SeriesCount() - 1; i++) {
					SetLineInfo(m_SecChart.SeriesList.get_Items(i) as TLineSeries);
				}
				m_SecChart.Align = TAlign.alClient;
				m_SecChart.View3D = false;
				m_SecChart.Legend.Alignment = TLegendAlignment.laBottom;
				ColorTChartByMsWindows(m_SecChart);
				m_SecChart.Legend.Color = m_SecChart.Color;
				m_SecChart.Legend.Frame.Visible = false;
				m_SecChart.Legend.ShadowSize = 0;
				m_SecChart.BottomAxis.Title.Caption = "";
				m_SecChart.LeftAxis.Title.Caption = MainChart.LeftAxis.Title.Caption;
				m_SecChart.LeftAxis.Automatic = true;
				// The handler redraws the axes after each paint of the secondary chart.
				m_SecChart.OnAfterDraw = new TNotifyEvent(m_SecChartAfterDraw);
				m_SecChart.Title.Visible = false;
				m_SecChart.Visible = true;
				m_SecChart.Refresh();
				m_SecChart.BringToFront();
				m_SecLegend.DeleteSelection();
				if (System.String.CompareOrdinal(m_SelectedComponentStr, "") != 0) {
					// If the chosen component appears as a legend title, its record is selected
					// again after the rebuild.
					i = m_SecLegend.FindRecordWithTitle(m_SelectedComponentStr);
					if (i > -1) {
						m_SecLegend.SetRecordSelected(i);
					}
				}
				m_SecLegend.Grid.SetFocus();
			} finally {
				m_SecLegend.LegendEndUpdate();
			}
			// The panel is widened to 240 px only after the legend update has ended.
			LegendPanel.Width = 240;
		}

		/// <summary>
		/// Groups the stacked-area series by component and shows one component at a time, picked
		/// with radio buttons. Series are grouped by their title without the last '.' suffix. Every
		/// series starts inactive, and SingleComponentRadioClick then activates the group of the
		/// chosen component.
		/// </summary>
		protected internal void SetAreaOnlyOneComponentVisible(string ChartType) {
			if (m_LastSelectedPage != -1) {
				int i, j;
				TRadioButton aRad;
				int iLeft;
				string cName, cCaption;
				LraChartData.TBreakdownComponent oBase, oCurrent, oComp;
				oBase = this.Chart.GetChartDataObject().BDTree.Root;
				oCurrent = this.Chart.GetChartDataObject().BDTree[m_LastSelectedPage];
				if (oCurrent == null) {
					oCurrent = oBase;
				}
				// The radio list uses a 180 px legend panel.
				LegendPanel.Width = 180;
				m_SecChart.Legend.Visible = false;
				for (i = 0; i <= m_SecChart.SeriesCount() - 1; i++) {
					SetAreaInfo(m_SecChart.SeriesList.get_Items(i) as TAreaSeries);
				}
				// Both the chart series and their data series are deactivated, so a later rebuild
				// from the data keeps them hidden.
				for (i = 0; i <= m_SecChart.SeriesCount() - 1; i++) {
					m_SecChart.SeriesList.get_Items(i).Active = false;
				}
				for (i = 0; i <= this.Chart.GetChartDataObject()[GetSecChartNum()].GetSeriesCount() - 1; i++) {
					this.Chart.GetChartDataObject()[GetSecChartNum()].GetSeries(i).Active = false;
				}
				m_SecChart.Parent = TChartPanel;
				m_SecChart.Align = TAlign.alNone;
				m_SecChart.Top = 0;
				// TChartPanel.Height - 16, which leaves the strip below the chart for the legend
				// labels placed at its bottom edge + 2.
				m_SecChart.Height = TChartPanel.Height - 40 + 24;
				m_SecChart.Left = 0;
				m_SecChart.Width = TChartPanel.Width;
				m_SecChart.View3D = false;
				m_SecChart.Legend.Alignment = TLegendAlignment.laBottom;
				ColorTChartByMsWindows(m_SecChart);
				m_SecChart.Legend.Color = m_SecChart.Color;
				m_SecChart.Legend.Frame.Visible = false;
				m_SecChart.Legend.ShadowSize = 0;
				m_SecChart.LeftAxis.Title.Caption = this.Chart.GetChartDataObject().SeriesInfoArray[GetSecChartNum()].GetAxisTitle(TAxes.LeftAxis);
				m_SecChart.Title.Visible = false;
				m_ComponentNames = new string[0];
				m_RelevantSeries = new int[0][];
				for (i = 0; i <= m_SecChart.SeriesCount() - 1; i++) {
					cName = m_SecChart.SeriesList.get_Items(i).Title;
					if (System.String.CompareOrdinal(cName, "") != 0) {
						// The tail that AnsiStrRScan returns from the last '.' is cut off.
						// Example: "logo.gif.[DNS]" keeps "logo.gif".
						cCaption = Workarounds.AnsiStrRScan(cName, '.');
						cName = cName.Substring(0, cName.Length - (cCaption != null ? cCaption.Length : 0));
					}
					j = -1;
					// Linear search for an existing group. Example: titles a.[x], a.[y], b.[x],
					// b.[y] give names [a, b] and series groups [[0,1],[2,3]].
					for (var i2 = 0; i2 <= LengthOf(m_ComponentNames) - 1; i2++) {
						if (System.String.CompareOrdinal(m_ComponentNames[i2], cName) == 0) {
							j = i2;
							break;
						}
					}
					if (j == -1) {
						System.Array.Resize(ref m_ComponentNames, LengthOf(m_ComponentNames) + 1);
						System.Array.Resize(ref m_RelevantSeries, LengthOf(m_RelevantSeries) + 1);
						j = LengthOf(m_ComponentNames) - 1;
						m_ComponentNames[j] = cName;
						System.Array.Resize(ref m_RelevantSeries[j], 1);
						m_RelevantSeries[j][0] = i;
					} else {
						System.Array.Resize(ref m_RelevantSeries[j], LengthOf(m_RelevantSeries[j]) + 1);
						m_RelevantSeries[j][LengthOf(m_RelevantSeries[j]) - 1] = i;
					}
				}
				if (LengthOf(m_ComponentNames) != 0) {
					// Network/server charts give series j of every component the colour of series
					// j of the first component. Other line types take it from series j of
					// m_TCharts[1]. Either way the same part has the same colour in every
					// component, in both the chart and its data.
					if (System.String.CompareOrdinal(ChartType, "BreakdownLineNetworkServer") == 0) {
						for (i = 0; i <= LengthOf(m_RelevantSeries) - 1; i++) {
							for (j = 0; j <= LengthOf(m_RelevantSeries[i]) - 1; j++) {
								m_SecChart.SeriesList.get_Items(m_RelevantSeries[i][j]).SeriesColor = m_SecChart.SeriesList.get_Items(m_RelevantSeries[0][j]).SeriesColor;
								this.Chart.GetChartDataObject()[GetSecChartNum()].GetSeries(m_RelevantSeries[i][j]).SeriesColor = m_SecChart.SeriesList.get_Items(m_RelevantSeries[0][j]).SeriesColor;
							}
						}
					} else {
						for (i = 0; i <= LengthOf(m_RelevantSeries) - 1; i++) {
							for (j = 0; j <= LengthOf(m_RelevantSeries[i]) - 1; j++) {
								m_SecChart.SeriesList.get_Items(m_RelevantSeries[i][j]).SeriesColor = m_TCharts[1].SeriesList.get_Items(j).SeriesColor;
								this.Chart.GetChartDataObject()[GetSecChartNum()].GetSeries(m_RelevantSeries[i][j]).SeriesColor = m_TCharts[1].SeriesList.get_Items(j).SeriesColor;
							}
						}
					}
					// Legend pairs are sized from the first component's series.
					System.Array.Resize(ref m_LegendLabels, LengthOf(m_RelevantSeries[0]) << 1);
					iLeft = m_SecChart.Left;
					for (i = 0; i <= LengthOf(m_LegendLabels) - 1; i++) {
						m_LegendLabels[i] = new TLabel(TChartPanel);
						m_LegendLabels[i].Parent = TChartPanel;
						m_LegendLabels[i].PopupMenu = PopupWebResource;
						m_LegendLabels[i].OnContextPopup = new TContextPopupEvent(WebLabelPopup);
						m_LegendLabels[i].Top = m_SecChart.Top + m_SecChart.Height + 2;
						m_LegendLabels[i].Height = 13;
						m_LegendLabels[i].Left = iLeft;
						if (i % 2 == 0) {
							m_LegendLabels[i].AutoSize = false;
							m_LegendLabels[i].Width = 13;
							m_LegendLabels[i].Caption = "";
							m_LegendLabels[i].Color = m_SecChart.SeriesList.get_Items(m_RelevantSeries[0][i / 2]).SeriesColor;
							iLeft += (m_LegendLabels[i].Width + 2);
						} else {
							m_LegendLabels[i].AutoSize = true;
							m_LegendLabels[i].Font.Name = LraConstants.FONT_NAME_FOR_LABELS_ON_BREAKDOWN;
							if (System.String.CompareOrdinal(ChartType, "BreakdownLineNetworkServer") == 0) {
								cName = m_SecChart.SeriesList.get_Items(m_RelevantSeries[0][i / 2]).Title ?? "";
								// Skips the component name plus the two characters ".[" and then
								// drops the last character. Example: component "logo.gif" and
								// title "logo.gif.[DNS]" give "DNS".
								int captionStart = (m_ComponentNames[0] != null ? m_ComponentNames[0].Length : 0) + 2;
								cCaption = cName.Length > captionStart ? cName.Substring(captionStart) : "";
								cName = cCaption.Length > 0 ? cCaption.Substring(0, cCaption.Length - 1) : cCaption;
								m_LegendLabels[i].Caption = cName;
								m_LegendLabels[i].Font.Size = 8;
							} else {
								m_LegendLabels[i].Caption = m_TCharts[1].SeriesList.get_Items(i / 2).Title;
								if (System.String.CompareOrdinal(m_LegendLabels[i].Caption, "") != 0) {
									m_LegendLabels[i].Caption = Borland.Vcl.Units.SysUtils.StringReplace(m_LegendLabels[i].Caption, " " + LraConstants.TIME_STR, "", TReplaceFlags.rfReplaceAll);
								}
								m_LegendLabels[i].Font.Size = 8;
							}
							m_LegendLabels[i].Color = TColor.clBtnFace;
							iLeft += (m_LegendLabels[i].Width + 5);
						}
						m_LegendLabels[i].Visible = true;
						m_LegendLabels[i].BringToFront();
						m_LegendLabels[i].Repaint();
					}
					m_SecChart.Visible = true;
					m_SecChart.Refresh();
					m_SecChart.BringToFront();
					// ScrollBox1 moves from the bar layout into LegendPanel to hold the radio
					// buttons.
					ScrollBox1.Parent = LegendPanel;
					ScrollBox1.Align = TAlign.alClient;
					ScrollBox1.Color = TColor.clBtnFace;
					System.Array.Resize(ref m_RadioBtns, LengthOf(m_ComponentNames));
					iLeft = 1;
					for (i = 0; i <= LengthOf(m_RadioBtns) - 1; i++) {
						m_RadioBtns[i] = new TRadioButton(ScrollBox1);
						aRad = m_RadioBtns[i];
						aRad.Parent = ScrollBox1;
						aRad.Left = 3;
						if (LengthOf(m_RadioBtns) * 14 + 1 < ScrollBox1.Height) {
							aRad.Width = LegendPanel.Width - 7;
						} else {
							aRad.Width = LegendPanel.Width - 23;
						}
						aRad.Top = iLeft;
						aRad.Height = 13;
						aRad.Caption = m_ComponentNames[i];
						aRad.PopupMenu = PopupWebResource;
						aRad.OnContextPopup = new TContextPopupEvent(WebLabelPopup);
						aRad.Hint = aRad.Caption;
						oComp = oCurrent.GetComponentByNameAndParentPathID(aRad.Caption, oCurrent.PathID);
						if (oComp != null && System.String.CompareOrdinal(oComp.FullName, "") != 0) {
							aRad.Hint = oComp.FullName;
						}
						aRad.ShowHint = true;
						if (System.String.CompareOrdinal(m_SelectedComponentStr, aRad.Caption) == 0) {
							aRad.Color = TColor.clHighlight;
							aRad.Font.Color = TColor.clWindow;
						} else {
							aRad.Color = TColor.clWindow;
							aRad.Font.Color = TColor.clWindowText;
						}
						// Every radio button starts unchecked; one is selected below through
						// SingleComponentRadioClick.
						aRad.Checked = false;
						aRad.Tag = i;
						aRad.OnClick = new TNotifyEvent(SingleComponentRadioClick);
						iLeft += 14;
					}
					ScrollBox1.Visible = true;
					if (LengthOf(m_RadioBtns) > 0) {
						// With no prior selection the first component is shown. Otherwise the
						// matching radio button is selected and scrolled into view; if the name is
						// not found, every series stays hidden.
						if (System.String.CompareOrdinal(m_SelectedComponentStr, "") == 0) {
							SingleComponentRadioClick(m_RadioBtns[0]);
						} else {
							j = -1;
							for (i = 0; i <= LengthOf(m_RadioBtns) - 1; i++) {
								if (System.String.CompareOrdinal(m_RadioBtns[i].Caption, m_SelectedComponentStr) == 0) {
									j = i;
									break;
								}
							}
							if (j > -1) {
								SingleComponentRadioClick(m_RadioBtns[j]);
								if (LengthOf(m_RadioBtns) > 1) {
									ScrollBox1.VertScrollBar.Position = j * (m_RadioBtns[1].Top - m_RadioBtns[0].Top);
								}
							}
						}
					}
				}
			}
		}

		protected internal void SetSecChartNum(int num) {
			TLra_ChartData aChartData = this.Chart.GetChartDataObject();
			// Stored only for breakdown data and only within 0 to the number of data objects minus
			// 1.
			if (aChartData is TLra_BreakdownData && num > -1 && num < LengthOf((aChartData as TLra_MultiChartData).DataObjects)) {
				(this.Chart.GetChartDataObject() as TLra_BreakdownData).SecChartNum = num;
			}
		}

		protected internal void GetHintForTitle(object Sender, string Title, ref string HintStr) {
			// The hint falls back to the bare title when no full name is found.
			if (!GetFullPathWeb(Title, ref HintStr)) {
				HintStr = Title;
			}
		}

		/// <summary>
		/// Frees every dynamic label and radio button of the last layout. Exceptions are swallowed,
		/// so the arrays are always reset to empty afterwards and the next layout starts clean.
		/// </summary>
		protected internal void FreeArrays() {
			int i;
			int j;
			try {
				if (m_Labels != null) {
					for (i = 0; i <= LengthOf(m_Labels) - 1; i++) {
						for (j = 0; j <= LengthOf(m_Labels[i]) - 1; j++) {
							m_Labels[i][j].Free();
						}
						m_Labels[i] = new TLabel[0];
					}
				}
				if (m_LegendLabels != null) {
					for (i = 0; i <= m_LegendLabels.Length - 1; i++) {
						m_LegendLabels[i].Free();
					}
				}
				if (m_CaptionLabels != null) {
					for (i = 0; i <= m_CaptionLabels.Length - 1; i++) {
						m_CaptionLabels[i].Free();
					}
				}
				if (m_RelevantSeries != null) {
					for (i = 0; i <= m_RelevantSeries.Length - 1; i++) {
						m_RelevantSeries[i] = new int[0];
					}
				}
				if (m_RadioBtns != null) {
					for (i = 0; i <= m_RadioBtns.Length - 1; i++) {
						m_RadioBtns[i].Free();
					}
				}
			} catch (System.Exception) {
			}
			m_Labels = new TLabel[0][];
			m_LegendLabels = new TLabel[0];
			m_CaptionLabels = new TLabel[0];
			m_ComponentNames = new string[0];
			m_RelevantSeries = new int[0][];
			m_RadioBtns = new TRadioButton[0];
		}

		protected internal void FreeTCharts() {
			// Starts at 1 because index 0 is MainChart, which is not freed here.
			for (var i = 1; i <= LengthOf(m_TCharts) - 1; i++) {
				m_TCharts[i].Free();
			}
			m_TCharts = null;
		}

		protected internal void ShowOnlyRelevantSeries(int Index) {
			try {
				// All series are deactivated in the chart and in its data object, and then only
				// the series listed for the component are turned back on.
				for (var j = 0; j <= m_SecChart.SeriesCount() - 1; j++) {
					m_SecChart.SeriesList.get_Items(j).Active = false;
					this.Chart.GetChartDataObject()[GetSecChartNum()].GetSeries(j).Active = false;
				}
				for (var j = 0; j <= LengthOf(m_RelevantSeries[Index]) - 1; j++) {
					m_SecChart.SeriesList.get_Items(m_RelevantSeries[Index][j]).Active = true;
					this.Chart.GetChartDataObject()[GetSecChartNum()].GetSeries(m_RelevantSeries[Index][j]).Active = true;
				}
				// The radio button is checked and its component becomes the chosen one. Any
				// exception, such as a bad index, is swallowed and leaves the chart as far as it
				// got.
				m_RadioBtns[Index].Checked = true;
				m_SelectedComponentStr = m_ComponentNames[Index];
			} catch (System.Exception) {
			}
		}

		protected internal bool GetFullPathWeb(string Title, ref string FullPath) {
			bool result = false;
			LraChartData.TBreakdownComponent oBase;
			LraChartData.TBreakdownComponent oCurrent;
			bool bFound;
			LraChartData.TBreakdownComponent oComp;
			// The title is looked up as a child of the selected page, or of the tree root when
			// that page is missing. Without a selected page the result is false and FullPath is
			// left as it was.
			if (m_LastSelectedPage != -1) {
				oBase = this.Chart.GetChartDataObject().BDTree.Root;
				oCurrent = this.Chart.GetChartDataObject().BDTree[m_LastSelectedPage];
				if (oCurrent == null) {
					oCurrent = oBase;
				}
				bFound = false;
				oComp = oCurrent.GetComponentByNameAndParentPathID(Title, oCurrent.PathID);
				if (oComp != null && System.String.CompareOrdinal(oComp.FullName, "") != 0) {
					FullPath = oComp.FullName;
					bFound = true;
				}
				if (!bFound) {
					// If the component is not found or has an empty full name, FullPath is emptied
					// and false is returned.
					FullPath = "";
				}
				result = bFound;
			}
			return result;
		}

		protected internal void WebLabelPopup(object Sender, TPoint MousePos, ref bool Handled) {
			// Other sender types keep the caption from the previous popup.
			if (Sender is TLabel) {
				m_PopupedCaption = (Sender as TLabel).Caption;
			} else if (Sender is TRadioButton) {
				m_PopupedCaption = (Sender as TRadioButton).Caption;
			}
			string tFullPath = default;
			bool exists = GetFullPathWeb(m_PopupedCaption, ref tFullPath);
			// Both web menu items are enabled only when the caption resolves to a full name.
			menuPathToClipboard.Enabled = exists;
			menuViewPageInBrowser.Enabled = exists;
		}

		protected internal void EnableUIItems(bool bEnable, bool bTChartsVisible) {
			PageComboBox.Enabled = bEnable;
			Label1.Enabled = bEnable;
			Radio1.Enabled = bEnable;
			Radio2.Enabled = bEnable;
			Radio3.Enabled = bEnable;
			Radio4.Enabled = bEnable;
			AddAsTabBtn.Enabled = bEnable;
			// Starts at 1: the main chart's visibility is left unchanged.
			for (var i = 1; i <= LengthOf(m_TCharts) - 1; i++) {
				if (m_TCharts[i] != null) {
					m_TCharts[i].Visible = bTChartsVisible;
				}
			}
		}

		/// <summary>
		/// For each data object that has a series-info entry, a saved scale array whose length
		/// matches the series count is applied as is. Otherwise each series is standardized,
		/// auto-scaled or given its stored scale. The saved array is cleared afterwards, so it is
		/// applied at most once.
		/// </summary>
		protected internal void HandleScaleAndStandardize() {
			int i;
			LraSeries.TLra_SeriesInfo aInfo;
			LraChartData.TLra_ChartData curSingleChartData;
			int numBreakCharts;
			int j;
			bool bDoScaling, bDoStandardized, bDoAutoScale;
			LraSeries.TLra_Series currSeries;
			numBreakCharts = LengthOf((GetDocument().GetChartDataObject() as TLra_MultiChartData).DataObjects);
			for (j = 0; j <= numBreakCharts - 1; j++) {
				curSingleChartData = (GetDocument().GetChartDataObject() as TLra_MultiChartData).DataObjects[j];
				if (j <= LengthOf(m_SeriesInfoArray) - 1) {
					aInfo = m_SeriesInfoArray[j];
					if (aInfo != null) {
						bDoScaling = curSingleChartData.DoScaling;
						bDoStandardized = curSingleChartData.StandardizedBool;
						// LengthOf makes a null array count as 0, which matches only an entry with
						// no series, where the loop does nothing.
						if (LengthOf(curSingleChartData.OldVersionScaleArray) == aInfo.GetSeriesCount()) {
							for (i = 0; i <= aInfo.GetSeriesCount() - 1; i++) {
								aInfo.GetSeries(i).SeriesScale = curSingleChartData.OldVersionScaleArray[i];
							}
						} else {
							for (i = 0; i <= aInfo.GetSeriesCount() - 1; i++) {
								currSeries = aInfo.GetSeries(i);
								// Standardizing wins over scaling. With neither, a series with UI
								// info keeps its stored scale.
								if (bDoStandardized) {
									aInfo.StandardizeOneSeries(i);
								} else if (bDoScaling) {
									LRTypes.TDisplayType aDiplayType = aInfo.DisplayType;
									// Display types from dtBar up to, but not including, dtStat
									// are never auto-scaled. Other series auto-scale when they
									// have no UI info, an undefined scale stat, or a stat in
									// [SCALE_AUTO, SCALE_STD).
									if (aDiplayType >= TDisplayType.dtBar && aDiplayType < TDisplayType.dtStat) {
										bDoAutoScale = false;
									} else if (currSeries.PUIInfo == null || currSeries.PUIInfo.ScaleStat == TScaleStat.SCALE_UNDEFINED || (currSeries.PUIInfo.ScaleStat >= TScaleStat.SCALE_AUTO && currSeries.PUIInfo.ScaleStat < TScaleStat.SCALE_STD)) {
										bDoAutoScale = true;
									} else {
										bDoAutoScale = false;
									}
									if (bDoAutoScale) {
										aInfo.AutoScaleOneSeries(i);
									} else {
										if (currSeries.PUIInfo != null) {
											aInfo.SetScaleForSeries(i, currSeries.PUIInfo.Scale);
										}
									}
								} else {
									if (currSeries.PUIInfo != null) {
										aInfo.SetScaleForSeries(i, currSeries.PUIInfo.Scale);
									}
								}
							}
						}
						// Cleared even when it did not match, so the scaling above decides from
						// now on.
						curSingleChartData.OldVersionScaleArray = null;
					}
				}
			}
		}

		protected internal override TChart GetTChartControl(int index) {
			TChart result = default;
			// Null for an index past the last chart.
			if (index < GetTChartControlsCount())
				result = m_TCharts[index];
			else
				result = null;
			return result;
		}

		protected internal override int GetTChartControlsCount() {
			int result = default;
			result = LengthOf(m_TCharts);
			return result;
		}

		public TChart GetTChart(int Index) {
			TChart result = default;
			// An out-of-range index or a null array is swallowed and gives null.
			try {
				result = m_TCharts[Index];
			} catch (System.Exception) {
			}
			return result;
		}

		/// <summary>
		/// Copies the main chart into a temporary chart, with every series recreated as a line
		/// series with visible pointers, and renders it. A width or height of -1 uses the main
		/// chart's size. The temporary chart and its series are freed in finally even if rendering
		/// fails.
		/// </summary>
		public override TTypedImage GetChartJPEG(int nWidth, int nHeight) {
			TTypedImage result = default;
			TChartSeries newSeries;
			int i;
			var	aChart = new TChart(this);
			aChart.Assign(MainChart);
			aChart.Legend.Visible = false;
			for (i = 0; i <= MainChart.SeriesCount() - 1; i++) {
				newSeries = new TLineSeries(aChart);
				newSeries.Assign(MainChart.SeriesList.get_Items(i));
				(newSeries as TCustomSeries).Pointer.Visible = true;
				// Bar and pie series have no pointer: their copies keep the line's own.
				if (MainChart.get_Series(i) is TCustomSeries) {
					(newSeries as TCustomSeries).Pointer.Style = (MainChart.get_Series(i) as TCustomSeries).Pointer.Style;
					(newSeries as TCustomSeries).Pointer.HorizSize = (MainChart.get_Series(i) as TCustomSeries).Pointer.HorizSize;
					(newSeries as TCustomSeries).Pointer.VertSize = (MainChart.get_Series(i) as TCustomSeries).Pointer.VertSize;
				}
				newSeries.ParentChart = aChart;
			}
			aChart.Repaint();
			try {
				int nHeightArg, nWidthArg;
				if (nWidth == -1 || nHeight == -1) {
					nHeightArg = MainChart.Height;
					nWidthArg = MainChart.Width;
				} else {
					nHeightArg = nHeight;
					nWidthArg = nWidth;
				}
				result = CreateJPEGFromTChart(aChart, nWidthArg, nHeightArg);
			} finally {
				aChart.FreeAllSeries(null);
				aChart.Free();
			}
			return result;
		}

		public override bool BreakByTransactionPages(int PathID) {
			// Always returns true. The hourglass cursor is reset in finally even if the breakdown
			// throws.
			bool result = true;
			if (HasChartDocument()) {
				Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crHourGlass;
				try {
					this.Chart.GetChartDataObject().BreakdownTransactionPages(PathID);
					GetData();
				} finally {
					Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crDefault;
				}
			}
			return result;
		}

		/// <summary>
		/// Breaks the data down by the page's path ID, then rebuilds all charts. Every base
		/// object's filter is copied first, so that if BreakByPathID fails the filters are put back
		/// and the data reloaded. An out-of-range index skips straight to the repaint.
		/// </summary>
		public void BreakPage(int Index) {
			int j;
			string sMes;
			filterdata.TLra_FilterData[] aFilterCopies = default;
			if (Index >= 0 && Index < this.Chart.GetChartDataObject().BDTree.PagesCount()) {
				sMes = LraConstants.BREAKING_STR + " " + PageComboBox.Items.get_Strings(Index);
				// The highest-level token in the wait message is replaced by its display text.
				sMes = Borland.Vcl.Units.SysUtils.StringReplace(sMes, LraConstants.HIGHEST_LEVEL, LraConstants.HIGHEST_LEVEL_STR, TReplaceFlags.rfReplaceAll);
				m_CountStamp++;
				// The count stamp is raised before PrepareForThreadExec.
				// RestoreSettingsAfterThreadExec in finally undoes the preparation even if the
				// breakdown fails.
				PrepareForThreadExec();
				UIGeneralClasses.ShowWaitDialog(sMes, "", "");
				try {
					aFilterCopies = new filterdata.TLra_FilterData[0];
					for (j = 0; j <= this.Chart.GetChartDataObject().GetNumBaseObjects() - 1; j++) {
						this.Chart.GetChartDataObject().SetCurrentIndex(j);
						System.Array.Resize(ref aFilterCopies, LengthOf(aFilterCopies) + 1);
						aFilterCopies[LengthOf(aFilterCopies) - 1] = new TLra_FilterData(this.Chart.GetChartDataObject().GetDataObject().GetFilterObject());
					}
					if (BreakByPathID(this.Chart.GetChartDataObject().BDTree[Index].PathID, true) == TReturnCodes.rcOK) {
						// The page index is only updated on success. After a failure the combo box
						// goes back to the last page that worked.
						m_LastSelectedPage = Index;
					} else {
						for (j = 0; j <= this.Chart.GetChartDataObject().GetNumBaseObjects() - 1; j++) {
							this.Chart.GetChartDataObject().SetCurrentIndex(j);
							this.Chart.GetChartDataObject().GetDataObject().GetFilterObject().Assign(aFilterCopies[j]);
						}
						this.Chart.GetChartDataObject().DataChanged = true;
						this.Chart.GetChartDataObject().Refresh();
					}
					m_SelectedComponentStr = "";
					if (m_LastSelectedPage > -1) {
						PageComboBox.ItemIndex = m_LastSelectedPage;
						PageComboBox.Hint = GetHintForComboItem(m_LastSelectedPage);
					}
					GetData();
					Radio1.OnClick(null);
				} finally {
					RestoreSettingsAfterThreadExec();
					UIGeneralClasses.CloseWaitDialog();
					for (j = 0; j <= LengthOf(aFilterCopies) - 1; j++) {
						aFilterCopies[j].Free();
					}
					aFilterCopies = null;
				}
			}
			Repaint();
			if (!Lra_Functions.COMServerMode) {
				MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
			}
		}

		/// <summary>
		/// Rebuilds the whole form from the chart data: it resets the layout, refills the page
		/// list, creates one chart per series-info entry (index 0 being MainChart), styles the
		/// secondary charts and colours their series, then recreates the legend form.
		/// ShowChartIfOnPageBreakdown then shows the first secondary chart when the data is
		/// filtered to a page.
		/// </summary>
		protected internal override void GetData() {
			int i, j, k;
			Borland.Vcl.TColor sColor;
			string hueLum;
			LraChartForm.TChartFormUIRules newUIRules;
			LraChartData.TBreakdownTree aTree;
			InitBreakdownForm();
			EnableUIItems(true, false);
			if (this.Chart.GetChartDataObject().BDTree == null) {
				this.Chart.GetChartDataObject().CreateBreakdownTree();
			}
			aTree = this.Chart.GetChartDataObject().BDTree;
			// The combo box is refilled only when its item count differs from the page count, so a
			// list of the same length is kept. Exceptions while filling it are swallowed.
			if (PageComboBox.Items.Count != aTree.PagesCount()) {
				try {
					PageComboBox.Clear();
					PageComboBox.Hint = "";
					for (i = 0; i <= aTree.PagesCount() - 1; i++) {
						// Top-level pages show their name alone; other pages also show their
						// parent's path in parentheses. Each item's object is its tree node, which
						// ShowChartIfOnPageBreakdown looks up.
						if (aTree[i].ParentPathID < 0) {
							PageComboBox.Items.AddObject(aTree[i].Name, aTree[i]);
						} else {
							PageComboBox.Items.AddObject(aTree[i].Name + " (" + aTree[i].Parent.FullPath + ")", aTree[i]);
						}
					}
				} catch (System.Exception) {
				}
			}
			if (m_SecLegend != null) {
				m_SecLegend.Free();
				m_SecLegend = null;
			}
			// Smart correlation is switched off and its legend columns removed before the chart is
			// initialised again.
			this.Chart.GetChartDataObject().CorrMat = null;
			this.Chart.GetChartDataObject().SmartCorrBool = false;
			this.Chart.GetChartDataObject().SmartCorrBase = -1;
			this.Chart.RemoveSmartCorrColumnsFromLegendColumns();
			m_ChartFromFile = false;
			InitChart();
			this.Chart.GetChartDataObject().DataChanged = true;
			(this.Chart.GetChartDataObject() as TLra_BreakdownData).GetSeriesInfoArray(DisplayOptions);
			if (m_SeriesInfoArray != null && m_SeriesInfoArray[0] != null) {
				m_TimeBasedXAxis = m_SeriesInfoArray[0].HasTimeBasedXAxis;
			} else {
				m_TimeBasedXAxis = true;
			}
			for (i = 1; i <= LengthOf(m_TCharts) - 1; i++) {
				m_TCharts[i].FreeAllSeries(null);
				m_TCharts[i].Free();
				m_TCharts[i] = null;
			}
			if (MainChart == null) {
				MainChart = new TChart(this);
			}
			MainChart.FreeAllSeries(null);
			// One UI-info filter per series-info entry. Entries without rules get new rules
			// sharing the form's colour table.
			m_UIInfos.FilterCount = LengthOf(m_SeriesInfoArray);
			for (i = 0; i <= m_UIInfos.FilterCount - 1; i++) {
				if (m_UIInfos[i].UIInfosRules == null) {
					newUIRules = new LraChartForm.TChartFormUIRules();
					m_UIInfos[i].UIInfosRules = newUIRules;
					newUIRules.ColorTable = m_ColorTable;
				}
			}
			m_ColorTable.Init();
			ApplyAllUIInfo();
			// m_TCharts is sized to the series-info array and slot 0 is MainChart. A null entry
			// leaves its chart empty.
			System.Array.Resize(ref m_TCharts, LengthOf(m_SeriesInfoArray));
			m_TCharts[0] = MainChart;
			for (j = 0; j <= LengthOf(m_TCharts) - 1; j++) {
				if (j > 0) {
					m_TCharts[j] = new TChart(this);
				}
				if (m_SeriesInfoArray[j] != null) {
					// The chart number is set before series are added, because SetBarInfo reads
					// the stacked flag of the data object at GetSecChartNum.
					SetSecChartNum(j);
					AddSeriesToChart(j, m_SeriesInfoArray[j], THorizAxis.aBottomAxis, TVertAxis.aLeftAxis, m_TCharts[j]);
					k = m_TCharts[j].SeriesCount();
					for (i = 0; i <= k - 1; i++) {
						if (m_TCharts[j].get_Series(i) is TCustomSeries) {
							LraChartForm.TLra_ChartForm.InitializeSeriesPointer((m_TCharts[j].get_Series(i) as TCustomSeries).Pointer);
						}
					}
					if (j > 0) {
						// Secondary chart 2 hides its legend and chart 1 is drawn in 3D.
						if (j == 2)
							m_TCharts[j].Legend.Visible = false;
						else
							m_TCharts[j].Legend.Visible = true;
						if (j == 1)
							m_TCharts[j].View3D = true;
						else
							m_TCharts[j].View3D = false;
						m_TCharts[j].Legend.Alignment = TLegendAlignment.laBottom;
						m_TCharts[j].Legend.Color = m_TCharts[j].Color;
						m_TCharts[j].Legend.Frame.Visible = false;
						m_TCharts[j].Legend.ShadowSize = 0;
						m_TCharts[j].BottomAxis.Title.Caption = "";
						m_TCharts[j].LeftAxis.Title.Caption = "";
						m_TCharts[j].LeftAxis.MinorTickCount = 4;
						m_TCharts[j].RightAxis.MinorTickCount = 4;
						m_TCharts[j].BottomAxis.MinorTickCount = 4;
						m_TCharts[j].Title.Visible = false;
						m_TCharts[j].AllowPanning = TPanningMode.pmNone;
						m_TCharts[j].BackColor = MainChart.BackColor;
						m_TCharts[j].BackWall.Transparent = false;
						m_TCharts[j].MarginTop = 3;
						m_TCharts[j].MarginBottom = 1;
						m_TCharts[j].MarginLeft = 1;
						m_TCharts[j].MarginRight = 1;
						// Only response-time charts get the series click handler that picks a
						// component.
						if (System.String.CompareOrdinal(this.Chart.GetChartDataObject().GetObjectByIndex(j).BreakdownChartType, "BreakdownLineResponseTime") == 0) {
							m_TCharts[j].OnClickSeries = new TChartClickSeries(m_SecChartClickSeries);
						} else {
							m_TCharts[j].OnClickSeries = null;
						}
						for (i = 0; i <= m_TCharts[j].SeriesList.Count - 1; i++) {
							sColor = m_TCharts[j].SeriesList.get_Items(i).SeriesColor;
							// Titles containing a known keyword get a fixed colour. Keywords are
							// tested in the order listed and the first match wins, so a title with
							// both DNS and SERVER takes the DNS colour. Titles with no keyword
							// keep their colour.
							hueLum = Borland.Vcl.Units.SysUtils.UpperCase(m_TCharts[j].SeriesList.get_Items(i).Title);
							if (Workarounds.AnsiPos("DNS", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)26367;
							} else if (Workarounds.AnsiPos("CONNECTION", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)13158;
							} else if (Workarounds.AnsiPos("BUFFER", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)10027008;
							} else if (Workarounds.AnsiPos("RECEIVE", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)10066227;
							} else if (Workarounds.AnsiPos("SSL", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)3394815;
							} else if (Workarounds.AnsiPos("FTP", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)26112;
							} else if (Workarounds.AnsiPos("NETWORK", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)10066227;
							} else if (Workarounds.AnsiPos("SERVER", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)10027008;
							} else if (Workarounds.AnsiPos("CLIENT", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)6684825;
							} else if (Workarounds.AnsiPos("ERROR", hueLum) > 0) {
								sColor = (Borland.Vcl.TColor)6697932;
							}
							try {
								// The colour is also written to the data series so that it
								// survives a rebuild; errors there are ignored.
								if (this.Chart.GetChartDataObject().SeriesInfoArray != null)
									this.Chart.GetChartDataObject()[j].GetSeries(i).SeriesColor = sColor;
							} catch (System.Exception) {
							}
							m_TCharts[j].SeriesList.get_Items(i).SeriesColor = sColor;
						}
					}
				}
			}
			// SecChartNum is left at the last chart number set in the loop until
			// ShowChartIfOnPageBreakdown calls ChangeSecChart.
			SetChart3D(false);
			if (m_SeriesInfoArray != null && m_SeriesInfoArray[0] != null && m_SeriesInfoArray[0].DisplayType != TDisplayType.dtChop) {
				MainChart.OnClickSeries = new TChartClickSeries(ChartClickSeries);
			} else {
				MainChart.OnClickSeries = null;
			}
			m_NumLegendItems = MainChart.SeriesCount();
			// Legend rows are round(n / 2 + 0.5): 5 series give 3 rows, and 4 series give 2,
			// because Math.Round takes 2.5 to the even value.
			MainChart.Legend.MaxNumRows = (int)System.Math.Round(m_NumLegendItems / 2d + 0.5);
			MainChart.LeftAxis.MinorTickCount = 4;
			MainChart.RightAxis.MinorTickCount = 4;
			MainChart.BottomAxis.MinorTickCount = 4;
			for (i = 0; i <= MainChart.SeriesCount() - 1; i++) {
				SetLineInfo(MainChart.SeriesList.get_Items(i) as TLineSeries);
			}
			MainChart.Title.Text.Clear();
			MainChart.Title.Text.Add(LraConstants.COMPONENT_BREAKDOWN_TITLE);
			m_SecLegend = new TLegendForm(this);
			m_SecLegend.Visible = false;
			m_SecLegend.Parent = LegendPanel;
			m_SecLegend.Align = TAlign.alClient;
			m_SecLegend.set_OnItemHint(new TLra_LegendOnItemHint(GetHintForTitle));
			m_SecLegend.set_OnLegendPopup(new TLra_LegendOnPopup(SecLegendPopuped));
			m_SecLegend.Color = TColor.clBtnFace;
			m_SecLegend.InitLegend();
			m_SecLegend.SetDocumentWithoutGetData(this.Chart, this);
			// The legend form is bound to series-info entry 2 of the chart data.
			m_SecLegend.SetOneSeriesInfoIndex(2);
			m_SecLegend.GetData();
			AddAsTabBtn.ShowHint = true;
			ShowChartIfOnPageBreakdown();
			ChartSeriesClicked = LraChartForm.Units.LraChartForm.InitIndexToChartSeries(-1, -1);
			m_UIInfos.EnforceMaxCount();
			AfterGetData();
		}

		/// <summary>
		/// Adds one chart series per data series to sChart and records in each series' Tag where it
		/// came from. Axis titles and increments are set only when the axis title is still empty,
		/// so the first call on a chart decides them.
		/// </summary>
		public void AddSeriesToChart(int ChartInd, LraSeries.TLra_SeriesInfo SeriesInfo, THorizAxis ChartXAxis, TVertAxis ChartYAxis, TChart sChart) {
			bool aRetVal = true;
			int i;
			TIndexToMsrAndSeries aSeriesToMsrMapping;
			TChartSeries newChartSeries;
			LraSeries.TLra_Series originalSeries;
			TChartAxis aChartAxis, YAxis;
			int Min = 0;
			int Max = 0;
			LraChartData.TLra_ChartData curChartData;
			int TimeSeriesGranularity = 0;
			groupbydata.TTimeScaleType TimeSeriesGranularityType = groupbydata.TTimeScaleType.tsUndefined;
			float Granularity = 0;
			dimension.TLra_Dimension aDim;
			curChartData = this.Chart.GetChartDataObject();
			int numSeries = SeriesInfo.GetSeriesCount();
			if (numSeries != 0) {
				// With absolute time, the axis bounds come from the result's start and end times.
				if (curChartData.AbsoluteTime) {
					TimeRecord aStart = curChartData.GetResultObj().StartTime;
					Min = aStart.AbsoluteTime;
					TimeRecord aEnd = curChartData.GetResultObj().EndTime;
					Max = aEnd.AbsoluteTime;
				}
				if (ChartYAxis == TVertAxis.aLeftAxis) {
					YAxis = sChart.LeftAxis;
				} else {
					YAxis = sChart.RightAxis;
				}
				if (ChartXAxis == THorizAxis.aBottomAxis) {
					aChartAxis = sChart.BottomAxis;
				} else {
					aChartAxis = sChart.TopAxis;
				}
				if (System.String.CompareOrdinal(aChartAxis.Title.Caption, "") == 0) {
					aChartAxis.LabelsFont.Charset = TFontCharset.DEFAULT_CHARSET;
					aChartAxis.Title.Caption = SeriesInfo.GetAxisTitle(TAxes.XAxis);
					if (SeriesInfo.HasContinuousAxis == aRetVal) {
						curChartData.GetGranularity(ref TimeSeriesGranularity, ref TimeSeriesGranularityType);
						if (m_TimeBasedXAxis == aRetVal) {
							// The granularity is divided by 1000 for seconds, multiplied by 60 for
							// minutes and by 3600 for hours, and used as is otherwise. Example: 5
							// minutes passes 300 to GetTimeStructure.
							if (TimeSeriesGranularityType == (groupbydata.TTimeScaleType.tsSeconds)) {
								aChartAxis.Increment = (double)LraTime.GetTimeStructure(System.Convert.ToDouble(TimeSeriesGranularity / 1000.0), 0, false);
							} else if (TimeSeriesGranularityType == (groupbydata.TTimeScaleType.tsMinutes)) {
								aChartAxis.Increment = (double)LraTime.GetTimeStructure(60 * TimeSeriesGranularity, 0, false);
							} else if (TimeSeriesGranularityType == (groupbydata.TTimeScaleType.tsHours)) {
								aChartAxis.Increment = (double)LraTime.GetTimeStructure(3600 * TimeSeriesGranularity, 0, false);
							} else {
								aChartAxis.Increment = (double)LraTime.GetTimeStructure(TimeSeriesGranularity, 0, false);
							}
							aDim = null;
							if (curChartData is LraChartData.TLra_SingleChartData) {
								aDim = curChartData.GetFilterObject().GetDimensionObj(curChartData.GetGranularityDimension(0));
							}
							m_AutomaticMinAndMax = true;
							aChartAxis.Automatic = true;
							aChartAxis.AutomaticMinimum = true;
							// Single-chart data with no granularity dimension in its filter pins
							// the minimum to the start time. The maximum is pinned only when that
							// start is above 0.
							if (aDim == null && curChartData is LraChartData.TLra_SingleChartData) {
								aChartAxis.AutomaticMinimum = false;
								if (Min > 0) {
									aChartAxis.Maximum = (double)LraTime.GetTimeStructure(0, Max, false);
								}
								aChartAxis.Minimum = (double)LraTime.GetTimeStructure(0, Min, false);
							} else {
								m_AutomaticMinAndMax = true;
								aChartAxis.Automatic = true;
								aChartAxis.AutomaticMinimum = true;
							}
						} else if (!(curChartData is LraChartData.TLra_CorrelateData)) {
							curChartData.GetGranularity(ref Granularity);
							aChartAxis.Increment = (double)Granularity;
						}
					}
				}
				aChartAxis.LabelsFont.Charset = TFontCharset.DEFAULT_CHARSET;
				if (System.String.CompareOrdinal(YAxis.Title.Caption, "") == 0) {
					YAxis.Title.Caption = SeriesInfo.GetAxisTitle(TAxes.LeftAxis);
				}
				TDisplayType aDisplayType = SeriesInfo.DisplayType;
				for (i = 0; i <= numSeries - 1; i++) {
					originalSeries = SeriesInfo.GetSeries(i);
					originalSeries.VertAxis = ChartYAxis;
					newChartSeries = SeriesInfo.CreateChartSeries(originalSeries.DisplayType);
					aSeriesToMsrMapping = new TIndexToMsrAndSeries();
					// The mapping records the series-info index, the series index and the position
					// the new series gets in the chart. ChartSeriesIndex is the count before
					// AddSeries.
					aSeriesToMsrMapping.IndexInList = m_PIndexToMsrAndSeries.Add(aSeriesToMsrMapping);
					aSeriesToMsrMapping.IndexToMsr.SeriesInfoIndex = ChartInd;
					aSeriesToMsrMapping.IndexToMsr.SeriesIndex = i;
					aSeriesToMsrMapping.IndexToMsr.ValueIndex = -1;
					aSeriesToMsrMapping.ChartSeriesIndex = sChart.SeriesCount();
					newChartSeries.Tag = aSeriesToMsrMapping;
					originalSeries.AssignToChartSeries(SeriesInfo, newChartSeries);
					newChartSeries.HorizAxis = ChartXAxis;
					sChart.AddSeries(newChartSeries);
					switch (aDisplayType) {
						case TDisplayType.dtChart:
						case TDisplayType.dtQueue: {
							SetLineInfo(sChart.get_Series(sChart.SeriesCount() - 1) as TLineSeries);
							sChart.BottomAxis.LabelsAngle = 0;
							(sChart.get_Series(sChart.SeriesCount() - 1) as TLineSeries).Pointer.Visible =
											aDisplayType != TDisplayType.dtQueue;
							break;
						}
						case TDisplayType.dtBar: {
							SetBarInfo(sChart.get_Series(sChart.SeriesCount() - 1) as TBarSeries);
							// With fewer than four values the bar labels stay horizontal;
							// otherwise they are turned 90 degrees and the bottom margin is
							// reduced.
							if (sChart.get_Series(i).Count() < 4) {
								sChart.BottomAxis.LabelsAngle = 0;
								sChart.MarginBottom = 4;
							} else {
								sChart.BottomAxis.LabelsAngle = 90;
								sChart.MarginBottom = 1;
							}
							break;
						}
						case TDisplayType.dtPie: {
							// A pie must be the only series on its chart.
							System.Diagnostics.Trace.Assert(sChart.SeriesCount() == 1, LraConstants.ATTEMPTING_DRAW);
							SetPieInfo(sChart.get_Series(sChart.SeriesCount() - 1) as TPieSeries);
							break;
						}
						case TDisplayType.dtStat: {
							break;
						}
						case TDisplayType.dtArea: {
							SetAreaInfo(sChart.get_Series(sChart.SeriesCount() - 1) as TAreaSeries);
							var aVertAxis = newChartSeries.GetVertAxis;
							// Area charts start their vertical axis at 0 and let only the maximum
							// follow the data.
							aVertAxis.Automatic = false;
							aVertAxis.Minimum = 0d;
							aVertAxis.AutomaticMaximum = true;
							break;
						}
						case TDisplayType.dtTable: {
							break;
						}
					}
				}
				if (m_TimeBasedXAxis == aRetVal) {
					sChart.BottomAxis.DateTimeFormat = curChartData.GetTimeFormatString();
				}
			}
		}

		public void SetTChart(int Index, TChart inTChart) {
			try {
				// An out-of-range index or a null array is silently ignored.
				m_TCharts[Index] = inTChart;
			} catch (System.Exception) {
			}
		}

		protected internal override void SetBarInfo(TBarSeries BarSeries) {
			BarSeries.BarStyle = TBarStyle.bsRectangle;
			BarSeries.MultiBar = TMultiBar.mbSide;
			BarSeries.Marks.Style = TSeriesMarksStyle.smsValue;
			// Bars are drawn side by side unless the current secondary chart's data is stacked;
			// stacked bars also hide their value marks.
			if (this.Chart.GetChartDataObject().GetObjectByIndex(GetSecChartNum()).Stacked) {
				BarSeries.Marks.Visible = false;
				BarSeries.MultiBar = TMultiBar.mbStacked;
			}
		}

		protected internal override void SetAreaInfo(TAreaSeries AreaSeries) {
			AreaSeries.Pointer.Style = TSeriesPointerStyle.psCircle;
			// Pointers show only when the series has at most one point.
			if (AreaSeries.Count() > 1) {
				AreaSeries.Pointer.Visible = false;
			} else {
				AreaSeries.Pointer.Visible = true;
			}
			AreaSeries.MultiArea = TMultiArea.maStacked;
		}

		protected internal override void SetLineInfo(TLineSeries LineSeries) {
			// The "as" casts at the call sites give null for series that are not line series, and
			// those are skipped.
			if (LineSeries != null) {
				LineSeries.LinePen.Color = LineSeries.SeriesColor;
				LraChartForm.TLra_ChartForm.InitializeSeriesPointer(LineSeries.Pointer);
			}
		}

		public void SingleComponentRadioClick(object Sender) {
			int i;
			if (Sender is TRadioButton) {
				m_SelectedComponentStr = (Sender as TRadioButton).Caption;
				for (i = 0; i <= LengthOf(m_RadioBtns) - 1; i++) {
					// The chosen button is found by caption, so duplicate captions would all be
					// highlighted. The Tag then selects the series group.
					if (System.String.CompareOrdinal(m_RadioBtns[i].Caption, m_SelectedComponentStr) == 0) {
						m_RadioBtns[i].Color = TColor.clHighlight;
						m_RadioBtns[i].Font.Color = TColor.clWindow;
					} else {
						m_RadioBtns[i].Color = TColor.clWindow;
						m_RadioBtns[i].Font.Color = TColor.clWindowText;
					}
				}
				ShowOnlyRelevantSeries((int)(Borland.Vcl.VariantHelper.op_Implicit(((Sender as TRadioButton)).Tag)));
			}
		}

		/// <summary>
		/// Only highlights the name cell of the clicked row and records its component; the chart is
		/// not rebuilt.
		/// </summary>
		public void LabelClick(object Sender) {
			int i;
			for (i = 0; i <= LengthOf(m_Labels) - 1; i++) {
				m_Labels[i][0].Color = TColor.clWindow;
				m_Labels[i][0].Font.Color = TColor.clWindowText;
			}
			m_Labels[(int)(Borland.Vcl.VariantHelper.op_Implicit(((TLabel)Sender).Tag))][0].Color = TColor.clHighlight;
			m_Labels[(int)(Borland.Vcl.VariantHelper.op_Implicit(((TLabel)Sender).Tag))][0].Font.Color = TColor.clWindow;
			m_SelectedComponentStr = m_Labels[(int)(Borland.Vcl.VariantHelper.op_Implicit(((TLabel)Sender).Tag))][0].Caption;
		}

		public void ShowChartIfOnPageBreakdown() {
			LraChartData.TBreakdownComponent oComp;
			int thisIndexInTabs;
			if (!Lra_Functions.COMServerMode) {
				// The form is refreshed in the main window only when it is one of the tab views.
				thisIndexInTabs = MainUnitInf.MainFormObj.ListTabView.IndexOf(this);
				if (thisIndexInTabs != -1) {
					MainUnitInf.MainFormObj.UpdateViews(this);
				}
			}
			int pathID = default;
			bool bForID = default;
			// Acts only when no secondary chart is shown. A path-ID filter on a node found in the
			// tree selects that page and shows chart 1; otherwise no page is selected.
			if (m_SecChart == null) {
				this.Chart.GetChartDataObject().GetPathIDFilterIfAny(ref pathID, ref bForID);
				if (pathID < 0) {
					m_LastSelectedPage = -1;
					PageComboBox.ItemIndex = -1;
					PageComboBox.Hint = "";
				} else {
					oComp = this.Chart.GetChartDataObject().BDTree.Root.GetComponentByPathID(pathID);
					if (oComp == null) {
						m_LastSelectedPage = -1;
						PageComboBox.ItemIndex = -1;
						PageComboBox.Hint = "";
					} else {
						// The combo box item is found by its tree-node object. A node not in the
						// list gives -1, and ChangeSecChart then does nothing.
						m_LastSelectedPage = PageComboBox.Items.IndexOfObject(oComp);
						PageComboBox.ItemIndex = m_LastSelectedPage;
						PageComboBox.Hint = GetHintForComboItem(PageComboBox.ItemIndex);
						ChangeSecChart(1);
					}
				}
			}
		}

		protected internal override void RestoreSettingsAfterThreadExec() {
			// Runs only after PrepareForThreadExec. Clearing m_PreparedCalled makes a second call
			// do nothing.
			if (m_PreparedCalled) {
				base.RestoreSettingsAfterThreadExec();
				ActionRawData.Enabled = false;
				actionOverlay.Enabled = false;
				ActionUndoZoom.Enabled = m_ActionUDZEn;
				ActionClearFilter.Enabled = false;
				Graph1.Enabled = true;
				ActionGraphOptions.Enabled = true;
				btnCrNote.Enabled = true;
				btnArrow.Enabled = true;
				if (!Lra_Functions.COMServerMode) {
					MainUnitInf.MainFormObj.UpdateByMode(5);
				}
				m_PreparedCalled = false;
				btnMerge.Enabled = false;
			}
		}

		public override void UpdateMenus() {
			// With no data every popup item is disabled. Otherwise standardize and
			// find-correlation follow what the chart data allows, and overlay and clear-filter
			// stay off.
			if (this.Chart.GetChartDataObject().NoData) {
				DisablePopUpMenus();
			} else {
				mnuUndoZoom.Enabled = true;
				mnuZoomOut.Enabled = true;
				actionOverlay.Enabled = false;
				ActionFilterGroupBy.Enabled = true;
				ActionGraphOptions.Enabled = true;
				ActionConfigureMeasurements.Enabled = true;
				ActionLegendColumns.Enabled = true;
				ActionClearFilter.Enabled = false;
				ActionStandardize.Checked = GetDocument().GetChartDataObject().StandardizedBool;
				m_ActionStandardizeEn = this.Chart.GetChartDataObject().CheckIfToEnableStandardize();
				ActionStandardize.Enabled = m_ActionStandardizeEn;
				m_ActionFindCorrEn = this.Chart.GetChartDataObject().CheckIfToEnableFindCorr();
				ActionFindCorr.Enabled = m_ActionFindCorrEn;
			}
		}

		/// <summary>
		/// Read-only access to m_TCharts through GetTChart, so a bad index gives null rather than
		/// an exception.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("TCharts")]
		[System.ComponentModel.Browsable(false)]
		public TChart this[int Index] {
			get {
				TChart result = default;
				result = GetTChart(Index);
				return result;
			}
		}

		/// <summary>
		/// Not stored: each read goes back to the chart data's current series-info array.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public LraSeries.TLra_SeriesInfo[] m_SeriesInfoArray {
			get {
				LraSeries.TLra_SeriesInfo[] result = default;
				result = GetTheSeriesInfoArray();
				return result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string SelectedComponentStr {
			get {
				string result = default;
				result = m_SelectedComponentStr;
				return result;
			}
			set {
				m_SelectedComponentStr = value;
			}
		}

		public override void DisablePopUpMenus() {
			base.DisablePopUpMenus();
			// The page list, the radio buttons and the add-as-tab button are disabled too, and the
			// secondary charts are hidden.
			EnableUIItems(false, false);
		}

		public override void Destroy() {
			// The Disposed_ flag makes repeated calls free everything only once. Controls are
			// freed before the charts and before the base form.
			if (!Disposed_) {
				m_SecLegend.Free();
				m_SecLegend = null;
				FreeArrays();
				FreeTCharts();
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Fixes each chart's axis maximum at the largest value plus 5% of its distance from the
		/// smallest non-zero value. Example: a maximum of 10 and a minimum of 2 give 10.4. Charts
		/// with no values found get automatic bounds again.
		/// </summary>
		protected internal override void UpdateMinMaxValues() {
			bool Wasfound = false;
			double Left_MinVal_Local = 0, Right_MinVal_Local = 0, Left_MinVal_NonZero = 0, Left_MaxVal_Local = 0, Right_MinVal_NonZero = 0, Right_MaxVal_Local = 0;
			for (var i = 0; i <= LengthOf(m_TCharts) - 1; i++) {
				if (GetAllChartSeriesesMinMaxVals(m_TCharts[i], ref Left_MinVal_Local, ref Right_MinVal_Local, ref Left_MinVal_NonZero,
												ref Left_MaxVal_Local, ref Right_MinVal_NonZero, ref Right_MaxVal_Local,
												ref Wasfound)) {
					if (m_TCharts[i] != null && m_TCharts[i].LeftAxis != null && m_TCharts[i].RightAxis != null) {
						if (Wasfound) {
							m_TCharts[i].LeftAxis.AutomaticMaximum = false;
							m_TCharts[i].LeftAxis.Maximum = Left_MaxVal_Local + (Left_MaxVal_Local - Left_MinVal_NonZero) * 0.05;
							m_TCharts[i].RightAxis.AutomaticMaximum = false;
							m_TCharts[i].RightAxis.Maximum = Right_MaxVal_Local + (Right_MaxVal_Local - Right_MinVal_NonZero) * 0.05;
						} else {
							m_TCharts[i].LeftAxis.AdjustMaxMin();
							m_TCharts[i].RightAxis.AdjustMaxMin();
						}
						UpdateVerticalAxisFormat(m_TCharts[i], m_TCharts[i].LeftAxis.Minimum, m_TCharts[i].LeftAxis.Maximum, m_TCharts[i].RightAxis.Minimum, m_TCharts[i].RightAxis.Maximum);
					}
				}
			}
		}

		public TLra_BreakdownForm(TComponent AOwner) : base(AOwner) {
		}

		public TLra_BreakdownForm(TComponent AOwner, LraChart.TLra_Chart Document) : base(AOwner, Document) {
		}
	}
}
