/*
 * Saves and restores a chart view: the chart layout goes to a .cfg file next to the chart file,
 * and per-series UI settings go to an ini file. Loading reads them back and then syncs the chart
 * series with the Lra series info. Saving briefly rewrites each series' Tag and moves MainChart's
 * event handlers, cursor, hint label and correlation panel onto a temporary chart. Nested finally
 * blocks put all of them back even if the save fails. The rest handles the menu state, clicks on
 * series (which select the legend entry) and clearing or applying a filter, with a rollback when
 * the data refresh fails.
 */
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;
using filterdata;
using groupbydata;
using MyIniFiles;
using LRTypes;
using LRView;
using LraChart;
using LraChartData;
using LraSeries;
using MainUnitInf;
using Chart;
using TeEngine;
using TeeTools;
using Series;


namespace LraChartForm {
	/// <summary>
	/// LraChartForm
	/// </summary>
	public abstract partial class TLra_ChartForm : TLra_TabChartView {

		/// <summary>
		/// SaveChartToCFGFile sets
		///  bSaveAction = true if the call is triggered because of "save all files"
		///  bForcedSave = true to force save as the name "ChartFileName" (even if it is not dirty)
		/// </summary>
		public void SaveChartToCFGFile(string ChartFileName, bool bSaveAction = false, bool bForcedSave = false) {
			{
				// Repaint is suspended while Tags, handlers and parents are swapped, so no draw
				// runs in between; the outermost finally turns it back on even when the save
				// throws.
				var _with2 = MainChart;
				_with2.AutoRepaint = false;
			}
			// The config name replaces only the extension, e.g. "report.lra" becomes "report.cfg".
			string TCFGFileName = SysUtils.ChangeFileExt(ChartFileName, ".cfg");
			TList SeriesInfoIndex = null;
			TVertAxis[] AxisList = null;
			try {
				//Store the indices to the lra series in the Tag field of each of the charts series components
				SeriesInfoIndex = new TList();
				// Sizing the list to the series count lets set_Items(i) write by position; the
				// restore loop reads the same positions back, so the series count must not change
				// during the save.
				Workarounds.Units.Workarounds.SetListCount(SeriesInfoIndex, MainChart.SeriesCount());
				{
					var _with3 = MainChart;
					for (int i = 0; i <= _with3.SeriesCount() - 1; i++) {
						TChartSeries Series = _with3.get_Series(i);
						SeriesInfoIndex.set_Items(i, Series.Tag);
						// The original Tag was stored at index i just before it is overwritten
						// here.
						Series.Tag = LraSeries.Units.LraSeries.GetIndexInListFromChartSeries(Series);
					}
				}
				//Store the tchart
				try {
					// TempChart only holds MainChart's cursor and handlers while the save runs;
					// the restore block reads them back from it, so it is freed afterwards.
					TChart TempChart = new TChart(this);
					try {
						TempChart.Cursor = MainChart.Cursor;
						MainChart.Cursor = TCursor.crDefault;
						// The array is sized for every series but filled only for scatter charts,
						// and it is read back only under the same condition.
						AxisList = new TVertAxis[MainChart.SeriesCount()];
						bool RefAxisList = ((TLra_ChartTemplate)Chart).GetChartType() == TLra_ChartType.CTSCATTER;
						if (RefAxisList) {
							{
								var _with4 = MainChart;
								for (int i = 0; i <= _with4.SeriesCount() - 1; i++) {
									AxisList[i] = _with4.get_Series(i).VertAxis;
								}
							}
						}
						{
							// Each handler is copied to TempChart and then cleared on MainChart,
							// so none of them fires on MainChart while it is saved.
							var _with5 = TempChart;
							_with5.OnBeforeDrawChart = MainChart.OnBeforeDrawChart;MainChart.OnBeforeDrawChart = null; // This prevents workarounds to re-assign changed Funcs to the new series list
							_with5.OnAfterDraw = MainChart.OnAfterDraw;MainChart.OnAfterDraw = null;
							_with5.OnClickSeries = MainChart.OnClickSeries;MainChart.OnClickSeries = null;
							_with5.OnClickBackground = MainChart.OnClickBackground;MainChart.OnClickBackground = null;
							_with5.OnGetLegendPos = MainChart.OnGetLegendPos;MainChart.OnGetLegendPos = null;
							_with5.OnGetLegendRect = MainChart.OnGetLegendRect;MainChart.OnGetLegendRect = null;
							_with5.OnGetLegendText = MainChart.OnGetLegendText;MainChart.OnGetLegendText = null;
							_with5.OnMouseMove = MainChart.OnMouseMove;MainChart.OnMouseMove = null;
							_with5.OnMouseDown = MainChart.OnMouseDown;MainChart.OnMouseDown = null;
							_with5.OnMouseUp = MainChart.OnMouseUp;MainChart.OnMouseUp = null;
							_with5.OnResize = MainChart.OnResize;MainChart.OnResize = null;
							// These three are not parked on TempChart; the restore sets them to
							// the form's own MainChartZoom, MainChartUndoZoom and MainChartClick
							// handlers.
							MainChart.OnZoom = null;
							MainChart.OnUndoZoom = null;
							MainChart.OnClick = null;
							// Both controls are moved off MainChart during the save and reparented
							// to it afterwards.
							HintLabel.Parent = TempChart;
							SmartCorrPanel.Parent = TempChart;
							// The restore in the outer finally takes this callback from
							// m_DefaultXSelectLineColor, not from its value before the save.
							if (XSelectLineColor != null)
								XSelectLineColor.OnEndDragLine = null;
							// After the save, every draw-line tool gets NewArrow and DragArrow,
							// whatever handlers it had before.
							for (int i = 0; i <= MainChart.Tools.Count - 1; i++) {
								if (MainChart.Tools.get_Items(i) is TDrawLineTool) {
									TDrawLineTool cur = (TDrawLineTool)(MainChart.Tools.get_Items(i));
									cur.OnNewLine = null;
									cur.OnDraggedLine = null;
								}
							}
							//Save and set back to original
							try {
							// bForcedSave is passed through so the chart is written under this
							// name even if it is not dirty.
							m_TChartSaveManager.SaveChart(MainChart, TCFGFileName, bForcedSave);
							} finally {
							for (int i = 0; i <= MainChart.Tools.Count - 1; i++) {
								if (MainChart.Tools.get_Items(i) is TDrawLineTool) {
									TDrawLineTool cur = (TDrawLineTool)(MainChart.Tools.get_Items(i));
									cur.OnNewLine = NewArrow;
									cur.OnDraggedLine = DragArrow;
								}
							}
							HintLabel.Parent = MainChart;
							SmartCorrPanel.Parent = MainChart;
							MainChart.OnBeforeDrawChart = _with5.OnBeforeDrawChart;
							MainChart.OnAfterDraw = _with5.OnAfterDraw;
							MainChart.OnClickSeries = _with5.OnClickSeries;
							MainChart.OnClickBackground = _with5.OnClickBackground;
							MainChart.OnGetLegendPos = _with5.OnGetLegendPos;
							MainChart.OnGetLegendRect = _with5.OnGetLegendRect;
							MainChart.OnGetLegendText = _with5.OnGetLegendText;
							MainChart.OnMouseMove = _with5.OnMouseMove;
							MainChart.OnMouseDown = _with5.OnMouseDown;
							MainChart.OnMouseUp = _with5.OnMouseUp;
							MainChart.OnResize = _with5.OnResize;
							MainChart.OnZoom = MainChartZoom;
							MainChart.OnUndoZoom = MainChartUndoZoom;
							MainChart.OnClick = MainChartClick;
							// TempChart took the cursor before MainChart was set to crDefault, so
							// this brings back the user's cursor.
							MainChart.Cursor = _with5.Cursor;

							if (RefAxisList) {
								for (int i = 0; i <= MainChart.SeriesCount() - 1; i++) {
									MainChart.get_Series(i).VertAxis = AxisList[i];
								}
							}
							}
						}
					} finally {
						// TempChart is freed only after the inner restore has copied its handlers
						// back.
						TempChart.Free();
						if (XSelectLineColor != null)
							XSelectLineColor.OnEndDragLine = m_DefaultXSelectLineColor.OnEndDragLine;
					}
				} finally {
					//Restore Original Tag fields:
					for (int i = 0; i <= MainChart.SeriesCount() - 1; i++) {
						// Tags are restored by position from the list filled before the save.
						MainChart.get_Series(i).Tag = SeriesInfoIndex.get_Items(i);
					}
					SeriesInfoIndex.Free();
				}
			} catch {
				// Failures are rethrown unchanged; only the finally block below matters here.
				throw;
			} finally {
				(MainChart as TChart).AutoRepaint = true;
			}
			// On a "save all" action the template's 3D and legend settings are left as they are;
			// otherwise they are taken from MainChart so a later load can reapply them.
			if (!bSaveAction) {
				Chart.View3D = MainChart.View3D;
				Chart.Chart3dPercent = MainChart.Chart3DPercent;
				Chart.bInternalLegendVisible = MainChart.Legend.Visible;
			}
		}

