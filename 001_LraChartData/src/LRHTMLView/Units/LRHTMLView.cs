/*
 * Prepares the units needed by the HTML view type declared here, which draws on VCL forms, a
 * hosted web browser wrapper, chart units and the shared view base. It also holds one resource
 * key. The static constructor initializes those units in order and then calls the empty
 * Initialize, and calling Initialize from outside is what sets that chain off.
 */
using LRView.Units;
using OfficeWorkarounds.Units;
using LraChart.Units;
using LraChartData.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace LRHTMLView.Units
{
    public sealed class LRHTMLView
    {
        /// <summary>
        /// The value is a resource key made of the unit name, a colon and the constant name.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string UserNotesHTML = "LRHTMLView:UserNotesHTML";
        
        /// <summary>
        /// Has no body; calling it forces the static constructor to run before the call goes ahead.
        /// </summary>
        public static void Initialize()
        {
        }
        
        private static class UnitTypes
        {
            /// <summary>
            /// Private and never assigned, so it keeps its default value.
            /// </summary>
            private static TLra_HtmlView TLra_HtmlView;
        }
        
        static LRHTMLView()
        {
            // Names this class, whose initializer is already running on this thread, so the call
            // returns without re-entering it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRHTMLView).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OfficeWorkarounds.Units.OfficeWorkarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            // The ActiveX and .NET control-hosting units run before the web browser wrapper, so
            // the wrapper's initializer finds them ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlContainer).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlWrapper).TypeHandle);
            // Fully qualified with the Borland.Wrapper namespace, which none of the usings above
            // import.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.WebBrowserWrapperLib.Units.WebBrowserWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            // Runs once every dependency, including LRView, has been initialized.
            Initialize();
        }
    }
}
