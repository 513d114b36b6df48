/*
 * Brings up the units the threshold types depend on: the static constructor runs the class
 * constructors of System, SysUtils, PCLoggerFactory, LraConstants, SLAExceptions,
 * SLAThresholdsInf, SLAConstants and Lra_Functions in that order, then calls the empty
 * InitializeUnit. UnitTypes holds one field each for SLAThreshold, SLAThresholdsContainer and
 * ThresholdsComparer.
 */
namespace SLAThresholds.Units {
    using System.Runtime.CompilerServices;
    
    
    public sealed class SLAThresholds {
        
        /// <summary>
        /// SLAExceptions runs here before SLAConstants, the reverse of the SLARules unit's order;
        /// each class constructor runs once, whichever unit reaches it first.
        /// </summary>
        static SLAThresholds() {
            RuntimeHelpers.RunClassConstructor(typeof(SLAThresholds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAExceptions.Units.SLAExceptions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAThresholdsInf.Units.SLAThresholdsInf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAConstants.Units.SLAConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }

        private sealed class UnitTypes {
            
            private SLAThreshold SLAThreshold;
            
            private SLAThresholdsContainer SLAThresholdsContainer;
            
            private ThresholdsComparer ThresholdsComparer;
        }
    }
}