		/// <summary>
		/// A missing file leaves the chart unchanged and skips the sync.
		/// </summary>
		public virtual void LoadChartFromCFGFile(string ChartFileName, bool bUpdateFromChart = true) {
			if (SysUtils.FileExists(ChartFileName)) {
				TCustomChart _local1 = MainChart;
				// The loader takes the chart by ref and may return another instance, which becomes
				// MainChart after the cast.
				SafeLoadChartFromFile(ref _local1, ChartFileName);
				MainChart = _local1 as TChart;
				{
					var _with6 = MainChart;
					_with6.View3D = Chart.View3D;
					// The 3D percent is kept at 1 or more: a stored 0 becomes 1, while 15 stays
					// 15.
					_with6.Chart3DPercent = Math.Max(Chart.Chart3dPercent, 1);
					_with6.Align = Borland.Vcl.TAlign.alClient;
					_with6.Legend.Visible = Chart.bInternalLegendVisible;
				}
				Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crDefault;
				// Linked views are not updated during a load; the direction of the sync depends on
				// bUpdateFromChart.
				SyncChartAndLraSeriesInfo(bUpdateFromChart, false);
			}
		}
		/// <summary>
		/// UI infos are loaded before the chart file, so the ini settings are applied first and the
		/// loaded chart is then synced against them.
		/// </summary>
		public void LoadChartFiles(string aGraphFileName, string aChartFileName, bool aUpdateFromChart = true) {
			LoadUIInfos(aGraphFileName);
			LoadChartFromCFGFile(aChartFileName, aUpdateFromChart);
		}

