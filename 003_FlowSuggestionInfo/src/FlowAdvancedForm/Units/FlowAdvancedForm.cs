namespace FlowAdvancedForm.Units {
using Borland.Delphi;
using Borland.Delphi.Classes;
using LraBaseForm.Units;
using LraChart.Units;
using VCLWinFormsWorkarounds.Units;
using FlowSettings.Units;
using Borland.Vcl;
using LraProgress.Units;
using Borland.Vcl.Classes;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.CustomCombo;
using Borland.Vcl.Db;
using MainUnitInf.Units;
using FlowConstants.Units;
using Borland.Vcl.Dialogs;
using Lra_Functions.Units;
using Borland.Vcl.ExtCtrls;
using LraHelpDefs.Units;
using Borland.Vcl.Imaging.GIFImg;
using Borland.Vcl.Mask;
using Borland.Vcl.NetControl;
using Borland.Vcl.Registry;
using TriStateTreeView.Controls;
using Borland.Vcl.Samples.Spin;
using Borland.Vcl.Menus;
using LraResult.Units;
using TreeListWrapperLib;
using WebBrowserWrapperLib.Controls;
using cxDBData.Units;
using cxGridWrapperLib;
using FlowSettingsFactory.Units;


/// <summary>
/// Unit holder for the advanced settings form type; the class itself carries no instance state.
/// </summary>
public sealed class FlowAdvancedForm {
	/// <summary>
	/// Runs once, on first access to a static member, so Initialization needs no guard against a
	/// second call from here.
	/// </summary>
	static FlowAdvancedForm() {
		Initialization();
	}

	class TypeReferences {
		TFlowAdvancedForm TFlowAdvancedForm;
	}
	/// <summary>
	/// Empty: loading this unit sets up no shared state.
	/// </summary>
	public static void Initialization() {
	}
}
} // End of FlowAdvancedForm.Units namespace
