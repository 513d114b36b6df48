/*
 * Forces the static initialization of the units the session-state report generator relies on, such
 * as container, docking, chart and logging units, and then calls an empty Initialize hook.
 */
namespace SessionStateRepGen.Units
{
	public sealed class SessionStateRepGen
	{
		private static class UnitTypes
		{
			/// <summary>
			/// This private field only names TSessionStateReportGenerator and is never read here.
			/// </summary>
			private static TSessionStateReportGenerator TSessionStateReportGenerator;
		}

		static SessionStateRepGen()
		{
			// Naming the class itself inside its own running static constructor has no effect,
			// since the runtime never runs a static constructor twice.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionStateRepGen).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DockContentWrapper.Units.DockContentWrapper).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
			// When ReportGraphDataSource has already initialized UIGraphToFakeGraph, this call
			// finds the work done and returns without repeating it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGraphToFakeGraph.Units.UIGraphToFakeGraph).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