		/// <summary>
		/// The caller's ini text is copied into a temporary ini, m_UIInfos writes into that copy
		/// stamped with m_CountStamp, and the merged text replaces IniFile's content, so keys
		/// m_UIInfos does not write are kept.
		/// </summary>
		public void SaveUIInfos(TMyMemIniFile IniFile) {
			TStringList strlTemp = null;
			TMyMemIniFile TempIniFile = new TMyMemIniFile("", false);
			try {
				strlTemp = new TStringList();
				IniFile.GetStrings(strlTemp);
				TempIniFile.SetStrings(strlTemp);
				m_UIInfos.SaveToFile(TempIniFile, m_CountStamp);
				TempIniFile.GetStrings(strlTemp);
				IniFile.SetStrings(strlTemp);
			} finally {
				TempIniFile.Free();
				strlTemp.Free();
			}
			// These keys are written straight to IniFile after the merge, so SetStrings cannot
			// overwrite them.
			IniFile.WriteBool("MoreUiInfos", "ShowPieMarks", m_ShowPieMarks);
			IniFile.WriteInteger("MoreUiInfos", "XSelectScnTimeOrig", m_XSelectScnTimeOrig);
		}

		/// <summary>
		/// If a key is missing, pie marks are shown and XSelectScnTimeOrig is -1. The loaded info
		/// is applied, then pushed from the Lra series onto the chart series, with linked views
		/// updated.
		/// </summary>
		public void LoadUIInfos(string IniFileName) {
			TMyMemIniFile _local2 = new TMyMemIniFile(IniFileName, false);
			try {
				m_UIInfos.LoadFromFile(_local2);
				m_ShowPieMarks = _local2.ReadBool("MoreUiInfos", "ShowPieMarks", true);
				m_XSelectScnTimeOrig = _local2.ReadInteger("MoreUiInfos", "XSelectScnTimeOrig", -1);
				ApplyAllUIInfo();
				SyncChartAndLraSeriesInfo(false);
			} finally {
				_local2.Free();
			}
		}

		/// <summary>
		/// UpdateMenus does not turn actionOverlay, ActionRawData, ActionGranularity,
		/// ActionClearFilter or ActionFindCorr back on.
		/// </summary>
		public virtual void DisablePopUpMenus() {
			mnuUndoZoom.Enabled = false;
			mnuZoomOut.Enabled = false;
			actionOverlay.Enabled = false;
			ActionRawData.Enabled = false;
			ActionGranularity.Enabled = false;
			ActionConfigureMeasurements.Enabled = false;
			ActionLegendColumns.Enabled = false;
			ActionFilterGroupBy.Enabled = false;
			ActionClearFilter.Enabled = false;
			ActionStandardize.Enabled = false;
			ActionFindCorr.Enabled = false;
			ActionGraphOptions.Enabled = false;
			ActionBackToFlow.Enabled = false;
		}

