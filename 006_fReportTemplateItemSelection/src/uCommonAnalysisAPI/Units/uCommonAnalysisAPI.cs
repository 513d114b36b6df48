/*
 * Initializes System and SysUtils, then gives TCommonAnalysisAPI._lock a new object through
 * Initialization; ReportItemFilterForm's static constructor is one caller that triggers this.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace uCommonAnalysisAPI.Units
{
    public sealed class uCommonAnalysisAPI
    {
        static uCommonAnalysisAPI()
        {
            RuntimeHelpers.RunClassConstructor(typeof(uCommonAnalysisAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
            // Each call stores a fresh object; the static constructor makes the first call.
            TCommonAnalysisAPI._lock = new object();
        }

        private sealed class UnitTypes
        {
            private TDelphiAnalysisAPI TDelphiAnalysisAPI;
            private TCommonAnalysisAPI TCommonAnalysisAPI;
        }
    }
}
