namespace LRTypes
{
    public enum TEndLoadMode
    {
        lmUnknown, lmOK, lmError, lmCanceled, lmFatalError, elmOK = lmOK, elmError = lmError
    }
}
