/*
 * Two axis kinds: a time period (0) or filters only (1).
 */
namespace LRTypes
{
    public enum TAxisType
    {
        atTIME_PERIOD, atFILTERS_ONLY
    }
}
