namespace Analysis.SLA.Units {
    using System.Runtime.CompilerServices;
    
    public sealed class AssemblyInfo {
        static AssemblyInfo() {
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfoConstants.Units.AssemblyInfoConstants).TypeHandle);
            InitializeUnit();
        }

        public static void InitializeUnit() {
        }
    }
}
