/*
 * Holds the shared GlobalForm reference for TfmReportTemplateItemSelection and controls its
 * lifetime at type level. The static constructor sets GlobalForm to null, runs the static
 * constructors of the VCL, cx grid and editor types, QGridMemoryDataSource, LegendMatrix and
 * cxCheckBox in list order, and then passes Finalization as a _FinalizeHandler delegate to a
 * System method. Finalization frees GlobalForm if it is set and clears the field. Initialization
 * is empty, so the listed type initializers and the handler registration do all the setup work.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace fReportTemplateItemSelection.Units
{
    public sealed class fReportTemplateItemSelection
    {
        /// <summary>
        /// Internal static field, so code elsewhere in the assembly can set and read it;
        /// Finalization frees whatever form it holds.
        /// </summary>
        internal static TfmReportTemplateItemSelection GlobalForm;
        static fReportTemplateItemSelection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(fReportTemplateItemSelection).TypeHandle);
            {
                // Null is stored before any listed type's initializer runs, so GlobalForm is null
                // until other code assigns it.
                GlobalForm = null;
            }
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxStyles.Units.cxStyles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxCustomData.Units.cxCustomData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGraphics.Units.cxGraphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxFilter.Units.cxFilter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxData.Units.cxData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxDataStorage.Units.cxDataStorage).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxEdit.Units.cxEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxDBData.Units.cxDBData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxContainer.Units.cxContainer).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGroupBox.Units.cxGroupBox).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridTableView.Units.cxGridTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridDBTableView.Units.cxGridDBTableView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridLevel.Units.cxGridLevel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxClasses.Units.cxClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxControls.Units.cxControls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGridCustomView.Units.cxGridCustomView).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxGrid.Units.cxGrid).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxTextEdit.Units.cxTextEdit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(QGridMemoryDataSource.Units.QGridMemoryDataSource).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LegendMatrix.Units.LegendMatrix).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(cxCheckBox.Units.cxCheckBox).TypeHandle);
            // Finalization is not called anywhere in this file; it is handed over here as a
            // _FinalizeHandler delegate, so when it runs depends on that System method.
            // Registration happens after every listed type is initialized, so a failing
            // initializer above leaves it unregistered.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        /// <summary>
        /// Does nothing when GlobalForm is null, which makes a second call harmless: the first call
        /// clears the field.
        /// </summary>
        public static void Finalization()
        {
            if (GlobalForm != null)
            {
                // Any exception thrown by Free is caught and discarded, so Finalization itself
                // never throws from this step.
                try
                {
                    GlobalForm.Free();
                }
                catch
                {
                }

                // Runs whether or not Free threw, so GlobalForm never keeps pointing at a form
                // that has been passed to Free.
                GlobalForm = null;
            }

        }

        /// <summary>
        /// Runs last in the static constructor, after the finalization handler is registered.
        /// </summary>
        public static void Initialization()
        {
        }

        /// <summary>
        /// Private fields for EReportItemsGridList, TReportItemsGridList and
        /// TfmReportTemplateItemSelection, each named after its type.
        /// </summary>
        private sealed class UnitTypes
        {
            private EReportItemsGridList EReportItemsGridList;
            private TReportItemsGridList TReportItemsGridList;
            private TfmReportTemplateItemSelection TfmReportTemplateItemSelection;
        }
    }
}
