/*
 * Computes a correlation matrix for every series on a chart. Each series' XY points are copied
 * into a values list, and the calculation is passed to m_ApplicationRequestHandler; rows and
 * columns for XY-line series are then reset to 0. Clustering and range suggestions go straight to
 * the same handler.
 */
namespace SmartAnalysisDocument {
  using System;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using LRTypes;
  using StatisticClasses;
  using ValuesData;
  
  using SmartConstants;
  using SmartDocument;
  using LraChartData;
  using LraSeries;

  public partial class TSmartAnalysisDoc : SmartDocument.TSmartDoc {
    /// <summary>
    /// Square matrix indexed by series number, counted across all SeriesInfo groups in order;
    /// GoCorrelate sets it to null first and then refills it.
    /// </summary>
    public TLra_CorrRate[][] OutCorrMat;

    public TSmartAnalysisDoc()
      : base() {
    }

    /// <summary>
    /// If outInSufficientDataLines is given, it is cleared and receives the title of each series
    /// that is not an XY line and has fewer than 15 points. Those series are still correlated.
    /// </summary>
    public void GoCorrelate(object inChartData, bool Detrended, ref Borland.Vcl.TStringList outInSufficientDataLines) {
      TLra_Series series;
      TLra_ValuesData valuesData;
      int seriesNumber;
      TLra_ValuesDataList ValuesList;
      int noExstraData;
      TSmartRequestHandler requestHandler;
      TMeasurementsExstraData measurementsExstraData;
      // Records the series numbers of XY-line series, whose correlations are reset after the
      // calculation.
      NumbersListRec emptySeries = default;
      emptySeries.__Initialize__();
      ValuesList = new TLra_ValuesDataList();
      measurementsExstraData = null;
      noExstraData = -1;
      OutCorrMat = null;
      requestHandler = TSmartRequestHandler.RH_Statistics;
      if (outInSufficientDataLines != null) {
        (outInSufficientDataLines).Clear();
      }
      LraChartData.TLra_ChartData chartData = inChartData as LraChartData.TLra_ChartData;
      emptySeries.Count = 0;
      // The numbering continues across groups: with 2 series in group 0 and 3 in group 1, group
      // 1's second series is number 3.
      seriesNumber = 0;
      TLra_SeriesInfo[] seriesInfoArray = chartData.SeriesInfoArray;
      int infoCount = seriesInfoArray == null ? 0 : seriesInfoArray.Length;
      for (int infoIndex = 0; infoIndex < infoCount; infoIndex++) {
        int seriesCount = chartData[infoIndex].GetSeriesCount();
        for (int seriesIndex = 0; seriesIndex < seriesCount; seriesIndex++) {
          series = chartData[infoIndex].GetSeries(seriesIndex);
          if ((series).DisplayType == TDisplayType.dot_dsXYLine) {
            emptySeries.Values[emptySeries.Count] = seriesNumber;
            emptySeries.Count = emptySeries.Count + 1;
          } else if ((outInSufficientDataLines != null) && (((TLra_Values)series).Count < 15)) {
            (outInSufficientDataLines).Add(((TLra_Values)series).Title);
          }
          valuesData = new TLra_ValuesData();
          int pointCount = ((TLra_Values)series).Count;
          for (int pointIndex = 0; pointIndex < pointCount; pointIndex++) {
            valuesData.AddXY((series).XValues[pointIndex], (series).YValues[pointIndex]);
          }
          ((TLra_Values)valuesData).Title = ((TLra_Values)series).Title;
          ValuesList.Add(valuesData);
          seriesNumber = seriesNumber + 1;
        }
      }
      // Passes no extra measurement data and base index -1.
      CalcCorrMat(ValuesList, measurementsExstraData, ref OutCorrMat, noExstraData, Detrended, requestHandler);
      // For XY-line series number 2 among 4, r is set to 0 in OutCorrMat[k][2] and
      // OutCorrMat[2][k] for k = 0..3, including the diagonal.
      for (int emptyIndex = 0; emptyIndex < emptySeries.Count; emptyIndex++) {
        for (int otherIndex = 0; otherIndex < seriesNumber; otherIndex++) {
          OutCorrMat[otherIndex][emptySeries.Values[emptyIndex]].r = 0;
          OutCorrMat[emptySeries.Values[emptyIndex]][otherIndex].r = 0;
        }
      }
      ((Borland.Vcl.TList)ValuesList).Free();
      if (measurementsExstraData != null) {
        measurementsExstraData.Free();
      }
    }

    public void CalcCorrMat(TLra_ValuesDataList InObsTable, TMeasurementsExstraData MeasurementsExstraData, ref TLra_CorrRate[][] OutCorrMat, [DefaultParameterValue(-1)] int BaseMeasurementIndex, [DefaultParameterValue(false)] bool Detrended, [DefaultParameterValue(TSmartRequestHandler.RH_Statistics)] TSmartRequestHandler SendRequestTo) {
      m_ApplicationRequestHandler.CalcCorrMat(InObsTable, MeasurementsExstraData, ref OutCorrMat, BaseMeasurementIndex, Detrended, SendRequestTo);
    }

    public void CalcCluster(TLra_CorrRate[][] InCorrMat, TMeasurementsExstraData MeasurementsExstraData, int InNumClusters, ref TLra_ClusterTable OutClusters) {
      m_ApplicationRequestHandler.CalcCluster(InCorrMat, MeasurementsExstraData, InNumClusters, ref OutClusters);
    }

    public bool SuggestRange(TLra_ValuesData Values, TLra_ValuesData VUsers, TLra_AllSuggests Suggests) {
      bool result = m_ApplicationRequestHandler.SuggestRange(Values, VUsers, Suggests);
      return result;
    }

    /// <summary>
    /// Disposed_ makes repeated calls do nothing; the matrix reference is released before the base
    /// cleanup.
    /// </summary>
    public override void Destroy() {
      if (!(Disposed_)) {
        OutCorrMat = null;
        base.Destroy();
        Disposed_ = true;
      }
    }
  }
}
