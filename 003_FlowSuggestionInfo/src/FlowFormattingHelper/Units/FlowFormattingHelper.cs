/*
 * Defines the FlowFormattingHelper unit's static class, with a static constructor that calls an
 * empty Initialization and a TFlowFormattingHelper type reference.
 */
namespace FlowFormattingHelper.Units {
using Borland.Delphi;
using DataProviderInf.Units;
using FlowFactories.Units;
using Workarounds.Units;
using Borland.Vcl;


public sealed class FlowFormattingHelper {
	static FlowFormattingHelper() {
		Initialization();
	}

	class TypeReferences {
		TFlowFormattingHelper TFlowFormattingHelper;
	}
	public static void Initialization() {
	}
}
} // End of FlowFormattingHelper.Units namespace
