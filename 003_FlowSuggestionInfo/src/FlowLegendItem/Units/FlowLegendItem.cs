/*
 * Holds the FlowLegendItem unit's static class: a static constructor calling an empty
 * Initialization, plus a TFlowLegendItem type reference.
 */
namespace FlowLegendItem.Units {
using Borland.Delphi;
using Borland.Vcl;
using VCLWinFormsWorkarounds.Units;


public sealed class FlowLegendItem {
	static FlowLegendItem() {
		Initialization();
	}

	class TypeReferences {
		TFlowLegendItem TFlowLegendItem;
	}
	public static void Initialization() {
	}
}
} // End of FlowLegendItem.Units namespace
