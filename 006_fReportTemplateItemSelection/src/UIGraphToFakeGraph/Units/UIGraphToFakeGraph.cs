/*
 * Forces the static initialization of the units UIGraphToFakeGraph relies on, mostly chart, series
 * and graphics units, then calls an empty Initialize hook.
 */
namespace UIGraphToFakeGraph.Units
{
	public sealed class UIGraphToFakeGraph
	{
		private static class UnitTypes
		{
			/// <summary>
			/// Private field naming TUIGraphToFakeGraph; it is never read here.
			/// </summary>
			private static TUIGraphToFakeGraph TUIGraphToFakeGraph;
		}

		static UIGraphToFakeGraph()
		{
			// This is a self-reference inside the running static constructor. The runtime does not
			// start it again, so the call returns at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGraphToFakeGraph).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
			// TeEngine and TeeProcs come last among the dependencies, after the LraSeries and
			// LraChartData units. The order of this list is the order in which first-time
			// initialization happens.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeProcs.Units.TeeProcs).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
