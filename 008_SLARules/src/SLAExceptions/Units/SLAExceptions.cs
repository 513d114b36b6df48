/*
 * Runs the System unit's class constructor, then the empty InitializeUnit; the nested UnitTypes
 * class holds a single TSLAException field.
 */
namespace SLAExceptions.Units {
    using System.Runtime.CompilerServices;
    
    
    public sealed class SLAExceptions {
        
        static SLAExceptions() {
            RuntimeHelpers.RunClassConstructor(typeof(SLAExceptions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }

        private sealed class UnitTypes {
            
            private TSLAException TSLAException;
        }
    }
}
