/*
 * Gives the InputSupplierInf unit a static class: its static constructor calls the empty
 * Initialization once, before the class is first used, and TypeReferences names IInputSupplier.
 */
namespace InputSupplierInf.Units {
using Borland.Delphi;
using FlowAnalysisInputs.Units;
using filterdata.Units;
using StatisticClasses.Units;
using TimeRangeSuggestions.Units;
using LraChart.Units;
using LraProgress.Units;
using FlowLegendItems.Units;
using FlowException.Units;
using LraBaseForm.Units;


public sealed class InputSupplierInf {
	static InputSupplierInf() {
		Initialization();
	}

	class TypeReferences {
		IInputSupplier IInputSupplier;
	}
	public static void Initialization() {
	}
}
} // End of InputSupplierInf.Units namespace
