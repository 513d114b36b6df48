/*
 * Carries the FlowAnalysisInputs unit's load-time hook; the static constructor calls
 * Initialization, which is empty, so loading the class sets up no state.
 */
namespace FlowAnalysisInputs.Units {
using Borland.Delphi;
using filterdata.Units;
using LRTypes.Units;
using MyIniFiles.Units;
using LraConstants.Units;
using MainUnitInf.Units;
using LraResult.Units;
using Lra_Functions.Units;
using FlowConstants.Units;
using FlowSettings.Units;
using FlowSettingsFactory.Units;
using Borland.Vcl;
using dimension.Units;
using metadata_info.Units;
using graphmetadatainfo.Units;


public sealed class FlowAnalysisInputs {
	static FlowAnalysisInputs() {
		Initialization();
	}

	/// <summary>
	/// Declares a TFlowAnalysisInputs field in a private nested class.
	/// </summary>
	class TypeReferences {
		TFlowAnalysisInputs TFlowAnalysisInputs;
	}
	public static void Initialization() {
	}
}
} // End of FlowAnalysisInputs.Units namespace
