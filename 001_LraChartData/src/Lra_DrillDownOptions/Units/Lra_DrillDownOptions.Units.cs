/*
 * Declares an empty sealed unit class for the drill-down options. Its only member is a static
 * constructor with no body, so the class holds no state and offers no callable behaviour of its
 * own.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Lra_Functions.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraConstants.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using TeeEngine.Units;
using LraSeries.Units;
using LraChart.Units;
using LraConstants.Units;
using Borland.Vcl.Units;
using LraChartData.Units;
using Borland.Vcl.Units;
using LraHelpDefs.Units;
using data.Units;
using ValuesData.Units;
using Borland.Vcl.Units;
using Workarounds.Units;
using LraResult.Units;


namespace Lra_DrillDownOptions.Units {


	public sealed class Lra_DrillDownOptions {
	   /// <summary>
	   /// Nothing happens on first access to the type, since this constructor has no statements.
	   /// </summary>
	   static Lra_DrillDownOptions() {
	   }
	} // Lra_DrillDownOptions
} // Lra_DrillDownOptions.Units
