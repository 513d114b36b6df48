/*
 * Prepares the units needed by the notes form type declared here, which uses VCL forms and
 * standard controls, the shared view base, the chart unit and the clipboard. The static
 * constructor initializes those units in order and then calls the empty Initialize, and an outside
 * call to Initialize sets the chain off.
 */
using LRView.Units;
using LraChart.Units;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace UserNotes.Units
{
    public sealed class UserNotes
    {
        
        /// <summary>
        /// Has no body; its only effect is to trigger the static constructor the first time it is
        /// called.
        /// </summary>
        public static void Initialize()
        {
        }
        
        private static class UnitTypes
        {
            /// <summary>
            /// Private and never assigned in its codeless private class, so it stays at its default
            /// value.
            /// </summary>
            private static TNotesForm TNotesForm;
        }
        
        static UserNotes()
        {
            // Refers to this class while its initializer is already running, so the runtime
            // returns without running it again.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserNotes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // LRView runs before StdCtrls and the chart unit.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);
            // Runs once the clipboard unit, the last dependency, is initialized.
            Initialize();
        }
    }
}
