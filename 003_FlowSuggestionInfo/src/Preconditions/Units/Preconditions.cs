/*
 * Holds the Preconditions unit's static class, where the static constructor runs an empty
 * Initialization and a nested class declares a TPreconditions field.
 */
namespace Preconditions.Units {
using Borland.Delphi;
using PCLoggerFactory.Units;
using LraConstants.Units;
using FlowAnalysisInputs.Units;
using FlowSettings.Units;
using FlowException.Units;



public sealed class Preconditions {
	static Preconditions() {
		Initialization();
	}

	class TypeReferences {
		TPreconditions TPreconditions;
	}
	public static void Initialization() {
	}
}
} // End of Preconditions.Units namespace
