/*
 * One moment given twice as ints: absolute and relative.
 */
namespace LRTypes
{
    public struct TimeRecord
    {
        public int AbsoluteTime;
        public int RelativeTime;
    }
}
