/*
 * Builds and renders a Stimulsoft report from a report template. The data source handed to the
 * template combines the common analysis API, the first run's SLA and errors supervisors from the
 * result manager, and a graph data source over the session graphs. The template's date-time format
 * is set from the result manager's time format code before the report is generated and rendered.
 * The data source is then freed. The class methods take the MetaTReportCreator class reference as
 * Self.
 */
using System;
using System.Collections.Generic;
#nullable disable
#pragma warning disable RS0016 // Add public types and members to the declared API

using Borland.Delphi;
using Analysis.Reporting;
using Analysis.Reporting.DataObjects;
using LraResult;
using LRView;
using uCommonAnalysisAPI;
using Stimulsoft.Report;
using ReportGraphDataSourceP = global::ReportGraphDataSource.TReportGraphDataSource;

namespace ReportCreator {

public partial class TReportCreator {
  /// <summary>Class reference of TReportCreator, passed as Self to its class methods.</summary>
  public class MetaTReportCreator : Borland.Delphi.TClass {
    public static readonly MetaTReportCreator Instance = new MetaTReportCreator();
    public MetaTReportCreator() { this.FInstanceTypeHandle = typeof(TReportCreator).TypeHandle; }
  }


  /// <summary>
  /// Codes 0, 1 and 2 select analysis seconds, HH:MM:SS and timestamp. Any other code, such as -1
  /// or 3, falls back to plain date-time.
  /// </summary>
  internal static void SetAnalysisDateTimeFormatToTemplate (MetaTReportCreator Self, ReportTemplate aReportTemplate, int aTimeFormatCode) {
    switch (aTimeFormatCode) {
      case 0:
        aReportTemplate.CurrentDateTimeFormat.Current = DateTimeFormat.DateTimeFormatKinds.AnalysisSecond;
        break;
      case 1:
        aReportTemplate.CurrentDateTimeFormat.Current = DateTimeFormat.DateTimeFormatKinds.AnalysisHHMMSS;
        break;
      case 2:
        aReportTemplate.CurrentDateTimeFormat.Current = DateTimeFormat.DateTimeFormatKinds.AnalysisTimeStamp;
        break;
      default:
        aReportTemplate.CurrentDateTimeFormat.Current = DateTimeFormat.DateTimeFormatKinds.DateTime;
        break;
    }
  }

  public static TemplateDataSource CreateTemplateDataSource (MetaTReportCreator Self, List<TLra_TabView> aSessionGraphs, TLra_ResultMgr aResultMgr) {
    TemplateDataSource Result = default;
    Result = new TemplateDataSource(TCommonAnalysisAPI.Global(TCommonAnalysisAPI.TClass.Instance).Api,aResultMgr.FirstRunSLASupervisor,aResultMgr.FirstRunErrorsDataSupervisor,new ReportGraphDataSourceP(aSessionGraphs));
    return Result;
  }

  /// <summary>
  /// With a null template this returns null without creating a data source or reading the result
  /// manager. Otherwise the data source is freed in the finally block, so it is released even when
  /// generation or rendering throws.
  /// </summary>
  public static StiReport? CreateNewStimulReport (MetaTReportCreator Self, ReportTemplate aReportTemplate, List<TLra_TabView>? aSessionGraphs, TLra_ResultMgr aResultMgr, bool aShowReportProgress) {
    StiReport? Result = default;
    TemplateDataSource? MyTemplateDataSource = default;
    Result = null;
    if (aReportTemplate != null) {
      MyTemplateDataSource = CreateTemplateDataSource(Self, aSessionGraphs, aResultMgr);
      try {
        SetAnalysisDateTimeFormatToTemplate(Self, aReportTemplate, aResultMgr.TimeFormatCode);
        Result = aReportTemplate.GenerateReport(MyTemplateDataSource);
        // The report is rendered before it is returned, and aShowReportProgress is passed straight
        // to Render.
        Result.Render(aShowReportProgress);
      } finally {
        TObjectHelper.Free(MyTemplateDataSource);
      }
    }
    return Result;
  }

  /// <summary>
  /// Without session graphs, a null list is given to the graph data source.
  /// </summary>
  public static StiReport? CreateNewStimulReport (MetaTReportCreator Self, ReportTemplate aReportTemplate, TLra_ResultMgr aResultMgr, bool aShowReportProgress) {
    StiReport? Result = default;
    Result = CreateNewStimulReport(Self, aReportTemplate, null, aResultMgr, aShowReportProgress);
    return Result;
  }
}
}
