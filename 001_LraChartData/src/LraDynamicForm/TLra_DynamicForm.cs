/*
 * Shows a multi-view chart document as one form: the main view (data object 0) draws in MainChart
 * in the upper panel, and one of the other data objects draws in a secondary chart in the lower
 * panel, chosen with a row of radio buttons. GetData rebuilds everything from the dynamic data
 * object: series infos, one TChart per data object, titles, radio buttons and the task pane. The
 * task pane reaches the form through ITaskPaneDataSupplier, and its filter, template, group-by and
 * home requests all go through a snapshot, refresh and GetData (or no-data) cycle. The data
 * object's SecChartNum and current index are shared state that several methods set before reading
 * per-view data.
 */
namespace LraDynamicForm
{
	using System ;
	using System.ComponentModel ;
	using System.Runtime.CompilerServices ;
	using Borland.Delphi;
	using Borland.Vcl;
	using Chart;
	[TUnitNameAttribute("LraDynamicForm")]
	public class TLra_DynamicForm : LraChartForm.TLra_ChartForm, TaskPaneDataSupplierInterface.ITaskPaneDataSupplier
	{
		public TPanel PanelContent ;
		public TPanel PanelUp ;
		public TSplitter SplitterUpDown ;
		public TPanel PanelDown ;
		public TPanel PanelSecViewControl ;
		public TPanel PanelSecView ;
		public TBitBtn btnAddMainViewAsTab ;
		public TBitBtn btnAddSecViewAsTab ;
		public TLabel lblSecChartHint ;
		public TTimer tmrSecChartHideHint ;
		public TTimer tmrSecChartShowHint ;
		public TBitBtn btnOpenLegend ;
		/// <summary>
		/// Last series name passed to OnSelectSeries; used to forward only real changes to the task
		/// pane.
		/// </summary>
		internal string m_SelectedSeriesName ;
		internal TChart m_SecChart ;
		/// <summary>
		/// One chart per data object, filled by GetData: slot 0 is MainChart and slots 1 and up are
		/// charts this form creates for the secondary views.
		/// </summary>
		internal TChart[] m_TCharts ;
		/// <summary>
		/// Radio buttons for secondary charts; entry i selects chart i + 1.
		/// </summary>
		internal TRadioButton[] m_Radios ;
		internal TaskPane.TTaskPaneForm m_TaskPaneForm ;
		/// <summary>
		/// Share of PanelContent height given to the upper panel, reset to 0.618 by FormCreate and
		/// InitForm and updated when the splitter moves.
		/// </summary>
		internal double m_PanelsUpRatio ;
		/// <summary>
		/// Secondary chart to show after each rebuild; GetData clamps it into 1 .. m_TCharts.Length
		/// - 1.
		/// </summary>
		internal int m_SelectedChartNum ;
		/// <summary>
		/// Set to -1 whenever the mouse is not over a series, so the next series hovered always
		/// counts as a change.
		/// </summary>
		internal int m_PrevSecChartHintSeriesIndex ;
		// m_PrevSecChartHintSeriesIndex - As the index of the previous seriesInfo in SeriesInfoArray
		internal bool m_bTaskPaneInitialized ;
		// m_MainViewData - The main view's data object (index 0 of the dynamic data).
		internal LraChartData.TLra_SingleChartData m_MainViewData ;
		
		public TLra_DynamicForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		public TLra_DynamicForm(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document) : base(AOwner, Document)
		{
		}
		
		/// <summary>
		/// Builds the task pane inside PanelTaskPane and moves PanelMain (which holds MainChart)
		/// into the upper panel so the lower panel can host the secondary chart.
		/// </summary>
		public void FormCreate(object Sender)
		{
			base.FormCreate(Sender);
			PanelContent.Caption = "";
			PanelUp.Caption = "";
			PanelDown.Caption = "";
			PanelSecViewControl.Caption = "";
			PanelSecView.Caption = "";
			PanelTaskPane.Visible = true;
			SplitterTaskPane.Visible = true;
			m_TaskPaneForm = new TaskPane.TTaskPaneForm(PanelTaskPane);
			m_TaskPaneForm.Parent = PanelTaskPane;
			m_TaskPaneForm.Align = TAlign.alClient;
			m_TaskPaneForm.Visible = true;
			m_bTaskPaneInitialized = false;
			
			PanelMain.Parent = PanelUp;
			PanelMain.Align = TAlign.alClient;
			// Golden-section split: the upper panel gets about 62% of the content height.
			m_PanelsUpRatio = 0.618;
			// Chart 1 is the first secondary view, so it is shown by default.
			m_SelectedChartNum = 1;
		}
		
		/// <summary>
		/// After the base show logic, fixes the task pane width and queues message 0x06BD to this
		/// window; OnMyMsgAfterShow handles that message, so realignment runs only after the
		/// current show processing has finished.
		/// </summary>
		public void FormShow(object Sender)
		{
			base.FormShow(Sender);
			PanelTaskPane.Width = 190;
			Borland.Vcl.Units.Windows.PostMessage(this.Handle, (uint) 0x06BD, System.IntPtr.Zero, System.IntPtr.Zero);
		}
		
		/// <summary>
		/// Re-runs the automatic axis handling on each redraw of the main chart;
		/// m_SecChartAfterDraw does the same for secondary charts.
		/// </summary>
		public void MainChartAfterDraw(object Sender)
		{
			base.MainChartAfterDraw(Sender);
			AutoAxisChanged(MainChart);
		}
		
		public void MainChartMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			base.MainChartMouseMove(Sender, Shift, X, Y);
		}
		
		/// <summary>
		/// Mouse presses on the main chart are not handled in this form.
		/// </summary>
		public void MainChartMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{}
		
		public void MainChartMouseUp(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{}
		
		/// <summary>
		/// Settings cannot be changed in this form, so the action only shows the
		/// CANT_CHANGE_SETTINGS2 message.
		/// </summary>
		public void ChartSettingsExecute(object Sender)
		{
			Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.CANT_CHANGE_SETTINGS2, Borland.Vcl.Units.Forms.Application.Title, 64);
		}
		
		public override void ChartPopupMenuPopup(object Sender)
		{
			base.ChartPopupMenuPopup(Sender);
		}
		
		public void m_SecChartAfterDraw(object Sender)
		{
			AutoAxisChanged(m_SecChart);
		}
		
		public void btnAddMainViewAsTabClick(object Sender)
		{
			// View index 0 is the main view's data object.
			AddViewAsTab(0);
		}
		
