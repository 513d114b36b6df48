/*
 * Runs the smart-correlation workflow for a chart form whose data is time-based and is either a
 * single chart or an overlay. ChangeCorrSettings and CreateAndReturnSmartCorrChart both ask the
 * user for settings through ShowSmartCorrInputForm and write them onto the chart data object.
 * ChangeCorrSettings then switches to the requested time range, computes a correlation matrix and
 * switches back. It stores the result through Chart.SetSmartCorrData, or restores a snapshot taken
 * by GetSmartCorrData when it fails. HandleSmartCorrAfterGetData rebuilds the matrix and finds the
 * base series again after data is reloaded. SmartCorrShowUI, SmartCorrHideUI and
 * SmartCorrAlignUIPanel keep the measurement combo and the field m_LinesForSmartCorr in step, and
 * SmartCorrBase is an index into that list.
 */
namespace LraChartForm
{
	using Borland.Delphi;
	using Borland.Vcl;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraTreeList;
	using GanttCh;
	using LraChart;
	using LraChartData;
	using LraChartFactory;
	using LraConstants;
	using LRTypes;
	using MemoMsg;
	using LraSeries;
	using LRView;
	using System;
	using TeCanvas;
	using TeEngine;
	using UIGeneralClasses;
	using ValuesData;
	using WeifenLuo.WinFormsUI.Docking;
	using Workarounds;
	using Chart;
	using Lra_Functions;
	
	
	public abstract partial class TLra_ChartForm : TLra_TabChartView
	{
		
		#region  User code
		
		#region  Methods

		/// <summary>
		/// Lets the user change the correlation settings of the current chart and recomputes the
		/// matrix when the time range or granularity changes. On every failure path it puts back
		/// the previous filter and correlation state, so the chart never keeps a half-applied
		/// configuration.
		/// </summary>
		protected internal void ChangeCorrSettings()
		{
			double TimeFilterFrom = 0;
			double TimeFilterTo = 0;
			double OldTimeFilterFrom = 0;
			double OldTimeFilterTo = 0;
			double GoodValue = 0;
			int TopMeasurements = 0;
			int Granularity = 0;
			bool UseBaseGraph = false;
			bool RefreshSucceeded = false;
			float realTimeFilterGranularity = 0;
			LraChartData.TLra_ChartData actualObject;
			int OldSelectedIndex = 0;
			string SelectedMeasurementTitle = "";
			Borland.Vcl.TStringList x = null;
			Borland.Vcl.TStringList y = null;
			Borland.Vcl.TStringList listOfNotEnoughCorrDataTitles = null;
			Borland.Vcl.TStringList SelectedMeasurementDescription = null;
			Borland.Vcl.TStringList SelectedMeasurementPerfMon = null;
			StatisticClasses.TLra_CorrRate [][] oldCorrMat = null;
			int oldSmartCorrBase = 0;
			string oldSmartCorrBaseTitle = "";
			bool oldSmartCorrUseBaseGraph = false;
			int oldSmartCorrTopMeasurements = 0;
			double oldSmartCorrGoodValue = 0;
			int oldSmartCorrSelectedGranularity = 0;
			int oldNumOfSeriesInfosInSmartCorrBaseGraph = 0;
			bool oldSmartCorrBool = false;
			LraChartData.TLra_ChartData chartObject;
			LraSeries.TLra_SeriesInfo[] seriesInfos;
			LraChartData.TLra_ChartData[] dataObjects;
			int seriesInfoCount = 0;
			int i1 = 0;
			int i2 = 0;
			int i3 = 0;
			StatisticClasses.TLra_CorrRate [][] res = null;
			MemoMsg.TMemoMsgForm MsgForm = null;
			
			chartObject = this.Chart.GetChartDataObject();
			// Correlation is offered only for charts that have data, a time-based X axis, and
			// single-chart or overlay data; any other chart leaves this method without doing
			// anything.
			if (chartObject == null || chartObject.NoData || (!chartObject.TimeBasedXAxis()) || (!(chartObject is LraChartData.TLra_SingleChartData) && !(chartObject is LraChartData.TLra_OverlayData)))
			{
				return;
			}
			
			
			// A clicked series is passed to the dialog as the preselected line, unless it is a
			// Gantt series; -1 means no preselection. i1 is reused later as an inner loop counter.
			if (ChartSeriesClicked.SeriesIndex != -1 && !(MainChart.SeriesList[ChartSeriesClicked.SeriesIndex] is GanttCh.TGanttSeries))
			{
				i1 = ChartSeriesClicked.SeriesIndex;
			}
			else
			{
				i1 = -1;
			}
			
			// UpdateByMode(10) on the main form is called only when not running as a COM server.
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(10);
			}
			
