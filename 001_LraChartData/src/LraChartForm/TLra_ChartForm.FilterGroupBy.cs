/*
 * Runs the filter and group-by dialog for a chart and applies, reverts or rolls back the chosen
 * settings. The same form part also handles teardown, the "no data" display and undo/redo
 * action-list housekeeping. FilterGroupBySetEx builds one settings tab per base data object and
 * snapshots each object's filter and group-by. It then shows the dialog modally, or applies silent
 * filters without showing it, and loops on the modal result: Retry resets to defaults, Cancel
 * reverts, and OK applies and refreshes, restoring the snapshots and reshowing the dialog on
 * failure. Most steps first call SetCurrentIndex so that the following GetDataObject call refers
 * to the intended base object.
 */
namespace LraChartForm {
    using System.Runtime.InteropServices;
    using Borland.Vcl;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using Borland.Delphi.Units;

    using static global::Lra_Functions.Units.Lra_Functions;
    using LraBaseForm;
    using LRView;
    using LraGraphSettings;
    using UIInfoMsr;
    using static MainUnitInf.Units.MainUnitInf;
    using LraConstants.Units;
    using TeeBaseControl;
    using Chart;
    using TeEngine;
    using TeeFormLayout;
    using TeeCanvas;
    using TeeDraw3D;
    using TeeProcs;
    using LRTypes;
    using TeeShape;
    using static Lra_Colors.Units.Lra_Colors;
    using static LraDataUtils.Units.LraDataUtils;
    using TeeJPEG;
    using System.Data;
    using ADODB;
    using TeePenDlg;
    using TeeFilters;
    using LraSeries;
    using Lra_Functions.Units;
    using LraChartData;
    using Lra_Functions;
    using System.Runtime.InteropServices.ComTypes;
    using groupbydata;
    using filterdata;

