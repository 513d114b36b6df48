/*
 * Holds layout sizes for the breakdown form and, on first initialization, triggers the static
 * constructors of its dependency units in the order listed, then calls InitializeUnit. The sizes
 * are const, so they are compiled into callers and do not depend on that setup. Legend is in the
 * list, and Legend's own list includes this unit. Whichever of the two starts first triggers the
 * other, and that other unit's call back to the first returns at once because its initialization
 * is already under way.
 */
namespace LraBreakdownForm.Units
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using static System.Runtime.CompilerServices.RuntimeHelpers;

    public sealed class LraBreakdownForm
    {
        /// <summary>
        /// These byte sizes are limited to 0 to 255. FIRST_COL_WIDTH at 180 and LEGEND_PANEL_WIDTH
        /// at 240 are close to that limit, so raising either past 255 needs a wider type, such as
        /// the ushort used below.
        /// </summary>
        public const byte LABEL_HEIGHT = 13;
        public const byte FIRST_COL_WIDTH = 180;
        public const byte PANEL_MARGIN = 20;
        public const byte LEGEND_PANEL_WIDTH = 240;
        public const byte COMP_SIZE_WIDTH = 150;
        /// <summary>
        /// 0x2dc is 732 in decimal, which is above the 255 that a byte can hold, so this constant
        /// is a ushort.
        /// </summary>
        public const ushort MIN_WIDTH_FOR_DISPLAYING_ADD_AS_TAB_BTN = 0x2dc;

        /// <summary>
        /// Runs once, on the first access to a non-const static member such as InitializeUnit;
        /// using the const sizes alone never runs it.
        /// </summary>
        static LraBreakdownForm()
        {
            // In effect a no-op, because this type's initialization is already under way on the
            // current thread.
            RunClassConstructor(typeof(LraBreakdownForm).TypeHandle);
            RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Windows).TypeHandle);
            RunClassConstructor(typeof(Messages).TypeHandle);
            RunClassConstructor(typeof(SysUtils).TypeHandle);
            RunClassConstructor(typeof(Classes).TypeHandle);
            RunClassConstructor(typeof(Graphics).TypeHandle);
            RunClassConstructor(typeof(Controls).TypeHandle);
            RunClassConstructor(typeof(Forms).TypeHandle);
            RunClassConstructor(typeof(Dialogs).TypeHandle);
            RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
            RunClassConstructor(typeof(Menus).TypeHandle);
            RunClassConstructor(typeof(TeeEdit.Units.TeeEdit).TypeHandle);
            RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RunClassConstructor(typeof(ActnList).TypeHandle);
            RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
            RunClassConstructor(typeof(Series.Units.Series).TypeHandle);
            RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RunClassConstructor(typeof(TeeProcs.Units.TeeProcs).TypeHandle);
            RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
            RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            RunClassConstructor(typeof(ImgList).TypeHandle);
            RunClassConstructor(typeof(ToolWin).TypeHandle);
            RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            RunClassConstructor(typeof(TeeScroB.Units.TeeScroB).TypeHandle);
            RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            // If this constructor was itself reached from Legend's, this call returns immediately.
            // Legend's constants still work here, because consts need no initialization.
            RunClassConstructor(typeof(Legend.Units.Legend).TypeHandle);
            RunClassConstructor(typeof(groupbydata.Units.groupbydata).TypeHandle);
            RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            RunClassConstructor(typeof(LraTime.Units.LraTime).TypeHandle);
            RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            RunClassConstructor(typeof(Buttons).TypeHandle);
            RunClassConstructor(typeof(metadata.Units.metadata).TypeHandle);
            RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            RunClassConstructor(typeof(JPEGWorkarounds.Units.JPEGWorkarounds).TypeHandle);
            RunClassConstructor(typeof(LegendDlg.Units.LegendDlg).TypeHandle);
            RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
            RunClassConstructor(typeof(Lra_Colors.Units.Lra_Colors).TypeHandle);
            RunClassConstructor(typeof(TeeTools.Units.TeeTools).TypeHandle);
            RunClassConstructor(typeof(FrameMsrNameProps.Units.FrameMsrNameProps).TypeHandle);
            RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
            RunClassConstructor(typeof(Variants).TypeHandle);
            RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            RunClassConstructor(typeof(Clipbrd).TypeHandle);
            RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
            RunClassConstructor(typeof(UIInfoMsr.Units.UIInfoMsr).TypeHandle);
            RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
            RunClassConstructor(typeof(TeCanvas.Units.TeCanvas).TypeHandle);
            RunClassConstructor(typeof(Types).TypeHandle);
            RunClassConstructor(typeof(ValuesData.Units.ValuesData).TypeHandle);
            RunClassConstructor(typeof(data.Units.data).TypeHandle);
            RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
            // Reached only after every unit above has been triggered; a unit still partway through
            // a cycle back to this one may not be fully set up yet.
            InitializeUnit();
        }

        /// <summary>
        /// A first direct call runs this body twice: once through the static constructor and once
        /// for the caller.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
}
