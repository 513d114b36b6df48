/*
 * A value range (TRangePair) paired with the base dimension value it belongs to.
 */
namespace LRTypes
{
    public struct TRelatedContinuousDimensionValue
    {
        public string BaseDimensionValue;
        public TRangePair Value;
    }
}
