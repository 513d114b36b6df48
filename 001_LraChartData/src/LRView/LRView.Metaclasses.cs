// The class references of the view forms (005's view forms derive their metaclasses from them).
namespace LRView
{
    public partial class TLra_TabView
    {
        [System.CLSCompliant(false)]
        public class __n26522600a820134e5e6bb0c6 : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
        {
            public static new readonly __n26522600a820134e5e6bb0c6 Instance = new __n26522600a820134e5e6bb0c6();
            public __n26522600a820134e5e6bb0c6()
            {
                FInstanceTypeHandle = typeof(TLra_TabView).TypeHandle;
                FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
            }
        }
    }

    public abstract partial class TLra_ChartView
    {
        [System.CLSCompliant(false)]
        public class __ndd848a3553c17a366bfa854d : TLra_TabView.__n26522600a820134e5e6bb0c6
        {
            public static new readonly __ndd848a3553c17a366bfa854d Instance = new __ndd848a3553c17a366bfa854d();
            public __ndd848a3553c17a366bfa854d()
            {
                FInstanceTypeHandle = typeof(TLra_ChartView).TypeHandle;
                FClassParent = TLra_TabView.__n26522600a820134e5e6bb0c6.Instance;
            }
        }
    }
}

namespace DockContentWrapper
{
    public partial class TDockContentWrapper
    {
        [System.CLSCompliant(false)]
        public class __nc15036be08b5c569a0971d5f : Borland.Delphi.TClass
        {
            public static readonly __nc15036be08b5c569a0971d5f Instance = new __nc15036be08b5c569a0971d5f();
            public __nc15036be08b5c569a0971d5f() { FInstanceTypeHandle = typeof(TDockContentWrapper).TypeHandle; }
        }
    }
}

namespace LRView
{
    /// <summary>
    /// The main form's update modes a view passes to IMainForm.UpdateByMode while a background
    /// job of it runs (19: running, keep the view's tab) and when it ends (20).
    /// </summary>
    public enum TEnm_ProgressExclusive
    {
        epe_Correlations = 19,
        epe_None = 20
    }
}
