using Borland.Delphi.Units;
using AssemblyInfoConstants.Units;

namespace Analysis.ChartUI.Units
{
    public sealed class AssemblyInfo
    {
        
        public static void Initialize()
        {
        }
        
        static AssemblyInfo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfoConstants.Units.AssemblyInfoConstants).TypeHandle);
            Initialize();
        }
    }
}
