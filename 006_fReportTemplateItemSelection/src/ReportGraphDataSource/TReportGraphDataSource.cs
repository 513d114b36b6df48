/*
 * Supplies the report engine with chart images, fake-graph descriptions, RTS info and session
 * graphs. DrawGraph and GetFakeGraph share one path. Each loads the chart template file "<dat
 * directory><GraphName>.def" and builds a temporary chart view over the main form's first result.
 * It then replaces each data object's filter with the report Filter, applies Granularity and
 * refreshes. Finally it either exports the main chart as a base64 metafile or converts the view
 * into an RIFakeGraph. The view and template are freed in every case, so Filter, Granularity,
 * GraphName and GroupByResult must be set before those calls.
 */
using System;
using System.Collections.Generic;
#nullable disable
#pragma warning disable RS0016 // Add public types and members to the declared API

using Borland.Vcl;
using Analysis.ApiLib;
using Analysis.ApiLib.Dimensions;
using Analysis.Reporting;
using Analysis.Reporting.DataObjects;
using Analysis.Reporting.ReportItems;
using Chart;
using dimension;
using filterdata;
using graphmetadatainfo;
using LraChart;
using LraChartData;
using LraResult;
using LRTypes;
using LRView;
using RTSInfo;
using SessionStateRepGen;
using UIGraphToFakeGraph;
using static Borland.Vcl.Units.SysUtils;
using static Lra_Functions.Units.Lra_Functions;
using static MainUnitInf.Units.MainUnitInf;

namespace ReportGraphDataSource {

public class TReportGraphDataSource : IReportGraphDataSource {

  /// <summary>
  /// Base name of the chart template file, without directory or ".def". An empty name makes
  /// DrawGraph and GetFakeGraph return null.
  /// </summary>
  internal String FGraphName;
  internal ReportTemplateFilter FFilter;
  /// <summary>
  /// Passed as a float to ChangeGranularity, so 60 becomes 60.0.
  /// </summary>
  internal int FGranularity;
  /// <summary>
  /// Handed as it is to the session state generator, and may be null when the report is built
  /// without session graphs.
  /// </summary>
  internal List<TLra_TabView> FSessionGraphs;
  /// <summary>
  /// Read only by GetFakeGraph.
  /// </summary>
  internal bool FGroupByResult;
  /// <summary>
  /// Returns at once when Filter or the chart data is null. Otherwise it walks every data object
  /// and, for each dimension that has a filter item with values under its internal name, sets the
  /// comparison mode. It then adds that dimension to the object's filter and fills in the item's
  /// values.
  /// </summary>
  internal void ApplyReportFilterToGraph (TLra_ChartData aChartData) {
    TLra_Dimension VDimension = default;
    int B = default, D = default;
    TLra_GraphMetaDataInfo GraphMetaDataInfo = default;
    int OldIndex = default;
    TLra_DiscreteDimension VDimensionDiscrete = default;
    ReportTemplateFilterItem ReportTemplateFilterItemObj = default;
    if ((Filter == null) || (aChartData == null)) {
      return;
    }
    // The loop moves the chart data's current index with SetCurrentIndex, so the caller's index is
    // saved here and restored in finally, even if filling values throws.
    OldIndex = aChartData.GetCurrentIndex();
    try {
      int ObjectCount = aChartData.GetNumOfDataObjects();
      for (B = 0; B < ObjectCount; B++) {
        aChartData.SetCurrentIndex(B);
        GraphMetaDataInfo = aChartData.GetDimensionInfo();
        TLra_FilterData FilterData = aChartData.GetFilterObject();
        // Any filter that came with the template is cleared, so an object whose dimensions match
        // no filter item ends with an empty filter.
        FilterData.ClearAll();
        int DimensionCount = GraphMetaDataInfo.DimensionsCount;
        for (D = 0; D < DimensionCount; D++) {
          VDimension = GraphMetaDataInfo.GetDimensionObj(D);
          // A dimension is skipped when the filter has no entry for it or the entry holds no
          // values.
          if (!Filter.TryGetValue(VDimension.InternalDimName, ref ReportTemplateFilterItemObj) || ReportTemplateFilterItemObj.FilterValues.NoValues()) {
            continue;
          }
          if (VDimension is TLra_DiscreteDimension) {
            VDimensionDiscrete = (TLra_DiscreteDimension) VDimension;
            // Like and NotLike both keep EqualFlag at Equal and express the negation through
            // LikeMode. An operator not listed here leaves both flags as they were.
            switch (ReportTemplateFilterItemObj.ConditionalOperator) {
              case FilterItem.FilterItemConditionalOperator.Equal:
                VDimensionDiscrete.EqualFlag = TEqualType.Equal;
                VDimensionDiscrete.LikeMode = TLikeComparison.None;
                break;
              case FilterItem.FilterItemConditionalOperator.NotEqual:
                VDimensionDiscrete.EqualFlag = TEqualType.NotEqual;
                VDimensionDiscrete.LikeMode = TLikeComparison.None;
                break;
              case FilterItem.FilterItemConditionalOperator.Like:
                VDimensionDiscrete.EqualFlag = TEqualType.Equal;
                VDimensionDiscrete.LikeMode = TLikeComparison.Like;
                break;
              case FilterItem.FilterItemConditionalOperator.NotLike:
                VDimensionDiscrete.EqualFlag = TEqualType.Equal;
                VDimensionDiscrete.LikeMode = TLikeComparison.NotLike;
                break;
            }
          }
          else {
            // Non-discrete dimensions only have equal or not equal, so any operator other than
            // Equal, Like included, becomes NotEqual.
            if (ReportTemplateFilterItemObj.ConditionalOperator == FilterItem.FilterItemConditionalOperator.Equal) {
              VDimension.EqualFlag = TEqualType.Equal;
            }
            else {
              VDimension.EqualFlag = TEqualType.NotEqual;
            }
          }
          // The dimension returned by AddDimension, not the one from the metadata, is cleared and
          // then filled.
          VDimension = FilterData.AddDimension(VDimension, false, false);
          VDimension.ClearAll();
          PutValuesToDimension(VDimension, ReportTemplateFilterItemObj.FilterValues);
        }
      }
    }
    finally {
      aChartData.SetCurrentIndex(OldIndex);
    }
  }

