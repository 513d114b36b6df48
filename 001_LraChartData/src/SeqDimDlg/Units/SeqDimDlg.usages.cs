/*
 * The first time the class is used, it forces static initialization of several types in order and
 * then calls its empty hook. The order is the Delphi runtime, the base VCL and standard-control
 * types, LraBaseForm, MemoMsg, the helper, workaround, constant and help-definition types, and
 * Math.
 */
namespace SeqDimDlg.Units {
    public sealed class SeqDimDlg {
        /// <summary>
        /// An explicit static constructor makes the class initialize on first access to any static
        /// member, rather than at an earlier point the runtime might choose.
        /// </summary>
        static SeqDimDlg() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SeqDimDlg).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // LraBaseForm is requested after the VCL form and dialog types above it, so those are
            // ready if its initializer uses them.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemoMsg.Units.MemoMsg).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraHelpDefs.Units.LraHelpDefs).TypeHandle);
            // Math comes last, so no earlier initializer in this list can rely on it having run
            // unless that initializer forces it itself.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// The static constructor calls this once its dependencies are ready.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