		public void btnAddSecViewAsTabClick(object Sender)
		{
			// Opens the secondary view currently selected, as stored in the data object's
			// SecChartNum.
			AddViewAsTab(((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).SecChartNum);
		}
		
		/// <summary>
		/// Keeps the lower panel's share when the content panel resizes: for example, with a height
		/// of 500 and ratio 0.618, PanelDown gets round(500 * 0.382) = 191.
		/// </summary>
		public void PanelContentResize(object Sender)
		{
			PanelDown.Height = (int) System.Math.Round(PanelContent.Height * (1 - m_PanelsUpRatio));
		}
		
		/// <summary>
		/// Stores the new split as a ratio so that later resizes keep it.
		/// </summary>
		public void SplitterUpDownMoved(object Sender)
		{
			m_PanelsUpRatio = (double) PanelUp.Height / (double) PanelContent.Height;
		}
		
		/// <summary>
		/// Stops both hint timers so that neither fires against a closing form.
		/// </summary>
		public void FormClose(object Sender, ref TCloseAction Action)
		{
			base.FormClose(Sender, ref Action);
			
			tmrSecChartShowHint.Enabled = false;
			tmrSecChartHideHint.Enabled = false;
		}
		
		/// <summary>
		/// One-shot timer: it disables itself before hiding the hint label.
		/// </summary>
		public void tmrSecChartHideHintTimer(object Sender)
		{
			tmrSecChartHideHint.Enabled = false;
			HideSecChartHint();
		}
		
		/// <summary>
		/// One-shot timer: it shows the hint only if the remembered series index still lies within
		/// the current secondary chart's series count; otherwise it hides the hint.
		/// </summary>
		public void tmrSecChartShowHintTimer(object Sender)
		{
			tmrSecChartShowHint.Enabled = false;
			if ((m_PrevSecChartHintSeriesIndex >= 0) && (m_PrevSecChartHintSeriesIndex < m_SecChart.SeriesCount()))
			{
				ShowSecChartHint();
			}
			else
			{
				this.HideSecChartHint();
			}
		}
		
		/// <summary>
		/// Shows the secondary view's legend in a modal dialog; the shared open-dialog counter is
		/// raised for the life of the dialog and lowered in the finally block, even if building the
		/// legend throws.
		/// </summary>
		public void btnOpenLegendClick(object Sender)
		{
			Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal += 1;
			{
				LraChartData.TLra_DynamicData dynData = null;
				SecLegendForm.TfrmSmallLegend smallLegendFrame = new SecLegendForm.TfrmSmallLegend(this);
				try
				{
					dynData = (LraChartData.TLra_DynamicData)
						((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
					// Column settings are copied into the series infos first so that the legend
					// matrices built next reflect them.
					this.Chart.CopyColumnsToSeriesInfos();
					{
						for (int misIndx = 0; misIndx <= (dynData.SeriesInfoArray != null?dynData.SeriesInfoArray.Length:0) - 1; misIndx++)
						{
							if (dynData[misIndx] != null)
							{
								dynData[misIndx].CreateLegendMatrix();
							}
						}
					}
					
					// Make sure the unuseful item will also show in legend the view\datatable.
					string[][] legendItems = this.Chart.GetChartDataObject().GetLegendArr(true, dynData.SecChartNum);
					
					// The dialog title comes from the selected secondary data object, and the
					// legend rows come from GetLegendArr for that same chart number.
					smallLegendFrame.SetData(dynData.DataObjects[dynData.SecChartNum].ChartTitle, legendItems);
					smallLegendFrame.ShowModal();
				}
				finally
				{
					smallLegendFrame.Free();
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal -= 1;
				}
			}
		}
		
		#region INTERNAL
		
		/// <summary>
		/// Frees the radio buttons and the secondary charts created by GetData; the loop over
		/// m_TCharts starts at 1 because slot 0 is MainChart, which this method does not free.
		/// </summary>
		internal void FreeAllComps()
		{
			{
				for (int i = 0; i <= (m_Radios != null?m_Radios.Length:0) - 1; i++)
				{
					m_Radios[i].Free();
				}
			}
			m_Radios = null;
			// The hint label may be parented to a secondary chart that is about to be freed, so it
			// is moved back to PanelSecView first.
			this.HideSecChartHint();
			
			{
				for (int i = 1; i <= (m_TCharts != null?m_TCharts.Length:0) - 1; i++)
				{
					m_TCharts[i].Free();
				}
			}
			m_TCharts = null;
		}
		
		/// <summary>
		/// Adds one radio button per secondary chart (indices 1 and up) to PanelSecViewControl,
		/// laid out left to right on one row.
		/// </summary>
		internal void CreateRadioBtns()
		{
			TRadioButton rb = null;
			LraChartData.TLra_DynamicData dynData = (LraChartData.TLra_DynamicData)
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			
			for (int i = 1; i <= (m_TCharts != null?m_TCharts.Length:0) - 1; i++)
			{
				rb = new TRadioButton(this);
				// The Tag holds the chart index; OnRadioClick reads it back to choose the chart.
				rb.Tag = VariantHelper.op_Implicit(i);
				rb.Caption = this.GetShortTitle(dynData.DataObjects[i].ChartTitle);
				// The width fits the caption plus 25 pixels for the button glyph and padding.
				rb.Width = this.Canvas.TextWidth(rb.Caption) + 25;
				rb.HelpContext = this.Chart.HelpContext;
				rb.Hint = rb.Caption;
				rb.ShowHint = true;
				rb.OnClick = OnRadioClick;
				rb.Parent = PanelSecViewControl;
				if (i == 1)
				{
					rb.Left = 8;
				}
				else
				{
					// Each later button starts 10 pixels after the previous one: for i = 3 it sits
					// after m_Radios[1], which is the button for chart 2.
					rb.Left = ((TControl) m_Radios[i - 2]).Left + ((TControl) m_Radios[i - 2]).Width + 10;
				}
				
				rb.Top = 6;
				// The array grows by one per button, so m_Radios[k] always holds the button for
				// chart k + 1.
				System.Array.Resize(ref this.m_Radios, ((this.m_Radios != null)?this.m_Radios.Length:0) + 1);
				m_Radios[m_Radios.Length - 1] = rb;
			}
		}
		
		/// <summary>
		/// Sets the main chart title from the main view and builds a one-line subtitle listing the
		/// values of the subtitle dimensions that are relevant.
		/// </summary>
		internal void UpdateMainChartTitles()
		{
			LraChartData.TLra_DynamicData dynData = (LraChartData.TLra_DynamicData)
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			
			MainChart.Title.Text.Clear();
			MainChart.Title.Text.Add(this.GetShortTitle(m_MainViewData.ChartTitle));
			MainChart.SubTitle.Font.Color = TColor.clBlack;
			MainChart.SubTitle.Text.Clear();
			
			TStringList valueList = new TStringList();
			TStringList valueList2 = new TStringList();
			string subTitleStr = "";
			string subTitleStrTmp = null;
			int cnt = 0;
			for (int i = 0; (i < dynData.SubTitlesStrs.Count && i < dynData.SubTitlesDims.Count); i++)
			{
				if (dynData.isDimensionRelevent(dynData.SubTitlesDims.get_Strings(i)) == false)
				{
					continue;
				}
				else
				{
					// The first subtitle dimension gives "Name: v1,v2,..." from the current
					// filter; if it has no values, no subtitle is built. Later dimensions reuse
					// these first-dimension values, so if dimension 0 is skipped as not relevant,
					// valueList stays empty and later dimensions add nothing.
					if (i == 0)
					{
						m_MainViewData.GetAllDiscDimValsFromCurFilter(dynData.SubTitlesDims.get_Strings(i), ref valueList);
						if (valueList.Count == 0)
						{
							break;
						}
						for (cnt = 0; cnt <= valueList.Count - 1; cnt++)
						{
							if (cnt == 0)
							{
								subTitleStr = dynData.SubTitlesStrs.get_Strings(i) + ": " + valueList.get_Strings(cnt);
							}
							else
							{
								subTitleStr += ("," + valueList.get_Strings(cnt));
							}
						}
					}
					else
					{
						for (cnt = 0; cnt <= valueList.Count - 1; cnt++)
						{
							// For each value of the first dimension, values come from the current
							// filter, or else from a filter of the form "firstDim=value"; the
							// result is appended as an indented "Name: a,b" segment.
							m_MainViewData.GetAllDiscDimValsFromCurFilter(dynData.SubTitlesDims.get_Strings(i), ref valueList2);
							if (valueList2.Count == 0)
							{
								m_MainViewData.GetAllDiscDimValsByDiscDimFilter(dynData.SubTitlesDims.get_Strings(i), 
									dynData.SubTitlesDims.get_Strings(0) + "=" + valueList.get_Strings(cnt), ref valueList2);
							}
							if (valueList2.Count != 0)
							{
								for (int y = 0; y <= valueList2.Count - 1; y++)
								{
									if (y == 0)
									{
										subTitleStrTmp = "      " + dynData.SubTitlesStrs.get_Strings(i) + 
											": " + valueList2.get_Strings(y);
									}
									else
									{
										subTitleStrTmp += ("," + valueList2.get_Strings(y));
									}
								}
							}
						}
						
						if (subTitleStrTmp != "")
						{
							subTitleStr += subTitleStrTmp;
						}
					}
					
				}
			}
			
			valueList.Free();
			valueList2.Free();
			
			if (subTitleStr != "")
			{
				MainChart.SubTitle.Text.Add(subTitleStr);
			}
		}
		
		/// <summary>
		/// Applies the main chart's fixed look after its series are added: 2D, clickable series
		/// (except point displays), legend rows, minor ticks, and no zoom or panning.
		/// </summary>
		internal void CustomizeMainChart()
		{
			SetChart3D(false);
			if (this.m_SeriesInfoArray[0] != null && this.m_SeriesInfoArray[0].DisplayType != LRTypes.TDisplayType.dtPOINT)
			{
				MainChart.OnClickSeries = MainChartClickSeries;
			}
			else
			{
				MainChart.OnClickSeries = null;
			}
			
			m_NumLegendItems = MainChart.SeriesCount();
			// Rows hold about two legend items each: 5 series give round(3.0) = 3. Math.Round
			// rounds halves to even, so 4 series give round(2.5) = 2.
			MainChart.Legend.MaxNumRows = (int) System.Math.Round((m_NumLegendItems / 2d) + 0.5);
			MainChart.LeftAxis.Title.Font.Size = 8;
			MainChart.BottomAxis.Title.Font.Size = 8;
			MainChart.LeftAxis.MinorTickCount = 4;
			MainChart.RightAxis.MinorTickCount = 4;
			MainChart.BottomAxis.MinorTickCount = 4;
			
			ChartSeriesClicked = 
				LraChartForm.Units.LraChartForm.InitIndexToChartSeries(- 1, - 1);
			
			m_UIInfos.EnforceMaxCount();
			MainChart.AllowZoom = false;
			MainChart.AllowPanning = TeeProcs.TPanningMode.pmNone;
			
			{
				for (int innerindx = 0; innerindx <= MainChart.SeriesList.Count - 1; innerindx++)
				{
					if (MainChart.SeriesList[innerindx] is Series.TCustomSeries)
					{
						((Series.TCustomSeries) MainChart.SeriesList[innerindx]).Pointer.InflateMargins
							 = false;
					}
				}
			}
			
			// Axis ranges are recalculated, then the left axis is set to manual and recalculated
			// again, so its range is fixed at the current data and no longer changes
			// automatically.
			MainChart.BottomAxis.AdjustMaxMin();
			MainChart.LeftAxis.AdjustMaxMin();
			MainChart.LeftAxis.Automatic = false;
			MainChart.LeftAxis.AdjustMaxMin();
		}
		
		/// <summary>
		/// Styles secondary chart number index the same way as the main chart; index must be valid
		/// for both the data objects and m_TCharts, otherwise nothing happens.
		/// </summary>
		internal void CustomizeSecChart(int index)
		{
			TChart sChart = null;
			LraChartData.TLra_ChartData lraChart = null;
			
			if (index >= 0 && index < GetDocument().GetChartDataObject().GetNumOfDataObjects() && index < (m_TCharts != null?m_TCharts.Length:0))
			{
				lraChart = ((LraChartData.TLra_DynamicData) GetDocument().GetChartDataObject()).DataObjects[
					index];
				sChart = m_TCharts[index];
				sChart.BevelInner = TBevelCut.bvNone;
				sChart.BevelOuter = TBevelCut.bvNone;
				sChart.AllowZoom = false;
				sChart.AllowPanning = TeeProcs.TPanningMode.pmNone;
				sChart.MarginTop = 3;
				sChart.MarginBottom = 1;
				sChart.MarginLeft = 1;
				sChart.MarginRight = 1;
				sChart.Legend.Visible = false;
				sChart.View3D = false;
				sChart.Legend.Alignment = TLegendAlignment.laBottom;
				sChart.Legend.Color = sChart.Color;
				sChart.Legend.Frame.Visible = false;
				sChart.Legend.ShadowSize = 0;
				sChart.Legend.LegendStyle = TLegendStyle.lsSeries;
				sChart.LeftAxis.MinorTickCount = 4;
				sChart.RightAxis.MinorTickCount = 4;
				sChart.BottomAxis.MinorTickCount = 4;
				sChart.BottomAxis.Automatic = false;
				// The bottom axis copies the main chart's range, so every secondary view lines up
				// with the main view's X range.
				sChart.BottomAxis.SetMinMax(MainChart.BottomAxis.Minimum, MainChart.BottomAxis.Maximum);
				sChart.BottomAxis.Title.Caption = lraChart.AxesTitles[1];
				sChart.BottomAxis.Grid.Color = MainChart.BottomAxis.Grid.Color;
				sChart.BottomAxis.Grid.Style = MainChart.BottomAxis.Grid.Style;
				sChart.BottomAxis.Title.Font.Size = 8;
				sChart.BottomAxis.MinorTickCount = 4;
				sChart.LeftAxis.Title.Font.Size = 8;
				sChart.LeftAxis.Grid.Color = MainChart.LeftAxis.Grid.Color;
				sChart.LeftAxis.Grid.Style = MainChart.LeftAxis.Grid.Style;
				sChart.LeftAxis.LabelsSize = MainChart.LeftAxis.LabelsSize;
				sChart.Title.Visible = false;
				sChart.AllowPanning = TeeProcs.TPanningMode.pmNone;
				sChart.BackColor = MainChart.BackColor;
				sChart.BackWall.Transparent = false;
				sChart.OnClickSeries = null;
				{
					for (int innerindx = 0; innerindx <= sChart.SeriesList.Count - 1; innerindx++)
					{
						if (sChart.SeriesList[innerindx] is Series.TCustomSeries)
						{
							((Series.TCustomSeries) sChart.SeriesList[innerindx]).Pointer.InflateMargins
								 = false;
						}
					}
				}
				sChart.BottomAxis.AdjustMaxMin();
				sChart.LeftAxis.AdjustMaxMin();
				sChart.LeftAxis.Automatic = false;
				sChart.LeftAxis.AdjustMaxMin();
			}
		}
		
		/// <summary>
		/// Radio buttons also fire OnClick when they are unchecked, so only the checked one
		/// switches the secondary chart.
		/// </summary>
		internal void OnRadioClick(object Sender)
		{
			if (Sender is TRadioButton && (Sender as TRadioButton).Checked)
			{
				ChangeSecChart(VariantHelper.op_Implicit(((TControl)(Sender as TRadioButton)).Tag));
			}
		}
		
		/// <summary>
		/// Opens a new view from the template of data object ViewIndex and copies that object's
		/// filter, group-by, select string and granularity into it.
		/// </summary>
		internal void AddViewAsTab(int ViewIndex)
		{
			LraChartData.TLra_DynamicData dynData = (LraChartData.TLra_DynamicData) ((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			LraResult.TLra_Result[] results = new LraResult.TLra_Result[0 + 1];
			results[0] = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.GetResult(0);
			
			string templateName = ((LraChartData.TLra_SingleChartData) dynData.DataObjects[ViewIndex]).GetTemplateFileName;
			LraChart.TLra_ChartTemplate chartTemplate = 
				new LraChart.TLra_ChartTemplate(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + templateName + LraConstants.Units.LraConstants.GRAPH_EXTENSION);
			
			MainUnitInf.Units.MainUnitInf.MainFormObj.CreateView(chartTemplate, results);
			
			LraChartForm.TLra_ChartForm newView = ((System.Windows.Forms.Control) MainUnitInf.Units.MainUnitInf.MainFormObj.ActiveGraph).Tag as LraChartForm.TLra_ChartForm;
			// If no separate view became active, nothing is copied.
			if (newView != this)
			{
				// The getters on dynData read the data object at the current index, so the index
				// is pointed at ViewIndex while copying and reset to 0 afterwards.
				dynData.SetCurrentIndex(ViewIndex);
				LraChartData.TLra_ChartData newChart = newView.GetDocument().GetChartDataObject();
				
				newChart.GetDataObject().GetFilterObject().Assign(dynData.GetDataObject().GetFilterObject());
				newChart.GetDataObject().GetGroupByObject().Assign(dynData.GetDataObject().GetGroupByObject());
				newChart.GetDataObject().GetSelectStringObject().BasicSelectString.Assign(
					dynData.GetDataObject().GetSelectStringObject().BasicSelectString);
				
				float fltGran = 0f;
				dynData.GetGranularity(ref fltGran);
				newChart.ChangeGranularity(fltGran);
				
				dynData.SetCurrentIndex(0);
				
				// Marks the new chart's data as changed before Refresh so that it reloads with the
				// copied settings.
				newChart.DataChanged = true;
				newChart.Refresh();
				newView.Refresh();
				if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
				{
					MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateViews(newView);
					MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
				}
				newView.ClearActionList();
			}
		}
		
		internal void RealignView()
		{
			PanelMain.Realign();
		}
		
		/// <summary>
		/// The label is parented to the secondary chart so that it draws over it; HideSecChartHint
		/// parents it back to PanelSecView and clears its caption.
		/// </summary>
		internal void ShowSecChartHint()
		{
			lblSecChartHint.Parent = m_SecChart;
			lblSecChartHint.Show();
		}
		
		internal void HideSecChartHint()
		{
			lblSecChartHint.Parent = PanelSecView;
			lblSecChartHint.Caption = "";
			lblSecChartHint.Hide();
		}
		
		#endregion
		
		#region HIDE_C#_TO_DELPHI

		[MessageMethodAttribute((int) 0x06BD)]
		public virtual void OnMyMsgAfterShow(ref TMessage msg)
		{
			RealignView();
		}
		
		#endregion
		
		#region PROTECTED
		/// <summary>
		/// Drops the first comma-separated item and joins the rest with spaces: for example,
		/// "X,Y,Z" becomes "Y Z". A title with one item or none is returned unchanged.
		/// </summary>
		protected internal string GetShortTitle(string sTitle)
		{
			string result = sTitle;
			TStringList tList = new TStringList();
			tList.CommaText = sTitle;
			if (tList.Count > 1)
			{
				result = "";
				for (int innerTCnt = 1; innerTCnt <= tList.Count - 1; innerTCnt++)
				{
					if (result == "")
					{
						result = tList.get_Strings(innerTCnt);
					}
					else
					{
						result = result + " " + tList.get_Strings(innerTCnt);
					}
				}
			}
			tList.Free();
			return result;
		}
		
		/// <summary>
		/// The series info array always comes from the chart data object; the m_SeriesInfoArray
		/// property reads it through this method on every access.
		/// </summary>
		protected internal LraSeries.TLra_SeriesInfo[] GetTheSeriesInfoArray()
		{
			return this.Chart.GetChartDataObject().SeriesInfoArray;
		}
		
		protected internal int GetSecChartNum()
		{
			return ((LraChartData.TLra_DynamicData) GetDocument().GetChartDataObject()).
				SecChartNum;
		}
		
		/// <summary>
		/// Resets used colors before each series info, so every view picks its colors from the
		/// start of the color table; HandleScaleAndStandardize then sets series scales.
		/// </summary>
		protected internal override void ApplyAllUIInfo()
		{
			{
				for (int i = 0; i <= (m_SeriesInfoArray != null?m_SeriesInfoArray.Length:0) - 1; i++)
				{
					m_ColorTable.ResetUsedColors();
					if (m_SeriesInfoArray[i] != null)
					{
						ApplyUIInfo(i, m_SeriesInfoArray[i]);
					}
				}
			}
			HandleScaleAndStandardize();
		}
		
		/// <summary>
		/// Returns one entry per display type up to dtLAST, all cleared to dtNONE, and then fills
		/// only slots 1, 2 and 8 with line, point and horizontal bar using continuous values.
		/// </summary>
		protected internal override LRTypes.TDisplayOptions[] GetAvailableDisplays()
		{
			LRTypes.TDisplayOptions[] availableDisplay = 
				new LRTypes.TDisplayOptions[((sbyte) LRTypes.TDisplayType.dtLAST) + 1];
			
			for (LRTypes.TDisplayType dispType = LRTypes.TDisplayType.dtNONE; dispType < LRTypes.TDisplayType.dtLAST + 1; dispType++)
			{
				availableDisplay[(int) dispType].DisplayType = LRTypes.TDisplayType.dtNONE;
				availableDisplay[(int) dispType].DisplayValuesSet = LRTypes.TDisplayValuesSet.dvsVFLAG_NONE;
				availableDisplay[(int) dispType].DisplayValIsMsr = false;
				availableDisplay[(int) dispType].BDMsrShow = false;
			}
			availableDisplay[1].DisplayType = LRTypes.TDisplayType.dtLINE;
			availableDisplay[1].DisplayValuesSet = LRTypes.TDisplayValuesSet.dvsVFLAG_CONTINUOUS;
			availableDisplay[2].DisplayType = LRTypes.TDisplayType.dtPOINT;
			availableDisplay[2].DisplayValuesSet = LRTypes.TDisplayValuesSet.dvsVFLAG_CONTINUOUS;
			availableDisplay[8].DisplayType = LRTypes.TDisplayType.dtHORIZONTAL_BAR;
			availableDisplay[8].DisplayValuesSet = LRTypes.TDisplayValuesSet.dvsVFLAG_CONTINUOUS;
			
			return availableDisplay;
		}
		
		/// <summary>
		/// The form's display type is the main view's; if it has no series info, line is returned.
		/// </summary>
		protected internal override LRTypes.TDisplayType GetCurrentDisplayType()
		{
			LRTypes.TDisplayType result = LRTypes.TDisplayType.dtNONE;
			if (m_SeriesInfoArray[0] != null)
			{
				result = m_SeriesInfoArray[0].DisplayType;
			}
			else
			{
				result = LRTypes.TDisplayType.dtLINE;
			}
			return result;
		}
		
		/// <summary>
		/// Same rule as GetCurrentDisplayType for any view index; Index must be within
		/// m_SeriesInfoArray.
		/// </summary>
		protected internal LRTypes.TDisplayType GetDisplayTypeForSmallChart(int Index)
		{
			LRTypes.TDisplayType result = LRTypes.TDisplayType.dtNONE;
			if (m_SeriesInfoArray[Index] != null)
			{
				result = m_SeriesInfoArray[Index].DisplayType;
			}
			else
			{
				result = LRTypes.TDisplayType.dtLINE;
			}
			return result;
		}
		
		/// <summary>
		/// Shows secondary chart ChartNum (valid range 1 .. m_TCharts.Length - 1; other values only
		/// clear the panel caption): it hides the old chart, reparents the new one into
		/// PanelSecView, and decides whether it may be shown.
		/// </summary>
		protected internal void ChangeSecChart(int ChartNum)
		{
			string dimName = null;
			PanelSecView.Caption = "";
			if (ChartNum >= 1 && ChartNum < (m_TCharts != null?m_TCharts.Length:0))
			{
				this.HideSecChartHint();
				
				if (m_SecChart != null)
				{
					m_SecChart.Visible = false;
					// The old chart's mouse handler is removed so that only the visible chart
					// drives the hint.
					m_SecChart.OnMouseMove = null;
				}
				
				LraChartData.TLra_DynamicData dynData = 
					((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
				LraChartData.TLra_SingleChartData lraData =
					((LraChartData.TLra_SingleChartData) dynData.DataObjects[ChartNum]);
				
				// Stored both in the data object, for methods such as SetBarInfo and the legend,
				// and in the form, for the next GetData.
				SetSecChartNum(ChartNum);
				m_SelectedChartNum = ChartNum;
				
				m_SecChart = m_TCharts[ChartNum];
				m_SecChart.Parent = PanelSecView;
				m_SecChart.Align = TAlign.alClient;
				m_SecChart.OnMouseMove = SecChartMouseMove;
				
				// default value for enabling secondary chart view
				bool enableSecView = !lraData.NoData;
				bool bFilterError = false;
				
				// if secondary View chart is not "No Data" so we should check if it' valid for FD
				if (enableSecView)
				{
					// Get the filter setting for the secondary view.
					int dimIndex = dynData.ChartsFilterDependency.IndexOfName(
						Borland.Vcl.Units.SysUtils.IntToStr(ChartNum));
					// ChartsFilterDependency maps a chart number (the name) to a dimension (the
					// value). When that dimension is relevant, the view is shown only if the
					// current filter leaves exactly one value of it; zero values or several
					// disable the view and show the SAP_SECONDARY_VIEW_MUST_HAVE_DIM_FILTER
					// message.
					if (dimIndex != - 1)
					{
						dimName = dynData.ChartsFilterDependency.get_Values(
							dynData.ChartsFilterDependency.get_Names(dimIndex));
						
						if (dimName != "" && lraData.isDimensionRelevent(dimName))
						{
							TStringList valueList = new TStringList();
							lraData.GetAllDiscDimValsFromCurFilter(dimName, ref valueList);
							
							if (valueList.Count != 1)
							{
								enableSecView = false;
								bFilterError = true;
							}
							
							valueList.Free();
						}
					}
				}
				
				m_SecChart.Visible = enableSecView;
				if (!enableSecView)
				{
					if (lraData.NoData)
					{
						PanelSecView.Caption = LraConstants.Units.LraConstants.NO_DATA;
					}
					else if (bFilterError)
					{
						PanelSecView.Caption = Borland.Vcl.Units.SysUtils.Format(LraConstants.Units.LraConstants.SAP_SECONDARY_VIEW_MUST_HAVE_DIM_FILTER, new object[]{dimName});
					}
				}
				
				// The add-as-tab and legend buttons act on the shown secondary view, so they
				// follow its visibility.
				btnAddSecViewAsTab.Visible = enableSecView;
				btnOpenLegend.Visible = enableSecView;
			}
		}
		
		/// <summary>
		/// Out-of-range numbers are ignored, leaving SecChartNum unchanged.
		/// </summary>
		protected internal void SetSecChartNum(int num)
		{
			LraChartData.TLra_DynamicData dynData = 
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			if (num > - 1 && num < (dynData.DataObjects != null?dynData.DataObjects.Length:0))
			{
				dynData.SecChartNum = num;
			}
		}
		
		/// <summary>
		/// Sets series scales for each data object and its series info at the same index, stopping
		/// at the shorter of the two arrays.
		/// </summary>
		protected internal void HandleScaleAndStandardize()
		{
			LraChartData.TLra_ChartData cData = null;
			LraSeries.TLra_SeriesInfo SeriesInfo = null;
			LraSeries.TLra_Series lraSeries = null;
			bool canStand = false;
			bool canScale = false;
			bool doAutoScale = false;
			LraChartData.TLra_ChartData[] dataObjects = 
				((LraChartData.TLra_MultiChartData) GetDocument().GetChartDataObject()).DataObjects;
			int numOfCharts = dataObjects != null?dataObjects.Length:0;
			for (int cnt = 0; cnt <= numOfCharts - 1; cnt++)
			{
				cData = ((LraChartData.TLra_MultiChartData) GetDocument().GetChartDataObject()).DataObjects[cnt];
				if (cnt >= (this.m_SeriesInfoArray != null?this.m_SeriesInfoArray.Length:0))
				{
					break;
				}
				
				SeriesInfo = this.m_SeriesInfoArray[cnt];
				if (SeriesInfo != null)
				{
					canScale = cData.DoScaling;
					canStand = cData.StandardizedBool;
					// A stored OldVersionScaleArray whose length matches the series count is
					// applied one to one; otherwise standardizing comes first, then scaling
					// (automatic unless the series' UI info holds a fixed scale), and otherwise
					// any saved scale.
					if (((cData.OldVersionScaleArray != null?cData.OldVersionScaleArray.Length:0) == SeriesInfo.GetSeriesCount()))
					{
						{
							for (int innerCnt = 0; innerCnt <= SeriesInfo.GetSeriesCount() - 1; innerCnt++)
							{
								SeriesInfo.GetSeries(innerCnt).SeriesScale = 
									cData.OldVersionScaleArray[innerCnt];
							}
						}
					}
					else
					{
						{
							for (int innerCnt = 0; innerCnt <= SeriesInfo.GetSeriesCount() - 1; innerCnt++)
							{
								lraSeries = SeriesInfo.GetSeries(innerCnt);
								if (canStand)
								{
									SeriesInfo.StandardizeOneSeries(innerCnt);
								}
								else if (canScale)
								{
									switch (SeriesInfo.DisplayType)
									{
										// Bar and pie series never scale automatically; they use
										// the saved scale when there is one.
										case LRTypes.TDisplayType.dtBAR :
										case LRTypes.TDisplayType.dtPIE :
											doAutoScale = false;
											break;
										default :
											if (lraSeries.PUIInfo == null)
											{
												doAutoScale = true;
											}
											else
											{
												UIInfoMsr.TScaleStat scaleStat = lraSeries.PUIInfo.ScaleStat;
												doAutoScale = (scaleStat == UIInfoMsr.TScaleStat.SCALE_UNDEFINED) 
													|| (scaleStat == UIInfoMsr.TScaleStat.SCALE_AUTO);
											}
											break;
									}
									if (doAutoScale)
									{
										SeriesInfo.AutoScaleOneSeries(innerCnt);
									}
									else if (lraSeries.PUIInfo != null)
									{
										SeriesInfo.SetScaleForSeries(innerCnt, 
											lraSeries.PUIInfo.Scale);
									}
								}
								else if (lraSeries.PUIInfo != null)
								{
									SeriesInfo.SetScaleForSeries(innerCnt, 
										lraSeries.PUIInfo.Scale);
								}
							}
						}
					}
					// The stored scales are cleared once this series info has been processed, so
					// they are applied at most once.
					cData.OldVersionScaleArray = null;
				}
				
			}
		}
		
		/// <summary>
		/// Copies each data object's base display type into the display options, taking the overall
		/// type from the main view (entry 0).
		/// </summary>
		protected internal void UpdateDisplayTypes()
		{
			LraChartData.TLra_DynamicData pData = (LraChartData.TLra_DynamicData)
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			LraChartData.TLra_SingleChartData lraData  = null;
			LRTypes.TDisplayOptions dispOptions = GetDisplayOptions();
			{
				for (int innerindx = 0; innerindx <= GetDocument().GetChartDataObject().GetNumOfDataObjects() - 1; innerindx++)
				{
					lraData = (LraChartData.TLra_SingleChartData) pData.DataObjects[innerindx];
					dispOptions.DisplayTypesArray[innerindx] = 
						lraData.BaseDisplayOptions.DisplayType;
				}
			}
			dispOptions.DisplayType = dispOptions.DisplayTypesArray[0];
			SetDisplayOptions(dispOptions);
		}
		
		/// <summary>
		/// Applies task pane changes to the dynamic data and refreshes it. Every data object's
		/// filter, group-by and active titles are snapshotted first; if the refresh fails, the
		/// original template and the snapshots are restored and the data refreshed again.
		/// </summary>
		protected internal void ApplyChanges(string sTemplateName=null, TStringList DiscFilters = null, double nFromTime=-1, 
			double nToTime=-1, bool bAutoTimeRangeGranularity=true, string sSeriesNameFilter=null, TStringList AddGroupBys = null, 
			TStringList CancelGroupBys = null)
		{
			// The defaults are the resource string EMPTY_STR, which is not a constant.
			if (sTemplateName == null) sTemplateName = LraConstants.Units.LraConstants.EMPTY_STR;
			if (sSeriesNameFilter == null) sSeriesNameFilter = LraConstants.Units.LraConstants.EMPTY_STR;
			string origTemplateName = null;
			filterdata.TLra_FilterData[] origFilters = null;
			groupbydata.TLra_GroupByData[] origGroupBys = null;
			TStringList[] origActiveCorrTitles = null;
			LRTypes.TGroupedStateRec origGroupedStateRec = default(LRTypes.TGroupedStateRec);
			
			LraChartData.TLra_DynamicData dynData = 
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());

			// We need this for restoring the previous marked series.
			int activeIndx = 0;
			
			((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
				GetCurSettings(ref origTemplateName, ref origGroupedStateRec);
			
			origFilters = new filterdata.TLra_FilterData[
				dynData.DataObjects != null?dynData.DataObjects.Length:0];
			origGroupBys = new groupbydata.TLra_GroupByData[
				dynData.DataObjects != null?dynData.DataObjects.Length:0];
			origActiveCorrTitles = new TStringList[
				dynData.DataObjects != null?dynData.DataObjects.Length:0];
			
			{
				// Filter and group-by getters read the data object at the current index, so the
				// index is stepped through each object to snapshot it and then returned to 0.
				for (int i = 0; i <= (dynData.DataObjects != null?dynData.DataObjects.Length:0) - 1; i++)
				{
					dynData.SetCurrentIndex(i);
					origFilters[i] = new filterdata.TLra_FilterData(((LraChartData.TLra_MultiChartData) dynData).GetDataObject().GetFilterObject());
					origGroupBys[i] = new groupbydata.TLra_GroupByData(this.Chart.GetChartDataObject().GetGroupByObject());
					origActiveCorrTitles[i] = new TStringList();
					((LraChartData.TLra_MultiChartData) dynData).GetActiveTitles(origActiveCorrTitles[i]);
				}
			}
			
			dynData.SetCurrentIndex(0);
			
			LRTypes.TAxisType by;
			// A template change switches the main data object and counts as a time-period action;
			// if the switch fails, the method returns before any refresh. Otherwise the action is
			// filters-only.
			if (sTemplateName != LraConstants.Units.LraConstants.EMPTY_STR)
			{
				if (!SwitchDataObj(0, sTemplateName, true))
				{
					return ;
				}
				by = LRTypes.TAxisType.atTIME_PERIOD;
			}
			else
			{
				by = LRTypes.TAxisType.atFILTERS_ONLY;
			}
			
			if ((DiscFilters != null?DiscFilters.Count:0) > 0)
			{
				dynData.SetDiscFilters(DiscFilters);
			}
			
			// The time filter is applied only when both ends are given (not -1) and from < to; for
			// example, (-1, -1) leaves the time range alone.
			if (nFromTime != - 1 && nToTime != - 1 && nFromTime < nToTime)
			{
				dynData.SetTimeFilterAutoGran(nFromTime, nToTime, bAutoTimeRangeGranularity);
			}
			
			LRTypes.TGroupedStateRec newGroupedStateRec = default(LRTypes.TGroupedStateRec);
			// Adding group-bys takes precedence over cancelling; the grouped state keeps the first
			// added dimension and the series filter string.
			if ((AddGroupBys != null?AddGroupBys.Count:0) > 0)
			{
				dynData.AddGroupBys(AddGroupBys);
				newGroupedStateRec.bIsGroupedState = true;
				newGroupedStateRec.sGroupedByFilterStr = sSeriesNameFilter;
				newGroupedStateRec.sGroupedByDimName = AddGroupBys.get_Strings(0);
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
					SetGroupedStateRec(newGroupedStateRec);
			}
			else if ((CancelGroupBys != null?CancelGroupBys.Count:0) > 0)
			{
				dynData.RemoveGroupBys(CancelGroupBys);
				newGroupedStateRec.bIsGroupedState = false;
				newGroupedStateRec.sGroupedByFilterStr = "";
				newGroupedStateRec.sGroupedByDimName = "";
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
					SetGroupedStateRec(newGroupedStateRec);
			}
			
			// Deactivation of other series is done on the main view, then the previous current
			// index is restored.
			if (sSeriesNameFilter != LraConstants.Units.LraConstants.EMPTY_STR)
			{
				activeIndx = dynData.GetCurrentIndex();
				dynData.SetCurrentIndex(0); // We need the index to be on the main view.
				((LraChartData.TLra_MultiChartData) dynData).DeactivateAllBut(sSeriesNameFilter);
				dynData.SetCurrentIndex(activeIndx);
			}
			
			if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
			{
				((TWinControl)(MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm)).Repaint();
			}
			
			LRTypes.TReturnCodes rCode = LRTypes.TReturnCodes.SUCCESS;
			// Prepare/Restore and Show/CloseWaitDialog are paired around the refresh; on failure
			// the error path restores settings and closes the dialog once before opening a new
			// prepare/wait pair for the second refresh, which the finally block closes.
			PrepareForThreadExec();
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog((string) LraConstants.Units.LraConstants.PWAIT, 
				LraConstants.Units.LraConstants.EMPTY_STR, LraConstants.Units.LraConstants.EMPTY_STR);
			BeforeAction((int) by);
			try
			{
				rCode = (LRTypes.TReturnCodes)dynData.Refresh();
				if (rCode != LRTypes.TReturnCodes.SUCCESS)
				{
					RestoreSettingsAfterThreadExec();
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
					Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DATA, LraConstants.Units.LraConstants.EMPTY_STR, 64);
					dynData.SwitchDataObj(0, origTemplateName, false);
					{
						for (int i = 0; i <= (dynData.DataObjects != null?dynData.DataObjects.Length:0) - 1; i++)
						{
							dynData.SetCurrentIndex(i);
							((LraChartData.TLra_MultiChartData) dynData).GetDataObject().GetFilterObject().Assign(origFilters[i]);
							((LraChartData.TLra_MultiChartData) dynData).GetDataObject().GetGroupByObject().Assign(origGroupBys[i]);
							((LraChartData.TLra_MultiChartData) dynData).SetActiveTitles(origActiveCorrTitles[i]);
						}
					}
					
					// Restore the previous GroupBy and SeriesFilter.
					((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
						SetGroupedStateRec(origGroupedStateRec);
					
					PrepareForThreadExec();
					UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(
						(string) LraConstants.Units.LraConstants.PWAIT, 
						LraConstants.Units.LraConstants.EMPTY_STR, LraConstants.Units.LraConstants.EMPTY_STR);
					rCode = (LRTypes.TReturnCodes)dynData.Refresh();
				}
			}
			finally
			{
				{
					for (int i = 0; i <= (origFilters != null?origFilters.Length:0) - 1; i++)
					{
						origFilters[i].Free();
					}
				}
				origFilters = null;
				
				{
					for (int i = 0; i <= (origGroupBys != null?origGroupBys.Length:0) - 1; i++)
					{
						origGroupBys[i].Free();
					}
				}
				origGroupBys = null;
				
				{
					for (int i = 0; i <= (origActiveCorrTitles != null?origActiveCorrTitles.Length:0) - 1; i++)
					{
						origActiveCorrTitles[i].Free();
					}
				}
				origActiveCorrTitles = null;
				
				// Whatever the outcome, the snapshots are freed and the form is rebuilt with
				// GetData or switched to the no-data display before drawings, cursor and settings
				// are reset.
				if (rCode == LRTypes.TReturnCodes.SUCCESS)
				{
					GetData();
				}
				else
				{
					DisplayNoDataGraph();
				}
				RemoveAllDrawings();
				RemoveCursor();
				RestoreSettingsAfterThreadExec();
				AfterAction((int) by);
				m_TaskPaneForm.DoUpdateFromDataSupplier();
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
			}
		}
		
		/// <summary>
		/// Rebuilds the whole form from the dynamic data: series infos, UI infos, colors and
		/// scales, one chart per data object, titles, radio buttons, the selected secondary chart
		/// and the task pane.
		/// </summary>
		protected internal override void GetData()
		{
			LraChartData.TLra_DynamicData dynData = 
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			m_MainViewData = (LraChartData.TLra_SingleChartData) dynData.DataObjects[0];
			dynData.NoData = false;
			m_ChartFromFile = false;
			InitForm();
			this.InitChart();
			dynData.DataChanged = true;
			dynData.GetSeriesInfoArray(this.DisplayOptions);
			// An empty main view is raised as a no-data exception, as in the single chart form.
			if (m_SeriesInfoArray == null || m_SeriesInfoArray[0] == null || m_SeriesInfoArray[0].GetSeriesCount() == 0)
			{
				throw new LraChartData.ELra_NoDataException("No Data to display");
			}
			m_TimeBasedXAxis = m_SeriesInfoArray[0].HasTimeBasedXAxis;
			m_UIInfos.FilterCount = m_SeriesInfoArray.Length;
			// Each UI info gets rules that share the form's color table, if it has none yet.
			for (int i = 0; i <= m_UIInfos.FilterCount - 1; i++)
			{
				if (m_UIInfos[i].UIInfosRules == null)
				{
					LraChartForm.TChartFormUIRules uiRules = new LraChartForm.TChartFormUIRules();
					m_UIInfos[i].UIInfosRules = uiRules;
					uiRules.ColorTable = m_ColorTable;
				}
			}
			m_ColorTable.Init();
			ApplyAllUIInfo();
			
			// One chart per data object: slot 0 is MainChart, the others are the secondary views.
			m_TCharts = new TChart[dynData.GetNumOfDataObjects()];
			m_TCharts[0] = MainChart;
			// Charts without a series info stay empty. SecChartNum is left at the last chart
			// filled, and ChangeSecChart below sets it to the chart actually shown.
			for (int j = 0; j <= m_TCharts.Length - 1; j++)
			{
				if (j > 0)
				{
					m_TCharts[j] = new TChart(this);
					m_TCharts[j].Visible = false;
					m_TCharts[j].OnAfterDraw = m_SecChartAfterDraw;
				}
				if (j < m_SeriesInfoArray.Length && m_SeriesInfoArray[j] != null)
				{
					// SetBarInfo reads the data object at SecChartNum.
					SetSecChartNum(j);
					AddSeriesToChart(j, m_SeriesInfoArray[j], TeEngine.THorizAxis.aBottomAxis, 
						TeEngine.TVertAxis.aLeftAxis, m_TCharts[j]);
				}
			}
			UpdateMainChartTitles();
			CustomizeMainChart();
			for (int j = 1; j <= m_TCharts.Length - 1; j++)
			{
				CustomizeSecChart(j);
			}
			CreateRadioBtns();
			if (m_SelectedChartNum < 1 || m_SelectedChartNum >= m_TCharts.Length)
			{
				m_SelectedChartNum = 1;
			}
			// Radio button index is chart number minus 1, because there is no button for the main
			// chart.
			if (m_SelectedChartNum - 1 < (m_Radios != null?m_Radios.Length:0))
			{
				m_Radios[m_SelectedChartNum - 1].Checked = true;
			}
			ChangeSecChart(m_SelectedChartNum);
			
			if (!m_bTaskPaneInitialized)
			{
				string taskPaneFile = dynData.TaskPaneIniFileName;
				// A task pane file name from the data object is resolved against the data
				// directory; an empty name is passed on as empty.
				if (taskPaneFile != "")
				{
					taskPaneFile = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + taskPaneFile;
				}
				m_TaskPaneForm.Init(this, taskPaneFile);
				m_bTaskPaneInitialized = true;
			}
			m_TaskPaneForm.DoUpdateFromDataSupplier();
		}
		
		/// <summary>
		/// While no mouse button is down, moving over a series other than a pie series starts the
		/// show-hint timer with that series' title placed at the pointer; moving off any series
		/// starts the hide timer if the hint is visible.
		/// </summary>
		protected internal void SecChartMouseMove(object Sender, TShiftState Shift, int X, int Y)
		{
			if (m_MouseDown == false)
			{
				TPoint posAt = m_SecChart.GetCursorPos();
				TeEngine.TChartClickedPart chartPart = new TeEngine.TChartClickedPart();
				m_SecChart.CalcClickedPart(posAt, ref chartPart);
				int sInd = - 1;
				if (chartPart.Part == TeEngine.TChartClickedPartStyle.cpSeries)
				{
					tmrSecChartHideHint.Enabled = false;
					if (chartPart.PointIndex > - 1 && !(chartPart.ASeries is Series.TPieSeries))
					{
						sInd = LraSeries.Units.LraSeries.GetChartSeriesIndexFromChartSeries(chartPart.ASeries);
					}
				}
				
				if (sInd >= 0)
				{
					// Only a change of hovered series repositions the label and restarts the show
					// timer, so small moves over the same series do not flicker.
					if (m_PrevSecChartHintSeriesIndex != sInd)
					{
						lblSecChartHint.Parent = m_SecChart;
						lblSecChartHint.Hide();
						lblSecChartHint.Caption = chartPart.ASeries.Title;
						PlaceLabel(m_SecChart, lblSecChartHint, X, Y);
						m_PrevSecChartHintSeriesIndex = sInd;
						tmrSecChartShowHint.Enabled = true;
					}
				}
				else
				{
					if (lblSecChartHint.Visible && tmrSecChartHideHint.Enabled == false)
					{
						tmrSecChartHideHint.Enabled = true;
					}
					m_PrevSecChartHintSeriesIndex = - 1;
				}
			}
		}
		
		protected internal override void AfterUndoOrRedo()
		{
			base.AfterUndoOrRedo();
			// Undo and redo change the data, so the task pane is refreshed from this form
			// afterwards.
			m_TaskPaneForm.DoUpdateFromDataSupplier();
		}
		#endregion
		
		/// <summary>
		/// Disposed_ makes a second call do nothing; the secondary charts, radio buttons and task
		/// pane are freed before the base class is destroyed.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				FreeAllComps();
				m_TaskPaneForm.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		#region PUBLIC
		
		/// <summary>
		/// Frees the dynamic controls and resets the layout and buttons to their state before data
		/// is loaded; GetData calls this before building new charts.
		/// </summary>
		public void InitForm()
		{
			FreeAllComps();
			
			m_SecChart = null;
			m_SelectedSeriesName = "";
			m_PanelsUpRatio = 0.618;
			PanelDown.Height = (int) System.Math.Round(PanelContent.Height * (1 - m_PanelsUpRatio));
			PanelDown.Visible = true;
			SplitterUpDown.Visible = true;
			btnAddMainViewAsTab.Visible = true;
			btnAddSecViewAsTab.Visible = false;
			btnOpenLegend.Visible = false;
			
			this.Repaint();
		}
		
		/// <summary>
		/// Returns null for any index the array access rejects, including when m_TCharts is null.
		/// </summary>
		public TChart GetTChart(int Index)
		{
			TChart result = null;
			
			try
			{
				result = m_TCharts[Index];
			}
			catch (System.Exception)
			{
			}
			return result;
		}
		// GetTChart
		
		public override JPEGWorkarounds.TTypedImage GetChartJPEG(int nWidth, int nHeight)
		{
			TeEngine.TChartSeries tempSeries = null;
			TChart tempChart = new TChart(this);
			
			// Assigning Default
			tempChart.Assign(MainChart);
			tempChart.Legend.Visible = false;
			// Series
			{
				for (int i = 0; i <= MainChart.SeriesCount() - 1; i++)
				{
					tempSeries = (TeEngine.TChartSeries) new Series.TLineSeries(tempChart);
					tempSeries.Assign(MainChart.SeriesList[i]);
					(tempSeries as Series.TCustomSeries).Pointer.Visible = true;
					// Bar and pie series have no pointer: their copies keep the line's own.
					if (MainChart.get_Series(i) is Series.TCustomSeries)
					{
						(tempSeries as Series.TCustomSeries).Pointer.Style = ((Series.TCustomSeries) MainChart.get_Series(i)).Pointer.Style;
						(tempSeries as Series.TCustomSeries).Pointer.HorizSize = ((Series.TCustomSeries) MainChart.get_Series(i)).Pointer.HorizSize;
						(tempSeries as Series.TCustomSeries).Pointer.VertSize = ((Series.TCustomSeries) MainChart.get_Series(i)).Pointer.VertSize;
					}
					tempSeries.ParentChart = tempChart;
				}
			}
			
			tempChart.Repaint();
			JPEGWorkarounds.TTypedImage jpegFile;
			try
			{
				int buiHeight = 0;
				int buiWidth = 0;
				if (nWidth == - 1 || nHeight == - 1)
				{
					buiHeight = MainChart.Height;
					buiWidth = MainChart.Width;
				}
				else
				{
					buiHeight = nHeight;
					buiWidth = nWidth;
				}
				
				jpegFile = CreateJPEGFromTChart(tempChart, buiWidth, buiHeight);
			}
			finally
			{
				// The temporary chart and its series are freed even if image creation throws.
				tempChart.FreeAllSeries(null);
				tempChart.Free();
			}
			return jpegFile;
		}
		
		/// <summary>
		/// Creates one chart series for each series in SeriesInfo on sChart, sets the axis titles
		/// and the X increment for continuous axes, and registers each series in
		/// m_PIndexToMsrAndSeries so that a chart series maps back to view ChartInd and series
		/// index.
		/// </summary>
		public void AddSeriesToChart(int ChartInd, LraSeries.TLra_SeriesInfo SeriesInfo, 
			TeEngine.THorizAxis ChartXAxis, TeEngine.TVertAxis ChartYAxis, TChart sChart)
		{
			LraSeries.TIndexToMsrAndSeries mapEntry = null;
			TeEngine.TChartSeries cSeries = null;
			LraSeries.TLra_Series lraSeries = null;
			int k = 0;
			LRTypes.TDisplayType chartType = LRTypes.TDisplayType.dtNONE;
			TeEngine.TChartAxis HorizAxis = null;
			TeEngine.TChartAxis VertAxis = null;
			groupbydata.TTimeScaleType tScaleType = groupbydata.TTimeScaleType.ttNone;
			float nVal = 0f;
			
			// This is used only with charts which have multipule abs-time series and no
			// date/time dimensions. In this case, and only in this case, m_TimeBasedXAxis
			// will be true, and we need a way to know where to start and end the chart, when
			// there is no filters on date time dimensions!
			int nMinTime = 0;
			int nMaxTime = 0;
			LraChartData.TLra_ChartData ChartData = this.Chart.GetChartDataObject();
			int i = SeriesInfo.GetSeriesCount();
			dimension.TLra_Dimension nDim = null;
			
			if (i != 0)
			{
				if (ChartData.AbsoluteTime)
				{
					nMinTime = ChartData.GetResultObj().StartTime.AbsoluteTime;
					nMaxTime = ChartData.GetResultObj().EndTime.AbsoluteTime;
				}
				
				if (ChartYAxis == TeEngine.TVertAxis.aLeftAxis)
				{
					VertAxis = sChart.LeftAxis;
				}
				else
				{
					VertAxis = sChart.RightAxis;
				}
				if (ChartXAxis == TeEngine.THorizAxis.aBottomAxis)
				{
					HorizAxis = sChart.BottomAxis;
				}
				else
				{
					HorizAxis = sChart.TopAxis;
				}
				// Axis setup runs only when the axis has no title yet, so a chart that already
				// holds series keeps its first settings.
				if (HorizAxis.Title.Caption == "")
				{
					HorizAxis.LabelsFont.Charset = TFontCharset.DEFAULT_CHARSET;
					HorizAxis.Title.Caption = SeriesInfo.GetAxisTitle(LRTypes.TAxes.XAXIS);
					if (SeriesInfo.HasContinuousAxis == true)
					{
						ChartData.GetGranularity(ref k, ref tScaleType);
						if (m_TimeBasedXAxis == true)
						{
							// The time increment is turned into seconds before conversion: for
							// example, 5 minutes gives 60 * 5 = 300, and 500 ms gives 0.5.
							switch (tScaleType)
							{
								case groupbydata.TTimeScaleType.ttMilliSec :
									HorizAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(k / 1000d, 0, false);
									break;
								case groupbydata.TTimeScaleType.MinuteTime :
									HorizAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(60 * k, 0, false);
									break;
								case groupbydata.TTimeScaleType.HourTime :
									HorizAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(3600 * k, 0, false);
									break;
								default :
									HorizAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(k, 0, false);
									break;
							}
							nDim = null;
							if (ChartData is LraChartData.TLra_SingleChartData)
							{
								nDim = ChartData.GetFilterObject().GetDimensionObj(
									ChartData.GetGranularityDimension(0));
							}
							
							this.m_AutomaticMinAndMax = true;
							HorizAxis.Automatic = true;
							HorizAxis.AutomaticMinimum = true;
							// With a single-chart data object and no filter dimension for the
							// granularity, the X range starts at the result's start time; the end
							// is set only when the start time is positive.
							if (nDim == null && ChartData is LraChartData.TLra_SingleChartData)
							{
								HorizAxis.AutomaticMinimum = false;
								if (nMinTime > 0)
								{
									HorizAxis.Maximum = LraTime.Units.LraTime.GetTimeStructure(0, 
										nMaxTime, false);
								}
								HorizAxis.Minimum = LraTime.Units.LraTime.GetTimeStructure(
									0, nMinTime, false);
							}
							else
							{
								this.m_AutomaticMinAndMax = true;
								HorizAxis.Automatic = true;
								HorizAxis.AutomaticMinimum = true;
							}
						}
						else if (!(ChartData is LraChartData.TLra_CorrelateData))
						{
							ChartData.GetGranularity(ref nVal);
							HorizAxis.Increment = nVal;
						}
					}
				}
				HorizAxis.LabelsFont.Charset = TFontCharset.DEFAULT_CHARSET;
				if (VertAxis.Title.Caption == "")
				{
					VertAxis.Title.Caption = SeriesInfo.GetAxisTitle(LRTypes.TAxes.YAXIS);
				}
				
				chartType = SeriesInfo.DisplayType;
				{
					for (int innerj = 0; innerj <= i - 1; innerj++)
					{
						lraSeries = SeriesInfo.GetSeries(innerj);
						lraSeries.VertAxis = ChartYAxis;
						cSeries = SeriesInfo.CreateChartSeries(lraSeries.DisplayType);
						mapEntry = new LraSeries.TIndexToMsrAndSeries();
						mapEntry.IndexInList = m_PIndexToMsrAndSeries.Add(mapEntry);
						mapEntry.IndexToMsr = new LraSeries.TIndexToMsr();
						mapEntry.IndexToMsr.SeriesInfoIndex = ChartInd;
						mapEntry.IndexToMsr.SeriesIndex = innerj;
						mapEntry.IndexToMsr.ValueIndex = - 1;
						// ChartSeriesIndex is the position this series takes on sChart, read
						// before AddSeries.
						mapEntry.ChartSeriesIndex = sChart.SeriesCount();
						cSeries.Tag = mapEntry;
						
						lraSeries.AssignToChartSeries(SeriesInfo, cSeries);
						cSeries.HorizAxis = ChartXAxis;
						sChart.AddSeries(cSeries);

						switch (chartType)
						{
							case LRTypes.TDisplayType.dtLINE :
								SetLineInfo(sChart.get_Series(sChart.SeriesCount() - 1) as Series.TLineSeries);
								sChart.BottomAxis.LabelsAngle = 0;
								break;
							case LRTypes.TDisplayType.dtBAR :
								SetBarInfo(sChart.get_Series(sChart.SeriesCount() - 1) as Series.TBarSeries);
								// Bars with fewer than 4 points keep horizontal labels and a wider
								// bottom margin; from 4 points on, labels turn to 90 degrees.
								if (sChart.get_Series(innerj).Count() < 4)
								{
									sChart.BottomAxis.LabelsAngle = 0;
									sChart.MarginBottom = 4;
								}
								else
								{
									sChart.BottomAxis.LabelsAngle = 90;
									sChart.MarginBottom = 1;
								}
								break;
							case LRTypes.TDisplayType.dtPIE :
								if (sChart.SeriesCount() != 1)
								{
									Borland.Delphi.Units.System._Assert(LraConstants.Units.LraConstants.ATTEMPTING_DRAW, "E:\\LT\\LT-LR\\trunk\\8859\\app\\Analysis\\app\\Common\\ClientUI\\src\\LraDynamicForm.pas", 1015);
								}
								SetPieInfo(sChart.get_Series(sChart.SeriesCount() - 1) as Series.TPieSeries);
								break;
							case LRTypes.TDisplayType.dtAREA :
								SetAreaInfo(sChart.get_Series(sChart.SeriesCount() - 1) as Series.TAreaSeries);
								// Stacked areas are drawn from a fixed vertical minimum of 0 with
								// an automatic maximum.
								TeEngine.TChartAxis ca = cSeries.GetVertAxis;
								ca.Automatic = false;
								ca.Minimum = 0;
								ca.AutomaticMaximum = true;
								break;
						}
					}
				}
				if (m_TimeBasedXAxis == true)
				{
					sChart.BottomAxis.DateTimeFormat = ChartData.GetTimeFormatString();
				}
			}
		}
		
		/// <summary>
		/// Assignments the array rejects are ignored without any error.
		/// </summary>
		public void SetTChart(int Index, TChart inTChart)
		{
			try
			{
				m_TCharts[Index] = inTChart;
			}
			catch (System.Exception)
			{
			}
		}
		
		/// <summary>
		/// Reads the stacked flag from the data object at SecChartNum, so callers must set that
		/// number first, as GetData does.
		/// </summary>
		protected internal override void SetBarInfo(Series.TBarSeries BarSeries)
		{
			BarSeries.BarStyle = Series.TBarStyle.bsRectangle;
			BarSeries.MultiBar = Series.TMultiBar.mbSide;
			
			BarSeries.Marks.Style = TeEngine.TSeriesMarksStyle.smsValue;
			if (this.Chart.GetChartDataObject().GetObjectByIndex(GetSecChartNum()).
				Stacked == true)
			{
				BarSeries.Marks.Visible = false;
				BarSeries.MultiBar = Series.TMultiBar.mbStacked;
			}
		}
		// SetBarInfo
		
		protected internal override void SetAreaInfo(Series.TAreaSeries AreaSeries)
		{
			AreaSeries.Pointer.Style = TeEngine.TSeriesPointerStyle.psCircle;
			// A pointer is shown only for a series with at most one point, which would not
			// otherwise be visible as an area.
			if (AreaSeries.Count() > 1)
			{
				AreaSeries.Pointer.Visible = false;
			}
			else
			{
				AreaSeries.Pointer.Visible = true;
			}
			AreaSeries.MultiArea = Series.TMultiArea.maStacked;
		}
		// SetAreaInfo
		
		protected internal override void SetLineInfo(Series.TLineSeries LineSeries)
		{
			LineSeries.LinePen.Color = LineSeries.SeriesColor;
			LraChartForm.TLra_ChartForm.InitializeSeriesPointer(LineSeries.Pointer);
			LineSeries.Pointer.Visible = true;
		}
		
		/// <summary>
		/// Runs only after PrepareForThreadExec and clears the flag, so a second call does nothing;
		/// the merge button stays disabled in this form.
		/// </summary>
		protected internal override void RestoreSettingsAfterThreadExec()
		{
			if (m_PreparedCalled)
			{
				base.RestoreSettingsAfterThreadExec();
				this.UpdateMenus();
				if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
				{
					MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(5);
				}
				m_PreparedCalled = false;
                this.btnMerge.Enabled = false;
            }
		}
		
		/// <summary>
		/// With data, zoom undo and zoom out are enabled, while overlay, filter/group-by,
		/// clear-filter and graph options stay disabled; standardize and find-correlation follow
		/// the data object's checks.
		/// </summary>
		public override void UpdateMenus()
		{
			if (this.Chart.GetChartDataObject().NoData)
			{
				DisablePopUpMenus();
			}
			else
			{
				mnuUndoZoom.Enabled = true;
				mnuZoomOut.Enabled = true;
				actionOverlay.Enabled = false;
                ActionConfigureMeasurements.Enabled = true;
                ActionLegendColumns.Enabled = true;
				ActionFilterGroupBy.Enabled = false;
				ActionClearFilter.Enabled = false;
				ActionGraphOptions.Enabled = false;
				ActionStandardize.Checked = GetDocument().GetChartDataObject().StandardizedBool;
                bool bStandardizeEnabled = this.Chart.GetChartDataObject().CheckIfToEnableStandardize();
				m_ActionStandardizeEn = bStandardizeEnabled;
				ActionStandardize.Enabled = m_ActionStandardizeEn;
				bool bFindCorrelationEnabled = this.Chart.GetChartDataObject().CheckIfToEnableFindCorr();
				m_ActionFindCorrEn = bFindCorrelationEnabled;
				ActionFindCorr.Enabled = m_ActionFindCorrEn;
			}
		}
		
		public override void DisablePopUpMenus()
		{
			base.DisablePopUpMenus();
		}
		
		/// <summary>
		/// Also hides the lower panel, the splitter and the three view buttons, since there is no
		/// data to show in them.
		/// </summary>
		public override void DisplayNoDataGraph()
		{
			base.DisplayNoDataGraph();
			
			PanelDown.Visible = false;
			SplitterUpDown.Visible = false;
			btnAddMainViewAsTab.Visible = false;
			btnAddSecViewAsTab.Visible = false;
			btnOpenLegend.Visible = false;
		}
		
		public override void OnSelectSeries(string sSeriesName)
		{
			if (sSeriesName != m_SelectedSeriesName)
			{
				m_SelectedSeriesName = sSeriesName;
				m_TaskPaneForm.SetSelectedSeries(sSeriesName);
			}
		}
		
		/// <summary>
		/// Rejects an index outside the data objects. It clears all UI infos before the switch and
		/// reloads the display types afterwards, whether or not the switch succeeds.
		/// </summary>
		public bool SwitchDataObj(int nDataObjIndex, string sNewTemplateName, bool bCopyFiltersFromCurTemplate)
		{
			LraChartData.TLra_DynamicData pData = 
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			bool returnVal = false;
			if (nDataObjIndex < 0 || nDataObjIndex >= pData.GetNumOfDataObjects())
			{
				return returnVal;
			}
			
			
			if (m_UIInfos != null)
			{
				m_UIInfos.ClearAll();
			}
			
			returnVal = pData.SwitchDataObj(nDataObjIndex, sNewTemplateName, 
				bCopyFiltersFromCurTemplate);
			UpdateDisplayTypes();
			return returnVal;
		}
		
		public override void UpdateChartName(string NewName)
		{
		}
		
		#endregion
		
		#region CS_PROPERTY_IMPL
		
		/// <summary>
		/// Indexed access to the per-view charts; returns null for a bad index, through GetTChart.
		/// </summary>
		[Browsable(false), IndexerName("TCharts")]
		public TChart this[int Index]
		{
			get { return this.GetTChart(Index); }
		}

        [Browsable(false)]
        public LraSeries.TLra_SeriesInfo[] m_SeriesInfoArray
		{
			get { return GetTheSeriesInfoArray(); }
		}
		
		#endregion
		
		#region ------------ interface ITaskPaneDataSupplier -----------
		
		public void GetCurSettings(ref string sMainTemplateName, ref LRTypes.TGroupedStateRec GroupedStateRec)
		{
			((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
				GetCurSettings(ref sMainTemplateName, ref GroupedStateRec);
		}
		
		/// <summary>
		/// Lists the titles of the main chart's series, clearing SeriesVals first.
		/// </summary>
		public void GetAllGraphSeries(ref TStringList SeriesVals)
		{
			SeriesVals.Clear();
			for (int i = 0; i <= this.MainChart.SeriesCount() - 1; i++)
			{
				SeriesVals.Add(this.MainChart.get_Series(i).Title);
			}
		}
		
		public void GetTimeLimits(ref double nMinTime, ref double nMaxTime, 
			ref double nFromTime, ref double nToTime)
		{
			((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
				GetTimeLimits(out nMinTime, out nMaxTime, out nFromTime, out nToTime);
		}
		
		public void GetAllDimValsFromCurGraphFilter(string sDimName, ref TStringList DimVals)
		{
			((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).GetAllDiscDimValsFromMainGraphFilter(
				sDimName, ref DimVals);
		}
		
		public void GetAllDimVals(string sDimName, ref TStringList DimVals)
		{
			((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).GetAllDiscDimValsFromMainGraph(
				sDimName, ref DimVals);
		}
		
		public void GetAllDimValsByDimFilter(string sDimName, string sFilter, 
			ref TStringList DimVals)
		{
			((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
				GetAllDiscDimValsFromMainGraphByDimFilter(sDimName, sFilter, ref DimVals);
		}
		
		/// <summary>
		/// Switches the main view to another template; if a series name is given, that series'
		/// dimension values become the discrete filters. Time limits of -1 leave the time range
		/// unchanged.
		/// </summary>
		public void ApplyTemplateChange(string sTemplateName, string sSeriesName)
		{
			if (sTemplateName != LraConstants.Units.LraConstants.EMPTY_STR)
			{
				TStringList sList = new TStringList();
				try
				{
					if (sSeriesName != LraConstants.Units.LraConstants.EMPTY_STR)
					{
						LraSeries.TLra_Series lraSeries = GetLraSeriesBySeriesName(sSeriesName);
						if (lraSeries != null)
						{
							m_MainViewData.GetDimensionValueList(lraSeries, - 1, sList, true, false);
						}
					}
					ApplyChanges(sTemplateName, sList, -1, -1, false);
				}
				finally
				{
					sList.Free();
				}
			}
		}
		
		public void ApplyFilters(TStringList Filters, double nFromTime, double nToTime, 
			bool bAutoTimeRangeGranularity)
		{
			ApplyChanges(LraConstants.Units.LraConstants.EMPTY_STR, Filters, nFromTime, nToTime, bAutoTimeRangeGranularity);
		}
		
		/// <summary>
		/// Groups by sGroupByDimName within the named series: the series' dimension values become
		/// filters, any entry for the group-by dimension is replaced by the dimension name followed
		/// by EQUAL_SIGN, and the series name becomes the series filter.
		/// </summary>
		public void ApplySeriesFilterGroupBy(string sSeriesName, string sGroupByDimName)
		{
			if (sGroupByDimName != LraConstants.Units.LraConstants.EMPTY_STR)
			{
				TStringList sList = new TStringList();
				TStringList groupByList = new TStringList();
				int nIndex = 0;
				
				if (sSeriesName != LraConstants.Units.LraConstants.EMPTY_STR)
				{
					LraSeries.TLra_Series lraSeries = GetLraSeriesBySeriesName(sSeriesName);
					if (lraSeries != null)
					{
						m_MainViewData.GetDimensionValueList(lraSeries, - 1, sList, true, false);
					}
				}
				nIndex = sList.IndexOfName(sGroupByDimName);
				if (nIndex != - 1)
				{
					sList.Delete(nIndex);
				}
				sList.Add(sGroupByDimName + LraConstants.Units.LraConstants.EQUAL_SIGN);
				groupByList.Add(sGroupByDimName);
				ApplyChanges(LraConstants.Units.LraConstants.EMPTY_STR, sList, -1, -1, false, sSeriesName, groupByList);
				sList.Free();
				groupByList.Free();
			}
		}

		/// <summary>
		/// Cancels the recorded group-by only when the data is in a grouped state with a dimension
		/// name; nothing is done otherwise.
		/// </summary>
		public void UnGroupBy()
		{
			TStringList groupByList;
			LRTypes.TGroupedStateRec GroupedStateRec = ((LraChartData.TLra_DynamicData)
				this.Chart.GetChartDataObject()).GetGroupedStateRec();
			
			if (GroupedStateRec.bIsGroupedState 
				&& GroupedStateRec.sGroupedByDimName != LraConstants.Units.LraConstants.EMPTY_STR)
			{
				groupByList = new TStringList();
				groupByList.Add(GroupedStateRec.sGroupedByDimName);
				ApplyChanges(LraConstants.Units.LraConstants.EMPTY_STR, null, -1, -1, true, 
					LraConstants.Units.LraConstants.EMPTY_STR, null, groupByList);
				groupByList.Free();
			}
		}
		
		public bool CanUndo()
		{
			bool result = this.GetUndoEnable();
			return result;
		}
		
		public bool CanRedo()
		{
			bool result = this.GetRedoEnable();
			return result;
		}

		public void GoUndo()
		{
			UnDoLastAction();
		}
		
		public void GoRedo()
		{
			ReDoLastAction();
		}
		
		/// <summary>
		/// Switches every data object back to its starting template: the main view to HomeTemplate,
		/// and the others to their own template file. The first empty name or failed switch ends
		/// the method with no refresh.
		/// </summary>
		public void GoHome()
		{
			LraChartData.TLra_DynamicData pData = 
				((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject());
			
			string fileName = "";
			LraChartData.TLra_SingleChartData lraData = null;
			
			// this will switch the file name back to the original.
			int cnt = 0;
			for (cnt = 0; cnt <= (pData.DataObjects != null?pData.DataObjects.Length:0) - 1; cnt++)
			{
				lraData = ((LraChartData.TLra_SingleChartData) pData.DataObjects[cnt]);
				if (cnt == 0)
				{
					fileName = pData.HomeTemplate;
				}
				else
				{
					fileName = lraData.GetTemplateFileName;
				}
				
				if (fileName == "" || !SwitchDataObj(cnt, fileName, false))
				{
					return;
				}
			}
			
			if (Lra_Functions.Units.Lra_Functions.COMServerMode == false)
			{
				((TWinControl)(MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm)).Repaint();
			}
			
			LRTypes.TReturnCodes rCode = LRTypes.TReturnCodes.SUCCESS;
			PrepareForThreadExec();
			UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog((string) LraConstants.Units.LraConstants.PWAIT, 
				LraConstants.Units.LraConstants.EMPTY_STR, LraConstants.Units.LraConstants.EMPTY_STR);
			try
			{
				rCode = (LRTypes.TReturnCodes)pData.Refresh();
			}
			finally
			{
				// On success the form is rebuilt and the grouped state is cleared, because home
				// templates start ungrouped.
				if (rCode == LRTypes.TReturnCodes.SUCCESS)
				{
					GetData();
					LRTypes.TGroupedStateRec GroupedStateRec = default(LRTypes.TGroupedStateRec);
					
					GroupedStateRec.bIsGroupedState = false;
					GroupedStateRec.sGroupedByFilterStr = "";
					GroupedStateRec.sGroupedByDimName = "";
					((LraChartData.TLra_DynamicData) this.Chart.GetChartDataObject()).
						SetGroupedStateRec(GroupedStateRec);
				}
				else
				{
					DisplayNoDataGraph();
				}
				RemoveAllDrawings();
				RemoveCursor();
				RestoreSettingsAfterThreadExec();
				AfterAction((int) LRTypes.TAxisType.atFILTERS_ONLY);
				m_TaskPaneForm.DoUpdateFromDataSupplier();
				UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
			}
		}
		
		public void GoHelp()
		{
			// Calls the application help command with the chart's help context.
			int helpContext = this.Chart.HelpContext;
			Borland.Vcl.Units.Forms.Application.HelpCommand( unchecked(
				(int) 0x0001), ((ushort) helpContext));
		}
		
		/// <summary>
		/// For every chart with series values, fixes the top of both vertical axes 5% of the data
		/// span above the largest value: for example, values from 0 to 100 give a maximum of 105.
		/// </summary>
		protected internal override void UpdateMinMaxValues()
		{
			bool bIsEmpty = false;
			double nMinX = 0;
			double nMaxX = 0;
			double nMinY = 0;
			double nMinYRight = 0;
			double nMaxYVal = 0;
			double nMaxYValRight = 0;
			int cnt = 0;
			
			{
				for (cnt = 0; cnt <= (m_TCharts != null?m_TCharts.Length:0) - 1; cnt++)
				{
					if (GetAllChartSeriesesMinMaxVals(m_TCharts[cnt], 
						ref nMinX, ref nMaxX, ref nMinY, ref nMaxYVal, 
						ref nMinYRight, ref nMaxYValRight, ref bIsEmpty) == true)
					{
						if (m_TCharts[cnt] != null && m_TCharts[cnt].LeftAxis != null 
							&& m_TCharts[cnt].RightAxis != null)
						{
							m_TCharts[cnt].LeftAxis.AutomaticMaximum = false;
							m_TCharts[cnt].LeftAxis.Maximum = nMaxYVal + (nMaxYVal - nMinY) * 0.05;
							m_TCharts[cnt].RightAxis.AutomaticMaximum = false;
							m_TCharts[cnt].RightAxis.Maximum = nMaxYValRight + 
								(nMaxYValRight - nMinYRight) * 0.05;
							UpdateVerticalAxisFormat(m_TCharts[cnt], m_TCharts[cnt].LeftAxis.Minimum, 
								m_TCharts[cnt].LeftAxis.Maximum, m_TCharts[cnt].RightAxis.Minimum, 
								m_TCharts[cnt].RightAxis.Maximum);
						}
					}
				}
			}
		}
		#endregion
	}
}
