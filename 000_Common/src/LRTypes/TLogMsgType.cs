/*
 * Severity of a log message: info 0, warning 1, error 2.
 */
namespace LRTypes
{
    public enum TLogMsgType
    {
        lmt_info, lmt_warning, lmt_error
    }
}
