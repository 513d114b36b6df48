/*
 * Forces the static constructors of the system, VCL, data-access and cx grid, editor and container
 * types, plus QGridMemoryDataSource and LegendMatrix, to run before ColumnWidthForm finishes its
 * own type initialization. The static constructor calls RuntimeHelpers.RunClassConstructor on each
 * type in a fixed order, then calls Initialization, which does nothing here. RunClassConstructor
 * runs a type's static constructor only if it has not run yet, so types already initialized
 * elsewhere are skipped. UnitTypes declares one private field each for TLocalGridList,
 * ESelectableItemsColumnWithFrm and TSelectableItemsColumnWithFrm.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace ColumnWidthForm.Units
{
    public sealed partial class ColumnWidthForm
    {
        /// <summary>
        /// The runtime runs this once per application domain, the first time ColumnWidthForm is
        /// used; an exception from any listed initializer propagates out and leaves
        /// ColumnWidthForm's own initializer failed.
        /// </summary>
        static ColumnWidthForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ColumnWidthForm).TypeHandle);
            // The calls run in list order, so System, Windows, Messages and SysUtils are
            // initialized before the VCL and cx types further down; moving a line changes which
            // initializer runs first.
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
            // These two project types come before the cx types, so their static constructors run
            // first unless something has already triggered the cx types.
            RuntimeHelpers.RunClassConstructor(typeof(QGridMemoryDataSource.Units.QGridMemoryDataSource).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LegendMatrix.Units.LegendMatrix).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxCustomData.Units.cxCustomData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxFilter.Units.cxFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxData.Units.cxData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxDataStorage.Units.cxDataStorage).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxDBData.Units.cxDBData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridLevel.Units.cxGridLevel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomView.Units.cxGridCustomView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridTableView.Units.cxGridTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridDBTableView.Units.cxGridDBTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGrid.Units.cxGrid).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGroupBox.Units.cxGroupBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            // Reached only after every listed type has initialized without throwing.
            Initialization();
        }

        public static void Initialization()
        {
        }

        /// <summary>
        /// Groups one private field per type, each declared with a name identical to its type.
        /// </summary>
        private sealed class UnitTypes
        {
            private TLocalGridList TLocalGridList;
            private ESelectableItemsColumnWithFrm ESelectableItemsColumnWithFrm;
            private TSelectableItemsColumnWithFrm TSelectableItemsColumnWithFrm;
        }
    }
}
