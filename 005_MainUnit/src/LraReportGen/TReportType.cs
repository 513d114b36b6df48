/*
 * Byte-sized report type enumeration whose only member, rtHTML, is zero.
 */
namespace LraReportGen
{
    public enum TReportType : byte
    {
        rtHTML = 0,
    }
}
