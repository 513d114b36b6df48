/*
 * The code runs the smart-correlation workflow on a chart form. It disables chart actions while a
 * background thread runs and later restores their saved states. It collects time ranges, series
 * scales, measurement titles and default settings, shows the correlation input dialog, and hands
 * the user's choices back through ref parameters. It hides or shows chart series either by top-N
 * rank or by a threshold on the correlation coefficient. It also switches the base measurement and
 * rebuilds the correlation view. PrepareForThreadExec and RestoreSettingsAfterThreadExec share
 * m_PreparedCalled and the saved m_Action*En fields, so they must be called as a pair.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using MyIniFiles;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LraChartForm.Units;
using LraChartData;
using LraSeries;
using LraConstants.Units;
using StatisticClasses.Units;
using LRView;
using Chart;
using SmartCorrInputFrm;
using MainUnitInf.Units;
using UIGeneralClasses.Units;
using LraBaseForm;
using LRTypes;
using DateTime = System.DateTime;
using DWORD = System.UInt32;
using PInteger = System.IntPtr;
using PBoolean = System.IntPtr;
using Double = System.Double;
using Currency = System.Decimal;

namespace LraChartForm
{
  #pragma warning disable 1591
  
  
  public abstract partial class TLra_ChartForm : LRView.TLra_TabChartView
  {
    #region Methods
    /// <summary>
    /// Saves the enabled state of seven actions and then disables them, together with Graph1,
    /// ActionGraphOptions and the two buttons. The state of ActionGraphOptions is not saved,
    /// because RestoreSettingsAfterThreadExec sets it from the NoData flag instead.
    /// </summary>
    protected internal virtual void PrepareForThreadExec()
    {
      // The flag makes repeat calls before a restore do nothing. Without it, a second call would
      // save the already-disabled states, and the restore would then leave every action off.
      if ( !m_PreparedCalled )
      {
        m_PreparedCalled = true;
        // In COM server mode the modal emulation and the main-form menu update are both skipped,
        // here and in the restore.
        if ( !Lra_Functions.Units.Lra_Functions.COMServerMode )
          UIGeneralClasses.Units.UIGeneralClasses.StartEmulateModal(ref m_EmulateModalRec);
        // The states must be captured before the disabling below, or the restore would bring back
        // false for every action.
        m_ActionRawDataEn = ActionRawData.Enabled;
        m_ActionOverlayEn = actionOverlay.Enabled;
        m_ActionUDZEn = ActionUndoZoom.Enabled;
        m_ActionClFilterEn = ActionClearFilter.Enabled;
        m_ActionStandardizeEn = ActionStandardize.Enabled;
        m_ActionFindCorrEn = ActionFindCorr.Enabled;
        m_ActionBackToFlowEn = ActionBackToFlow.Enabled;
        Graph1.Enabled = false;
        actionOverlay.Enabled = false;
        ActionUndoZoom.Enabled = false;
        ActionRawData.Enabled = false;
        ActionBackToFlow.Enabled = false;
        ActionGraphOptions.Enabled = false;
        ActionClearFilter.Enabled = false;
        ActionStandardize.Enabled = false;
        ActionFindCorr.Enabled = false;
        btnCrNote.Enabled = false;
        btnArrow.Enabled = false;
        if ( !Lra_Functions.Units.Lra_Functions.COMServerMode )
          MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(4); // 4: thread running, menus off (TMainForm.UpdateByMode)
      }
    }

    /// <summary>
    /// Does nothing unless PrepareForThreadExec ran first. It ends the modal emulation and then
    /// restores the actions depending on whether the chart has data.
    /// </summary>
    protected internal virtual void RestoreSettingsAfterThreadExec()
    {
      if ( m_PreparedCalled )
      {
        if ( !Lra_Functions.Units.Lra_Functions.COMServerMode )
          UIGeneralClasses.Units.UIGeneralClasses.EndEmulateModal(ref m_EmulateModalRec);
        // With data, each action gets back the state saved by PrepareForThreadExec, and Graph
        // Options is simply enabled.
        if ( !GetDocument().GetChartDataObject().NoData )
        {
          ActionRawData.Enabled = m_ActionRawDataEn;
          actionOverlay.Enabled = m_ActionOverlayEn;
          ActionUndoZoom.Enabled = m_ActionUDZEn;
          ActionClearFilter.Enabled = m_ActionClFilterEn;
          ActionStandardize.Enabled = m_ActionStandardizeEn;
          ActionFindCorr.Enabled = m_ActionFindCorrEn;
          ActionGraphOptions.Enabled = true;
          ActionBackToFlow.Enabled = m_ActionBackToFlowEn;
        }
        else
          if ( GetDocument().GetChartDataObject().NoData )
          {
            // With no data, the other actions keep the disabled state from PrepareForThreadExec.
            // Only Clear Filter is turned on, and Graph Options is forced off.
            ActionClearFilter.Enabled = true;
            ActionGraphOptions.Enabled = false;
          }
        // Graph1 and both buttons are re-enabled in either case, whatever their state was before
        // preparation.
        Graph1.Enabled = true;
        btnCrNote.Enabled = true;
        btnArrow.Enabled = true;
        if ( !Lra_Functions.Units.Lra_Functions.COMServerMode )
          MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(5); // 5: thread done, menus back
        // The flag is cleared last, so the next PrepareForThreadExec captures fresh states.
        m_PreparedCalled = false;
      }
    }
    #region Methods
    /// <summary>
    /// Shows the smart-correlation dialog and returns true only when the user confirms with a line
    /// selected. The out values are written only in that case. outAddTemplates and outAddTitles are
    /// appended to rather than replaced, so the caller must pass lists that already exist. If
    /// GetRunningVusersSeriesList returns null, it returns false without showing the dialog.
    /// </summary>
    protected internal bool ShowSmartCorrInputForm(int nCheckedTemplates, TStringList CandidateMonsForSmartCorr_Titles, TStringList CandidateMonsForSmartCorr_Templates, bool UseCurrentGraphSettings, int PreSelectedSeriesInd, ref string outSelectedMeasurement, ref bool outUseBaseGraph, ref TStringList outAddTemplates, ref TStringList outAddTitles, ref Double 
      outTimeFilterFrom, ref Double 
      outTimeFilterTo, ref int outSelectedGranularity, ref Double 
      outGoodCorrValue, ref int outTopNumberOfMeasurements)
    {
      int i, j;

      // These are the defaults (granularity 5, top 5, threshold 0.5), used when neither the
      // current graph nor CorrMons.txt supplies a value.
      double TimeFilterFrom = 0;
      double TimeFilterTo = 0;
      int SelectedGranularity = 5;
      int TopMeasurements = 5;
      double GoodCorrVal = (double)0.5;

      string szFindFile;
      string selectedMeasurement = null;
      
      bool OK;
      bool IsGenericSeries = true;
      bool UseTopMeasurements = true;
      Double Start, SmallestTimeFilter, GreatestTimeFilter;
      double RawMinTime = 0;
      double RawMaxTime = 0;
      bool HasTimeFilter;
      LRTypes.TimeRecord outResultStartTime, outResultEndTime;
      // Start is the result's start time, taken as absolute or relative to match the chart's
      // AbsoluteTime setting.
      if ( this.Chart.GetChartDataObject().AbsoluteTime )
      {
        outResultStartTime = this.GetDocument().GetChartDataObject().GetResultObj()
                                 .StartTime;
        Start = outResultStartTime.AbsoluteTime;
      }
      else
      {
        outResultEndTime = this.GetDocument().GetChartDataObject().GetResultObj()
                               .StartTime;
        Start = outResultEndTime.RelativeTime;
      }
      // The allowed range starts from result 0 and widens over results 1 to count-1. With a single
      // result the loop below does not run, and result 0 alone sets the bounds.
      LRTypes.TimeRecord outResultStartTime1 = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.GetResult(0)
                                                           .StartTime;
      SmallestTimeFilter = outResultStartTime1.RelativeTime;
      LRTypes.TimeRecord outResultEndTime1 = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.GetResult(0)
                                                         .EndTime;
      GreatestTimeFilter = outResultEndTime1.RelativeTime;
      int staticForEndValue = 1;
      int staticForEndValue1 = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.GetResultCount() - 1;
      for ( 
            i = staticForEndValue; 
            i <= staticForEndValue1; 
            i ++ )
      {
        SmallestTimeFilter = global::System.Math.Min(SmallestTimeFilter, (double)MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.GetResult(i)
                                                                                  .StartTime.RelativeTime);
        GreatestTimeFilter = global::System.Math.Max(GreatestTimeFilter, (double)MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager.GetResult(i)
                                                                                  .EndTime.RelativeTime);
      }
      // The raw-data time range widens the bounds further, but only when GetRawDimMinMaxTime
      // reports that it has one.
      if ( this.Chart.GetChartDataObject().GetRawDimMinMaxTime(ref
                                                                 RawMinTime, ref
                                                                               RawMaxTime) )
      {
        SmallestTimeFilter = global::System.Math.Min(SmallestTimeFilter, RawMinTime);
        GreatestTimeFilter = global::System.Math.Max(GreatestTimeFilter, RawMaxTime);
      }
      if ( this.Chart.GetChartDataObject() is LraChartData.TLra_SingleChartData )
        HasTimeFilter = this.Chart.GetChartDataObject().GetTimeFilter(ref
                                                                        TimeFilterFrom, ref
                                                                                          TimeFilterTo);
      else
      {
        // Each data object is probed in turn until one reports a time filter. For example, with
        // three objects where only the third has a filter, indexes 0 and 1 return false, index 2
        // returns true, and the loop breaks on its next pass.
        LraChartData.TLra_MultiChartData multiChartData = this.Chart.GetChartDataObject() as
                                                            LraChartData.TLra_MultiChartData;
        multiChartData.SetCurrentIndex(0);
        HasTimeFilter = this.Chart.GetChartDataObject().GetTimeFilter(ref
                                                                        TimeFilterFrom, ref
                                                                                          TimeFilterTo);
        int dataObjectsCount = multiChartData.DataObjects == null ? 0 : multiChartData.DataObjects.Length;
        for ( 
              i = 0; 
              i <= dataObjectsCount - 1; 
              i ++ )
        {
          if ( HasTimeFilter )
            break;
          multiChartData.SetCurrentIndex(i);
          HasTimeFilter = this.Chart.GetChartDataObject().GetTimeFilter(ref
                                                                          TimeFilterFrom, ref
                                                                                            TimeFilterTo);
        }
        // The current index is reset to 0, so the probing leaves the chart data pointing at its
        // first object.
        multiChartData.SetCurrentIndex(0);
      }
      // When reusing the graph's settings, a positive top count wins. Otherwise the threshold is
      // used unless it holds the -2147483647 sentinel, which also switches the dialog out of top-N
      // mode. If neither applies, the default top count of 5 stays in place.
      if ( UseCurrentGraphSettings )
      {
        ChartSeriesClicked = LraChartForm.Units.LraChartForm.InitIndexToChartSeries(this.Chart.GetChartDataObject().SmartCorrBase, -1);
        SelectedGranularity = this.Chart.GetChartDataObject().SmartCorrSelectedGranularity;
        if ( this.Chart.GetChartDataObject().SmartCorrTopMeasurements > 0 )
          TopMeasurements = this.Chart.GetChartDataObject().SmartCorrTopMeasurements;
        else
          if ( this.Chart.GetChartDataObject().SmartCorrGoodValue != -2147483647 )
          {
            GoodCorrVal = this.Chart.GetChartDataObject().SmartCorrGoodValue;
            UseTopMeasurements = false;
          }
      }
      else
      {
        // The saved settings come from CorrMons.txt in the dat directory. Section and key names
        // are identical, and any missing key falls back to the same defaults as above.
        szFindFile = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() +
                     "CorrMons.txt";
        if ( Borland.Vcl.Units.SysUtils.FileExists(szFindFile) )
        {
          MyIniFiles.TMyMemIniFile ini = new MyIniFiles.TMyMemIniFile(szFindFile, false);
          try
          {
            SelectedGranularity = ini.ReadInteger("CorrGranularity".Trim(),
            "CorrGranularity".Trim(), 5);
            TopMeasurements = ini.ReadInteger("CorrTopMeasurements".Trim(),
            "CorrTopMeasurements".Trim(), 5);
            GoodCorrVal = ini.ReadFloat("CorrGoodValue".Trim(), "CorrGoodValue".Trim(),
                          0.5);
          }
          finally
          {
            ini.Free();
          }
        }
        // For single-chart data the base-graph flag comes from StandradMonitor; multi-chart data
        // always starts with it off.
        if ( this.Chart.GetChartDataObject() is LraChartData.TLra_SingleChartData )
          IsGenericSeries = (this.Chart.GetChartDataObject() as
                               LraChartData.TLra_SingleChartData)
                               .StandradMonitor;
        else
          IsGenericSeries = false;
      }
      // A null list ends the method early, and the out parameters keep their incoming values.
      TList vusersList = GetRunningVusersSeriesList();
      if ( vusersList == null )
      {
        return false;
      }
      else
      {
        SmartCorrInputFrm.TSmartCorrInputForm smartCorrInputForm = new SmartCorrInputFrm.TSmartCorrInputForm(this);
        try
        {
          // Gantt series are left out of the title list, so when Gantt series exist, positions in
          // this list differ from MainChart.SeriesList indexes.
          TStringList measurementsList = new TStringList();
          try
          {
            int staticForEndValue2 = 0;
            int staticForEndValue3 = MainChart.SeriesList.Count - 1;
            for ( 
                  i = staticForEndValue2; 
                  i <= staticForEndValue3; 
                  i ++ )
            {
              if ( !(MainChart.SeriesList[i] is GanttCh.TGanttSeries) )
                measurementsList.Add(MainChart.SeriesList[i].Title);
            }
            // The first pass counts all series across the series infos to size the scale array.
            // The second pass flattens the scales in series-info order. For example, infos holding
            // 2 and 3 series give 5 entries, and the second info's scales land at positions 2 to
            // 4.
            int seriesInfoCount = 0;
            LraSeries.TLra_SeriesInfo[] seriesInfoArray = this.Chart.GetChartDataObject().SeriesInfoArray;
            int staticForEndValue4 = 0;
            int staticForEndValue5 = (seriesInfoArray == null ? 0 : seriesInfoArray.Length) - 1;
            for ( 
                  i = staticForEndValue4; 
                  i <= staticForEndValue5; 
                  i ++ )
            {
              LraSeries.TLra_SeriesInfo tempInfo = this.Chart.GetChartDataObject()[i];
              seriesInfoCount = seriesInfoCount + tempInfo.SeriesList.Count;
            }
            TScaleStruct[] allScales = new TScaleStruct[0];
            // A total of zero leaves an empty scale array.
            if ( seriesInfoCount > 0 )
              allScales = new TScaleStruct[seriesInfoCount];
            else
              if ( seriesInfoCount < 0 )
                allScales = new TScaleStruct[ 0];
              else
                allScales = new TScaleStruct[ 0];
            int scaleIndex = 0;
            seriesInfoArray = this.Chart.GetChartDataObject().SeriesInfoArray;
            int staticForEndValue6 = 0;
            int staticForEndValue7 = (seriesInfoArray == null ? 0 : seriesInfoArray.Length) - 1;
            for ( 
                  i = staticForEndValue6; 
                  i <= staticForEndValue7; 
                  i ++ )
            {
              LraSeries.TLra_SeriesInfo tempInfo = this.Chart.GetChartDataObject()[i];
              int staticForEndValue8 = 0;
              int staticForEndValue9 = tempInfo.SeriesList.Count - 1;
              for ( 
                    j = staticForEndValue8; 
                    j <= staticForEndValue9; 
                    j ++ )
              {
                allScales[scaleIndex + j] = tempInfo.SeriesList[j].SeriesScale;
              }
              scaleIndex = scaleIndex + tempInfo.SeriesList.Count;
            }
            int lastSelectedIndex = PreSelectedSeriesInd;
            smartCorrInputForm.Init(this, allScales, vusersList, measurementsList, lastSelectedIndex,
                                    CandidateMonsForSmartCorr_Titles, nCheckedTemplates, Start, SmallestTimeFilter, GreatestTimeFilter, TimeFilterFrom, TimeFilterTo,
                                    SelectedGranularity, TopMeasurements, GoodCorrVal, UseTopMeasurements,
                                    UseCurrentGraphSettings, IsGenericSeries, HasTimeFilter);
            allScales = null;
          }
          finally
          {
            measurementsList.Free();
          }
          // Right after Init and before ShowModal, each TLineSeries entry is freed and its slot
          // set to null, and then the list itself is freed.
          if ( vusersList != null )
          {
            int staticForEndValue10 = 0;
            int staticForEndValue11 = vusersList.Count - 1;
            for ( 
                  i = staticForEndValue10; 
                  i <= staticForEndValue11; 
                  i ++ )
            {
              if ( vusersList[i] is Series.TLineSeries )
                (vusersList[i] as Series.TLineSeries).Free();
              vusersList[i] = (object)null;
            }
            vusersList.Free();
          }
          // The open-dialog counter is raised around ShowModal, and the finally block lowers it
          // again even if ShowModal throws.
          Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal ++;
          try
          {
            // A modal result of 1 (mrOk) counts as acceptance, and the user must also have
            // selected a line in SelectLineCombo.
            OK = smartCorrInputForm.ShowModal() == 1;
          }
          finally
          {
            Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal --;
          }
          if ( OK )
            OK = smartCorrInputForm.SelectLineCombo.ItemIndex > -1;
          if ( OK )
          {
            selectedMeasurement = smartCorrInputForm.SelectedMeasurement;
            TimeFilterFrom = smartCorrInputForm.FromTime;
            TimeFilterTo = smartCorrInputForm.ToTime;
            // GraphsChecked[0] is the base-graph choice. Entries from 1 onward map to
            // CandidateMonsForSmartCorr_Templates[i - 1]. For example, [true, false, true] adds
            // only template 1.
            IsGenericSeries = smartCorrInputForm.GraphsChecked[0];
            int staticForEndValue12 = 1;
            int staticForEndValue13 = smartCorrInputForm.GraphsChecked.Length - 1;
            for ( 
                  i = staticForEndValue12; 
                  i <= staticForEndValue13; 
                  i ++ )
            {
              if ( smartCorrInputForm.GraphsChecked[i] )
                outAddTemplates.Add(CandidateMonsForSmartCorr_Templates[i - 1]);
            }
            // Each accepted dialog adds one numbered title built from the counter, and the counter
            // is then incremented so the next correlation gets the next number.
            outAddTitles.Add(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:AutoCorrelateGraphTitleStr") +
                          " [" + Borland.Vcl.Units.SysUtils.IntToStr(LraChartForm.Units.LraChartForm.CorrelationsCounter) + "]");
            LraChartForm.Units.LraChartForm.CorrelationsCounter ++;
            SelectedGranularity = smartCorrInputForm.SelectedGranularity;
            TopMeasurements = smartCorrInputForm.TopMeasurements;
            GoodCorrVal = smartCorrInputForm.GoodCorrVal;
          }
        }
        finally
        {
          // Every value needed from the dialog has been read above, so it is freed here whether or
          // not the user confirmed.
          smartCorrInputForm.Free();
        }
        // The main form is repainted once the dialog has closed, except in COM server mode.
        if ( !Lra_Functions.Units.Lra_Functions.COMServerMode )
          (MainUnitInf.Units.MainUnitInf.MainFormObj as LraBaseForm.TAForm).Repaint();
        if ( OK )
        {
          outSelectedMeasurement = selectedMeasurement;
          outUseBaseGraph = IsGenericSeries;
          outTimeFilterFrom = TimeFilterFrom;
          outTimeFilterTo = TimeFilterTo;
          outSelectedGranularity = SelectedGranularity;
          outGoodCorrValue = GoodCorrVal;
          outTopNumberOfMeasurements = TopMeasurements;
        }
        return OK;
      }
    }

    /// <summary>
    /// Sets Active on chart series and on their data series, using either top-N rank or a threshold
    /// on the correlation with SelectedMeasurementIndex. It returns false when the chart data has
    /// no CorrMat (after calling SmartCorrHideUI), when the threshold is outside 0 to 1, when an
    /// exception occurs, or when neither mode is selected. Apart from those two early exits,
    /// SmartCorrShowUI is called at the end.
    /// </summary>
    protected internal bool ShowOnlyTopOrGoodCorrLines(TLra_ChartForm ChartForm, StatisticClasses.TLra_CorrRate[][] CorrMat, string SelectedMeasurement, int SelectedMeasurementIndex, bool UseBaseGraph, int NumOfSeriesInfosInSmartCorrBaseGraph, int SmartCorrTopMeasurements, Double GoodCorrValue)
    {
      bool result = false;
      int i, j, s;
      double[] valueArray = new double[0];
      int[] valuePosArray = new int[0];
      int[] indexArray = new int[0];

      result = false;
      LraChartData.TLra_ChartData ChartData = ChartForm.GetDocument().GetChartDataObject();
      if ( ChartData.CorrMat == null )
      {
        ChartForm.SmartCorrHideUI();
        return result;
      }
      // Top-N mode flattens every series of every series info into one sequence of columns counted
      // by corrMatColIndex.
      if ( SmartCorrTopMeasurements > 0 )
      {
        try
        {
          int corrMatColIndex = 0;
          int staticForEndValue2 = 0;
          int staticForEndValue3 = (ChartData.SeriesInfoArray == null ? 0 : ChartData.SeriesInfoArray.Length) - 1;
          for ( 
                i = staticForEndValue2; 
                i <= staticForEndValue3; 
                i ++ )
          {
            System.Array.Resize(ref valueArray, (valueArray == null ? 0 : valueArray.Length) + ChartData[ (int)i].GetSeriesCount());
            int staticForEndValue4 = 0;
            int staticForEndValue5 = ChartData[ (int)i].GetSeriesCount() - 1;
            for ( 
                  j = staticForEndValue4; 
                  j <= staticForEndValue5; 
                  j ++ )
            {
              // Series in the base graph's infos are excluded when the base graph is not used, the
              // info is not a host monitor, and the column is not the selected measurement.
              // Excluded series get the -2147483647 sentinel in place of a score.
              if ( i < NumOfSeriesInfosInSmartCorrBaseGraph && !UseBaseGraph &&
                   !ChartData[ (int)i].EnableHostMonitor && corrMatColIndex != SelectedMeasurementIndex )
              {
                valueArray[corrMatColIndex] = -2147483647;
                corrMatColIndex ++;
              }
              else
              {
                // The score is the absolute correlation as a rounded percent; for example, r =
                // -0.876 gives -87.6, which rounds to -88 and becomes 88. The checked cast throws
                // if the value cannot fit a long, and the catch below then returns false.
                valueArray[corrMatColIndex] = System.Math.Abs(checked((long)System.Math.Round(CorrMat[(int)SelectedMeasurementIndex][corrMatColIndex]
                                                                                                   .r * 100)));
                corrMatColIndex = corrMatColIndex + 1;
              }
            }
          }
          // The position array starts as the identity (0, 1, 2, ...). MergeSortWithIndexes
          // reorders it in step with valueArray, so each slot still names its original column.
          System.Array.Resize(ref valuePosArray, corrMatColIndex);
          int staticForEndValue6 = 0;
          int staticForEndValue7 = corrMatColIndex - 1;
          for ( 
                j = staticForEndValue6; 
                j <= staticForEndValue7; 
                j ++ )
            valuePosArray[(long)j] = (int)j;
          Lra_Functions.Units.Lra_Functions.MergeSortWithIndexes(valueArray, 0, corrMatColIndex - 1, valuePosArray);
          System.Array.Resize(ref indexArray, corrMatColIndex);
          int staticForEndValue8 = corrMatColIndex - 1;
          // Ranks are assigned in reverse sorted order: with three columns, the column sorted into
          // position 2 gets rank 0 and the one at position 0 gets rank 2.
          j = staticForEndValue8;
          if ( j >= 0 )
          {
            do
            {
              indexArray[(long)valuePosArray[(long)j]] = (int)corrMatColIndex - 1 - j;
              j = j - 1;
            }
            while ( !(j == -1) );
          }
          int staticForEndValue9 = 0;
          int staticForEndValue10 = ChartForm.GetTChart.SeriesCount() - 1;
          for ( 
                j = staticForEndValue9; 
                j <= staticForEndValue10; 
                j ++ )
          {
            TeEngine.TChartSeries chartSeries = ChartForm.GetTChart.get_Series((int)j);
            LraSeries.TIndexToMsr msrAndSeries = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(chartSeries);
            if ( msrAndSeries != null )
            {
              i = msrAndSeries.SeriesInfoIndex;
              s = msrAndSeries.SeriesIndex;
              int corrMatCol = LraSeries.Units.LraSeries.GetIndexInListFromChartSeries(chartSeries);
              // Series whose column falls outside the rank array are left unchanged.
              if ( corrMatCol >= 0 && corrMatCol < (indexArray == null ? 0 : indexArray.Length) )
              {
                // Ranks start at 0, so with SmartCorrTopMeasurements of 5 the series ranked 0
                // through 5 stay visible.
                bool localVisible = indexArray[(long)corrMatCol] <= SmartCorrTopMeasurements;
                // The same exclusion is applied again, so an excluded series stays hidden even if
                // its rank would qualify.
                if ( i < NumOfSeriesInfosInSmartCorrBaseGraph 
                     && !UseBaseGraph && !ChartData[ (int)i].EnableHostMonitor && corrMatCol != SelectedMeasurementIndex )
                  localVisible = false;
                // The data series and the chart series are given the same flag so the two stay in
                // step.
                ChartData[ (int)i].GetSeries((int)s).Active
                = localVisible;
                chartSeries.Active = localVisible;
              }
            }
          }
          // The views are refreshed and the legend is re-sorted by the custom correlation column.
          MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateViews(ChartForm);
          MainUnitInf.Units.MainUnitInf.MainFormObj.SortLegendByColumnType((LRTypes.TColumnTypes)
                                         LRTypes.eColumnTypes.ctCustomCorrelation,
                                       -1, true);
          result = true;
        }
        catch ( System.Exception )
        {
          result = false;
        }
      }
      else
        if ( GoodCorrValue != -2147483647 )
        {
          // A threshold outside 0 to 1 returns false at once, without calling SmartCorrShowUI.
          if ( GoodCorrValue < 0 || GoodCorrValue > 1 )
            return result;
          ChartData = ChartForm.GetDocument().GetChartDataObject();
          try
          {
            int staticForEndValue11 = 0;
            int staticForEndValue12 = ChartForm.GetTChart.SeriesCount() - 1;
            for ( 
                  j = staticForEndValue11; 
                  j <= staticForEndValue12; 
                  j ++ )
            {
              TeEngine.TChartSeries chartSeries = ChartForm.GetTChart.get_Series((int)j);
              LraSeries.TIndexToMsr msrAndSeries = LraSeries.Units.LraSeries.GetPIndexToMsrFromChartSeries(chartSeries);
              if ( msrAndSeries != null )
              {
                i = msrAndSeries.SeriesInfoIndex;
                s = msrAndSeries.SeriesIndex;
                int corrMatColIndex = LraSeries.Units.LraSeries.GetIndexInListFromChartSeries(chartSeries);
                // The threshold is compared in percent; for example, 0.5 becomes 50, so r = -0.62
                // (score 62) stays visible and r = 0.3 (score 30) is hidden.
                bool localVisible = System.Math.Abs(checked((long)System.Math.Round(CorrMat[(int)SelectedMeasurementIndex][(int)corrMatColIndex]
                                                                                        .r * 100))) >=
                                      GoodCorrValue * 100;
                // Unlike top-N mode, this exclusion does not test EnableHostMonitor.
                if ( i < NumOfSeriesInfosInSmartCorrBaseGraph &&
                     corrMatColIndex != SelectedMeasurementIndex && !UseBaseGraph )
                  localVisible = false;
                ChartData[ (int)i].GetSeries((int)s).Active
                = localVisible;
                chartSeries.Active = localVisible;
              }
            }
            MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateViews(ChartForm);
            MainUnitInf.Units.MainUnitInf.MainFormObj.SortLegendByColumnType((LRTypes.TColumnTypes)
                                           LRTypes.eColumnTypes.ctCustomCorrelation,
                                         -1, true);
            result = true;
          }
          catch ( System.Exception )
          {
            result = false;
          }
        }
      ChartForm.SmartCorrShowUI();
      return result;
    }

    /// <summary>
    /// Makes the series at Index the correlation base and rebuilds the correlation view.
    /// Out-of-range indexes are ignored. When Index already is the base, nothing happens unless
    /// bExitIfMeasurementWasNotChanged is false, which forces a rebuild. The rebuild only runs for
    /// single or overlay data that has data and a time-based X axis.
    /// </summary>
    protected internal void ChangeCorrMeasurement(int Index, [DefaultParameterValueAttribute(true)] bool bExitIfMeasurementWasNotChanged)
    {
      if ( ( Index >= 0 ) && ( Index < (int)m_PIndexToMsrAndSeries.Count ) )
      {
        // ChartSeriesIndex indexes MainChart.SeriesList and is used for the title and for the
        // legend selection below.
        int SeriesIndex = GetPIndexToMsrAndSeries(Index).ChartSeriesIndex;
        if ( !(Index == this.Chart.GetChartDataObject().SmartCorrBase
               && bExitIfMeasurementWasNotChanged) )
        {
          LraChartData.TLra_ChartData ChartData = this.Chart.GetChartDataObject();
          // When ChartData is null, the ?. test gives null, which is not equal to false, so the
          // block is skipped.
          if ( ChartData?.NoData == false && ChartData.TimeBasedXAxis()
               && ( ( ChartData is LraChartData.TLra_SingleChartData )
                    || ( ChartData is LraChartData.TLra_OverlayData ) ) )
          {
            if ( !Lra_Functions.Units.Lra_Functions.COMServerMode )
              MainUnitInf.Units.MainUnitInf.MainFormObj.UpdateByMode(10); // 10: legend selection and line widths reset
            // The base and its title are set before the matrix is copied into the series infos.
            // The legend columns are added before Standardize, the line filtering and the sort by
            // the correlation column.
            ChartData.SmartCorrBase = Index;
            ChartData.SmartCorrBaseTitle = GetSeriesTitleByIndex(SeriesIndex);
            ChartData.CopyCorrMatToSeriesInfos();
            Chart.AddSmartCorrColumnsToLegendColumns();
            Standardize();
            GetDocument().GetChartDataObject().SmartCorrUseBaseGraph = true;
            // The base-graph flag is set just before the filtering overload is called with a null
            // form.
            ShowOnlyTopOrGoodCorrLines((TLra_ChartForm)null);
            MainUnitInf.Units.MainUnitInf.MainFormObj.SortLegendByColumnType((LRTypes.TColumnTypes)eColumnTypes.ctCustomCorrelation, -1, true);
            MainUnitInf.Units.MainUnitInf.MainFormObj.SelectMeasurementInLegend(MainChart.SeriesList[SeriesIndex].Title, true);
            // The main form is marked as changed once the new base is in place.
            MainUnitInf.Units.MainUnitInf.SetMainFormChartChanged(true);
          }
        }
      }
    }
    #endregion
    #endregion
  }
}
