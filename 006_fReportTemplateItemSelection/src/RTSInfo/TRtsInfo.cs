/*
 * Collects runtime-settings summaries for the scripts of a scenario. CreateScenarioList walks the
 * scenario item tree and gathers script items sorted by script type. For each script, GetRTSInfo
 * has the RTS dialog write an XML report to the temp directory, loads it and deletes the file,
 * then finds the top-level section whose role is "rts_vip". CreateItemFromNode turns that
 * section's first table row into an RtsInfoItem.
 */
using System;
using System.Linq;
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

namespace RTSInfo {
public class TRtsInfo {
  // Utilities
  internal static string GetRowElement (IXMLRowType aRow, int aIndex) {
    string Result;
    if ((aRow != null) && (aIndex < aRow.GetCount())) {
      Result = aRow.get_Entry(aIndex).GetText();
    }
    else {
      Result = "";
    }
    return Result;
  }

  internal static RtsInfoItem CreateItemFromNode (IXMLSectionType Source) {
    RtsInfoItem Result;
    IXMLRowType lRow;
    // Only the first row of the first tgroup body is read; cells 0 to 4 are, in order, script,
    // runtime settings, average transaction time, log level and run logic.
    lRow = Source.Informaltable.Tgroup[0].Tbody.get_Row(0);
    String lScript;
    lScript= GetRowElement(lRow, 0);

    String lRuntimeSettings;
    lRuntimeSettings = GetRowElement(lRow, 1);

    String lAvgTransactionTime;
    lAvgTransactionTime= GetRowElement(lRow, 2);

    String lLogLevel;
    lLogLevel = GetRowElement(lRow, 3);

    String lRunLogic;
    lRunLogic= GetRowElement(lRow, 4);

    Result = new RtsInfoItem(lScript, lRuntimeSettings, lAvgTransactionTime, lLogLevel, lRunLogic);
    return Result;
  }

  /// <summary>
  /// Stores every script item as the object of an entry keyed by its ScriptTypeStr, then sorts;
  /// nothing happens when either argument is null or the scenario has no items.
  /// </summary>
  internal static void CreateScenarioList (TStringList aScnList, TLra_ScenarioDoc aScnDoc) {
    TScenarioItem lScnItem;
    // Holds one child cursor per tree level, so the walk keeps its place on each level without
    // recursion.
    int[] aIndexArr = new Int32 [11];
    if ((aScnList != null) && (aScnDoc != null)) {
      aScnDoc.GetScnItems(null);
      if ((aScnDoc.ScenarioItems != null) && (aScnDoc.ScenarioItems.ItemsCount() != 0)) {
        lScnItem = aScnDoc.ScenarioItems;
        int iDepth;
        iDepth = 0;
        aIndexArr[iDepth] = 0;
        // start from 0
        while (true) {
          if (aIndexArr[iDepth] >= lScnItem.ItemsCount()) {
            // If we finish checking current scenario item we will go up the tree
            if (iDepth > 0) {
              lScnItem = lScnItem.Parent;
              iDepth--;
              aIndexArr[iDepth] = aIndexArr[iDepth] + 1;
            }
            else {
              lScnItem = null;
            }
          }
          else {
            // We didn't finish the items at this level, so we look from the next 
            lScnItem = lScnItem.GetItem(aIndexArr[iDepth]);
            if (lScnItem.ItemType == TScenarioItemType.SCN_ITEM_SCRIPT) {
              // If this is a script item then add it to the script list.
              aScnList.AddObject(lScnItem.ScriptTypeStr, lScnItem);
            }
            // Go down the tree to next item level.
            iDepth++;
            // Every item is entered, not only groups; one with no children is left on the next
            // pass, which moves to the parent and advances its cursor.
            aIndexArr[iDepth] = 0;
          }
          if (!(lScnItem != null))
            break;
        }
        aScnList.Sort();
      }
    }
  }