  /// <summary>
  /// Chooses how to store values by the dimension's runtime type, testing discrete, ids, related
  /// continuous and continuous in that order. Discrete and ids dimensions take DiscreteValues, and
  /// the continuous kinds take ContinuousValues.
  /// </summary>
  internal void PutValuesToDimension (TLra_Dimension aDimension, DimensionValues aValues) {
    int I = default;
    ContinuousValue ContinuousValueObject = default;
    int J = default;
    TRangePair Range = default;
    // One object is reused for every related range, and its fields are overwritten before each
    // AddDimensionValue call.
    TRelatedContinuousDimensionValue RelatedRange = new TRelatedContinuousDimensionValue();

    if (aDimension is TLra_DiscreteDimension) {
      TLra_DiscreteDimension VDimension = (TLra_DiscreteDimension) aDimension;
      int ValueCount = aValues.DiscreteValues.Count;
      for (I = 0; I < ValueCount; I++) {
        VDimension.AddDimensionValueNoCheck(aValues.DiscreteValues[I]);
      }
    }
    else {
      if (aDimension is TLra_IdsDimension) {
        TLra_IdsDimension VDimension = (TLra_IdsDimension) aDimension;
        int ValueCount = aValues.DiscreteValues.Count;
        for (I = 0; I < ValueCount; I++) {
          // Ids arrive as strings. Text that is not an integer, such as "abc", is added as id 0.
          J = StrToIntDef(aValues.DiscreteValues[I], 0);
          VDimension.AddIdNoCheck(J);
        }
      }
      else {
        if (aDimension is TLra_RelatedContinuousDimension) {
          TLra_RelatedContinuousDimension VDimension = (TLra_RelatedContinuousDimension) aDimension;
          int ValueCount = aValues.ContinuousValues.Count;
          for (I = 0; I < ValueCount; I++) {
            ContinuousValueObject = aValues.ContinuousValues[I];
            RelatedRange.Value.min = ContinuousValueObject.Value.Min;
            RelatedRange.Value.max = ContinuousValueObject.Value.Max;
            RelatedRange.BaseDimensionValue = ContinuousValueObject.BaseDimensionName;
            VDimension.AddDimensionValue(RelatedRange);
          }
        }
        else {
          if (aDimension is TLra_ContinuousDimension) {
            TLra_ContinuousDimension VDimension = (TLra_ContinuousDimension) aDimension;
            int ValueCount = aValues.ContinuousValues.Count;
            for (I = 0; I < ValueCount; I++) {
              ContinuousValueObject = aValues.ContinuousValues[I];
              Range.min = ContinuousValueObject.Value.Min;
              Range.max = ContinuousValueObject.Value.Max;
              VDimension.AddDimensionValue(Range);
            }
          }
          else {
            // Any other dimension type throws, and its class name is put into the message through
            // the %s placeholder.
            throw new Exception(Format("The dimension of type %s is not supported.", new object[] { aDimension.GetType().Name }));
          }
        }
      }
    }
  }

