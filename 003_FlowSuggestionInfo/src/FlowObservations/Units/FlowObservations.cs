/*
 * Holds the flow observations unit class. A private nested class declares a TObservations field,
 * and the static constructor runs Initialization, whose body is empty, once on first access.
 */
namespace FlowObservations.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using FlowConstants.Units;
    using FlowObservation.Units;
    using LraChart.Units;

    public static class FlowObservations
    {
        private static class UnitTypes
        {
            public static TObservations TObservations;
        }

        static FlowObservations()
        {
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
