/*
 * Keeps one chart template tree shared by the observation-handling unit. The static constructor
 * wraps Finalization in a delegate and passes it to a System unit method, then runs Initialization
 * to create the tree. Finalization frees that same tree.
 */
namespace ObservationHandler.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl.Units;
    using FlowException.Units;
    using FlowFindings.Units;
    using FlowForm.Units;
    using FlowObservation.Units;
    using FlowObservations.Units;
    using FlowPersistency.Units;
    using filterdata.Units;
    using FindingsHTMLFormatter.Units;
    using LraChart;
    using LraChart.Units;
    using LraChartData.Units;
    using LraConstants.Units;
    using LraResult.Units;
    using LraSeries.Units;
    using LRTypes.Units;
    using MainUnitInf.Units;
    using PCLoggerFactory.Units;
    using PerformanceClass.Units;
    using Lra_Functions.Units;
    using Preconditions.Units;
    using FlowAnalysisInputs.Units;
    using FlowSettings.Units;
    using LraChartFactory.Units;
    using StatisticClasses.Units;

    public static class ObservationHandler
    {
        private static class UnitTypes
        {
            public static TObservationHandler TObservationHandler;
        }

        /// <summary>
        /// Because this field is internal, other code in the assembly reads this shared instance.
        /// It stays null until the static constructor has run Initialization.
        /// </summary>
        internal static TLra_ChartTemplateTree ChartTemplateTree;

        static ObservationHandler()
        {
            // The delegate is built and handed over before Initialization runs, so the handler
            // exists before the tree is created.
            _FinalizeHandler handler1 = new _FinalizeHandler(Finalization);
            global::Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75( handler1 );
            Initialization();
        }

        public static void Finalization()
        {
            ChartTemplateTree.Free();
        }

        public static void Initialization()
        {
            ChartTemplateTree = new TLra_ChartTemplateTree();
        }
    }
}
