/*
 * Holds the flow findings unit class, whose static constructor runs Initialization once on first
 * use; Initialization does nothing.
 */
namespace FlowFindings.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using ScenarioSummaryErrors.Units;

    public static class FlowFindings
    {
        private static class UnitTypes
        {
            public static TFlowFindings TFlowFindings;
        }

        static FlowFindings()
        {
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
