/*
 * Declares the sealed unit class for the LraGraphSettings namespace. Its only member is an empty
 * static constructor. Its using list names LrGraphsSetting.Units, while that unit in turn names
 * LraGraphSettings, so the two settings units refer to each other.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using LRView.Units;
using LraBaseForm.Units;
using LrGraphsSetting.Units;
using LraChart.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraHelpDefs.Units;
using Borland.Vcl.Units;
using dimension.Units;
using LraBaseForm.Units;
using LraChart.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using VCLHack.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using dimension.Units;
using LraHelpDefs.Units;
using Borland.Vcl.Units;
using dimension.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraHelpDefs.Units;


namespace LraGraphSettings.Units {


	public sealed class LraGraphSettings {
		/// <summary>
		/// This static constructor is empty, so loading the type causes no setup work and no side
		/// effects.
		/// </summary>
		static LraGraphSettings() {
		}
	} // LraGraphSettings
} // LraGraphSettings.Units
