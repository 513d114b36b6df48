/*
 * Declares the lookup keys for the components tree view unit's localized strings, and its static
 * constructor makes sure the units this one depends on are initialized before its own module setup
 * runs. The static constructor forces the listed units' class constructors in a fixed order and
 * then calls InitializeModule, whose body is empty. The class has no instance members, so all use
 * goes through the constants and the type's one-time initialization.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using System.Drawing;

namespace ComponentsTreeView.Units
{
    public sealed class ComponentsTreeView
    {
        /// <summary>
        /// Each constant marked with TResourceKeyStringAttribute holds a lookup key, not display
        /// text. Every key starts with the unit name; the three keys after FORMAT_3 also name a
        /// TBreakdownTreeControl method before the string's own name.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string FORMAT_1 = "ComponentsTreeView:FORMAT_1";

        [TResourceKeyStringAttribute]
        public const string FORMAT_2 = "ComponentsTreeView:FORMAT_2";

        [TResourceKeyStringAttribute]
        public const string FORMAT_3 = "ComponentsTreeView:FORMAT_3";

        [TResourceKeyStringAttribute]
        public const string UpdateBreakdownMenuItemFormat = "ComponentsTreeView:TBreakdownTreeControl.UpdateBreakdownMenuItem:FormatStr";

        [TResourceKeyStringAttribute]
        public const string UpdateShowOnlySelectedFormat = "ComponentsTreeView:TBreakdownTreeControl.UpdateShowOnlySelectedMenuItem:FormatStr";

        [TResourceKeyStringAttribute]
        public const string UpdateWebPagesBreakdownFormat = "ComponentsTreeView:TBreakdownTreeControl.UpdateWebPagesBreakdownForTransactionMenuItem:FormatStr";

        /// <summary>
        /// The body is empty. The static constructor calls it as its last step, so any code placed
        /// here would run only after every listed dependency has been initialized.
        /// </summary>
        public static void InitializeModule()
        {
        }

        /// <summary>
        /// Runs at most once, before the first access to a static member such as InitializeModule.
        /// Reading a const does not trigger it, because const values are copied into the code that
        /// uses them. The first call names this type itself: its constructor is already running on
        /// this thread, so the runtime returns at once.
        /// </summary>
        static ComponentsTreeView()
        {
            RuntimeHelpers.RunClassConstructor((typeof (ComponentsTreeView)).TypeHandle);
            // The remaining calls run in the written order. A unit whose class constructor has
            // already run is not run again, so each call only makes sure that unit is ready before
            // the next step.
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Delphi.Units.System)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Classes)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ComCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Controls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (StdCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ExtCtrls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Windows)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Vcl.Units.Graphics)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Forms)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Clipbrd)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ActnList)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraChart.Units.LraChart)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraChartData.Units.LraChartData)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LraConstants.Units.LraConstants)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Dialogs)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (SysUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Menus)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Lra_Functions.Units.Lra_Functions)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (UIGeneralClasses.Units.UIGeneralClasses)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (PCLoggerFactory.Units.PCLoggerFactory)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (TreeViewFix.Units.TreeViewFix)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (VCLHack.Units.VCLHack)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ShellAPI)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (MainUnit.Units.MainUnit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LogUtils.Units.LogUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (ImgList)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LRView.Units.LRView)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Types)).TypeHandle);
            InitializeModule();
        }

        /// <summary>
        /// Declares a single string array field with no initializer, so it stays null until
        /// something assigns it.
        /// </summary>
        private sealed class ComponentsTreeViewTypeRefs
        {
            public string[] StringsArray;
        }
    }
}
