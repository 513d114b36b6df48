/*
 * Registers the report's instruction processors with a processing-instance interface. Each
 * processor is registered under a string key, and there are two variants: a standard set and an
 * XRes set. The XRes set swaps in XRes-specific classes for five keys and registers fewer keys
 * overall. The remaining members are TObject-style wrappers that forward every call to
 * TObjectHelper, passing either the instance or an explicit metaclass.
 */
using RG_AnalysisInterfaces;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace RG_AIPFacade
{
  [TUnitName("RG_AIPFacade")]
  public partial class TRG_AIPFacade : RG_AnalysisInterfaces.IRG_AIPFacade
  {
    /// <summary>
    /// Makes 18 registrations, each pairing a distinct key with a newly constructed processor
    /// object. The comments group the keys into run level, session level, business process and
    /// business process with SLA. A key must match what its processor writes as InstId: for
    /// example, TRG_TerminologyIP sets InstId "Terminology" and TRG_SummaryNotesIP sets
    /// "SessionSummaryNotes", matching the keys used here.
    /// </summary>
    public void RegisterPIs(RG_Interfaces.IRG_ProcessingInst PIIntf)
    {
      // Run Level Cmds.
      PIIntf.RegisterInstProcessor("ChartDescription", new RG_ChartDescIP.TRG_ChartDescIP());
      // The standard set uses the plain ChartDetails class, while the XRes set registers
      // TRG_ChartDetailsXResIP under the same key.
      PIIntf.RegisterInstProcessor("ChartDetails", new RG_ChartDetailsIP.TRG_ChartDetailsIP());
      PIIntf.RegisterInstProcessor("ChartNotes", new RG_ChartNotesIP.TRG_ChartNotesIP());
      PIIntf.RegisterInstProcessor("ChartImage", new RG_ChartImageIP.TRG_ChartImageIP());
      PIIntf.RegisterInstProcessor("ChartLegend", new RG_ChartLegendIP.TRG_ChartLegendIP());
      PIIntf.RegisterInstProcessor("MeasurementDesc", new RG_MeasurementDescIP.TRG_MeasurementDescIP());
      // Session Level Cmds.
      PIIntf.RegisterInstProcessor("FlowReport", new RG_FlowReportIP.TRG_FlowReportIP());
      PIIntf.RegisterInstProcessor("ResultFiles", new RG_ResultFilesIP.TRG_ResultFilesIP());
      PIIntf.RegisterInstProcessor("RunTimeSettings", new RG_RunTimeSettingsIP.TRG_RunTimeSettingsIP());
      PIIntf.RegisterInstProcessor("SessionSummary", new RG_SessionSummaryIP.TRG_SessionSummaryIP());
      // The key is "SessionSummaryNotes", but the class lives in the RG_SummaryNotesIP unit. That
      // processor writes this same key as its InstId.
      PIIntf.RegisterInstProcessor("SessionSummaryNotes", new RG_SummaryNotesIP.TRG_SummaryNotesIP());
      PIIntf.RegisterInstProcessor("SchedulerInfo", new RG_SchedulerInfoIP.TRG_SchedulerInfoIP());
      PIIntf.RegisterInstProcessor("Scripts", new RG_ScriptsIP.TRG_ScriptsIP());
      PIIntf.RegisterInstProcessor("Terminology", new RG_TerminologyIP.TRG_TerminologyIP());
      // The namespace is spelled RG_TopTransacionsIP, while the class is TRG_TopTransactionsIP;
      // both names must be used exactly as written.
      PIIntf.RegisterInstProcessor("TopTransactions", new RG_TopTransacionsIP.TRG_TopTransactionsIP());
      // Business Process Cmds.
      PIIntf.RegisterInstProcessor("BusinessProcessDescription", new RG_BPDescIP.TRG_BPDescIP());
      // Business Process + SLA Cmds
      PIIntf.RegisterInstProcessor("SLAResults", new RG_SLAResultsIP.TRG_SLAResultsIP());
      // Only the standard set registers the SLA processors. RegisterXResPIs has no SLAResults or
      // SLAResultsNotes key, and no FlowReport or SessionSummaryNotes either.
      PIIntf.RegisterInstProcessor("SLAResultsNotes", new RG_SLAResultsNotesIP.TRG_SLAResultsNotesIP());
    }

    /// <summary>
    /// Makes 14 registrations. Five keys get XRes classes: ChartDetails, RunTimeSettings,
    /// SchedulerInfo, Scripts and TopTransactions. The other nine reuse the same classes as
    /// RegisterPIs.
    /// </summary>
    public void RegisterXResPIs(RG_Interfaces.IRG_ProcessingInst PIIntf)
    {
      // Run Level Cmds.
      PIIntf.RegisterInstProcessor("ChartDescription", new RG_ChartDescIP.TRG_ChartDescIP());
      PIIntf.RegisterInstProcessor("ChartDetails", new RG_ChartDetailsIP.TRG_ChartDetailsXResIP());
      PIIntf.RegisterInstProcessor("ChartNotes", new RG_ChartNotesIP.TRG_ChartNotesIP());
      PIIntf.RegisterInstProcessor("ChartImage", new RG_ChartImageIP.TRG_ChartImageIP());
      PIIntf.RegisterInstProcessor("ChartLegend", new RG_ChartLegendIP.TRG_ChartLegendIP());
      PIIntf.RegisterInstProcessor("MeasurementDesc", new RG_MeasurementDescIP.TRG_MeasurementDescIP());
      // Session Level Cmds.
      PIIntf.RegisterInstProcessor("ResultFiles", new RG_ResultFilesIP.TRG_ResultFilesIP());
      // The XRes variant of RunTimeSettings; its sibling RegisterPIs uses TRG_RunTimeSettingsIP
      // for this key.
      PIIntf.RegisterInstProcessor("RunTimeSettings", new RG_RunTimeSettingsIP.TRG_RunTimeSettingsXResIP());
      PIIntf.RegisterInstProcessor("SessionSummary", new RG_SessionSummaryIP.TRG_SessionSummaryIP());
      PIIntf.RegisterInstProcessor("SchedulerInfo", new RG_SchedulerInfoIP.TRG_SchedulerInfoXResIP());
      PIIntf.RegisterInstProcessor("Scripts", new RG_ScriptsIP.TRG_ScriptsXResIP());
      PIIntf.RegisterInstProcessor("Terminology", new RG_TerminologyIP.TRG_TerminologyIP());
      PIIntf.RegisterInstProcessor("TopTransactions", new RG_TopTransacionsIP.TRG_TopTransactionsXResIP());
      // Business Process Cmds.
      PIIntf.RegisterInstProcessor("BusinessProcessDescription", new RG_BPDescIP.TRG_BPDescIP());
    }

    #region System_TObject Wrapper Methods
    /// <summary>
    /// Forwards destruction to TObjectHelper so the object can be freed the Delphi way.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level helpers are static and take the metaclass as an explicit Self, because C# has no
    /// class methods bound to a metaclass. Each one returns whatever TObjectHelper reports.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TRG_AIPFacade.MetaTRG_AIPFacade Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TRG_AIPFacade.MetaTRG_AIPFacade Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TRG_AIPFacade.MetaTRG_AIPFacade Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(TRG_AIPFacade.MetaTRG_AIPFacade Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TRG_AIPFacade.MetaTRG_AIPFacade Self, Borland.Delphi.TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    /// <summary>
    /// Looks up a method by name and returns its reflection member; MethodName maps such a member
    /// back to its name.
    /// </summary>
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TRG_AIPFacade.MetaTRG_AIPFacade Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TRG_AIPFacade.MetaTRG_AIPFacade Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Instance-level lookup of a field by name, delegated to TObjectHelper.
    /// </summary>
    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message dispatch by reference, so the helper may replace the message object.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion
  }
}
