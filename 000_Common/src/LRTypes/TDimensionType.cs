/*
 * Dimension kinds 0..7; dtRegular, ddStandard and dtString are aliases of dimDiscrete (0).
 */
namespace LRTypes
{
    public enum TDimensionType
    {
        dimDiscrete, dimContinuous, dimDiscreteNumber, dimContinuousNumber, dimSequentialDiscrete, dimRelatedContinuous, dimIdsDimension, CUSTOM, dtRegular = dimDiscrete, ddStandard = dimDiscrete, dtString = dimDiscrete
    }
}
