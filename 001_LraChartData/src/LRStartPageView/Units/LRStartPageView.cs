/*
 * Prepares the units behind the start page view type declared here, which builds on the HTML view
 * and the shared view base. It also holds the caption's resource key. The static constructor
 * initializes dependencies in order and finishes by calling the empty Initialize. Calling
 * Initialize from outside starts the chain.
 */
using LRView.Units;
using LRHTMLView.Units;
using Lra_Functions.Units;
using PCLoggerFactory.Units;
using MainUnitInf.Units;
using LraConstants.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace LRStartPageView.Units
{
    public sealed class LRStartPageView
    {
        /// <summary>
        /// The value is the lookup key "LRStartPageView:START_PAGE_CAPTION", not the caption text
        /// shown on screen.
        /// </summary>
        [TResourceKeyStringAttribute]
        public const string START_PAGE_CAPTION = "LRStartPageView:START_PAGE_CAPTION";
        
        /// <summary>
        /// Empty; calling it forces the static constructor to run beforehand.
        /// </summary>
        public static void Initialize()
        {
        }
        
        private static class UnitTypes
        {
            /// <summary>
            /// Never assigned because its enclosing class is private and has no code, so it keeps
            /// its default value.
            /// </summary>
            private static TLra_StartPageView TLra_StartPageView;
        }
        
        static LRStartPageView()
        {
            // Refers to this same class during its own initialization, so the runtime returns at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRStartPageView).TypeHandle);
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
            // LRHTMLView's initializer itself initializes LRView at its end. Unless this chain was
            // entered from inside LRHTMLView's initializer, the later LRView call then returns
            // with nothing left to do.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRHTMLView.Units.LRHTMLView).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            // Reached after all listed units are ready.
            Initialize();
        }
    }
}