  public string GraphName {
    get {
      String Result = FGraphName;
      return Result;
    }
    set {
      FGraphName = value;
    }
  }

  public ReportTemplateFilter Filter {
    get {
      ReportTemplateFilter Result = FFilter;
      return Result;
    }
    set {
      FFilter = value;
    }
  }

  public int Granularity {
    get {
      int Result = FGranularity;
      return Result;
    }
    set {
      FGranularity = value;
    }
  }

  public bool GroupByResult {
    get {
      bool Result = FGroupByResult;
      return Result;
    }
    set {
      FGroupByResult = value;
    }
  }

  /// <summary>
  /// Returns null when there is no main form, the graph name is empty, the template file is
  /// missing, the view has no main chart or no metafile is produced. The view is built for one
  /// result, the first in the main form's result manager.
  /// </summary>
  public ReportImage? DrawGraph (int aWidth, int aHeight) {
    ReportImage? Result = default;
    TLra_TabChartView TempChartTab = default;
    TLra_ChartTemplate TempChartTemplate = default;
    TMetafile MetafileObj = default;
    TMemoryStream Stream = default;
    TRect R = default;
    TLra_Result[] Results = default;
    String TemplateFile = default;

    Result = default;
    if ((MainFormObj != null) && (FGraphName != "")) {
      TemplateFile = GetDatDirectoryPath() + FGraphName + ".def";
      if (System.IO.File.Exists(TemplateFile)) {
        Results = default;
        TempChartTab = null;
        TempChartTemplate = null;
        try {
          Results = new TLra_Result[1];
          TempChartTemplate = new TLra_ChartTemplate(TemplateFile);
          Results[0] = MainFormObj.ResultManager.FirstResultObj();
          TempChartTab = MainFormObj.ChartViewFactory.CreateChartView(TempChartTemplate, Results);
          ApplyReportFilterToGraph(TempChartTab.GetDocument().GetChartDataObject());
          TempChartTab.GetDocument().GetChartDataObject().ChangeGranularity((float) FGranularity);
          TempChartTab.GetDocument().GetChartDataObject().DataChanged = true;
          // Both the document and the view are refreshed after the filter and granularity change,
          // before the main chart is read.
          TempChartTab.GetDocument().Refresh();
          TempChartTab.Refresh();
          if (TempChartTab.HasMainChart()) {
            TChart? MainChart = TempChartTab.GetMainChart();
            if (MainChart != null) {
              // A size is used when both sides are positive. Otherwise, as for 800 by 0, the
              // chart's own rectangle is used.
              if ((aHeight > 0) && (aWidth > 0)) {
                R.Left = 0;
                R.Top = 0;
                R.Right = aWidth;
                R.Bottom = aHeight;
                MetafileObj = MainChart.TeeCreateMetafile(true,R);
              }
              else {
                MetafileObj = MainChart.TeeCreateMetafile(true,MainChart.GetRectangle());
              }
              if (MetafileObj != null) {
                Stream = new TMemoryStream();
                try {
                  MetafileObj.SaveToStream(Stream);
                  // The image size is taken from the metafile, not from aWidth and aHeight.
                  Result = new ReportImage();
                  // The written part of the stream's Memory buffer is encoded as base64 metafile bytes.
                  Result.ImageData = Convert.ToBase64String(Stream.Memory, 0, (int) Stream.Size);
                  Result.ImageWidth = MetafileObj.Width;
                  Result.ImageHeight = MetafileObj.Height;
                } finally {
                  Stream.Free();
                }
              }
            }
          }
        } finally {
          // The temporary view and template are freed even when building or exporting throws.
          Results = default;
          TempChartTab.Free();
          TempChartTemplate.Free();
        }
      }
    }
    return Result;
  }

