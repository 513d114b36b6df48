namespace SessionDocument
{
    /// <summary>The session database kinds (DBConfigRec.DBType: LRTypes.TLr_DBType's values).</summary>
    public enum TxDataBaseType
    {
        dbMSAccess97 = 0,
        dbMSAccess2000 = (int)LRTypes.TLr_DBType.DBT_MDB,
        dbSQLServer = (int)LRTypes.TLr_DBType.DBT_MSSQL
    }

    // The session information the document shows (SetData fills it).
    public partial class TSessionDocument
    {
        internal LraResult.TLra_ResultMgr m_ResultMgr;
        internal string lbName = "";
        internal string lbResNumN = "";
        internal string lbDBtypeN = "";
        internal string edDBNameN = "";
        internal string lbDataColN = "";
        internal string lbAggUseN = "";
        internal string lbWebGranN = "";
        internal string lbTimFN1 = "";
        internal string lbTimFN2 = "";
    }
}
