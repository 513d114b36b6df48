/*
 * Byte-sized enumeration of six item kinds, with explicit values zero to five.
 */
namespace Desc
{
    public enum Desc_Items : byte
    {
        diResultList = 0,
        diGraphName = 1,
        diGraphType = 2,
        diFilter = 3,
        diGroupBy = 4,
        diGranularity = 5,
    }
}
