using System;

namespace loader_metadata
{
    /// <summary>What a loader asks the session database about the results already in it.</summary>
    public partial class TLra_AdoNet_LoaderMetadataDataModule : IDisposable
    {
        private database.TLra_AdoNet_DatabaseDataModule m_Database;

        public TLra_AdoNet_LoaderMetadataDataModule(database.TLra_AdoNet_DatabaseDataModule Database)
        {
            m_Database = Database;
        }

        /// <summary>The start of the query for a result's id by name; the caller appends the
        /// quoted name and "';".</summary>
        public static string GetIdForResultQueryStr(bool MSSQL)
        {
            return "SELECT [Result ID] FROM Result WHERE [Result Name] = '";
        }

        /// <summary>The highest result id, 0 when the session has no result yet.</summary>
        public int GetMaxResultID()
        {
            object o = m_Database.ExecuteScalar("SELECT MAX([Result ID]) FROM Result");
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>True when the session database is on a database server.</summary>
        public bool ConnectedToRemoteServer
        {
            get { return m_Database.ConnectedToRemoteServer(); }
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
