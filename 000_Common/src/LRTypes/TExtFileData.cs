/*
 * Describes an external file to import: its location and type, custom format, machine and monitor,
 * the date format and time handling, the truncate and OS-override flags, and the AM/PM symbols,
 * separators and short date format as text.
 */
namespace LRTypes
{
    public struct TExtFileData
    {
        public string FileLocation;
        public short FileType;
        public string CustFormatName;
        public string MachineName;
        public string MonitorType;
        public short DateFormat;
        public int TimeHandleData;
        public int iTimeAttribMode;
        public bool bNeedTruncate;
        public bool bUseOSOverrides;
        public string sAMSymbol;
        public string sPMSymbol;
        public string sDateSep;
        public string sTimeSep;
        public string sDecSep;
        public string sShortDateFmt;
    }
}
