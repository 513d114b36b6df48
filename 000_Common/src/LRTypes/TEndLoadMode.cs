/*
 * How a load ended (LoadInfoRec.EndLoadMode); elmOK and elmError are aliases of the first two
 * values.
 */
namespace LRTypes
{
    public enum TEndLoadMode
    {
        lmOK, lmError, lmCanceled, lmFatalError, lmUnknown, elmOK = lmOK, elmError = lmError
    }
}
