/*
 * Session import settings. Its DataCollectionCfgRec field is of type DBConfigRec, not
 * DataCollectionCfgRec.
 */
namespace LRTypes
{
    public struct TSessionImportInfo
    {
        public int iVersion;
        public string sOutputLocation;
        public int iStartTime;
        public int iEndTime;
        public DBConfigRec DataCollectionCfgRec;
    }
}