    public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView {
        /// <summary>
        /// Shows the combined settings dialog for every base object of this chart. A focusedChart
        /// equal to a base object's data object selects that tab. filterOrGroupBy other than
        /// FilterAndGroupBy limits each tab to the filter or group-by page. A non-empty
        /// aSilentFilters skips the dialog entirely, applies the filters directly and proceeds as
        /// if OK had been pressed.
        /// </summary>
        public void FilterGroupBySetEx(object Sender, [DefaultParameterValue(null)] object focusedChart, [DefaultParameterValue(TFilterGroupBy.FilterAndGroupBy)] TFilterGroupBy filterOrGroupBy, [DefaultParameterValue(null)] Borland.Vcl.TStringList aSilentFilters) {
            int aCx = default;
            bool aCy = default;
            filterdata.TLra_FilterData[] aFilterArray = null;
            groupbydata.TLra_GroupByData[] aGroupByArray = null;
            string PathIdName = default;
            int i;
            Borland.Vcl.TList TabsList = new Borland.Vcl.TList();
            Borland.Vcl.TModalResult ModalRes;
            LRTypes.TReturnCodes RetStatus = LRTypes.TReturnCodes.NO_ERROR;
            // The 3D percent and view flag are captured before any refresh and written back to
            // MainChart only on a successful OK.
            int ChartActive3DPercent = MainChart.Chart3DPercent;
            bool ChartView3D = MainChart.View3D;
            LrGraphsSetting.TGraphsSetting o_GraphsSetting = new LrGraphsSetting.TGraphsSetting(this);
            LraGraphSettings.TLra_GraphSettingsDlg o_GraphSettingsDlg = null;
            // Stays 0 when no base object matches focusedChart, so the first tab is then
            // activated.
            int LocalFocusedChart = 0;

            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, "> Filter and GroupBy Initialization...");
            int NumBaseObjects = this.Chart.GetChartDataObject().GetNumBaseObjects();
            for (i = 0; i < NumBaseObjects; i++) {
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, global::System.String.Concat(" Step #", Borland.Vcl.Units.SysUtils.IntToStr(i)));
                // Selects base object i so that the GetDataObject calls below read its title and
                // compare it against focusedChart.
                this.Chart.GetChartDataObject().SetCurrentIndex(i);
                o_GraphSettingsDlg = new LraGraphSettings.TLra_GraphSettingsDlg(Borland.Vcl.Units.Forms.Application, this.Chart);
                if (filterOrGroupBy != TFilterGroupBy.FilterAndGroupBy) {
                    if (filterOrGroupBy == TFilterGroupBy.FilterSet) {
                        o_GraphSettingsDlg.ViewFilterOnly();
                    }
                    if (filterOrGroupBy == TFilterGroupBy.GroupBySet) {
                        o_GraphSettingsDlg.ViewGroupByOnly();
                    }
                }
                // Each dialog goes both into the tab control and into TabsList, so tab i pairs
                // with base object i in every later loop that calls SetCurrentIndex(i) before
                // using TabsList item i.
                o_GraphsSetting.AddTab(o_GraphSettingsDlg, this.Chart.GetChartDataObject().GetDataObject().ChartTitle);
                TabsList.Add(o_GraphSettingsDlg);
                if (focusedChart != null && object.Equals(this.Chart.GetChartDataObject().GetDataObject(), focusedChart)) {
                    LocalFocusedChart = i;
                }
                // For main-and-secondary and multi-display data only one tab is created, so
                // TabsList can hold fewer entries than NumBaseObjects.
                if ((object)this.Chart.GetChartDataObject() is LraChartData.TLra_MainAndSecsData || (object)this.Chart.GetChartDataObject() is LraChartData.TLra_MultiDispData) {
                    break;
                }
            }
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, "Filter and GroupBy Initialization - done");
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, "Preparing...");
            if (focusedChart != null) {
                o_GraphsSetting.PageControlGraphs.ActivePageIndex = LocalFocusedChart;
            }
            // Outside COM server mode the main form is switched to mode 2 before the dialog
            // appears.
            if (!global::Lra_Functions.Units.Lra_Functions.COMServerMode) {
                MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(2);
            }

            // Independent copies of each base object's filter and group-by are taken here, indexed
            // like the base objects. They are used to restore the previous state when an OK pass
            // fails, and are freed at the end of the method.
            aFilterArray = new filterdata.TLra_FilterData[0];
            aGroupByArray = new groupbydata.TLra_GroupByData[0];
            NumBaseObjects = this.Chart.GetChartDataObject().GetNumBaseObjects();
            for (i = 0; i < NumBaseObjects; i++) {
                this.Chart.GetChartDataObject().SetCurrentIndex(i);
                global::System.Array.Resize(ref aFilterArray, aFilterArray.Length + 1);
                global::System.Array.Resize(ref aGroupByArray, aGroupByArray.Length + 1);
                aFilterArray[aFilterArray.Length - 1] = new filterdata.TLra_FilterData(this.Chart.GetChartDataObject().GetDataObject().GetFilterObject());
                aGroupByArray[aGroupByArray.Length - 1] = new groupbydata.TLra_GroupByData(this.Chart.GetChartDataObject().GetGroupByObject());
            }

            // Counts this modal dialog as open; it is decremented again after the cleanup block
            // near the end of the method.
            global::Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
            // In a single-section dialog, the window height follows the last tab dialog created in
            // the first loop, plus 100.
            if (filterOrGroupBy != TFilterGroupBy.FilterAndGroupBy) {
                o_GraphsSetting.Height = o_GraphSettingsDlg.Height + 100;
            }
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, "Preparing - done. Showing Dialog.");

            // Silent path: the path name comes from the first item of the basic group-by. When
            // there is no item, or the item is empty, it falls back to "System Resource Name".
            // ModalRes is forced to mrOk so the OK handling below runs without user input.
            if (aSilentFilters != null && aSilentFilters.Count > 0) {
                groupbydata.TLra_GroupByData BasicGroupBy = this.Chart.GetChartDataObject().DataObj.GroupByObj.BasicGroupBy;
                if (BasicGroupBy.GroupByItemsCount > 0) {
                    BasicGroupBy.GetGroupByItem(0, ref PathIdName);
                }
                else {
                    PathIdName = "";
                }
                try {
                    // The hourglass cursor covers the filter application, and the finally block
                    // restores the default cursor even if a tab throws.
                    Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crHourGlass;
                    if (string.IsNullOrEmpty(PathIdName)) {
                        PathIdName = "System Resource Name";
                    }
                    for (i = 0; i < TabsList.Count; i++) {
                        // Null entries in TabsList are skipped here.
                        if (TabsList.get_Items(i) != null) {
                            (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).FilterGridForm.ApplySilentFilters(aSilentFilters, PathIdName);
                        }
                    }
                }
                finally {
                    Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.Units.Controls.crDefault;
                }
                ModalRes = Borland.Vcl.TModalResult.mrOk;
            }
            else {
                ModalRes = (Borland.Vcl.TModalResult)o_GraphsSetting.ShowModal();
            }

            try {
                // Each pass either ends the loop (Cancel, or an OK whose refresh succeeded) or
                // reshows the dialog and re-evaluates the new result. Any modal result other than
                // OK, Retry or Cancel skips both the loop and the OK block, going straight to
                // cleanup.
                while (ModalRes == Borland.Vcl.TModalResult.mrOk || ModalRes == Borland.Vcl.TModalResult.mrRetry || ModalRes == Borland.Vcl.TModalResult.mrCancel) {
                    // Retry resets every tab to its default filter and reopens the dialog without
                    // applying anything to the chart data.
                    if (ModalRes == Borland.Vcl.TModalResult.mrRetry) {
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Retry Button was pressed");
                        for (i = 0; i < TabsList.Count; i++) {
                            this.Chart.GetChartDataObject().SetCurrentIndex(i);
                            (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).ApplyDefaultFilter();
                        }
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Show Graph Settings dialog");
                        ModalRes = (Borland.Vcl.TModalResult)o_GraphsSetting.ShowModal();
                        continue;
                    }
                    // Cancel reverts each tab's filter and leaves ModalRes as mrCancel, so the OK
                    // block after the loop is skipped.
                    if (ModalRes == Borland.Vcl.TModalResult.mrCancel) {
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Cancel Button was pressed");
                        for (i = 0; i < TabsList.Count; i++) {
                            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, global::System.String.Concat(" Cancelling #", Borland.Vcl.Units.SysUtils.IntToStr(i)));
                            this.Chart.GetChartDataObject().SetCurrentIndex(i);
                            (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).CancelFilter();
                        }
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " End of Cancelling");
                        break;
                    }

                    LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " OK button was pressed");
                    // The stamp is bumped before refreshing. PrepareForThreadExec is paired with
                    // RestoreSettingsAfterThreadExec once the charts are refreshed.
                    m_CountStamp++;
                    PrepareForThreadExec();
                    UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(global::LraConstants.Units.LraConstants.APPLAY_FILTER, global::LraConstants.Units.LraConstants.PWAIT, "");
                    if (!global::Lra_Functions.Units.Lra_Functions.COMServerMode) {
                        ((Borland.Vcl.TWinControl)((object)MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm)).Repaint();
                    }
                    LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Refreshing charts...");
                    // Ordinary charts apply each tab and refresh its data object in turn. The
                    // first non-NO_ERROR status stops the loop, so later tabs stay unapplied for
                    // this pass.
                    if (!((object)this.Chart.GetChartDataObject() is LraChartData.TLra_BreakdownData)) {
                        for (i = 0; i < TabsList.Count; i++) {
                            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, global::System.String.Concat(" chart #", Borland.Vcl.Units.SysUtils.IntToStr(i)));
                            this.Chart.GetChartDataObject().SetCurrentIndex(i);
                            (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).ApplyFilter();
                            LraChartData.TLra_ChartData DataObject = this.Chart.GetChartDataObject().GetDataObject();
                            RetStatus = DataObject.Refresh();
                            if (RetStatus != LRTypes.TReturnCodes.NO_ERROR) {
                                break;
                            }
                        }
                    }
                    else {
                        // Breakdown charts apply only tab 0, copy filter and group-by from the
                        // father chart, and then use the path ID read before applying. aCx below
                        // -1 refreshes object 0 alone. Otherwise objects 1 onward are broken down
                        // again by that path: with 4 DataObjects and aCx = 5, indexes 1, 2 and 3
                        // each call BreakByPathID(5), stopping at the first error.
                        this.Chart.GetChartDataObject().SetCurrentIndex(0);
                        this.Chart.GetChartDataObject().GetPathIDFilterIfAny(ref aCx, ref aCy);
                        RetStatus = LRTypes.TReturnCodes.NO_ERROR;
                        (TabsList.get_Items(0) as LraGraphSettings.TLra_GraphSettingsDlg).ApplyFilter();
                        ((object)this.Chart.GetChartDataObject() as LraChartData.TLra_BreakdownData).CopyFilterGroupByFromFatherChart();
                        if (aCx < -1) {
                            this.Chart.GetChartDataObject().SetCurrentIndex(0);
                            this.Chart.GetChartDataObject().GetDataObject().DataChanged = true;
                            RetStatus = this.Chart.GetChartDataObject().GetDataObject().Refresh();
                        }
                        else {
                            LraChartData.TLra_ChartData[] BreakdownObjects = ((object)this.Chart.GetChartDataObject() as LraChartData.TLra_BreakdownData).DataObjects;
                            // A null DataObjects array yields 0 iterations, leaving RetStatus at
                            // NO_ERROR.
                            int NumBreakdownObjects = BreakdownObjects != null ? BreakdownObjects.Length : 0;
                            for (i = 1; i < NumBreakdownObjects; i++) {
                                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, global::System.String.Concat(" chart #", Borland.Vcl.Units.SysUtils.IntToStr(i)));
                                this.Chart.GetChartDataObject().SetCurrentIndex(i);
                                RetStatus = this.Chart.GetChartDataObject().BreakByPathID(aCx, true, "");
                                if (RetStatus != LRTypes.TReturnCodes.NO_ERROR) {
                                    break;
                                }
                            }
                        }
                    }
                    LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Refreshing charts - done");
                    RestoreSettingsAfterThreadExec();
                    UIGeneralClasses.Units.UIGeneralClasses.HideWaitDialog();
                    LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Button OK - done");

                    // Correlation charts need object 0 to have one series per result. Otherwise
                    // the user is told, every tab is cancelled and reloaded with GetData, and the
                    // dialog is reshown. The continue skips the RetStatus check, and SavedIndex is
                    // only restored when the check passes.
                    if (((LraChart.TLra_ChartTemplate)this.Chart).GetChartType() == LRTypes.TLra_ChartType.CT_CORRELATION) {
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " check if possible to build new corralation graph...");
                        int SavedIndex = this.Chart.GetChartDataObject().GetCurrentIndex();
                        this.Chart.GetChartDataObject().SetCurrentIndex(0);
                        LraSeries.TLra_SeriesInfo seriesInfo = ((LraChartData.TLra_MultiChartData)((object)this.Chart.GetChartDataObject() as LraChartData.TLra_CorrelateData)).GetDataObject().UpdateSeriesInfo(global::LraConstants.Units.LraConstants.EmptyDisplayOptions);
                        if (!this.Chart.GetChartDataObject().IsOneSeriesPerResultInSeriesInfo(seriesInfo)) {
                            global::Lra_Functions.Units.Lra_Functions.MyMessageBox(global::LraConstants.Units.LraConstants.SET_FILTER_TO_ONE_LINE, global::System.String.Concat(global::LraConstants.Units.LraConstants.IN_THE_GRAPH, this.Chart.GetChartDataObject().GetDataObject().ChartTitle), 64);
                            for (i = 0; i < TabsList.Count; i++) {
                                this.Chart.GetChartDataObject().SetCurrentIndex(i);
                                (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).CancelFilter();
                                (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).GetData();
                            }
                            ModalRes = (Borland.Vcl.TModalResult)o_GraphsSetting.ShowModal();
                            continue;
                        }
                        this.Chart.GetChartDataObject().SetCurrentIndex(SavedIndex);
                    }

                    // A failed refresh shows the pie-slice message for TOO_MANY_PIE_SLICES and the
                    // no-data message for any other status. It then restores every base object
                    // from the snapshots, refreshes the whole chart data object, reloads the form
                    // and reshows the dialog.
                    if (RetStatus != LRTypes.TReturnCodes.NO_ERROR) {
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " check if there fiter succeded...");
                        string GraphMessage = global::System.String.Concat(global::LraConstants.Units.LraConstants.IN_THE_GRAPH, this.Chart.GetChartDataObject().GetDataObject().ChartTitle);
                        if (RetStatus == LRTypes.TReturnCodes.TOO_MANY_PIE_SLICES) {
                            global::Lra_Functions.Units.Lra_Functions.MyMessageBox(global::LraConstants.Units.LraConstants.MSG_TOO_MANY_PIE_SLC, GraphMessage, 64);
                        }
                        else {
                            global::Lra_Functions.Units.Lra_Functions.MyMessageBox(global::LraConstants.Units.LraConstants.NO_DATA, GraphMessage, 64);
                        }
                        NumBaseObjects = this.Chart.GetChartDataObject().GetNumBaseObjects();
                        for (i = 0; i < NumBaseObjects; i++) {
                            this.Chart.GetChartDataObject().SetCurrentIndex(i);
                            // The snapshot arrays are indexed by base object, so restoring entry i
                            // right after SetCurrentIndex(i) puts each object back to its
                            // pre-dialog state.
                            this.Chart.GetChartDataObject().GetDataObject().GetFilterObject().Assign(aFilterArray[i]);
                            this.Chart.GetChartDataObject().GetDataObject().GetGroupByObject().Assign(aGroupByArray[i]);
                        }
                        m_CountStamp++;
                        PrepareForThreadExec();
                        try {
                            this.Chart.GetChartDataObject().Refresh();
                            GetData();
                            if (!global::Lra_Functions.Units.Lra_Functions.COMServerMode) {
                                MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
                            }
                        }
                        finally {
                            RestoreSettingsAfterThreadExec();
                        }
                        ModalRes = (Borland.Vcl.TModalResult)o_GraphsSetting.ShowModal();
                        LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " check if there fiter succeded - done");
                    }
                    else {
                        // Only an OK pass whose refresh succeeded reaches here, so ModalRes is
                        // still mrOk when the loop ends.
                        this.Chart.Saved = false;
                        break;
                    }
                }

                // After a successful OK, the form reloads its data and clears drawings and the
                // cursor. It restores the saved 3D settings, enables Clear Filter and records the
                // filter action for undo.
                if (ModalRes == Borland.Vcl.TModalResult.mrOk) {
                    LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Getting data...");
                    GetData();
                    LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Remove all drawnings and other...");
                    RemoveAllDrawings();
                    RemoveCursor();
                    MainChart.View3D = ChartView3D;
                    MainChart.Chart3DPercent = ChartActive3DPercent;
                    if (!global::Lra_Functions.Units.Lra_Functions.COMServerMode) {
                        MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
                        MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
                    }
                    m_ActionClFilterEn = true;
                    ActionClearFilter.Enabled = true;
                    AddToActionList(2); // 2: filter/group-by (TLra_ActionData.GetActionName)
                    if (this.Chart.GetChartDataObject().SmartCorrBool) {
                        MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(this.Chart.GetChartDataObject().SmartCorrBaseTitle, true);
                    }
                }
            }
            finally {
                // Runs on every exit path: frees each tab dialog, restores thread settings again,
                // closes the wait dialog and frees the list itself.
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, " Final clearing work objects...");
                for (i = 0; i < TabsList.Count; i++) {
                    (TabsList.get_Items(i) as LraGraphSettings.TLra_GraphSettingsDlg).Free();
                }
                RestoreSettingsAfterThreadExec();
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                TabsList.Free();
            }
            if (!global::Lra_Functions.Units.Lra_Functions.COMServerMode) {
                MainUnitInf.Units.MainUnitInf.MainFormObj.HandleBreakdownWindow(true);
            }
            global::Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
            // Both snapshot arrays always have the same length, so one count frees the pairs
            // together.
            int NumFilters = aFilterArray != null ? aFilterArray.Length : 0;
            for (i = 0; i < NumFilters; i++) {
                aFilterArray[i].Free();
                aGroupByArray[i].Free();
            }
            aFilterArray = null;
            aGroupByArray = null;
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.Info, "> Filter and GroupBy - done");
        }

        /// <summary>
        /// Returns the GraphToolBar field as this view's toolbar.
        /// </summary>
        public override Borland.Vcl.TToolBar GetToolBar() {
            Borland.Vcl.TToolBar tmp_Result = default;
            tmp_Result = GraphToolBar;
            return tmp_Result;
        }

        //---------------------------------------------------------------------------
        /// <summary>
        ///  Returns true if the undo menu item is enabled.
        /// </summary>
        public bool GetUndoEnable() {
            bool tmp_Result = default;
            tmp_Result = mnuUnDoAction.Enabled;
            return tmp_Result;
        }

        //---------------------------------------------------------------------------
        /// <summary>
        ///  Returns true if the redo menu item is enabled.
        /// </summary>
        public bool GetRedoEnable() {
            bool tmp_Result = default;
            tmp_Result = mnuReDoAction.Enabled;
            return tmp_Result;
        }

        //---------------------------------------------------------------------------
        public override void Destroy() {
            // The Disposed_ flag makes a second call a no-op. Owned objects are freed, action
            // entries before the list that holds them, and the config holder only outside COM
            // server mode.
            if (!Disposed_) {
                m_UIInfos.Free();
                m_ColorTable.Free();
                int a, b;
                if (m_ActionList != null) {
                    int i = 0;
                    // Visits b from 0 to Count-1 inclusive: for Count = 3, a becomes 3 and b takes
                    // 0, 1, 2. An empty list makes a equal -1 and skips the body.
                    a = m_ActionList.Count - 1;
                    b = i;
                    if (a >= b) {
                        a++;
                        do {
                            ((m_ActionList.get_Items(b)) as TLra_ActionData).Free();
                            b++;
                        }
                        while (b != a);
                    }
                }
                m_ActionList.Free();
                if (!global::Lra_Functions.Units.Lra_Functions.COMServerMode) {
                    m_ChartConfigHold.Free();
                }
                // FreeAndNil works through a temporary object, so the field is reassigned from
                // that temporary afterwards; the as-cast of the released reference leaves
                // m_JpegExportObject null.
                object Temp = m_JpegExportObject;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                m_JpegExportObject = Temp as TeeJPEG.TJPEGExportFormat;
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Switches the view into a "no data" state. Pop-ups, the note and arrow buttons and every
        /// TAction in m_BDActions are disabled, while Clear Filter stays enabled. A blue bold
        /// NO_DATA text shape is drawn, axes are reset, the legend is hidden, the data object is
        /// flagged NoData with its series infos cleared, and drawings, notes, cursor and
        /// smart-correlation UI are removed.
        /// </summary>
        public virtual void DisplayNoDataGraph() {
            DisablePopUpMenus();
            ActionClearFilter.Enabled = true;
            btnCrNote.Enabled = false;
            btnArrow.Enabled = false;
            int i = 0;
            int a = ((Borland.Vcl.TList)m_BDActions).Count - 1;
            int b = i;
            if (a >= b) {
                a++;
                do {
                    // Entries that are not TAction are left untouched.
                    if (((((Borland.Vcl.TList)m_BDActions).get_Items(b)) is Borland.Vcl.TAction)) {
                        ((((Borland.Vcl.TList)m_BDActions).get_Items(b)) as Borland.Vcl.TAction).Enabled = false;
                    }
                    b++;
                }
                while (b != a);
            }
            TeeShape.TChartShape aChartShape;
            aChartShape = new TeeShape.TChartShape(MainChart);
            aChartShape.ParentChart = (TeEngine.TCustomAxisPanel) MainChart;
            aChartShape.Text.Add(global::LraConstants.Units.LraConstants.NO_DATA);
            aChartShape.Font.Size = 14;
            aChartShape.Font.Color = Borland.Vcl.Units.Graphics.clBlue;
            aChartShape.Font.Style = TFontStyles.fsBold;
            // The text shape's bounds run from 20 to 80 on both X and Y.
            aChartShape.X0 = 20.0;
            aChartShape.X1 = 80.0;
            aChartShape.Y0 = 20.0;
            aChartShape.Y1 = 80.0;
            aChartShape.Tag = null;
            TeEngine.TChartAxis BottomAxis;
            BottomAxis = MainChart.BottomAxis;
            // Both axes are collapsed to 0..0 and then returned to automatic scaling.
            BottomAxis.SetMinMax(0.0, 0.0);
            BottomAxis.Automatic = true;
            TeEngine.TChartAxis LeftAxis;
            LeftAxis = MainChart.LeftAxis;
            LeftAxis.SetMinMax(0.0, 0.0);
            LeftAxis.Automatic = true;
            MainChart.Legend.Visible = false;
            this.Chart.GetChartDataObject().NoData = true;
            this.Chart.GetChartDataObject().ClearSeriesInfos();
            RemoveAllDrawings();
            RemoveAllNotes();
            RemoveCursor();
            SmartCorrHideUI();
        }

        //---------------------------------------------------------------------------
        public override void CopyToClipBoard() {
            // Copies the main chart to the clipboard as a bitmap.
            MainChart.CopyToClipboardBitmap();
        }

        //---------------------------------------------------------------------------
        public void ReleaseActionListTail(int From) {
            while (From < m_ActionList.Count) {
                ((m_ActionList.get_Items(From)) as TLra_ActionData).Free();
                m_ActionList.Delete(From);
            }
        }

        //---------------------------------------------------------------------------
        public void ClearActionList() {
            int i = 0;
            int a = m_ActionList.Count - 1;
            int b = i;
            if (a >= b) {
                a++;
                do {
                    ((m_ActionList.get_Items(b)) as TLra_ActionData).Free();
                    b++;
                }
                while (b != a);
            }
            m_ActionList.Clear();
            m_CurrentActionIndex = -1;
            AddToActionList(0); // 0: the whole chart
            mnuReDoAction.Enabled = false;
            mnuReDoAction.Caption = global::LraConstants.Units.LraConstants.JREDO;
            mnuUnDoAction.Enabled = false;
            mnuUnDoAction.Caption = global::LraConstants.Units.LraConstants.JUNDO;
        }
    }


}
