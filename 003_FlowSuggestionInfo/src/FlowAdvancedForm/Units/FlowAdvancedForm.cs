/*
 * Supplies the FlowAdvancedForm unit's static class; the static constructor runs Initialization
 * once, before the class is first used, and Initialization has no body.
 */
namespace FlowAdvancedForm.Units {
using Borland.Delphi;
using LraBaseForm.Units;
using LraChart.Units;
using VCLWinFormsWorkarounds.Units;
using FlowSettings.Units;
using Borland.Vcl;
using LraProgress.Units;
using MainUnitInf.Units;
using FlowConstants.Units;
using Lra_Functions.Units;
using LraHelpDefs.Units;
using LraResult.Units;
using cxDBData.Units;
using FlowSettingsFactory.Units;


public sealed class FlowAdvancedForm {
	static FlowAdvancedForm() {
		Initialization();
	}

	/// <summary>
	/// Names TFlowAdvancedForm through a private field.
	/// </summary>
	class TypeReferences {
		TFlowAdvancedForm TFlowAdvancedForm;
	}
	public static void Initialization() {
	}
}
} // End of FlowAdvancedForm.Units namespace
