/*
 * Brings up the system, VCL and cx style, data, editor, grid, list box and drop-down types, then
 * ColumnWidthForm and Types, before eReportSelectedItemsForm's empty Initialization step runs. The
 * static constructor calls RuntimeHelpers.RunClassConstructor for each type in list order; a type
 * whose initializer has already run is skipped, so the order here decides only first-time
 * initialization. UnitTypes declares private fields for ExceptionReportSelectedItemsForm,
 * TfmReportSelectedItemsForm and TListDragObject.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace eReportSelectedItemsForm.Units
{
    public sealed partial class eReportSelectedItemsForm
    {
        /// <summary>
        /// The runtime runs this once, on first use of eReportSelectedItemsForm; an exception from
        /// any listed type stops the sequence at that point and the later types are not initialized
        /// here.
        /// </summary>
        static eReportSelectedItemsForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(eReportSelectedItemsForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            // The cx types start with styles, custom data and graphics, so these initialize before
            // the grid, list box and editor types listed later.
            RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxCustomData.Units.cxCustomData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxFilter.Units.cxFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxData.Units.cxData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxDataStorage.Units.cxDataStorage).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxCheckBox.Units.cxCheckBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxRadioGroup.Units.cxRadioGroup).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridTableView.Units.cxGridTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomView.Units.cxGridCustomView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridLevel.Units.cxGridLevel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGrid.Units.cxGrid).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxListBox.Units.cxListBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxMaskEdit.Units.cxMaskEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
            // Triggers ColumnWidthForm's static constructor, which initializes its own list,
            // including QGridMemoryDataSource, LegendMatrix, Db and cxGridDBTableView. Types in
            // that list that this file also names, such as cxGrid, are already initialized by this
            // point and do not run again.
            RuntimeHelpers.RunClassConstructor(typeof(ColumnWidthForm.Units.ColumnWidthForm).TypeHandle);
            // Types comes after ColumnWidthForm, so ColumnWidthForm's initializer cannot count on
            // Types having been initialized from this path.
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            // Called only after all listed types, ColumnWidthForm included, have initialized.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private sealed class UnitTypes
        {
            private ExceptionReportSelectedItemsForm ExceptionReportSelectedItemsForm;
            private TfmReportSelectedItemsForm TfmReportSelectedItemsForm;
            private TListDragObject TListDragObject;
        }
    }
}
