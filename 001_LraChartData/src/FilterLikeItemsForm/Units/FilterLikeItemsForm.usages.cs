/*
 * Holds one resource key constant. On first use of the class, it forces static initialization of
 * the Delphi runtime, the VCL form, dialog and control types, several cx editor, label and
 * list-view types, the dimension type and ExtCtrls, in that order. It then calls its own empty
 * hook.
 */
namespace FilterLikeItemsForm.Units {
    public sealed class FilterLikeItemsForm {
        /// <summary>
        /// The attribute marks the constant as a resource key string, and its value has the shape
        /// class name, colon, constant name. Because it is a const, its value is compiled into each
        /// caller, so changing it needs those callers rebuilt.
        /// </summary>
        [Borland.Delphi.TResourceKeyStringAttribute]
        public const string DOUBLE_QUOTES_MESSAGE = "FilterLikeItemsForm:DOUBLE_QUOTES_MESSAGE";
        static FilterLikeItemsForm() {
            // The self-reference is harmless: the runtime treats a request for an initializer
            // already in progress on the same thread as done.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FilterLikeItemsForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxListView.Units.cxListView).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(cxLabel.Units.cxLabel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            // ExtCtrls is requested after the dimension type. Moving a line here can change which
            // types are already set up when a later initializer starts.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// The body is empty, so calling it has no effect beyond running the static constructor on
        /// first access.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
