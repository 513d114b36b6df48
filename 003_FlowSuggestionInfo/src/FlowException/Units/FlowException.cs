/*
 * Keeps the FlowException unit's static class, whose constructor calls an empty Initialization and
 * whose nested class names TFlowException.
 */
namespace FlowException.Units {
using Borland.Delphi;
using PCLoggerFactory.Units;
using LraConstants.Units;



public sealed class FlowException {
	static FlowException() {
		Initialization();
	}

	class TypeReferences {
		TFlowException TFlowException;
	}
	public static void Initialization() {
	}
}
} // End of FlowException.Units namespace
