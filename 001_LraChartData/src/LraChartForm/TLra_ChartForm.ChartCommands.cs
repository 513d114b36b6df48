/*
 * Runs the chart form's menu commands: breaking down by a path, fixing axis increments that cannot
 * draw, switching between standardized and raw values, building a smart correlation chart in a new
 * tab, cloning the chart over its full time range, running the chart options editor, and handling
 * arrow drawing tools. Each long step bumps m_CountStamp, then calls PrepareForThreadExec, and
 * pairs that call with RestoreSettingsAfterThreadExec in a finally block. Changes that count as
 * edits are recorded through AddToActionList, SetMainFormChartChanged or both.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
namespace LraChartForm {
	public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView {

	//----------------------------------------------------------------
	public virtual LRTypes.TReturnCodes BreakByPathID(int PathID, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool IsParent) {
		// Copies every base object's filter before breaking down. If the break does not return OK,
		// it puts every filter back from those copies and refreshes all data. The copies are freed
		// in the finally block whether the break succeeds, fails or throws. The return code is the
		// method's result.
		LRTypes.TReturnCodes tempRetVal = default;
		// Starts empty and grows by one slot per base object. The null checks below keep its
		// length at 0 once it has been set to null.
		filterdata.TLra_FilterData[] DataArray = new filterdata.TLra_FilterData[0];
		int N, I, LastIndex;
		LraChartData.TLra_ChartData dataObj;
		try {
			dataObj = this.Chart.GetChartDataObject();

			LastIndex = dataObj.GetNumBaseObjects() - 1;
			for (I = 0; I <= LastIndex; I++) {
				dataObj.SetCurrentIndex(I);
				N = ((DataArray != null) ? DataArray.Length : 0);
				System.Array.Resize(ref DataArray, N + 1);
				DataArray[N] = new filterdata.TLra_FilterData(dataObj.GetDataObject().GetFilterObject());
			}

			// Only breakdown data carries a tree path filter to clear. Any other chart data type
			// skips this step.
			if (GetDocument().GetChartDataObject() is LraChartData.TLra_BreakdownData) {
				((LraChartData.TLra_BreakdownData) (GetDocument().GetChartDataObject())).ClearTreePathFilter();
			}

			// An OK result skips the whole restore branch and is returned as is.
			tempRetVal = dataObj.BreakByPathID(PathID, IsParent, "");
			if (tempRetVal != LRTypes.TReturnCodes.OK) {
				Lra_Functions.Units.Lra_Functions.MyShowMessage(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_DATA_RESET"));

				// The count is read again after the break. If there are more base objects than
				// saved copies, for example 4 objects against 3 copies, index 3 throws and the
				// finally block still frees the copies.
				LastIndex = dataObj.GetNumBaseObjects() - 1;
				for (I = 0; I <= LastIndex; I++) {
					dataObj.SetCurrentIndex(I);
					if (I >= ((DataArray != null) ? DataArray.Length : 0)) {
						throw new Exception("Index in invalid");
					}
					dataObj.GetDataObject().GetFilterObject().Assign(DataArray[I]);
				}

				// The stamp is bumped before the thread-exec bracket, as the other long commands
				// in this form do.
				m_CountStamp++;
				PrepareForThreadExec();
				try {
					LastIndex = dataObj.GetNumBaseObjects() - 1;
					for (I = 0; I <= LastIndex; I++) {
						dataObj.SetCurrentIndex(I);
						// Every base object and then the container are marked changed, and the
						// index is reset to 0, before Refresh runs.
						dataObj.GetDataObject().DataChanged = true;
					}
					dataObj.DataChanged = true;
					dataObj.SetCurrentIndex(0);
					dataObj.Refresh();
				} finally {
					RestoreSettingsAfterThreadExec();
				}
			}
		} finally {
			// Frees each saved copy. An empty array frees nothing.
			LastIndex = ((DataArray != null) ? DataArray.Length : 0) - 1;
			for (I = 0; I <= LastIndex; I++) {
				DataArray[I].Free();
			}

			DataArray = null;
		}
		return tempRetVal;
	}

	/// <summary>
	/// Returns true for any PathID. Being virtual, a subclass can replace it.
	/// </summary>
	public virtual bool BreakByTransactionPages(int PathID) {
		bool _result = default;
		_result = true;
		return _result;
	}
			
	public bool GraphHasNoData() {
		bool _result = default;
		bool tempRetVal = this.Chart.GetChartDataObject().NoData;

		_result = tempRetVal;
		return _result;
	}
		
	public  bool AutoAxisChanged(Chart.TChart inTChart) {
		// Returns true only when it changed an axis increment, and false for a null chart. For
		// example, a left axis with min = max = -5 and increment 0 gets increment 5, and min = max
		// = 0 gets increment 1.
		bool _result = default;
		bool AxisChanged, Result = false;

		if (inTChart != null) {
			AxisChanged = false;
			if ((inTChart.LeftAxis.Minimum == inTChart.LeftAxis.Maximum) && inTChart.LeftAxis.Increment == 0) {
				AxisChanged = true;
				if (System.Math.Abs(inTChart.LeftAxis.Minimum) > 0) {
					inTChart.LeftAxis.Increment = System.Math.Abs(inTChart.LeftAxis.Minimum);
				} else {
					inTChart.LeftAxis.Increment = 1;
				}
			}
			if (inTChart.SeriesCount() > 0) {
				// The right axis is checked only when the last series is plotted on it.
				if (inTChart.get_Series(inTChart.SeriesCount() - 1).VertAxis == TeEngine.TVertAxis.aRightAxis) {
					if ((inTChart.RightAxis.Minimum == inTChart.RightAxis.Maximum) && inTChart.RightAxis.Increment == 0) {
						AxisChanged = true;
						if (System.Math.Abs(inTChart.RightAxis.Minimum) > 0) {
							inTChart.RightAxis.Increment = System.Math.Abs(inTChart.RightAxis.Minimum);
						} else {
							inTChart.RightAxis.Increment = 1;
						}
					}
				}
			}
			// Catches an increment wider than the axis range. With min 2, max 4 and increment 5
			// the increment becomes 2, and with min 0, max 10 and increment 20 it becomes 1.
			if (inTChart.BottomAxis.Increment > (inTChart.BottomAxis.Maximum - inTChart.BottomAxis.Minimum)) {
				AxisChanged = true;
				if (System.Math.Abs(inTChart.BottomAxis.Minimum) > 0) {
					inTChart.BottomAxis.Increment = System.Math.Abs(inTChart.BottomAxis.Minimum);
				} else {
					inTChart.BottomAxis.Increment = 1;
				}
			}
			if (AxisChanged == true) {
				Result = true;
				// OnAfterDraw is detached so the repaint does not fire it. It is put back in the
				// finally block even if Repaint throws.
				Borland.Vcl.TNotifyEvent OldOnAfterDraw = inTChart.OnAfterDraw;
				inTChart.OnAfterDraw = null;
				try {
					((Borland.Vcl.TWinControl) (inTChart)).Repaint();
				} finally {
					inTChart.OnAfterDraw = OldOnAfterDraw;
				}
			}
		}
		_result = Result;
		return _result;
	}

	public virtual void Standardize() {
			// Ticks the action, standardizes the data and swaps the legend columns, then syncs the
			// series info, legend and min/max values. It sets the standardized axis title and
			// hides the left labels, which UnStandardize shows again.
			ActionStandardize.Checked = true;
			this.Chart.GetChartDataObject().Standardize();
			this.Chart.SetStandardizeColumnsInLegend();
			SyncChartAndLraSeriesInfo(false, true);
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)(Lra_Functions.TMainFormUpdateMode)(
			Lra_Functions.TMainFormUpdateMode.muLegend));
			UpdateMinMaxValues();
			MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
			MainChart.LeftAxis.Title.Caption = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants),
			"LraConstants:MEASUREMENT_TRENDS_STANDARDIZED_VALUES_STR");
			MainChart.LeftAxis.Labels = false;
		}

		public virtual void UnStandardize() {
			ActionStandardize.Checked = false;
			GetDocument().GetChartDataObject().UnStandardize();
			this.Chart.RestorePreStandardizeColumnsInLegend();
			// The caption is replaced only when it is empty or still equals the standardized
			// title. Any other caption is kept as it is.
			string OldCaption = MainChart.LeftAxis.Title.Caption;
			
			if (string.IsNullOrEmpty(OldCaption) || string.CompareOrdinal(
			OldCaption, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MEASUREMENT_TRENDS_STANDARDIZED_VALUES_STR")) == 0) {
				LraSeries.TLra_SeriesInfo[] SeriesInfos = GetDocument().GetChartDataObject().SeriesInfoArray;
				// Needs a non-empty series info array whose first entry is not null. The new title
				// comes from that first entry's vertical axis.
				if (((SeriesInfos != null) ? (int)(SeriesInfos.Length) : 0) > 0 && GetDocument().GetChartDataObject().SeriesInfoArray[0] != null) {
					MainChart.LeftAxis.Title.Caption = this.Chart.GetChartDataObject().SeriesInfoArray[0].GetAxisTitle(LRTypes.TAxes.axVertA);
				}
			}

			SyncChartAndLraSeriesInfo(false, true);
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)(Lra_Functions.TMainFormUpdateMode)(
			Lra_Functions.TMainFormUpdateMode.muLegend));
			UpdateMinMaxValues();
			MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
			MainChart.LeftAxis.Labels = true;
		}

		//----------------------------------------------------------------
		[System.ComponentModel.Browsable(false)]
		public TIndexToChartSeries ChartSeriesClicked {
			get {
				// Reads the field directly. Writes go through SetChartSeriesClicked.
				TIndexToChartSeries _result = default;
				TIndexToChartSeries tempRetVal = m_ChartSeriesClicked;

				_result = tempRetVal;
				return _result;
			}

			[param: System.Runtime.InteropServices.In]
			set {
				SetChartSeriesClicked(value);
			}
		}

	public void FindCorr([System.Runtime.InteropServices.DefaultParameterValue(true)] bool AddNewTab) {
		// Does nothing when HaveNoMemoryForOperation reports true or smart analysis is off.
		// Otherwise it builds a view of the compared chart, finds the measurement by title,
		// standardizes and correlates it, and refreshes at a chosen granularity. It then hands the
		// correlation matrix to that view. Each early return inside the try still resets the
		// cursor, restores the thread settings and hides the wait dialog.
		if (!Lra_Functions.Units.Lra_Functions.HaveNoMemoryForOperation()) {
			bool Found = default;
			int J = default, Series_Num = default, LastInfo, LastSeries;
			LraChartData.TLra_ChartData SmartCorrChart;
			LRView.TLra_TabChartView temp;
			StatisticClasses.TLra_CorrRate[][] CorrMat = null;
			TLra_ChartForm ChartForm;

			if (Lra_Functions.Units.Lra_Functions.bEnableSmartAnalysis) {
				LraChart.TLra_Chart ChartToCompareWith;
				string ChartTitle;
				double StartTime, EndTime;
				Found = CreateAndReturnSmartCorrChart(out ChartToCompareWith, out ChartTitle, out StartTime, out EndTime);
				// Nothing is built if no chart was found or the title is empty. Only the wait
				// dialog is hidden.
				if (!Found || ChartToCompareWith == null || string.IsNullOrEmpty(ChartTitle)) {
					UIGeneralClasses.Units.UIGeneralClasses.HideWaitDialog();
				} else {
					bool TempVal = default;
					TStringList MsgList = null;
					Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor) (-11);
					m_CountStamp = m_CountStamp + 1;
					PrepareForThreadExec();

					try {
						// Correlation matrix refresh stays off while the view is created and
						// refreshed. It is switched back on only after SetSmartCorrData.
						ChartToCompareWith.GetChartDataObject().bRefreshCorrMat = false;
						temp = MainUnitInf.Units.MainUnitInf.MainFormObj.ChartViewFactory.CreateView(ChartToCompareWith);
						ChartForm = temp as TLra_ChartForm;
						SmartCorrChart = ChartForm.GetDocument().GetChartDataObject();
						Series_Num = -1;
						// J counts series across all infos as one flat sequence. On a match the
						// inner break skips the increment, so infos holding 2 and 3 series with a
						// match on the second series of the second info give Series_Num = 3.
						J = 0;
						LastInfo = (SmartCorrChart.SeriesInfoArray != null ? SmartCorrChart.SeriesInfoArray.Length : 0) - 1;
						for (int I = 0; I <= LastInfo; I++) {
							LastSeries = SmartCorrChart[I].GetSeriesCount() - 1;
							for (int K = 0; K <= LastSeries; K++) {
								if (string.CompareOrdinal(((ValuesData.TLra_Values) (SmartCorrChart[I].GetSeries(K))).Title, ChartTitle) == 0) {
									Series_Num = J;
									break;
								}
								J = J + 1;
							}
							if (Series_Num != -1) {
								break;
							}
						}
						if (Series_Num == -1) {
							// MsgList is still null here, so only the form is freed before the
							// message.
							ChartForm.Free();

							Lra_Functions.Units.Lra_Functions.MyMessageBox(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants),
							"LraConstants:UNABLE_TO_LOCATE_MEASUREMENT") + ChartTitle + " ." + Borland.Delphi.Units.System.LoadResString(typeof(
							LraConstants.Units.LraConstants), "LraConstants:ANOTHER_TIME_RANGE"), Borland.Vcl.Units.Forms.Application.Title,
							48);
							
							return;
						}
						MsgList = new TStringList();
						SmartCorrChart.Standardize();
						CorrMat = SmartCorrChart.GoCorrelateAndGetCorrMat(ref MsgList);
						// Granularity is the larger of half the advised value, rounded, and the
						// selected smart granularity. An advised 60 with a selection of 45 gives
						// 45. Math.Round rounds halves to even, so an advised 5 gives 2 rather
						// than 3.
						float granularity = (float) (double) (System.Math.Max((long) System.Math.Round((double) (Lra_Functions.Units.Lra_Functions.AdvicedGranularityForTimeRange(
						(int) (long) (System.Math.Round(EndTime - StartTime)))) / (double) (2)), (long) (GetDocument().GetChartDataObject().SmartCorrSelectedGranularity)));
						// Found is reused to hold the refresh result.
						Found = SmartCorrChart.SetTimeFilterGranuAndRealAndRefresh(-1, -1, granularity, true); 
						ChartToCompareWith.GetChartDataObject().bRefreshCorrMat = false;
						try {
							if (Found) {
								ChartForm.ReadyChartForStandardizedView(ref TempVal);
								((LRView.TLra_ChartView) ChartForm).Refresh();
							}
						} catch (Exception) {
							Found = false;
						}
						if (!Found) {
							ChartForm.Free();
							MsgList.Free();
							Lra_Functions.Units.Lra_Functions.MyMessageBox(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants),
							"LraConstants:NO_DATA_AS_DEFINED"), Borland.Vcl.Units.Forms.Application.Title, 48);
							return;
						}
						// Single chart data counts as one series info. Multi chart data counts its
						// DataObjects, or 0 when that array is null.
						if (GetDocument().GetChartDataObject() is LraChartData.TLra_SingleChartData) {
							GetDocument().GetChartDataObject().NumOfSeriesInfosInSmartCorrBaseGraph = 1;
						} else {
							GetDocument().GetChartDataObject().NumOfSeriesInfosInSmartCorrBaseGraph = ((GetDocument().GetChartDataObject() as LraChartData.TLra_MultiChartData).DataObjects != null ? (int) ((GetDocument().GetChartDataObject() as LraChartData.TLra_MultiChartData).DataObjects.Length) : 0);
						}
						ChartForm.Chart.SetSmartCorrData(true, CorrMat, Series_Num, ChartTitle, GetDocument().GetChartDataObject().SmartCorrUseBaseGraph, GetDocument().GetChartDataObject().SmartCorrTopMeasurements, GetDocument().GetChartDataObject().SmartCorrGoodValue, GetDocument().GetChartDataObject().SmartCorrSelectedGranularity, GetDocument().GetChartDataObject().NumOfSeriesInfosInSmartCorrBaseGraph);
						//-----
						ChartToCompareWith.GetChartDataObject().bRefreshCorrMat = true;
						// In COM server mode the view is never inserted as a tab. The method
						// returns here, so the top-line filtering and the message dialog below are
						// skipped.
						if (Lra_Functions.Units.Lra_Functions.COMServerMode) {
							MsgList.Free();
							return;
						}
						MainUnitInf.Units.MainUnitInf.MainFormObj.InserTab(temp, true, true, null, true);
						MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
						ChartForm.Standardize();
					} finally {
						Borland.Vcl.Units.Forms.Screen.Cursor = 0;
						RestoreSettingsAfterThreadExec();
						UIGeneralClasses.Units.UIGeneralClasses.HideWaitDialog();
					}
					
					//-----Auto-Show only 'good' and top Correlation Lines
					ShowOnlyTopOrGoodCorrLines(ChartForm);
					// Runs after the finally block, so the cursor and the wait dialog have already
					// been restored.
					MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(ChartTitle, true);
					MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
					// MsgList was filled by GoCorrelateAndGetCorrMat. It is shown only when it has
					// entries, in a modal form at a fixed position. The open-dialog counter is
					// raised around ShowModal and lowered in a finally block.
					if (MsgList.Count > 0) {
						MemoMsg.TMemoMsgForm MMsgForm = new MemoMsg.TMemoMsgForm(this);
						try {
							MMsgForm.Init(Borland.Vcl.Units.Forms.Application.Title, Borland.Delphi.Units.System.LoadResString(
							typeof(LraConstants.Units.LraConstants), "LraConstants:NOT_SUFFICIENT_CORR_DATA1"), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants),
							"LraConstants:NOT_SUFFICIENT_CORR_DATA2"), MsgList);
							MMsgForm.Position = Borland.Vcl.TPosition.poDesigned;
							MMsgForm.Left = 270;
							MMsgForm.Top = 326;
							Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal + 1;
							try {
								MMsgForm.ShowModal();
							} finally {
								Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal - 1;
							}
						} finally {
							MMsgForm.Free();
						}
					}
					MsgList.Free();
				}
			}
		}
	}
	//----------------------------------------------------------------
	public void GetFullTimeRangeView(ref LRView.TLra_TabChartView NewChartForm, ref LraSeries.TScaleStruct[] ScaleArray) {
		// Both out values stay null on any early return. On success NewChartForm holds a copy of
		// this chart with its time filter cleared, and ScaleArray holds one SeriesScale per series
		// in series-info order.
		NewChartForm = null;
		ScaleArray = null;
		int I, J, N, LastInfo, LastSeries, ScaleIndex;
		LraSeries.TLra_SeriesInfo SerInfoItem;
		double StartTime = default, EndTime = default;
		LraChart.TLra_Chart NewChart;
		LRTypes.TLra_ChartType ChartType;
		// The breakdown tree and flag are taken off the source chart during AssignExtended and put
		// back in the finally block. The source keeps both whether the copy succeeds or fails.
		LraChartData.TBreakdownTree chartBDTree = this.Chart.GetChartDataObject().ReleaseBDTree();
		bool isBreakdownFlag = this.Chart.GetChartDataObject().BreakdownTree;
		this.Chart.GetChartDataObject().BreakdownTree = false;
		try {

			NewChart = new LraChart.TLra_Chart();
			try {
				NewChart.AssignExtended(this.Chart);
			} catch (Exception) {
				NewChart.Free();
				return;
			}

		} finally {
			this.Chart.GetChartDataObject().AttachDBTree(chartBDTree);
			this.Chart.GetChartDataObject().BreakdownTree = isBreakdownFlag;
		}
		LraChartData.TLra_ChartData dataObj;
		//----------------------
		dataObj = NewChart.GetChartDataObject();
		dataObj.SmartCorrBool = false;
		try {
			dataObj.ClearTimeFilterIfExists();
			dataObj.GetTimeFilter(ref StartTime, ref EndTime);
			// Times are cut to whole seconds, so 10.9 becomes 10. The advised granularity for that
			// span is rounded to a whole number.
			int StartSec = (int) (long) System.Math.Truncate(StartTime);
			int EndSec = (int) (long) System.Math.Truncate(EndTime);
			float granularity = (float) (double) ((long) System.Math.Round((double) (Lra_Functions.Units.Lra_Functions.AdvicedGranularityForTimeRange(
			EndSec - StartSec))));
			dataObj.ChangeGranularity(granularity);
			if (dataObj is LraChartData.TLra_SingleChartData) {
				// FirstTime is cleared on every data object, the single one or each entry of a
				// multi chart.
				dataObj.DataObj.FirstTime = false;
			} else {
				LastInfo = ((dataObj as LraChartData.TLra_MultiChartData).DataObjects != null ? (int) ((dataObj as LraChartData.TLra_MultiChartData).DataObjects.Length) : 0) - 1;
				for (I = 0; I <= LastInfo; I++) {
					(dataObj as LraChartData.TLra_MultiChartData).DataObjects[I].DataObj.FirstTime = false;
				}
			}
		} catch (Exception) {
			NewChart.Free();
			return;
		}
		ChartType = NewChart.GetChartType();
		m_CountStamp = m_CountStamp + 1;
		PrepareForThreadExec();

		try {
			try {
				// Overlay and multi-display charts share the overlay form, multi-series charts use
				// the multi-display form, and any other type falls back to the single chart form.
				switch (ChartType) {
					case LRTypes.TLra_ChartType.ctOverlay:
					case LRTypes.TLra_ChartType.ctMultiDisp:
						NewChartForm = new LraOverlayForm.TLra_OverlayChartForm(this, NewChart);
						break;
					case LRTypes.TLra_ChartType.ctBreakdown:
						NewChartForm = new LraBreakdownForm.TLra_BreakdownForm(this, NewChart);
						break;
					case LRTypes.TLra_ChartType.ctDynamic:
						NewChartForm = new LraDynamicForm.TLra_DynamicForm(this, NewChart);
						break;
					case LRTypes.TLra_ChartType.ctMultiSeries:
						NewChartForm = new LraMultiDispFrm.TLra_MultiDispForm(this, NewChart);
						break;
					default:
						NewChartForm = new LraSingleChartFrm.TLra_SingleChartForm(this, NewChart);
						break;
				}
			} catch (Exception) {
				// A failed form construction frees the chart and nulls the form. The outer finally
				// still restores the thread settings.
				NewChart.Free();
				NewChartForm = null;
				return;
			}
		} finally {
			RestoreSettingsAfterThreadExec();
		}
		// The chart and data object are read again from the new form rather than reused from
		// NewChart.
		NewChart = ((LRView.TLra_ChartView) NewChartForm).GetChartDocument();
		dataObj = NewChart.GetChartDataObject();
		// Two passes are made. The first totals the series to size the array, and the second fills
		// it per info. Infos holding 2 and 3 series give N = 5, with slots 0 to 1 and then 2 to 4.
		N = 0;
		LastInfo = (dataObj.SeriesInfoArray != null ? dataObj.SeriesInfoArray.Length : 0) - 1;
		for (I = 0; I <= LastInfo; I++) {
			SerInfoItem = dataObj[I];
			N = N + ((TList) SerInfoItem.SeriesList).Count;
		}

		System.Array.Resize(ref ScaleArray, N);
		ScaleIndex = 0;
		for (I = 0; I <= LastInfo; I++) {
			SerInfoItem = dataObj[I];
			LastSeries = ((TList) SerInfoItem.SeriesList).Count - 1;
			for (J = 0; J <= LastSeries; J++) {
				ScaleArray[ScaleIndex + J] = SerInfoItem.SeriesList[J].SeriesScale;
			}
			ScaleIndex = ScaleIndex + ((TList) SerInfoItem.SeriesList).Count;
		}
	}
	//----------------------------------------------------------------
	public string GetSeriesTitleByIndex(int Index) {
		// Returns an empty string for a null series list, an index outside 0 to Count-1, or any
		// exception while reading.
		string result = "";
		try {
			if (MainChart.SeriesList == null || Index < 0 || Index >= ((TList) (MainChart.SeriesList)).Count) {
				return result;
			}
			result = MainChart.SeriesList[Index].Title;
		} catch (Exception) {
		}
		return result;
	}
	//------------------------------------------------------------------
	public bool ShowOnlyTopOrGoodCorrLines([System.Runtime.InteropServices.DefaultParameterValue(null)] TLra_ChartForm inChartForm) {
		bool _result = default;
		// A null argument means this form. The overload runs only when the document exists and
		// NoData is false. A null data object makes the ?. test null, which is not false, so it is
		// skipped.
		bool Result = false;
		LraChartData.TLra_ChartData SmartCorrChart;

		if (inChartForm == null) {
			inChartForm = this;
		}
		if (inChartForm.GetDocument() != null) {
			SmartCorrChart = inChartForm.GetDocument().GetChartDataObject();
			if (SmartCorrChart?.NoData == false) {
				Result = ShowOnlyTopOrGoodCorrLines(inChartForm, SmartCorrChart.CorrMat, SmartCorrChart.SmartCorrBaseTitle, SmartCorrChart.SmartCorrBase, SmartCorrChart.SmartCorrUseBaseGraph, SmartCorrChart.NumOfSeriesInfosInSmartCorrBaseGraph, SmartCorrChart.SmartCorrTopMeasurements, SmartCorrChart.SmartCorrGoodValue);
			}
		}
		_result = Result;
		return _result;
	}
	//------------------------------------------------------------------
	public void ExecuteChartOptionsEditor([System.Runtime.InteropServices.DefaultParameterValue(null)] Chart.TChart Chart) {
		// Skipped in COM server mode. It edits the given chart, or MainChart when none is passed.
		// The series references are snapshotted beforehand so that
		// UndoUnwantedChangesTroughChartOptionEditor can compare them after the editor closes.
		object[] OldSeriesList = null;
		int I, LastSeries;
		Chart.TChart EditedChart;
		if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
			// The prepare, show and done update modes bracket the editor run in that order.
			MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)(Lra_Functions.TMainFormUpdateMode)
			Lra_Functions.TMainFormUpdateMode.muChartEditorPrepare);
			if (Chart != null) {
				EditedChart = Chart;
			} else {
				EditedChart = MainChart;
			}
			if (EditedChart != null) {
				ChartOptionEditor.Chart = EditedChart;
				OldSeriesList = new object[((TList) EditedChart.SeriesList).Count];
				LastSeries = ((TList) EditedChart.SeriesList).Count - 1;
				for (I = 0; I <= LastSeries; I++) {
					OldSeriesList[I] = (object) EditedChart.SeriesList[I];
				}
				MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)(Lra_Functions.TMainFormUpdateMode)
				Lra_Functions.TMainFormUpdateMode.muChartEditorShow);
				Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
				try {
					ChartOptionEditor.Execute();
				} finally {
					Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
				}
				MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode((int)(Lra_Functions.TMainFormUpdateMode)
				Lra_Functions.TMainFormUpdateMode.muChartEditorDone);
				// When the unwanted changes are undone, the chart is flagged unchanged. Otherwise
				// the edit is recorded as action 7 and the chart is flagged changed.
				if (UndoUnwantedChangesTroughChartOptionEditor(EditedChart, OldSeriesList)) {
					MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(false);
				} else {
					AddToActionList(7); // 7: graph options (TLra_ActionData.GetActionName)
					MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
				}
			}
		}
	}
	//------------------------------------------------------------------
	public void HandleLeaView() {
		// Leaves note and arrow modes. The cursor is reset to 0 if note mode was active or if any
		// draw-line tool had drawing enabled, and drawing is then turned off on every draw-line
		// tool.
		if (m_ActivateNote == true) {
			Borland.Vcl.Units.Forms.Screen.Cursor = 0;
		}
		m_ActivateNote = false;
		int i;
		int LastTool = ((TList) MainChart.Tools).Count - 1;
		for (i = 0; i <= LastTool; i++) {
			if (MainChart.Tools[i] is TeeTools.TDrawLineTool) {
				if (((TeeTools.TDrawLineTool) (MainChart.Tools[i])).EnableDraw) {
					Borland.Vcl.Units.Forms.Screen.Cursor = 0;
				}
				((TeeTools.TDrawLineTool) (MainChart.Tools[i])).EnableDraw = false;
			}
		}
	}

	public void DeleteSelectedArrow() {
		// Whether a line was selected is read before DeleteSelected. Only tools that had a
		// selection record action 11, so two such tools record it twice.
		int LastTool = ((TList) MainChart.Tools).Count - 1;
		for (int i = 0; i <= LastTool; i++) {
			if (MainChart.Tools[i] is TeeTools.TDrawLineTool) {
				TeeTools.TDrawLineTool LineTool = (TeeTools.TDrawLineTool) (MainChart.Tools[i]);
				bool ArrowDeleted = LineTool.Selected != null;

				LineTool.DeleteSelected();
				if (ArrowDeleted) {
					AddToActionList(11); // 11: drag arrow
				}
			}
		}
	}

	public void NewArrow(object Sender) {
		// Records the new arrow, flags the chart changed, and turns arrow drawing off.
		AddToActionList(10); // 10: add arrow
		MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
		HandleArrowDrowingEna(false);
	}

	public void DragArrow(object Sender) {
		// Only records the drag action. The chart-changed flag is not set here.
		AddToActionList(11); // 11: drag arrow
	}
}
}
