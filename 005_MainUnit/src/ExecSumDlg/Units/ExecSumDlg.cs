/*
 * Makes sure fourteen other types have their static initializers run, in a fixed order, before
 * anything in ExecSumDlg is used. The class holds no data, and its only public method has an empty
 * body.
 */
using System;
using System.Runtime.CompilerServices;

namespace ExecSumDlg.Units {
    public sealed class ExecSumDlg {
        static ExecSumDlg() {
            Type[] units = {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Windows),
                typeof(Borland.Vcl.Units.Messages),
                typeof(Borland.Vcl.Units.SysUtils),
                typeof(Borland.Vcl.Units.Variants),
                typeof(Borland.Vcl.Units.Classes),
                typeof(Borland.Vcl.Units.Graphics),
                typeof(Borland.Vcl.Units.Controls),
                typeof(Borland.Vcl.Units.Forms),
                typeof(LraBaseForm.Units.LraBaseForm),
                typeof(Borland.Vcl.Units.Dialogs),
                typeof(Borland.Vcl.Units.StdCtrls),
                typeof(Lra_Functions.Units.Lra_Functions),
                typeof(LraConstants.Units.LraConstants)
            };
            foreach (Type unit in units)
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            // qw has no body, so calling it from elsewhere only makes the runtime run this static
            // constructor first.
            qw();
        }
        public static void qw() {
        }
    }
}
