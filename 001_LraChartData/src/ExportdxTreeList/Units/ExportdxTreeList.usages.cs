/*
 * Makes sure the Delphi runtime, XML document, variant and tree-list wrapper types have their
 * static state initialized, in that order, before this class's initialization hook runs.
 */
namespace ExportdxTreeList.Units {
    public sealed class ExportdxTreeList {
        static ExportdxTreeList() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExportdxTreeList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.TreeListWrapperLib.Units.TreeListWrapper).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// The body is empty, so calling it only triggers the static constructor on first use.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