		public override void UpdateMenus() {
			mnuUndoZoom.Enabled = true;
			mnuZoomOut.Enabled = true;
			ActionGraphOptions.Enabled = true;
			ActionFilterGroupBy.Enabled = true;
			ActionConfigureMeasurements.Enabled = true;
			ActionLegendColumns.Enabled = true;
			ActionStandardize.Checked = false;
			ActionStandardize.Enabled = true;
			// The back-to-flow action is visible only while its linked form exists and is not
			// disposed.
			ActionBackToFlow.Visible = (m_BackToFlowLink != null && !(m_BackToFlowLink.IsDisposed));
		}

		/// <summary>
		/// Sync up the data between Lra's series info and the Chart:
		/// -  ChartToLraSeriesInfo = true: chart series are sync'ed to Lra series info
		/// -  ChartToLraSeriesInfo = false: Lra series info are sync'ed to Chart series
		/// -  UpdateLinkedViews = true: linked windows are updated
		/// </summary>
		public virtual void SyncChartAndLraSeriesInfo(bool ChartToLraSeriesInfo, bool UpdateLinkedViews = true) {
			TChartSeries Series = null;
			TLra_Series LraSeries = null;
			int j;
			TIndexToMsr LraMeasureInfo = null;
			TLra_SeriesInfo LraSeriesInfo = null;
			TLra_SeriesInfo[] SeriesInfoArray = null;
			int[] SeriesLineWidthMem = null;
			// Nothing happens when the graph has no data or there is no series info array.
			if (!GraphHasNoData()) {
				SeriesInfoArray = Chart.GetChartDataObject().SeriesInfoArray;
				if (SeriesInfoArray != null) {
					try {
						// Axis titles go from the chart to the document in both sync directions.
						GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.TWOAB, MainChart.BottomAxis.Title.Caption);
						GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.TWOAT, MainChart.TopAxis.Title.Caption);
						GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.TWOAR, MainChart.RightAxis.Title.Caption);
						GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.TWOAL, MainChart.LeftAxis.Title.Caption);

