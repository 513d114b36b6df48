/*
 * Restores a chart form from undo/redo action records, and saves or reloads per-axis scaling
 * settings in those records. ApplyUndoOrRedoAction copies the title, grouping, absolute time and
 * display options from the new record. When the action code calls for it, it re-applies templates,
 * filters, group-by or granularity to every data object. It then removes annotation and draw-line
 * tools, and either loads a saved chart file with its axis settings or restores axes from held
 * configuration. Its finally block refreshes the main form, resyncs series info, restores
 * thread-execution settings and closes the wait dialog; the remaining methods cover menu access,
 * JPEG export and a filter/group-by wrapper.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi;

using System.Drawing;
using Analysis.Caesium;
using Chart;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace LraChartForm
{
    public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
    {
        /// <summary>
        /// Every restored value (title, grouping, templates, filters, granularity, display options)
        /// is read from NewActionData, so NewActionData must not be null. bOpIsUndo only decides
        /// whose ActionCode selects the data rebuild. On undo, that is CurActionData's code, or
        /// NewActionData's code when CurActionData is null.
        /// </summary>
        public void ApplyUndoOrRedoAction(TLra_ActionData CurActionData, TLra_ActionData NewActionData, bool bOpIsUndo)
        {
            /// <summary>
            /// When implementing this function pay ATTENTION to the fact
            /// that CurActionData might be nil
            /// </summary>
            LraChartData.TLra_ChartData ChartData = Chart.GetChartDataObject();
            int i = 0;
            int Max = 0;
            TLra_ActionData ActionDataToWorkOn = null;
            // Starts false so the finally block sends the title-update notification only if the
            // comparison below ran and found a difference.
            bool ChartTitleModified = false;
            try
            {
                if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                    MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(13); // 13: data changed (TMainForm.UpdateByMode)

                // Fix ActionUndoZoom and ActionClearFilter according to NewActionData
                ActionClearFilter.Enabled = NewActionData.FilterEnable;
                ActionUndoZoom.Enabled = NewActionData.ZoomOutEnable;

                // Ordinal comparison is case-sensitive, so a change from "Sales" to "sales" counts
                // as a modified title.
                ChartTitleModified = (String.CompareOrdinal(Chart.ChartTitle, NewActionData.GraphTitle) != 0);
                Chart.ChartTitle = NewActionData.GraphTitle;
                ChartData.ChartTitle = NewActionData.GraphTitle;
                ChartData.SetGroupedStateRec(NewActionData.GroupedStateRec);
                ChartData.AbsoluteTime = NewActionData.m_AbsoluteTime;

                // decide which of the current or previous action data should be used to update the current object
                // following the code from TLra_ScatteredChartForm.UndoChart we can assume that the NewActionData is more up to date
                if (bOpIsUndo)
                {
                    // use the old details to update the current data
                    ActionDataToWorkOn = CurActionData ?? NewActionData;
                }
                else
                {
                    // use the new details to update the current data
                    ActionDataToWorkOn = NewActionData;
                }

                bool updateData;

                // Only action codes 2, 3, 4, 5 and 12 rebuild the data objects. Any other code
                // restores just the title, grouping, tools, display options and axes.
                switch (ActionDataToWorkOn.ActionCode)
                {
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 12:
                        {
                            updateData = true;
                            break;
                        }
                    default:
                        {
                            updateData = false;
                            break;
                        }
                }

                if (updateData)
                {
                    // The stamp is bumped and thread execution prepared before any data object is
                    // changed. RestoreSettingsAfterThreadExec in the finally block is the matching
                    // restore step.
                    this.m_CountStamp = this.m_CountStamp + 1;
                    this.PrepareForThreadExec();

                    string waitMsgStr;
                    if (bOpIsUndo)
                    {
                        // The wait text is the loaded resource prefix followed by the action's own
                        // name. The redo branch builds it the same way with its own prefix.
                        waitMsgStr = Lra_Functions.Units.Lra_Functions.LoadResStringPlus(typeof(LraConstants.Units.LraConstants).Assembly, "LraConstants:UNDO_ACTION") +
                                     ActionDataToWorkOn.GetActionName();
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(waitMsgStr, "", "");
                    }
                    else
                    {
                        waitMsgStr = Lra_Functions.Units.Lra_Functions.LoadResStringPlus(typeof(LraConstants.Units.LraConstants).Assembly, "LraConstants:REDO_ACTION") +
                                 ActionDataToWorkOn.GetActionName();
                        UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(waitMsgStr, "", "");
                    }

                    // Refetched from the chart so the loop works on the chart's current data
                    // container.
                    ChartData = Chart.GetChartDataObject();
                    Max = ChartData.GetNumOfDataObjects();
                    // Visits indices 0 to Max-1. When GetNumOfDataObjects returns 0 the loop body
                    // never runs, but the data is still refreshed below.
                    for (i = 0; i <= Max - 1; i++)
                    {
                        // Selecting index i makes GetDataObject, GetFilterObject and
                        // GetGroupByObject refer to data object i for the rest of this pass.
                        ChartData.SetCurrentIndex(i);
                        // For dynamic data only, a non-zero CompareStr means the recorded template
                        // name for object i differs from the loaded one. In that case the object
                        // is switched to the recorded template before its filters are restored.
                        if ((ChartData is LraChartData.TLra_DynamicData) &&
                            (SysUtils.CompareStr(NewActionData.get_TemplateName(i),
                            ((Chart.GetChartDataObject().GetDataObject() as LraChartData.TLra_SingleChartData).GetTemplateFileName)) != 0)
                            )
                        {
                            //needs for new template files deleted.
                            (ChartData as LraChartData.TLra_DynamicData).
                                SwitchDataObj(i, NewActionData.get_TemplateName(i), false);
                        }

                        // The outer switch already limited the code to 2, 3, 4, 5 or 12. Codes 2,
                        // 3, 4 and 12 restore filter, group-by and active titles for object i;
                        // code 5 restores only its granularity.
                        switch (ActionDataToWorkOn.ActionCode)
                        {
                            case 2:
                            case 3:
                            case 4:
                            case 12:
                                {
                                    filterdata.TLra_FilterData FilterObj = ChartData.GetFilterObject();
                                    FilterObj.Assign(NewActionData[i]);
                                    groupbydata.TLra_GroupByData GroupByObj = ChartData.GetGroupByObject();
                                    GroupByObj.Assign(NewActionData.get_GroupBy(i));

                                    ChartData.SetActiveTitles(NewActionData.get_SelectStrsActiveTitles(i));
                                    break;
                                }
                            case 5:
                                {
                                    ChartData.GetDataObject().GetGranularityObject().Assign(NewActionData.Granularity);
                                    break;
                                }
                        }

                        // Every visited data object is flagged as changed, whichever branch ran.
                        ChartData.GetDataObject().DataChanged = true;
                    }
                    // The loop leaves the last index selected, so index 0 is reselected before the
                    // container-level refresh.
                    Chart.GetChartDataObject().SetCurrentIndex(0);
                    ChartData.DataChanged = true;
                    ChartData.Refresh();
                }
                // Tools are visited from the last index down to 0, so freeing one never shifts a
                // tool that has not been checked yet. With three tools, indices 2, 1, 0 are
                // checked in that order. The i >= 0 guard skips the do-while when there are no
                // tools.
                i = (MainChart.Tools.Count - 1);
                if (i >= 0)
                {
                    do
                    {
                        if ((MainChart.Tools[i] is TeeTools.TAnnotationTool) ||
                           (MainChart.Tools[i] is TeeTools.TDrawLineTool))
                        {
                            MainChart.Tools[i].Free();
                        }
                        i--;
                    } while (!(i == -1));
                }
                m_ShowPieMarks = NewActionData.m_ShowPieMarks;
                DisplayOptions = NewActionData.m_DisplayOptions;

                // Data is fetched unless there is no data. It is also skipped when undo-zoom is
                // enabled and the chart data is correlation data.
                if (!ChartData.NoData && (ActionUndoZoom.Enabled == false || !(ChartData as LraChartData.TLra_CorrelateData != null)))
                    this.GetData();
                m_ChartFromFile = false;
                // A non-empty FileToLoad means this state came from a saved chart file.
                // SafeLoadChartFromFile takes the chart by ref, so a local copy is passed and the
                // result is cast back into MainChart.
                if (SysUtils.CompareStr(NewActionData.FileToLoad, "") != 0)
                {
                    TCustomChart LocalMainChart;
                    LocalMainChart = this.MainChart;
                    this.SafeLoadChartFromFile(ref LocalMainChart, NewActionData.FileToLoad);
                    this.MainChart = LocalMainChart as TChart;
                    // Stored axis settings are applied after the file load, so they override
                    // whatever axis values the file set.
                    this.LoadAutomaticAttribute(NewActionData);
                    m_ChartFromFile = true;
                    this.HandleArrowDrowingEna(false);
                }
                else if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                {
                    // Without a file (and outside COM server mode), the bottom and left axes are
                    // reset from the held chart configuration.
                    this.MainChart.BottomAxis.Assign(this.m_ChartConfigHold.BottomAxis);
                    this.MainChart.LeftAxis.Assign(this.m_ChartConfigHold.LeftAxis);
                }
                this.MainChart.View3D = NewActionData.m_3D;
                this.MainChart.Chart3DPercent = NewActionData.m_3DPrecent;
                // The pen template is written only if a draw-line tool is found and the record
                // says to use the template.
                TeeTools.TDrawLineTool DrawLine = TLra_TeeChartTools.FindDrawLineTool(
                  TLra_TeeChartTools.dw.rv, MainChart);
                if (DrawLine != null && NewActionData.m_UsePenTemplate)
                    NewActionData.m_PenTemplate.WriteToPen(DrawLine.Pen);
            }
            finally
            {
                // Main-form notifications are skipped entirely in COM server mode.
                if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                {
                    MainUnitInf.Units.MainUnitInf.MainFormObj.RefreshNodeViews();
                    MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
                    // Standardizing and filtering correlation lines happens only when data exists
                    // and a correlation matrix is present.
                    if ((!ChartData.NoData) && (ChartData.CorrMat != null))
                    {
                        Standardize();
                        this.ShowOnlyTopOrGoodCorrLines(null);
                    }
                    if (ChartTitleModified)
                        MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(18); // 18: graph title update
                }
                this.SyncChartAndLraSeriesInfo(true, true);

                // reset info regarding the first axis and the continuous display
                this.RestoreSettingsAfterThreadExec();

                if (ChartData.NoData)
                {
                    this.DisplayNoDataGraph();
                }

                // This runs even when no wait dialog was opened, which is the case when the action
                // code needs no data rebuild.
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
            }
        }

        /// <summary>
        /// Records the current scaling state of all four chart axes into the given action record.
        /// </summary>
        public void SaveAutomaticAttribute(TLra_ActionData currentActionData)
        {
            SaveSingleAxis(currentActionData, LRTypes.TDocAxes.LeftAxis, MainChart.LeftAxis);
            SaveSingleAxis(currentActionData, LRTypes.TDocAxes.BottomAxis, MainChart.BottomAxis);
            SaveSingleAxis(currentActionData, LRTypes.TDocAxes.RightAxis, MainChart.RightAxis);
            SaveSingleAxis(currentActionData, LRTypes.TDocAxes.TopAxis, MainChart.TopAxis);
        }

        /// <summary>
        /// Does nothing if the record, its entry for this axis, or the chart axis is null. Min and
        /// max values are stored only when the matching automatic flag is false; otherwise the
        /// record keeps its previous MinVal or MaxVal.
        /// </summary>
        public void SaveSingleAxis(TLra_ActionData currentActionData, LRTypes.TDocAxes actionAxis, TeEngine.TChartAxis mainAxis)
        {
            if ((currentActionData != null) && (currentActionData.AutomaticAxes[(int)(actionAxis)] != null) && 
                (mainAxis != null))
            {
                currentActionData.AutomaticAxes[(int)(actionAxis)].m_Automatic = mainAxis.Automatic;
                currentActionData.AutomaticAxes[(int)(actionAxis)].m_AutomaticMin = mainAxis.AutomaticMinimum;
                if (!currentActionData.AutomaticAxes[(int)(actionAxis)].m_AutomaticMin)
                    currentActionData.AutomaticAxes[(int)(actionAxis)].MinVal = mainAxis.Minimum;
                currentActionData.AutomaticAxes[(int)(actionAxis)].m_AutomaticMax = mainAxis.AutomaticMaximum;
                if (!currentActionData.AutomaticAxes[(int)(actionAxis)].m_AutomaticMax)
                    currentActionData.AutomaticAxes[(int)(actionAxis)].MaxVal = mainAxis.Maximum;
            }
        }

        /// <summary>
        /// Applies the stored scaling state of all four axes to the chart. ApplyUndoOrRedoAction
        /// calls it after loading a chart file.
        /// </summary>
        public void LoadAutomaticAttribute(TLra_ActionData currentActionData)
        {            
            LoadSingleAxis(currentActionData, LRTypes.TDocAxes.LeftAxis, MainChart.LeftAxis);
            LoadSingleAxis(currentActionData, LRTypes.TDocAxes.BottomAxis, MainChart.BottomAxis);
            LoadSingleAxis(currentActionData, LRTypes.TDocAxes.RightAxis, MainChart.RightAxis);
            LoadSingleAxis(currentActionData, LRTypes.TDocAxes.TopAxis, MainChart.TopAxis);       
        }

        /// <summary>
        /// A fully automatic axis gets only its Automatic flag restored. Otherwise the minimum is
        /// applied only if it is below the current Maximum, and the maximum only if it is above the
        /// Minimum, which may have just changed. Example: axis 0..10 with stored 20..30 skips the
        /// minimum (20 is not below 10) and sets the maximum, giving 0..30. Exceptions are logged
        /// and swallowed.
        /// </summary>
        public void LoadSingleAxis (TLra_ActionData currentActionData, LRTypes.TDocAxes actionAxis, TeEngine.TChartAxis mainAxis)
        {
            if ((mainAxis != null) && (currentActionData != null) && (currentActionData.AutomaticAxes[(int)(actionAxis)] != null))
            {
                mainAxis.Automatic = currentActionData.AutomaticAxes[(int)(actionAxis)].m_Automatic;
                if (!mainAxis.Automatic)             
                {
                    try
                    {
                        mainAxis.AutomaticMinimum = currentActionData.AutomaticAxes[(int)(actionAxis)].m_AutomaticMin;
                        mainAxis.AutomaticMaximum = currentActionData.AutomaticAxes[(int)(actionAxis)].m_AutomaticMax;

                        Double lMinVal = currentActionData.AutomaticAxes[(int)(actionAxis)].MinVal;
                        Double lMaxVal = currentActionData.AutomaticAxes[(int)(actionAxis)].MaxVal;

                        if ((!mainAxis.AutomaticMinimum) && (lMinVal < mainAxis.Maximum))
                        {
                            mainAxis.Minimum = lMinVal;                                                       
                        }
                        if ((!mainAxis.AutomaticMaximum) && (lMaxVal > mainAxis.Minimum))
                        {
                            mainAxis.Maximum = lMaxVal;                           
                        }
                    }
                    catch (Exception e)
                    {
                        LogUtils.TLog.Log(LogUtils.TLog.LogFilePath, "Exception in TLra_ChartForm.LoadSingleAxis");
                        LogUtils.TLog.Log(LogUtils.TLog.LogFilePath, e);
                    }
                }
            }
        }


        public override TMainMenu GetMenu()
        {
            TMainMenu result;
            result = this.Menu;
            return result;
        }


        /// <summary>
        /// A width or height of -1 replaces both dimensions with the chart's own size. For heat
        /// maps, the height is raised to the chart height when the chart is taller. The chart is
        /// repainted after the image is created.
        /// </summary>
        public virtual JPEGWorkarounds.TTypedImage GetChartJPEG(int nWidth, int nHeight)
        {
            JPEGWorkarounds.TTypedImage result;
            JPEGWorkarounds.TTypedImage JPEGImage;
            if ((nWidth == -1) || (nHeight == -1))
            {
                nWidth = MainChart.Width;
                nHeight = MainChart.Height;
            }
            if (GetCurrentDisplayType() == LRTypes.TDisplayType.HeatMap && MainChart.Height > nHeight)
            {
                // fixed for the heat map so that the image is draw in a higher resolution and than converted to nWidth x nHeight dimensions
                nHeight = MainChart.Height;
            }
            JPEGImage = CreateJPEGFromTChart(MainChart, nWidth, nHeight);
            this.MainChart.Repaint();
            result = JPEGImage;
            return result;
        }

        /// <summary>
        /// Forwards to FilterGroupBySetEx with null as its last argument, keeping the defaults of
        /// filtering and grouping together with no focused chart.
        /// </summary>
        public void FilterGroupBySet(Object Sender, Object focusedChart = null, TFilterGroupBy filterOrGroupBy = TFilterGroupBy.FilterAndGroupBy)
        {
            FilterGroupBySetEx(Sender, focusedChart, filterOrGroupBy, null);
        }
	}
}
