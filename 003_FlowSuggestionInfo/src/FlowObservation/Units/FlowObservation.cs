/*
 * Keeps one shared TLra_ChartTemplateTree: the static constructor hands Finalization to a
 * Borland.Delphi System routine, then Initialization creates the tree, which Finalization frees.
 */
namespace FlowObservation.Units {
using Borland.Delphi;
using LraChart.Units;
using FlowException.Units;
using LRTypes.Units;
using PerformanceClass.Units;
using Preconditions.Units;

public sealed class FlowObservation {
	static FlowObservation() {
		Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(Finalization);
		Initialization();
	}

	class TypeReferences {
		TObservation TObservation;
	}
	public static void Initialization() {
		ChartTemplateTree = new global::LraChart.TLra_ChartTemplateTree();
	}
	/// <summary>
	/// Initialization assigns a fresh tree on each call; Finalization frees the one held at that
	/// moment.
	/// </summary>
	internal static global::LraChart.TLra_ChartTemplateTree ChartTemplateTree;
	public static void Finalization() {
		ChartTemplateTree.Free();
	}
}
} // End of FlowObservation.Units namespace