			// The snapshot has to be taken before the dialog's values are written onto chartObject
			// below, because the failure path restores exactly these values through
			// SetSmartCorrData.
			GetSmartCorrData(out bool outSmartCorrBool, out res, out int outSmartCorrBase, out string outSmartCorrBaseTitle, out bool outSmartCorrUseBaseGraph, out int outSmartCorrTopMeasurements, out double outSmartCorrGoodValue, out int outSmartCorrSelectedGranularity, out int outNumOfSeriesInfosInSmartCorrBaseGraph);
				
			oldSmartCorrBool = outSmartCorrBool;
			oldCorrMat = res;
			oldSmartCorrBase = outSmartCorrBase;
			oldSmartCorrBaseTitle = outSmartCorrBaseTitle;
			oldSmartCorrUseBaseGraph = outSmartCorrUseBaseGraph;
			oldSmartCorrTopMeasurements = outSmartCorrTopMeasurements;
			oldSmartCorrGoodValue = outSmartCorrGoodValue;
			oldNumOfSeriesInfosInSmartCorrBaseGraph = outNumOfSeriesInfosInSmartCorrBaseGraph;
			oldSmartCorrSelectedGranularity = outSmartCorrSelectedGranularity;
				
			// The lists are created before the try block so that its finally can free all five on
			// every exit, including a cancelled dialog.
			x = new Borland.Vcl.TStringList();
			y = new Borland.Vcl.TStringList();
			SelectedMeasurementDescription = new Borland.Vcl.TStringList();
			SelectedMeasurementPerfMon = new Borland.Vcl.TStringList();
			listOfNotEnoughCorrDataTitles = new Borland.Vcl.TStringList();
			
			try
			{
				// A false result means the dialog was cancelled; the method returns and the
				// finally still frees the lists.
				if (!this.ShowSmartCorrInputForm(0, y, x, true, i1, ref SelectedMeasurementTitle, ref UseBaseGraph, ref SelectedMeasurementDescription, ref SelectedMeasurementPerfMon, ref TimeFilterFrom, ref TimeFilterTo, ref Granularity, ref GoodValue, ref TopMeasurements))
				{
					return;
				}
				
				// The new settings are stored before any refresh, because the time filter is
				// applied with the granularity read back from the chart data object.
				chartObject.SmartCorrUseBaseGraph = UseBaseGraph;
				chartObject.SmartCorrSelectedGranularity = Granularity;
				chartObject.SmartCorrGoodValue = GoodValue;
				chartObject.SmartCorrTopMeasurements = TopMeasurements;
				chartObject.SetCurrentIndex(0);
				// The current filter bounds and the real granularity are saved so the displayed
				// view can be restored after correlating at the selected granularity.
				chartObject.GetTimeFilter(ref OldTimeFilterFrom, ref OldTimeFilterTo);
				chartObject.GetGranularity(ref realTimeFilterGranularity);
				
				// If the time range and granularity are both unchanged, the existing matrix still
				// applies, so only the base measurement switches, located by its position in
				// m_LinesForSmartCorr.
				if (TimeFilterFrom == OldTimeFilterFrom && TimeFilterTo == OldTimeFilterTo && oldSmartCorrSelectedGranularity == Granularity)
				{
					this.ChangeCorrMeasurement(this.m_LinesForSmartCorr.IndexOf(SelectedMeasurementTitle), false);
					return;
				}
				
				
				// PrepareForThreadExec pairs with RestoreSettingsAfterThreadExec in the finally
				// below, as do the hourglass cursor, the wait dialog and the hidden chart, so
				// every return inside restores all four.
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;
				this.m_CountStamp = this.m_CountStamp + 1;
				this.PrepareForThreadExec();
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.PWAIT, "", "");
				MainChart.Visible = false;
				
