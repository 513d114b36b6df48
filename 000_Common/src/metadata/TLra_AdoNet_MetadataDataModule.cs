using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Analysis.ApiDL;
using Borland.Vcl;

namespace metadata
{
    /// <summary>
    /// Reads the session database's description of itself (the MetaData table: fact tables, the
    /// tables they join and their dimensions) and does the table-level work graph and report
    /// code asks for: dimension values, names, helper tables and indexes.
    /// </summary>
    public partial class TLra_AdoNet_MetadataDataModule : IDisposable
    {
        private database.TLra_AdoNet_DatabaseDataModule m_Database;

        public TLra_AdoNet_MetadataDataModule()
        {
        }

        public void SetDatabase(database.TLra_AdoNet_DatabaseDataModule Database)
        {
            m_Database = Database;
        }

        public database.TLra_AdoNet_DatabaseDataModule DatabaseDataModule
        {
            get { return m_Database; }
            set { m_Database = value; }
        }

        /// <summary>True when the user canceled the running database work.</summary>
        public bool DBCanceled
        {
            get { return m_Database != null && m_Database.Canceled; }
        }

        private static string Quote(string Name)
        {
            return "[" + (Name ?? "").Replace("]", "]]") + "]";
        }

        private DbCommand Command(string Sql, params object[] Values)
        {
            DbCommand cmd = m_Database.CreateCommand(Sql);
            for (int i = 0; i < Values.Length; i++)
                cmd.Parameters.Add(m_Database.CreateParameter("p" + i, Values[i]));
            return cmd;
        }

        private DbReaderHelper Reader(string Sql, params object[] Values)
        {
            return new DbReaderHelper(Command(Sql, Values).ExecuteReader(), DbReaderOwnerCloseMode.IfReaderOwner);
        }

        public bool CheckIfTableExist(string TableName = "Breakdown_map")
        {
            foreach (string t in m_Database.TablesCollection)
                if (string.Compare(t, TableName, StringComparison.OrdinalIgnoreCase) == 0) return true;
            return false;
        }

        public void RemoveTableFromDatabase(string TableName)
        {
            m_Database.ExecuteNonQuery("DROP TABLE IF EXISTS " + Quote(TableName));
        }

        /// <summary>Runs a make-table query (SELECT ... INTO TableName), replacing that table.</summary>
        public void AddTableToDataBaseBySQL(string Sql, string TableName = "")
        {
            if (!string.IsNullOrEmpty(TableName)) RemoveTableFromDatabase(TableName);
            m_Database.ExecuteNonQuery(Sql);
        }

        public void AddIndexForTable(string IndexName, string TableName, string Fields)
        {
            m_Database.ExecuteNonQuery("CREATE INDEX IF NOT EXISTS " + Quote(TableName + "_" + IndexName) + " ON " + Quote(TableName) + " " + Fields);
        }

        /// <summary>Runs the query and keeps its rows as the table TableName as well.</summary>
        public DataTableHelper ExecuteSqlStatment(string Sql, string TableName)
        {
            DataTableHelper t = m_Database.ExecuteQueryHelper(Sql);
            t.TableName = TableName;
            return t;
        }

        public DbReaderHelper ExecQueryAndGetBackRecordSet(string Sql)
        {
            return m_Database.ExecuteReaderHelper(Sql);
        }

        /// <summary>The fact tables: those the MetaData table joins to other tables.</summary>
        public void GetAllMainFactTablesNames(TStrings Names)
        {
            Names.Clear();
            using (DbReaderHelper r = Reader("SELECT DISTINCT [Table Name] FROM MetaData WHERE [Join Table Name] IS NOT NULL ORDER BY [Table Name]"))
                while (r.Read()) Names.Add(r.AsString(0));
        }

        /// <summary>The join column of the fact table toward JoinTable, or "" when they don't join.</summary>
        public string GetJoinField(string FactTable, string JoinTable)
        {
            object o = Command("SELECT [Field Name] FROM MetaData WHERE [Table Name] = @p0 AND [Join Table Name] = @p1", FactTable, JoinTable).ExecuteScalar();
            return o == null || o == DBNull.Value ? "" : Convert.ToString(o);
        }

