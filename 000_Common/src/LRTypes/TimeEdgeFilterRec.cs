/*
 * An edge filter: whether to filter edges, and the start and end times used.
 */
namespace LRTypes
{
    public struct TimeEdgeFilterRec
    {
        public bool bFilterEdges;
        public int FEStartTime;
        public int FEEndTime;
    }
}
