/*
 * A min and max pair of doubles, marked serializable; nothing here checks that min <= max.
 */
namespace LRTypes
{
    [System.Serializable]
    public struct TRangePair
    {
        public double min;
        public double max;
    }
}