        /// <summary>The tables the fact table joins: table name to join column.</summary>
        public List<KeyValuePair<string, string>> GetJoins(string FactTable)
        {
            List<KeyValuePair<string, string>> l = new List<KeyValuePair<string, string>>();
            using (DbReaderHelper r = Reader("SELECT [Join Table Name], [Field Name] FROM MetaData WHERE [Table Name] = @p0 AND [Join Table Name] IS NOT NULL", FactTable))
                while (r.Read()) l.Add(new KeyValuePair<string, string>(r.AsString(0), r.AsString(1)));
            return l;
        }

        /// <summary>The dimensions of a fact table: rows with "Table Name", "Field Name",
        /// "Dimension Type" and "Related Dimension", for the fact table and the tables it joins.</summary>
        public DbReaderHelper GetDimensions(string MainFactTableName)
        {
            return Reader("SELECT [Table Name], [Field Name], [Dimension Type], [Related Dimension] FROM MetaData " +
                "WHERE [Dimension Type] IS NOT NULL AND ([Table Name] = @p0 OR [Table Name] IN " +
                "(SELECT [Join Table Name] FROM MetaData WHERE [Table Name] = @p0))", MainFactTableName);
        }

        /// <summary>The first plain continuous dimension ("End Time") and its fact table.</summary>
        public bool GetElapsedTimeDimension(ref string MainFactTableName, ref string ElapsedTimeDimName)
        {
            using (DbReaderHelper r = Reader("SELECT [Table Name], [Field Name] FROM MetaData WHERE [Dimension Type] = 'continuous' AND [Related Dimension] = 'nil' " +
                "AND [Table Name] IN (SELECT [Table Name] FROM MetaData WHERE [Join Table Name] IS NOT NULL) ORDER BY [Field Name] <> 'End Time'"))
            {
                if (!r.Read()) return false;
                MainFactTableName = r.AsString(0);
                ElapsedTimeDimName = r.AsString(1);
                return true;
            }
        }

        /// <summary>The FROM clause of a fact table with every table it joins.</summary>
        public string GetFactFromClause(string FactTable)
        {
            StringBuilder sb = new StringBuilder(Quote(FactTable));
            foreach (KeyValuePair<string, string> j in GetJoins(FactTable))
                if (CheckIfTableExist(j.Key))
                    sb.Append(" LEFT JOIN " + Quote(j.Key) + " ON " + Quote(FactTable) + "." + Quote(j.Value) + " = " + Quote(j.Key) + "." + Quote(j.Value));
            return sb.ToString();
        }

