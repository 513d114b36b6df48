/*
 * Records whether a graph is grouped, and by which dimension name and filter string.
 */
namespace LRTypes
{
    public struct TGroupedStateRec
    {
        public bool bIsGroupedState;
        public string sGroupedByDimName;
        public string sGroupedByFilterStr;
    }
}
