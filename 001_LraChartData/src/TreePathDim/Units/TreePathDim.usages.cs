/*
 * Forces the runtime to initialize a long list of types in order, then runs its own hook. The list
 * is the Delphi runtime, the VCL basics, dimension, LraBaseForm, menus, the tree and class-library
 * types, the .NET control hosting and tree-list wrapper types, helpers, constants, help
 * definitions, and finally the ExportdxTreeList class. ExportdxTreeList in turn requests the
 * tree-list wrapper, so the wrapper is asked for twice, and the second request is a no-op.
 */
namespace TreePathDim.Units {
    public sealed class TreePathDim {
        static TreePathDim() {
            // A self-request made while this initializer is running returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreePathDim).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTree.Units.MsrsTree).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
            // NetControlContainer, NetControl and NetControlWrapper are set up before the
            // tree-list wrapper listed after them, so their static state is present when its
            // initializer runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.TreeListWrapperLib.Units.TreeListWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraHelpDefs.Units.LraHelpDefs).TypeHandle);
            // Running ExportdxTreeList's static constructor also runs its own list. System,
            // Variants and the tree-list wrapper from that list are already done above, so XmlDoc
            // is the only one that may still be pending.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExportdxTreeList.Units.ExportdxTreeList).TypeHandle);
            // If any requested initializer throws, this line is not reached, and the class fails
            // with TypeInitializationException on every later access.
            InitializeUnit();
        }
        /// <summary>
        /// Empty; calling it from elsewhere only forces the static constructor on first use.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
