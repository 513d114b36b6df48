/*
 * Runs the static initializers of seventeen types when RG_SLAResultsIP is first accessed, in
 * listed order. They include MainUnit and the SLA form, data and persistence types. qt is an empty
 * public method that serves as the trigger.
 */
using System;
using System.Runtime.CompilerServices;

namespace RG_SLAResultsIP.Units {
    public sealed class RG_SLAResultsIP {
        static RG_SLAResultsIP() {
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Windows),
                typeof(Borland.Vcl.Units.ActiveX),
                typeof(Borland.Vcl.Units.Classes),
                typeof(RG_XMLTree.Units.RG_XMLTree),
                typeof(RG_NetIntfIPs.Units.RG_NetIntfIPs),
                typeof(Lra_Functions.Units.Lra_Functions),
                typeof(LraConstants.Units.LraConstants),
                typeof(RG_Constants.Units.RG_Constants),
                typeof(MainUnit.Units.MainUnit),
                typeof(LraGlobals.Units.LraGlobals),
                typeof(SLAResultsForm.Units.SLAResultsForm),
                typeof(SLAResultsData.Units.SLAResultsData),
                typeof(SLAEnginePersistencyInf.Units.SLAEnginePersistencyInf),
                typeof(SLAResultsHTMLFormatterInf.Units.SLAResultsHTMLFormatterInf),
                typeof(MyIniFiles.Units.MyIniFiles),
                typeof(LRView.Units.LRView)
            };
            // A static constructor already under way on this thread is not entered again. A type
            // that reaches back here therefore does not block, but it may see fields that are not
            // yet set.
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            qt();
        }
        public static void qt() {
        }
    }
}
