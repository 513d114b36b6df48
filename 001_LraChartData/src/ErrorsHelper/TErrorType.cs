/*
 * Byte-sized message kinds; All, 0, is also what an unset field holds.
 */
using Borland.Delphi;

namespace ErrorsHelper
{
    [TUnitNameAttribute("ErrorsHelper")]
    public enum TErrorType : byte
    {
        All = 0,
        Notification = 1,
        Error = 2,
        Warning = 3,
        DebugMessage = 4,
        BatchMessage = 5,
        Alert = 6,
    }
}
