/*
 * A record holding a single boolean, AsBoolean.
 */
namespace LRTypes
{
    public struct TMyVarRec
    {
        public bool AsBoolean;
    }
}
