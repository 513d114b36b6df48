/*
 * Readies the units the graphs tree view form depends on when the type is first used, then calls
 * the empty InitializeModule. The static constructor forces each listed unit's class constructor
 * in sequence. Because of this, a unit that reads another unit during its own initialization must
 * be listed after that unit. The nested class declares fields for the form, its parts and its
 * error type.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace GraphsTreeViewForm.Units
{
    public sealed class GraphsTreeViewForm
    {
        /// <summary>
        /// The body is left empty. It runs last in the static constructor, after every dependency
        /// listed there is ready.
        /// </summary>
        public static void InitializeModule()
        {
        }

        static GraphsTreeViewForm()
        {
            // This type's own constructor is already running on this thread, so this call returns
            // at once. The real work starts with the next call, and each later unit is initialized
            // only if it has not been already.
            RuntimeHelpers.RunClassConstructor((typeof (GraphsTreeViewForm)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Delphi.Units.System)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Windows)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Messages)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (SysUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Variants)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Classes)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Vcl.Units.Graphics)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Controls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Forms)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Dialogs)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ComCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraConstants.Units.LraConstants)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (CommCtrl)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LRView.Units.LRView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (StdCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ExtCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxControls.Units.cxControls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (cxSplitter.Units.cxSplitter)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Buttons)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ToolWin)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Menus)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (TreeViewFix.Units.TreeViewFix)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (MainUnit.Units.MainUnit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ImgList)).TypeHandle);
            InitializeModule();
        }

        /// <summary>
        /// Declares one field for each of the unit's three types (parts, error and form), none with
        /// an initializer.
        /// </summary>
        private sealed class GraphsTreeViewFormTypeRefs
        {
            public TGraphsTreeViewParts TGraphsTreeViewParts;

            public EGraphsTreeViewForm EGraphsTreeViewForm;

            public TGraphsTreeViewForm TGraphsTreeViewForm;
        }
    }
}