        /// <summary>The distinct values of a dimension as found in the fact table's rows (the
        /// dimension's own table joined to the fact table), sorted, with an optional condition.</summary>
        public DbReaderHelper GetDimensionValues(string FactTable, string DimTable, string FieldName, string Condition)
        {
            if (!string.IsNullOrEmpty(Condition) && !string.IsNullOrEmpty(FactTable))
                return m_Database.ExecuteReaderHelper("SELECT DISTINCT " + Quote(FieldName) + " FROM (SELECT * FROM " + GetFactFromClause(FactTable)
                    + ") AS F WHERE " + Quote(FieldName) + " IS NOT NULL AND (" + Condition + ") ORDER BY 1");
            string col = Quote(DimTable) + "." + Quote(FieldName);
            string from;
            // The results are the session's results, whichever fact table holds their rows.
            if (string.IsNullOrEmpty(FactTable) || string.Compare(FactTable, DimTable, StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(DimTable, "Result", StringComparison.OrdinalIgnoreCase) == 0)
                from = Quote(DimTable);
            else
            {
                string key = GetJoinField(FactTable, DimTable);
                from = key == "" ? Quote(DimTable)
                    : Quote(DimTable) + " WHERE " + Quote(DimTable) + "." + Quote(key) + " IN (SELECT " + Quote(key) + " FROM " + Quote(FactTable) + ")";
            }
            string sql = "SELECT DISTINCT " + col + " FROM " + from;
            if (!string.IsNullOrEmpty(Condition))
                sql += (sql.Contains(" WHERE ") ? " AND " : " WHERE ") + "(" + Condition + ")";
            return m_Database.ExecuteReaderHelper(sql + " ORDER BY 1");
        }

        /// <summary>The range (min, max) of a continuous dimension's column in the fact table's
        /// rows meeting Condition; with BaseFieldName, one row a value of that column (base
        /// value, min, max), else one row (NULL, min, max) when there are values.</summary>
        public DbReaderHelper GetContinuousDimensionValues(string FactTable, string FieldName, string BaseFieldName, string Condition)
        {
            string f = Quote(FieldName);
            string b = string.IsNullOrEmpty(BaseFieldName) ? "NULL" : Quote(BaseFieldName);
            string sql = "SELECT " + b + ", MIN(" + f + "), MAX(" + f + ") FROM (SELECT * FROM " + GetFactFromClause(FactTable) + ") AS F WHERE "
                + f + " IS NOT NULL" + (string.IsNullOrEmpty(Condition) ? "" : " AND (" + Condition + ")");
            sql += string.IsNullOrEmpty(BaseFieldName) ? " HAVING COUNT(" + f + ") > 0" : " GROUP BY " + b + " ORDER BY " + b;
            return m_Database.ExecuteReaderHelper(sql);
        }

        /// <summary>Min and max of a continuous dimension's column.</summary>
        public bool GetDimensionRange(string Table, string FieldName, ref double Min, ref double Max)
        {
            using (DbReaderHelper r = m_Database.ExecuteReaderHelper("SELECT MIN(" + Quote(FieldName) + "), MAX(" + Quote(FieldName) + "), COUNT(" + Quote(FieldName) + ") FROM " + Quote(Table)))
            {
                if (!r.Read() || r.AsInteger(2) == 0) return false;
                Min = r.AsDouble(0);
                Max = r.AsDouble(1);
                return true;
            }
        }

        /// <summary>Event names by Event ID: the list's index is the id (gaps stay empty); with
        /// SetNameIds each name's object is its id.</summary>
        public bool GetAllEventsNames(string TableName, ref TStringList EventNames, bool SetNameIds = false)
        {
            EventNames.Clear();
            using (DbReaderHelper r = m_Database.ExecuteReaderHelper("SELECT [Event ID], [Event Name] FROM " + Quote(TableName) + " ORDER BY [Event ID]"))
                while (r.Read())
                {
                    int id = r.AsInteger(0);
                    while (EventNames.Count < id) EventNames.Add("");
                    int k = EventNames.Add(r.AsString(1));
                    if (SetNameIds) EventNames.set_Objects(k, (object)id);
                }
            return EventNames.Count > 0;
        }

        /// <summary>The Event ID of a component by name, -1 when not found.</summary>
        public int GetComponentID(string ComponentName, string TableName = "Breakdown_map")
        {
            object o = Command("SELECT [Event ID] FROM " + Quote(TableName) + " WHERE [Event Name] = @p0", ComponentName).ExecuteScalar();
            return o == null || o == DBNull.Value ? -1 : Convert.ToInt32(o);
        }

        /// <summary>The description texts by id, ordered by id.</summary>
        public DbReaderHelper GetAllDescriptions()
        {
            if (!CheckIfTableExist("Description")) return null;
            return m_Database.ExecuteReaderHelper("SELECT [Describe ID], [DescText] FROM Description ORDER BY [Describe ID]");
        }

        /// <summary>A map table's ids, each with its whole row (all columns, the id first).</summary>
        public GeneralClasses.TMapIdToVars GetListOrVals(string TableName, string IdField)
        {
            GeneralClasses.TMapIdToVars map = new GeneralClasses.TMapIdToVars();
            if (!CheckIfTableExist(TableName)) return map;
            using (DbCommand cmd = m_Database.CreateCommand("SELECT * FROM " + Quote(TableName)))
            using (DbDataReader r = cmd.ExecuteReader())
            {
                int idCol = r.GetOrdinal(IdField);
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    r.GetValues(row);
                    map.Add(Convert.ToInt32(r.GetValue(idCol)), row);
                }
            }
            return map;
        }

        /// <summary>Ids, names and line types of the transaction tree ("Father ID") of a meter table.</summary>
        public DataTableHelper GetFatherIdIDsNamesAndLineTypesByMeter(string MeterTable)
        {
            string map = string.Compare(MeterTable, "BreakDown_meter", StringComparison.OrdinalIgnoreCase) == 0 ? "Breakdown_map" : "Event_map";
            return m_Database.ExecuteQueryHelper("SELECT DISTINCT m.[Father ID], e.[Event Name], e.[Event Type] FROM " + Quote(MeterTable) +
                " m INNER JOIN " + Quote(map) + " e ON m.[Father ID] = e.[Event ID] ORDER BY m.[Father ID]");
        }

