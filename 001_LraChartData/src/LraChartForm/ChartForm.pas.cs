/*
 * Drives an interactive chart view: keyboard undo, redo and delete, delayed hover hints over
 * series points, zoom and undo-zoom, and actions that change filters, granularity, display
 * options, standardization and the correlation measurement. FormCreate allocates the lists, tools
 * and helper chart the other handlers use, and FormShow sets the temporary configuration path and
 * records the first undo entry, so both must run before the other handlers. Data-changing actions
 * bump m_CountStamp, call PrepareForThreadExec, show a wait dialog, change the chart data object
 * and reload it with GetData, then call AddToActionList with a numeric code. Hover hints share
 * m_MouseDown, m_PrevSeriesIndex, m_PrevValueIndex, HintLabel and the two timers. When
 * COMServerMode is set, most calls into the main form are skipped.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using TeeProcs;
using MainUnitInf;
using Lra_Colors;
using Lra_MsrsGroup;
using Lra_Functions;
using LraConstants;
using LraChartData;
using UIGeneralClasses;
using UIInfoMsr;

namespace LraChartForm
{
	[Borland.Delphi.TUnitNameAttribute("LraChartForm")]
	public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
	{
		public Borland.Vcl.TActionList ActionList1;
		public Borland.Vcl.TPopupMenu ChartPopupMenu;
		public Borland.Vcl.TAction ActionFilterGroupBy;
		public Borland.Vcl.TMenuItem FilterGroupByMenu;
		public Borland.Vcl.TTimer HintTimer;
		public TeeEdit.TChartEditor ChartOptionEditor;
		public Borland.Vcl.TMainMenu GraphMainMenu;
		public Borland.Vcl.TMenuItem Graph1;
		public Borland.Vcl.TMenuItem MenuItemEndBD2;
		public Borland.Vcl.TMenuItem mnuOverlay;
		public Borland.Vcl.TMenuItem FilterGroupByPopUp;
		public Borland.Vcl.TAction actionOverlay;
		public Borland.Vcl.TMenuItem N2;
		public Borland.Vcl.TToolBar GraphToolBar;
		public Borland.Vcl.TToolButton SettingsToolBtn;
		public Borland.Vcl.TImageList TBarImageList;
		public Borland.Vcl.TToolButton ClearToolBtn;
		public Borland.Vcl.TAction ActionUndoZoom;
		public Borland.Vcl.TToolButton ToolButtonBeginBD;
		public Borland.Vcl.TMenuItem mnuUndoZoom;
		public Borland.Vcl.TMenuItem mnuClearFilter;
		public Borland.Vcl.TAction ActionClearFilter;
		public Borland.Vcl.TAction ActionBackToFlow;
		public Borland.Vcl.TMenuItem N4;
		public Borland.Vcl.TMenuItem mnuZoomOut;
		public Borland.Vcl.TMenuItem mnuClearFilterandGroupBy;
		public Borland.Vcl.TToolButton btnMerge;
		public Borland.Vcl.TMenuItem mnuMergeGraphs;
		public Borland.Vcl.TAction ActionRawData;
		public Borland.Vcl.TToolButton ToolButton2;
		public Borland.Vcl.TToolButton ToolButton4;
		public Borland.Vcl.TMenuItem ViewRawData1;
		public Borland.Vcl.TAction ActionGranularity;
		public Borland.Vcl.TMenuItem SetGranularity1;
		public Borland.Vcl.TMenuItem SetGranularity2;
		public Borland.Vcl.TMenuItem MenuItemEndBD1;
		public Borland.Vcl.TMenuItem ViewRawData2;
		public Borland.Vcl.TMenuItem DisplayOptionsMenu;
		public Borland.Vcl.TToolButton ToolButton5;
		public Borland.Vcl.TAction ActionGraphOptions;
		public Borland.Vcl.TToolButton ToolButton6;
		public Borland.Vcl.TTimer DelayTimer;
		public Borland.Vcl.TMenuItem mnuUnDoAction;
		public Borland.Vcl.TMenuItem mnuReDoAction;
		public TeeScroB.TChartScrollBar HorizontalScrollBar;
		public Borland.Vcl.TMenuItem ConfigureMeasurements1;
		public Borland.Vcl.TMenuItem N7;
		public Borland.Vcl.TMenuItem LegendColumns1;
		public Borland.Vcl.TAction ActionConfigureMeasurements;
		public Borland.Vcl.TAction ActionLegendColumns;
		public Borland.Vcl.TMenuItem LineCorrMenuItem;
		public Borland.Vcl.TAction ActionFindCorr;
		public Borland.Vcl.TMenuItem N21;
		public Borland.Vcl.TMenuItem StandardizedMenuItem;
		public Borland.Vcl.TAction ActionStandardize;
		public Borland.Vcl.TMenuItem StandardizeMenuItem;
		public Borland.Vcl.TMenuItem FindCorrMenuItem;
		public Borland.Vcl.TToolButton ToolButton3;
		public Borland.Vcl.TMenuItem N5;
		public Borland.Vcl.TAction ActionShowMsrDescription;
		public Borland.Vcl.TMenuItem Showmeasurementdescription1;
		public Borland.Vcl.TMenuItem Showmeasurementdescription2;
		public Borland.Vcl.TMenuItem N3;
		public Borland.Vcl.TMenuItem pmMainNotes;
		public Borland.Vcl.TMenuItem pmnuNotesEdit;
		public Borland.Vcl.TMenuItem pmNotesAdd;
		public Borland.Vcl.TMenuItem mnuMainNotes;
		public Borland.Vcl.TMenuItem mnuNotesEdit;
		public Borland.Vcl.TMenuItem mnuNotesAdd;
		public Borland.Vcl.TMenuItem pmnuShowCursor;
		public Borland.Vcl.TAction ActionShowCursor;
		public Borland.Vcl.TMenuItem mnuViewcursor;
		public Borland.Vcl.TToolButton btnCrNote;
		public Borland.Vcl.TToolButton btnArrow;
		public Borland.Vcl.TToolButton ToolButton7;
		public Borland.Vcl.TMenuItem N20;
		public Borland.Vcl.TMenuItem N22;
		public Borland.Vcl.TMenuItem mnuWAN;
		public Borland.Vcl.TAction ActionWANOverlay;
		public Borland.Vcl.TMenuItem pmnuWAN;
		public Borland.Vcl.TToolButton ToolButtonEndBD;
		public Borland.Vcl.TMenuItem MenuItemBeginBD2;
		public Borland.Vcl.TMenuItem MenuItemBeginBD1;
		public FrameMsrNameProps.TFrmMsrNameProps FrmBDMsrProps;
		public Borland.Vcl.TPanel PanelMain;
		public Borland.Vcl.TPanel PanelBDMsr;
		public Borland.Vcl.TLabel LabelBDMsr;
		public Chart.TChart MainChart;
		public Borland.Vcl.TLabel HintLabel;
		public Borland.Vcl.TPanel SmartCorrPanel;
		public Borland.Vcl.TLabel MeasurementLabel;
		public Borland.Vcl.TComboBox MeasurementCombo;
		public Borland.Vcl.TButton SettingsBtn;
		public TeeTools.TColorLineTool XSelectLineColor;
		public Borland.Vcl.TPanel PanelTaskPane;
		public Borland.Vcl.TSplitter SplitterTaskPane;
		public Borland.Vcl.TMenuItem DisplayOptionsPopUp;
		public cxDropDownEdit.TcxPopupEdit cxPopupEditBDMsr;
		public Borland.Vcl.TAction ActionShowProperties;
		public Borland.Vcl.TMenuItem N6;
		public Borland.Vcl.TMenuItem mnuProperties;
		/// <summary>
		/// Allocated in FormCreate together with the other list and map fields below.
		/// </summary>
		internal TChartSaveManager.TTChartSaveManager m_TChartSaveManager;
		internal Borland.Vcl.TComponentList m_BDActions;
		internal Borland.Vcl.TComponentList m_BDControls;
		internal Borland.Vcl.TList m_BDDirToDataPtrs;
		internal Lra_MsrsGroup.TMapMsrsTreeBuildToActionRec[] m_TreeActions;
		/// <summary>
		/// Set together with m_TreeActions and m_TreeActionToAction.
		/// </summary>
		internal bool m_OneTreeActionEnabled;
		internal GeneralClasses.TMapIdToPtrs m_TreeActionToAction;
		/// <summary>
		/// Built in FormCreate with the pen, brush and end-drag handler of XSelectLineColor, so
		/// those defaults stay available as a separate tool.
		/// </summary>
		internal TeeTools.TColorLineTool m_DefaultXSelectLineColor;
		/// <summary>
		/// Starts at -1 in FormCreate.
		/// </summary>
		internal int m_XSelectScnTimeOrig;
		internal TeeJPEG.TJPEGExportFormat m_JpegExportObject;
		internal DockContentWrapper.TDockContentWrapper m_BackToFlowLink;
		/// <summary>
		/// Allocated empty in FormCreate.
		/// </summary>
		protected internal Borland.Vcl.TList m_PIndexToMsrAndSeries;
		/// <summary>
		/// Set to null in FormCreate.
		/// </summary>
		protected internal BreakdownMgr.TBreakdownMgrTool m_BDTool;
		protected internal bool m_BDImagesCopied;
		protected internal int m_BDImagesBaseIndex;
		/// <summary>
		/// Number of TSeriesPointerStyle values, counted once in FormCreate.
		/// </summary>
		protected internal int m_NumPointerTypes;
		/// <summary>
		/// Legend width divided by m_NumLegendItems, recomputed in MainChartGetLegendRect.
		/// </summary>
		protected internal int m_LegendItemWidth;
		protected internal int m_NumLegendItems;
		/// <summary>
		/// Point index of the last hovered point, or -2 for an area series, where the hint is per
		/// series.
		/// </summary>
		protected internal int m_PrevValueIndex;
		/// <summary>
		/// Chart series index of the last hovered series, or -1 once the cursor leaves all series;
		/// MouseMove and ShowHintAfterDelay both read it.
		/// </summary>
		protected internal int m_PrevSeriesIndex;
		/// <summary>
		/// True between MouseDown and MouseUp; hover hints are not tracked while it is set.
		/// </summary>
		protected internal bool m_MouseDown;
		protected internal bool m_DispFuncStrSubTitle;
		/// <summary>
		/// Read by MainChartUndoZoom to choose between a fully automatic horizontal axis and an
		/// automatic maximum only.
		/// </summary>
		protected internal bool m_AutomaticMinAndMax;
		protected internal bool m_TimeBasedXAxis;
		protected internal UIInfoMsr.TMultiUIInfos m_UIInfos;
		protected internal Lra_Colors.TColorTable m_ColorTable;
		/// <summary>
		/// Starts at -1 in FormCreate, while m_ActionList is still empty.
		/// </summary>
		protected internal int m_CurrentActionIndex;
		/// <summary>
		/// Temporary configuration path built in FormShow from the caption.
		/// </summary>
		protected internal string m_sCFGFileLocation;
		protected internal Borland.Vcl.TList m_ActionList;
		protected internal bool m_ChartFromFile;
		/// <summary>
		/// Only created when COMServerMode is off; otherwise it stays null, so any use must be
		/// guarded by the same check.
		/// </summary>
		protected internal Chart.TChart m_ChartConfigHold;
		protected internal bool m_LegendIsLargeThen40;
		protected internal bool m_LegendIsLargeThen20;
		protected internal bool m_ActionRawDataEn;
		protected internal bool m_ActionOverlayEn;
		protected internal bool m_ActionUDZEn;
		protected internal bool m_ActionBackToFlowEn;
		protected internal bool m_ActionClFilterEn;
		protected internal bool m_ActionStandardizeEn;
		protected internal bool m_ActionFindCorrEn;
		protected internal bool m_PreparedCalled;
		protected internal TIndexToChartSeries m_ChartSeriesClicked;
		protected internal int m_tmpSeriesValueIndexClicked;
		protected internal Borland.Vcl.TStringList m_LinesForSmartCorr;
		protected internal Borland.Vcl.TPoint m_NotePoint;
		protected internal bool m_ActivateNote;
		/// <summary>
		/// Incremented before each data reload in the clear-filter and granularity actions.
		/// </summary>
		protected internal int m_CountStamp;
		protected internal TChartFormOndxBarChanged m_OndxBarChanged;
		protected internal bool m_ShowPieMarks;
		protected internal UIGeneralClasses.TEmulateModalRec m_EmulateModalRec;

		/// <summary>
		/// Supplies the display choices shown by the display options dialog in
		/// ActionGraphOptionsExecute.
		/// </summary>
		protected internal abstract LRTypes.TDisplayOptions[] GetAvailableDisplays();

		protected internal abstract LRTypes.TDisplayType GetCurrentDisplayType();

		/// <summary>
		/// Key holds a Windows virtual-key code: Delete, Z and Y; Z and Y act only with Ctrl held.
		/// </summary>
		public void FormKeyDown(Object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			switch (Key)
			{
				case 46:
					{
						DeleteSelectedArrow();
						break;
					}
				
				// Ctrl+Z undoes only when the undo menu item is enabled, so keyboard and menu
				// follow the same rule.
				case 90:
					{
						if ((Shift & Borland.Vcl.TShiftState.ssCtrl) != 0)
						{
							if (mnuUnDoAction.Enabled)
							{
								UnDoLastAction();
							}
						}
						
						break;
					}
				
				// Ctrl+Y redoes under the same rule, gated on the redo menu item.
				case 89:
					{
						if ((Shift & Borland.Vcl.TShiftState.ssCtrl) != 0)
						{
							if (mnuReDoAction.Enabled)
							{
								ReDoLastAction();
							}
						}
						
						break;
					}
				
			} //switch 
		}

		public void mnuUnDoActionClick(Object Sender)
		{
			UnDoLastAction();
		}

		public void ActionFilterGroupByExecute(Object Sender)
		{
			FilterGroupBySet(Sender, default(Object), TFilterGroupBy.FilterAndGroupBy);
		}

		/// <summary>
		/// Rebuilds the hover hint only when the cursor reaches a different series or point, so
		/// moving within one point does not restart the delay.
		/// </summary>
		public void MainChartMouseMove(Object Sender, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			TeEngine.TChartClickedPart cp = default(TeEngine.TChartClickedPart);
			// No hint tracking while a button is held, such as during a drag to zoom.
			if (! m_MouseDown)
			{
				int useredm = 0;
				bool useThisPointRec = false;
				Borland.Vcl.TPoint p = default(Borland.Vcl.TPoint);
				LRTypes.TDisplayType displayType = DisplayOptions.DisplayType;
				// No hints are shown for the pie, raw data and none display types.
				if ((displayType == LRTypes.TDisplayType.dtNone) || (displayType == LRTypes.TDisplayType.dtPie) || (displayType == LRTypes.TDisplayType.dtRawData))
				{
					return;
				}
				
				p = MainChart.GetCursorPos();
				MainChart.CalcClickedPart(p, ref cp);
				// Stays -1 unless the cursor is on a point of a series that is neither pie nor
				// bar.
				useredm = -1;
				if (cp.Part == TeEngine.TChartClickedPartStyle.cpSeries)
				{
					// The cursor is over a series, so a pending hide is cancelled.
					HintTimer.Enabled = false;
					if ((cp.PointIndex > - 1) && (! (cp.ASeries is Series.TPieSeries)) && (! (cp.ASeries is Series.TBarSeries)))
					{
						useredm = LraSeries.Units.LraSeries.GetChartSeriesIndexFromChartSeries(cp.ASeries);
					}
					
				}
				
				if (useredm >= 0)
				{
					// An area series gets -2 as its point index, so the hint text is per series
					// and changes only when the series changes.
					if (cp.ASeries is Series.TAreaSeries)
					{
						cp.PointIndex = -2;
						useThisPointRec = (m_PrevSeriesIndex != useredm);
					}
					else
					{
						// Snaps to the nearest point. For example, moving from point 5 to point 6
						// of series 2 rebuilds the hint, while staying on point 5 does not.
						cp.PointIndex = GetNearestPoint(cp.ASeries, p, cp.PointIndex);
						useThisPointRec = ((m_PrevSeriesIndex != useredm) || (cp.PointIndex != m_PrevValueIndex));
					}
					
					
					// The label is hidden and re-placed at once, but it becomes visible only when
					// DelayTimer leads to ShowHintAfterDelay.
					if (useThisPointRec)
					{
						HintLabel.Hide();
						HintLabel.Caption = GetBubbleText(useredm, cp.PointIndex);
						PlaceLabel(MainChart, HintLabel, X, Y);
						DelayTimer.Enabled = true;
						m_PrevSeriesIndex = useredm;
						m_PrevValueIndex = cp.PointIndex;
					}
					
				}
				else
				{
					// Off any series, a visible hint is hidden later by HintTimer rather than at
					// once.
					if ((HintLabel.Visible) && (! HintTimer.Enabled))
					{
						HintTimer.Enabled = true;
					}
					
					// Resetting to -1 makes a return to the same point count as new, so its hint
					// is rebuilt.
					m_PrevSeriesIndex = - 1;
				}
				
			}
		}

		public void MainChartZoom(Object Sender)
		{
			// Zoom side effects are skipped when COMServerMode is set.
			if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				// The scroll bar lets the user pan the zoomed range; MainChartUndoZoom hides it
				// again.
				HorizontalScrollBar.Visible = true;
				HorizontalScrollBar.Enabled = true;
				ActionUndoZoom.Enabled = true;
				AddToActionList(1);
				MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
			}
		}

		/// <summary>
		/// Restores the display options from the template before GetData, so the reload uses them.
		/// Node views are then refreshed, the step is recorded and series info is synced.
		/// </summary>
		public void UndoZoomClick(Object Sender)
		{
			this.Chart.GetChartDataObject().bRefreshCorrMat = false;
			SetDisplayOptionsFromTemplate();
			GetData();
			MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
			AddToActionList(6);
			SyncChartAndLraSeriesInfo(true, true);
			// After the reload, the smart correlation base measurement is selected again in the
			// legend.
			if (this.Chart.GetChartDataObject().SmartCorrBool)
			{
				MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(GetSeriesTitleByIndex(this.Chart.GetChartDataObject().SmartCorrBase), true);
			}
			
			MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
		}

		public void HintTimerTimer(Object Sender)
		{
			HintLabel.Hide();
			HintTimer.Enabled = false;
		}

		public void FormClose(Object Sender, ref Borland.Vcl.TCloseAction Action)
		{
			// Stops the hide timer so it does not fire after the form has closed.
			HintTimer.Enabled = false;
		}

		public void MenuGraphOptionsClick(Object Sender)
		{
			ExecuteChartOptionsEditor(null);
		}

		public void mnuOverlayClick(Object Sender)
		{
			MainUnitInf.Units.MainUnitInf.MainFormObj.OverlayGraphs();
		}

		public void FormCreate(Object Sender)
		{
			// Begin and end are logged only when a log function is set; the end entry is in
			// finally, so it is logged even if setup throws.
			if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
			{
				Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartForm.FormCreate() - begin.");
			}
			
			try
			{
				m_TChartSaveManager = new TChartSaveManager.TTChartSaveManager();
				m_BDActions = new Borland.Vcl.TComponentList();
				m_BDControls = new Borland.Vcl.TComponentList();
				m_BDDirToDataPtrs = new Borland.Vcl.TList();
				m_TreeActionToAction = new GeneralClasses.TMapIdToPtrs();
				m_DefaultXSelectLineColor = new TeeTools.TColorLineTool((System.ComponentModel.Component) this);
				m_DefaultXSelectLineColor.Pen = XSelectLineColor.Pen;
				m_DefaultXSelectLineColor.Brush = XSelectLineColor.Brush;
				m_DefaultXSelectLineColor.OnEndDragLine = XSelectLineColor.OnEndDragLine;
				m_XSelectScnTimeOrig = -1;
				m_PIndexToMsrAndSeries = new Borland.Vcl.TList();
				m_BDTool = null;
				m_LegendIsLargeThen40 = false;
				m_LegendIsLargeThen20 = false;
				m_NumPointerTypes = GetNumTypes(typeof(TeEngine.TSeriesPointerStyle));
				m_MouseDown = false;
				m_TimeBasedXAxis = false;
				m_UIInfos = new UIInfoMsr.TMultiUIInfos();
				m_ColorTable = new Lra_Colors.TColorTable();
				m_CountStamp = 0;
				m_CurrentActionIndex = - 1;
				m_ActionList = new Borland.Vcl.TList();
				m_ChartFromFile = false;
				if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
				{
					// This helper chart has no owner.
					m_ChartConfigHold = new Chart.TChart((System.ComponentModel.Component) null);
				}
				
				// The zoom handlers are attached in code, so zooming updates the scroll bar, the
				// undo action and the main form.
				MainChart.OnZoom = MainChartZoom;
				MainChart.OnUndoZoom = MainChartUndoZoom;
				((TeCanvas.TDottedGrayPen) MainChart.LeftAxis.Grid).Style = Borland.Vcl.TPenStyle.psSolid;
				((TeCanvas.TDottedGrayPen) MainChart.BottomAxis.Grid).Style = Borland.Vcl.TPenStyle.psSolid;
				// Copies the axis settings as the designer left them; guarded like the creation
				// above because the helper chart is null in COM server mode.
				if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
				{
					m_ChartConfigHold.BottomAxis.Assign(MainChart.BottomAxis);
					m_ChartConfigHold.LeftAxis.Assign(MainChart.LeftAxis);
				}
				
				// Checked before the settings file is read for the background color below.
				Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
				MainChart.BottomAxis.LabelsFont.Charset = (Borland.Vcl.TFontCharset) Borland.Vcl.Units.Windows.DEFAULT_CHARSET;
				MainChart.Zoom.Pen.Color = Borland.Vcl.Units.Graphics.clRed;
				ActionFindCorr.Visible = Lra_Functions.Units.Lra_Functions.bEnableSmartAnalysis;
				MainChart.Legend.Symbol.Width = 15;
				MainChart.Legend.Symbol.WidthUnits = global::Chart.TLegendSymbolSize.lcsPixels;
				ColorTChartByMsWindows(MainChart);
				// Back color comes from the "Display" section, key "DefBackColor", with the given
				// default when the key is absent.
				MainChart.BackColor = (Borland.Vcl.TColor) ((Borland.Vcl.TCustomIniFile) Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile).ReadInteger("Display", "DefBackColor", unchecked((int) 0xFF000005));
				MainChart.BackWall.Transparent = false;
				m_ActivateNote = false;
				m_ShowPieMarks = true;
			}
			finally
			{
				if (Lra_Functions.Units.Lra_Functions.g_LogFunc != null)
				{
					Lra_Functions.Units.Lra_Functions.g_LogFunc("TLra_ChartForm.FormCreate() - end.");
				}
				
			}
		}

		public void MainChartGetLegendRect(Chart.TCustomChart Sender, ref Borland.Vcl.TRect Rect)
		{
			// Skipped when there are no legend items, to avoid dividing by zero; m_LegendItemWidth
			// then keeps its last value. For example, a 300 pixel legend with 7 items gives 300/7
			// = 42.86, rounded to 43.
			if (m_NumLegendItems != 0)
			{
				m_LegendItemWidth = (int) System.Math.Round((double) (Rect.Right - Rect.Left) / m_NumLegendItems);
			}
			
		}

		public void MainChartMouseDown(Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			m_MouseDown = true;
		}

		public void MainChartMouseUp(Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			m_MouseDown = false;
		}

		public void ActionClearFilterExecute(Object Sender)
		{
			// Each reload bumps the stamp, then prepares for threaded work and shows a wait dialog
			// that finally always closes.
			m_CountStamp++;
			PrepareForThreadExec();
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CLR_FILTER"), "", "");
			try
			{
				m_ActionClFilterEn = false;
				// Resets the chart data to its defaults, which clears the filter, before
				// refreshing and reloading.
				this.Chart.GetChartDataObject().SetGraphDefaults(true);
				this.Chart.GetChartDataObject().Refresh();
				try
				{
					GetData();
				}
				catch (LraChartData.ELra_NoDataException)
				{
					DisplayNoDataGraph();
				}
				
				if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
				{
					MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
				}
				
				// Inside the try, so it is reached only if the reload above did not throw.
				RestoreSettingsAfterThreadExec();
			}
			finally
			{
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
			}
			
			// Runs after the wait dialog has closed: the filter is now clear, so the action is
			// disabled and the step is recorded.
			ActionClearFilter.Enabled = false;
			AddToActionList(2);
			if (this.Chart.GetChartDataObject().SmartCorrBool)
			{
				MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(this.Chart.GetChartDataObject().SmartCorrBaseTitle, true);
			}
			
		}

		public void ActionGranularityExecute(Object Sender)
		{
			LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, "> Granularity - starting...");
			LraChartData.TLra_ChartData chrtData = default(LraChartData.TLra_ChartData);
			LraGranularityFrm.TGranularityForm form = default(LraGranularityFrm.TGranularityForm);
			Borland.Vcl.TModalResult mResult = default(Borland.Vcl.TModalResult);
			// The granularity dialog gets the chart, and the 3D settings are saved before it
			// opens.
			form = new LraGranularityFrm.TGranularityForm(Borland.Vcl.Units.Forms.Application, this.Chart);
			bool view3D = MainChart.View3D;
			int chartPer = MainChart.Chart3DPercent;
			try
			{
				// The open-dialog counter is raised for the modal call and lowered in finally,
				// together with freeing the form, on every path.
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal += 1;
				LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, " Show Granularity dialog...");
				mResult = (Borland.Vcl.TModalResult)form.ShowModal();
			}
			finally
			{
				form.Free();
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal -= 1;
			}
			
			// On cancel the chart is left as it was.
			if (mResult == Borland.Vcl.TModalResult.mrOk)
			{
				LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, " OK button was pressed");
				if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
				{
					MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(2);
				}
				
				m_CountStamp++;
				PrepareForThreadExec();
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CHG_GRANULARITY"), "", "");
				try
				{
					// Marks the chart unsaved before the granularity change is applied and the
					// data reloaded.
					this.Chart.Saved = false;
					chrtData = this.Chart.GetChartDataObject();
					LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, " Apply new Granularity...");
					chrtData.ApplyGranularityChange();
					GetData();
					// Puts back the 3D view and percent saved before the dialog.
					MainChart.View3D = view3D;
					MainChart.Chart3DPercent = chartPer;
					if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
					{
						MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
						MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
					}
					
					AddToActionList(5);
					if (chrtData.SmartCorrBool)
					{
						MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(chrtData.SmartCorrBaseTitle, true);
					}
					
				}
				finally
				{
					LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, " Finalization...");
					RestoreSettingsAfterThreadExec();
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
					// The cursor is reset to default even if the apply or the reload throws.
					Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
					LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, "> Granularity - done");
				}
				
			}
			
		}

		public void ActionGraphOptionsExecute(Object Sender)
		{
			DisplayOptionsDlg.TDisplayOptionsForm displayDlg = default(DisplayOptionsDlg.TDisplayOptionsForm);
			if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(10);
			}
			
			displayDlg = new DisplayOptionsDlg.TDisplayOptionsForm(this);
			// Moves and resizes the radio group only when the dialog's nested frame and group
			// exist.
			if ((displayDlg != null) && (displayDlg.DisplayValuesFrm != null) && (displayDlg.DisplayValuesFrm.RadioGroupMsrIsVal != null))
			{
				displayDlg.DisplayValuesFrm.RadioGroupMsrIsVal.Top = 37;
				displayDlg.DisplayValuesFrm.RadioGroupMsrIsVal.Width = 213;
			}
			
			try
			{
				displayDlg.DisplayAvailble.Availables = GetAvailableDisplays();
				displayDlg.SetChartForm(this);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal += 1;
				try
				{
					// Yes from the dialog opens the TeeChart editor outside COM server mode. Any
					// other result records an action and marks the main form changed, but only if
					// the dialog reports changes.
					if (displayDlg.ShowModal() == (int)Borland.Vcl.TModalResult.mrYes)
					{
						if (! Lra_Functions.Units.Lra_Functions.COMServerMode)
						{
							ExecuteChartOptionsEditor(null);
						}
						
					}
					else
					{
						if ((! Lra_Functions.Units.Lra_Functions.COMServerMode) && (displayDlg.ChangesWhereMade()))
						{
							AddToActionList(7);
							MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
						}
						
					}
					
				}
				finally
				{
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal -= 1;
				}
				
			}
			finally
			{
				// The outer finally frees the dialog even if setting it up throws, and the inner
				// finally balances the open-dialog counter.
				displayDlg.Free();
			}
			
		}

		public void ActionBackToFlowExecute(Object Sender)
		{
			m_BackToFlowLink.Activate();
		}

		public void MainChartUndoZoom(Object Sender)
		{
			// With axisIsMax always true, the test reads as: when m_AutomaticMinAndMax is set,
			// both axis ends become automatic; otherwise only the maximum does, so a fixed minimum
			// is kept.
			bool axisIsMax = true;
			if (MainChart.SeriesCount() > 0)
			{
				if (m_AutomaticMinAndMax == axisIsMax)
				{
					// Only the horizontal axis of the first series is reset, and only when the
					// chart has a series.
					MainChart.get_Series(0).GetHorizAxis.Automatic = true;
				}
				else
				{
					MainChart.get_Series(0).GetHorizAxis.AutomaticMaximum = true;
				}
				
			}
			
			// The main form is marked changed only while the undo-zoom action is enabled.
			if (ActionUndoZoom.Enabled)
			{
				MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
			}
			
			HorizontalScrollBar.Visible = false;
		}

		public void MainChartAfterDraw(Object Sender)
		{
			// Runs after every redraw, so axis changes and arrow heads follow the latest drawing.
			AutoAxisChanged(MainChart);
			AddArrowHeadsToLines();
		}

		public void ShowHintAfterDelay(Object Sender)
		{
			// One-shot: the delay timer stops first, then the label is shown or hidden.
			DelayTimer.Enabled = false;
			bool isSeriesCanBeDisplayHint = false;
			// Bounds check, because series may have been removed since the cursor rested on one.
			if ((m_PrevSeriesIndex >= 0) && (m_PrevSeriesIndex < MainChart.SeriesCount()))
			{
				TeEngine.TChartSeries achartseries = default(TeEngine.TChartSeries);
				int curPointIndex = (int) 0;
				achartseries = MainChart.get_Series(m_PrevSeriesIndex);
				curPointIndex = achartseries.GetCursorValueIndex();
				if (achartseries is Series.TAreaSeries)
				{
					isSeriesCanBeDisplayHint = true;
				}
				else
				{
					// The hint shows only if the cursor is still on the recorded point and that
					// index is not -1; an area series always shows its per-series hint.
					isSeriesCanBeDisplayHint = ((m_PrevValueIndex == curPointIndex) && (m_PrevValueIndex != - 1));
				}
				
			}
			
			if (isSeriesCanBeDisplayHint)
			{
				HintLabel.Show();
			}
			else
			{
				HintLabel.Hide();
			}
			
		}

		public void FormShow(Object Sender)
		{
			// Outside 3D view, the 3D percent is set to 10.
			if (! MainChart.View3D)
			{
				MainChart.Chart3DPercent = (int) 10;
			}
			
			string fileName = null;
			// A caption shorter than 4 characters, or a null one, gets the NO_DATA resource text
			// appended before the unique name is made.
			if ((Caption != null) && (Caption.Length >= 4))
			{
				fileName = Caption;
			}
			else
			{
				fileName = Caption + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_DATA");
			}
			
			// Temporary directory, plus a unique string from the name, plus "G".
			m_sCFGFileLocation = Lra_Functions.Units.Lra_Functions.GetTempDir() + Lra_Functions.Units.Lra_Functions.GenerateUniqString(fileName) + "G";
			// Records the opening state as the first action, then disables undo so that entry
			// cannot be undone.
			AddToActionList(4);
			mnuUnDoAction.Enabled = false;
		}

		public void mnuRedoClick(Object Sender)
		{
			ReDoLastAction();
		}

		public void ActionConfigureMeasurementsExecute(Object Sender)
		{
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(6);
		}

		public void ActionLegendColumnsExecute(Object Sender)
		{
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(7);
		}

		public void MainChartClickSeries(Chart.TCustomChart Sender, TeEngine.TChartSeries Series, int ValueIndex, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			ChartClickSeries(Sender, Series, ValueIndex, Button, Shift, X, Y);
		}

		public void ActionFindCorrExecute(Object Sender)
		{
			// Does nothing unless smart analysis is enabled, the same flag that sets whether
			// FindCorr is visible in FormCreate.
			if (Lra_Functions.Units.Lra_Functions.bEnableSmartAnalysis)
			{
				FindCorr(true);
			}
			
		}

		public void ActionStandardizeExecute(Object Sender)
		{
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(10);
			bool isSeriesRemoved = false;
			// Checked means the view is already standardized, so the action toggles between
			// Standardize and UnStandardize.
			if (! ActionStandardize.Checked)
			{
				ReadyChartForStandardizedView(ref isSeriesRemoved);
				// If preparing the chart removed series, the view is refreshed before
				// standardizing.
				if (isSeriesRemoved)
				{
					this.Chart.GetChartDataObject().bRefreshCorrMat = false;
					((LRView.TLra_ChartView) this).Refresh();
				}
				
				Standardize();
			}
			else
			{
				UnStandardize();
			}
			
			MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
		}

		public void MainChartResize(Object Sender)
		{
			// The smart correlation panel is realigned only while it is visible.
			if (SmartCorrPanel.Visible)
			{
				SmartCorrAlignUIPanel();
			}
			
		}

		public void MeasurementComboChange(Object Sender)
		{
			// The main form is disabled while the measurement changes. Its previous enabled state
			// is put back in finally, so a form that was already disabled stays disabled.
			bool formEnabled = (MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm).Enabled;
			(MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm).Enabled = false;
			try
			{
				// Maps the selected combo text to its position in m_LinesForSmartCorr and passes
				// that index to ChangeCorrMeasurement.
				ChangeCorrMeasurement(m_LinesForSmartCorr.IndexOf(MeasurementCombo.Items.get_Strings(MeasurementCombo.ItemIndex)), true);
			}
			finally
			{
				(MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm).Enabled = formEnabled;
			}
		}
	}
}
