/*
 * Declares the FlowLegendItems unit's static class, whose static constructor runs an empty
 * Initialization and which refers to TFlowLegendItems.
 */
namespace FlowLegendItems.Units {
using Borland.Delphi;
using FlowLegendItem.Units;


public sealed class FlowLegendItems {
	static FlowLegendItems() {
		Initialization();
	}

	class TypeReferences {
		TFlowLegendItems TFlowLegendItems;
	}
	public static void Initialization() {
	}
}
} // End of FlowLegendItems.Units namespace
