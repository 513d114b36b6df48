/*
 * Runs the static initializers of sixteen types the first time RG_AIPFacade is reached: the
 * runtime core, constant and interface units, and a series of RG_...IP types. Its sole method, qv,
 * is empty and is there to be called as a trigger.
 */
using System;
using System.Runtime.CompilerServices;

namespace RG_AIPFacade.Units {
    public sealed class RG_AIPFacade {
        static RG_AIPFacade() {
            // The constant and interface types are listed, and so initialized, before every
            // RG_...IP type that follows them.
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces),
                typeof(RG_Constants.Units.RG_Constants),
                typeof(RG_Interfaces.Units.RG_Interfaces),
                typeof(RG_TopTransacionsIP.Units.RG_TopTransacionsIP),
                typeof(RG_RunTimeSettingsIP.Units.RG_RunTimeSettingsIP),
                typeof(RG_ScenarioSummaryIP.Units.RG_ScenarioSummaryIP),
                typeof(RG_SchedulerInfoIP.Units.RG_SchedulerInfoIP),
                typeof(RG_ScriptsIP.Units.RG_ScriptsIP),
                typeof(RG_TerminologyIP.Units.RG_TerminologyIP),
                typeof(RG_BPDescIP.Units.RG_BPDescIP),
                typeof(RG_SessionSummaryIP.Units.RG_SessionSummaryIP),
                typeof(RG_SummaryNotesIP.Units.RG_SummaryNotesIP),
                typeof(RG_FlowReportIP.Units.RG_FlowReportIP),
                typeof(RG_SLAResultsIP.Units.RG_SLAResultsIP),
                typeof(RG_SLAResultsNotesIP.Units.RG_SLAResultsNotesIP)
            };
            // If one of these initializers throws, the loop stops and this static constructor
            // fails, so later uses of RG_AIPFacade also fail.
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            qv();
        }
        public static void qv() {
        }
    }
}
