/*
 * Drives a single-data-set chart window: it loads the chart's series from its data object,
 * maintains popup menus and actions, and runs the drill-down and raw-data range dialogs. GetData
 * rebuilds the whole view from the data object's first series info, and DrillDownDialog adds
 * filters and groupings to the data object before refreshing it and calling GetData again.
 * m_SeriesInfo is not stored; each read fetches entry 0 from the chart data object, so it always
 * reflects the latest refresh. Long-running work is wrapped in PrepareForThreadExec and
 * RestoreSettingsAfterThreadExec, which save and restore menu enablement, and in a matching wait
 * dialog show and close.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Borland.Delphi;
using TeEngine;

namespace LraSingleChartFrm
{
    using System.Reflection;
    using GeneralUI;
    using LraChart;
    using LraConstants;
    using LraChartData;
    using LraTime;
    using LraSeries;
    using TelraVia;
    using LraChartForm;
    using MainUnitInf;
    using Lra_Functions;
    using LRTypes;
    using RangeDlg;
    using dimension;
    using graphmetadatainfo;
    using groupbydata;
    using filterdata;
    using Lra_DrillDownOptions;
    using Series;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Chart form for one data object. Most methods read and write state through
    /// this.Chart.GetChartDataObject() instead of holding their own copy, so every call sees the
    /// current filters, groupings and series.
    /// </summary>
    [TUnitName("LraSingleChartFrm")]
    public class TLra_SingleChartForm : LraChartForm.TLra_ChartForm
    {
        public TMenuItem DrillDown1;
        public TMenuItem DrillDown2;
        public TAction ActionShowTree;
        public TMenuItem N8;
        public TMenuItem ShowTree1;
        public TMenuItem ShowTransactionBreakdownTree1;
        public TAction ActionBreakdownInformation;
        public TMenuItem WebPagesBreakdown1;
        public TAction ActionWebPagesBreakdown;
        public TMenuItem N40;
        /// <summary>
        /// Drill-down menu enablement saved by PrepareForThreadExec and written back by
        /// RestoreSettingsAfterThreadExec; DrillDown1 and DrillDown2 both restore from this one
        /// flag.
        /// </summary>
        internal bool m_ActionDDEn;
        /// <summary>
        /// Show-tree action enablement saved before a background operation and restored after it.
        /// </summary>
        internal bool m_ActionShowTreeEn;
        /// <summary>
        /// Set to true on form creation and cleared by the first GetData that sees it, so template
        /// chart options are applied at most once per form.
        /// </summary>
        internal bool DoApplyTemplateChartOptions;

        public void FormCreate(object Sender)
        {
            // The base form is set up first, so the template flag and the configuration read below
            // run on an initialized form.
            base.FormCreate(Sender);
            DoApplyTemplateChartOptions = true;
            // The configuration flag is static on the unit class, so settings are read once per
            // process; a false return from the reader leaves the flag false and the read is tried
            // again at the next form creation.
            if ( LraSingleChartFrm.Units.LraSingleChartFrm._isConfigSettingsReadComplete == false )
            {
                LraSingleChartFrm.Units.LraSingleChartFrm._isConfigSettingsReadComplete = LraSingleChartFrm.Units.LraSingleChartFrm._ReadConfigurationSettings();
            }
        }

        public void ActionRawDataExecute(object Sender)
        {
            const bool True = true;
            TRangeDialog RangeDialog;
            double to;
            TLra_Dimension Dim;
            double FromF;
            bool IsTimeDim;
            TLra_RawData RawDataObj;
            TLra_ChartData ChartDataObj = this.Chart.GetChartDataObject();
            // The cast assumes a single-chart data object; with another type the as-cast gives
            // null and RawDataObj.IsRawDataAvailable below throws.
            RawDataObj = (ChartDataObj as TLra_SingleChartData).RawDataObj;
            TLra_Dimension RawDataDim;
            TRangePair range = default(TRangePair);
            // Without raw data only a message is shown, and none of the dialog setup or the
            // finally block below runs.
            if ( RawDataObj.IsRawDataAvailable() == false )
            {
                Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_RAW_DATA, Forms.Application.Title, 64);
            }
            else
            {
                RawDataDim = RawDataObj.RawDataDimension;
                // The raw data object knows only its dimension name; the full dimension object,
                // including its type and values, is looked up in the chart's dimension metadata.
                Dim = (ChartDataObj.GetDimensionInfo() as TGalratra_DimensionMetaDataInfo).GetDimensionObj(RawDataDim.DimensionName);
                RangeDialog = new TRangeDialog(this);
                RangeDialog.Caption = LraConstants.Units.LraConstants.RAW_DATA_TAB_NAME;
                RangeDialog.SetHelpContexes(562);
                try
                {
                    // The dimension name is added to the group box caption, so a caption of
                    // "Range" becomes "Range (Elapsed Time)" for a dimension with that name.
                    RangeDialog.GroupBox1.Caption = "" + RangeDialog.GroupBox1.Caption + " (" + Dim.DimensionName + ")";
                    // A continuous dimension is treated as time: its range is read from value 0
                    // and shown with time formatting, and the typed values are later parsed with
                    // TimeStrToSeconds.
                    if (Dim is TLra_ContinuousDimension)
                    {
                        IsTimeDim = true;
                        Dim.GetDimensionValue(0, ref range);
                        var EdgeFilter = ChartDataObj.GetResultObj().GetSesLevelTimeEdgeFilter();
                        // The session-level edge filter narrows the offered range unless this data
                        // is exempt from it. For example, a range of 0..600 with edges at 30 and
                        // 570 is shown as 30..570, and a range of 100..400 is left as it is.
                        if (EdgeFilter.bFilterEdges && !ChartDataObj.IsNeverEfectedByEdgFilter())
                        {
                            if (range.min < EdgeFilter.FEStartTime)
                            {
                                range.min = EdgeFilter.FEStartTime;
                            }
                            if (range.max > EdgeFilter.FEEndTime)
                            {
                                range.max = EdgeFilter.FEEndTime;
                            }
                        }
                        RangeDialog.SetStartEnd((float)(range.min), (float)(range.max), IsTimeDim);
                        RangeDialog.GetTimeBasedData();
                    }
                    else
                    {
                        // For any other dimension, the range spans all its values: the smallest
                        // min and the largest max over every related continuous value. Value 0 is
                        // read before the loop, so the dimension must hold at least one value.
                        IsTimeDim = false;
                        int cnt;
                        int i;
                        cnt = Dim.DimensionValuesCount;
                        TRelatedContinuousDimensionValue cdVal = new TRelatedContinuousDimensionValue();
                        Dim.GetDimensionValue(0, ref cdVal);
                        FromF = cdVal.Value.min;
                        to = cdVal.Value.max;
                        // The loop starts at 1 because value 0 already seeded FromF and to. With
                        // values 5..10, 2..8 and 7..12 the result is 2..12.
                        for (i = 1; i <= cnt - 1; i++)
                        {
                            Dim.GetDimensionValue(i, ref cdVal);
                            if (FromF > cdVal.Value.min)
                            {
                                FromF = cdVal.Value.min;
                            }
                            if (to < cdVal.Value.max)
                            {
                                to = cdVal.Value.max;
                            }
                        }
                        // Masks are cleared so plain numbers can be typed; time masks may be left
                        // from the dialog's design.
                        RangeDialog.FromEdit.EditMask = "";
                        RangeDialog.ToEdit.EditMask = "";
                        RangeDialog.FromEdit.Text = SysUtils.FloatToStrF(FromF, TFloatFormat.ffGeneral, 6, 2);
                        // The upper bound is raised by 1 and then cut to two decimals by
                        // truncating the long cast, not rounding. For example, 12.345 becomes
                        // 13.345, then 1334.5, then 1334, and is shown as 13.34.
                        to = to + 1;
                        RangeDialog.ToEdit.Text = SysUtils.FloatToStrF((double)((long)(to * 100)) / 100, TFloatFormat.ffGeneral, 6, 2);
                        RangeDialog.SetStartEnd((float)FromF, (float)to, false);
                    }
                    // The shared count of open modal dialogs is raised here and lowered in the
                    // finally block below, so it stays balanced whether the dialog is confirmed,
                    // cancelled or throws.
                    Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal + 1;
                    // Only a result of 1 from ShowModal loads data; any other result goes straight
                    // to the cleanup in the finally block.
                    if (RangeDialog.ShowModal() == 1)
                    {
                        this.PrepareForThreadExec();
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.RETRIEVING_RAW_DATA, "", "");
                        // The edit text is parsed the same way it was filled: as time strings for
                        // a time dimension, as plain floats otherwise. Text that does not parse
                        // throws from here, before the inner try, and only the outer finally runs.
                        if (IsTimeDim == True)
                        {
                            FromF = LraTime.Units.LraTime.TimeStrToSeconds(RangeDialog.FromEdit.Text);
                            to = LraTime.Units.LraTime.TimeStrToSeconds(RangeDialog.ToEdit.Text);
                        }
                        else
                        {
                            FromF = SysUtils.StrToFloat(RangeDialog.FromEdit.Text);
                            to = SysUtils.StrToFloat(RangeDialog.ToEdit.Text);
                        }
                        // The screen cursor is changed for the load and reset to 0 in the finally
                        // block, even when the load fails.
                        Forms.Screen.Cursor = unchecked((TCursor)(-11));
                        try
                        {
                            try
                            {
                                // The new bounds go to the raw data object; outside COM server
                                // mode the main form is then told to redisplay the raw data.
                                RawDataObj.SetRawDataMinMax(FromF, to);
                                if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                                {
                                    MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateRawData();
                                }
                            }
                            catch ( Exception e )
                            {
                                Lra_Functions.Units.Lra_Functions.MyMessageDlg(e.Message, TMsgDlgType.mtInformation, (TMsgDlgButtons.mbOK), 0);
                            }
                        }
                        finally
                        {
                            Forms.Screen.Cursor = (TCursor)0;
                        }
                    }
                }
                finally
                {
                    // This cleanup runs even when the dialog was cancelled; the override below
                    // only restores menu state when m_PreparedCalled is true.
                    this.RestoreSettingsAfterThreadExec();
                    UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                    RangeDialog.Free();
                    Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal - 1;
                }
            }
        }

        public void DrillDown1Click(object Sender)
        {
            // The series and point last clicked in the chart are passed, so the drill-down dialog
            // opens with that series and value preselected.
            this.DrillDownDialog(ChartSeriesClicked.SeriesIndex, ChartSeriesClicked.ValueIndex);
            return;
        }

        public void ActionShowTreeExecute(object Sender)
        {
            const bool True = true;
            // The caption is refreshed from BreakdownTree as it stands before the toggle below.
            this.SetShowTransactionBreakdownTreeCaption();
            // Toggles the data object's breakdown-tree flag. Outside COM server mode the main form
            // then updates its breakdown window to match.
            if ((bool)(this.Chart.GetChartDataObject().BreakdownTree) == false)
            {
                this.Chart.GetChartDataObject().BreakdownTree = True;
            }
            else
            {
                this.Chart.GetChartDataObject().BreakdownTree = false;
            }
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
            {
                MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(True);
            }
        }

        public void ActionWebPagesBreakdownExecute(object Sender)
        {
            string TransName;
            // When the legend dimensions equal the point dimensions and points exist, each point
            // is its own transaction, so the name comes from the clicked point's X label;
            // otherwise the whole series is one transaction and its title is used.
            if ((m_SeriesInfo.PointDims.Count > 0) && m_SeriesInfo.LegendDims.Equals(m_SeriesInfo.PointDims))
            {
                TransName = MainChart.SeriesList.get_Items( ChartSeriesClicked.SeriesIndex).get_XLabel( ChartSeriesClicked.ValueIndex);
            }
            else
            {
                TransName = MainChart.SeriesList.get_Items( ChartSeriesClicked.SeriesIndex).Title;
            }
            // The breakdown tree is built on first use, so the check below always has a tree to
            // read.
            if (this.Chart.GetChartDataObject().BDTree == null)
            {
                this.CreateBreakdownTree();
            }
            // Navigation happens only when the tree root is a transaction breakdown; for any other
            // root type the command does nothing.
            if (SysUtils.StrComp(this.Chart.GetChartDataObject().BDTree.Root.Get_Type, "Transaction Breakdown") == 0)
            {
                this.GotoWebPageBreakdownForTransaction(TransName);
            }
        }

        public override void ChartPopupMenuPopup(object Sender)
        {
            // The base menu is set up first; this override only adds the web-pages item.
            base.ChartPopupMenuPopup(Sender);
            const bool True = true;
            TChartSeries ChartSeries;
            string TransName = "";
            // The item is reset to its plain caption and hidden on every popup, so a caption or
            // visibility left from an earlier click never carries over.
            ActionWebPagesBreakdown.Caption = LraConstants.Units.LraConstants.WEB_PAGES_BREAKDOWN;
            ActionWebPagesBreakdown.Visible = false;
            // The web-pages item can appear only on a transaction chart that shows a transaction
            // breakdown graph.
            if (this.Chart.GetChartType() == TLra_ChartType.lctTransaction && ((bool)(this.Chart.GetChartDataObject().TransactionBreakdownGraph) == True))
            {
                // A negative series index means no series was clicked; TransName then stays empty
                // and the availability check below decides whether the item is shown.
                if ( ChartSeriesClicked.SeriesIndex >= 0 && m_SeriesInfo != null)
                {
                    ChartSeries = MainChart.SeriesList.get_Items( ChartSeriesClicked.SeriesIndex);
                    if ((m_SeriesInfo.PointDims.Count > 0) && m_SeriesInfo.LegendDims.Equals(m_SeriesInfo.PointDims))
                    {
                        // The point index is bounds-checked against the series, because a click
                        // off any point can leave it at -1.
                        if ( ChartSeriesClicked.ValueIndex >= 0 && ChartSeriesClicked.ValueIndex < ChartSeries.Count())
                        {
                            TransName = ChartSeries.get_XLabel( ChartSeriesClicked.ValueIndex);
                        }
                    }
                    else
                    {
                        TransName = ChartSeries.Title;
                    }
                }
                // The item is shown only when the data object confirms that this transaction has a
                // web page breakdown; the caption then names the transaction in double quotes.
                if (this.Chart.GetChartDataObject().TransactionBreakdownGraph && this.Chart.GetChartDataObject().CheckWebPageBreakdownForTransaction(TransName))
                {
                    ActionWebPagesBreakdown.Caption = LraConstants.Units.LraConstants.WEB_PAGES_BREAKDOWN_FOR + '"' + TransName + '"';
                    ActionWebPagesBreakdown.Visible = True;
                }
            }
        }
        internal TLra_SeriesInfo GetFirstSeriesInfo()
        {
            TLra_SeriesInfo result;
            // The data object's indexer at 0 gives the series info this single-chart form
            // displays; the m_SeriesInfo property reads through here.
            result = this.Chart.GetChartDataObject()[0];
            return result;
        }
        protected internal override void ApplyAllUIInfo()
        {
            // A single chart has one series info, so only UI slot 0 is applied; scaling and
            // standardizing run even when no series info exists.
            if (m_SeriesInfo != null)
            {
                this.ApplyUIInfo(0, m_SeriesInfo);
            }
            this.HandleScaleAndStandardize();
        }
        protected internal override TDisplayOptions[] GetAvailableDisplays()
        {
            const bool False = false;
            TDisplayType i, CurrentType;
            // The result holds one entry per display type, indexed by the type's ordinal, with
            // nine slots in all.
            var Result = new TDisplayOptions[9];
            TLra_ChartData ChartDataObj;
            ChartDataObj = this.Chart.GetChartDataObject();
            CurrentType = ChartDataObj.BaseDisplayOptions.DisplayType;
            // A user-defined current type is treated as throughput, so the over-time check and the
            // slot marked below use throughput.
            if (CurrentType == TDisplayType.dtUserDefined)
            {
                CurrentType = TDisplayType.dtThroughput;
            }
            // Every slot is first reset to "not offered" (user-defined type, all values hidden,
            // all flags off); later steps enable only the types that apply.
            for (i = TDisplayType.dtUserDefined; (int)i < Result.Length; i++)
            {
                Result[(byte)i].DisplayType = TDisplayType.dtUserDefined;
                Result[(byte)i].DisplayValuesSet = TDisplayValuesSet.vsAllHide;
                Result[(byte)i].DisplayValIsMsr = False;
                Result[(byte)i].AbsoluteTime = False;
                Result[(byte)i].BDMsrShow = False;
            }
            Result[(byte)CurrentType].DisplayType = CurrentType;
            // OverTimeDisplayTypes is a bit mask over type ordinals; the ordinal is checked to be
            // below 16 before the shift. For example, ordinal 2 tests bit 4.
            bool CurrentIsOverTime = (byte)CurrentType < 16 && ((int)LRTypes.Units.LRTypes.OverTimeDisplayTypes & (1 << (byte)CurrentType)) != 0;
            // When the current type is over time, the four basic over-time types are offered so
            // the user can switch among them.
            if (CurrentIsOverTime)
            {
                Result[(byte)TDisplayType.dtThroughput].DisplayType = TDisplayType.dtThroughput;
                Result[(byte)TDisplayType.dtResponseTime].DisplayType = TDisplayType.dtResponseTime;
                Result[(byte)TDisplayType.dtConcurrency].DisplayType = TDisplayType.dtConcurrency;
                Result[(byte)TDisplayType.dtPerformanceReliability].DisplayType = TDisplayType.dtPerformanceReliability;
            }
            // Value sets are filled only for over-time types on non-correlation data that is not
            // percentile data; otherwise the slots keep vsAllHide.
            if (CurrentIsOverTime && !(ChartDataObj is TLra_CorrelateData) && ChartDataObj.IsPrecintile == false)
            {
                var vals = TDisplayValuesSet.vsAllHide;
                ChartDataObj.GetAvialbleDisplayVals(ref vals);
                for (i = TDisplayType.dtUserDefined; (int)i < Result.Length; i++)
                {
                    // Over-time types are offered with a count value set.
                    if ((byte)i < 16 && ((int)LRTypes.Units.LRTypes.OverTimeDisplayTypes & (1 << (byte)i)) != 0)
                    {
                        Result[(byte)i].DisplayValuesSet = TDisplayValuesSet.vsCount;
                        Result[(byte)i].DisplayType = i;
                    }
                    // Utilization types take the value set reported by the data object, and are
                    // offered only when that set is not vsAllHide.
                    if (i >= TDisplayType.dtQueueUtilization && i <= TDisplayType.dtWorkflowStepsUtilization)
                    {
                        Result[(byte)i].DisplayValuesSet = vals;
                        if (vals != TDisplayValuesSet.vsAllHide)
                        {
                            Result[(byte)i].DisplayType = i;
                        }
                    }
                }
            }
            return Result;
        }
        protected internal override TDisplayType GetCurrentDisplayType()
        {
            TDisplayType result;
            // Without series info the base display options decide the type; otherwise the type of
            // the loaded series wins.
            if (m_SeriesInfo == null)
            {
                result = this.Chart.GetChartDataObject().BaseDisplayOptions.DisplayType;
            }
            else
            {
                result = m_SeriesInfo.DisplayType;
            }
            return result;
        }
        protected internal void GotoWebPageBreakdownForTransaction(string TransName)
        {
            TBreakdownComponent[] Comps;
            int i;
            int PathID;

            // Anything from the first colon on is cut off, so a point label such as "Login:2" is
            // matched as "Login" when the colon part returned is ":2".
            string ColonPart = Workarounds.Units.Workarounds.AnsiStrScan(TransName, ':');
            if (!string.IsNullOrEmpty(ColonPart))
            {
                TransName = TransName.Substring(0, TransName.Length - ColonPart.Length);
            }

            // Comps starts empty and is filled by GetAllComponentsByName; the null check below
            // covers the case where it is left null.
            Comps = new TBreakdownComponent[0];
            if (this.Chart.GetChartDataObject().BDTree == null)
            {
                this.CreateBreakdownTree();
            }
            var BreakdownRoot = this.Chart.GetChartDataObject().BDTree.Root;
            BreakdownRoot.GetAllComponentsByName(TransName, ref Comps);
            {
                var loopTo = unchecked((Comps != null ? Comps.Length : 0)) - 1;
                // Only the first matching component that has pages opens a breakdown graph; the
                // break stops after it, and if none has pages nothing happens.
                for (i = 0; i <= loopTo; i++)
                {
                    if (Comps[i].TrxWithPages)
                    {
                        PathID = Comps[i].PathID;
                        // In COM server mode a match is found but no graph window is created.
                        if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                        {
                            MainUnitInf.Units.MainUnitInf.MainFormObj.CreateBreakDownTransactionGraph(PathID);
                        }
                        break;
                    }
                }
            }
        }
        protected internal void CreateBreakdownTree()
        {
            this.Chart.GetChartDataObject().CreateBreakdownTree();
        }
        protected internal void HandleScaleAndStandardize()
        {
            int i;
            TLra_ChartData ChartDataObj;
            bool NeedScaling;
            bool NeedStandardize;
            // A comparison chart keeps its scaling settings in the second data object of the
            // multi-chart data; every other chart uses the document's own data object.
            if (this.Chart.GetChartType() == TLra_ChartType.lctComparison)
            {
                ChartDataObj = (this.GetDocument().GetChartDataObject() as TLra_MultiChartData).DataObjects[1];
            }
            else
            {
                ChartDataObj = this.GetDocument().GetChartDataObject();
            }
            NeedScaling = ChartDataObj.DoScaling;
            NeedStandardize = ChartDataObj.StandardizedBool;
            if (m_SeriesInfo != null)
            {
                TLra_Series ser;
                // A scale array from an older saved file is applied as is, but only when it has
                // exactly one entry per series; otherwise each series is scaled by the current
                // rules.
                if (ChartDataObj.OldVersionScaleArray != null && ChartDataObj.OldVersionScaleArray.Length == m_SeriesInfo.GetSeriesCount())
                {
                    {
                        var LastIndex = m_SeriesInfo.GetSeriesCount() - 1;
                        for (i = 0; i <= LastIndex; i++)
                        {
                            m_SeriesInfo.GetSeries(i).SeriesScale = ChartDataObj.OldVersionScaleArray[i];
                        }
                    }
                }
                else
                {
                    {
                        var LastIndex = m_SeriesInfo.GetSeriesCount() - 1;
                        for (i = 0; i <= LastIndex; i++)
                        {
                            ser = m_SeriesInfo.GetSeries(i);
                            // Standardizing takes precedence over scaling; when neither is set, a
                            // series with stored UI info still gets its stored scale.
                            if (NeedStandardize)
                            {
                                m_SeriesInfo.StandardizeOneSeries(i);
                            }
                            else if (NeedScaling)
                            {
                                // Auto-scaling is skipped for utilization display types and for
                                // series whose stored scale statistic is not the
                                // auto-scaled state. Those series keep their
                                // stored scale instead.
                                bool IsScaling =
                                  !((m_SeriesInfo.DisplayType >= TDisplayType.dtQueueUtilization) && (m_SeriesInfo.DisplayType <= TDisplayType.dtWorkflowStepsUtilization)) &&
                                   ((ser.PUIInfo == null) || (ser.PUIInfo.ScaleStat == UIInfoMsr.TScaleStat.SCALE_UNDEFINED) ||
                                    ((ser.PUIInfo.ScaleStat >= UIInfoMsr.TScaleStat.SCALE_AUTO) && (ser.PUIInfo.ScaleStat <= UIInfoMsr.TScaleStat.SCALE_AUTO)));
                                if (IsScaling)
                                {
                                    m_SeriesInfo.AutoScaleOneSeries(i);
                                }
                                else if (ser.PUIInfo != null) // and still get a serie offset for the chartview UI rules
                                {
                                    m_SeriesInfo.SetScaleForSeries(i, ser.PUIInfo.Scale);
                                }
                            }
                            else if (ser.PUIInfo != null) // and still get a serie offset for the chartview UI rules
                            {
                                m_SeriesInfo.SetScaleForSeries(i, ser.PUIInfo.Scale);
                            }
                        }
                    }
                }
                // The old-version array is cleared after any series info is processed, so a later
                // call never reapplies it.
                ChartDataObj.OldVersionScaleArray = null;
            }
        }
        public override void DisablePopUpMenus()
        {
            const bool False = false;
            // The base disables the common items first; this override also turns off drill-down
            // and tree actions and hides the tree action.
            base.DisablePopUpMenus();
            DrillDown1.Enabled = False;
            DrillDown2.Enabled = False;
            ActionShowTree.Enabled = False;
            this.SetBreakdownInfoMenuItemsVisible(False);
        }
        public override void UpdateMenus()
        {
            const bool True = true;
            // Nothing is updated while no series info is loaded, not even the base menus.
            if (m_SeriesInfo != null)
            {
                bool EanbleGan;
                bool EnableDrillDown;
                TLra_ChartData ChartDataObj;
                bool HasOverlayDimension;
                const bool DoEnableOverlay = true;
                base.UpdateMenus();
                EnableDrillDown = false;
                TStringList StringList;
                if (this.Chart.GetChartDataObject() is TLra_SingleChartData)
                {
                    // Drill-down is enabled only when at least one group-by dimension is still
                    // available. The returned list belongs to the caller and is freed right away.
                    StringList = (this.Chart.GetChartDataObject() as TLra_SingleChartData).GetAvailableGroupBy();
                    EnableDrillDown = StringList.Count > 0;
                    StringList.Free();
                }
                DrillDown1.Enabled = EnableDrillDown;
                DrillDown2.Enabled = EnableDrillDown;
                // The breakdown tree cannot be shown for results held in summary data.
                if (this.Chart.GetChartDataObject().GetResultObj().bResInSummaryData)
                {
                    ActionShowTree.Enabled = false;
                }
                else
                {
                    ActionShowTree.Enabled = True;
                }
                GraphToolBar.Enabled = True;
                HasOverlayDimension = DoEnableOverlay;
                EanbleGan = true;
                switch (this.Chart.GetChartType())
                {
                    case TLra_ChartType.lctTransaction:
                    case TLra_ChartType.lctSystem:
                    case TLra_ChartType.lctServer:
                        {
                            // Transaction and server charts need additional granularity items for
                            // overlay and granularity; a system chart keeps HasOverlayDimension
                            // true and so always enables overlay here.
                            if (this.Chart.GetChartType() == TLra_ChartType.lctTransaction || this.Chart.GetChartType() == TLra_ChartType.lctServer)
                            {
                                TLra_GranularityData GranularityObj;
                                GranularityObj = this.Chart.GetChartDataObject().DataObj.GranularityObj.AdditionalGranularity;
                                if (GranularityObj.GranularityItemsCount <= 0)
                                {
                                    HasOverlayDimension = false;
                                    actionOverlay.Enabled = false;
                                    SetGranularity1.Enabled = false;
                                    SetGranularity2.Enabled = false;
                                    EanbleGan = false;
                                }
                                TDisplayOptions DisplayOptions;
                                DisplayOptions = this.DisplayOptions;
                                // Overlay is also disabled when the current display type is not an
                                // over-time type, checked with the same bit-mask test as in
                                // GetAvailableDisplays.
                                if (!((byte)DisplayOptions.DisplayType < 16 && ((int)LRTypes.Units.LRTypes.OverTimeDisplayTypes & (1 << (byte)DisplayOptions.DisplayType)) != 0))
                                {
                                    HasOverlayDimension = false;
                                    actionOverlay.Enabled = false;
                                }
                            }
                            if (HasOverlayDimension == True)
                            {
                                actionOverlay.Enabled = True;
                            }
                            SetBreakdownInfoMenuItemsVisible(ToEnableShowTransactionBreakdownTree());
                            SetShowTransactionBreakdownTreeCaption();
                            if (this.Chart.GetChartDataObject() is TLra_SingleChartData)
                            {
                                // For single-chart data the granularity action also requires that
                                // user-set granularity is allowed.
                                EanbleGan = EanbleGan && (this.Chart.GetChartDataObject() as TLra_SingleChartData).UserGranularity;
                            }
                            break;
                        }
                    // Chart types other than transaction, system and server get no overlay and no
                    // breakdown-tree action.
                    default:
                        actionOverlay.Enabled = false;
                        SetBreakdownInfoMenuItemsVisible(false);
                        break;
                }
                ActionGranularity.Enabled = EanbleGan;
                ActionStandardize.Checked = this.GetDocument().GetChartDataObject().StandardizedBool;
                m_ActionStandardizeEn = this.Chart.GetChartDataObject().CheckIfToEnableStandardize();
                ActionStandardize.Enabled = m_ActionStandardizeEn;
                m_ActionFindCorrEn = this.Chart.GetChartDataObject().CheckIfToEnableFindCorr();
                ActionFindCorr.Enabled = m_ActionFindCorrEn;
                ChartDataObj = this.Chart.GetChartDataObject();
                // Raw data is only ever enabled here, never disabled; its disabled state must come
                // from elsewhere.
                if (ChartDataObj is TLra_SingleChartData && (ChartDataObj as TLra_SingleChartData).RawDataObj != null && (ChartDataObj as TLra_SingleChartData).RawDataObj.IsRawDataAvailable() == True)
                {
                    ActionRawData.Enabled = True;
                }
            }
        }
        protected internal override void GetData()
        {
            const bool True = true;
            // The data object is marked as having data and the form as not loaded from file before
            // the chart is reinitialized and the series info rebuilt.
            this.Chart.GetChartDataObject().NoData = false;
            m_ChartFromFile = false;
            this.InitChart();
            int i;
            TLra_ChartData ChartDataObj;
            ChartDataObj = this.Chart.GetChartDataObject();
            ChartDataObj.UpdateSeriesInfo(this.DisplayOptions);
            // An empty series info raises a no-data exception, so callers must handle
            // ELra_NoDataException; nothing below runs in that case.
            if (m_SeriesInfo.GetSeriesCount() == 0)
            {
                throw new LraChartData.ELra_NoDataException("No Data to display");
            }
            if (ChartDataObj is TLra_SingleChartData && (ChartDataObj as TLra_SingleChartData).RawDataObj != null && (ChartDataObj as TLra_SingleChartData).RawDataObj.IsRawDataAvailable() == True)
            {
                ActionRawData.Enabled = True;
            }
            m_TimeBasedXAxis = m_SeriesInfo.HasTimeBasedXAxis;
            // This form uses a single UI info slot, created on first load with its rules sharing
            // the form's color table.
            m_UIInfos.FilterCount = 1;
            if (m_UIInfos[0].UIInfosRules == null)
            {
                TChartFormUIRules UIInfosRule;
                UIInfosRule = new TChartFormUIRules();
                m_UIInfos[0].UIInfosRules = UIInfosRule;
                UIInfosRule.ColorTable = m_ColorTable;
            }
            this.m_ColorTable.Init();
            this.ApplyAllUIInfo();
            // Axis title 1 is the X axis and title 2 is the Y axis; an empty document title is
            // filled from the first series info's own axis title.
            if (string.IsNullOrEmpty(this.GetDocument().GetChartDataObject().AxesTitles[1]))
            {
                this.GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.axX, this.GetChartDocument().GetChartDataObject()[0].GetAxisTitle(TAxes.axX));
            }
            if (string.IsNullOrEmpty(this.GetDocument().GetChartDataObject().AxesTitles[2]))
            {
                this.GetDocument().GetChartDataObject().SetAxisTitle(TDocAxes.axY, this.GetChartDocument().GetChartDataObject()[0].GetAxisTitle(TAxes.axY));
            }
            // The one series info is drawn on the bottom and left axes; the legend item count is
            // then taken from the resulting chart series.
            this.AddSeriesToChart(0, m_SeriesInfo, THorizAxis.aBottomAxis, TVertAxis.aLeftAxis);
            m_NumLegendItems = MainChart.SeriesCount();
            this.SetChartSubTitle(MainChart, this.Chart.GetChartDataObject().BaseDisplayOptions, this.DisplayOptions);
            var displayType = m_SeriesInfo.DisplayType;
            {
                var LastIndex = MainChart.SeriesCount() - 1;
                for (i = 0; i <= LastIndex; i++)
                {
                    // Throughput-to-response-time types (by ordinal range) get the form's standard
                    // pointers, and performance reliability hides pointers. This relies on those
                    // chart series being TCustomSeries, since the cast result is used without a
                    // null check.
                    if (((byte)displayType >= (byte)TDisplayType.dtThroughput && (byte)displayType <= (byte)TDisplayType.dtResponseTime) || (displayType == TDisplayType.dtPerformanceReliability))
                    {
                        TCustomSeries aTeeSeries = MainChart.get_Series(i) as TCustomSeries;
                        if (displayType == TDisplayType.dtPerformanceReliability)
                        {
                            aTeeSeries.Pointer.Visible = false;
                        }
                        else
                        {
                            LraChartForm.TLra_ChartForm.InitializeSeriesPointer(this as TLra_SingleChartForm, aTeeSeries.Pointer);
                        }
                    }
                    if (!(ChartDataObj is TLra_CorrelateData))
                    {
                        // avoid cross hairs over edges and other movable items
                        MainChart.get_Series(i).Cursor = unchecked((TCursor)(-21));
                    }
                    // A concurrency series with a single X value gets a visible circle pointer, so
                    // that one value is still drawn as a marker.
                    if ((displayType == TDisplayType.dtConcurrency) && (MainChart.get_Series(i) as TCustomSeries).XValues.Count == 1)
                    {
                        TSeriesPointer pointer = (MainChart.get_Series(i) as TCustomSeries).Pointer;
                        pointer.Style = TSeriesPointerStyle.psCircle;
                        pointer.Visible = True;
                    }
                }
            }
            // The template is applied only on the first load after creation; the static setting
            // can suppress the view reset while the flag is still cleared.
            if (DoApplyTemplateChartOptions)
            {
                if ( LraSingleChartFrm.Units.LraSingleChartFrm._DoNotResetChartViewOnApplyTemplate == false )
                {
                    this.SetDisplayOptionsFromTemplate();
                }
                DoApplyTemplateChartOptions = false;
            }
            if (ChartDataObj.IsPrecintile)
            {
                ActionGranularity.Enabled = false;
            }
            // At one-unit minimum granularity, minor ticks on the bottom axis are turned off.
            if (ChartDataObj is TLra_SingleChartData && (ChartDataObj as TLra_SingleChartData).MinGranularity == 1)
            {
                MainChart.BottomAxis.MinorTickCount = 0;
            }
            // The clicked-series record is reset to -1, -1, so popup handlers see no selection
            // after a reload.
            ChartSeriesClicked = LraChartForm.Units.LraChartForm.InitIndexToChartSeries(-1, -1);
            string BottomAxisOrgTitle;
            // The X title is saved before smart correlation handling, so it can be put back if
            // that handling leaves the document title empty.
            BottomAxisOrgTitle = this.GetDocument().GetChartDataObject().AxesTitles[1];
            if (this.Chart.GetChartDataObject().SmartCorrBool)
            {
                this.HandleSmartCorrAfterGetData();
            }
            if (SysUtils.StrComp(this.GetDocument().GetChartDataObject().AxesTitles[1], "") != 0)
            {
                MainChart.BottomAxis.Title.Caption = this.GetDocument().GetChartDataObject().AxesTitles[1];
            }
            else
            {
                MainChart.BottomAxis.Title.Caption = BottomAxisOrgTitle;
            }
            MainChart.LeftAxis.Title.Caption = this.GetDocument().GetChartDataObject().AxesTitles[2];
            this.HandleAxisIfOnStandardize();
            m_UIInfos.EnforceMaxCount();
            this.AfterGetData();
            this.ClearSeriesInfo();
            return;
        }
        /// <summary>
        /// The Disposed_ flag makes repeated Destroy calls run the base teardown only once.
        /// </summary>
        override public void Destroy()
        {
            if (this.Disposed_ == false)
            {
                base.Destroy();
                this.Disposed_ = true;
            }
        }
        protected internal override void PrepareForThreadExec()
        {
            // Current enablement is saved before the items are switched off;
            // RestoreSettingsAfterThreadExec reads these saved values, so it must follow this
            // call.
            base.PrepareForThreadExec();
            m_ActionDDEn = DrillDown1.Enabled;
            DrillDown1.Enabled = false;
            DrillDown2.Enabled = false;
            m_ActionShowTreeEn = ActionShowTree.Enabled;
            ActionShowTree.Enabled = false;
            this.SetBreakdownInfoMenuItemsVisible(false);
        }
        protected internal override void RestoreSettingsAfterThreadExec()
        {
            // Restores only after a prepare has run; the tree action's visibility is recomputed
            // from the chart rather than saved.
            if (m_PreparedCalled == true)
            {
                base.RestoreSettingsAfterThreadExec();
                DrillDown1.Enabled = m_ActionDDEn;
                DrillDown2.Enabled = m_ActionDDEn;
                this.SetBreakdownInfoMenuItemsVisible(ToEnableShowTransactionBreakdownTree());
                ActionShowTree.Enabled = m_ActionShowTreeEn;
            }
        }
        public void DrillDownDialog([DefaultParameterValue(-1)] int SelectedSeriesIndex, [DefaultParameterValue(-1)] int SelectedValueIndex)
        {
            // Without a chart the method does nothing, including the breakdown window update at
            // its end.
            if (MainChart != null)
            {
                // this must be done in c# otherwise hint tooltip window stays open!!
                HintLabel.Visible = false;
                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "> Drill down - starting...");
                const bool True = true;
                // since there's no PopupMenu component anymore (so the pm was not clicked), I must set
                // index here
                this.Chart.GetChartDataObject().SetCurrentIndex(1);
                TStringList Grouping;
                TStringList AvailableGroups;
                TLra_ChartData ChartDataObj = this.Chart.GetChartDataObject().GetDataObject();
                TLra_Series Msr;
                int MsrIdx;
                int i;
                tDrillDown Selected;
                // Copies of the current group-by and filter objects are kept so a failed refresh
                // can put the data object back as it was; both copies are freed in the outer
                // finally block.
                TLra_GroupByData OrgGroup = new TLra_GroupByData(ChartDataObj.GetGroupByObject());
                TLra_FilterData OrgFilter = new TLra_FilterData(ChartDataObj.GetFilterObject());
                ChartDataObj.GetGroupByObject().Assign(OrgGroup);
                try
                {
                    Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal + 1;
                    TReturnCodes RetVal;
                    var DrillDownForm = new TDrillDownOption(null);
                    try
                    {
                        AvailableGroups = (ChartDataObj as TLra_SingleChartData).GetAvailableGroupBy();
                        try
                        {
                            string SelSeriedTitle = "";
                            // The series title is taken only for an index inside the chart's
                            // series count; otherwise the dialog gets an empty title.
                            if (SelectedSeriesIndex >= 0 && SelectedSeriesIndex < MainChart.SeriesCount())
                            {
                                SelSeriedTitle = MainChart.get_Series(SelectedSeriesIndex).Title;
                            }
                            // this is in case you entered from the point label context
                            if (m_SeriesInfo.PointDims.Count <= 0 || !m_SeriesInfo.LegendDims.Equals(m_SeriesInfo.PointDims))
                            {
                                SelectedValueIndex = -1;
                            }
                            DrillDownForm.SetSeriesData(ChartDataObj as TLra_SingleChartData, m_SeriesInfo, SelSeriedTitle, SelectedValueIndex);
                            DrillDownForm.AddGroups(AvailableGroups);
                            // With no group-by left and only one series (line index -1) or one
                            // point (line index -2), there is nothing to drill into; the user is
                            // told, and the finally blocks still free objects and lower the dialog
                            // count.
                            if ((AvailableGroups.Count == 0) && ((m_SeriesInfo.LineDimensionIndex == -1 && m_SeriesInfo.GetSeriesCount() == 1) || (m_SeriesInfo.LineDimensionIndex == -2 && m_SeriesInfo.GetSeries(0).Count == 1)))
                            {
                                Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DIMENTIONS, Forms.Application.Title, 64);
                                return;
                            }
                            if (DrillDownForm.ShowModal() != 1)
                            {
                                return;
                            }
                            LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " OK button was pressed...");
                            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                            {
                                // After OK, and outside COM server mode, the main form is switched
                                // by UpdateByMode before the new filters are built.
                                MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(2);
                            }
                            Selected = DrillDownForm.GetSelectedMeasurement();
                            Msr = Selected.Series;
                            MsrIdx = Selected.ValuIndex;
                            // A new grouping is added only when group-by dimensions were offered;
                            // otherwise the drill-down just narrows filters.
                            if (AvailableGroups.Count > 0)
                            {
                                ChartDataObj.AddGroupBy((DrillDownForm.GetSelectedGroup()), false);
                            }
                        }
                        finally
                        {
                            AvailableGroups.Free();
                        }
                        int DimsLen;
                        DimsLen = m_SeriesInfo.GetDimensionListCount();
                        Grouping = new TStringList();
                        // Grouping collects the selected item's dimension values: a point label
                        // for line index below -1, the selected title for -1 (no point index), and
                        // for a real line index the point label with the series title parts from
                        // index 1 onward inserted at that index.
                        if (m_SeriesInfo.LineDimensionIndex < -1)
                        {
                            Lra_Functions.Units.Lra_Functions.AddToStringList(Grouping, Msr.XLabel.get_Strings(MsrIdx));
                        }
                        else if (m_SeriesInfo.LineDimensionIndex == -1)
                        {
                            Lra_Functions.Units.Lra_Functions.AddToStringList(Grouping, Selected.Title);
                            MsrIdx = -1;
                        }
                        else
                        {
                            Lra_Functions.Units.Lra_Functions.AddToStringList(Grouping, Msr.XLabel.get_Strings(MsrIdx));
                            var TitleParts = new TStringList();
                            try
                            {
                                Lra_Functions.Units.Lra_Functions.AddToStringList(TitleParts, Msr.Title);
                                {
                                    var LastIndex = TitleParts.Count - 1;
                                    // Inserting parts from last to first at one index leaves them
                                    // in their original order at that position.
                                    for (i = LastIndex; i >= 1; i -= 1)
                                    {
                                        Grouping.Insert((int)(m_SeriesInfo.LineDimensionIndex), TitleParts.get_Strings(i));
                                    }
                                }
                            }
                            finally
                            {
                                TitleParts.Free();
                            }
                        }
                        // Extra leading values are joined with ":" until the count matches the
                        // dimension count. For example, with two dimensions [a, b, c] becomes
                        // [a:b, c].
                        while (Grouping.Count > DimsLen && Grouping.Count > 1)
                        {
                            Grouping.set_Strings(1, Grouping.get_Strings(0) + ":" + Grouping.get_Strings(1));
                            Grouping.Delete(0);
                        }
                        string DimValue;
                        DimValue = "";
                        TLra_Dimension FilterDim = ChartDataObj.GetFilterObject().GetDimensionObj(LraConstants.Units.LraConstants.COMPONENT_TYPE_DIMENSION_NAME);
                        // A component-type filter holding exactly the value "Page" is removed
                        // before new filters are added.
                        if (FilterDim != null && FilterDim.DimensionValuesCount == 1)
                        {
                            FilterDim.GetDimensionValue(0, ref DimValue);
                        }
                        if (SysUtils.StrComp(DimValue, "Page") == 0)
                        {
                            ChartDataObj.GetFilterObject().DeleteFilterDimension(LraConstants.Units.LraConstants.COMPONENT_TYPE_DIMENSION_NAME);
                        }
                        LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Calculate dimentions...");
                        TLra_Dimension DimObj;
                        string DimName;
                        {
                            var LastIndex = DimsLen - 1;
                            // Each series-info dimension gets a discrete filter for the matching
                            // grouping value, by position, so Grouping must hold at least DimsLen
                            // entries; dimensions not found in the metadata are skipped.
                            for (i = 0; i <= LastIndex; i++)
                            {
                                DimName = m_SeriesInfo.GetDimension(i);
                                // A template may group by a dimension's database name (Event Name); the graph's
                                // dimensions and filters go by the name its chart group shows (Measurement).
                                ChartDataObj.DataObj.NamesMapObj.TranslateDBToUIString(DimName, ref DimName);
                                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Dimention : " + DimName);
                                DimObj = (ChartDataObj.GetDimensionInfo() as TGalratra_DimensionMetaDataInfo).GetDimensionObj(DimName);
                                if (DimObj != null)
                                {
                                    bool abd_IsSpecialDiscNumDim;
                                    // Special discrete numeric dimensions are filtered by the
                                    // component's database ID; the ID text also replaces the
                                    // grouping value.
                                    abd_IsSpecialDiscNumDim = dimension.Units.dimension.IsSpecialDiscNumDim(DimName);
                                    if (abd_IsSpecialDiscNumDim)
                                    {
                                        Grouping.set_Strings(i, SysUtils.IntToStr(ChartDataObj.DataObj.GetComponentDBID(Grouping.get_Strings(i), DimObj.DimensionTableName)));
                                        ChartDataObj.AddDiscreteFilter(DimName, Grouping.get_Strings(i), false, false);
                                    }
                                    else if (DimObj is TLra_IdsDimension)
                                    {
                                        // Used for Hist mainly. since we sent an folded Msr under treeview mode 
                                        // we must send parent item and not item itself
                                        TLra_IdsDimension tmpIDDm = DimObj as TLra_IdsDimension;
                                        if (tmpIDDm.IsTree == false)
                                        {
                                            MsrsTree.TMsrTreeItem pdItem;
                                            pdItem = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Msr[MsrIdx]);
                                            if (pdItem != null && pdItem.Parent != null)
                                            {
                                                ChartDataObj.AddDiscreteFilter(DimName, pdItem.Parent.PathId, false, false);
                                            }
                                        }
                                        else
                                        {
                                            int newVal = -1;
                                            // For a tree-style ID dimension the display string is
                                            // converted to its ID, and no filter is added when the
                                            // conversion fails.
                                            if ((DimObj as TLra_IdsDimension).GetValStrToId(Grouping.get_Strings(i), ref newVal))
                                            {
                                                ChartDataObj.AddDiscreteFilter(DimName, newVal, false, false);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any other dimension is filtered by the plain display
                                        // value.
                                        ChartDataObj.AddDiscreteFilter(DimName, Grouping.get_Strings(i), false, false);
                                    }
                                }
                            }
                        }
                        Grouping.Free();
                        LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Calculate dimentions - done");
                        // The count stamp is bumped before the refresh, and the menus are disabled
                        // around it by the prepare and restore pair.
                        m_CountStamp = m_CountStamp + 1;
                        this.PrepareForThreadExec();
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.DRILL_DOWN_PROG, "", "");
                        try
                        {
                            // this needs to be done inorder to mark modify
                            LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Refreshing Chart...");
                            RetVal = ChartDataObj.Refresh();  // NOTE: This is where all the work is done...
                            LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Refreshing Chart - done");
                        }
                        finally
                        {
                            this.RestoreSettingsAfterThreadExec();
                            UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                        }
                        LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Update document and update view...");
                        // If the refresh fails, the user is told, filters and groupings are
                        // cleared and the saved copies put back, then the data is refreshed and
                        // reloaded, so the chart returns to its state before the drill-down.
                        if (RetVal != TReturnCodes.rcOk)
                        {
                            Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.NO_DATA_RESET, Forms.Application.Title, 64);
                            ChartDataObj.ClearFilterAndGroupBy(false);
                            ChartDataObj.GetGroupByObject().Assign(OrgGroup);
                            ChartDataObj.GetFilterObject().Assign(OrgFilter);
                            this.Chart.GetChartDataObject().Refresh();
                            this.GetData();
                        }
                        else
                        {
                            // On success the view is rebuilt, node views are refreshed outside COM
                            // server mode, clear-filter is enabled and the chart is marked
                            // unsaved.
                            this.GetData();
                            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                            {
                                (Forms.Application.MainForm as MainUnitInf.IMainForm).RefreshNodeViews();
                            }
                            this.ActionClearFilter.Enabled = True;
                            this.Chart.Saved = false;
                            this.AddToActionList(3); // 3: breakdown (TLra_ActionData.GetActionName)
                        }
                        LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, " Update document and update view - done");
                    }
                    finally
                    {
                        DrillDownForm.Free();
                        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal = Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal - 1;
                    }
                }
                finally
                {
                    OrgGroup.Free();
                    OrgFilter.Free();
                }
                // After any path that reaches this point, the main form's breakdown window is
                // updated outside COM server mode.
                if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                {
                    MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
                }
                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "> Drill down - end");
            }
            return;
        }
        public void BreakDownDialog( TChartSeries  Series, [DefaultParameterValue(-1)] int SelectedValueIndex)
        {
        }
        [Browsable(false)]
        public TLra_SeriesInfo m_SeriesInfo
        {
            get
            {
                TLra_SeriesInfo result;
                result = GetFirstSeriesInfo();
                return result;
            }
        }
        public bool ToEnableShowTransactionBreakdownTree()
        {
            const bool True = true;
            bool result;
            result = false;
            // The tree option applies only to a transaction chart that shows a transaction
            // breakdown graph.
            if (this.Chart.GetChartType() == TLra_ChartType.lctTransaction && ((bool)(this.Chart.GetChartDataObject().TransactionBreakdownGraph) == True))
            {
                result = True;
            }
            return result;
        }
        public void SetShowTransactionBreakdownTreeCaption()
        {
            const bool True = true;
            // Both tree menu items share one caption: "hide" while the tree flag is set, "show"
            // otherwise.
            if ((bool)(this.Chart.GetChartDataObject().BreakdownTree) == True)
            {
                ShowTree1.Caption = LraConstants.Units.LraConstants.HIDE_TREE;
                ShowTransactionBreakdownTree1.Caption = LraConstants.Units.LraConstants.HIDE_TREE;
            }
            else
            {
                ShowTree1.Caption = LraConstants.Units.LraConstants.SHOW_TREE;
                ShowTransactionBreakdownTree1.Caption = LraConstants.Units.LraConstants.SHOW_TREE;
            }
        }
        public void SetBreakdownInfoMenuItemsVisible([DefaultParameterValue(true)] bool BreakdownTreeViewOptionIsEnabled)
        {
            // Only the show-tree action's visibility is changed; the menu items bound to it follow
            // that action.
            ActionShowTree.Visible = BreakdownTreeViewOptionIsEnabled;
        }
        public void ClearSeriesInfo()
        {
        }
        static TLra_SingleChartForm()
        {
            // Forces the static initializer of the unit class to run before this form type is
            // used, so its static settings exist when FormCreate reads them.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSingleChartFrm.Units.LraSingleChartFrm).TypeHandle);
        }

        public TLra_SingleChartForm(Component AOwner) : 
                base(AOwner)
        {
        }
        public TLra_SingleChartForm(Component AOwner, TLra_Chart Document) : 
                base(AOwner, Document)
        {
        }
        [TIdentifier("CreateNew")]
        public TLra_SingleChartForm(Component AOwner, [DefaultParameterValue((System.Int32)0)] System.Int32 Dummy, [In,DefaultParameterValueAttribute((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 Reserved) : 
                base(AOwner, Dummy, Reserved)
        {
        }
    } // TLra_SingleChartForm

} // LraSingleChartFrm