						//Actualize LRA serieses information
						for (int i = 0; i <= GetTChartControlsCount() - 1; i++) {
							TChart NextControl = GetTChartControl(i);
							if (NextControl != null) {
								for (int ii = 0; ii <= NextControl.SeriesCount() - 1; ii++) {
									Series = NextControl.SeriesList.get_Items(ii);
									// Chart series without measure info have no Lra counterpart
									// and are skipped.
									LraMeasureInfo = global::LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(Series);
									if (LraMeasureInfo != null) {
										LraSeriesInfo = SeriesInfoArray[LraMeasureInfo.SeriesInfoIndex];
										LraSeries = LraSeriesInfo.GetSeries(LraMeasureInfo.SeriesIndex) as TLra_Series;
										if (LraSeries != null) {
											if (ChartToLraSeriesInfo) {
												// The UI title is cleared first so the series does
												// not clash with its own title. If "Sales" is
												// already used in control i, the loop tries
												// "Sales(1)", then "Sales(2)", and so on.
												LraSeries.PUIInfo.UITitle = "";
												string NextName = Series.Title;
												j = 0;
												while (m_UIInfos.FindByUITitle(i, NextName) != null) {
													j++;
													NextName = Series.Title + "(" + SysUtils.IntToStr(j) + ")";
												}
												if (NextName != Series.Title)
													Series.Title = NextName;
												LraSeries.Title = Series.Title;
												LraSeries.PUIInfo.UITitle = Series.Title;
												LraSeries.VertAxis = Series.VertAxis;
												LraSeries.HorizAxis = Series.HorizAxis;
												LraSeries.Active = Series.Active;
												LraSeries.SeriesColor = Series.SeriesColor;
												// Line width and pointer size exist only on
												// TCustomSeries, and the area pen only on
												// TAreaSeries.
												if (Series is TCustomSeries) {
													LraSeries.LineWidth = (Series as TCustomSeries).LinePen.Width;
													LraSeries.DotWidth = (Series as TCustomSeries).Pointer.HorizSize;
													LraSeries.DotHeight = (Series as TCustomSeries).Pointer.VertSize;
												}
												if (Series is TAreaSeries) {
													LraSeries.AreaLinesPenVisible = (Series as TAreaSeries).AreaLinesPen.Visible;
												}
											} else {
												Series.Active = LraSeries.Active;
												Series.SeriesColor = LraSeries.SeriesColor;
												Series.VertAxis = LraSeries.VertAxis;
												Series.HorizAxis = LraSeries.HorizAxis;
												Series.Title = LraSeries.Title;
												if (Series is TCustomSeries) {
													(Series as TCustomSeries).LinePen.Width = LraSeries.LineWidth;
													(Series as TCustomSeries).Pointer.HorizSize = LraSeries.DotWidth;
													(Series as TCustomSeries).Pointer.VertSize = LraSeries.DotHeight;
												}
												if (Series is TAreaSeries) {
													(Series as TAreaSeries).AreaLinesPen.Visible = LraSeries.AreaLinesPenVisible;
												}
												// Data values are pushed into the chart series after
												// its style properties have been set.
												LraSeries.ValuesToChartSeries(LraSeriesInfo, Series);
											}
										}
									}
								}
							}
						}
						// Chart functions are reapplied only when the chart series were just
						// rebuilt from the Lra info.
						if (!ChartToLraSeriesInfo)
							ApplyAllTChartFunctions();
					} catch {
					}
					// Legend and linked-view updates are skipped in COM server mode.
					if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
						//Actualize views in the legend view
						if (ChartToLraSeriesInfo) {
							// Widths are stored per MainChart series index; series that are not
							// TCustomSeries keep 0.
							SeriesLineWidthMem = new int[MainChart.SeriesCount()];
							for (int i = 0; i <= MainChart.SeriesCount() - 1; i++) {
								Series = MainChart.SeriesList.get_Items(i);
								if (Series is TCustomSeries) {
									SeriesLineWidthMem[i] = (Series as TCustomSeries).LinePen.Width;
								}
							}
							MainUnitInf.Units.MainUnitInf.MainFormObj.LegendSetOriginalLineWidths(SeriesLineWidthMem);
						}

