/*
 * Summary filter settings; iPrecntile holds a percentile as an int.
 */
namespace LRTypes
{
    public struct TSummaryFilterRec
    {
        public int iPrecntile;
    }
}
