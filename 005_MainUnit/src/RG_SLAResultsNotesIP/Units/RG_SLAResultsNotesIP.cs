/*
 * Forces, in listed order, the static initializers of twelve types once RG_SLAResultsNotesIP is
 * first touched, including MainUnit, the SLA results form and an HTML view. qu is empty and only
 * triggers this.
 */
using System;
using System.Runtime.CompilerServices;

namespace RG_SLAResultsNotesIP.Units {
    public sealed class RG_SLAResultsNotesIP {
        static RG_SLAResultsNotesIP() {
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Windows),
                typeof(Borland.Vcl.Units.ActiveX),
                typeof(Borland.Vcl.Units.Classes),
                typeof(RG_XMLTree.Units.RG_XMLTree),
                typeof(RG_NetIntfIPs.Units.RG_NetIntfIPs),
                typeof(Lra_Functions.Units.Lra_Functions),
                typeof(MainUnit.Units.MainUnit),
                typeof(LraConstants.Units.LraConstants),
                typeof(RG_Constants.Units.RG_Constants),
                typeof(SLAResultsForm.Units.SLAResultsForm),
                typeof(LRHTMLView.Units.LRHTMLView)
            };
            // Each initializer runs once per application domain, so types shared with
            // RG_SLAResultsIP are not set up twice.
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            qu();
        }
        public static void qu() {
        }
    }
}
