/*
 * Says where a result comes from: a local path and a new name, the sTDPathe and sPCPath locations
 * with flags for which applies, and test and run ids.
 */
namespace LRTypes
{
    public struct TResultDataRec
    {
        public string sLocalPathe;
        public string sNewResName;
        public string sTDPathe;
        public string sPCPath;
        public bool bIsFromTDResult;
        public bool bIsFromPCResult;
        public int iTestID;
        public int iRunID;
    }
}
