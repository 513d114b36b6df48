/*
 * Holds the errors handler unit class. Its static constructor calls Initialization once, before
 * the class is first used, and Initialization's body is empty, so loading the unit sets up no
 * state.
 */
namespace ErrorsHandler.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl.Units;
    using ErrorsEngHelper.Units;
    using ErrorsHelper.Units;
    using FlowFormattingHelper.Units;
    using FlowSettings.Units;
    using FlowThread.Units;
    using LraConstants.Units;
    using LraProgress.Units;
    using LraResult.Units;
    using LraTime.Units;
    using MainUnitInf.Units;
    using Preconditions.Units;
    using ScenarioError.Units;
    using ScenarioErrors.Units;
    using ScenarioSummaryError.Units;
    using ScenarioSummaryErrors.Units;
    using SessionMgr.Units;

    public static class ErrorsHandler
    {
        private static class UnitTypes
        {
            public static TErrorsHandler TErrorsHandler;
        }

        static ErrorsHandler()
        {
            Initialization();
        }

        /// <summary>
        /// This method is public, so callers may run it again directly, but with no body that
        /// changes nothing.
        /// </summary>
        public static void Initialization()
        {
        }
    }
}