  /// <summary>
  /// Follows the same setup as DrawGraph, optionally adding result grouping. It then copies the
  /// refreshed view into a new RIFakeGraph bound to aReportTemplate. Returns null when there is no
  /// main form, the graph name is empty or the file is missing.
  /// </summary>
  public RIFakeGraph? GetFakeGraph (ReportTemplate aReportTemplate) {
    RIFakeGraph? Result = default;
    TLra_TabChartView TempChartTab = default;
    TLra_ChartTemplate TempChartTemplate = default;
    TLra_Result[] LocalResults = default;
    String TemplateFile = default;

    Result = default;
    if ((MainFormObj != null) && (FGraphName != "")) {
      TemplateFile = GetDatDirectoryPath() + FGraphName + ".def";
      if (System.IO.File.Exists(TemplateFile)) {
        LocalResults = default;
        TempChartTab = null;
        TempChartTemplate = null;
        try {
          LocalResults = new TLra_Result[1];
          LocalResults[0] = MainFormObj.ResultManager.FirstResultObj();
          TempChartTemplate = new TLra_ChartTemplate(TemplateFile);
          TempChartTab = MainFormObj.ChartViewFactory.CreateChartView(TempChartTemplate, LocalResults);
          ApplyReportFilterToGraph(TempChartTab.GetDocument().GetChartDataObject());
          TempChartTab.GetDocument().GetChartDataObject().ChangeGranularity((float) FGranularity);
          TempChartTab.GetDocument().GetChartDataObject().DataChanged = true;
          // Grouping by result is added after the filter and granularity are set, and only when
          // GroupByResult is true.
          if (GroupByResult) {
            TempChartTab.GetDocument().GetChartDataObject().AddResultGroupBy();
          }
          TempChartTab.Refresh();
          Result = new RIFakeGraph(aReportTemplate);
          TUIGraphToFakeGraph.ToFakeGraph(TempChartTab, Result);
        } finally {
          LocalResults = default;
          TempChartTab.Free();
          TempChartTemplate.Free();
        }
      }
    }
    return Result;
  }

  /// <summary>
  /// Builds RTS info from the main form's result manager, or returns null when there is no main
  /// form.
  /// </summary>
  public RtsInfoList? GetRtsInfo () {
    RtsInfoList? Result = default;
    if (MainFormObj != null) {
      Result = TRtsInfo.GetRTSInfo(MainFormObj.ResultManager);
    }
    else {
      Result = null;
    }
    return Result;
  }

  /// <summary>
  /// Fills aGraphs from the session graph list given to the constructor.
  /// </summary>
  public void GetSessionGraphs (FakeGraphList aGraphs) {
    TSessionStateReportGenerator.Generate(FSessionGraphs, aGraphs);
  }

  /// <summary>
  /// Only the session graph list is set here. Graph name, filter, granularity and grouping come
  /// through the properties.
  /// </summary>
  public TReportGraphDataSource (List<TLra_TabView> aSessionGraphs) {
    FSessionGraphs = aSessionGraphs;
  }
}
}
