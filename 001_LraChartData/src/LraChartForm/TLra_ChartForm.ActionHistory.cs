/*
 * Manages the chart form's loaded chart, its drawing, note and cursor tools, its axis ranges and
 * an undo/redo history of chart states. SafeLoadChartFromFile rebuilds a chart from a saved file,
 * then links its series back to measurement entries and puts the selection line tool back at the
 * front of the tool list. The GetAll/GetRest/GetArea trio work out X and left/right Y bounds
 * together: the first seeds sentinels and the other two narrow them. AddToActionList saves a
 * numbered .cfg snapshot plus filter, group-by and display state into m_ActionList at
 * m_CurrentActionIndex. UnDoLastAction and ReDoLastAction move that index and hand the old and new
 * entries to ApplyUndoOrRedoAction.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

  namespace LraChartForm
{
    using MainUnitInf;
    
    
    public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
    {

        /// <summary>
        /// Loads a saved layout into AChart through m_TChartSaveManager, then rebinds series tags
        /// to measurement entries, rehooks arrow tool handlers and makes sure XSelectLineColor
        /// exists as tool 0. The chart is hidden while this runs and made visible again in finally,
        /// whether or not loading throws.
        /// </summary>
        protected internal void SafeLoadChartFromFile(ref Chart.TCustomChart AChart, [In] string AName)
        {
            int i;
            int k;
            TeEngine.TChartSeries pSeries;
            TeeTools.TDrawLineTool XL;
            // The anchors in effect before loading are restored after LoadChart, so whatever the
            // load sets does not change the form layout.
            Borland.Vcl.TAnchors oldAnchor = AChart.Anchors;
            TLra_ChartFormLoadHelper helper = new TLra_ChartFormLoadHelper(this);
            
            try
            {
                AChart.Visible = false;
                object temp;
                // FreeAndNil leaves temp null, so the field ends up null; the code after loading
                // then adopts the loaded color line tool or creates a new one.
                temp = this.XSelectLineColor;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp);
                this.XSelectLineColor = temp as TeeTools.TColorLineTool;
                this.m_TChartSaveManager.LoadChart(AChart, AName);
                AChart.PopupMenu = this.PopupMenu;
                
                // Runs from the last series down because a series may be freed inside the loop,
                // and that must not shift series not yet visited.
                for (i = ((TeEngine.TCustomAxisPanel) this.MainChart).SeriesCount() - 1; i >= 0; i--)
                {
                    pSeries = ((TeEngine.TCustomAxisPanel) this.MainChart).get_Series(i);
                    // Tag holds an integer; Convert.ToInt32 gives 0 for a null tag. Tags from -9
                    // to -1, or any tag on a chart without data, are cleared and the series is
                    // kept. For example, tag -3 is cleared and the series skips the lookup.
                    k = Convert.ToInt32(pSeries.Tag);
                    if (k > -10 && k < 0 || this.GraphHasNoData())
                    {
                        pSeries.Tag = null;
                        continue;
                    }
                    
                    // The helper resolves the position in m_PIndexToMsrAndSeries by title, using k
                    // as the stored index. A negative result means no matching entry, so the
                    // series is freed.
                    k = helper.GetSeriesIndexInListByTitle(pSeries.Title, k);
                    // If was removed
                    if (k >= 0)
                    {
                        pSeries.Tag = this.m_PIndexToMsrAndSeries.get_Items(k);
                    }
                    else
                    {
                        pSeries.Free();
                    }
                }
                
                // Every draw line tool on the loaded chart gets NewArrow and DragArrow as
                // handlers, so drawing or dragging an arrow after the load still reaches this
                // form.
                for (i = 0; i <= ((TeEngine.TCustomAxisPanel) AChart).Tools.Count - 1; i++)
                {
                    if (((TeEngine.TCustomAxisPanel) AChart).Tools.get_Items(i) is TeeTools.TDrawLineTool)
                    {
                        XL = (TeeTools.TDrawLineTool) ((TeEngine.TCustomAxisPanel) AChart).Tools.get_Items(i);
                        XL.OnNewLine = new Borland.Vcl.TNotifyEvent(this.NewArrow);
                        XL.OnDraggedLine = new Borland.Vcl.TNotifyEvent(this.DragArrow);
                    }
                }
                
                // Only the tool at position 0 is adopted as the selection line. A color line tool
                // at any other position is left as an ordinary tool.
                if (((TeEngine.TCustomAxisPanel) AChart).Tools.Count > 0 && ((TeEngine.TCustomAxisPanel) AChart).Tools.get_Items(0) is TeeTools.TColorLineTool)
                {
                    this.XSelectLineColor = ((TeEngine.TCustomAxisPanel) AChart).Tools.get_Items(0) as TeeTools.TColorLineTool;
                }
                
                if (this.XSelectLineColor == null)
                {
                    // No selection line was found, so one is created. It is added at the end and
                    // then moved to index 0, the position the check above and later loads look at.
                    this.XSelectLineColor = new TeeTools.TColorLineTool(this);
                    ((TeEngine.TCustomChartElement) this.XSelectLineColor).Name = "XSelectLineColor";
                    ((TeEngine.TCustomAxisPanel) AChart).Tools.Add((TeEngine.TTeeCustomTool) this.XSelectLineColor);
                    ((TeEngine.TCustomAxisPanel) AChart).Tools.Move(((TeEngine.TCustomAxisPanel) AChart).Tools.Count - 1, 0);
                }
                
                // Active only when one-tree actions are on and the X axis is time based. Pen,
                // brush and drag-end handler are copied from m_DefaultXSelectLineColor, so a
                // loaded tool takes the default look and behavior.
                this.XSelectLineColor.Active = this.m_OneTreeActionEnabled && this.m_TimeBasedXAxis;
                this.XSelectLineColor.Axis = ((TeEngine.TCustomAxisPanel) AChart).BottomAxis;
                this.XSelectLineColor.Pen = this.m_DefaultXSelectLineColor.Pen;
                ((TeEngine.TCustomChartElement) this.XSelectLineColor).Brush = ((TeEngine.TCustomChartElement) this.m_DefaultXSelectLineColor).Brush;
                this.XSelectLineColor.OnEndDragLine = this.m_DefaultXSelectLineColor.OnEndDragLine;
                AChart.Anchors = oldAnchor;
            }
            finally
            {
                AChart.Visible = true;
                helper.Free();
            }
        }
        
        /// <summary>
        /// When the chart data is standardized, moves every series of every SeriesInfoArray entry
        /// to the left axis and sets the left axis to a standardized-values caption with labels off
        /// and start position 0. It does nothing when there is no data, MainChart is null or the
        /// data is not standardized.
        /// </summary>
        protected internal void HandleAxisIfOnStandardize()
        {
            int i;
            int j;
            TeEngine.TChartAxis axis;

            if (GraphHasNoData() || this.MainChart == null)
            {
            }
            else if (this.Chart.GetChartDataObject().StandardizedBool)
            {
                // A null SeriesInfoArray gives an upper bound of -1, so the loop is skipped but
                // the axis is still set.
                for (i = 0; i <= (this.Chart.GetChartDataObject().SeriesInfoArray != null ? this.Chart.GetChartDataObject().SeriesInfoArray.Length : 0) - 1; i++)
                {
                    for (j = 0; j <= this.Chart.GetChartDataObject().SeriesInfoArray[i].GetSeriesCount() - 1; j++)
                    {
                        this.Chart.GetChartDataObject().SeriesInfoArray[i].SetSeriesVertAxis(j, TeEngine.TVertAxis.aLeftAxis);
                    }
                }
                
                axis = this.MainChart.LeftAxis;
                axis.Title.Caption = LraConstants.Units.LraConstants.MEASUREMENT_TRENDS_STANDARDIZED_VALUES_STR;
                axis.Labels = false;
                axis.StartPosition = 0;
            }
        }
        
        /// <summary>
        /// Returns false whatever Message holds.
        /// </summary>
        protected internal bool HandleChartReadError([In] string Message)
        {
            bool Result = false;

            return Result;
        }
        
        /// <summary>
        /// Empties the line collection of each draw line tool but keeps the tool objects, so their
        /// event handlers stay attached.
        /// </summary>
        protected internal void RemoveAllDrawings()
        {
            int i;
            TeeTools.TDrawLineTool XL;

            for (i = this.MainChart.Tools.Count - 1; i >= 0; i--)
            {
                if (this.MainChart.Tools.get_Items(i) is TeeTools.TDrawLineTool)
                {
                    XL = (TeeTools.TDrawLineTool) this.MainChart.Tools.get_Items(i);
                    ((Borland.Vcl.TCollection) XL.Lines).Clear();
                }
            }
        }

        /// <summary>
        /// Frees each annotation tool, walking from the end so a freed tool leaving the list does
        /// not shift the ones still to be visited.
        /// </summary>
        protected internal void RemoveAllNotes()
        {
            int i;
            TeeTools.TAnnotationTool Note;

            for (i = this.MainChart.Tools.Count - 1; i >= 0; i--)
            {
                if (this.MainChart.Tools.get_Items(i) is TeeTools.TAnnotationTool)
                {
                    Note = (TeeTools.TAnnotationTool) this.MainChart.Tools.get_Items(i);
                    ((TeEngine.TCustomChartElement) Note).Free();
                }
            }
        }
        
        /// <summary>
        /// Frees the chart's cursor tools (the cursor the "show cursor" action puts on the graph).
        /// </summary>
        protected internal void RemoveCursor()
        {
            // Walks from the last tool down for the same reason as RemoveAllNotes.
            for (int i = this.MainChart.Tools.Count - 1; i >= 0; i--)
            {
                if (this.MainChart.Tools.get_Items(i) is TeeTools.TCursorTool)
                {
                    ((TeEngine.TCustomChartElement) this.MainChart.Tools.get_Items(i)).Free();
                }
            }
        }

        /// <summary>
        /// True only when the result object has data for the "WANEmulation" event, every
        /// SeriesInfoArray entry is non-null and none has a Gantt series. A null array skips the
        /// loop and leaves true. Any exception during the scan gives false.
        /// </summary>
        protected internal bool CanOverlayWithWAN()
        {
            int i;
            bool bRes = false;

            if (this.Chart.GetChartDataObject().GetResultObj().CheckIfDataExistForEvent("WANEmulation"))
            {
                try
                {
                    bRes = true;
                    for (i = 0; i <= (this.Chart.GetChartDataObject().SeriesInfoArray != null ? this.Chart.GetChartDataObject().SeriesInfoArray.Length : 0) - 1; i++)
                    {
                        if (this.Chart.GetChartDataObject().SeriesInfoArray[i] != null)
                        {
                            if (this.Chart.GetChartDataObject().SeriesInfoArray[i].HasGanttSeries())
                            {
                                bRes = false;
                                break;
                            }
                        }
                        else
                        {
                            bRes = false;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    bRes = false;
                }
            }

            return bRes;
        }
        
        /// <summary>
        /// Adds an annotation with the default notes text at Pos, optionally blinks it, then opens
        /// the note editor in add mode. If the editor is cancelled, the note is removed again.
        /// Otherwise action code 8 is recorded in the history and the main form is marked changed.
        /// </summary>
        protected internal void CreateNoteAtPos(Borland.Vcl.TPoint Pos, bool bBlink)
        {
            TeeTools.TAnnotationTool Note = new TeeTools.TAnnotationTool(MainChart);
            Note.Text = LraConstants.Units.LraConstants.UD_NOTES;
            ((TeeProcs.TTeeCustomShapeBrushPen) Note.Shape).ParentChart = (TeeProcs.TCustomTeePanel)MainChart;
            // Fill and font colors are fixed values, not taken from the chart or a template.
            Note.Shape.Color = (Borland.Vcl.TColor)(-16777192);
            Note.Shape.Font.Color = (Borland.Vcl.TColor)(-16777193);
            Note.Shape.Top = Pos.Y;
            Note.Shape.Left = Pos.X;
            ((TeEngine.TCustomAxisPanel) this.MainChart).Tools.Add((TeEngine.TTeeCustomTool) Note);
            Note.Active = true;

            // Blinks twice by toggling Active with a repaint and a 250 ms sleep each step, ending
            // visible. The caller waits about one second in all.
            if (bBlink)
            {
                ((Borland.Vcl.TWinControl) this.MainChart).Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(250);
                Note.Active = false;
                ((Borland.Vcl.TWinControl) this.MainChart).Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(250);
                Note.Active = true;
                ((Borland.Vcl.TWinControl) this.MainChart).Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(250);
                Note.Active = false;
                ((Borland.Vcl.TWinControl) this.MainChart).Repaint();
                Borland.Vcl.Units.SysUtils.Sleep(250);
                Note.Active = true;
                ((Borland.Vcl.TWinControl) this.MainChart).Repaint();
            }

            try
            {
                // The shared open-dialog counter is raised before the modal editor and lowered in
                // finally, so it stays balanced even if the editor throws.
                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                TeeMyEditTools.TFormAnnEdit FormAnnEdit = new TeeMyEditTools.TFormAnnEdit(this);
                FormAnnEdit.bInAddNewMode = true;
                ((Borland.Vcl.TControl) FormAnnEdit).Tag = this.MainChart;

                // 2 is the VCL cancel modal result. Any other close keeps the note.
                if (((Borland.Vcl.TCustomForm) FormAnnEdit).ShowModal() != 2)
                {
                    AddToActionList(8);
                    MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
                }
                else
                {
                    // Removes the last tool, which is where Tools.Add placed the note earlier in
                    // this method, then frees the note object.
                    TeEngine.TChartTools Tools = ((TeEngine.TCustomAxisPanel) this.MainChart).Tools;
                    Tools.Delete(Tools.Count - 1);
                    Note.Free();
                }
                ((Borland.Vcl.TControl) FormAnnEdit).Free();
            }
            finally
            {
                Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
            }
        }
        
        /// <summary>
        /// Hook for subclasses; the base version does nothing and reports true.
        /// </summary>
        protected internal virtual bool CustomActionAfterLoadFromFile(Chart.TChart AChart)
        {
            bool Result = true;

            return Result;
        }
        
        /// <summary>
        /// Finds the series titled sSeriesTitle and maps it through its index record to the series
        /// in SeriesInfoArray. The loop goes on after a match, so the last matching title wins. A
        /// match without an index record stops the search and keeps any earlier result. A null or
        /// empty title gives null, and exceptions are swallowed, returning whatever was found so
        /// far.
        /// </summary>
        protected internal LraSeries.TLra_Series GetLraSeriesBySeriesName([In] string sSeriesTitle)
        {
            TeEngine.TChartSeries pSeries;
            int i;
            LraSeries.TIndexToMsr PIndexToMsr = null;
            LraSeries.TLra_Series Result = null;

            if (!string.IsNullOrEmpty(sSeriesTitle))
            {
                try
                {
                    for (i = 0; i <= ((Borland.Vcl.TList) this.MainChart.SeriesList).Count - 1; i++)
                    {
                        pSeries = ((TeEngine.TCustomSeriesList) this.MainChart.SeriesList).get_Items(i);
                        if (pSeries.Title == sSeriesTitle)
                        {
                            PIndexToMsr = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(pSeries);
                            if (PIndexToMsr == null)
                            {
                                break;
                            }
                            Result = this.Chart.GetChartDataObject().SeriesInfoArray[PIndexToMsr.SeriesInfoIndex].GetSeries(PIndexToMsr.SeriesIndex);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return Result;
        }
        
        /// <summary>
        /// Passes the display options straight through to and from Chart.
        /// </summary>
        protected internal LRTypes.TDisplayOptions GetDisplayOptions()
        {
            LRTypes.TDisplayOptions Result = this.Chart.DisplayOptions;

            return Result;
        }
        
        protected internal void SetDisplayOptions([In] LRTypes.TDisplayOptions Value)
        {
            this.Chart.DisplayOptions = Value;
        }

        /// <summary>
        /// Returns false with all bounds and isArea zeroed when pChart is null or has no series.
        /// Otherwise it seeds minimums with double.MaxValue and maximums with double.MinValue, so
        /// the first real value replaces them. It then narrows the bounds with non-stacked series,
        /// then stacked areas.
        /// </summary>
        protected internal bool GetAllChartSeriesesMinMaxVals(Chart.TChart pChart, ref double MinX, ref double MaxX, ref double MinLY, ref double MaxLY, ref double MinRY, ref double MaxRY, ref bool isArea)
        {
            bool Result = false;
            isArea = false;
            MinX = 0;
            MaxX = 0;
            MinLY = 0;
            MaxLY = 0;
            MinRY = 0;
            MaxRY = 0;

            if (pChart != null && ((TeEngine.TCustomAxisPanel) pChart).SeriesCount() > 0)
            {
                Result = true;
                MinX = double.MaxValue;
                MinLY = double.MaxValue;
                MinRY = double.MaxValue;
                MaxX = double.MinValue;
                MaxLY = double.MinValue;
                MaxRY = double.MinValue;
                this.GetRestChartSeriesesMinMaxVals(pChart, ref MinX, ref MaxX, ref MinLY, ref MaxLY, ref MinRY, ref MaxRY, ref isArea);
                this.GetAreaChartSeriesesMinMaxVals(pChart, ref MinX, ref MaxX, ref MinLY, ref MaxLY, ref MinRY, ref MaxRY, ref isArea);
                // We want to show the borders
                if (MinX == double.MaxValue)
                {
                    MinX = 0;
                }
                if (MinLY == double.MaxValue)
                {
                    MinLY = 0;
                }
                if (MinRY == double.MaxValue)
                {
                    MinRY = 0;
                }
                if (MaxX == double.MinValue)
                {
                    MaxX = 0;
                }
                if (MaxLY == double.MinValue)
                {
                    MaxLY = 0;
                }
                if (MaxRY == double.MinValue)
                {
                    MaxRY = 0;
                }
            }

            return Result;
        }
        
        /// <summary>
        /// Only stacked area series count here. Each one widens the X range. Series not on the left
        /// axis count as right. The Y minimum is taken from the first stacked series on each axis
        /// in list order, and the Y maximum from the last. isArea is not touched, and the result is
        /// always true.
        /// </summary>
        protected internal bool GetAreaChartSeriesesMinMaxVals(Chart.TChart pChart, ref double MinX, ref double MaxX, ref double MinLY, ref double MaxLY, ref double MinRY, ref double MaxRY, ref bool isArea)
        {
            Series.TAreaSeries pSeries;
            int i;
            Series.TAreaSeries LArea = null;
            bool Result;
            Series.TAreaSeries LastAreaLeft, LastAreaRight;
            Series.TAreaSeries RArea = null;
            LastAreaLeft = null;
            LastAreaRight = null;
            
            for (i = 0; i <= ((Borland.Vcl.TList) pChart.SeriesList).Count - 1; i++)
            {
                pSeries = ((TeEngine.TCustomSeriesList) pChart.SeriesList).get_Items(i) as Series.TAreaSeries;
                if (pSeries != null && pSeries.MultiArea == Series.TMultiArea.maStacked)
                {
                    MinX = global::System.Math.Min(MinX, pSeries.MinXValue());
                    MaxX = global::System.Math.Max(MaxX, pSeries.MaxXValue());
                    
                    if (((TeEngine.TChartSeries) pSeries).AssociatedToAxis(pChart.LeftAxis))
                    {
                        if (LArea == null)
                        {
                            LArea = pSeries;
                        }
                        LastAreaLeft = pSeries;
                    }
                    else
                    {
                        if (RArea == null)
                        {
                            RArea = pSeries;
                        }
                        LastAreaRight = pSeries;
                    }
                }
            }
            
            if (LArea != null)
            {
                MinLY = global::System.Math.Min(MinLY, LArea.MinYValue());
            }
            
            if (RArea != null)
            {
                MinRY = global::System.Math.Min(MinRY, RArea.MinYValue());
            }
            
            if (LastAreaLeft != null)
            {
                MaxLY = global::System.Math.Max(MaxLY, LastAreaLeft.MaxYValue());
            }
            
            if (LastAreaRight != null)
            {
                MaxRY = global::System.Math.Max(MaxRY, LastAreaRight.MaxYValue());
            }

            Result = true;

            return Result;
        }
        
        /// <summary>
        /// Every series except stacked areas widens X and either the left or the right Y range. Any
        /// area series, stacked or not, sets isArea. The reverse order has no effect on the bounds.
        /// The result is always true.
        /// </summary>
        protected internal bool GetRestChartSeriesesMinMaxVals(Chart.TChart pChart, ref double MinX, ref double MaxX, ref double MinLY, ref double MaxLY, ref double MinRY, ref double MaxRY, ref bool isArea)
        {
            TeEngine.TChartSeries pSeries;
            int i;

            for (i = ((Borland.Vcl.TList) pChart.SeriesList).Count - 1; i >= 0; i--)
            {
                pSeries = ((TeEngine.TCustomSeriesList) pChart.SeriesList).get_Items(i);
                if (pSeries is Series.TAreaSeries && !isArea)
                {
                    isArea = true;
                }
                
                if (!(pSeries is Series.TAreaSeries) || (pSeries as Series.TAreaSeries).MultiArea != Series.TMultiArea.maStacked)
                {
                    MinX = global::System.Math.Min(MinX, pSeries.MinXValue());
                    MaxX = global::System.Math.Max(MaxX, pSeries.MaxXValue());
                    
                    if (pSeries.AssociatedToAxis(pChart.LeftAxis))
                    {
                        MinLY = global::System.Math.Min(MinLY, pSeries.MinYValue());
                        MaxLY = global::System.Math.Max(MaxLY, pSeries.MaxYValue());
                    }
                    else
                    {
                        MinRY = global::System.Math.Min(MinRY, pSeries.MinYValue());
                        MaxRY = global::System.Math.Max(MaxRY, pSeries.MaxYValue());
                    }
                }
            }

            bool Result = true;

            return Result;
        }

        /// <summary>
        /// Called at the end of both undo and redo; the base version does nothing.
        /// </summary>
        protected internal virtual void AfterUndoOrRedo()
        {
        }
        
        /// <summary>
        /// The base form has one chart, MainChart, at index 0; any other index gives null. A
        /// subclass with more charts overrides this together with GetTChartControlsCount.
        /// </summary>
        protected internal virtual Chart.TChart GetTChartControl(int index)
        {
            Chart.TChart Result;
            
            if (index == 0)
            {
                Result = this.MainChart;
            }
            else
            {
                Result = null;
            }

            return Result;
        }
        
        protected internal virtual int GetTChartControlsCount()
        {
            int Result = 1;

            return Result;
        }
        
        /// <summary>
        /// Copies the template's 3D, legend and pen settings onto MainChart and its draw line tool,
        /// then aligns the display options with the data object's base options.
        /// </summary>
        protected internal virtual void SetDisplayOptionsFromTemplate()
        {
            this.MainChart.View3D = this.Chart.View3D;
            // The 3D percent never goes below 1; a template value of 0 becomes 1.
            this.MainChart.Chart3DPercent = global::System.Math.Max(this.Chart.Chart3dPercent, 1);
            this.MainChart.Legend.Visible = this.Chart.bInternalLegendVisible;
            TeeTools.TDrawLineTool drawLine = TLra_TeeChartTools.FindDrawLineTool(TLra_TeeChartTools.dw.rv, this.MainChart);
            
            if (drawLine != null)
            {
                this.Chart.PenTemplate.WriteToPen(drawLine.Pen);
            }
            
            if (this.Chart.GetChartDataObject() != null)
            {
                LRTypes.TDisplayOptions tempDisplayOptions;
                LRTypes.TDisplayType dt;
                LRTypes.TDisplayOptions BaseDisplayOptions;
                tempDisplayOptions = this.DisplayOptions;
                BaseDisplayOptions = this.Chart.GetChartDataObject().BaseDisplayOptions;
                dt = BaseDisplayOptions.DisplayType;
                // When the display type differs from the base type, the stored options for that
                // type are taken and given the base BDMsrShow. AbsoluteTime always comes from the
                // base and is written back to the data object.
                if (tempDisplayOptions.DisplayType != dt)
                {
                    tempDisplayOptions = this[dt];
                    tempDisplayOptions.BDMsrShow = BaseDisplayOptions.BDMsrShow;
                }
                
                tempDisplayOptions.AbsoluteTime = BaseDisplayOptions.AbsoluteTime;
                this.DisplayOptions = tempDisplayOptions;
                this.Chart.GetChartDataObject().AbsoluteTime = this.DisplayOptions.AbsoluteTime;
            }
        }
        /// <summary>
        /// Bumps m_CountStamp for every action. Outside COM server mode it also puts the main form
        /// into mode 2. ActionCode is not used here.
        /// </summary>
        public void BeforeAction(int ActionCode)
        {
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
            {
                MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(2);
            }
            this.m_CountStamp++;
        }

        /// <summary>
        /// Refreshes the main form and marks it changed outside COM server mode, then records
        /// ActionCode in the undo history in every mode.
        /// </summary>
        public void AfterAction(int ActionCode)
        {
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
            {
                MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
                MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
            }
            this.AddToActionList(ActionCode);
        }
        /// <summary>
        /// Created on first read. Setting null makes the next read create a new exporter.
        /// </summary>
        [Browsable(false)]
        public TeeJPEG.TJPEGExportFormat JpegExportObject
        {
            get
            {
                if (this.m_JpegExportObject == null)
                {
                    this.m_JpegExportObject = new TeeJPEG.TJPEGExportFormat();
                }

                TeeJPEG.TJPEGExportFormat Result = this.m_JpegExportObject;

                return Result;
            }
            set
            {
                this.m_JpegExportObject = value;
            }
        }
        /// <summary>
        /// Only line, interval and multi-area trend types and types ordered before pttLineTrend
        /// keep a history; calls for other types do nothing. Each call saves the chart to a
        /// numbered .cfg file and stores that file's name together with filters, group-bys, titles,
        /// templates, granularity, 3D and display state.
        /// </summary>
        public virtual void AddToActionList(int Code)
        {
            const bool bIgnoreFilterCheck = true;
            TLra_ActionData ActionData;
            int j;
            Borland.Vcl.TStringList tmp;
            int HowMany;
            TeeTools.TDrawLineTool drawLine;
            LRTypes.TLra_ChartType cht = this.Chart.GetChartType();

            if (cht < LRTypes.TLra_ChartType.pttLineTrend || cht == LRTypes.TLra_ChartType.pttIntervalTrend || cht == LRTypes.TLra_ChartType.pttMultiAreaTrend)
            {
                // After undos the index lands inside the list, and ReleaseActionListTail drops the
                // redo entries from there on. Add then appends, so the new entry sits at
                // m_CurrentActionIndex. For example, with 3 entries and index 0, the index becomes
                // 1, entries from 1 are released and the new one goes to 1.
                this.m_CurrentActionIndex++;
                if (this.m_CurrentActionIndex <= this.m_ActionList.Count - 1)
                {
                    // empty actions after lastaction
                    ReleaseActionListTail(this.m_CurrentActionIndex);
                }
                
                ActionData = new TLra_ActionData();
                ActionData.ActionCode = Code;
                Lra_Functions.Units.Lra_Functions.SafeDeleteFile(ActionData.FileToLoad);
                // The snapshot name is m_sCFGFileLocation followed by the index and ".cfg". Index
                // 3 gives "...3.cfg", so an index reused after undo reuses the same name.
                ActionData.FileToLoad = this.m_sCFGFileLocation + Borland.Vcl.Units.SysUtils.IntToStr(this.m_CurrentActionIndex) + ".cfg";
                this.SaveChartToCFGFile(ActionData.FileToLoad, true, false);
                SaveAutomaticAttribute(ActionData);
                ActionData.GraphTitle = this.Chart.ChartTitle;
                tmp = new Borland.Vcl.TStringList();
                HowMany = this.Chart.GetChartDataObject().GetNumOfDataObjects();
                
                // SetCurrentIndex switches the data object's active sub-object, so each pass reads
                // that sub-object's filter, group-by and active titles. The index is reset to 0
                // afterwards.
                for (j = 0; j <= HowMany - 1; j++)
                {
                    this.Chart.GetChartDataObject().SetCurrentIndex(j);
                    ActionData.AddFilter(new filterdata.TLra_FilterData(this.Chart.GetChartDataObject().GetFilterObject()));
                    ActionData.AddGroupBy(new groupbydata.TLra_GroupByData(this.Chart.GetChartDataObject().GetGroupByObject()));
                    this.Chart.GetChartDataObject().GetActiveTitles(tmp);
                    ActionData.AddActiveSelects(tmp);
                }
                
                this.Chart.GetChartDataObject().SetCurrentIndex(0);
                ((Borland.Vcl.TStrings) tmp).Free();
                
                // A second pass over the same sub-objects collects their template file names,
                // again ending at index 0.
                for (j = 0; j <= HowMany - 1; j++)
                {
                    this.Chart.GetChartDataObject().SetCurrentIndex(j);
                    ActionData.AddTemplateName((this.Chart.GetChartDataObject().GetDataObject() as LraChartData.TLra_SingleChartData).GetTemplateFileName);
                }
                
                this.Chart.GetChartDataObject().SetCurrentIndex(0);
                ActionData.Granularity = new groupbydata.TLra_GranularityData(this.Chart.GetChartDataObject().GetGranularityObject());
                ActionData.m_3D = this.MainChart.View3D;
                ActionData.m_3DPrecent = this.MainChart.Chart3DPercent;
                ActionData.m_ShowPieMarks = this.m_ShowPieMarks;
                ActionData.m_DisplayOptions = this.DisplayOptions;
                ActionData.m_AbsoluteTime = this.Chart.GetChartDataObject().AbsoluteTime;
                // The pen template is stored only when a draw line tool exists; m_UsePenTemplate
                // records which case applied.
                drawLine = TLra_TeeChartTools.FindDrawLineTool(TLra_TeeChartTools.dw.rv, this.MainChart);
                ActionData.m_UsePenTemplate = drawLine != null;
                
                if (ActionData.m_UsePenTemplate)
                {
                    ActionData.m_PenTemplate.ReadFromPen(drawLine.Pen);
                }
                
                // With no data, the clear-filter action is enabled before its state is stored in
                // the entry.
                if (this.Chart.GetChartDataObject().NoData == bIgnoreFilterCheck)
                {
                    this.ActionClearFilter.Enabled = true;
                }
                
                ActionData.FilterEnable = this.ActionClearFilter.Enabled;
                ActionData.ZoomOutEnable = this.ActionUndoZoom.Enabled;
                ActionData.GroupedStateRec = this.Chart.GetChartDataObject().GetGroupedStateRec();
                // The new entry is the newest, so undo names it and redo is disabled.
                this.m_ActionList.Add(ActionData);
                this.mnuUnDoAction.Enabled = true;
                this.mnuUnDoAction.Caption = LraConstants.Units.LraConstants.UNDOSP + ActionData.GetActionName();
                this.mnuReDoAction.Enabled = false;
                this.mnuReDoAction.Caption = LraConstants.Units.LraConstants.JREDO;
                
                if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                {
                    MainUnitInf.Units.MainUnitInf.MainFormObj.HandleMenuEnabling();
                }
                // Min/max values are updated after the entry is stored.
                UpdateMinMaxValues();
            }
        }
        /// <summary>
        /// Works only while the index is between 1 and Count-1. Entry 0 is the oldest state and
        /// cannot be undone past. The current entry and the one before it are passed to
        /// ApplyUndoOrRedoAction with the undo flag. For example, with 3 entries at index 2,
        /// entries 2 and 1 are applied and the index becomes 1.
        /// </summary>
        public void UnDoLastAction()
        {
            TLra_ActionData ActionData1;
            TLra_ActionData ActionData2;

            if (this.m_CurrentActionIndex <= 0 || this.m_CurrentActionIndex >= this.m_ActionList.Count)
            {
                return;
            }

            ActionData1 = this.m_ActionList.get_Items(this.m_CurrentActionIndex) as TLra_ActionData;
            this.m_CurrentActionIndex--;
            ActionData2 = this.m_ActionList.get_Items(this.m_CurrentActionIndex) as TLra_ActionData;
            ApplyUndoOrRedoAction(ActionData1, ActionData2, true);
            // Back at entry 0 nothing is left to undo. Otherwise the undo caption names the entry
            // now current, and the redo caption names the one just undone.
            if (this.m_CurrentActionIndex == 0)
            {
                this.mnuUnDoAction.Caption = LraConstants.Units.LraConstants.JUNDO;
                this.mnuUnDoAction.Enabled = false;
            }
            else
            {
                this.mnuUnDoAction.Caption = LraConstants.Units.LraConstants.UNDOSP + ActionData2.GetActionName();
            }
            this.mnuReDoAction.Enabled = true;
            this.mnuReDoAction.Caption = LraConstants.Units.LraConstants.REDOSP + ActionData1.GetActionName();
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
            {
                MainUnitInf.Units.MainUnitInf.MainFormObj.HandleMenuEnabling();
            }
            this.AfterUndoOrRedo();
        }
        /// <summary>
        /// At the last entry redo is disabled and nothing is applied. Otherwise the index moves
        /// forward and the old and new entries are passed to ApplyUndoOrRedoAction without the undo
        /// flag.
        /// </summary>
        public void ReDoLastAction()
        {
            TLra_ActionData ActionData1;
            TLra_ActionData ActionData2;

            if (this.m_CurrentActionIndex >= this.m_ActionList.Count - 1)
            {
                this.mnuReDoAction.Enabled = false;
                return;
            }

            ActionData1 = this.m_ActionList.get_Items(this.m_CurrentActionIndex) as TLra_ActionData;
            this.m_CurrentActionIndex++;
            ActionData2 = this.m_ActionList.get_Items(this.m_CurrentActionIndex) as TLra_ActionData;
            this.ApplyUndoOrRedoAction(ActionData1, ActionData2, false);
            // Redo stays enabled, naming the next entry, until the index reaches the last entry.
            // The undo caption then names the entry just redone.
            if (this.m_CurrentActionIndex == this.m_ActionList.Count - 1)
            {
                this.mnuReDoAction.Enabled = false;
                this.mnuReDoAction.Caption = LraConstants.Units.LraConstants.JREDO;
            }
            else
            {
                this.mnuReDoAction.Caption = LraConstants.Units.LraConstants.REDOSP + (this.m_ActionList.get_Items(this.m_CurrentActionIndex + 1) as TLra_ActionData).GetActionName();
            }
            this.mnuUnDoAction.Enabled = true;
            this.mnuUnDoAction.Caption = LraConstants.Units.LraConstants.UNDOSP + ActionData2.GetActionName();
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
            {
                MainUnitInf.Units.MainUnitInf.MainFormObj.HandleMenuEnabling();
            }
            this.AfterUndoOrRedo();
        }
    }
}
