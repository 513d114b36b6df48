/*
 * Provides the FlowSuggestionInfo unit's static class, which refers to TFlowSuggestionInfo and
 * TFlowFormCellInfo and whose Initialization, run by the static constructor, is empty.
 */
namespace FlowSuggestionInfo.Units {
using Borland.Delphi;
using LRTypes.Units;


public sealed class FlowSuggestionInfo {
	static FlowSuggestionInfo() {
		Initialization();
	}

	class TypeReferences {
		TFlowSuggestionInfo TFlowSuggestionInfo;
		TFlowFormCellInfo TFlowFormCellInfo;
	}
	public static void Initialization() {
	}
}
} // End of FlowSuggestionInfo.Units namespace
