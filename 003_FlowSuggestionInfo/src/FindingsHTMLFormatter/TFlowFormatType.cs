/*
 * Lists the output targets for formatted flow findings, stored in one byte.
 */
using Borland.Delphi;

namespace FindingsHTMLFormatter {
    [TUnitNameAttribute("FindingsHTMLFormatter")]
    public enum TFlowFormatType : byte {
        Standard = 0,
        HtmlReport = 1,
        WordReport = 2,
        Excel = 3,
    }
}