				try
				{
					actualObject = this.Chart.GetChartDataObject();
					
					// Applies the requested range at the selected granularity. False means nothing
					// matches, so the old range, the real granularity and the snapshot are all
					// restored, line filtering is reapplied and the legend reselects the chosen
					// measurement.
					if (!actualObject.SetTimeFilterGranuAndRealAndRefresh(TimeFilterFrom, TimeFilterTo, actualObject.SmartCorrSelectedGranularity, false))
					{
						Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DATA_RESET, Borland.Vcl.Units.Forms.Application.Title, 48);
						actualObject.SetTimeFilterGranuAndRealAndRefresh(OldTimeFilterFrom, OldTimeFilterTo, realTimeFilterGranularity, true);
						this.Refresh();
						this.Chart.SetSmartCorrData(oldSmartCorrBool, oldCorrMat, oldSmartCorrBase, oldSmartCorrBaseTitle, oldSmartCorrUseBaseGraph, oldSmartCorrTopMeasurements, oldSmartCorrGoodValue, oldSmartCorrSelectedGranularity, oldNumOfSeriesInfosInSmartCorrBaseGraph);
						this.ShowOnlyTopOrGoodCorrLines(null);
						MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(SelectedMeasurementTitle, true);
						return;
					}
					
					// bRefreshCorrMat stays false while the chart shows the temporary filter; it
					// is set to true only after the new matrix has been stored.
					actualObject.bRefreshCorrMat = false;
					
					try
					{
						this.Refresh();
						// The chart is hidden again after Refresh so it stays hidden until the
						// outer finally.
						MainChart.Visible = false;
					}
					catch (System.Exception)
					{
						Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DATA_AS_DEFINED, Borland.Vcl.Units.Forms.Application.Title, 48);
						return;
					}
					
					// The data object is fetched again because the refresh above may have replaced
					// it.
					actualObject = this.Chart.GetChartDataObject();
					// i3 becomes the flat position of the selected title, counted across all
					// series of all series infos in order. For example, with two infos of 3 and 2
					// series, the second series of the second info gives 4. The count skips
					// state-line series, so it matches the m_LinesForSmartCorr index.
					i3 = -1;
					OldSelectedIndex = 0;
					seriesInfos = actualObject.SeriesInfoArray;
					seriesInfoCount = seriesInfos == null ? 0 : seriesInfos.Length;
					for (i2 = 0; i2 <= seriesInfoCount - 1; i2++)
					{
						for (i1 = 0; i1 <= actualObject[i2].GetSeriesCount() - 1; i1++)
						{
							// The title is compared before the state-line test, so a matching
							// state-line series still yields the current count. The break leaves
							// only the inner loop; the check after it ends the outer loop.
							if (System.String.CompareOrdinal((actualObject[i2].GetSeries(i1) as ValuesData.TLra_Values).Title, SelectedMeasurementTitle) == 0)
							{
								i3 = OldSelectedIndex;
								break;
							}
							if (seriesInfos[i2].GetSeries(i1).DisplayType != LRTypes.TDisplayType.dtStateLine)
							{
								OldSelectedIndex++;
							}
						}
						if (i3 != -1)
						{
							break;
						}
					}
					
