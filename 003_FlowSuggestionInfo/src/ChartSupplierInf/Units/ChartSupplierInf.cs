/*
 * Gives the ChartSupplierInf unit a static class whose constructor runs an empty Initialization
 * and whose nested class refers to IChartSupplier.
 */
namespace ChartSupplierInf.Units {
using Borland.Delphi;
using LraChart.Units;
using filterdata.Units;
using FlowObservation.Units;
using FlowAnalysisInputs.Units;


public sealed class ChartSupplierInf {
	static ChartSupplierInf() {
		Initialization();
	}

	class TypeReferences {
		IChartSupplier IChartSupplier;
	}
	public static void Initialization() {
	}
}
} // End of ChartSupplierInf.Units namespace
