/*
 * Copies a tab view's displayed graph into a fake graph report item: title, description and parsed
 * detail text, then the legend as rows of text fields, then the main chart rendered as a metafile
 * and stored as base64 image data with its size. Nothing is done when either argument is null, and
 * the legend and picture steps run only when the view reports having that part.
 */
using System;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl;
using Analysis.Reporting.ReportItems;
using LraResult;
using LRView;
using RTSWrapperLib;
using LogUtils;
using ScenarioDoc;
using RG_XMLTree;
using AxInterop.RTSXDLGLib;
using Lra_Functions;
using Analysis.Reporting;
using Analysis.Reporting.DataObjects;
using LraSeries;
using LraChart;
using Borland.Vcl.Units;
using Chart;
using TeeProcs;
using TeEngine;
using cxDBData;
using cxFilterControlUtils;
using cxPivotGridStorageHelpers;
using Analysis.Reporting.FilterItems;

namespace UIGraphToFakeGraph {
public class TUIGraphToFakeGraph {
  public static void ToFakeGraph (TLra_TabView aUIGraph, RIFakeGraph aFakeGraph) {
    // Initialize Title and Description
    if (((aUIGraph != null) && (aFakeGraph != null))) {
      string aTitle;
      aTitle = aUIGraph.GetTabTitle();
      aFakeGraph.DataObject.Title = aTitle;
      aFakeGraph.DataObject.Description = aUIGraph.GetTabDescription();
      // general Information
      TStringList lStr;
      lStr = new TStringList();
      try {
        // The view fills the string list with its details, whose text is trimmed before being
        // parsed into the general information.
        aUIGraph.GetTabDetails(ref lStr);
        aFakeGraph.DataObject.GeneralInfo.ParseDetails(SysUtils.Trim(lStr.Text));
      } 
      finally {
        lStr.Free();
      }
      // Legend
      // 'Scenario state'
      if (aUIGraph.HasChartDocument() && aUIGraph.HasLegend()) {
        TLra_Chart lChart;
        lChart = aUIGraph.GetChartDocument();
        // This is a fix that ensure the LeendInfo build exists, some problem
        // When session state doc is parsed
        if (lChart.GetChartDataObject()[0].LegendNumOfColumns == 0) {
          lChart.CopyColumnsToSeriesInfos();
          TLra_SeriesInfo[] lSeriesInfos;
          lSeriesInfos = lChart.GetChartDataObject().SeriesInfoArray;
          for (int stop = (lSeriesInfos != null ? lSeriesInfos.Length : 0)-1, iSeries = 0; iSeries <= stop; iSeries++) {
            lChart.GetChartDataObject()[iSeries].CreateLegendMatrix();
          }
        }
        string[][] lLegendArr;
        lLegendArr = lChart.GetChartDataObject().GetLegendArr(true, -1);
        int lRows;
        lRows = (lLegendArr != null ? lLegendArr.Length : 0);
        if (lRows > 0) {
          int lColCount;
          // The column count comes from the first row and is used for every row, each row becoming
          // one legend item with one field per column.
          lColCount = (lLegendArr[0] != null ? lLegendArr[0].Length : 0);
          aFakeGraph.DataObject.LegendRowsCount = lColCount;
          for (int stop1 = lRows-1, iRow = 0; iRow <= stop1; iRow++) {
            DOFakeGraphLegendRow lDOItem;
            lDOItem = new DOFakeGraphLegendRow();
            for (int stop2 = lColCount-1, iCol = 0; iCol <= stop2; iCol++) {
              lDOItem.SetField(iCol, lLegendArr[iRow][iCol]);
            }
            aFakeGraph.DataObject.Legend.AddItem(lDOItem);
          }
        }
      }
      // Main chart (image)
      if (aUIGraph.HasMainChart()) {
        TChart lChart;
        lChart = aUIGraph.GetMainChart();
        // The chart is rendered only when it is an axis panel holding at least one series.
        if ((((lChart as TCustomAxisPanel) != null) && (lChart as TCustomAxisPanel).SeriesCount() > 0)) {
          TMetafile lMetaFile;
          lMetaFile = lChart.TeeCreateMetafile(true, lChart.GetRectangle());
          if (lMetaFile != null) {
            TMemoryStream lMemStream;
            lMemStream = new TMemoryStream();
            try {
              lMetaFile.SaveToStream(lMemStream);
              // The metafile is saved into a memory stream whose buffer is base64-encoded, and the
              // picture's width and height are taken from the metafile.
              aFakeGraph.DataObject.Picture.ImageData = Convert.ToBase64String(lMemStream.Memory);
              aFakeGraph.DataObject.Picture.ImageWidth = lMetaFile.Width;
              aFakeGraph.DataObject.Picture.ImageHeight = lMetaFile.Height;
            } 
            finally {
              lMemStream.Free();
            }
          }
        }
      }
    }
  }
}
}
