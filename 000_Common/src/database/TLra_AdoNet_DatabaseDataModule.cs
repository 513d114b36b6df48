using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Analysis.ApiDL;

namespace database
{
    /// <summary>
    /// The session database: one connection to the database file named by the configuration
    /// record (an Access .mdb beside the session or a server database), the queries the program
    /// runs on it, and the file-level work (create, copy, compact, remove).
    /// </summary>
    public partial class TLra_AdoNet_DatabaseDataModule : IDisposable
    {
        public const string SCHEMA_FILE = "SessionDB.sql";

        protected LRTypes.DBConfigRec m_ConfigData;
        private DbConnection m_Connection;
        private List<string> m_Masters = new List<string>();

        public bool Saved;
        public bool SkipAttach;
        public bool Canceled;
        public TLra_ConnectionEvent OnConnectionOpened;
        public TLra_ConnectionEvent OnConnectionClosed;

        public TLra_AdoNet_DatabaseDataModule(LRTypes.DBConfigRec ConfigData)
        {
            m_ConfigData = ConfigData;
        }

        public DbConnection Connection
        {
            get { return m_Connection; }
        }

        public int DBType
        {
            get { return (int)m_ConfigData.DBType; }
        }

        public string DBName
        {
            get { return m_ConfigData.sDBName; }
        }

        /// <summary>Names of the tables in the database (connected).</summary>
        public List<string> TablesCollection
        {
            get { return ADODB.TJetSqlite.TableNames(Open()); }
        }

        /// <summary>The database file: the configured location, with a session file's extension
        /// changed to .mdb, or the database name inside a configured directory. A server
        /// database is its data file (name.mdf) in the storage location as this machine sees it.</summary>
        public string GetPhysicalDBLocation()
        {
            string loc = m_ConfigData.sDataBaseLocation ?? "";
            if (ConnectedToRemoteServer() && !string.IsNullOrEmpty(m_ConfigData.sLoStorageLocation))
                return Path.Combine(m_ConfigData.sLoStorageLocation, m_ConfigData.sDBName + ".mdf");
            if (Directory.Exists(loc))
                return Path.Combine(loc, m_ConfigData.sDBName + ".mdb");
            if (string.Compare(Path.GetExtension(loc), ".lra", StringComparison.OrdinalIgnoreCase) == 0)
                return Path.ChangeExtension(loc, ".mdb");
            return loc;
        }

        public void SetConfigData(LRTypes.DBConfigRec ConfigData)
        {
            m_ConfigData = ConfigData;
        }

        public void GetConfigData(ref LRTypes.DBConfigRec ConfigData)
        {
            ConfigData = m_ConfigData;
        }

        /// <summary>The database moves with the session: the file location becomes NewName.</summary>
        public void SetNewLocalName(string NewName)
        {
            bool wasOpen = m_Connection != null;
            if (wasOpen) DisConnectFromeDataBase();
            m_ConfigData.sDataBaseLocation = NewName;
            if (wasOpen) ConnectToDataBase(false, true);
        }

        public bool ConnectedToRemoteServer()
        {
            return m_ConfigData.DBType == (int)LRTypes.TLr_DBType.DBT_MSSQL;
        }

        /// <summary>Opens the connection. An existing database is required unless CheckExists is
        /// false; a missing one is then made with the session schema.</summary>
        public bool ConnectToDataBase(bool CheckExists, bool ShowError)
        {
            if (m_Connection != null) return true;
            string file = GetPhysicalDBLocation();
            try
            {
                if (!File.Exists(file))
                {
                    if (CheckExists) return false;
                    CreateNewDataBase();
                    if (m_Connection != null) return true;
                }
                OpenConnection();
                return true;
            }
            catch (Exception)
            {
                m_Connection = null;
                if (ShowError) throw;
                return false;
            }
        }

        public void OpenConnection()
        {
            if (m_Connection != null) return;
            m_Connection = ADODB.TJetSqlite.OpenConnection(GetPhysicalDBLocation());
            if (OnConnectionOpened != null && !SkipAttach) OnConnectionOpened(this, m_Connection);
        }

        public void DisConnectFromeDataBase()
        {
            if (m_Connection == null) return;
            DbConnection c = m_Connection;
            if (OnConnectionClosed != null) OnConnectionClosed(this, c);
            c.Close();
            c.Dispose();
            m_Connection = null;
        }

