/*
 * Runs the static constructors of the core VCL types and then of FilterGridForm,
 * graphmetadatainfo, filterdata, dimension, Math, LraHelpDefs, LRTypes, uCommonAnalysisAPI,
 * GeneralClasses and Grids before calling ReportItemFilterForm's empty Initialization step. Each
 * RunClassConstructor call starts a type initializer only if it has not already run, so the list
 * fixes an order without repeating work. UnitTypes declares private fields for ERIFilterForm and
 * TRIFilterForm.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace ReportItemFilterForm.Units
{
    public sealed class ReportItemFilterForm
    {
        static ReportItemFilterForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ReportItemFilterForm).TypeHandle);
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
            RuntimeHelpers.RunClassConstructor(typeof(FilterGridForm.Units.FilterGridForm).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraHelpDefs.Units.LraHelpDefs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            // Through this call, uCommonAnalysisAPI's static constructor stores a new object in
            // TCommonAnalysisAPI._lock, so that field is set before Initialization below is
            // called.
            RuntimeHelpers.RunClassConstructor(typeof(uCommonAnalysisAPI.Units.uCommonAnalysisAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
            // Reached only if none of the twenty initializers above throws.
            Initialization();
        }

        public static void Initialization()
        {
        }

        private sealed class UnitTypes
        {
            private ERIFilterForm ERIFilterForm;
            private TRIFilterForm TRIFilterForm;
        }
    }
}
