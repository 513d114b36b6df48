/*
 * Forces the static initialization of the units this one relies on, among them
 * ReportGraphDataSource and SessionStateRepGen, and then calls an empty Initialize hook.
 */
namespace ReportCreator.Units
{
	public sealed class ReportCreator
	{
		private static class UnitTypes
		{
			private static TReportCreator TReportCreator;
		}

		static ReportCreator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportCreator).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
			// Initializing ReportGraphDataSource here also initializes SessionStateRepGen through
			// that unit's own list. By the time the SessionStateRepGen call below runs, that unit
			// is already done and the call returns at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportGraphDataSource.Units.ReportGraphDataSource).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(uCommonAnalysisAPI.Units.uCommonAnalysisAPI).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionStateRepGen.Units.SessionStateRepGen).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			Initialize();
		}

		public static void Initialize()
		{
		}
	}
}
