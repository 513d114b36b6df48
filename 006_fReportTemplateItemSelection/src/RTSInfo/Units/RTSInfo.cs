/*
 * Runs the static initialization of every unit this one depends on, in a fixed order, and then
 * calls its own Initialize hook.
 */
namespace RTSInfo.Units
{
	public sealed class RTSInfo
	{
		private static class UnitTypes
		{
			/// <summary>
			/// Holds a field of type TRtsInfo only as a reference to that type; it is private and
			/// never read here.
			/// </summary>
			private static TRtsInfo TRtsInfo;
		}

		static RTSInfo()
		{
			// The first call names this class itself while its own static constructor is running.
			// The runtime does not run a static constructor twice, so this call returns without
			// effect.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTSInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioDoc.Units.ScenarioDoc).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_XMLTree.Units.RG_XMLTree).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.RTSWrapperLib.Units.RTSWrapper).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_Constants.Units.RG_Constants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			// Initialize runs only after every listed unit has been initialized. Its body is
			// empty, so the call does nothing.
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
