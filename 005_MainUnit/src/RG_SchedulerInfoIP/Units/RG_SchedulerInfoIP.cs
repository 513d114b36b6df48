/*
 * Declares an empty sealed class that has no members or state.
 */
namespace RG_SchedulerInfoIP.Units
{
    public sealed class RG_SchedulerInfoIP
    {
    }
}