						//Update views and charts in all chart forms
						if (ChartToLraSeriesInfo && UpdateLinkedViews)
							MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateViews(this);
					}
					SeriesLineWidthMem = null;
				}
			}
		}

		/// <summary>
		/// Returns true when the chart's series differ from SeriesPointers in count or in the
		/// reference at any position (null counts as zero series, so 3 series against 2 pointers
		/// gives true); the data is then reloaded. Otherwise the DateTime flags are cleared and the
		/// chart is synced into the Lra info.
		/// </summary>
		public bool UndoUnwantedChangesTroughChartOptionEditor(TChart CurChart, object[] SeriesPointers) {
			int i;
			bool result = false;
			if (!result) {
					if (CurChart.SeriesCount() != (SeriesPointers != null ? SeriesPointers.Length : 0)) {
						result = true;
					} else {
						for (i = 0; i <= CurChart.SeriesCount() - 1; i++) {
							if (!object.Equals(CurChart.SeriesList.get_Items(i), SeriesPointers[i])) {
								result = true;
								break;
							}
						}
					}
				}
			if (!result) {
				for (i = 0; i <= CurChart.SeriesCount() - 1; i++) {
					CurChart.SeriesList.get_Items(i).YValues.DateTime = false;
				}
			}
			if (result) {
				GetData();
			} else {
				SyncChartAndLraSeriesInfo(true);
			}
			return result;
		}
		/*Property getter*/[Browsable(false)]
		public TChart GetTChart {
			get {
				TChart result = MainChart;
				return result;
			}
		}

		public virtual void ChartClickSeries(TCustomChart Sender, TChartSeries Series,
			int ValueIndex, TMouseButton Button, TShiftState Shift, int X, int Y) {
			// A scatter click may start a zoom: (KeyShift & ~Shift) == 0 holds when every modifier
			// the zoom requires is held, so the mouse is not cancelled.
			if (DisplayOptions.DisplayType == TDisplayType.DTSCATTER) {
				if (MainChart.Zoom.Allow && Button == MainChart.Zoom.MouseButton && (MainChart.Zoom.KeyShift & ~Shift) == 0) {
					MainChart.CancelMouse = false;
				}
			}
			// The first series info entry must exist before the clicked series is resolved.
			if (!GraphHasNoData() && Chart.GetChartDataObject().SeriesInfoArray != null && Chart.GetChartDataObject().SeriesInfoArray[0] != null) {
				int TmpIndex = LraSeries.Units.LraSeries.GetChartSeriesIndexFromChartSeries(Series);
				ChartSeriesClicked = LraChartForm.Units.LraChartForm.InitIndexToChartSeries(TmpIndex, ValueIndex);

				TIndexToMsr LraMeasureInfo = new TIndexToMsr();
				TLra_SeriesInfo LraSeriesInfo = null;
				TLra_Series Series2 = null;
				// If no Lra series is found, the legend selection is cleared with -1 for every
				// index.
				GetLraSeries(ChartSeriesClicked, ref LraMeasureInfo, ref LraSeriesInfo, ref Series2);
				if (LraSeriesInfo != null) {
					MainUnitInf.Units.MainUnitInf.MainFormObj.SelectSeriesInLegend(LraMeasureInfo.SeriesInfoIndex, LraMeasureInfo.SeriesIndex, ValueIndex);
				} else {
					MainUnitInf.Units.MainUnitInf.MainFormObj.SelectSeriesInLegend(-1, -1, -1);
				}
			}
		}
		//----------------------------------------------------------------------------------------
		public void ClearFilter() {
			// The group-by is copied, filter and group-by are both cleared, then the copy is
			// assigned back, so only the filter ends up removed; the data is not refreshed here.
			TLra_ChartData data = Chart.GetChartDataObject().GetDataObject();
			TLra_GroupByData display = new TLra_GroupByData(data.GetGroupByObject());
			data.ClearFilterAndGroupBy(false);
			data.GetGroupByObject().Assign(display);
		}

		/// <summary>
		/// Only dimension types whose value is below 2 are handled; any other type returns false
		/// with nothing changed. The previous filter and group-by are copied for rollback unless
		/// the caller passes them.
		/// </summary>
		public bool ApplyCustomFilter(string DimensionName, TDimensionType Dimensiontype,
			string DimensionValue, string Table, filterdata.TLra_FilterData OldFilter = null, TLra_GroupByData OldGroupBy = null) {
			bool result = false;
			TLra_ChartData data = Chart.GetChartDataObject().GetDataObject();
			//Save old state
			if (OldGroupBy == null)
				OldGroupBy = new TLra_GroupByData(data.GetGroupByObject());
			if (OldFilter == null)
				OldFilter = new filterdata.TLra_FilterData(data.GetFilterObject());
			if ((int)Dimensiontype < 2) {
				// Any existing filter on this dimension is replaced by the single discrete value.
				data.GetFilterObject().DeleteFilterDimension(DimensionName);
				data.AddDiscreteFilter(DimensionName, DimensionValue, false, false);
				// m_CountStamp goes up on every data change, the rollback included; SaveUIInfos
				// writes it with the UI infos.
				m_CountStamp = m_CountStamp + 1;
				PrepareForThreadExec();
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(Lra_Functions.Units.Lra_Functions.GetLraString("LraConstants:BREAKING_IN_PROG"), "", "");
				TReturnCodes ReturnCode = data.Refresh();
				RestoreSettingsAfterThreadExec();
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				// When the refresh fails, the user is told, the old filter and group-by are
				// restored, the data is refreshed again and the result stays false.
				if (ReturnCode != TReturnCodes.RC_OK) {
					Lra_Functions.Units.Lra_Functions.MyMessageBox(Lra_Functions.Units.Lra_Functions.GetLraString("LraConstants:NO_DATA_RESET"), Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
					data.ClearFilterAndGroupBy(false);
					data.GetGroupByObject().Assign(OldGroupBy);
					data.GetFilterObject().Assign(OldFilter);
					m_CountStamp = m_CountStamp + 1;
					Chart.GetChartDataObject().Refresh();
					GetData();
				} else {
					// On success the view is reloaded, node views are refreshed, Clear Filter is
					// enabled, the chart is marked unsaved and the action is recorded.
					GetData();
					if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
						(Borland.Vcl.Units.Forms.Application.MainForm as IMainForm).RefreshNodeViews();
					}
					ActionClearFilter.Enabled = true;
					Chart.Saved = false;
					AddToActionList(2); // 2: filter/group-by (TLra_ActionData.GetActionName)
					result = true;
				}
				// The breakdown window is handled after both outcomes, except in COM server mode.
				if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
					MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
				}
			}
			return result;
		}
	}
}
