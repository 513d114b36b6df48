/*
 * Holds the legend's layout and sort constants and, when the type is first initialized, triggers
 * the static constructors of the units it depends on, in the order listed, before calling
 * InitializeUnit. The constants need none of that setup, because each const value is compiled into
 * every place that uses it. A RunClassConstructor call runs a type's static constructor only if it
 * has not run yet, so units already initialized elsewhere are skipped. The order of the list
 * decides which of the remaining units start first.
 */
namespace Legend.Units
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LRTypes;
    using static System.Runtime.CompilerServices.RuntimeHelpers;

    public sealed class Legend
    {
        /// <summary>
        /// A byte constant, so its value stays within 0 to 255; in C# arithmetic a byte is promoted
        /// to int, so sums that use it do not wrap at 255.
        /// </summary>
        public const byte TEMP_LEGEND_COLUMNS_HORIZOTICAL_SPACE = 3;
        /// <summary>
        /// Set to the CT_AVG member of TColumnTypes; because it is const, callers compiled against
        /// it keep this value until they are rebuilt.
        /// </summary>
        public const TColumnTypes DEFAULT_SORT_COLUMN = TColumnTypes.CT_AVG;
        public const byte LINE_WIDTH_ADDITION_IF_SELECTED = 3;

        /// <summary>
        /// The runtime runs this once, on the first access to a non-const static member such as
        /// InitializeUnit; reading a const never triggers it.
        /// </summary>
        static Legend()
        {
            // This type's own static constructor is already running on this thread, so the call
            // returns without running it a second time.
            RunClassConstructor(typeof(Legend).TypeHandle);
            RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RunClassConstructor(typeof(Windows).TypeHandle);
            RunClassConstructor(typeof(Messages).TypeHandle);
            RunClassConstructor(typeof(SysUtils).TypeHandle);
            RunClassConstructor(typeof(Classes).TypeHandle);
            RunClassConstructor(typeof(Graphics).TypeHandle);
            RunClassConstructor(typeof(Controls).TypeHandle);
            RunClassConstructor(typeof(Forms).TypeHandle);
            RunClassConstructor(typeof(Dialogs).TypeHandle);
            RunClassConstructor(typeof(Contnrs).TypeHandle);
            RunClassConstructor(typeof(ComCtrls).TypeHandle);
            RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RunClassConstructor(typeof(ImgList).TypeHandle);
            RunClassConstructor(typeof(Menus).TypeHandle);
            RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RunClassConstructor(typeof(Math).TypeHandle);
            RunClassConstructor(typeof(IniFiles).TypeHandle);
            RunClassConstructor(typeof(ActnList).TypeHandle);
            RunClassConstructor(typeof(Variants).TypeHandle);
            RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
            RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
            RunClassConstructor(typeof(ToolWin).TypeHandle);
            RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
            RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
            RunClassConstructor(typeof(Series.Units.Series).TypeHandle);
            RunClassConstructor(typeof(LegendDlg.Units.LegendDlg).TypeHandle);
            RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            RunClassConstructor(typeof(LegendColumns.Units.LegendColumns).TypeHandle);
            RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            RunClassConstructor(typeof(FrameMsrNameProps.Units.FrameMsrNameProps).TypeHandle);
            RunClassConstructor(typeof(LegendColorsMgr.Units.LegendColorsMgr).TypeHandle);
            RunClassConstructor(typeof(BreakdownMgrData.Units.BreakdownMgrData).TypeHandle);
            // The cx-prefixed units run from here through cxButtonEdit, with QGridMemoryDataSource
            // and QGridStateSaver placed among them, so those two start after the grid units
            // listed before them.
            RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
            RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
            RunClassConstructor(typeof(cxCustomData.Units.cxCustomData).TypeHandle);
            RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            RunClassConstructor(typeof(cxFilter.Units.cxFilter).TypeHandle);
            RunClassConstructor(typeof(cxData.Units.cxData).TypeHandle);
            RunClassConstructor(typeof(cxDataStorage.Units.cxDataStorage).TypeHandle);
            RunClassConstructor(typeof(cxGridCustomView.Units.cxGridCustomView).TypeHandle);
            RunClassConstructor(typeof(cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
            RunClassConstructor(typeof(cxGridTableView.Units.cxGridTableView).TypeHandle);
            RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
            RunClassConstructor(typeof(cxGridLevel.Units.cxGridLevel).TypeHandle);
            RunClassConstructor(typeof(cxGrid.Units.cxGrid).TypeHandle);
            RunClassConstructor(typeof(QGridMemoryDataSource.Units.QGridMemoryDataSource).TypeHandle);
            RunClassConstructor(typeof(cxCheckBox.Units.cxCheckBox).TypeHandle);
            RunClassConstructor(typeof(QGridStateSaver.Units.QGridStateSaver).TypeHandle);
            RunClassConstructor(typeof(cxButtonEdit.Units.cxButtonEdit).TypeHandle);
            RunClassConstructor(typeof(Clipbrd).TypeHandle);
            // LraBreakdownForm's own list triggers Legend. When that happens while this
            // constructor is still running on the same thread, the runtime returns at once instead
            // of waiting, so the mutual reference does not block. Either unit may then see the
            // other only partly initialized.
            RunClassConstructor(typeof(LraBreakdownForm.Units.LraBreakdownForm).TypeHandle);
            RunClassConstructor(typeof(UIInfoMsr.Units.UIInfoMsr).TypeHandle);
            RunClassConstructor(typeof(Types).TypeHandle);
            RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
            RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
            RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
            RunClassConstructor(typeof(LraSingleChartFrm.Units.LraSingleChartFrm).TypeHandle);
            RunClassConstructor(typeof(VCLHack.Units.VCLHack).TypeHandle);
            RunClassConstructor(typeof(ValuesData.Units.ValuesData).TypeHandle);
            RunClassConstructor(typeof(Lra_Colors.Units.Lra_Colors).TypeHandle);
            RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
            RunClassConstructor(typeof(SeriesDescribeUI.Units.SeriesDescribeUI).TypeHandle);
            RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            // Called last, after every dependency above has been triggered, except any dependency
            // still partway through a cycle back to Legend.
            InitializeUnit();
        }

        /// <summary>
        /// Public, so it can be called directly. A first direct call runs the static constructor,
        /// which calls this method, so the body runs once from the constructor and once more for
        /// the caller.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
}
