using System;
using System.Collections.Generic;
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
using cxDBData;
using cxFilterControlUtils;
using cxPivotGridStorageHelpers;
using Analysis.Reporting.FilterItems;
using UIGraphToFakeGraph;

namespace SessionStateRepGen {
// Session State Summary Report Generation

public class TSessionStateReportGenerator : IDisposable {
  /// <summary>
  /// Holds references to the tab views only; Dispose clears the list and never frees the views.
  /// </summary>
  internal List<TLra_TabView> FFormList;
  protected internal bool Disposed_;
  /// <summary>
  /// Creates an empty fake graph owned by the template and fills it from the tab view.
  /// </summary>
  internal Analysis.Reporting.ReportItems.RIFakeGraph CreateFakeGraph (TLra_TabView aTabView, Analysis.Reporting.ReportTemplate aReportTemplate) {
    Analysis.Reporting.ReportItems.RIFakeGraph Result;
    Result = new Analysis.Reporting.ReportItems.RIFakeGraph(aReportTemplate);
    TUIGraphToFakeGraph.ToFakeGraph(aTabView, Result);
    return Result;
  }

  /// <summary>
  /// Constructor
  /// </summary>
  public TSessionStateReportGenerator () {
    FFormList = new List<TLra_TabView>();
  }

  /// <summary>
  /// Guarded by Disposed_ so a second call does nothing.
  /// </summary>
  public virtual void Dispose () {
    if (!Disposed_) {
      FFormList.Clear();
      TObjectHelper.Free(FFormList);
      Disposed_ = true;
    }
  }

  /// <summary>
  /// Add a TabView graphical presentation to the session graph info list.
  /// </summary>
  /// <param name="aTabView">TLra_TabView. Tab view form</param>
  public void Add (TLra_TabView aTabView) {
    if (aTabView != null) {
      FFormList.Add(aTabView);
    }
  }

  /// <summary>
  /// Add a TabView list graphical presentation to the session graph info list.
  /// </summary>
  /// <param name="aSessionGraphs">List of TLra_TabView tab views.</param>
  public void Add (List<TLra_TabView> aSessionGraphs) {
    if (aSessionGraphs != null) {
      foreach (TLra_TabView Item in aSessionGraphs) {
        Add(Item);
      }
    }
  }

  /// <summary>
  /// Add all the session graph info graphic items to the report items of the template.
  /// </summary>
  /// <param name="aBaseTemplate">Report template</param>
  /// <returns>Report for the session graph info</returns>
  public Analysis.Reporting.ReportTemplate Generate (Analysis.Reporting.ReportTemplate aBaseTemplate) {
    Analysis.Reporting.ReportTemplate Result;
    if (aBaseTemplate != null) {
      Result = aBaseTemplate;
    }
    else {
      Result = null;
    }
    if (FFormList.Count > 0) {
      TLog.Log(TLog.fTest, "Starting Report based on Session state...");
      TLra_TabView lItem;
      if (Result == null) {
        Result = new Analysis.Reporting.ReportTemplate();
      }
      for (int stop = FFormList.Count-1, i = 0; i <= stop; i++) {
        // One failing tab is logged and skipped so the rest of the report is still built.
        try {
          lItem = FFormList[i];
          // Add already rejects null, so this only matters if FFormList is changed directly.
          if (lItem == null) {
            continue;
          }
          String lTitle;
          lTitle = lItem.GetTabTitle();
          TLog.Log(TLog.fTest, "Item #" + SysUtils.IntToStr(i) + " " + lTitle);
          Analysis.Reporting.ReportItems.RIFakeGraph lFakeGraph;
          lFakeGraph = CreateFakeGraph(lItem, Result);
          Result.AddReportItem(lFakeGraph);
        }
        catch (Exception e) {
          TLog.Log(TLog.fTest, e);
        }
      }
      TLog.Log(TLog.fTest, "End of report");
    }
    return Result;
  }

  /// <summary>
  /// Clears aGraphs first, then refills it; each graph is created with aGraphs.Owner as its
  /// template. aGraphs must not be null.
  /// </summary>
  public void Generate (Analysis.Reporting.ReportItems.FakeGraphList aGraphs) {
    aGraphs.Clear();
    if (FFormList.Count > 0) {
      for (int stop = FFormList.Count-1, i = 0; i <= stop; i++) {
        try {
          Analysis.Reporting.ReportItems.RIFakeGraph lFakeGraph;
          lFakeGraph = CreateFakeGraph(FFormList[i], aGraphs.Owner);
          aGraphs.Add(lFakeGraph);
        }
        catch (Exception e) {
          TLog.Log(TLog.fTest, e);
        }
      }
    }
  }

  /// <summary>
  /// Add all the session graph info graphic items to the report items of the template.
  /// </summary>
  /// <param name="aReportTemplate">Report template</param>
  /// <param name="aSessionGraphs">List of session graph info form tab views</param>
  /// <returns>Report for the session graph info</returns>
  public static Analysis.Reporting.ReportTemplate Generate (Analysis.Reporting.ReportTemplate aReportTemplate, List<TLra_TabView> aSessionGraphs) {
    Analysis.Reporting.ReportTemplate Result_ = default;
    TSessionStateReportGenerator lSSRG;
    lSSRG = new TSessionStateReportGenerator();
    try {
      lSSRG.Add(aSessionGraphs);
      Result_ = lSSRG.Generate(aReportTemplate);
    }
    finally {
      lSSRG.Dispose();
    }
    return Result_;
  }

  /// <summary>
  /// Fill the graph list with the session graph info graphic items.
  /// </summary>
  /// <param name="aSessionGraphs">List of session graph info form tab views</param>
  /// <param name="aGraphs">Graph list to fill</param>
  public static void Generate (List<TLra_TabView> aSessionGraphs, Analysis.Reporting.ReportItems.FakeGraphList aGraphs) {
    TSessionStateReportGenerator lSSRG;
    lSSRG = new TSessionStateReportGenerator();
    try {
      lSSRG.Add(aSessionGraphs);
      lSSRG.Generate(aGraphs);
    }
    finally {
      lSSRG.Dispose();
    }
  }
}
}
