/*
 * Holds the flow form unit class, with a private nested class declaring TFlowForm and
 * TChartTitleTrimmer fields; loading it runs an empty Initialization.
 */
namespace FlowForm.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl.Units;

    public static class FlowForm
    {
        private static class UnitTypes
        {
            public static TFlowForm TFlowForm;
            public static TChartTitleTrimmer TChartTitleTrimmer;
        }

        static FlowForm()
        {
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
