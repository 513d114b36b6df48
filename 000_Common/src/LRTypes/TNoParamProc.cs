/*
 * Delegate type for a callback that takes no arguments and returns nothing.
 */
namespace LRTypes
{
    public delegate void TNoParamProc();
}
