/*
 * Declares the FormFloat holder class. Its static constructor forces, in a fixed order, the class
 * constructors of the runtime, Windows, messaging, utility, variant, class, graphics, control,
 * form, base-form and dialog units, and then calls InitializeUnit. A static constructor runs at
 * most once per type, so the first touch of any static member of FormFloat triggers this whole
 * chain once. The order of the RunClassConstructor calls is the order in which those units get
 * initialized.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using LRTypes.Units;
using System.Drawing;
using System.Windows.Forms;

namespace FormFloat.Units
{
    /// <summary>
    /// Module: FC_frm_SARMFloat.pas
    /// Project: ChartUI
    /// Model: Analysis
    /// Description: This form component is part of the Application's GUI. It
    /// owns and displays the common SARM float window that contained values in
    /// real-time.
    /// </summary>
    public sealed class FormFloat
    {
        static FormFloat()
        {
            // The runtime does not re-enter a type initializer that is already running on the same
            // thread, so asking for FormFloat's own class constructor here returns at once instead
            // of recursing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FormFloat).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            InitializeUnit();
        }

        private static class UnitTypes
        {
            private static TFrmFloat TFrmFloat;
        }

        public static void InitializeUnit()
        {
        }
    }
}
