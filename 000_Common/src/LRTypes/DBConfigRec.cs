/*
 * Holds one session's database settings as plain fields: the database kind, names and login, the
 * database and storage locations, and the import and index option flags. SetDefaultValues resets
 * every field in place. Because this is a struct, the reset affects only the variable it is called
 * on, and a copy keeps its old values.
 */
namespace LRTypes
{
    public struct DBConfigRec
    {
        public int DBType;
        public string sDBName;
        public string sServerName;
        public string sUserName;
        public string sPassword;
        public string sDataBaseLocation;
        public string sLoStorageLocation;
        public string sPhStorageLocation;
        public string sLocalStorageLocation;
        public string sLocalPhStorageLocation;
        public bool bUseWindowSecurety;
        public bool bUseNetworkSQLMode;
        public bool bUseMSSQLSpecOptions;
        public bool bUseParallelImport;
        public bool bImportRemotely;
        public bool bManagedIndexes;
        public int DBTestResult;

        /// <summary>Defaults as the session file's readers use them (Windows security on, the rest off).</summary>
        public void SetDefaultValues()
        {
            // DBType holds a TLr_DBType number as an int, so the default here is 1 (DBT_MDB). A
            // struct that never passes through SetDefaultValues starts at 0, which no TLr_DBType
            // member has, and its strings start as null, not "".
            DBType = (int)TLr_DBType.DBT_MDB;
            sDBName = ""; sServerName = ""; sUserName = ""; sPassword = ""; sDataBaseLocation = "";
            sLoStorageLocation = ""; sPhStorageLocation = ""; sLocalStorageLocation = ""; sLocalPhStorageLocation = "";
            bUseWindowSecurety = true;
            bUseNetworkSQLMode = false; bUseMSSQLSpecOptions = false; bUseParallelImport = false; bImportRemotely = false; bManagedIndexes = false;
            DBTestResult = 0;
        }
    }
}
