/*
 * Renders the main chart to bitmap, JPEG or PNG images and manages the graphic tools drawn on it
 * (draw-line and annotation tools). It also equalizes the X values of area series so that stacked
 * areas line up. The file holds the menu items and toolbar buttons added for breakdown actions:
 * AddMenusForBDAction records what it creates in m_BDActions and m_BDControls, and
 * RemoveBDActionAndUIs later hides those items and moves them to global lists. GetLraSeries maps a
 * chart series back to its measure series. Display options are read and written only through
 * GetDisplayOptions and SetDisplayOptions.
 */
namespace LraChartForm
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Borland.Delphi;
    using JPEGWorkarounds;
    public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
    {
        /// <summary>
        /// Renders inChart (the main chart when null) into a new bitmap of the given size, with the
        /// chart's own background colour, and post-processes it with InitBitMap. The caller owns
        /// the returned bitmap and must free it, as GetImgAsPNG does.
        /// </summary>
        public override Borland.Vcl.TBitmap GetImgAsBitMap(Chart.TChart inChart, int inWidth, int inHeight)
        {
            if (inChart == null)
            {
                inChart = MainChart;
            }
            Borland.Vcl.TBitmap temp;
            temp = (Borland.Vcl.TBitmap) inChart.TeeCreateBitmap(inChart.Color, TeCanvas.Units.TeCanvas.@TeeRect(0, 0, inWidth, inHeight), 
                Borland.Vcl.TPixelFormat.pfDevice);
            Lra_ComFunctions.Units.Lra_ComFunctions.InitBitMap(ref temp);
            return temp;
        }
        public override void QuickRepaint()
        {
            base.QuickRepaint();
            if ((MainChart != null)) MainChart.Repaint();
        }
        public override TTypedImage GetImgAsJPEG(int nWidth, int nHeight)
        {
            TTypedImage result;
            result = GetChartJPEG(nWidth, nHeight);
            return result;
        }
        public override TTypedImage GetImgAsPNG(int nWidth, int nHeight)
        {
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llDebug
                ,
                "TLra_ChartForm.GetImgAsPNG - start");
            // A -1 in either dimension makes both dimensions come from the chart's current
            // on-screen size, e.g. (-1, 300) becomes (Width, Height).
            if ((nWidth == -1) || (nHeight == -1))
            {
                nWidth = MainChart.Width;
                nHeight = MainChart.Height;
            }
            Borland.Vcl.TBitmap bm = default(Borland.Vcl.TBitmap);
            try
            {
                bm = GetImgAsBitMap(MainChart, nWidth, nHeight);
                return Lra_ComFunctions.Units.Lra_ComFunctions.CreatePNGFromBMP(bm);
            }
            finally
            {
                // The intermediate bitmap is freed after the PNG has been built from it, whether
                // or not the conversion throws.
                bm.Free();
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llDebug
                    ,
                    "TLra_ChartForm.GetImgAsPNG - end");
            }
        }
        public override bool HasMainChart()
        {
            bool result;
            result = true;
            return result;
        }
        public override Chart.TChart GetMainChart()
        {
            Chart.TChart result;
            result = MainChart;
            return result;
        }
        /// <summary>
        /// Turns interactive line drawing on or off for every draw-line tool on the main chart.
        /// </summary>
        public void HandleArrowDrowingEna(bool bEnable)
        {
            int i = 0;
            int Stop = MainChart.Tools.Count - 1;
            i = 0;
            if (Stop >= i)
            {
                checked
                {
                    Stop++;
                    do
                    {
                        if (MainChart.Tools.get_Items(i) is TeeTools.TDrawLineTool)
                        {
                            TeeTools.TDrawLineTool tlTool = (TeeTools.TDrawLineTool) MainChart.Tools.get_Items(i);
                            // When a tool that was drawing is switched off, the screen cursor is
                            // reset to the default, so the drawing cursor does not stay on screen.
                            if (tlTool.EnableDraw && !bEnable)
                            {
                                Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
                            }
                            tlTool.EnableDraw = bEnable;
                        }
                        i = i + 1;
                    }
                    while (i != Stop);
                }
            }
        }
        /// <summary>
        /// Returns true as soon as the main chart has a draw-line tool that holds at least one
        /// line, or any annotation tool. An empty draw-line tool does not count.
        /// </summary>
        public override bool HasGrphicsElements()
        {
            bool result;
            int i = 0;
            int Stop = 0;
            result = false;
            Stop = MainChart.Tools.Count - 1;
            i = 0;
            if (Stop >= i)
            {
                checked
                {
                    Stop++;
                    do
                    {
                        if (MainChart.Tools.get_Items(i) is TeeTools.TDrawLineTool)
                        {
                            TeeTools.TDrawLineTool dlTool = (TeeTools.TDrawLineTool) MainChart.Tools.get_Items(i);
                            if (dlTool.Lines.Count > 0)
                            {
                                result = true;
                                break;
                            }
                        }
                        else if (MainChart.Tools.get_Items(i) is TeeTools.TAnnotationTool)
                        {
                            result = true;
                            break;
                        }
                        i = i + 1;
                    }
                    while (i != Stop);
                }
            }
            return result;
        }
        public void ClearGraphicElements()
        {
            RemoveAllNotes();
            RemoveCursor();
            RemoveAllDrawings();
        }
        public void SetChart3D(bool View3D)
        {
            MainChart.View3D = View3D;
            // The 3D depth percent taken from the chart document is raised to at least 1, e.g. 0
            // becomes 1.
            MainChart.Chart3DPercent = global::System.Math.Max(Chart.Chart3dPercent, 1);
            // Orthogonal 3D projection is forced for every display type except horizontal bars,
            // which keep their current setting.
            if (DisplayOptions.DisplayType != LRTypes.TDisplayType.dtHorizontalBars)
            {
                MainChart.View3DOptions.Orthogonal = true;
            }
        }
        /// <summary>
        /// get the UIInfoList object that describes all the additional user interactive
        /// information (hint,tooltip,source-available popup info) that is associated with
        /// grid/chart cells (value, cube members names).
        /// </summary>
        [Browsable(false)]
        public UIInfoMsr.TMultiUIInfos UIInfos
        {
            get
            {
                UIInfoMsr.TMultiUIInfos result;
                result = m_UIInfos;
                return result;
            }
        }
        /// <summary>
        /// The properties of the chart (and therefore the grid) will be by the properties
        /// of DisplayOptions
        /// </summary>
        [Browsable(false)]
        public LRTypes.TDisplayOptions DisplayOptions
        {
            get
            {
                LRTypes.TDisplayOptions result;
                result = GetDisplayOptions();
                return result;
            }
            [param: In]
            set
            {
                SetDisplayOptions(value);
            }
        }
        /// <summary>
        /// Parameters to show Chart/Grid Display Type last options
        /// Should be used to recover CalcShow parameters that have been changed for
        /// local Chart/Grid UI display needs
        /// </summary>
        [IndexerName("DisplayLastOptions")]
        [Browsable(false)]
        public LRTypes.TDisplayOptions this[LRTypes.TDisplayType DispType]
        {
            get
            {
                LRTypes.TDisplayOptions result;
                result = GetDisplayLastOptions(DispType);
                return result;
            }
        }
        [Browsable(false)]
        public BreakdownMgr.TBreakdownMgrTool BDTool
        {
            get
            {
                BreakdownMgr.TBreakdownMgrTool result;
                result = m_BDTool;
                return result;
            }
        }
        public void FillAreaValusInChart()
        {
            //
            // since Chart's Area series do not supports the filling the value the following is done
            // also since we are not sure that each series has the same X values
            // the following algorithm was implemented
            // 0. get total XList ( all diferences)
            // 1. for each Area series:
            //	  fill values value for missing points
            //	  sort by X values
            // 2. walk over the total XList
            //
            TXY tlXList = null;
            // Nodes of a singly linked list of distinct X values in ascending order. Each node's Y
            // holds the sum of Y over all area series at that X.
            TXY tlXY;
            TXY tlXYLast = null;
            //
            // build the XList common to all Area series
            //
            int seriesIndex;
            // Pass 1: merges the X values of every area series into tlXList.
            for (seriesIndex = 0; seriesIndex <= MainChart.SeriesCount() - 1; seriesIndex++)
            {
                TeEngine.TChartSeries tlSeries;
                int lastInTotalXListIndex;
                double tlSeriesXValue;
                int tlSeriesLastIndex;
                int tlSeriesStop;
                tlSeries = MainChart.get_Series(seriesIndex);
                if (tlSeries is Series.TAreaSeries)
                {
                    // BeginUpdate is paired with the EndUpdate in pass 2, so the chart is not
                    // redrawn while points are moved and added.
                    tlSeries.BeginUpdate();
                    // Turns off automatic ordering, so set_XValue and AddXY below do not re-sort
                    // points while indexes are still being walked.
                    tlSeries.XValues.Order = TeEngine.TChartListOrder.loNone;
                    // The list cursor is not rewound between points of one series, so the merge
                    // keeps the list sorted when the series' X values ascend.
                    tlXY = tlXList;
                    tlXYLast = null;
                    lastInTotalXListIndex = tlSeries.Count();
                    tlSeriesStop = lastInTotalXListIndex - 1;
                    tlSeriesLastIndex = 0;
                    if (tlSeriesStop >= tlSeriesLastIndex)
                    {
                        tlSeriesStop = tlSeriesStop + 1;
                        do
                        {
                            tlSeriesXValue = tlSeries.get_XValue(tlSeriesLastIndex);
                            // Advances past every list X more than 1e-10 below the point's X.
                            // tlXYLast ends on the node after which a new X would be inserted.
                            while (tlXY != null && tlXY.X <= tlSeriesXValue - 1e-10)
                            {
                                tlXYLast = tlXY;
                                tlXY = tlXY.NextXY;
                            }
                            // X values within 1e-10 of each other count as equal, and the point is
                            // snapped to the list's X. That way every series ends up using exactly
                            // the same X values.
                            if (tlXY != null && tlXY.X < tlSeriesXValue + 1e-10)
                            {
                                //
                                // found the same X value -> accumulate the Y value and align the X value
                                //
                                tlXY.Y = tlXY.Y + tlSeries.get_YValue(tlSeriesLastIndex);
                                tlSeries.set_XValue(tlSeriesLastIndex, tlXY.X);
                            }
                            else
                            {
                                //
                                // did not find the X value - insert it in the appropriate point
                                // (right after tlXYLast);
                                //
                                tlXY = new TXY();
                                // With no earlier node, the new X is smaller than all existing
                                // ones and becomes the new list head.
                                if (tlXYLast != null)
                                {
                                    tlXY.NextXY = tlXYLast.NextXY;
                                    tlXYLast.NextXY = tlXY;
                                }
                                else
                                {
                                    tlXY.NextXY = tlXList;
                                    tlXList = tlXY;
                                }
                                tlXY.X = tlSeriesXValue;
                                tlXY.Y = tlSeries.get_YValue(tlSeriesLastIndex);
                            }
                            tlSeriesLastIndex = tlSeriesLastIndex + 1;
                        } while (tlSeriesLastIndex != tlSeriesStop);
                    }
                }
            }
            //
            // match the XList with each Area serie. 
            //
            for (seriesIndex = 0; seriesIndex <= MainChart.SeriesCount() - 1; seriesIndex++)
            {
                TeEngine.TChartSeries tlSeries;
                tlSeries = MainChart.get_Series(seriesIndex);
                //
                // check that this is area series 
                //
                if (tlSeries is Series.TAreaSeries)
                {
                    int tlSeriesLastIndex;
                    int lastInTotalXListIndex;
                    int tlSeriesStop;
                    double tlXValue;
                    //
                    // merge the tlXList (which is a tlXList of all the used values with this 
                    // tlSeries->xValues data
                    //
                    tlXY = tlXList;
                    lastInTotalXListIndex = tlSeries.Count();
                    tlSeriesStop = lastInTotalXListIndex - 1;
                    tlSeriesLastIndex = 0;
                    //
                    // an X value does not exist in this series - insert a point with 0 value
                    //
                    if (tlSeriesStop >= tlSeriesLastIndex)
                    {
                        // Points added by AddXY are appended past the original count, so this loop
                        // visits only the series' original points.
                        tlSeriesStop = tlSeriesStop + 1;
                        do
                        {
                            tlXValue = tlSeries.get_XValue(tlSeriesLastIndex);
                            if (tlXY != null)
                            {
                                do
                                {
                                    // List X values below the current point are missing from the
                                    // series, so a zero point is added for each one.
                                    if (tlXY.X <= tlXValue - 1e-10)
                                    {
                                        tlSeries.AddXY(tlXY.X, 0, "", TeCanvas.Units.TeCanvas.clTeeColor);
                                        tlXY = tlXY.NextXY;
                                    }
                                    else if (tlXY.X < tlXValue + 1e-10)
                                    {
                                        tlXY = tlXY.NextXY;
                                        break;
                                    }
                                    else
                                        break;
                                } while (tlXY != null);
                            }
                            tlSeriesLastIndex = tlSeriesLastIndex + 1;
                        } while (tlSeriesLastIndex != tlSeriesStop);
                    }
                    //
                    // add the remaining X values after the last point of the series
                    //
                    if (tlXY != null)
                    {
                        do
                        {
                            tlSeries.AddXY(tlXY.X, 0, "", TeCanvas.Units.TeCanvas.clTeeColor);
                            tlXY = tlXY.NextXY;
                        } while (tlXY != null);
                    }
                    // Restores ascending order and sorts, so the appended zero points move to
                    // their X positions before the redraw.
                    tlSeries.XValues.Order = TeEngine.TChartListOrder.loAscending;
                    tlSeries.XValues.Sort();
                    tlSeries.EndUpdate();
                }
            }
            //
            // 2. walk over the tlXList
            //
            tlXY = tlXList;
            if (tlXY != null)
            {
                do
                {
                    tlXYLast = tlXY;
                    tlXY = tlXY.NextXY;
                } while (tlXY != null);
            }
        }
        public void ApplyAllTChartFunctions()
        {
            FillAreaValusInChart();
        }
        // BreakDown
        public void CheckBDTool()
        {
            // Created once, on first need, around the session's global breakdown manager.
            if ((m_BDTool == null))
            {
                m_BDTool = new BreakdownMgr.TBreakdownMgrTool(SessionMgr.Units.SessionMgr.GSessionMgr.BreakdownMgr);
            }
        }
        /// <summary>
        /// Single-handler event: adding a handler replaces the current one, and removing clears it
        /// only when the same handler is passed.
        /// </summary>
        [Browsable(false)]
        public event TChartFormOndxBarChanged OndxBarChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OndxBarChanged(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OndxBarChanged() == value)
                {
                    set_OndxBarChanged(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TChartFormOndxBarChanged get_OndxBarChanged()
        {
            TChartFormOndxBarChanged result;
            result = m_OndxBarChanged;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OndxBarChanged(TChartFormOndxBarChanged Value)
        {
            m_OndxBarChanged = Value;
        }
        [Browsable(false)]
        public int XSelectScnTime
        {
            get
            {
                int result;
                result = GetXSelectScnTime();
                return result;
            }
        }
        /// <summary>
        /// Adds Action to the chart popup menu and the Graph1 menu, before the MenuItemEndBD
        /// markers. It also adds toolbar buttons for ActionAnyWay. With AddToBDActions, both
        /// actions are tracked so that RemoveBDActionAndUIs can hide them.
        /// </summary>
        public void AddMenusForBDAction(Borland.Vcl.TCustomAction Action, Borland.Vcl.TCustomAction ActionAnyWay, bool AddToBDActions, bool SeparatorBefore)
        {
            TAddMenusForBDAction__LocalSetButtonsBar Self = default;
            Self.SeparatorBefore = SeparatorBefore;
            Self.ActionAnyWay = ActionAnyWay;
            if (AddToBDActions)
            {
                m_BDActions.Add(Action);
                m_BDActions.Add(Self.ActionAnyWay);
            }
            BreakdownUI.TUIIControlForAction aUiCtrlForAction = new BreakdownUI.TUIIControlForAction();
            try
            {
                // Controls the helper creates are recorded in m_BDControls, so they can be removed
                // later together with the toolbar buttons.
                aUiCtrlForAction.ControlList = m_BDControls;
                aUiCtrlForAction.Owner = this;
                aUiCtrlForAction.SeparatorBefore = Self.SeparatorBefore;
                aUiCtrlForAction.Action = Action;
                aUiCtrlForAction.AddMenu(ChartPopupMenu.Items, MenuItemEndBD1);
                aUiCtrlForAction.AddMenu(Graph1, MenuItemEndBD2);
            }
            finally
            {
                // Only the helper is freed. The menu items it created stay, owned through
                // m_BDControls.
                Borland.Delphi.TObjectHelper.Free(aUiCtrlForAction);
            }
            Local_SetButtonsBar(this, ref Self);
        }
        /// <summary>
        /// Hides every tracked breakdown action and moves the actions and controls to the global
        /// GOldActions and GOldControls lists. Each tracking list is then replaced by a fresh,
        /// empty one. Returns false, changing nothing, when neither list holds anything.
        /// </summary>
        public bool RemoveBDActionAndUIs()
        {
            int i;
            int Stop;
            bool result;
            if (m_BDControls.Count > 0 || m_BDActions.Count > 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            if (result)
            {
                Stop = m_BDActions.Count - 1;
                i = 0;
                if (Stop >= i)
                {
                    checked
                    {
                        Stop++;
                        do
                        {
                            (m_BDActions.get_Items(i) as Borland.Vcl.TAction).Visible = false;
                            i = i + 1;
                        }
                        while (i != Stop);
                    }
                }
                // Ownership is turned off first, so clearing and freeing the list does not destroy
                // the actions now held by the global list.
                m_BDActions.OwnsObjects = false;
                try
                {
                    Stop = m_BDActions.Count - 1;
                    i = 0;
                    if (Stop >= i)
                    {
                        checked
                        {
                            Stop++;
                            do
                            {
                                LraChartForm.Units.LraChartForm.GOldActions.Add(m_BDActions.get_Items(i));
                                i = i + 1;
                            }
                            while (i != Stop);
                        }
                    }
                }
                finally
                {
                    Workarounds.Units.Workarounds.ClearComponentList(m_BDActions);
                    m_BDActions.Free();
                    m_BDActions = new Borland.Vcl.TComponentList();
                    // The new list owns its items again, matching its state before the call.
                    m_BDActions.OwnsObjects = true;
                }
                m_BDControls.OwnsObjects = false;
                try
                {
                    Stop = m_BDControls.Count - 1;
                    i = 0;
                    if (Stop >= i)
                    {
                        checked
                        {
                            Stop++;
                            do
                            {
                                LraChartForm.Units.LraChartForm.GOldControls.Add(m_BDControls.get_Items(i));
                                i = i + 1;
                            }
                            while (i != Stop);
                        }
                    }
                }
                finally
                {
                    Workarounds.Units.Workarounds.ClearComponentList(m_BDControls);
                    m_BDControls.Free();
                    m_BDControls = new Borland.Vcl.TComponentList();
                    m_BDControls.OwnsObjects = true;
                }
            }
            return result;
        }
        [Browsable(false)]
        public int BDImagesBaseIndex
        {
            get
            {
                int result;
                result = m_BDImagesBaseIndex;
                return result;
            }
        }
        /// <summary>
        /// Resolves a chart series index to its measure indexes, series info and series. An index
        /// outside the chart's series, or a series with no measure mapping, falls back to the code
        /// below.
        /// </summary>
        public void GetLraSeries(TIndexToChartSeries IndexToChartSeries, ref LraSeries.TIndexToMsr IndexToMsr, ref LraSeries.TLra_SeriesInfo SeriesInfo, ref LraSeries.TLra_Series Series)
        {
            LraSeries.TIndexToMsr PIndexToMsr = null;
            if (IndexToChartSeries.SeriesIndex >= 0 && IndexToChartSeries.SeriesIndex < MainChart.SeriesCount())
            {
                PIndexToMsr = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(MainChart.get_Series(IndexToChartSeries.SeriesIndex));
            }
            if (PIndexToMsr == null)
            {
                // Without a mapping, the first series info is used only when it is the only one or
                // the data is main-and-secondary data. Otherwise none is chosen. In both cases
                // there is no specific series or value (-1 and null).
                if (Chart.GetChartDataObject().SeriesInfoCount == 1 || Chart.GetChartDataObject() is LraChartData.TLra_MainAndSecsData)
                {
                    IndexToMsr.SeriesInfoIndex = 0;
                    SeriesInfo = Chart.GetChartDataObject()[0];
                }
                else
                {
                    IndexToMsr.SeriesInfoIndex = -1;
                    SeriesInfo = null;
                }
                IndexToMsr.SeriesIndex = -1;
                IndexToMsr.ValueIndex = -1;
                Series = null;
            }
            else
            {
                IndexToMsr = PIndexToMsr;
                SeriesInfo = Chart.GetChartDataObject()[PIndexToMsr.SeriesInfoIndex];
                Series = SeriesInfo.GetSeries(PIndexToMsr.SeriesIndex);
            }
        }
        public virtual void OnSelectSeries([In]string sSeriesName)
        {
        }
        /// <summary>
        /// Replaces the 2D simple box display type with 3D, both as the current type and wherever
        /// it appears in the list of display types. bDisplayTypeChanged reports whether anything
        /// was replaced.
        /// </summary>
        public void ReadyChartForStandardizedView(ref bool bDisplayTypeChanged)
        {
            int i;
            int Stop;
            LRTypes.TDisplayOptions tlOptions;
            bDisplayTypeChanged = false;
            tlOptions = GetDisplayOptions();
            if (tlOptions.DisplayType == LRTypes.TDisplayType.dt2DSimpleBox)
            {
                tlOptions.DisplayType = LRTypes.TDisplayType.dt3D;
                bDisplayTypeChanged = true;
            }
            Stop = (tlOptions.DisplayTypesArray != null ? tlOptions.DisplayTypesArray.Length : 0) - 1;
            i = 0;
            if (Stop >= i)
            {
                checked
                {
                    Stop++;
                    do
                    {
                        if (tlOptions.DisplayTypesArray[i] == LRTypes.TDisplayType.dt2DSimpleBox)
                        {
                            tlOptions.DisplayTypesArray[i] = LRTypes.TDisplayType.dt3D;
                            bDisplayTypeChanged = true;
                        }
                        i = i + 1;
                    }
                    while (i != Stop);
                }
            }
            // Options are applied, and both vertical axes return to automatic scaling, only when a
            // type was actually replaced.
            if (bDisplayTypeChanged)
            {
                SetDisplayOptions(tlOptions);
                MainChart.LeftAxis.Automatic = true;
                MainChart.RightAxis.Automatic = true;
            }
        }
        [Browsable(false)]
        public DockContentWrapper.TDockContentWrapper BackToFlowLink
        {
            set
            {
                int i;
                m_BackToFlowLink = value;
                // The back-to-flow action is visible only while the linked wrapper exists and is
                // not disposed.
                if (m_BackToFlowLink != null && !m_BackToFlowLink.IsDisposed)
                {
                    i = 1;
                }
                else
                {
                    i = 0;
                }
                ActionBackToFlow.Visible = i != 0;
                // The hint is set for any non-null link, even a disposed one, and is left
                // unchanged when the link is cleared.
                if (value != null)
                {
                    ActionBackToFlow.Hint = "Back to " + value.TabText;
                }
            }
            get
            {
                DockContentWrapper.TDockContentWrapper result;
                result = m_BackToFlowLink;
                return result;
            }
        }
        public void ClearChartHashTable()
        {
            m_TChartSaveManager.ClearHashTable();
            return;
        }
        /// <summary>
        /// Sets a series pointer to 2x2 rectangles. A null pointer throws instead of being ignored.
        /// </summary>
        [TMethod(4u)]
        public static void InitializeSeriesPointer(object Self, TeEngine.TSeriesPointer aPointer)
        {
            if (aPointer != null)
            {
                aPointer.Style = TeEngine.TSeriesPointerStyle.psRectangle;
                aPointer.HorizSize = 2;
                aPointer.VertSize = 2;
            }
            else
            {
                throw new Exception("Invalid parameter: aPointer in TLra_ChartForm.InitializeSeriesPointer");
            }
        }
        /// <summary>
        /// Overload without the Self argument; it passes null for Self.
        /// </summary>
        public static void InitializeSeriesPointer(TeEngine.TSeriesPointer aPointer)
        {
            InitializeSeriesPointer(null, aPointer);
        }
        static TLra_ChartForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
        }
        public TLra_ChartForm(Component AOwner)
            : base(AOwner)
        {
        }

        public TLra_ChartForm(Component AOwner, LraChart.TLra_Chart Document)
            : base(AOwner, Document)
        {
        }

        [TIdentifier("CreateNew")]
        public TLra_ChartForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateMode)
            : base(AOwner, Dummy, CreateMode)
        {
        }
        /// <summary>
        /// Carries AddMenusForBDAction's arguments to Local_SetButtonsBar.
        /// </summary>
        private struct TAddMenusForBDAction__LocalSetButtonsBar
        {
            public bool SeparatorBefore;
            public Borland.Vcl.TCustomAction ActionAnyWay;
        }
        /// <summary>
        /// Adds an optional separator, then a button bound to ActionAnyWay, to the graph toolbar,
        /// each placed one pixel left of the end-of-breakdown button so it lands just before it.
        /// Both are recorded in m_BDControls, so RemoveBDActionAndUIs takes them off the toolbar.
        /// </summary>
        private static void Local_SetButtonsBar([In] TLra_ChartForm Self, [In] ref TAddMenusForBDAction__LocalSetButtonsBar args)
        {
            Borland.Vcl.TToolButton tlButton;
            checked
            {
                if (args.SeparatorBefore)
                {
                    tlButton = new Borland.Vcl.TToolButton(Self);
                    tlButton.Style = Borland.Vcl.TToolButtonStyle.tbsSeparator;
                    // The separator takes the end marker button's width.
                    tlButton.Width = Self.ToolButtonEndBD.Width;
                    tlButton.Parent = Self.GraphToolBar;
                    tlButton.Left = Self.ToolButtonEndBD.Left - 1;
                    Self.m_BDControls.Add(tlButton);
                }
                tlButton = new Borland.Vcl.TToolButton(Self);
                tlButton.Action = args.ActionAnyWay;
                tlButton.Parent = Self.GraphToolBar;
                tlButton.Left = Self.ToolButtonEndBD.Left - 1;
                Self.m_BDControls.Add(tlButton);
            }
        }
    }
}