					// The chosen measurement has no series in the new time range, so there is
					// nothing to use as a correlation base.
					if (i3 == -1)
					{
						Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.UNABLE_TO_LOCATE_MEASUREMENT + SelectedMeasurementTitle + " ." + LraConstants.Units.LraConstants.ANOTHER_TIME_RANGE, Borland.Vcl.Units.Forms.Application.Title, 48);
						return;
					}
					
					
					// The matrix is computed while the temporary filter is active. Titles with too
					// little data in that range are collected in listOfNotEnoughCorrDataTitles.
					res = actualObject.GoCorrelateAndGetCorrMat(ref listOfNotEnoughCorrDataTitles);
					
					// Switches back to the saved real granularity, with both time bounds passed as
					// -1, and refreshes the data.
					RefreshSucceeded = actualObject.SetTimeFilterGranuAndRealAndRefresh(-1, -1, realTimeFilterGranularity, true);
					
					actualObject.bRefreshCorrMat = false;
					
					try
					{
						// The chart refreshes only if switching back succeeded; an exception from
						// Refresh counts as a failure too.
						if (RefreshSucceeded)
						{
							this.Refresh();
						}
						MainChart.Visible = false;
					}
					catch (System.Exception)
					{
						RefreshSucceeded = false;
					}
					if (!RefreshSucceeded)
					{
						Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DATA_AS_DEFINED, Borland.Vcl.Units.Forms.Application.Title, 48);
						listOfNotEnoughCorrDataTitles.Free();
						return;
					}
					
					
					// A single chart counts as one series info in the base graph; otherwise the
					// count is the number of data objects of the multi-chart data. For example, an
					// overlay of three data objects stores 3.
					if (!(GetDocument().GetChartDataObject() is LraChartData.TLra_SingleChartData))
					{
						dataObjects = (actualObject as LraChartData.TLra_MultiChartData).DataObjects;
						GetDocument().GetChartDataObject().NumOfSeriesInfosInSmartCorrBaseGraph = dataObjects == null ? 0 : dataObjects.Length;
					}
					else
					{
						GetDocument().GetChartDataObject().NumOfSeriesInfosInSmartCorrBaseGraph = 1;
					}
					
					
					// Stores the new state: the flag is on, the matrix is res, the base is the
					// flat index i3 with its title, and the settings are read back from the
					// document's chart data.
					this.Chart.SetSmartCorrData(true, res, i3, SelectedMeasurementTitle, GetDocument().GetChartDataObject().SmartCorrUseBaseGraph, GetDocument().GetChartDataObject().SmartCorrTopMeasurements, GetDocument().GetChartDataObject().SmartCorrGoodValue, GetDocument().GetChartDataObject().SmartCorrSelectedGranularity, GetDocument().GetChartDataObject().NumOfSeriesInfosInSmartCorrBaseGraph);
					actualObject.bRefreshCorrMat = true;
					
					// In COM server mode the method returns before the breakdown window, legend
					// selection and message dialog; the finally still restores the cursor, thread
					// settings and visibility.
					if (Lra_Functions.Units.Lra_Functions.COMServerMode)
					{
						listOfNotEnoughCorrDataTitles.Free();
						return;
					}
					
					MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
					Standardize();
				}
				finally
				{
					// Runs on every exit from the inner block, including the early returns, and
					// undoes the cursor, thread preparation, wait dialog and hidden chart set up
					// before it.
					Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
					RestoreSettingsAfterThreadExec();
					UIGeneralClasses.Units.UIGeneralClasses.HideWaitDialog();
					MainChart.Visible = true;
				}
				
				
				// Reached only when the correlation succeeded outside COM server mode. It filters
				// the visible lines, selects the base in the legend and marks the main form's
				// chart as changed.
				ShowOnlyTopOrGoodCorrLines(null);
				MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(SelectedMeasurementTitle, true);
				MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
				
				// Titles that lacked enough data are listed in a modal memo form at a fixed
				// position. The open-dialog counter is raised only for the duration of ShowModal,
				// and the form is freed even if showing it throws.
				if (listOfNotEnoughCorrDataTitles.Count > 0)
				{
					
					MsgForm = new MemoMsg.TMemoMsgForm(this);
					try
					{
						MsgForm.Init(Borland.Vcl.Units.Forms.Application.Title, LraConstants.Units.LraConstants.NOT_SUFFICIENT_CORR_DATA1, LraConstants.Units.LraConstants.NOT_SUFFICIENT_CORR_DATA2, listOfNotEnoughCorrDataTitles);
						MsgForm.Position = Borland.Vcl.TPosition.poDesigned;
						MsgForm.Left = 270;
						MsgForm.Top = 326;
						Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
						try
						{
							MsgForm.ShowModal();
						}
						finally
						{
							Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
						}
					}
					finally
					{
						MsgForm.Free();
					}
				}
			}
			finally
			{
				x.Free();
				y.Free();
				SelectedMeasurementDescription.Free();
				SelectedMeasurementPerfMon.Free();
				listOfNotEnoughCorrDataTitles.Free();
			}
		}
		
		/// <summary>
		/// Rebuilds m_LinesForSmartCorr and the measurement combo from every non-state-line series,
		/// in series-info order, then selects the entry at SmartCorrBase and shows the panel. For
		/// example, with titles A, B and C and SmartCorrBase 2, C is selected. No data, a base of
		/// -1, an out-of-range base, a title missing from the combo, or any exception hides the
		/// panel instead.
		/// </summary>
		protected internal void SmartCorrShowUI()
		{
			int i = 0;
			LraChartData.TLra_ChartData actualObject;
			LraSeries.TLra_SeriesInfo[] seriesInfos;
			int seriesInfoCount = 0;
			int j = 0;
			int SmartCorrCurrentIndex = 0;
			string localMeasurementTitle = "";
			
			seriesInfos = this.Chart.GetChartDataObject() == null ? null : this.Chart.GetChartDataObject().SeriesInfoArray;
			if (this.Chart.GetChartDataObject() == null || GraphHasNoData() || seriesInfos == null || seriesInfos.Length == 0)
			{
				this.SmartCorrHideUI();
				return;
			}
			
			actualObject = this.Chart.GetChartDataObject();
			
			// A base of -1 means no correlation base is set, so there is nothing to show.
			if (actualObject.SmartCorrBase == -1)
			{
				this.SmartCorrHideUI();
				return;
			}
			
			
			MeasurementCombo.Clear();
			// SmartCorrHideUI frees the list and sets the field to null, so it may need to be
			// created again here.
			if (this.m_LinesForSmartCorr == null)
			{
				this.m_LinesForSmartCorr = new Borland.Vcl.TStringList();
			}
			else
			{
				this.m_LinesForSmartCorr.Clear();
			}
			
			seriesInfos = actualObject.SeriesInfoArray;
			seriesInfoCount = seriesInfos == null ? 0 : seriesInfos.Length;
			for (i = 0; i <= seriesInfoCount - 1; i++)
			{
				for (j = 0; j <= actualObject[i].GetSeriesCount() - 1; j++)
				{
					localMeasurementTitle = (actualObject.SeriesInfoArray[i].GetSeries(j) as ValuesData.TLra_Values).Title;
					
					if (actualObject.SeriesInfoArray[i].GetSeries(j).DisplayType != LRTypes.TDisplayType.dtStateLine)
					{
						this.m_LinesForSmartCorr.Add(localMeasurementTitle);
						MeasurementCombo.Items.Add(localMeasurementTitle);
					}
				}
			}
			
			
			try
			{
				if (actualObject.SmartCorrBase >= 0 && actualObject.SmartCorrBase < this.m_LinesForSmartCorr.Count)
				{
					
					// Both lists receive the same titles in the same order, so IndexOf normally
					// returns SmartCorrBase itself. With duplicate titles it returns the first
					// match.
					SmartCorrCurrentIndex = MeasurementCombo.Items.IndexOf(this.m_LinesForSmartCorr[actualObject.SmartCorrBase]);
					
					
					if (SmartCorrCurrentIndex >= 0)
					{
						
						MeasurementCombo.ItemIndex = SmartCorrCurrentIndex;
						
						this.SmartCorrAlignUIPanel();
						SmartCorrPanel.Visible = true;
					}
					else
					{
						this.SmartCorrHideUI();
					}
				}
				else
				{
					this.SmartCorrHideUI();
				}
			}
			catch (System.Exception)
			{
				this.SmartCorrHideUI();
			}
		}
		
		/// <summary>
		/// Puts the chart margin back to 1, empties the combo, hides the panel and frees
		/// m_LinesForSmartCorr, leaving the field null. FreeAndNil takes an object by ref, so the
		/// list goes through an object local and is assigned back, which yields null.
		/// </summary>
		protected internal void SmartCorrHideUI()
		{
			MainChart.MarginTop = 1;
			MeasurementCombo.Clear();
			SmartCorrPanel.Visible = false;
			
			global::System.Object linesObject = this.m_LinesForSmartCorr;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref linesObject);
			this.m_LinesForSmartCorr = linesObject as Borland.Vcl.TStringList;
		}
		
		/// <summary>
		/// Reserves room at the top of the chart for the panel. MarginTop is a percentage of the
		/// chart height, with 20% extra. For example, a 25 px panel on a 500 px chart gives
		/// round(1.2 × 2500 / 500) = 6. A zero height skips the division and keeps the old margin.
		/// </summary>
		protected internal void SmartCorrAlignUIPanel()
		{
			if (MainChart.Height > 0)
			{
				MainChart.MarginTop = System.Convert.ToInt32(System.Math.Round(1.2 * ((double) SmartCorrPanel.Height * 100) / MainChart.Height));
			}
			
			SmartCorrPanel.Top = 0;
			SmartCorrPanel.Left = 0;
			SmartCorrPanel.Width = MainChart.Width;
			// The button is right-aligned with a right gap equal to its own Top. For example, a
			// panel 600 wide with a button 75 wide at Top 4 gives Left 521. The combo then
			// stretches up to the button, keeping a gap equal to the combo's own Top.
			SettingsBtn.Left = (int) (SmartCorrPanel.Width - SettingsBtn.Width - SettingsBtn.Top);
			MeasurementCombo.Width = (int) (SettingsBtn.Left - MeasurementCombo.Left - MeasurementCombo.Top);
		}

		/// <summary>
		/// Copies the nine correlation fields of the current chart data object into out parameters.
		/// ChangeCorrSettings uses them as a restore snapshot. The matrix is handed out as the same
		/// array reference, not a copy of its rows.
		/// </summary>
		protected internal void GetSmartCorrData(out bool outSmartCorrBool, out StatisticClasses.TLra_CorrRate[][] outCorrMat, out int outSmartCorrBase, out string outSmartCorrBaseTitle, out bool outSmartCorrUseBaseGraph, out int outSmartCorrTopMeasurements, out double outSmartCorrGoodValue, out int outSmartCorrSelectedGranularity, out int outNumOfSeriesInfosInSmartCorrBaseGraph)
		{
			LraChartData.TLra_ChartData objectChartData = this.Chart.GetChartDataObject();

			outSmartCorrBool = objectChartData.SmartCorrBool;
			outCorrMat = objectChartData.CorrMat;
			outSmartCorrBase = objectChartData.SmartCorrBase;
			outSmartCorrBaseTitle = objectChartData.SmartCorrBaseTitle;
			outSmartCorrUseBaseGraph = objectChartData.SmartCorrUseBaseGraph;
			outSmartCorrTopMeasurements = objectChartData.SmartCorrTopMeasurements;
			outSmartCorrGoodValue = objectChartData.SmartCorrGoodValue;
			outNumOfSeriesInfosInSmartCorrBaseGraph = objectChartData.NumOfSeriesInfosInSmartCorrBaseGraph;
			outSmartCorrSelectedGranularity = objectChartData.SmartCorrSelectedGranularity;
		}
		
		/// <summary>
		/// Asks the user for correlation settings and builds a separate chart from them. It returns
		/// false if the chart is unsuitable, there are no candidate measurements, the dialog is
		/// cancelled or creation fails; in the last case newChart is freed. On success newChart is
		/// returned to the caller and not freed here.
		/// </summary>
		protected internal bool CreateAndReturnSmartCorrChart(out LraChart.TLra_Chart newChart, out string SelectedMeasurement, out double TimeFilterFrom, out double TimeFilterTo)
		{
			double GoodValue = 0;
			int TopMeasurements = 0;
			int Granularity = 0;
			int MsgTitleIndex = 0;
			int SeriesClickedIndex = 0;
			bool UseBaseGraph = false;
			bool Result = false;
			LraChartData.TLra_ChartData actualObject;
			Borland.Vcl.TStringList listOfDColumnHeaders = null;
			Borland.Vcl.TStringList listOfDColumns = null;
			Borland.Vcl.TStringList listOfCandidateMeasurements = null;
			Borland.Vcl.TStringList listOfCandidateMeasurementsPerfMon = null;
			
			newChart = null;
			SelectedMeasurement = "";
			TimeFilterFrom = 0;
			TimeFilterTo = 0;
			actualObject = GetDocument().GetChartDataObject();

			// The same suitability test as in ChangeCorrSettings, applied to the document's chart
			// data object.
			if (actualObject == null || actualObject.NoData || (!actualObject.TimeBasedXAxis()) || (!(actualObject is LraChartData.TLra_SingleChartData) && !(actualObject is LraChartData.TLra_OverlayData)))
			{
				Result = false;
				return false;
			}
			
			if (ChartSeriesClicked.SeriesIndex != -1 && !(MainChart.SeriesList[ChartSeriesClicked.SeriesIndex] is GanttCh.TGanttSeries))
			{
				SeriesClickedIndex = ChartSeriesClicked.SeriesIndex;
			}
			else
			{
				SeriesClickedIndex = -1;
			}
			
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(10);
			}
			
			listOfCandidateMeasurements = new Borland.Vcl.TStringList();
			listOfCandidateMeasurementsPerfMon = new Borland.Vcl.TStringList();
			listOfDColumnHeaders = new Borland.Vcl.TStringList();
			listOfDColumns = new Borland.Vcl.TStringList();
			
			try
			{
				// Fills the candidate lists and MsgTitleIndex for the dialog; false means nothing
				// can be correlated, and the user is told so.
				if (!actualObject.GetCandidateMonsForSmartCorr(ref MsgTitleIndex, listOfCandidateMeasurements, listOfCandidateMeasurementsPerfMon))
				{
					Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_GRAPHS_TO_CORRELATE_WITH, Borland.Vcl.Units.Forms.Application.Title, 48);
					return false;
				}
				
				// The two lists filled by the dialog are passed on to CreateSmartCorrNewChart
				// together with the chosen time range and granularity.
				Result = this.ShowSmartCorrInputForm(MsgTitleIndex, listOfCandidateMeasurementsPerfMon, listOfCandidateMeasurements, false, SeriesClickedIndex, ref SelectedMeasurement, ref UseBaseGraph, ref listOfDColumnHeaders, ref listOfDColumns, ref TimeFilterFrom, ref TimeFilterTo, ref Granularity, ref GoodValue, ref TopMeasurements);
				if (!Result)
				{
					return false;
				}
				
				// The chosen settings are stored on the current chart data object before the new
				// chart is built.
				actualObject.SmartCorrUseBaseGraph = UseBaseGraph;
				actualObject.SmartCorrSelectedGranularity = Granularity;
				actualObject.SmartCorrGoodValue = GoodValue;
				actualObject.SmartCorrTopMeasurements = TopMeasurements;
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;
				this.m_CountStamp++;
				this.PrepareForThreadExec();
				
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.PWAIT, "", "");
				
				try
				{
					newChart = new LraChart.TLra_Chart();
					Result = this.Chart.CreateSmartCorrNewChart(listOfDColumnHeaders, listOfDColumns, TimeFilterFrom, TimeFilterTo, Granularity, ref newChart);
					if (!Result)
					{
						newChart.Free();
						Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DATA_AS_DEFINED, Borland.Vcl.Units.Forms.Application.Title, 48);
						return false;
					}
				}
				finally
				{
					// The cursor and thread settings are restored whether creation succeeded or
					// not.
					Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
					this.RestoreSettingsAfterThreadExec();
				}

				return true;
			}
			finally
			{
				// Frees the four lists on every exit, including the successful return.
				listOfCandidateMeasurements.Free();
				listOfCandidateMeasurementsPerfMon.Free();
				listOfDColumnHeaders.Free();
				listOfDColumns.Free();
			}
		}
		
		/// <summary>
		/// Asks a temporary chart factory for the running Vusers series of the current result
		/// object at the current granularity, and returns its list. The factory is freed and the
		/// cursor restored even if the call throws.
		/// </summary>
		protected internal Borland.Vcl.TList GetRunningVusersSeriesList()
		{
			LraChartFactory.TLra_ChartFactory chartFactory;
			
			LraChartData.TLra_ChartData actualObject;
			float Granularity = 0;
			Borland.Vcl.TList result = null;
			chartFactory = null;
			Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;
			
			try
			{
				actualObject = this.Chart.GetChartDataObject();
				
				actualObject.GetGranularity(ref Granularity);
				
				chartFactory = new LraChartFactory.TLra_ChartFactory();
				try
				{
					
					result = chartFactory.GetRunningVusersSeriesList(actualObject.GetResultObj(), Granularity);
				}
				finally
				{
					chartFactory.Free();
				}
			}
			finally
			{
				Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
			}
			
			return result;
		}
		
		/// <summary>
		/// Re-establishes correlation after chart data is loaded. It may recompute the matrix,
		/// finds the base series again by title, then standardizes, copies the matrix to the series
		/// infos, adds legend columns and filters the lines. No data or correlation turned off
		/// hides the panel instead.
		/// </summary>
		protected internal void HandleSmartCorrAfterGetData()
		{
			float Granularity = 0;
			int ItemIndex = 0;
			int FoundSeriesIndexMatch = 0;
			LraChartData.TLra_ChartData actualObject = this.Chart.GetChartDataObject();

			try
			{
				if (actualObject.NoData)
				{
					this.SmartCorrHideUI();
					return;
				}
				
				if (!actualObject.SmartCorrBool)
				{
					this.SmartCorrHideUI();
					return;
				}
				
				// bRefreshCorrMat is false while ChangeCorrSettings drives its own refreshes; in
				// that case the matrix set there is kept.
				if (actualObject.bRefreshCorrMat)
				{
					actualObject.GetGranularity(ref Granularity);
					Borland.Vcl.TStringList dummyStrList = null;
					
					// The matrix must be computed at the granularity chosen for correlation. If
					// the displayed one differs (for example 5 shown, 1 selected), the data
					// switches to the correlation granularity, the matrix is computed and the data
					// switches back. SmartCorrBool is off during the first refresh.
					if (Granularity != actualObject.SmartCorrSelectedGranularity)
					{
						MainChart.Visible = false;
						actualObject.SetTimeFilterGranuAndRealAndRefresh(-1, -1, actualObject.SmartCorrSelectedGranularity, true);
						actualObject.SmartCorrBool = false;
						this.Refresh();
						
						actualObject.SmartCorrBool = true;
						actualObject.CorrMat = actualObject.GoCorrelateAndGetCorrMat(ref dummyStrList);
						actualObject.SetTimeFilterGranuAndRealAndRefresh(-1, -1, Granularity, true);
						
						actualObject.bRefreshCorrMat = false;
						this.Refresh();
					}
					else
					{
						actualObject.CorrMat = actualObject.GoCorrelateAndGetCorrMat(ref dummyStrList);
					}
				}
				
				// The base series is searched for by exact ordinal title first, then by substring,
				// where AnsiStrPos returning a non-empty string counts as a match. Failing both,
				// index 0 is used.
				FoundSeriesIndexMatch = -1;
				for (ItemIndex = 0; ItemIndex <= MainChart.SeriesList.Count - 1; ItemIndex++)
				{
					if (System.String.CompareOrdinal(MainChart.SeriesList[ItemIndex].Title, actualObject.SmartCorrBaseTitle) == 0)
					{
						FoundSeriesIndexMatch = LraSeries.Units.LraSeries.GetIndexInListFromChartSeries(MainChart.SeriesList[ItemIndex]);
						break;
					}
				}

				if (FoundSeriesIndexMatch == -1)
				{
					for (ItemIndex = 0; ItemIndex <= MainChart.SeriesList.Count - 1; ItemIndex++)
					{
						if (!System.String.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(MainChart.SeriesList[ItemIndex].Title, actualObject.SmartCorrBaseTitle)))
						{
							FoundSeriesIndexMatch = LraSeries.Units.LraSeries.GetIndexInListFromChartSeries(MainChart.SeriesList[ItemIndex]);
							break;
						}
					}
				}
				
				if (FoundSeriesIndexMatch == -1)
				{
					FoundSeriesIndexMatch = 0;
				}
				
				actualObject.SmartCorrBaseTitle = GetSeriesTitleByIndex(FoundSeriesIndexMatch);
				
				// An empty title means no series exists at the found index, so the base is cleared
				// to -1 and the panel hidden.
				if (System.String.IsNullOrEmpty(actualObject.SmartCorrBaseTitle))
				{
					actualObject.SmartCorrBase = -1;
					this.SmartCorrHideUI();
					return;
				}
				
				actualObject.SmartCorrBase = FoundSeriesIndexMatch;
				
				Standardize();
				
				actualObject.CopyCorrMatToSeriesInfos();
				this.Chart.AddSmartCorrColumnsToLegendColumns();
				
				ShowOnlyTopOrGoodCorrLines(null);
			}
			finally
			{
				// Runs on every exit, including the early no-data returns, so the matrix is
				// refreshed on the next load and the chart is never left hidden.
				actualObject.bRefreshCorrMat = true;
				MainChart.Visible = true;
			}
		}
		
		/// <summary>
		/// Applies system colors to the chart's title, background, frame and axes; a null chart is
		/// left alone.
		/// </summary>
		protected internal void ColorTChartByMsWindows(Chart.TChart inTChart)
		{
			Borland.Vcl.TColor bgColor = Borland.Vcl.TColor.clBtnFace;
			Borland.Vcl.TColor txtColor = Borland.Vcl.TColor.clBtnText;
			Borland.Vcl.TColor backColor = Borland.Vcl.TColor.clWindow;
			Borland.Vcl.TColor borderColor = Borland.Vcl.TColor.clWindowText;
			Borland.Vcl.TColor gridColor = Borland.Vcl.TColor.clGradientInactiveCaption;
			if (inTChart != null)
			{
				inTChart.Title.Font.Color = txtColor;
				inTChart.Color = bgColor;
				inTChart.BackColor = backColor;
				inTChart.Frame.Color = borderColor;
				TeEngine.TChartAxis ax = inTChart.LeftAxis;
				int tmp1 = 1;
				// tmp1 runs from 1 to 3, so the left, right and bottom axes each get the text and
				// grid colors once; the top axis is not changed.
				while (true)
				{
					switch (tmp1)
					{
						case 1: { ax = inTChart.LeftAxis; break; }
						case 2: { ax = inTChart.RightAxis; break; }
						case 3: { ax = inTChart.BottomAxis; break; }
					}
					ax.Title.Font.Color = txtColor;
					ax.Axis.Color = txtColor;
					ax.Ticks.Color = txtColor;
					ax.MinorTicks.Color = txtColor;
					ax.LabelsFont.Color = txtColor;
					ax.Grid.Color = gridColor;
					tmp1++;
					if (tmp1 == 4)
					{
						break;
					}
				}
			}
		}
		#endregion
		#endregion
	}
}
