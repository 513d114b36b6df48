/*
 * Declares an empty sealed class that nothing can inherit from.
 */
namespace FlowSummaryHelper.Units {
    public sealed class FlowSummaryHelper {
    }
}
