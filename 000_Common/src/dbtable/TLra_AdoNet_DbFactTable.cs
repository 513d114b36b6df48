using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;

namespace dbtable
{
    /// <summary>
    /// A fact table (Event_meter, Monitor_meter ...): many rows, each inserted once. Rows
    /// inserted as cached updates are kept and written together (in one transaction) when the
    /// table posts them or closes; for a database server they go through a text file
    /// (CashedUpdatesTableFileName) that the server reads from GetRemoteFileLocation.
    /// </summary>
    public partial class TLra_AdoNet_DbFactTable : TLra_AdoNet_DbTable
    {
        private List<object[]> m_Cached = new List<object[]>();
        private StreamWriter m_CachedFile;

        public TLra_AdoNet_DbFactTable(database.TLra_AdoNet_DatabaseDataModule Database, string TableName)
            : base(Database, TableName) { }

        public string CashedUpdatesTableFileName
        {
            get { return TableName + "_cached.txt"; }
        }

        /// <summary>Where the server reads the cached rows file: the database's directory.</summary>
        public string GetRemoteFileLocation()
        {
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_Database.GetPhysicalDBLocation())), CashedUpdatesTableFileName);
        }

        /// <summary>Inserts the record as set; Cached keeps it for the next post.</summary>
        public bool InsertRecord(bool Cached)
        {
            if (!m_Opened) Open();
            object[] rec = (object[])m_Record.Clone();
            if (Cached)
            {
                m_Cached.Add(rec);
                return true;
            }
            using (DbCommand cmd = InsertCommand())
            {
                SetValues(cmd, rec);
                return cmd.ExecuteNonQuery() == 1;
            }
        }

        /// <summary>Writes the cached rows to the cached updates file (tab separated, invariant
        /// numbers) in the temp directory and closes it.</summary>
        public void CloseCashedUpdatesTable()
        {
            string file = Path.Combine(Lra_Functions.Units.Lra_Functions.GetTempDir(), CashedUpdatesTableFileName);
            using (m_CachedFile = new StreamWriter(file, false, Encoding.UTF8))
                foreach (object[] rec in m_Cached)
                {
                    string[] f = new string[rec.Length];
                    for (int i = 0; i < rec.Length; i++) f[i] = Convert.ToString(rec[i], CultureInfo.InvariantCulture);
                    m_CachedFile.WriteLine(string.Join("\t", f));
                }
            m_CachedFile = null;
        }

        /// <summary>Writes the cached rows into the table in one transaction; with the rows
        /// already sent as a file (TempDir holds it), they are read back from that file.</summary>
        public void PostCashedUpdates(string TempDir)
        {
            if (!m_Opened) return;
            string file = Path.Combine(TempDir ?? "", CashedUpdatesTableFileName);
            if (m_Cached.Count == 0 && File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split('\t');
                    object[] rec = new object[m_Columns.Count];
                    for (int i = 0; i < rec.Length && i < f.Length; i++) rec[i] = f[i] == "" ? null : (object)f[i];
                    m_Cached.Add(rec);
                }
            if (m_Cached.Count == 0) return;
            if (m_Database.Connection == null) m_Database.OpenConnection();
            using (DbTransaction t = m_Database.Connection.BeginTransaction())
            using (DbCommand cmd = InsertCommand())
            {
                cmd.Transaction = t;
                foreach (object[] rec in m_Cached)
                {
                    SetValues(cmd, rec);
                    cmd.ExecuteNonQuery();
                }
                t.Commit();
            }
            m_Cached.Clear();
            if (File.Exists(file)) File.Delete(file);
        }

        public override void Close(bool Post)
        {
            if (Post && m_Opened) PostCashedUpdates(Lra_Functions.Units.Lra_Functions.GetTempDir());
            m_Cached.Clear();
            m_Opened = false;
        }
    }
}
