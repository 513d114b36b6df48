/*
 * Declares an empty sealed class, which has no members and cannot be inherited.
 */
namespace SLASingleSuggestHandler.Units {
    public sealed class SLASingleSuggestHandler {
    }
}
