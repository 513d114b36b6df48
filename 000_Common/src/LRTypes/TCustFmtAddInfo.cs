/*
 * Describes a custom input format: its name, file extension, delimiter, ignored fields and
 * machine; which columns hold time, date and master; and the date, time-zone and skipped-line
 * settings.
 */
namespace LRTypes
{
    public struct TCustFmtAddInfo
    {
        public string sFormatName;
        public string sFileExt;
        public string sDelimiter;
        public string sIgFileds;
        public string sMachineName;
        public int iTimeCol;
        public int iDateCol;
        public int iMasterCol;
        public int iDateFormat;
        public int iTimeAttrib;
        public int iTimeZone;
        public int iIgnorFirstLines;
        public bool bNeedConvert;
    }
}
