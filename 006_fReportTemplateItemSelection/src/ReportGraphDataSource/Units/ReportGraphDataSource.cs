/*
 * Forces, in the listed order, the static initialization of every unit the graph data source
 * relies on. These include chart, filter, dimension and series units and several VCL units, and an
 * empty Initialize hook is called last. Each static constructor runs at most once, so a unit
 * reached through several paths is set up only at its first request.
 */
namespace ReportGraphDataSource.Units
{
	public sealed class ReportGraphDataSource
	{
		private static class UnitTypes
		{
			/// <summary>
			/// The private TReportGraphDataSource field only names that type and is never read
			/// here.
			/// </summary>
			private static TReportGraphDataSource TReportGraphDataSource;
		}

		static ReportGraphDataSource()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportGraphDataSource).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Chart.Units.Chart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
			// Order matters here: UIGraphToFakeGraph is initialized before SessionStateRepGen,
			// which lists it again. When SessionStateRepGen reaches it, the work is already done
			// and that call returns immediately.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGraphToFakeGraph.Units.UIGraphToFakeGraph).TypeHandle);
			// RTSInfo in turn initializes its own list, including Forms, RTSWrapper and LogUtils,
			// none of which this list names directly.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RTSInfo.Units.RTSInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionStateRepGen.Units.SessionStateRepGen).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartViewFactory.Units.LraChartViewFactory).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeProcs.Units.TeeProcs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			// Initialize is reached only after all the units above, and its body is empty.
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
