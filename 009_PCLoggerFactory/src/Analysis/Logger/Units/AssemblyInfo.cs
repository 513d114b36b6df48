using System.Resources;

namespace Analysis.Logger.Units
{
    public sealed class AssemblyInfo
    {
        /// <summary>
        /// Dependent units, including the constants unit, are set up before Init runs.
        /// </summary>
        static  AssemblyInfo()
        {
            // Static Constructor Invocation
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfoConstants.Units.AssemblyInfoConstants).TypeHandle);
            Init();
        }

        ///
        /// Supports Borland Delphi infrastructure and is not intended to be used directly from your code.
        /// 
        public static void Init()
        {
        }
    }
}
