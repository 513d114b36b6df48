/*
 * Makes sure System, Windows, Messages, SysUtils, Variants, Classes, Graphics, Controls, Forms and
 * Dialogs have run their static constructors, in that order, before RIForm's empty Initialization
 * step is called. The nested UnitTypes class groups private fields for IRIFormManager, ERIEditForm
 * and TRIEditForm.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace RIForm.Units
{
    public sealed class RIForm
    {
        static RIForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RIForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            // Runs only after all ten types above are initialized, and its body is empty.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private sealed class UnitTypes
        {
            private IRIFormManager IRIFormManager;
            private ERIEditForm ERIEditForm;
            private TRIEditForm TRIEditForm;
        }
    }
}
