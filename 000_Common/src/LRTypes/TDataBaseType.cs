/*
 * Database kinds numbered from 1, with the same numbers TLr_DBType uses for DBT_MDB and DBT_MSSQL.
 */
namespace LRTypes
{
    public enum TDataBaseType
    {
        dbtAccess = 1, dbtMSSQL = 2
    }
}
