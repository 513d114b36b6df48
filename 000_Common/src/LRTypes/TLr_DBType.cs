namespace LRTypes
{
    /// <summary>Session database kind, as DBConfigRec.DBType holds it.</summary>
    public enum TLr_DBType
    {
        DBT_MDB = 1, DBT_MSSQL = 2
    }
}