  public static RtsInfoList GetRTSInfo (TLra_ResultMgr aResultManager) {
    RtsInfoList Results = new RtsInfoList();
    IXMLSectionType lElement = null;
    // xml document element
    TScenarioItem lScn;
    IXMLNode lNode;
    IXMLReportType lReport;
    TLra_ScenarioDoc lScnDoc;
    TStringList lScnList = null;
    TForm lForm = null;
    Borland.Wrapper.RTSWrapperLib.TImpRTSWrapper lVugenWrapper = null;
    AxAltRtsDlg1 lAltRTSWrapper = null;
    String lScriptName;
    String lXMLPath;
    String lDatPath;
    String lTempDir;
    String lUsrPath;
    String lCfgPath;

    TLog.Log(TLog.fTest, "Get RTS Info - start");
    lScnList = new TStringList();
    try {
      lScnDoc = new TLra_ScenarioDoc(aResultManager);
      try {
        // Get all scenario items
        CreateScenarioList(lScnList, lScnDoc);
        // The hidden form owns the wrapper; the nested finally blocks free dialog, wrapper, form,
        // scenario document and list in reverse order of creation.
        lForm = new TForm((System.ComponentModel.Component)null);
        try {
          lVugenWrapper = new Borland.Wrapper.RTSWrapperLib.TImpRTSWrapper(lForm);
          try {
            lAltRTSWrapper = lVugenWrapper.GetRtsDlg1();
            try {
              lDatPath = Lra_Functions.Units.Lra_Functions.GetProductDatDir() + "vugen.dat";
              lTempDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
              for (int stop = lScnList.Count-1, i = 0; i <= stop; i++) {
                lScn = lScnList.get_Objects(i) as TScenarioItem;
                lCfgPath = lScnDoc.GetRTSFilePath(lScn) + ".cfg";
                lUsrPath = lScnDoc.GetRTSFilePath(lScn) + ".usp";
                lScriptName = lScn.ScriptName;
                lXMLPath = lTempDir + lScn.ScriptName + ".xml";
                try {
                  try {
                    TLog.Log(TLog.fTest, "Vugen.GetRTSReport - start");
                    lAltRTSWrapper.GetRTSReport(lScn.ScriptTypeStr, lDatPath, lCfgPath, lUsrPath, lScriptName, 0, lXMLPath, lAltRTSWrapper.Handle.ToInt32());
                    TLog.Log(TLog.fTest, "Vugen.GetRTSReport - end");
                  }
                  catch (Exception e) {
                    TLog.Log(TLog.fTest, "Vugen.GetRTSReport failed: " + e.Message);
                    // The continue still runs the finally, so the temporary XML file is deleted
                    // and the script is skipped.
                    continue;
                  }
                  lReport = RG_XMLTree.Units.RG_XMLTree.LoadReport(lXMLPath);
                }
                finally {
                  Lra_Functions.Units.Lra_Functions.SafeDeleteFile(lXMLPath);
                }
                lElement = null;
                lNode = lReport.GetChildNodes().First();
                if (lNode != null) {
                  do {
                    try {
                      // The cast throws for child nodes that are not sections; the empty catch
                      // lets the scan move on to the next sibling.
                      IXMLSectionType lSection = (IXMLSectionType)lNode;
                      if (lSection.Role == "rts_vip") {
                        lElement = lSection;
                        break;
                      }
                    }
                    catch (Exception) {
                    }
                    lNode = lNode.NextSibling();
                  }
 while (lNode != null);
                }
                // lElement is set only for an rts_vip section, so a script without one is skipped.
                if (lElement != null)
                  Results.Add(CreateItemFromNode(lElement));
              }
            }
            finally {
              TObjectHelper.Free(lAltRTSWrapper);
            }
          }
          finally {
            lVugenWrapper.Free();
          }
        }
        finally {
          lForm.Free();
        }
      }
      finally {
        lScnDoc.Free();
      }
    }
    finally {
      lScnList.Free();
      TLog.Log(TLog.fTest, "Get RTS Info - end");
    }
    return Results;
  }
}
}
