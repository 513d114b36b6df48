using System;
using System.Collections.Generic;
using System.IO;

namespace loader_6
{
    /// <summary>A request to insert the rows of a file into a table once the file has reached
    /// the database server.</summary>
    public struct TLra_PendingRequest
    {
        /// <summary>The table.</summary>
        public string ClientName;
        public string SourcePath;
        public string DestPath;
        /// <summary>The id the file copier gave the request.</summary>
        public int RequetsID;
    }

    /// <summary>
    /// The loader's queue of pending inserts: requests are added in order and executed in
    /// order (HandeldRequestIndex is the first not yet executed; RequestNumber the count).
    /// Executing one inserts the rows of its file (tab separated, columns in table order) into
    /// its table.
    /// </summary>
    public partial class TLra_PendingInsert
    {
        private database.TLra_AdoNet_DatabaseDataModule m_Database;
        private bool m_Inserting;
        public TLra_PendingRequest[] PendReqArr = new TLra_PendingRequest[0];
        public int RequestNumber;
        public int HandeldRequestIndex;

        public TLra_PendingInsert(database.TLra_AdoNet_DatabaseDataModule Database)
        {
            m_Database = Database;
        }

        public int AddRequest(string ClientName, string SourcePath, string DestPath)
        {
            if (RequestNumber >= PendReqArr.Length) Array.Resize(ref PendReqArr, Math.Max(4, PendReqArr.Length * 2));
            PendReqArr[RequestNumber].ClientName = ClientName;
            PendReqArr[RequestNumber].SourcePath = SourcePath;
            PendReqArr[RequestNumber].DestPath = DestPath;
            PendReqArr[RequestNumber].RequetsID = -1;
            return RequestNumber++;
        }

        public bool IsEmpty()
        {
            return HandeldRequestIndex >= RequestNumber;
        }

        public bool IsInserting()
        {
            return m_Inserting;
        }

        public TLra_PendingRequest FirstNotHandeledRequestData()
        {
            return PendReqArr[HandeldRequestIndex];
        }

        /// <summary>Executes the first request not yet executed, if its file is there.</summary>
        public bool ExecutePendingRequetSelfTesting()
        {
            if (IsEmpty()) return false;
            TLra_PendingRequest r = PendReqArr[HandeldRequestIndex];
            string file = File.Exists(r.DestPath) ? r.DestPath : r.SourcePath;
            if (!File.Exists(file)) return false;
            m_Inserting = true;
            try
            {
                List<database.TAdoNet_ColumnInfo> cols = new List<database.TAdoNet_ColumnInfo>();
                m_Database.GetTableColumns(r.ClientName, cols);
                List<string> names = new List<string>(), pars = new List<string>();
                for (int i = 0; i < cols.Count; i++) { names.Add("[" + cols[i].ColumnName + "]"); pars.Add("@f" + i); }
                if (m_Database.Connection == null) m_Database.OpenConnection();
                using (System.Data.Common.DbTransaction t = m_Database.Connection.BeginTransaction())
                using (System.Data.Common.DbCommand cmd = m_Database.CreateCommand("INSERT INTO [" + r.ClientName + "] (" + string.Join(", ", names.ToArray()) + ") VALUES (" + string.Join(", ", pars.ToArray()) + ")"))
                {
                    cmd.Transaction = t;
                    for (int i = 0; i < cols.Count; i++) cmd.Parameters.Add(m_Database.CreateParameter("f" + i, DBNull.Value));
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] f = line.Split('\t');
                        for (int i = 0; i < cols.Count; i++)
                            cmd.Parameters[i].Value = i < f.Length && f[i] != "" ? (object)f[i] : DBNull.Value;
                        cmd.ExecuteNonQuery();
                    }
                    t.Commit();
                }
                HandeldRequestIndex++;
                return true;
            }
            finally
            {
                m_Inserting = false;
            }
        }
    }
}
