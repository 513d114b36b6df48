/*
 * Triggers, once and in listed order, the static initializers of seventeen types the first time
 * RG_FlowReportIP is used. No state is kept here, and qs, the only public method, does nothing
 * beyond causing this to happen.
 */
using System;
using System.Runtime.CompilerServices;

namespace RG_FlowReportIP.Units {
    public sealed class RG_FlowReportIP {
        static RG_FlowReportIP() {
            // Windows and ActiveX follow right after System, ahead of the form, document and
            // persistence types listed after them.
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Windows),
                typeof(Borland.Vcl.Units.ActiveX),
                typeof(FlowReportForm.Units.FlowReportForm),
                typeof(FlowDocument.Units.FlowDocument),
                typeof(FlowPersistency.Units.FlowPersistency),
                typeof(Borland.Vcl.Units.Classes),
                typeof(RG_NetIntfIPs.Units.RG_NetIntfIPs),
                typeof(FindingsHTMLFormatter.Units.FindingsHTMLFormatter),
                typeof(RG_XMLTree.Units.RG_XMLTree),
                typeof(JPEGWorkarounds.Units.JPEGWorkarounds),
                typeof(RefConverter.Units.RefConverter),
                typeof(Borland.Vcl.Units.SysUtils),
                typeof(Lra_Functions.Units.Lra_Functions),
                typeof(LraGlobals.Units.LraGlobals),
                typeof(RG_Constants.Units.RG_Constants),
                typeof(TeeJPEG.Units.TeeJPEG)
            };
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            // qs is reached only if every listed initializer finished without throwing.
            qs();
        }
        public static void qs() {
        }
    }
}
