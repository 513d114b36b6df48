/*
 * Ensures the units that the SLA rule types rely on are initialized before this one. The static
 * constructor runs the class constructor of each listed unit in sequence, from the System unit
 * through Classes, and then calls the empty InitializeUnit, so a caller that invokes
 * InitializeUnit gets all of them initialized first. The class is partial, and its nested
 * UnitTypes class names the rule types of the unit.
 */
namespace SLARules.Units {
    using System.Runtime.CompilerServices;
    
    
    public sealed partial class SLARules {
        
        /// <summary>
        /// Order follows the list: SLAConstants and SLAExceptions are initialized before
        /// SLAThresholds and the interface units, and Classes comes last. A unit already
        /// initialized by an earlier call, including one made from another unit's constructor, is
        /// not run again.
        /// </summary>
        static SLARules() {
            RuntimeHelpers.RunClassConstructor(typeof(SLARules).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAConstants.Units.SLAConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAExceptions.Units.SLAExceptions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAThresholds.Units.SLAThresholds).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLADataProviderInf.Units.SLADataProviderInf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLAThresholdsInf.Units.SLAThresholdsInf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SLARulesInf.Units.SLARulesInf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ValuesData.Units.ValuesData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // Runs after every listed dependency, so anything placed in InitializeUnit can rely on
            // them being initialized.
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }

        /// <summary>
        /// One private field for each of fifteen types: seven rule definition types, four rule data
        /// types, two rule result types, TimeRangeRecord and SLARuleInfo.
        /// </summary>
        private sealed class UnitTypes {
            
            private SLARuleDef SLARuleDef;
            
            private SLARuleDefWithCalcDirection SLARuleDefWithCalcDirection;
            
            private SLASimpleRuleDef SLASimpleRuleDef;
            
            private SLAPercentileRuleDef SLAPercentileRuleDef;
            
            private SLALoadRuleDef SLALoadRuleDef;
            
            private SLASimpleLoadRuleDef SLASimpleLoadRuleDef;
            
            private SLAComplexLoadRuleDef SLAComplexLoadRuleDef;
            
            private SimpleRuleData SimpleRuleData;
            
            private LoadRuleData LoadRuleData;
            
            private SimpleLoadRuleData SimpleLoadRuleData;
            
            private ComplexLoadRuleData ComplexLoadRuleData;
            
            private SLASimpleRuleResult SLASimpleRuleResult;
            
            private SLALoadRuleResult SLALoadRuleResult;
            
            private TimeRangeRecord TimeRangeRecord;
            
            private SLARuleInfo SLARuleInfo;
        }
    }
}