        /// <summary>Forgets dimension values kept from earlier reads. Values are read from the
        /// database each time (GetDimensionValues), so only the masters list is read again.</summary>
        public void ClearDimeValuesQuick()
        {
            m_Database.ClearWiseQueryRecords();
        }

        /// <summary>Writes a table as a tab separated text file beside the result, times shifted
        /// by the result's absolute start time: &lt;ResultName&gt;_&lt;TableName&gt;.txt.</summary>
        public void SaveTableToTDFile(string ResultName, int StartTime, string TableName)
        {
            string file = Path.ChangeExtension(ResultName, null) + "_" + TableName + ".txt";
            using (StreamWriter w = new StreamWriter(file, false, Encoding.UTF8))
            using (DbReaderHelper r = m_Database.ExecuteReaderHelper("SELECT * FROM " + Quote(TableName)))
            {
                IDataRecordNames(r, w);
                while (r.Read())
                {
                    string[] vals = new string[r.Owner.FieldCount];
                    for (int i = 0; i < vals.Length; i++)
                    {
                        string n = r.Owner.GetName(i);
                        vals[i] = n == "Granu" ? (r.AsDouble(i) + StartTime).ToString(CultureInfo.InvariantCulture) : r.AsString(i);
                    }
                    w.WriteLine(string.Join("\t", vals));
                }
            }
        }

        private static void IDataRecordNames(DbReaderHelper r, StreamWriter w)
        {
            string[] names = new string[r.Owner.FieldCount];
            for (int i = 0; i < names.Length; i++) names[i] = r.Owner.GetName(i);
            w.WriteLine(string.Join("\t", names));
        }

        /// <summary>Keeps a correlation matrix as the table DBTable: one row a cell, the cell's
        /// record as bytes.</summary>
        public bool SaveCorrMatToDB(StatisticClasses.TLra_CorrRate[][] inCorrMat, string DBTable)
        {
            RemoveTableFromDatabase(DBTable);
            m_Database.ExecuteNonQuery("CREATE TABLE " + Quote(DBTable) + " ([Row] INTEGER, [Col] INTEGER, [Cell] BLOB)");
            int size = Marshal.SizeOf(typeof(StatisticClasses.TLra_CorrRate));
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                for (int i = 0; i < inCorrMat.Length; i++)
                    for (int j = 0; j < inCorrMat[i].Length; j++)
                    {
                        byte[] cell = new byte[size];
                        Marshal.StructureToPtr(inCorrMat[i][j], p, false);
                        Marshal.Copy(p, cell, 0, size);
                        using (DbCommand cmd = Command("INSERT INTO " + Quote(DBTable) + " VALUES (@p0, @p1, @p2)", i, j, cell))
                            cmd.ExecuteNonQuery();
                    }
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
            return true;
        }

        public bool LoadCorrMatFromDB(ref StatisticClasses.TLra_CorrRate[][] outCorrMat, string DBTable)
        {
            if (!CheckIfTableExist(DBTable)) return false;
            List<StatisticClasses.TLra_CorrRate[]> rows = new List<StatisticClasses.TLra_CorrRate[]>();
            int size = Marshal.SizeOf(typeof(StatisticClasses.TLra_CorrRate));
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                using (DbReaderHelper r = m_Database.ExecuteReaderHelper("SELECT [Row], [Col], [Cell] FROM " + Quote(DBTable) + " ORDER BY [Row], [Col]"))
                    while (r.Read())
                    {
                        int i = r.AsInteger(0), j = r.AsInteger(1);
                        while (rows.Count <= i) rows.Add(new StatisticClasses.TLra_CorrRate[0]);
                        StatisticClasses.TLra_CorrRate[] row = rows[i];
                        if (row.Length <= j) { Array.Resize(ref row, j + 1); rows[i] = row; }
                        byte[] cell = (byte[])r.Owner.GetValue(2);
                        Marshal.Copy(cell, 0, p, Math.Min(size, cell.Length));
                        row[j] = (StatisticClasses.TLra_CorrRate)Marshal.PtrToStructure(p, typeof(StatisticClasses.TLra_CorrRate));
                    }
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
            outCorrMat = rows.ToArray();
            return true;
        }

        public virtual void Dispose()
        {
        }

        public void Free()
        {
            Dispose();
        }
    }
}
