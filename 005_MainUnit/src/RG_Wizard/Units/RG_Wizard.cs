/*
 * Sets up twenty-nine types, from the runtime and VCL units to report dialogs, views, forms,
 * charts and ExecSumDlg. It does this by running their static initializers in listed order when
 * RG_Wizard is first used, then calls the empty qz. The class also exposes one string constant,
 * qy, marked with a resource-key attribute.
 */
using System;
using System.Runtime.CompilerServices;

namespace RG_Wizard.Units {
    public sealed class RG_Wizard {
        /// <summary>
        /// Because qy is a const, its value is copied into calling code at compile time, so reading
        /// it does not run this static constructor. The value has three colon-separated parts.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string qy = "RG_Wizard:TRG_PTWizard.CustomizeUI:rgStepConfigTitle";
        static RG_Wizard() {
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(RG_Interfaces.Units.RG_Interfaces),
                typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces),
                typeof(RG_Constants.Units.RG_Constants),
                typeof(ReportsDlg.Units.ReportsDlg),
                typeof(Borland.Vcl.Units.Classes),
                typeof(Borland.Vcl.Units.Windows),
                typeof(LRView.Units.LRView),
                typeof(FlowReportForm.Units.FlowReportForm),
                typeof(RG_XMLTree.Units.RG_XMLTree),
                typeof(LraResult.Units.LraResult),
                typeof(RefConverter.Units.RefConverter),
                typeof(LraGlobals.Units.LraGlobals),
                typeof(PCLoggerFactory.Units.PCLoggerFactory),
                typeof(SLAResultsForm.Units.SLAResultsForm),
                typeof(Borland.Vcl.Units.Controls),
                typeof(Borland.Vcl.Units.SysUtils),
                typeof(Borland.Vcl.Units.Messages),
                typeof(Lra_Functions.Units.Lra_Functions),
                typeof(LraChart.Units.LraChart),
                typeof(Borland.Vcl.Units.Contnrs),
                typeof(Lra_UINamesMap.Units.Lra_UINamesMap),
                typeof(LraConstants.Units.LraConstants),
                typeof(Borland.Vcl.Units.Forms),
                typeof(Borland.Vcl.Units.StdCtrls),
                typeof(ExecSumDlg.Units.ExecSumDlg),
                typeof(Borland.Vcl.Units.ExtCtrls),
                typeof(Borland.Vcl.Units.Graphics),
                typeof(Borland.Vcl.Units.CheckLst)
            };
            // Running ExecSumDlg's initializer also runs the fourteen types it lists, except those
            // already done, such as Forms and StdCtrls, which come earlier in this list.
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            qz();
        }
        public static void qz() {
        }
    }
}
