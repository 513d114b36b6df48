/*
 * Runs the type initializers of the units ErrorsEngHelper depends on, in a fixed order, whenever
 * this class's own static constructor runs. Calling the empty Initialize method from outside
 * starts that chain, because a class with an explicit static constructor has that constructor run
 * before any of its static members is first used. Each RunClassConstructor call returns at once
 * for a unit that is already initialized, so overlapping chains from other units still run each
 * initializer only once.
 */
using ADOInt.Units;
using PCLoggerFactory.Units;
using ScenarioErrorFactory.Units;
using LraProgress.Units;
using ErrorsHelper.Units;
using ScenarioErrors.Units;
using ADODB.Units;
using LRTypes.Units;
using LraConstants.Units;
using ScenarioSummaryErrors.Units;
using ScenarioSummaryError.Units;
using Borland.Vcl.Units;
using Lra_Functions.Units;
using Borland.Delphi.Units;

namespace ErrorsEngHelper.Units
{
    public sealed class ErrorsEngHelper
    {
        
        /// <summary>
        /// Has no body; its effect is that calling it forces the static constructor below to run
        /// first. That constructor also calls it as its last step.
        /// </summary>
        public static void Initialize()
        {
        }
        
        /// <summary>
        /// Holds nothing but a field typed as a class of this unit.
        /// </summary>
        private static class UnitTypes
        {
            /// <summary>
            /// Private inside a private class with no code, so nothing can assign it and it keeps
            /// its default value.
            /// </summary>
            private static TErrorsEngHelper TErrorsEngHelper;
        }
        
        /// <summary>
        /// Order matters: a unit listed earlier is fully initialized before one listed later
        /// starts, unless it is already being initialized further up the same thread.
        /// </summary>
        static ErrorsEngHelper()
        {
            // Names this class itself, whose initializer is already running on this thread, so the
            // runtime returns without entering it again.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsEngHelper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraProgress.Units.LraProgress).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioErrorFactory.Units.ScenarioErrorFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsHelper.Units.ErrorsHelper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioSummaryErrors.Units.ScenarioSummaryErrors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioSummaryError.Units.ScenarioSummaryError).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioErrors.Units.ScenarioErrors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADOInt).TypeHandle);
            // Runs after every listed unit is initialized, so code placed in Initialize can rely
            // on all of them.
            Initialize();
        }
    }
}
