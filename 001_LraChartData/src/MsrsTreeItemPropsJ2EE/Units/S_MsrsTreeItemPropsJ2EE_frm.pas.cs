/*
 * Holds the resource key strings for a J2EE measurement tree-item properties frame, plus a static
 * constructor that initializes the units that frame depends on. Every key is a public const whose
 * value is the class name, a colon and the constant's own name. That prefix keeps these keys apart
 * from those of other units, such as SARMMsrInfo's. The static constructor forces the runtime,
 * Windows, messaging, utility, class, graphics, control, form, dialog, standard-control,
 * extended-control and both measurement-info units in that order, then calls InitializeUnit.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using J2EEMsrInfo.Units;
using LRTypes.Units;
using MsrInfo.Units;
using MsrsTree.Units;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MsrsTreeItemPropsJ2EE.Units
{
    /// <summary>
    /// Module: S_MsrsTreeItemPropsJ2EE_frm.pas
    /// Project: ChartUI
    /// Model: Analysis
    /// Description: This unit manages specialized MSR's view properties config
    /// for a particular tab in the Application's chart dialog configuration
    /// context view.
    /// </summary>
    public sealed class MsrsTreeItemPropsJ2EE
    {
        /// <summary>
        /// Each value repeats the constant's name after the prefix. A constant that is renamed
        /// while its value is left unchanged therefore keeps the old key text.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string PCT_CALLER = "MsrsTreeItemPropsJ2EE:PCT_CALLER";
        [TResourceKeyStringAttribute()]
        public const string PCT_CALLED = "MsrsTreeItemPropsJ2EE:PCT_CALLED";
        /// <summary>
        /// PCT_OF_TRANS and PCT_OF_ROOT_METHOD have no CALLER/CALLED split, unlike the PCT_ pair
        /// above them.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string PCT_OF_TRANS = "MsrsTreeItemPropsJ2EE:PCT_OF_TRANS";
        [TResourceKeyStringAttribute()]
        public const string PCT_OF_ROOT_METHOD = "MsrsTreeItemPropsJ2EE:PCT_OF_ROOT_METHOD";
        /// <summary>
        /// SECONDS_STR stands apart from both the PCT_ keys above and the grouped keys that follow.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string SECONDS_STR = "MsrsTreeItemPropsJ2EE:SECONDS_STR";
        /// <summary>
        /// The METHOD_, TRX_ and REQ_ groups share one layout: VAL, SUM and COUNT, each split into
        /// a CALLER and a CALLED key, which gives six keys per group.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string METHOD_VAL_CALLER = "MsrsTreeItemPropsJ2EE:METHOD_VAL_CALLER";
        [TResourceKeyStringAttribute()]
        public const string METHOD_VAL_CALLED = "MsrsTreeItemPropsJ2EE:METHOD_VAL_CALLED";
        [TResourceKeyStringAttribute()]
        public const string METHOD_SUM_CALLER = "MsrsTreeItemPropsJ2EE:METHOD_SUM_CALLER";
        [TResourceKeyStringAttribute()]
        public const string METHOD_SUM_CALLED = "MsrsTreeItemPropsJ2EE:METHOD_SUM_CALLED";
        [TResourceKeyStringAttribute()]
        public const string METHOD_COUNT_CALLER = "MsrsTreeItemPropsJ2EE:METHOD_COUNT_CALLER";
        [TResourceKeyStringAttribute()]
        public const string METHOD_COUNT_CALLED = "MsrsTreeItemPropsJ2EE:METHOD_COUNT_CALLED";
        /// <summary>
        /// Same six-key VAL/SUM/COUNT by CALLER/CALLED layout as the METHOD_ group.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string TRX_VAL_CALLER = "MsrsTreeItemPropsJ2EE:TRX_VAL_CALLER";
        [TResourceKeyStringAttribute()]
        public const string TRX_VAL_CALLED = "MsrsTreeItemPropsJ2EE:TRX_VAL_CALLED";
        [TResourceKeyStringAttribute()]
        public const string TRX_SUM_CALLER = "MsrsTreeItemPropsJ2EE:TRX_SUM_CALLER";
        [TResourceKeyStringAttribute()]
        public const string TRX_SUM_CALLED = "MsrsTreeItemPropsJ2EE:TRX_SUM_CALLED";
        [TResourceKeyStringAttribute()]
        public const string TRX_COUNT_CALLER = "MsrsTreeItemPropsJ2EE:TRX_COUNT_CALLER";
        [TResourceKeyStringAttribute()]
        public const string TRX_COUNT_CALLED = "MsrsTreeItemPropsJ2EE:TRX_COUNT_CALLED";
        /// <summary>
        /// Same six-key layout again, closing the list with twenty-three keys in all.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string REQ_VAL_CALLER = "MsrsTreeItemPropsJ2EE:REQ_VAL_CALLER";
        [TResourceKeyStringAttribute()]
        public const string REQ_VAL_CALLED = "MsrsTreeItemPropsJ2EE:REQ_VAL_CALLED";
        [TResourceKeyStringAttribute()]
        public const string REQ_SUM_CALLER = "MsrsTreeItemPropsJ2EE:REQ_SUM_CALLER";
        [TResourceKeyStringAttribute()]
        public const string REQ_SUM_CALLED = "MsrsTreeItemPropsJ2EE:REQ_SUM_CALLED";
        [TResourceKeyStringAttribute()]
        public const string REQ_COUNT_CALLER = "MsrsTreeItemPropsJ2EE:REQ_COUNT_CALLER";
        [TResourceKeyStringAttribute()]
        public const string REQ_COUNT_CALLED = "MsrsTreeItemPropsJ2EE:REQ_COUNT_CALLED";

        //---------------------------------------------------------------------------

        static MsrsTreeItemPropsJ2EE()
        {
            // The runtime will not re-enter this type's initializer while it is already running on
            // the same thread, so this self-reference returns without recursing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemPropsJ2EE).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            // The two measurement-info units are forced last, after the VCL units listed above.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrInfo.Units.MsrInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EEMsrInfo.Units.J2EEMsrInfo).TypeHandle);
            // Runs only after every listed unit has been forced. Because InitializeUnit is public,
            // a direct call from elsewhere runs its body again, outside the once-only guarantee of
            // the static constructor.
            InitializeUnit();
        }

        private static class UnitTypes
        {
            private static TFrameMsrsTreeItemPropsJ2EE TFrameMsrsTreeItemPropsJ2EE;
        }

        public static void InitializeUnit()
        {
        }
    }
}
