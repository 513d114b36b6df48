/*
 * Provides the FlowFactories unit's static class; its static constructor runs the empty
 * Initialization, and its nested TypeReferences class holds a TFlowFactories field.
 */
namespace FlowFactories.Units {
using Borland.Delphi;
using MyIniFiles.Units;
using FlowConstants.Units;
using Borland.Vcl;
using InputSupplierInf.Units;
using Lra_Functions.Units;
using DataProviderInf.Units;
using PCLoggerFactory.Units;
using ChartSupplierInf.Units;
using LraConstants.Units;
using TimeRangeSuggestorInf.Units;


public sealed class FlowFactories {
	static FlowFactories() {
		Initialization();
	}

	class TypeReferences {
		TFlowFactories TFlowFactories;
	}
	public static void Initialization() {
	}
}
} // End of FlowFactories.Units namespace
