/*
 * Return codes. rcOk is 0, so every alias such as OK, SUCCESS or RC_OK compares equal to it. The
 * other codes run from 1 to 5, and several of them have their own aliases.
 */
namespace LRTypes
{
    public enum TReturnCodes
    {
        rcOk, rcError, rcDocIsUnassigned, eGraphDataNotFound, eToManyValues, rcSuccessNoDataFound,
        rcOK = rcOk, OK = rcOk, Ok = rcOk, eOk = rcOk, eNoError = rcOk, NO_ERROR = rcOk, lrOk = rcOk, LRrOK = rcOk, RC_OK = rcOk, RC_SUCCESS = rcOk, R_DataOK = rcOk, SUCCESS = rcOk, SUCCESS_RC = rcOk, success = rcOk,
        Failed = rcError, NullDocumentPassed = rcDocIsUnassigned, NO_DATA = eGraphDataNotFound, lrNoDataErr = eGraphDataNotFound, TOO_MANY_PIE_SLICES = eToManyValues
    }
}