        /// <summary>Makes a new, empty session database with the tables of the schema shipped in
        /// the dat directory, replacing a file of the same name.</summary>
        public void CreateNewDataBase()
        {
            DisConnectFromeDataBase();
            string file = GetPhysicalDBLocation();
            string dir = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            if (File.Exists(file)) File.Delete(file);
            OpenConnection();
            string schema = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), SCHEMA_FILE);
            ExecuteNonQuery(File.ReadAllText(schema));
        }

        private DbConnection Open()
        {
            if (m_Connection == null) OpenConnection();
            return m_Connection;
        }

        public DbCommand CreateCommand(string Sql)
        {
            return ADODB.TJetSqlite.CreateCommand(Open(), Sql);
        }

        public DbParameter CreateParameter(string Name, object Value)
        {
            return ADODB.TJetSqlite.CreateParameter(Name, Value);
        }

        public int ExecuteNonQuery(string Sql)
        {
            using (DbCommand cmd = CreateCommand(Sql))
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar(string Sql)
        {
            using (DbCommand cmd = CreateCommand(Sql))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        public DbReaderHelper ExecuteReaderHelper(string Sql)
        {
            DbCommand cmd = CreateCommand(Sql);
            return new DbReaderHelper(cmd.ExecuteReader(), DbReaderOwnerCloseMode.IfReaderOwner);
        }

        /// <summary>The query's rows in memory, the cursor on the first row.</summary>
        public DataTableHelper ExecuteQueryHelper(string Sql)
        {
            DataTableHelper t = new DataTableHelper();
            using (DbCommand cmd = CreateCommand(Sql))
            using (DbDataReader r = cmd.ExecuteReader())
                t.Load(r);
            t.First();
            return t;
        }

        public void GetTableColumns(string TableName, List<TAdoNet_ColumnInfo> Columns)
        {
            using (DbCommand cmd = CreateCommand("SELECT * FROM [" + TableName + "] LIMIT 0"))
            using (DbDataReader r = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                for (int i = 0; i < r.FieldCount; i++)
                    Columns.Add(new TAdoNet_ColumnInfo(r.GetName(i), r.GetDataTypeName(i), r.GetFieldType(i), 255));
            }
        }

        /// <summary>Copies the database file to NewLocation (a directory keeps the file name; a
        /// session or other file name gets the .mdb extension). With OldPath given, that file is
        /// the one copied; else the session moves onto the copy (the program then works on it).</summary>
        public bool ReplicateDataBase(string NewLocation, string OldPath = "")
        {
            string src = string.IsNullOrEmpty(OldPath) ? GetPhysicalDBLocation() : OldPath;
            string dest = Directory.Exists(NewLocation) ? Path.Combine(NewLocation, Path.GetFileName(src)) : Path.ChangeExtension(NewLocation, Path.GetExtension(src));
            string dir = Path.GetDirectoryName(Path.GetFullPath(dest));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            if (string.Compare(Path.GetFullPath(src), Path.GetFullPath(dest), StringComparison.Ordinal) == 0) return true;
            bool wasOpen = m_Connection != null && string.IsNullOrEmpty(OldPath);
            if (wasOpen) DisConnectFromeDataBase();
            try
            {
                File.Copy(src, dest, true);
                if (string.IsNullOrEmpty(OldPath)) m_ConfigData.sDataBaseLocation = dest;
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                if (wasOpen) OpenConnection();
            }
        }

        /// <summary>Deletes the database file: the named one, or this module's own.</summary>
        public void RemoveDataBase(string Name = "")
        {
            string file = string.IsNullOrEmpty(Name) ? GetPhysicalDBLocation() : Name;
            if (string.IsNullOrEmpty(Name)) DisConnectFromeDataBase();
            if (File.Exists(file)) File.Delete(file);
        }

        /// <summary>Gives the space of deleted rows back to the file (Access: compact).</summary>
        public void CompactDataBase()
        {
            ExecuteNonQuery("VACUUM");
        }

        /// <summary>Free space in megabytes on the disk that holds the database.</summary>
        public int GetSQLServerFreeDiskSpace(bool Connected)
        {
            string file = Path.GetFullPath(GetPhysicalDBLocation());
            DriveInfo best = null;
            foreach (DriveInfo d in DriveInfo.GetDrives())
                if (d.IsReady && file.StartsWith(d.Name, StringComparison.Ordinal) && (best == null || d.Name.Length > best.Name.Length))
                    best = d;
            return best == null ? -1 : (int)(best.AvailableFreeSpace / (1024 * 1024));
        }

        /// <summary>Megabytes missing on the disk to hold a copy of the database; 0 when it fits.</summary>
        public int GetServerDiffSpaceToSave()
        {
            string file = GetPhysicalDBLocation();
            long size = File.Exists(file) ? new FileInfo(file).Length / (1024 * 1024) : 0;
            int free = GetSQLServerFreeDiskSpace(true);
            return free < 0 || free >= size ? 0 : (int)(size - free);
        }

        /// <summary>True when the database file passed Access's 2 GB limit.</summary>
        public bool IsDBOverLimit()
        {
            string file = GetPhysicalDBLocation();
            return File.Exists(file) && new FileInfo(file).Length >= 2L * 1024 * 1024 * 1024;
        }

        /// <summary>Intermediate tables kept for reuse by later queries ("masters"), listed in
        /// the MastersMap table; they hold data derived from the session's data, so they go
        /// when that data changes.</summary>
        public void LoadMastersMapForWiseQuery()
        {
            m_Masters.Clear();
            if (!TablesCollection.Contains("MastersMap")) return;
            using (DbReaderHelper r = ExecuteReaderHelper("SELECT [Table Name] FROM [MastersMap]"))
                while (r.Read()) m_Masters.Add(r.AsString(0));
        }

        public void ClearWiseQueryRecords()
        {
            m_Masters.Clear();
        }

        public void DeleteAllMastersFromListAndDB()
        {
            LoadMastersMapForWiseQuery();
            if (!TablesCollection.Contains("MastersMap")) return;
            foreach (string t in m_Masters)
                ExecuteNonQuery("DROP TABLE IF EXISTS [" + t + "]");
            ExecuteNonQuery("DELETE FROM [MastersMap]");
            m_Masters.Clear();
        }

        public virtual void Dispose()
        {
            DisConnectFromeDataBase();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
