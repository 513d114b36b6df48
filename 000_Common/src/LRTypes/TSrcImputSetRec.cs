/*
 * Input settings for a source: format, date and time modes, the session start time in GMT, the
 * machine name, the override and truncate flags, and the AM/PM symbols, separators, decimal point
 * and short date format as text.
 */
namespace LRTypes
{
    public struct TSrcImputSetRec
    {
        public int iFortmatMode;
        public int iDateMode;
        public int iTimeMode;
        public int iSesGMTStartTime;
        public string sMachineName;
        public bool bUseOSOverrides;
        public bool bNeedTruncate;
        public string sAMSymbol;
        public string sPMSymbol;
        public string sDateSep;
        public string sTimeSep;
        public string sDecimalPoint;
        public string sShortDateFmt;
    }
}
