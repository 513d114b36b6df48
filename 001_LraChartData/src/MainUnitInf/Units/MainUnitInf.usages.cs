/*
 * Holds the main-form reference and a helper that flags the main form's chart as changed, skipping
 * that step while COM server mode is on. Its static constructor first forces initialization of the
 * chart, summary, view, result, dock and tree types it lists, in order.
 */
namespace MainUnitInf.Units {
    public sealed class MainUnitInf {
        /// <summary>
        /// Public and static, so it is shared by every caller. It must be assigned before
        /// SetMainFormChartChanged runs outside COM server mode, or that call throws
        /// NullReferenceException.
        /// </summary>
        public static IMainForm MainFormObj;
        static MainUnitInf() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSettings.Units.FlowSettings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryInf.Units.LraSummaryInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartViewFactory.Units.LraChartViewFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DockContentWrapper.Units.DockContentWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SeriesDescribeUI.Units.SeriesDescribeUI).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DockContentImages.Units.DockContentImages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeViewFix.Units.TreeViewFix).TypeHandle);
            InitializeUnit();
        }
        /// <summary>
        /// The flag defaults to true: SetMainFormChartChanged() marks the chart changed, and
        /// SetMainFormChartChanged(false) clears the mark.
        /// </summary>
        public static void SetMainFormChartChanged(bool bChanged = true) {
            // COMServerMode is read on every call. While it is true, the method returns without
            // touching MainFormObj, so a null form causes no error then.
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
                MainFormObj.ChartChanged = bChanged;
            }
        }
        /// <summary>
        /// Called last by the static constructor; its body is empty.
        /// </summary>
        public static void InitializeUnit() {
        }
    }
}
