/*
 * Initializes the graph dock-content unit. Its static constructor resets a shared counter, readies
 * the units it depends on in order, and then calls the empty InitializeModule.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using DockContentWrapper.Units;

namespace GraphDCW.Units
{
    public sealed class GraphDCW
    {
        /// <summary>
        /// Declared internal, so any code in the assembly can read or change it. The static
        /// constructor sets it to 0, which is also the default value of a static int.
        /// </summary>
        internal static int TGraphDCW_Count;

        public static void InitializeModule()
        {
        }

        static GraphDCW()
        {
            RuntimeHelpers.RunClassConstructor((typeof (GraphDCW)).TypeHandle);
            TGraphDCW_Count = 0;
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Delphi.Units.System)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Vcl.Units.Controls)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Forms)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (DockContentWrapper.Units.DockContentWrapper)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (MainUnit.Units.MainUnit)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (LogUtils.Units.LogUtils)).TypeHandle);
            RuntimeHelpers.RunClassConstructor((typeof (Borland.Vcl.Units.SysUtils)).TypeHandle);
            InitializeModule();
        }

        /// <summary>
        /// Declares only a TGraphDCW field, with no initializer.
        /// </summary>
        private sealed class GraphDCWTypeRefs
        {
            public TGraphDCW TGraphDCW;
        }
    }
}
