/*
 * An empty struct that carries no data, only a type.
 */
namespace LRTypes
{
    public struct TMainOptionInfo
    {
    }
}
