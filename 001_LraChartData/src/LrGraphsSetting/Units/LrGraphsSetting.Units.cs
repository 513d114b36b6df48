/*
 * Declares a sealed unit class whose only member is a static constructor with an empty body.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using LraGraphSettings;
using Borland.Vcl.Units;
using LRView.Units;
using LraGraphSettings.Units;
using VCLHack.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraChart.Units;
using LraHelpDefs.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using dimension.Units;
using dimension.Units;
using LraHelpDefs.Units;
using Borland.Vcl.Units;
using LraHelpDefs.Units;
using Borland.Vcl.Units;


namespace LrGraphsSetting.Units {


	public sealed class LrGraphsSetting {
	   /// <summary>
	   /// The body is empty, so first use of the type runs no setup and has no side effects.
	   /// </summary>
	   static LrGraphsSetting() {
	   }
	} // LrGraphsSetting
} // LrGraphsSetting.Units
