/*
 * Rebuilds the chart form's data-dependent UI after new data arrives: breakdown and tree-view
 * actions with their menus, axis ranges and label formats, the panel listing same-value
 * dimensions, and the chart's subtitle. AfterGetData is the driver. It drops the old breakdown
 * actions, creates fresh actions for each breakdown the BDTool offers per chart, series and point,
 * then refreshes min/max values and the breakdown measurement panel. AddSeriesToChart turns one
 * series-info block into chart series and configures axes, walls and legend for its display type.
 * ApplyUIInfo and SetChartSubTitle carry per-series colour/active/title state and the subtitle
 * text across data reloads.
 */
namespace LraChartForm
{
    public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
    {
        protected internal void AfterGetData()
        {
            // Chart functions are applied before any breakdown state is rebuilt, so the series
            // read below already reflect them.
            ApplyAllTChartFunctions();
            // Local map from a UI item's id to the first breakdown entry that created actions for
            // it, used to share one pair of actions between every entry with the same UI item.
            GeneralClasses.TMapIdToPtrs BDToPtrs = new GeneralClasses.TMapIdToPtrs();
            BreakdownMgr.TBDDirToData[] BDs = null;
            BreakdownMgr.TBDDirToData[] BDsUndos = null;
            // Action factory used only during this call; Owner and BaseImageIndex are set once
            // before the loops, and the finally block frees it.
            BreakdownUI.TUIIControlForAction AIControl = new BreakdownUI.TUIIControlForAction();
            try
            {
                // Previous breakdown actions, their list and the tree-action map are all cleared
                // before rebuilding, so entries from an earlier data set cannot survive into this
                // one.
                RemoveBDActionAndUIs();
                m_BDDirToDataPtrs.Clear();
                m_TreeActions = null;
                ((GeneralClasses.TMapIndToData)m_TreeActionToAction).Clear();
                // CheckBDTool runs before BDTool is used, and InitBDDirToDatas resets its
                // per-direction data before AvailableBDs is queried.
                CheckBDTool();
                BDTool.InitBDDirToDatas();
                LraSeries.TLra_SeriesInfo[] SeriesInfos = ((LRView.TLra_TabChartView)this).Chart.GetChartDataObject().SeriesInfoArray;
                AIControl.Owner = this;
                AIControl.BaseImageIndex = m_BDImagesBaseIndex;

                // A null SeriesInfoArray yields an upper bound of -1, so the loop body never runs.
                for (int ChartInd = 0; ChartInd <= ((SeriesInfos != null) ? SeriesInfos.Length : 0) - 1; ChartInd++)
                {
                    LraSeries.TLra_SeriesInfo SeriesInfo = SeriesInfos[ChartInd];
                    // Only charts whose legend dimensions equal their point dimensions get
                    // breakdown actions at all.
                    if (SeriesInfo != null && SeriesInfo.LegendDims.Equals((Borland.Vcl.TStrings)SeriesInfo.PointDims))
                    {
                        // Repeats the equality test with an added non-empty check; an empty legend
                        // therefore takes the single whole-series pass below instead of the
                        // per-point passes.
                        bool LegendEqPointDims = SeriesInfo.LegendDims.Count > 0 && SeriesInfo.LegendDims.Equals((Borland.Vcl.TStrings)SeriesInfo.PointDims);
                        for (int SeriesInd = 0; SeriesInd <= SeriesInfo.GetSeriesCount() - 1; SeriesInd++)
                        {
                            LraSeries.TLra_Series Series = SeriesInfo.GetSeries(SeriesInd);
                            if ((Series) != null)
                            {
                                int PointInd;
                                // Per-point case: start at the last point and walk down to 0,
                                // asking for breakdowns once per point. Otherwise -1 asks once for
                                // the whole series.
                                if (LegendEqPointDims)
                                {
                                    PointInd = ((ValuesData.TLra_Values)Series).Count - 1;
                                }
                                else
                                {
                                    PointInd = -1;
                                }
                                // Worked trace: with 3 points PointInd takes 2, 1, 0 and stops
                                // when it reaches -1; in the whole-series case -1 runs one pass
                                // and -2 ends the loop. A series with 0 points gives -1, so it
                                // also gets one pass.
                                while (true)
                                {
                                    // BDs and BDsUndos are passed by ref and refilled on every
                                    // pass, so each pass handles only that point's breakdowns.
                                    BDTool.AvailableBDs(this, ChartInd, SeriesInfo, Series, PointInd, ref BDs, ref BDsUndos);
                                    for (int I = 0; I <= ((BDs != null) ? BDs.Length : 0) - 1; I++)
                                    {
                                        // Entries that already carry an action were set up earlier
                                        // and are skipped.
                                        if (BDs[I].Action == null)
                                        {
                                            MsrsGroups.TMsrBD BD = BDs[I].MsrBD;
                                            // Lookup by the UI item's id: a hit means another
                                            // entry with the same UI item already owns actions and
                                            // this entry reuses them.
                                            BreakdownMgr.TBDDirToData NewBDDirToData = BDToPtrs.get_Ptrs(RefConverter.TRefConverter.GetInstance().RefToId(BD.UIItem)) as BreakdownMgr.TBDDirToData;
                                            if (NewBDDirToData == null)
                                            {
                                                // First time this UI item is seen: two actions are
                                                // created from it, one plain and one "AnyWhere",
                                                // both placed in ActionList1 and both routed to
                                                // BDActionExecute. The entry is then stored in the
                                                // map so later entries reuse its actions.
                                                BDs[I].Action = AIControl.CreateAction(BD.UIItem);
                                                ((Borland.Vcl.TContainedAction)BDs[I].Action).ActionList = (Borland.Vcl.TCustomActionList)ActionList1;
                                                BDs[I].ActionAnyWhere = AIControl.CreateAction(BD.UIItem);
                                                ((Borland.Vcl.TContainedAction)BDs[I].ActionAnyWhere).ActionList = (Borland.Vcl.TCustomActionList)ActionList1;
                                                AddMenusForBDAction(BDs[I].Action, BDs[I].ActionAnyWhere, true, false);
                                                ((Borland.Vcl.TBasicAction)BDs[I].Action).OnExecute = new Borland.Vcl.TNotifyEvent(BDActionExecute);
                                                ((Borland.Vcl.TBasicAction)BDs[I].ActionAnyWhere).OnExecute = new Borland.Vcl.TNotifyEvent(BDActionExecute);
                                                BDToPtrs.set_Ptrs(RefConverter.TRefConverter.GetInstance().RefToId(BD.UIItem), BDs[I]);
                                            }
                                            else
                                            {
                                                BDs[I].Action = NewBDDirToData.Action;
                                                BDs[I].ActionAnyWhere = NewBDDirToData.ActionAnyWhere;
                                            }
                                            // An entry is recorded here only when it has no undo
                                            // action; the undo loop below records only entries
                                            // without a forward action.
                                            if (BDs[I].ActionUndo == null)
                                            {
                                                m_BDDirToDataPtrs.Add(BDs[I]);
                                            }
                                        }
                                    }
                                    for (int I = 0; I <= ((BDsUndos != null) ? BDsUndos.Length : 0) - 1; I++)
                                    {
                                        // Same create-or-reuse scheme as above, keyed on the undo
                                        // UI item and wired to BDActionUndoExecute.
                                        if (BDsUndos[I].ActionUndo == null)
                                        {
                                            MsrsGroups.TMsrBD BD = BDsUndos[I].MsrBD;
                                            BreakdownMgr.TBDDirToData NewBDDirToData = BDToPtrs.get_Ptrs(RefConverter.TRefConverter.GetInstance().RefToId(BD.UIItemUndo)) as BreakdownMgr.TBDDirToData;
                                            if (NewBDDirToData == null)
                                            {
                                                BDsUndos[I].ActionUndo = AIControl.CreateAction(BD.UIItemUndo);
                                                ((Borland.Vcl.TContainedAction)BDsUndos[I].ActionUndo).ActionList = (Borland.Vcl.TCustomActionList)ActionList1;
                                                BDsUndos[I].ActionUndoAnyWhere = AIControl.CreateAction(BD.UIItemUndo);
                                                ((Borland.Vcl.TContainedAction)BDsUndos[I].ActionUndoAnyWhere).ActionList = (Borland.Vcl.TCustomActionList)ActionList1;
                                                AddMenusForBDAction(BDsUndos[I].ActionUndo, BDsUndos[I].ActionUndoAnyWhere, true, false);
                                                ((Borland.Vcl.TBasicAction)BDsUndos[I].ActionUndo).OnExecute = new Borland.Vcl.TNotifyEvent(BDActionUndoExecute);
                                                ((Borland.Vcl.TBasicAction)BDsUndos[I].ActionUndoAnyWhere).OnExecute = new Borland.Vcl.TNotifyEvent(BDActionUndoExecute);
                                                BDToPtrs.set_Ptrs(RefConverter.TRefConverter.GetInstance().RefToId(BD.UIItemUndo), BDsUndos[I]);
                                            }
                                            else
                                            {
                                                BDsUndos[I].ActionUndo = NewBDDirToData.ActionUndo;
                                                BDsUndos[I].ActionUndoAnyWhere = NewBDDirToData.ActionUndoAnyWhere;
                                            }
                                            if (BDsUndos[I].Action == null)
                                            {
                                                m_BDDirToDataPtrs.Add(BDsUndos[I]);
                                            }
                                        }
                                    }
                                    PointInd = PointInd - 1;
                                    if (PointInd < 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Hides the begin button when it sits directly before the end button on the
                // toolbar, i.e. no breakdown buttons were placed between them.
                if (ToolButtonEndBD.Index >= 1 && object.Equals((object)GraphToolBar.get_Buttons(ToolButtonEndBD.Index - 1), (object)ToolButtonBeginBD))
                {
                    ((Borland.Vcl.TControl)ToolButtonBeginBD).Hide();
                }
                // Reset before the tree actions are rebuilt.
                m_OneTreeActionEnabled = false;
                for (int ChartInd = 0; ChartInd <= ((SeriesInfos != null) ? SeriesInfos.Length : 0) - 1; ChartInd++)
                {
                    LraSeries.TLra_SeriesInfo SeriesInfo = SeriesInfos[ChartInd];
                    // Tree actions need the same legend/point match as breakdowns and additionally
                    // a time-based X axis.
                    if (SeriesInfo != null && SeriesInfo.LegendDims.Equals((Borland.Vcl.TStrings)SeriesInfo.PointDims) && m_TimeBasedXAxis)
                    {
                        Lra_MsrsGroup.TLra_MsrsTreeBuild[] MsrsTreeBuilds = null;
                        // Tree builds are queried once per chart, with no series (null) and no
                        // point (-1).
                        BDTool.AvailableTrees(this, ChartInd, null, -1, ref MsrsTreeBuilds);
                        for (int I = 0; I <= ((MsrsTreeBuilds != null) ? MsrsTreeBuilds.Length : 0) - 1; I++)
                        {
                            Lra_MsrsGroup.TLra_MsrsTreeBuild MsrsTreeBuild = MsrsTreeBuilds[I];
                            if (MsrsTreeBuild.Action != null)
                            {
                                // m_TreeActionToAction maps a source action's id to its record, so
                                // a tree action offered by several charts gets only one record and
                                // one pair of menu actions.
                                Lra_MsrsGroup.TMapMsrsTreeBuildToActionRec MsrsTreeBuildToActionRec = m_TreeActionToAction.get_Ptrs(RefConverter.TRefConverter.GetInstance().RefToId(MsrsTreeBuild.Action)) as Lra_MsrsGroup.TMapMsrsTreeBuildToActionRec;
                                if (MsrsTreeBuildToActionRec == null)
                                {
                                    // m_TreeActions grows by one element per new record; it was
                                    // set to null at the start, so the first resize creates a
                                    // one-element array.
                                    System.Array.Resize(ref m_TreeActions, ((m_TreeActions != null) ? m_TreeActions.Length : 0) + 1);
                                    m_TreeActions[m_TreeActions.Length - 1] = new Lra_MsrsGroup.TMapMsrsTreeBuildToActionRec();
                                    MsrsTreeBuildToActionRec = m_TreeActions[m_TreeActions.Length - 1];
                                    m_TreeActionToAction.set_Ptrs(RefConverter.TRefConverter.GetInstance().RefToId(MsrsTreeBuild.Action), MsrsTreeBuildToActionRec);
                                    MsrsTreeBuildToActionRec.MsrsTreeBuild = MsrsTreeBuild;
                                    MsrsTreeBuildToActionRec.Action = AIControl.CreateActionFromAction(MsrsTreeBuild.Action);
                                    ((Borland.Vcl.TContainedAction)MsrsTreeBuildToActionRec.Action).ActionList = (Borland.Vcl.TCustomActionList)ActionList1;
                                    MsrsTreeBuildToActionRec.ActionAnyWhere = AIControl.CreateActionFromAction(MsrsTreeBuild.Action);
                                    ((Borland.Vcl.TContainedAction)MsrsTreeBuildToActionRec.ActionAnyWhere).ActionList = (Borland.Vcl.TCustomActionList)ActionList1;
                                    // Passes the begin button's current visibility, which is why
                                    // the hide check above has to come first.
                                    AddMenusForBDAction(MsrsTreeBuildToActionRec.Action, MsrsTreeBuildToActionRec.ActionAnyWhere, false, ((Borland.Vcl.TControl)ToolButtonBeginBD).Visible);
                                    MsrsTreeBuildToActionRec.Action.OnExecute = new Borland.Vcl.TNotifyEvent(MsrsTreeShowExecute);
                                    MsrsTreeBuildToActionRec.ActionAnyWhere.OnExecute = new Borland.Vcl.TNotifyEvent(MsrsTreeShowExecute);
                                }
                            }
                        }
                    }
                }
                // Listeners are notified only after every action has been rebuilt.
                if (m_OndxBarChanged != null)
                {
                    m_OndxBarChanged(this, true);
                }
                UpdateBDActions();
                UpdateMinMaxValues();
            }
            finally
            {
                // The factory is freed even if rebuilding throws; UpdatePanelBDMsr after the
                // finally block runs only when no exception occurred.
                Borland.Delphi.TObjectHelper.Free(AIControl);
            }
            UpdatePanelBDMsr();
        }

        /// <summary>
        /// Sets the vertical axis ranges from the series' min/max, then refreshes the label formats
        /// for the resulting ranges.
        /// </summary>
        protected internal virtual void UpdateMinMaxValues()
        {
            bool ShouldFixMax = default;
            double ALMax = default, ARMax = default, ALMin = default, ALRealMax = default, ARMin = default, ARRealMax = default;
            
            // Nothing changes unless GetAllChartSeriesesMinMaxVals reports success; it fills all
            // seven ref values.
            if ( GetAllChartSeriesesMinMaxVals(MainChart, ref ALMax, ref ARMax, ref ALMin, ref ALRealMax, ref ARMin, ref ARRealMax, ref ShouldFixMax) ) 
            {
                if ((MainChart != null) && (MainChart.LeftAxis != null) && (MainChart.RightAxis != null))
                {
                    // The left axis's AutomaticMaximum alone decides whether both axes get a fixed
                    // maximum.
                    if ( ShouldFixMax && MainChart.LeftAxis.AutomaticMaximum ) 
                    {
                        MainChart.LeftAxis.AutomaticMaximum = false;
                        // Adds 5% of the span above the real maximum. Example: real max 100 and
                        // min 20 give 100 + 80 * 0.05 = 104.
                        MainChart.LeftAxis.Maximum = ALRealMax + (ALRealMax - ALMin) * 0.05;
                        MainChart.RightAxis.AutomaticMaximum = false;
                        MainChart.RightAxis.Maximum = ARRealMax + (ARRealMax - ARMin) * 0.05;
                    }
                    else 
                    {
                        // Otherwise both axes recompute their own range.
                        MainChart.LeftAxis.AdjustMaxMin();
                        MainChart.RightAxis.AdjustMaxMin();
                    }

                    // Called with whatever range each axis now has, whether fixed above or
                    // recomputed.
                    UpdateVerticalAxisFormat(MainChart, MainChart.LeftAxis.Minimum, MainChart.LeftAxis.Maximum, MainChart.RightAxis.Minimum, MainChart.RightAxis.Maximum);
                
                }
            }
		}


        /// <summary>
        /// Widens each vertical axis's number format with extra '#' places sized to the axis range,
        /// but only for axes whose format still starts with the library default.
        /// </summary>
        protected internal void UpdateVerticalAxisFormat(Chart.TChart pChart, double MinLY, double MaxLY, double MinRY, double MaxRY)
        {
            if ((pChart != null))
            {
                int I = default;
                TeEngine.TChartAxis Axis = default;
                int J = default;
                double Interval = default;
                int DigitNum = default;
                // Creates a throwaway axis only to read the default AxisValuesFormat, then frees
                // it at once.
                TeEngine.TChartAxis DummyChartAxis = new TeEngine.TChartAxis((TeEngine.TCustomAxisPanel)pChart);
                string OriginalFormatString = DummyChartAxis.AxisValuesFormat;
                object TempObject = DummyChartAxis;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObject);
                DummyChartAxis = (TeEngine.TChartAxis)TempObject; // clean up

                for (I = 0; I <= 1; I++)
                {
                    if (I == 0)
                    {
                        Axis = pChart.LeftAxis;
                    }
                    else
                    {
                        Axis = pChart.RightAxis;
                    }
                    if ((Axis != null))
                    {
                        // Case-insensitive compare over the length of the default format: an axis
                        // whose format does not begin with the default counts as customised and is
                        // left alone.
                        if (Workarounds.Units.Workarounds.AnsiStrLIComp(OriginalFormatString, Axis.AxisValuesFormat, (uint)((OriginalFormatString != null) ? OriginalFormatString.Length : 0)) == 0)
                        {
                            // Resets to the default first, so '#' characters added by earlier
                            // calls do not pile up.
                            Axis.AxisValuesFormat = OriginalFormatString;
                            if (I == 0)
                            {
                                Interval = MaxLY - MinLY;
                            }
                            else
                            {
                                Interval = MaxRY - MinRY;
                            }
                            // A zero span (min equals max) keeps the plain default format.
                            if (Interval != 0)
                            {
                                string AxisFormatString = OriginalFormatString;
                                DigitNum = Lra_Functions.Units.Lra_Functions.GetNumOfZeroDigitsAfterDecimalSep(Interval);
                                // The loop runs DigitNum + 1 times. Example: if
                                // GetNumOfZeroDigitsAfterDecimalSep returns 2, "###" is appended
                                // to the default format.
                                for (J = 0; J <= DigitNum; J++)
                                {
                                    AxisFormatString = AxisFormatString + "#";
                                }
                                Axis.AxisValuesFormat = AxisFormatString;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the breakdown measurement panel with the dimensions shared by all values of the
        /// first series info, or clears and hides it.
        /// </summary>
        protected internal void UpdatePanelBDMsr()
        {
            Borland.Vcl.TStringList SameValDimsAsMsrs = null;
            LraSeries.TLra_SeriesInfo SeriesInfo = null;
            int I = default;
            dimension.TDimensionList DimList = null;
            string ShortD = default;
            // The panel is used only when the option is on and the chart data is single-chart
            // data; otherwise its contents are cleared and it is hidden.
            if (!DisplayOptions.BDMsrShow || !(((LRView.TLra_TabChartView)this).Chart.GetChartDataObject() is LraChartData.TLra_SingleChartData))
            {
                FrmBDMsrProps.Clear();
                ((Borland.Vcl.TControl)PanelBDMsr).Hide();
            }
            else
            {
                // Only the first series info (index 0) is consulted.
                SeriesInfo = ((LRView.TLra_TabChartView)this).Chart.GetChartDataObject()[0];
                // A null SeriesInfo makes this comparison false, so it takes the hide branch
                // below.
                if (SeriesInfo?.SameValDims.Count > 0)
                {
                    // Both lists are created before the try, and the finally block frees them.
                    DimList = new dimension.TDimensionList();
                    SameValDimsAsMsrs = new Borland.Vcl.TStringList();
                    try
                    {
                        ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)((LRView.TLra_TabChartView)this).Chart.GetChartDataObject().DataObj.GraphMetaDataInfoObj).GetListOfAllDims(DimList);

                        ((LRView.TLra_TabChartView)this).Chart.GetChartDataObject().DataObj.FilterObj.AdditionalFilter.GetDimsAsString(SeriesInfo.SameValDims, DimList, SameValDimsAsMsrs, false);
                        // GetDimsAsString fills SameValDimsAsMsrs with name=value pairs; none
                        // means nothing to show.
                        if (SameValDimsAsMsrs.Count > 0)
                        {
                            FrmBDMsrProps.SetStrs(SameValDimsAsMsrs, new string[] { });
                            // Joins only the values, in list order, with ':'. Example: pairs "A=x"
                            // and "B=y" give "x:y".
                            ShortD = SameValDimsAsMsrs.get_Values(SameValDimsAsMsrs.get_Names(0));
                            for (I = 1; I <= SameValDimsAsMsrs.Count - 1; I++)
                            {
                                ShortD = ShortD + ":" + SameValDimsAsMsrs.get_Values(SameValDimsAsMsrs.get_Names(I));
                            }

                            cxPopupEditBDMsr.Text = ShortD;
                            ((Borland.Vcl.TControl)PanelBDMsr).Show();
                        }
                        else
                        {
                            // Clears the text as well as the frame, so no stale summary stays in
                            // the edit.
                            cxPopupEditBDMsr.Text = "";
                            FrmBDMsrProps.Clear();
                            ((Borland.Vcl.TControl)PanelBDMsr).Hide();
                        }
                    }
                    finally
                    {
                        DimList.Free();
                        SameValDimsAsMsrs.Free();
                    }
                }
                else
                {
                    FrmBDMsrProps.Clear();
                    ((Borland.Vcl.TControl)PanelBDMsr).Hide();
                }
            }
        }

        /// <summary>
        /// Creates one chart series per series in SeriesInfo, adds it to MainChart, and sets the
        /// axes, walls, legend and date formats that depend on the display type.
        /// </summary>
        protected internal virtual void AddSeriesToChart(int ChartInd, LraSeries.TLra_SeriesInfo SeriesInfo, TeEngine.THorizAxis ChartXAxis, TeEngine.TVertAxis ChartYAxis)
        {
            LraSeries.TIndexToMsrAndSeries PIndexToMsrAndSeries = default;
            TeEngine.TChartSeries ChartSeries = default;
            LraSeries.TLra_Series Series = default;
            int I = default;
            int Count = default;
            
            TeEngine.TChartAxis StatLabelAssignAxis = default;

            LraChartData.TLra_ChartData ChartData = ((LRView.TLra_TabChartView)this).Chart.GetChartDataObject();

            groupbydata.TTimeScaleType ATimeGranularity = default;
            int AGranularity = default;
            float ANonTimeGranularity = default;

            // An empty series info leaves the chart completely untouched.
            Count = SeriesInfo.GetSeriesCount();
            if (Count != 0)
            {
                // The labelled axis follows the requested horizontal axis: bottom for aBottomAxis,
                // top otherwise.
                if (ChartXAxis == TeEngine.THorizAxis.aBottomAxis)
                {
                    StatLabelAssignAxis = MainChart.BottomAxis;
                }
                else
                {
                    StatLabelAssignAxis = MainChart.TopAxis;
                }
                // Charset, increment and the granularity action are set only while the axis has no
                // title caption.
                if (string.IsNullOrEmpty(StatLabelAssignAxis.Title.Caption))
                {
                    StatLabelAssignAxis.LabelsFont.Charset = (Borland.Vcl.TFontCharset)1;

                    if (SeriesInfo.HasContinuousAxis)
                    {
                        // GetGranularity fills both the integer granularity and its time unit.
                        ChartData.GetGranularity(ref AGranularity, ref ATimeGranularity);
                        if (m_TimeBasedXAxis == true)
                        {
                            // The value passed to GetTimeStructure depends on the unit: Seconds
                            // divides by 1000, Minutes multiplies by 60, Hours by 3600, and any
                            // other unit passes the granularity unchanged. Example: Minutes with
                            // granularity 5 passes 300.
                            if (ATimeGranularity == groupbydata.TTimeScaleType.Seconds)
                            {
                                StatLabelAssignAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(((double)(AGranularity)) / 1000, 0, false);
                            }
                            else if (ATimeGranularity == groupbydata.TTimeScaleType.Minutes)
                            {
                                StatLabelAssignAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(60 * AGranularity, 0, false);
                            }
                            else if (ATimeGranularity == groupbydata.TTimeScaleType.Hours)
                            {
                                StatLabelAssignAxis.Increment = LraTime.Units.LraTime.GetTimeStructure(3600 * AGranularity, 0, false);
                            }
                            else
                            {
                                StatLabelAssignAxis.Increment = LraTime.Units.LraTime.GetTimeStructure((AGranularity), 0, false);
                            }
                            dimension.TLra_Dimension ADim = null;
                            if (ChartData is LraChartData.TLra_SingleChartData)
                            {
                                ADim = ChartData.GetFilterObject().GetDimensionObj(ChartData.GetGranularityDimension(0));

                            }
                        }
                        else if (!(ChartData is LraChartData.TLra_CorrelateData))
                        {
                            // For non-time continuous axes the float granularity becomes the
                            // increment directly; correlate data gets no increment.
                            ChartData.GetGranularity(ref ANonTimeGranularity);

                            StatLabelAssignAxis.Increment = ANonTimeGranularity;
                        }
                    }
                    // The granularity action is enabled only for continuous axes, and this is only
                    // evaluated when the axis has no title.
                    ActionGranularity.Enabled = SeriesInfo.HasContinuousAxis;
                }
                StatLabelAssignAxis.LabelsFont.Charset = (Borland.Vcl.TFontCharset)1;
                // Cleared only by the pie case; it controls the walls and axes after the loop.
                bool ADisplayGrid = true;
                for (I = 0; I <= Count - 1; I++)
                {
                    Series = SeriesInfo.GetSeries(I);
                    Series.VertAxis = ChartYAxis;
                    ChartSeries = SeriesInfo.CreateChartSeries(Series.DisplayType);
                    // Each chart series gets a record, stored in m_PIndexToMsrAndSeries and in the
                    // series Tag, that links it back to this chart index and series index;
                    // ValueIndex -1 marks the whole series.
                    PIndexToMsrAndSeries = new LraSeries.TIndexToMsrAndSeries();
                    PIndexToMsrAndSeries.IndexToMsr = new LraSeries.TIndexToMsr();
                    PIndexToMsrAndSeries.IndexInList = m_PIndexToMsrAndSeries.Add(PIndexToMsrAndSeries);
                    PIndexToMsrAndSeries.IndexToMsr.SeriesInfoIndex = ChartInd;
                    PIndexToMsrAndSeries.IndexToMsr.SeriesIndex = I;
                    PIndexToMsrAndSeries.IndexToMsr.ValueIndex = -1;
                    // Read before AddSeries, so it equals the position the new series takes in
                    // MainChart.
                    PIndexToMsrAndSeries.ChartSeriesIndex = ((TeEngine.TCustomAxisPanel)MainChart).SeriesCount();
                    ((TeEngine.TCustomChartElement)ChartSeries).Tag = PIndexToMsrAndSeries;
                    // The series is filled from the data before it is added to the chart.
                    Series.AssignToChartSeries(SeriesInfo, ChartSeries);
                    ((TeEngine.TCustomAxisPanel)MainChart).AddSeries(ChartSeries);

                    LRTypes.TDisplayType typeSwitchExpr0 = SeriesInfo.DisplayType;
                    switch (typeSwitchExpr0)
                    {
                        case LRTypes.TDisplayType.LraStackedChart:
                            break;
                        case LRTypes.TDisplayType.LraLineChart:
                        case LRTypes.TDisplayType.LraErrorLineChart:
                            // SeriesCount() - 1 is the chart series added just above.
                            SetLineInfo((object)((TeEngine.TCustomAxisPanel)MainChart).get_Series(((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1) as Series.TLineSeries);
                            MainChart.BottomAxis.LabelsAngle = 0;
                            break;
                        case LRTypes.TDisplayType.LraGroupedBar:
                            break;

                        case LRTypes.TDisplayType.LraBarChart:
                            SetBarInfo((object)((TeEngine.TCustomAxisPanel)MainChart).get_Series(((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1) as Series.TBarSeries);
                            // Fewer than 4 points keeps horizontal labels and a larger bottom
                            // margin; 4 or more turns the labels to 90 degrees.
                            if (((TeEngine.TCustomAxisPanel)MainChart).get_Series(I).Count() < 4)
                            {
                                MainChart.BottomAxis.LabelsAngle = 0;
                                MainChart.MarginBottom = 4;
                            }
                            else
                            {
                                MainChart.BottomAxis.LabelsAngle = 90;
                                MainChart.MarginBottom = 1;
                            }
                            break;
                        case LRTypes.TDisplayType.LraPieChart:
                            // A pie chart expects the series just added to be the chart's only
                            // one.
                            if (((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() != 1)
                            {
                                Borland.Delphi.Units.System._Assert("Attempting to draw more than one series with a pie chart", "E:\\LT\\LT-LR\\trunk\\8859\\app\\Analysis\\app\\Common\\ClientUI\\src\\LraChartForm.pas", 2527);
                            }
                            SetPieInfo((object)((TeEngine.TCustomAxisPanel)MainChart).get_Series(((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1) as Series.TPieSeries);
                            // Percentage marks are used only when the chart data asks for a pie
                            // shown as percent.
                            if (ChartData.DisplayPieAsPrecent())
                            {
                                ((TeEngine.TCustomAxisPanel)MainChart).get_Series(((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1).Marks.Style = TeEngine.TSeriesMarksStyle.smsPercentTotal;
                            }
                            // Pie charts hide the back, left and bottom walls and the left and
                            // bottom axes.
                            ADisplayGrid = false;
                            break;
                        case LRTypes.TDisplayType.LraMixedBarChart:
                            break;
                        case LRTypes.TDisplayType.LraAreaChart:

                            SetAreaInfo((object)((TeEngine.TCustomAxisPanel)MainChart).get_Series(((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1) as Series.TAreaSeries);
                            // Area charts pin the vertical axis minimum at 0 and leave only the
                            // maximum automatic.
                            TeEngine.TChartAxis VertAxis = ChartSeries.GetVertAxis;
                            VertAxis.Automatic = false;
                            VertAxis.Minimum = 0;
                            VertAxis.AutomaticMaximum = true;
                            break;

                        case LRTypes.TDisplayType.LraGanttChart:
                            SetGanttInfo((object)((TeEngine.TCustomAxisPanel)MainChart).get_Series(((TeEngine.TCustomAxisPanel)MainChart).SeriesCount() - 1) as GanttCh.TGanttSeries);
                            break;
                    }
                }
                ((Chart.TChartWall)MainChart.BackWall).Visible = ADisplayGrid;
                MainChart.LeftWall.Visible = ADisplayGrid;
                MainChart.LeftAxis.Visible = ADisplayGrid;
                MainChart.BottomWall.Visible = ADisplayGrid;
                MainChart.BottomAxis.Visible = ADisplayGrid;
                // The legend style follows the display type of this series info.
                SetLegendStyle(SeriesInfo.DisplayType, SeriesInfo.HasContinuousAxis);

                if (m_TimeBasedXAxis == true)
                {
                    // Both the bottom and the left axis take the chart data's time format string.
                    MainChart.BottomAxis.DateTimeFormat = ChartData.GetTimeFormatString();
                    MainChart.LeftAxis.DateTimeFormat = ChartData.GetTimeFormatString();
                }
            }
        }

        /// <summary>
        /// Empty in this class; being virtual, a derived form can supply the work.
        /// </summary>
        protected internal virtual void ApplyAllUIInfo()
        { }

        /// <summary>
        /// Attaches persistent UI info (title, colour, active flag) to each series and, for
        /// per-point legends, to each point, then prunes UI info this call did not touch.
        /// </summary>
        protected internal void ApplyUIInfo(int ChartInd, LraSeries.TLra_SeriesInfo SeriesInfo)
        {
            LraSeries.TLra_Series Series = default;
            UIInfoMsr.TUIInfo UIInfo = default;
            int I = default;
            int J = default;
            bool IsNew = default;
            string PtDim = default;
            // The rules object for this chart index decides which states FindOrCreate and
            // InitUIInfo may update; NotUpdateStates is switched between the passes below.
            TChartFormUIRules ChartUIRules = (TChartFormUIRules)m_UIInfos[ChartInd].UIInfosRules;

            // First pass, with infoNew excluded from updates: every series and point entry is
            // found or created and stamped with m_CountStamp.
            ChartUIRules.NotUpdateStates = UIInfoMsr.TUIInfoStateSet.infoNew;
            for (J = 0; J <= SeriesInfo.GetSeriesCount() - 1; J++)
            {
                Series = SeriesInfo.GetSeries(J);
                // UI info is keyed by the series' title dimension values, so a series keeps its
                // settings across reloads as long as those values are unchanged.
                PtDim = SeriesInfo.GetMeasurementTitleDimVals(Series, -1);

                UIInfo = m_UIInfos.FindOrCreate(ChartInd, PtDim, ref IsNew);
                UIInfo.CountStamp = m_CountStamp;
                Series.PUIInfo = UIInfo;
                ((ValuesData.TLra_Values)Series).Title = UIInfo.UITitle;

                // Per-point colours and active flags apply only when the legend is non-empty and
                // equals the point dimensions; points are keyed by their X labels.
                if (SeriesInfo.LegendDims.Count > 0 && SeriesInfo.LegendDims.Equals((Borland.Vcl.TStrings)SeriesInfo.PointDims))
                {
                    for (I = 0; I <= Series.XLabel.Count - 1; I++)
                    {
                        UIInfo = m_UIInfos.FindOrCreate(ChartInd, Series.XLabel.get_Strings(I), ref IsNew);
                        UIInfo.CountStamp = m_CountStamp;
                        Series.ValueColor[I] = UIInfo.Color;
                        if (Series.ValActivesUsed)
                        {
                            Series.set_ValActives(I, UIInfo.Active);
                        }
                    }
                }
            }

            // Second pass: series whose UI info is still infoNew are initialised by the rules, and
            // per-point infos are also stored on the series via set_PtPUIInfos.
            ChartUIRules.NotUpdateStates = UIInfoMsr.TUIInfoStateSet.infoSet;
            for (J = 0; J <= SeriesInfo.GetSeriesCount() - 1; J++)
            {
                Series = SeriesInfo.GetSeries(J);
                if (Series.PUIInfo.State == UIInfoMsr.TUIInfoState.infoNew)
                {
                    ChartUIRules.InitUIInfo(Series.PUIInfo);
                    Series.PUIInfo = Series.PUIInfo;
                }
                if (SeriesInfo.LegendDims.Count > 0 && SeriesInfo.LegendDims.Equals((Borland.Vcl.TStrings)SeriesInfo.PointDims))
                {
                    for (I = 0; I <= Series.XLabel.Count - 1; I++)
                    {
                        UIInfo = m_UIInfos.FindOrCreate(ChartInd, Series.XLabel.get_Strings(I), ref IsNew);
                        UIInfo.CountStamp = m_CountStamp;
                        Series.ValueColor[I] = UIInfo.Color;
                        if (Series.ValActivesUsed)
                        {
                            Series.set_ValActives(I, UIInfo.Active);
                        }
                        Series.set_PtPUIInfos(I, UIInfo);
                    }
                }
            }

            // Restores the rules to update every state.
            ChartUIRules.NotUpdateStates = (UIInfoMsr.TUIInfoStateSet)0;
            // Called with the current stamp, after every entry this call reached has been stamped
            // with it.
            m_UIInfos.DeleteOldCountStamps(ChartInd, m_CountStamp);
        }

        /// <summary>
        /// Builds the chart subtitle from the selected display values and, when enabled, the
        /// filter's function string; when both are empty the subtitle stays cleared.
        /// </summary>
        protected internal void SetChartSubTitle(Chart.TChart AChart, LRTypes.TDisplayOptions ABaseDisplayOptions, LRTypes.TDisplayOptions ADisplayOptions)
        {
            // Cleared first, so a subtitle from earlier options disappears when nothing applies
            // now.
            AChart.SubTitle.Text.Clear();
            LRTypes.TDisplayValues I = default;
            bool First = default;
            bool DisplayersSelected = default;
            string ValStr = default, Str2 = default, Str1 = default;

            LRTypes.TDisplayType displaytypeSwitchExpr0 = ADisplayOptions.DisplayType;
            // Line, grouped-bar and error-line charts never list display values, and neither do
            // options equal to the base options.
            if (((displaytypeSwitchExpr0 == LRTypes.TDisplayType.LraLineChart) || (displaytypeSwitchExpr0 == LRTypes.TDisplayType.LraGroupedBar) || (displaytypeSwitchExpr0 == LRTypes.TDisplayType.LraErrorLineChart)) || LRTypes.Units.LRTypes.DisplayOptionsSame(ABaseDisplayOptions, ADisplayOptions))
            {
                DisplayersSelected = false;
            }
            else
            {
                DisplayersSelected = true;
            }
            ValStr = "";
            if (DisplayersSelected)
            {
                First = true;
                // Walks every TDisplayValues value up to LraMax and tests its bit in
                // DisplayValuesSet after a byte cast, so only the low 8 bits can match. Example:
                // bits 0 and 2 set give the UI strings for 0 and 2 joined by ",".
                for (I = 0; I <= LRTypes.TDisplayValues.LraMax; I++)
                {
                    if (((byte)ADisplayOptions.DisplayValuesSet & (1 << (byte)I)) != 0)
                    {
                        if (!First)
                        {
                            ValStr = ValStr + ",";
                        }
                        ValStr = $"{ValStr}{LraConstants.Units.LraConstants.DisplayValuesUIStrs[(int)I]}";
                        First = false;
                    }
                }
            }
            // The function string is read from the additional filter using the metadata's
            // DimeFunc.
            if (m_DispFuncStrSubTitle)
            {
                Str2 = this.Chart.GetChartDataObject().DataObj.FilterObj.AdditionalFilter.GetFuncsAsString(((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)this.Chart.GetChartDataObject().DataObj.GraphMetaDataInfoObj).DimeFunc);
            }
            else
            {
                Str2 = "";
            }
            if (!string.IsNullOrEmpty(ValStr))
            {
                // Str1 stays null when no display values were collected; the concatenations below
                // then work as if it were empty.
                Str1 = Borland.Vcl.Units.SysUtils.Format(LraConstants.Units.LraConstants.DISPLAY_VALUES_SHOWING_IN_CHART_ALL, new object[] { LraConstants.Units.LraConstants.DISPLAY_VALUES_SHOWING_IN_CHART_0, ValStr });
            }
            if (!string.IsNullOrEmpty(Str2))
            {
                // ". " separates the two parts only when both exist.
                if (!string.IsNullOrEmpty(Str1))
                {
                    Str1 = Str1 + ". ";
                }
                Str1 = Str1 + Str2;
            }

            if (!string.IsNullOrEmpty(Str1))
            {
                // The subtitle uses the title's font.
                AChart.SubTitle.Text.Insert(0, Str1);
                AChart.SubTitle.Font = AChart.Title.Font;
            }
        }
    }
}
