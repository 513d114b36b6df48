/*
 * Names three alert contexts in one byte: regular, transaction summary and server summary.
 */
using Borland.Delphi;

namespace DiagAlerts
{
    using MyIniFiles;

    [TUnitNameAttribute("DiagAlerts")]
    public enum TAlertsMode : byte
    {
        regularContext = 0,
        summaryTransactionContext = 1,
        summaryServerContext = 2,
    }
}
