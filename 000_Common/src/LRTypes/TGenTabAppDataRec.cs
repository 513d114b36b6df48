/*
 * General-tab application options: a time format code, two user directories, and the error-log and
 * start-page flags.
 */
namespace LRTypes
{
    public struct TGenTabAppDataRec
    {
        public int TimeFormatCode;
        public string UserGivenDir;
        public string UserGivenTempDir;
        public bool bGenErrLog;
        public bool bShowStartPageOnStartUp;
    }
}
