/*
 * Shows two groups of chart series on one chart, the first group on the left vertical axis and the
 * second on the right. In granularity mode it stacks them as two panes joined by a divider the
 * user can drag. GetData builds the series info array from the overlay data object and fills in
 * missing UI rules. It then applies UI info and scaling, and adds series either through the
 * two-group path or through AddSeriesToChartInOverlayGraph when the info count is not two.
 * TileGraph lays out the panes only once, guarded by m_DefaultFirstTiling. Later loads,
 * standardize and unstandardize calls therefore keep the user's divider position. The mouse
 * handlers work as a sequence: hovering near the pane boundary sets the splitter cursor, a press
 * with that cursor starts a drag, moves reposition the axes, and release ends it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;

using Chart;
using Series;
using GanttCh;
using LRTypes;
using LraSeries;
using LraChartData;
using LraChart;
using LraChartForm;

namespace LraOverlayForm
{
	#region Class Declaration

    [Borland.Delphi.TUnitNameAttribute("LraOverlayForm")]
	public class TLra_OverlayChartForm : LraChartForm.TLra_ChartForm
	{
		//////////////////////////////////////////////////////
		//
		// Class fields
		//
		//////////////////////////////////////////////////////
		#region Class Fields
        
        //=========================================================================================
		// Class fields that specific to this class
		//=========================================================================================
        internal int m_OverlayIndex;
        internal int m_FirstLegendPosition;
        internal int m_SecondLinePlacement;
        /// <summary>
        /// True only between a mouse press made while the splitter cursor was showing and the next
        /// mouse release; while true, MainChartMouseMove moves the pane boundary instead of doing
        /// hover handling.
        /// </summary>
        internal bool m_Dragging;
        /// <summary>
        /// Reset to false at the start of every GetData run.
        /// </summary>
        internal bool m_TwoLineLegend;
        /// <summary>
        /// One-shot flag: while true, GetData forces group 0 onto the left axis and group 1 onto
        /// the right axis, then clears it so later reloads keep whatever axis bindings exist.
        /// </summary>
        internal bool m_DefaultVerticalAxesBinding;
        /// <summary>
        /// One-shot flag checked by TileGraph; once the first tiling has run it stays false, so
        /// further TileGraph calls change nothing.
        /// </summary>
        internal bool m_DefaultFirstTiling;

        // cursor shown over the overlay splitter
        internal const Borland.Vcl.TCursor crOverlaySplitter = (Borland.Vcl.TCursor)2020;

		#endregion Class Fields

		//////////////////////////////////////////////////////
		//
		// private section
		//
		//////////////////////////////////////////////////////
		#region Private Section
        
		//=========================================================================================
		//Event Handlers
		//=========================================================================================
        //
		//FormCreate - basic initialization of the form 
        //

		#region FormCreate

        public void FormCreate(System.Object Sender)
		{
	        // The base initialization runs first so MainChart and the inherited state exist before
	        // the overlay settings are applied on top.
	        base.FormCreate(Sender);

            TChart tmpChart = MainChart;
            // The right axis carries the second series group, so it must be visible from the
            // start, not only after tiling.
            tmpChart.RightAxis.Visible = true;
            // Both one-shot flags start true so that the first GetData binds axes and the first
            // TileGraph lays out the two panes.
            m_DefaultVerticalAxesBinding = true;
            m_DefaultFirstTiling = true;
            m_Dragging = false;
		}
        #endregion FormCreate



		//-------------------------------------------------------
        // MainChartAfterDraw
		//-------------------------------------------------------
		#region MainChartAfterDraw
        
        public void MainChartAfterDraw(System.Object Sender)
        {
	        base.MainChartAfterDraw(Sender);
        }

		#endregion MainChartAfterDraw


		//-------------------------------------------------------
        // MainChartMouseMove
		//-------------------------------------------------------
		#region MainChartMouseMove
        
        public void MainChartMouseMove(System.Object Sender, TShiftState Shift, System.Int32 X, System.Int32 Y)
        {
            // While dragging, the mouse Y position becomes the new boundary between the two panes;
            // the hover logic in the else branch is skipped entirely.
            if (m_Dragging)
            {
                TChart tmpChart = MainChart;

                //get the cursor new position in percentage from the chart boundaries
                int tmpPercent = (int)System.Math.Round((Y - ((TeeProcs.TCustomTeePanel)tmpChart).ChartRect.Top) * 100.0d / ((TeeProcs.TCustomTeePanel)tmpChart).ChartHeight);

                // Only 2 to 98 percent is accepted, so neither pane can shrink to zero height;
                // positions outside that range leave the axes where they were.
                if ((tmpPercent < 99) && (tmpPercent > 1))
                {
                    // The left axis's start and the right axis's end are set to the same
                    // percentage, so the two panes always meet at the divider with no gap or
                    // overlap.
                    tmpChart.LeftAxis.StartPosition = tmpPercent;
                    tmpChart.RightAxis.EndPosition = tmpChart.LeftAxis.StartPosition;
                }
            }
            else
            {
                // The splitter cursor appears only in granularity mode, within 4 pixels of the
                // left axis's start position. That is where TileGraph places the boundary between
                // the two panes.
                if ((((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY) && (System.Math.Abs(Y - MainChart.LeftAxis.IStartPos) < 4))
                {
                    // The inherited hover hint is stopped and hidden so it does not appear over
                    // the divider while the splitter cursor is shown.
                    HintTimer.Enabled = false;
                    HintLabel.Visible = false;
                    ((Borland.Vcl.TControl)MainChart).Cursor = crOverlaySplitter;
                }
                else
                {
                    ((Borland.Vcl.TControl)MainChart).Cursor = Borland.Vcl.Units.Controls.crDefault;
	                // Away from the divider the base class handles the move, so normal hover
	                // behaviour is kept outside the splitter zone.
	                base.MainChartMouseMove(Sender, Shift, X, Y);
                }

                ((TeeProcs.TCustomTeePanel)MainChart).OriginalCursor = ((Borland.Vcl.TControl)MainChart).Cursor;
            }
        }

		#endregion MainChartMouseMove


		//-------------------------------------------------------
        // MainChartMouseDown
		//-------------------------------------------------------
		#region MainChartMouseDown
        
        public void MainChartMouseDown(System.Object Sender, TMouseButton Button, TShiftState Shift, System.Int32 X, System.Int32 Y)
        {
            base.MainChartMouseDown(Sender, Button, Shift, X, Y);
            // A drag starts only if the hover logic had already set the splitter cursor before the
            // press; the base handler runs first either way. Setting CancelMouse to the same flag
            // stops the chart's own handling of a press that begins a drag.
            m_Dragging = (((Borland.Vcl.TControl)MainChart).Cursor == crOverlaySplitter);
            ((TeeProcs.TCustomTeePanel)MainChart).CancelMouse = m_Dragging;                        
        }                

		#endregion MainChartMouseDown


		//-------------------------------------------------------
        // MainChartMouseUp
		//-------------------------------------------------------
		#region MainChartMouseUp
        public void MainChartMouseUp(System.Object Sender, TMouseButton Button, TShiftState Shift, System.Int32 X, System.Int32 Y)
        {
            base.MainChartMouseUp(Sender, Button, Shift, X, Y);
            // Ends any drag and clears CancelMouse so the chart's normal mouse handling returns
            // with the next press.
            m_Dragging = false;
            ((TeeProcs.TCustomTeePanel)MainChart).CancelMouse = false;
        }

		#endregion MainChartMouseUp


		//-------------------------------------------------------
        // MainChartGetLegendPos
		//-------------------------------------------------------
		#region MainChartGetLegendPos
        public void MainChartGetLegendPos(TCustomChart Sender, System.Int32 Index, ref System.Int32 X, ref System.Int32 Y, ref System.Int32 XColor)
        {
        }

		#endregion MainChartGetLegendPos


		//-------------------------------------------------------
		//MainChartGetLegendRect
		//-------------------------------------------------------
		#region MainChartGetLegendRect
        public void MainChartGetLegendRect(TCustomChart Sender, ref TRect Rect)
        {
            base.MainChartGetLegendRect(Sender, ref Rect);
        }
		#endregion MainChartGetLegendRect


		//-------------------------------------------------------
        // ChartSettingsExecute
		//-------------------------------------------------------
		#region ChartSettingsExecute

		public void ChartSettingsExecute(System.Object Sender)
		{
			// Instead of opening a settings dialog, this shows an information message box titled
			// with the application title.
			Lra_Functions.Units.Lra_Functions.MyMessageBox((string)LraConstants.Units.LraConstants.CANT_CHANGE_SETTINGS2, Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONINFORMATION);
		}

		#endregion ChartSettingsExecute



		//=========================================================================================
		//Auxilary methods
		//=========================================================================================
		//-------------------------------------------------------
        // TileGraph, MakeMultiLine
		//-------------------------------------------------------
		#region TileGraph
        internal void TileGraph([System.Runtime.InteropServices.DefaultParameterValue(null)]TChart AChart)
        {
            // Lays out granularity mode as two stacked panes. The left axis takes the lower half
            // (50 to 100 percent from the top) and the right axis the upper half (0 to 50). Every
            // chart series from m_OverlayIndex onward moves to the right axis. The body runs only
            // while m_DefaultFirstTiling is true, so the first call after creation sets the layout
            // and later calls change nothing.
            int i, j;

            // A null argument means the form's own MainChart; CustomActionAfterLoadFromFile passes
            // a specific chart instead.
            if (AChart == null)
            {
                AChart = MainChart;
            }

            if (m_DefaultFirstTiling)
            {
                TeEngine.TChartAxis tmpLAxis = AChart.LeftAxis;
                tmpLAxis.StartPosition = 50.0;
                tmpLAxis.EndPosition = 100.0;
                tmpLAxis.Title.Font.Size = 8;
                // Spaces in the axis title become line breaks so a long caption fits beside a pane
                // that is only half the chart height.
                tmpLAxis.Title.Caption = MakeMultiLine(AChart.LeftAxis.Title.Caption);

                TeEngine.TChartAxis tmpRAxis = AChart.RightAxis;
                tmpRAxis.Grid.Visible = true;
                tmpRAxis.StartPosition = 0.0;
                tmpRAxis.EndPosition = 50.0;
                tmpRAxis.Title.Caption = MakeMultiLine(MainChart.RightAxis.Title.Caption);
                // The right title uses the left title's angle, so both stacked panes show their
                // titles the same way.
                tmpRAxis.Title.Angle = MainChart.LeftAxis.Title.Angle;
                tmpRAxis.Title.Font.Size = 8;

                // m_OverlayIndex is the chart index of the first series of the second group, as
                // set by GetData or AddSeriesToChartInOverlayGraph. Every chart series from there
                // to the end moves to the right axis, the upper pane.
                for (j = m_OverlayIndex; j <= ((TeEngine.TCustomAxisPanel)AChart).SeriesCount() - 1; j++)
                {
                    ((TeEngine.TCustomAxisPanel)AChart).get_Series(j).VertAxis = TeEngine.TVertAxis.aRightAxis;
                }

                TeEngine.TVertAxis tmpVertAxis = TeEngine.TVertAxis.aRightAxis;

                // Besides the chart series, the series info object for group 1 is told its series
                // use the right axis.
                LraChartData.TLra_ChartData tmpLRADataObject = this.Chart.GetChartDataObject();

                LraSeries.TLra_SeriesInfo[] tmpArr = tmpLRADataObject.SeriesInfoArray;
                                    
                if (tmpArr != null) 
                {
                    // Index 1 is the second group; this relies on the array having at least two
                    // entries, which GetData checks before adding series.
                    LraSeries.TLra_SeriesInfo tmpSeriesInfo = tmpArr[1];
                    int tmpSerieSCount = tmpSeriesInfo.GetSeriesCount();

                    // loop on all samples in the right axis, starting from the first
                    // this is important to retain the original sample order
                    // overlay assumes that samples in first axis always got first indexes . . .
                    for (i = 0; i <= (tmpSerieSCount - 1); i++)
                    {
                        tmpSeriesInfo = tmpArr[1];
                        tmpSeriesInfo.SetSeriesVertAxis(i, tmpVertAxis);
                    }
                }

                // Small fixed side margins leave room for the multi-line axis titles.
                AChart.MarginLeft = 5;
                AChart.MarginRight = 5;

                AChart.LeftAxis.Labels = true;

                HandleAxisIfOnStandardize();
                // Clearing the flag here makes every later TileGraph call a no-op, so the divider
                // position set by dragging is not reset by standardize, unstandardize or a reload.
                m_DefaultFirstTiling = false;
            }
        }



		//-------------------------------------------------------
        //  MakeMultiLine
		//-------------------------------------------------------
		#region MakeMultiLine
	    internal System.String MakeMultiLine(System.String InputStr)
	    {
	        // Returns a copy of InputStr with every space replaced by TeeChart's line separator,
	        // keeping all other characters. Example: "Flow rate avg" becomes three lines "Flow",
	        // "rate", "avg". A null input gives an empty string, because len is 0 and an empty
	        // char array is used.
	        int j;

            string tmpStr2;

	        int len = InputStr != null ? InputStr.Length : 0;

            char[] tmpStr = new char[len];

	        for (j = 1; j <= len; j++)
	        {
	            if (InputStr[j - 1] == ' ')
                {
                     tmpStr[j - 1] = TeEngine.Units.TeEngine.TeeLineSeparator;
                }
	            else
                {
                     tmpStr[j - 1] = InputStr[j - 1];
                }
            }

            tmpStr2 = new string(tmpStr);
	        return tmpStr2;
	    }
		#endregion MakeMultiLine
        
		#endregion TileGraph
        

        
		//-------------------------------------------------------
        // ApplyAllUIInfo
		//-------------------------------------------------------
		#region ApplyAllUIInfo
        
        protected internal override void ApplyAllUIInfo()
        {
            // Applies stored UI info to each series info entry by its index, skipping null
            // entries. HandleScaleAndStandardize runs afterwards because it reads the PUIInfo
            // values those calls set.
            int n;            
            
            TLra_SeriesInfo[] tmpInfo = GetTheSeriesInfoArray();
                        
            if (tmpInfo != null)
            {
                for (n = 0; n <= (tmpInfo.Length - 1); n++)
                {
                    if (tmpInfo[n] != null)
                    {
                        ApplyUIInfo(n, tmpInfo[n]);
                    }
                }
            }
            HandleScaleAndStandardize();
        }
        
        #endregion ApplyAllUIInfo
        
        
		//-------------------------------------------------------
        // GetAvailableDisplays
		//-------------------------------------------------------
		#region GetAvailableDisplays
        
		protected internal override TDisplayOptions[] GetAvailableDisplays()
		{
			// Builds the fixed table of nine display options. Every entry starts as a plain
			// standard display with value set 0 and all flags false. Entries 1, 2, 6 and 8 then
			// get their own display type with the default value set; entries 0, 3, 4, 5 and 7 stay
			// standard.
			int tmpDispIndex;

			TDisplayOptions[] tmpAvailDispArr = new TDisplayOptions[9];

			for (tmpDispIndex = 0; tmpDispIndex <= 8; tmpDispIndex++)  
			{
				tmpAvailDispArr[tmpDispIndex].DisplayType = TDisplayType.StandardDisplay;
				tmpAvailDispArr[tmpDispIndex].DisplayValuesSet = 0;
				tmpAvailDispArr[tmpDispIndex].DisplayValIsMsr = false;
				tmpAvailDispArr[tmpDispIndex].AbsoluteTime = false;
				tmpAvailDispArr[tmpDispIndex].BDMsrShow = false;
			}

			tmpAvailDispArr[1].DisplayType = TDisplayType.NoSinceUnstable;
			tmpAvailDispArr[1].DisplayValuesSet = TDisplayValuesSet.DefaultSet;

			tmpAvailDispArr[2].DisplayType = TDisplayType.Severity;
			tmpAvailDispArr[2].DisplayValuesSet = TDisplayValuesSet.DefaultSet;

			tmpAvailDispArr[6].DisplayType = TDisplayType.Flow;
			tmpAvailDispArr[6].DisplayValuesSet = TDisplayValuesSet.DefaultSet;

			tmpAvailDispArr[8].DisplayType = TDisplayType.BDNDstMode;
			tmpAvailDispArr[8].DisplayValuesSet = TDisplayValuesSet.DefaultSet;

			return tmpAvailDispArr;
		}
        #endregion GetAvailableDisplays
        

		//-------------------------------------------------------
        // GetCurrentDisplayType
		//-------------------------------------------------------
		#region GetCurrentDisplayType
        protected internal override TDisplayType GetCurrentDisplayType()
        {
            // The display type of the whole overlay is taken from the first group only; without a
            // series info array it falls back to StandardDisplay.
            TDisplayType result;

            LraSeries.TLra_SeriesInfo[] tmpSeriesInfoArr = GetTheSeriesInfoArray();
                
            if (tmpSeriesInfoArr != null)
            {
                result = tmpSeriesInfoArr[0].DisplayType;
            }
            else
            {
                result = TDisplayType.StandardDisplay;
            }

            return result;
        }
        #endregion GetCurrentDisplayType
        

		//-------------------------------------------------------
        // HandleScaleAndStandardize
		//-------------------------------------------------------
		#region HandleScaleAndStandardize
        protected internal void HandleScaleAndStandardize()
        {
            // Pairs each data object in the multi-chart data with the series info at the same
            // index and decides how every series in it is scaled. Saved scales from
            // OldVersionScaleArray win when their count matches. Otherwise standardizing comes
            // first, then scaling, then the scale stored in the series' PUIInfo. Indexes with no
            // series info are skipped.
            LraChartData.TLra_ChartData tmpChartData;
            LraSeries.TLra_SeriesInfo tmpSeriesInfo;
            int i, j;
            bool tmpDoScaling;
            bool tmpDoStandardize;
            bool tmpManual;
            LraSeries.TLra_Series tmpLRASeries;

            LraSeries.TLra_SeriesInfo[] tmpSeriesInfoArray;
 	
	        // The loop count comes from the document's data objects, not from the series info
	        // array; the null check below skips any index whose series info is missing.
	        LraChartData.TLra_ChartData[] tmpDataArray = (GetDocument().GetChartDataObject() as LraChartData.TLra_MultiChartData).DataObjects;

	        int tmpCount = tmpDataArray != null ? tmpDataArray.Length : 0;
    
	        tmpSeriesInfoArray = null;
	        for (i = 0; i <= tmpCount - 1; i++)
            {
                tmpChartData = (GetDocument().GetChartDataObject() as LraChartData.TLra_MultiChartData).DataObjects[i];
                tmpSeriesInfoArray = GetTheSeriesInfoArray();
                
                if ((tmpSeriesInfoArray == null) || 
                tmpSeriesInfoArray[i] == null) continue;
                
                tmpSeriesInfo = tmpSeriesInfoArray[i];
                tmpDoScaling = tmpChartData.DoScaling;
                tmpDoStandardize = tmpChartData.StandardizedBool;
                LraSeries.TScaleStruct[] tmpScaleStructArray = tmpChartData.OldVersionScaleArray;

                // Saved scales are used only when there is exactly one per series. Example: 3
                // saved scales and 3 series restores all three directly; 2 saved scales and 3
                // series ignores them and goes through the per-series rules.
                if ((tmpScaleStructArray != null ? tmpScaleStructArray.Length : 0) == tmpSeriesInfo.GetSeriesCount())
                {
                    for (j = 0; j <= tmpSeriesInfo.GetSeriesCount() - 1; j++)
                    {
                        tmpSeriesInfo.GetSeries(j).SeriesScale = tmpChartData.OldVersionScaleArray[j];
                    }
                }
                else
                {
                    for (j = 0; j <= tmpSeriesInfo.GetSeriesCount() - 1; j++)
                    {
                        tmpLRASeries = tmpSeriesInfo.GetSeries(j);
                        // Standardizing takes priority; when it is on, scaling and stored scales
                        // are not looked at for this series.
                        if (tmpDoStandardize)
                        {
                            tmpSeriesInfo.StandardizeOneSeries(j);
                        }
                        else
                        {
                            if (tmpDoScaling)
                            {
                                TDisplayType tmpDisplayType = tmpSeriesInfo.DisplayType;

                                // Display types strictly after Severity and before the member just
                                // ahead of Flow always keep the stored scale, so this relies on
                                // TDisplayType's declared order. A series without PUIInfo has
                                // nothing stored and is auto-scaled.
                                if ((tmpDisplayType > TDisplayType.Severity) && (tmpDisplayType < TDisplayType.Flow - 1)) tmpManual = false;
                                else
                                if (tmpLRASeries.PUIInfo == null) tmpManual = true;
                                else
                                {
                                    UIInfoMsr.TScaleStat sc = tmpLRASeries.PUIInfo.ScaleStat;

                                    // An undefined scale state, or one from SCALE_AUTO up to but not
                                    // including SCALE_STD, counts as not set by the user and is
                                    // auto-scaled. Any later state keeps the stored PUIInfo.Scale.
                                    // This depends on the enum order of TScaleStat.
                                    if ((sc == UIInfoMsr.TScaleStat.SCALE_UNDEFINED) || ((sc >= UIInfoMsr.TScaleStat.SCALE_AUTO) && (sc < UIInfoMsr.TScaleStat.SCALE_STD)))
                                        tmpManual = true;
                                    else tmpManual = false;
                                }

                                // tmpManual true runs AutoScaleOneSeries. Otherwise the stored
                                // PUIInfo.Scale is applied, and only when PUIInfo exists; a series
                                // with neither keeps its current scale.
                                if (tmpManual) tmpSeriesInfo.AutoScaleOneSeries(j);
                                else if (tmpLRASeries.PUIInfo != null)
                                tmpSeriesInfo.SetScaleForSeries(j, tmpLRASeries.PUIInfo.Scale);
                            }
                            else
                            {
                                // With scaling off, the stored scale is still reapplied so series
                                // keep the scale saved in their UI info.
                                if (tmpLRASeries.PUIInfo != null)
                                {
                                    tmpSeriesInfo.SetScaleForSeries(j, tmpLRASeries.PUIInfo.Scale);
                                }
                            }
                        }
                    }
                }

                // The saved scales are dropped after their first use, so later calls go through
                // the per-series rules.
                tmpChartData.OldVersionScaleArray = null;
            }                    
        }
        #endregion HandleScaleAndStandardize
        
        

		//-------------------------------------------------------
        // CustomActionAfterLoadFromFile
		//-------------------------------------------------------
		#region CustomActionAfterLoadFromFile
	    protected internal override System.Boolean CustomActionAfterLoadFromFile(TChart AChart)
	    {
            // Re-tiles a chart that was just loaded from file when in granularity mode. Any
            // exception from tiling is caught and reported as a false result rather than passed on
            // to the caller.
            bool result = true;

            try
            {
                if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY)
                {
                    TileGraph(AChart);
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
	   }
		#endregion CustomActionAfterLoadFromFile
        

        
		//-------------------------------------------------------
		// LoadChartFromCFGFile
		//-------------------------------------------------------
		#region LoadChartFromCFGFile
        public override void LoadChartFromCFGFile(System.String ChartFileName, [System.Runtime.InteropServices.DefaultParameterValue(true)]System.Boolean bUpdateFromChart)
        {
            // The base load runs first so the chart type and axes come from the file before the
            // panes are laid out; TileGraph only has an effect if it has not tiled yet.
            base.LoadChartFromCFGFile((string)ChartFileName, bUpdateFromChart);
            if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY)
            {
                TileGraph(null);
            }
        }
        #endregion LoadChartFromCFGFile
        

        
		//-------------------------------------------------------
		// Standardize
		//-------------------------------------------------------
		#region Standardize
        public override void Standardize()
        {
            // In granularity mode the pane layout is requested again after standardizing. Since
            // TileGraph acts only once, this matters only when no tiling has happened yet.
            base.Standardize();
            
            if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY)
            {
                TileGraph(null);
            }
        }
        #endregion Standardize
        
        
        
		//-------------------------------------------------------
		// UnStandardize
		//-------------------------------------------------------
		#region UnStandardize
        public override void UnStandardize()
        {
            // Mirrors Standardize: the base undoes standardizing, then granularity mode asks for
            // tiling, which runs only if it has not run before.
            base.UnStandardize();
            if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY)
            {
                TileGraph(null);
            }
        }
        #endregion UnStandardize
        
        
        
		//-------------------------------------------------------
        // GetData
		//-------------------------------------------------------
		#region GetData
        protected internal override void GetData()
        {
            // Rebuilds the chart from the overlay data object. It fills the series info array and
            // throws ELra_NoDataException, with NoData set, when the array is null or either of
            // its first two groups is empty. It then makes sure every filter has UI rules, resets
            // the colour table and applies UI info and scaling. Last, it adds series either
            // through the overlay path or through the two-group left/right path.
            int n, m;
            int maxIndex = 0;
            TeEngine.TChartSeries tmpSerie;
            bool tmpOverlayGraph = false;
            
            // NoData is cleared up front so a previous failed load does not leave menus disabled;
            // it is set again below if there is nothing to show.
            this.Chart.GetChartDataObject().NoData = false;
            m_ChartFromFile = false;
            
            InitChart();
            
            LraChartForm.TChartFormUIRules tmpUIInfo;

            m_TwoLineLegend = false;
            
            // The cast expects this chart's data object to be a TLra_OverlayData;
            // GetSeriesInfoArray builds the series info array for the current DisplayOptions.
            TLra_OverlayData tmpData = this.Chart.GetChartDataObject() as TLra_OverlayData;
            
            tmpData.GetSeriesInfoArray(DisplayOptions);
            
            TLra_SeriesInfo[] tmpSeriesInfoArr = GetTheSeriesInfoArray();

            // Both the first and second group must have at least one series; later steps index [0]
            // and [1] freely after this check.
            if ((tmpSeriesInfoArr == null) || (tmpSeriesInfoArr[0].GetSeriesCount() <= 0) || (tmpSeriesInfoArr[1].GetSeriesCount() <= 0))
            {
                this.Chart.GetChartDataObject().NoData = true;
                throw new ELra_NoDataException((string)LraConstants.Units.LraConstants.NO_DATA_TO_BE_DISPLAYED);
            }
                                    
            m_TimeBasedXAxis = tmpSeriesInfoArr[0].HasTimeBasedXAxis;
            // One UI info slot per series info group. Slots with no rules get new rules that share
            // the form's m_ColorTable, so all groups draw from the same colour table.
            m_UIInfos.FilterCount = tmpSeriesInfoArr != null ? tmpSeriesInfoArr.Length : 0;
            for (n = 0; n <= m_UIInfos.FilterCount - 1; n++)
            {
                if (m_UIInfos[n].UIInfosRules == null)  
                {
                    tmpUIInfo = new TChartFormUIRules();
                    m_UIInfos[n].UIInfosRules = tmpUIInfo;
                    tmpUIInfo.ColorTable = m_ColorTable;
                }
            }   
            
            // The colour table is reset before UI info is applied, so colours are handed out again
            // from the start on each reload.
            m_ColorTable.Init();
            ApplyAllUIInfo();
            
            // For granularity and the four overlay layouts, any group count other than two goes
            // through AddSeriesToChartInOverlayGraph, which places each group itself. The
            // two-group code below is skipped in that case.
            if ((((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY) ||
            (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_OVERLAY_FIXED_WIDTH)  || 
            (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_OVERLAY_EQUAL_WIDTH)  ||
            (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_OVERLAY_EQUAL_HEIGHT) ||
            (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_OVERLAY_FIXED_HEIGHT))
            {
                if ((tmpSeriesInfoArr != null ? tmpSeriesInfoArr.Length : 0) != 2)  
                {
                    AddSeriesToChartInOverlayGraph();
                    tmpOverlayGraph = true;
                }
            }
            
            if (!tmpOverlayGraph)
            {
                int tmpMaxGanttSerieIndex = -1;

                // AxesTitles index 1 is the bottom axis, 2 the left and 3 the right, matching the
                // SetAxisTitle calls. An empty title is filled from the matching group's own axis
                // title, while a title set in the document is kept.
                if (string.IsNullOrEmpty(GetDocument().GetChartDataObject().AxesTitles[1]))  
                {
                    tmpSeriesInfoArr = GetTheSeriesInfoArray();
                    if (tmpSeriesInfoArr != null)
                    {
                        GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.DA_BOTTOM_AXIS, tmpSeriesInfoArr[0].GetAxisTitle(TAxes.AX_X_AXIS));
                    }
                }

                // On the first load only, every series of group 0 is bound to the left axis;
                // afterwards the existing bindings are left alone.
                if (m_DefaultVerticalAxesBinding && (tmpSeriesInfoArr != null))  
                {
                    for (n = 0; n <= (tmpSeriesInfoArr[0].GetSeriesCount() - 1); n++)
                    {
                        tmpSeriesInfoArr[0].SeriesList[n].VertAxis = TeEngine.TVertAxis.aLeftAxis;
                    }
                }

                if (string.IsNullOrEmpty(GetDocument().GetChartDataObject().AxesTitles[2])) 
                {
                    GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.DA_LEFT_AXIS, tmpSeriesInfoArr[0].GetAxisTitle(TAxes.AX_Y_AXIS));
                }

                AddSeriesToChart(0, tmpSeriesInfoArr[0], TeEngine.THorizAxis.aBottomAxis, TeEngine.TVertAxis.aLeftAxis);

                // After group 0 is added, the chart's series count is the chart index where group
                // 1 will begin; it becomes m_OverlayIndex below.
                maxIndex = ((TeEngine.TCustomAxisPanel)MainChart).SeriesCount();
                for (m = 0; m <= (maxIndex - 1); m++)
                {
                    tmpSerie = ((TeEngine.TCustomAxisPanel)MainChart).get_Series(m);
                    if (tmpSerie is Series.TCustomSeries)
                    {
                        LraChartForm.TLra_ChartForm.InitializeSeriesPointer(((Series.TCustomSeries)tmpSerie).Pointer);
                        // Gantt series get rectangle pointers, and the highest measurement series
                        // index among them is tracked to size the right axis afterwards.
                        if (tmpSerie is TGanttSeries)
                        {
                            ((Series.TCustomSeries)tmpSerie).Pointer.Style = TeEngine.TSeriesPointerStyle.psRectangle;
                            int tmpIndex = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(tmpSerie).SeriesIndex;
                            if (tmpIndex > tmpMaxGanttSerieIndex)
                            {
                                tmpMaxGanttSerieIndex = tmpIndex;
                            }
                        }
                        // In BDNDstMode pointers are hidden so only the lines are drawn.
                        if (GetCurrentDisplayType() == TDisplayType.BDNDstMode)
                        {
                            ((Series.TCustomSeries)tmpSerie).Pointer.Visible = false;
                        }
                    }
                }

                TeEngine.TVertAxis tmpVertAxis;
                tmpVertAxis = TeEngine.TVertAxis.aRightAxis;
                tmpSeriesInfoArr = GetTheSeriesInfoArray();

                if (m_DefaultVerticalAxesBinding && (tmpSeriesInfoArr != null))  
                {
                    for (n = 0; n <= (tmpSeriesInfoArr[1].GetSeriesCount() - 1); n++)
                    {
                        tmpSeriesInfoArr[1].SeriesList[n].VertAxis = TeEngine.TVertAxis.aRightAxis;
                    }
                }
                // The binding flag is cleared only after both groups have been bound, making
                // default binding a first-load-only step.
                m_DefaultVerticalAxesBinding = false;
                if (tmpSeriesInfoArr != null)  
                {
                    if (string.IsNullOrEmpty(GetDocument().GetChartDataObject().AxesTitles[3]))  
                    {
                        GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.DA_RIGHT_AXIS, tmpSeriesInfoArr[1].GetAxisTitle(TAxes.AX_Y_AXIS));
                    }
                    AddSeriesToChart(1, tmpSeriesInfoArr[1], TeEngine.THorizAxis.aBottomAxis, tmpVertAxis);
                }

                // TileGraph uses this index to move every series from here on, that is group 1, to
                // the right axis.
                m_OverlayIndex = maxIndex;

                // Granularity mode stacks the panes; other modes share one plot area, and if the
                // right axis is showing both grids are turned off so two differently scaled grids
                // do not overlap.
                if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY)
                {
                    TileGraph(null);
                }
                else 
                    if (MainChart.RightAxis.Visible == true)
                    {
                        MainChart.LeftAxis.Grid.Visible = false;
                        MainChart.RightAxis.Grid.Visible = false;
                    }

                // The second group gets the same pointer and Gantt handling as the first, and its
                // lines are also forced to a solid pen.
                for (m = maxIndex; m <= (((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1); m++)
                {
                    tmpSerie = ((TeEngine.TCustomAxisPanel)MainChart).get_Series(m);
                    if (tmpSerie is Series.TCustomSeries)
                    {
                        LraChartForm.TLra_ChartForm.InitializeSeriesPointer(((Series.TCustomSeries)tmpSerie).Pointer);
                        if (tmpSerie is TGanttSeries)
                        {
                            ((Series.TCustomSeries)tmpSerie).Pointer.Style = TeEngine.TSeriesPointerStyle.psRectangle;
                            int tmpIndex = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(tmpSerie).SeriesIndex;
                            if (tmpIndex > tmpMaxGanttSerieIndex)
                            {
                                tmpMaxGanttSerieIndex = tmpIndex;
                            }
                        }
                        if (GetCurrentDisplayType() == TDisplayType.BDNDstMode)
                        {
                            ((Series.TCustomSeries)tmpSerie).Pointer.Visible = false;
                        }
                        ((Series.TCustomLineSeries)tmpSerie).LinePen.Style = Borland.Vcl.TPenStyle.psSolid;
                    }
                }

                // When any Gantt series exists, the right axis gets a fixed, hidden range from 0
                // to the highest Gantt index plus 10. Example: highest index 4 gives a maximum of
                // 14.
                if (tmpMaxGanttSerieIndex >= 0)
                {
                    MainChart.RightAxis.Automatic = false;
                    MainChart.RightAxis.Maximum = (tmpMaxGanttSerieIndex + 9 + 1);
                    MainChart.RightAxis.Minimum = 0.0;
                    MainChart.RightAxis.Visible = false;
                }
            }

            SetChart3D(false);

            // With exactly two legend items, each axis line takes the colour of a series. The left
            // axis uses series 0; the right uses the series at maxIndex, which in the two-group
            // path is the first series of group 1.
            m_NumLegendItems = ((TeEngine.TCustomAxisPanel)MainChart).SeriesCount();
            if (m_NumLegendItems == 2)
            {
                ((Borland.Vcl.TPen)MainChart.LeftAxis.Axis).Color = ((TeEngine.TCustomAxisPanel)MainChart).get_Series(0).SeriesColor;
                ((Borland.Vcl.TPen)MainChart.RightAxis.Axis).Color = ((TeEngine.TCustomAxisPanel)MainChart).get_Series(maxIndex).SeriesColor;
            }
            // Legend rows are about half the item count, using Math.Round, which rounds halves to
            // even. Example: 5 items gives 3.0, so 3 rows; 4 items gives 2.5, so 2 rows.
            MainChart.Legend.MaxNumRows = (int)System.Math.Round(m_NumLegendItems / 2.0 + 0.5);

            // No series counts as clicked after a reload.
            ChartSeriesClicked = LraChartForm.Units.LraChartForm.InitIndexToChartSeries(-1, -1);
            
            // The bottom title is saved before the smart-correlation step; if that step leaves the
            // document's bottom title empty, the saved text is restored to the axis.
            string tempstring = (string)GetDocument().GetChartDataObject().AxesTitles[1];

            if (this.Chart.GetChartDataObject().SmartCorrBool)
            { 
                HandleSmartCorrAfterGetData();
            }
	   
            if (!string.IsNullOrEmpty(GetDocument().GetChartDataObject().AxesTitles[1]))  
            {
                MainChart.BottomAxis.Title.Caption = GetDocument().GetChartDataObject().AxesTitles[1];
            }
            else
            {
                MainChart.BottomAxis.Title.Caption = tempstring; 
            }
 
            // Left and right captions always follow the document titles, including ones filled in
            // from the groups above.
            MainChart.LeftAxis.Title.Caption = GetDocument().GetChartDataObject().AxesTitles[2];
            MainChart.RightAxis.Title.Caption = GetDocument().GetChartDataObject().AxesTitles[3];
            HandleAxisIfOnStandardize();
            m_UIInfos.EnforceMaxCount();
            AfterGetData();
        }
        #endregion GetData
        
        
        
		//-------------------------------------------------------
		// AddSeriesToChartInOverlayGraph
		//-------------------------------------------------------
		#region AddSeriesToChartInOverlayGraph
	    public void AddSeriesToChartInOverlayGraph()
	    {
            // Adds every series info group to the chart, used when the overlay has other than two
            // groups. Each group's Y title is set to the common values title. Groups with Gantt
            // series go on the right axis and all others on the left. After each group, pointers
            // are initialized, and the right axis range is fixed when any Gantt series has been
            // seen so far.
            int i, index, maxIndex;
            TeEngine.TChartSeries tmpSerie;
            
            int tmpMaxGanttSerieIndex = -1;
            TeEngine.TVertAxis tmpVertAxis;
	    
            TLra_SeriesInfo[] tmpSeriesInfoArr = GetTheSeriesInfoArray();

            if (tmpSeriesInfoArr != null) 
            {
                for (i = 0; i <= (tmpSeriesInfoArr != null ? tmpSeriesInfoArr.Length : 0) - 1; i++)
                {
                    tmpSeriesInfoArr[i].SetAxisTitle(TAxes.AX_Y_AXIS, (string)LraConstants.Units.LraConstants.VALUES_TITLE);
                    tmpVertAxis = TeEngine.TVertAxis.aLeftAxis;
                    if (tmpSeriesInfoArr[i].HasGanttSeries())
                    {
                        tmpVertAxis = TeEngine.TVertAxis.aRightAxis;
                    }
                    AddSeriesToChart(i, tmpSeriesInfoArr[i], TeEngine.THorizAxis.aBottomAxis, tmpVertAxis);

                    // maxIndex becomes the total series count of all earlier groups, which is the
                    // chart index of this group's first series. This assumes each group adds
                    // exactly GetSeriesCount series, in order. Example: counts 3, 2 and 4 give
                    // group 2 a start of 5 and chart indexes 5 to 8.
                    index = i;
                    maxIndex = 0;
                    if (index > 0)
                    {
                        do
                        {
                            maxIndex += tmpSeriesInfoArr[index - 1].GetSeriesCount();
                            index--;
                        }
                        while (index > 0);
                    }

                    // Only the last group's start index is kept as m_OverlayIndex, so in
                    // granularity mode TileGraph moves just that last group to the right axis.
                    if (i == (tmpSeriesInfoArr != null ? tmpSeriesInfoArr.Length : 0) - 1)
                    {
                        m_OverlayIndex = maxIndex;
                    }

                    for (index = maxIndex; index <= (maxIndex + tmpSeriesInfoArr[i].GetSeriesCount() - 1); index++)
                    {
                        tmpSerie = ((TeEngine.TCustomAxisPanel)MainChart).get_Series(index);
                        if (tmpSerie is Series.TCustomSeries)
                        {
                            LraChartForm.TLra_ChartForm.InitializeSeriesPointer(((Series.TCustomSeries)tmpSerie).Pointer);
                            if (tmpSerie is TGanttSeries)
                            {
                                ((Series.TCustomSeries)tmpSerie).Pointer.Style = TeEngine.TSeriesPointerStyle.psRectangle;
                                int tmpIndex = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(tmpSerie).SeriesIndex;
                                if (tmpIndex > tmpMaxGanttSerieIndex)
                                {
                                    tmpMaxGanttSerieIndex = tmpIndex;
                                }
                            }                            
                        }
                    }

                    // tmpMaxGanttSerieIndex carries over between groups, so this range is
                    // recomputed after each group from the highest Gantt index found so far.
                    if (tmpMaxGanttSerieIndex >= 0)
                    {
                        MainChart.RightAxis.Automatic = false;
                        MainChart.RightAxis.Maximum = (tmpMaxGanttSerieIndex + 9 + 1);
                        MainChart.RightAxis.Minimum = 0.0;
                        MainChart.RightAxis.Visible = false;
                    }
                }
            }
            
            // In granularity mode the panes are laid out once all groups are added, subject to
            // TileGraph's one-time guard.
            if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY)
            {
                TileGraph(null);
            }
        }
		#endregion AddSeriesToChartInOverlayGraph
        
        
		//-------------------------------------------------------
		// UpdateMenus
		//-------------------------------------------------------
		#region UpdateMenus
        public override void UpdateMenus()
        {
            // With no data, the popup menus are disabled and none of the action states below are
            // updated.
            if (this.Chart.GetChartDataObject().NoData)
            {
                DisablePopUpMenus();
            }
            else
            {
                base.UpdateMenus();
                actionOverlay.Enabled = true;
                ActionGranularity.Enabled = true;
                // The Standardize action is checked from the document's data, hidden in
                // granularity mode and otherwise shown. Its enabled state is stored in
                // m_ActionStandardizeEn rather than set on the action here.
                ActionStandardize.Checked = GetDocument().GetChartDataObject().StandardizedBool;
                m_ActionStandardizeEn = this.Chart.GetChartDataObject().CheckIfToEnableStandardize();
                ActionStandardize.Visible = !(((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == TLra_ChartType.CT_GRANULARITY);
                m_ActionFindCorrEn = this.Chart.GetChartDataObject().CheckIfToEnableFindCorr();
                ActionFindCorr.Enabled = m_ActionFindCorrEn;
            }
        }
        #endregion UpdateMenus

		#endregion Private Section
        
 		//////////////////////////////////////////////////////
		//
		// Public section
		//
		//////////////////////////////////////////////////////
		#region Public Section

        public TLra_SeriesInfo[] GetTheSeriesInfoArray()
        {
            // Returns the chart data object's series info array as it is, which may be null;
            // callers check for null themselves.
            TLra_SeriesInfo[] result = this.Chart.GetChartDataObject().SeriesInfoArray;
            return result;
        }



 		//////////////////////////
		// Constructors
		//////////////////////////    
        #region Constructors


        public TLra_OverlayChartForm(Component AOwner)
		    : base((Component)AOwner)
        {
        }

		/// <summary>
		/// Builds the form for a given chart document, handing both arguments to the base form.
		/// </summary>
		public TLra_OverlayChartForm(Component AOwner, TLra_Chart Document)
		    : base((Component)AOwner, (TLra_Chart) Document)
		{
		}

		/// <summary>
		/// Passes the owner, Dummy and the last argument unchanged to the base form's constructor
		/// marked CreateNew.
		/// </summary>
		[Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TLra_OverlayChartForm(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)]int Dummy, [System.Runtime.InteropServices.In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a)
            : base((Component)AOwner, (int) Dummy, (TCustomForm.__n0be0df517a220723ab663310) a)
        {
        }
        
      #endregion Constructors
        
       #endregion Public Section

	}

	#endregion Class Declaration
}
