/*
 * Declares an empty sealed class for the granularity unit, with no fields or methods. It sits
 * beside a long using list of chart, dimension and filter units that it never references itself.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using LraConstants.Units;
using Borland.Vcl.Units;
using LraBaseForm.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Lra_Functions.Units;
using LRView.Units;
using groupbydata.Units;
using Borland.Vcl.Units;
using Workarounds.Units;
using Borland.Vcl.Units;
using dimension.Units;
using LraChart.Units;
using dimension.Units;
using LraChartData.Units;
using Borland.Vcl.Units;
using LRTypes.Units;
using LraChart.Units;
using graphmetadatainfo.Units;
using Borland.Vcl.Units;
using Workarounds.Units;
using dimension.Units;
using filterdata.Units;
using TeeEngine.Units;
using data.Units;
using Lra_Functions.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;


namespace LraGranularityFrm.Units {


	public sealed class LraGranularityFrm {
		/// <summary>
		/// Nothing runs here, so touching the type triggers no initialization, order dependency or
		/// shared state.
		/// </summary>
		static LraGranularityFrm() {
		}
	} // LraGranularityFrm
} // LraGranularityFrm.Units
