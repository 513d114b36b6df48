/*
 * Hosts the FlowGraphHelper unit's static class, which imports chart, series, SLA and settings
 * namespaces but keeps no shared state: the static constructor only calls Initialization, which
 * does nothing.
 */
namespace FlowGraphHelper.Units {
using Borland.Delphi;
using LraChart.Units;
using TeeTools.Units;
using LRView.Units;
using Chart.Units;
using TeEngine.Units;
using LraChartForm.Units;
using TeeProcs.Units;
using Borland.Vcl;
using Series.Units;
using LraResult.Units;


using FlowSettings.Units;
using PCLoggerFactory.Units;
using FlowException.Units;
using LraConstants.Units;
using LraHelpDefs.Units;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using cxDBData.Units;
using FlowFactories.Units;
using FlowFormattingHelper.Units;
using SLARulesInf.Units;
using SLASupervisorInf.Units;
using MainUnitInf.Units;
using SLARules.Units;
using FlowConstants.Units;


public sealed class FlowGraphHelper {
	static FlowGraphHelper() {
		Initialization();
	}

	class TypeReferences {
		/// <summary>
		/// Typed TFlowGraphHelper; the nested class is private, so code outside FlowGraphHelper
		/// cannot reach this field.
		/// </summary>
		TFlowGraphHelper TFlowGraphHelper;
	}
	public static void Initialization() {
	}
}
} // End of FlowGraphHelper.Units namespace
