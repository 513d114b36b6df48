/*
 * Collects the parts of a graph's query through the Add methods, turns them into SQL in
 * BuildQuery, and in ExecQuery drops and recreates the graph's table from that SQL or from
 * RunPercentile's rows, then opens GraphTable on it. DatabaseDataModule must be set first: the
 * setter creates the metadata module and points it at the database, and the SQL builders and
 * GraphTable's connection factory rely on both. ClearAll resets the collected parts between
 * queries. Filters, granularity ranges and DimensionRangesList all feed one WHERE clause, which
 * the normal and percentile queries share. ExecGraphQuery then aggregates over the stored table
 * using the same AggExpr rules.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using Analysis.ApiDL;

namespace analysis_server_driver
{
    /// <summary>
    /// Builds a graph's query from its value columns (select strings), filters, group-by
    /// dimensions and granularity steps, runs it on the session database's fact table (joined
    /// to the tables the MetaData table names) and keeps the rows as the graph's table in the
    /// database and in GraphTable. The columns come in this order: the active values, the
    /// continuous axes, the group-by dimensions. Statements arrive with names already replaced
    /// by database names ("[Event Name]").
    /// </summary>
    public partial class TLra_AdoNet_DriverDataModule : IDisposable
    {
        private class TSelectItem
        {
            public TSelectStringStructure S;
        }

        /// <summary>
        /// A granularity with its scale parsed to a number; Range with Min and Max limits the rows
        /// in WhereClause.
        /// </summary>
        private class TGranularityItem
        {
            public string Dimension;
            public double Scale;
            public string ResultSetColumnName;
            public bool Range;
            public double Min, Max;
        }

        private database.TLra_AdoNet_DatabaseDataModule m_Database;
        private metadata.TLra_MetadataDataModule m_Metadata;
        private List<TSelectItem> m_Selects = new List<TSelectItem>();
        private List<TFilterStructure> m_Filters = new List<TFilterStructure>();
        private List<TGroupByStructure> m_GroupBys = new List<TGroupByStructure>();
        private List<TGranularityItem> m_Granularities = new List<TGranularityItem>();
        /// <summary>
        /// Used only by raw queries, as their ORDER BY columns.
        /// </summary>
        private List<string> m_DimensionArray = new List<string>();
        /// <summary>
        /// Set by SetPercentileStoreProcedure and cleared by ClearAll; while set, ExecQuery fills
        /// the table through RunPercentile instead of BuildQuery.
        /// </summary>
        private bool m_Percentile;
        private TPercentileStoreProcedureStructure m_PercentileInfo;
        private DbTableHelper m_GraphTable;

        public string MainFactTableName = "";
        public string SingleEvent = "";
        public string UISingleEvent = "";
        /// <summary>
        /// Only a positive value adds a LIMIT; -1 and 0 return all rows.
        /// </summary>
        public int TopRecords = -1;
        public bool RawDataMode;
        public bool bGetDescFromFID;
        public TDimensionRangesList DimensionRangesList = new TDimensionRangesList();

        public TLra_AdoNet_DriverDataModule()
        {
            // The connection is asked for only when the table is used: the database's current
            // connection, opened first when it is null. The table name stays empty until
            // SetTableName or ExecQuery sets it.
            m_GraphTable = new DbTableHelper(() => m_Database.Connection ?? OpenConnection(), "");
        }

        private DbConnection OpenConnection()
        {
            m_Database.OpenConnection();
            return m_Database.Connection;
        }

        public database.TLra_AdoNet_DatabaseDataModule DatabaseDataModule
        {
            get { return m_Database; }
            set
            {
                m_Database = value;
                // The metadata module is created once and reused; each newly set database is
                // handed to it.
                if (m_Metadata == null) m_Metadata = new metadata.TLra_MetadataDataModule();
                m_Metadata.SetDatabase(value);
            }
        }

        public metadata.TLra_MetadataDataModule MetadataDataModule
        {
            get { return m_Metadata; }
        }

        public DbTableHelper GraphTable
        {
            get { return m_GraphTable; }
        }

        public void ClearAll()
        {
            m_Selects.Clear();
            m_Filters.Clear();
            m_GroupBys.Clear();
            m_Granularities.Clear();
            m_DimensionArray.Clear();
            DimensionRangesList.Clear();
            m_Percentile = false;
            TopRecords = -1;
        }

        public void AddSelectString(string Statement, string ResultSetColumnName, string CountField,
            TAggMethod AggregateFunction, TAggResult ResultSetAggregateFunction, bool ActiveState)
        {
            TSelectItem i = new TSelectItem();
            i.S.Statement = Statement;
            i.S.ResultSetColumnName = ResultSetColumnName;
            i.S.CountField = CountField;
            i.S.AggregateFunction = AggregateFunction;
            i.S.ResultSetAggregateFunction = ResultSetAggregateFunction;
            i.S.ActiveState = ActiveState;
            m_Selects.Add(i);
        }

        public void AddFilter(string Dimension, string Statement)
        {
            TFilterStructure f = new TFilterStructure();
            f.Dimension = Dimension;
            f.Statement = Statement;
            m_Filters.Add(f);
        }

        public void AddGroupBy(string Dimension, string Statement, string ResultSetColumnName)
        {
            TGroupByStructure g = new TGroupByStructure();
            g.Dimension = Dimension;
            g.Statement = Statement;
            g.ResultSetColumnName = ResultSetColumnName;
            m_GroupBys.Add(g);
        }

        /// <summary>Groups the dimension in steps of Scale; with Range, steps are counted only
        /// within Min..Max.</summary>
        public void AddGranularity(string Dimension, string Scale, string ResultSetColumnName, bool Range, double Min, double Max)
        {
            TGranularityItem g = new TGranularityItem();
            g.Dimension = Dimension;
            // When Scale does not parse, g.Scale stays 0; GranularityExpr then groups by the
            // dimension's own values, and TimeStep skips this axis.
            double.TryParse(Scale, NumberStyles.Float, CultureInfo.InvariantCulture, out g.Scale);
            g.ResultSetColumnName = ResultSetColumnName;
            g.Range = Range;
            g.Min = Min;
            g.Max = Max;
            m_Granularities.Add(g);
        }

        /// <summary>A dimension column raw data shows; raw rows are ordered by these columns.</summary>
        public void AddDimensionToDimensionArray(string Dimension)
        {
            m_DimensionArray.Add(Dimension);
        }

        public void SetPercentileStoreProcedure(string ValueField, string ResultSetColumnName, string DivideInQuery, string CountField)
        {
            m_Percentile = true;
            m_PercentileInfo.ValueField = ValueField;
            m_PercentileInfo.ResultSetColumnName = ResultSetColumnName;
            m_PercentileInfo.DivideInQuery = DivideInQuery;
            m_PercentileInfo.CountField = CountField;
        }

        public bool HasAggSumInSelectStrings()
        {
            // Inactive select strings do not count, even when they sum.
            return m_Selects.Exists(i => i.S.ActiveState && i.S.AggregateFunction == TAggMethod.agMethSum);
        }

        public void SetTableName(string TableName)
        {
            // The helper is closed before the rename so it does not stay open on the old table.
            m_GraphTable.Close();
            m_GraphTable.TableName = TableName;
        }

        /// <summary>The graph's table becomes a copy of InputTable's rows; a graph with no table (no data) copies
        /// as one with none.</summary>
        public void CopyFromTable(string InputTable)
        {
            // The previous graph table is dropped first, so when InputTable does not exist the
            // graph is left with no table at all.
            DeleteGraphTable();
            if (!m_Metadata.CheckIfTableExist(InputTable)) return;
            m_Database.ExecuteNonQuery("CREATE TABLE " + Q(m_GraphTable.TableName) + " AS SELECT * FROM " + Q(InputTable));
            m_GraphTable.Open();
        }

        public void DeleteGraphTable()
        {
            m_GraphTable.Close();
            // Without a database or a table name there is nothing to drop.
            if (m_Database != null && !string.IsNullOrEmpty(m_GraphTable.TableName))
                m_Database.ExecuteNonQuery("DROP TABLE IF EXISTS " + Q(m_GraphTable.TableName));
        }

        public void DeleteCorrTable()
        {
            if (m_Database != null && !string.IsNullOrEmpty(m_GraphTable.TableName))
                m_Database.ExecuteNonQuery("DROP TABLE IF EXISTS " + Q(m_GraphTable.TableName + "_corr"));
        }

        private static string Q(string Name)
        {
            // Brackets the name and doubles any ']' inside it so the name stays one identifier:
            // "a]b" becomes "[a]]b]", and null becomes "[]".
            return "[" + (Name ?? "").Replace("]", "]]") + "]";
        }

        private static string Num(double d)
        {
            // The round-trip format in the invariant culture always writes '.' as the decimal
            // point, so the SQL does not depend on the locale.
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>The step of the first continuous axis, 1 when there is none.</summary>
        private double TimeStep()
        {
            // For example, axes with scales 0 and 60 give 60.
            foreach (TGranularityItem g in m_Granularities)
                if (g.Scale > 0) return g.Scale;
            return 1;
        }

        private string AggExpr(TSelectStringStructure s, bool Grouped)
        {
            string e = s.Statement;
            string cf = string.IsNullOrEmpty(s.CountField) ? "" : s.CountField;
            // In raw mode the statement goes out unaggregated.
            if (!Grouped) return e;
            switch (s.AggregateFunction)
            {
                case TAggMethod.agMethSum: return "SUM(" + e + ")";
                case TAggMethod.agMethAvg:
                    // With a count field, each row is weighted by its count: values 2 and 4 with
                    // counts 1 and 3 give (2 + 12) / 4 = 3.5.
                    return cf == "" ? "AVG(" + e + ")" : "SUM((" + e + ") * " + cf + ") / SUM(" + cf + ")";
                case TAggMethod.agMethCount:
                case TAggMethod.agMethCountVal:
                    return cf == "" ? "COUNT(" + e + ")" : "SUM(" + cf + ")";
                case TAggMethod.agMethMinVal: return "MIN(" + e + ")";
                case TAggMethod.agMethMaxVal: return "MAX(" + e + ")";
                case TAggMethod.agMethSSqrVal:
                    return cf == "" ? "SUM((" + e + ") * (" + e + "))" : "SUM((" + e + ") * (" + e + ") * " + cf + ")";
                // The "* 1.0" forces floating division: a sum of 120 with a step of 60 gives 2 per
                // unit of time.
                case TAggMethod.agMethSumPerTime: return "SUM(" + e + ") * 1.0 / " + Num(TimeStep());
                case TAggMethod.agMethCountPerTime:
                    return (cf == "" ? "COUNT(" + e + ")" : "SUM(" + cf + ")") + " * 1.0 / " + Num(TimeStep());
                // A describe column takes one sample value from the group, the least one.
                case TAggMethod.agMethDescribe: return "MIN(" + e + ")";
                // agMethNone, and any method not listed, averages.
                default: return "AVG(" + e + ")";
            }
        }

        private string GranularityExpr(TGranularityItem g)
        {
            if (g.Scale <= 0) return g.Dimension;
            // Moves each value down to its step: 125 with scale 60 becomes INT(2.083...) * 60 =
            // 120.
            return "(INT(" + g.Dimension + " / " + Num(g.Scale) + ") * " + Num(g.Scale) + ")";
        }

        private string WhereClause()
        {
            List<string> conds = new List<string>();
            foreach (TFilterStructure f in m_Filters)
                if (!string.IsNullOrEmpty(f.Statement)) conds.Add("(" + f.Statement + ")");
            foreach (TGranularityItem g in m_Granularities)
                if (g.Range) conds.Add("(" + g.Dimension + " >= " + Num(g.Min) + " AND " + g.Dimension + " <= " + Num(g.Max) + ")");
            // For each field a range applies to, one OR group is built: a row passes when its
            // group dimension equals a range's value and the field lies within that range widened
            // by the tolerance on both sides. For example, Min 10, Max 20 and Tolerance 2 accept 8
            // to 22.
            for (int i = 0; i < DimensionRangesList.Count(); i++)
            {
                TDimensionRanges r = DimensionRangesList.GetDimensionByIndex(i);
                for (int f = 0; f < r.ApplicableForFields.Count; f++)
                {
                    string field = r.ApplicableForFields.get_Strings(f);
                    List<string> alts = new List<string>();
                    foreach (TDimensionRanges.TRange v in r.Ranges)
                        alts.Add("(" + r.GroupDimension + " = '" + (v.Value ?? "").Replace("'", "''") + "' AND " + field + " >= " + Num(v.Min - v.Tolerance)
                            + " AND " + field + " <= " + Num(v.Max + v.Tolerance) + ")");
                    // A dimension with no ranges adds no condition.
                    if (alts.Count > 0) conds.Add("(" + string.Join(" OR ", alts.ToArray()) + ")");
                }
            }
            // With no conditions the result is empty, so callers can always append it after the
            // FROM part.
            return conds.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conds.ToArray());
        }

        private static string Unique(HashSet<string> Used, string Name)
        {
            // Brackets are removed because Q adds its own, and names are compared in upper case,
            // so "Sum" and "SUM" clash. A second "Sum" becomes "Sum_1", and an empty name becomes
            // "Col".
            string n = string.IsNullOrEmpty(Name) ? "Col" : Name.Replace("[", "").Replace("]", "");
            string u = n;
            for (int k = 1; !Used.Add(u.ToUpperInvariant()); k++) u = n + "_" + k;
            return u;
        }

        /// <summary>The query's SQL.</summary>
        public string BuildQuery()
        {
            bool grouped = !RawDataMode;
            HashSet<string> used = new HashSet<string>();
            List<string> cols = new List<string>();
            foreach (TSelectItem i in m_Selects)
                if (i.S.ActiveState)
                    cols.Add(AggExpr(i.S, grouped) + " AS " + Q(Unique(used, i.S.ResultSetColumnName != "" ? i.S.ResultSetColumnName : i.S.Statement)));
            List<string> groups = new List<string>();
            foreach (TGranularityItem g in m_Granularities)
            {
                // In raw mode an axis shows its values unstepped; the groups list is then never
                // used.
                string e = grouped ? GranularityExpr(g) : g.Dimension;
                cols.Add(e + " AS " + Q(Unique(used, g.ResultSetColumnName)));
                groups.Add(e);
            }
            foreach (TGroupByStructure g in m_GroupBys)
            {
                cols.Add(g.Statement + " AS " + Q(Unique(used, g.ResultSetColumnName != "" ? g.ResultSetColumnName : g.Dimension)));
                groups.Add(g.Statement);
            }
            StringBuilder sb = new StringBuilder("SELECT ");
            sb.Append(cols.Count == 0 ? "*" : string.Join(", ", cols.ToArray()));
            // The fact tables are wrapped as a subquery named F, so that WHERE and GROUP BY can
            // refer to its columns directly.
            sb.Append(" FROM (SELECT * FROM " + m_Metadata.GetFactFromClause(MainFactTableName) + ") AS F");
            sb.Append(WhereClause());
            if (grouped && groups.Count > 0)
            {
                sb.Append(" GROUP BY " + string.Join(", ", groups.ToArray()));
                // Grouped rows are ordered by the same expressions they are grouped by, which
                // gives the axes first and then the group-by dimensions.
                sb.Append(" ORDER BY " + string.Join(", ", groups.ToArray()));
            }
            else if (!grouped && m_DimensionArray.Count > 0)
                sb.Append(" ORDER BY " + string.Join(", ", m_DimensionArray.ToArray()));
            if (TopRecords > 0) sb.Append(" LIMIT " + TopRecords);
            return sb.ToString();
        }

        /// <summary>The percentile graph's SQL: for each whole percent, the least value that
        /// percent of the samples (counted by CountField when given) don't exceed.</summary>
        private void RunPercentile()
        {
            string v = m_PercentileInfo.ValueField;
            // A missing count field, or the empty bracketed name "[]", counts each row as 1.
            string c = string.IsNullOrEmpty(m_PercentileInfo.CountField) || m_PercentileInfo.CountField == "[]" ? "1" : m_PercentileInfo.CountField;
            double div;
            // A divisor that does not parse, or is 0, becomes 1, which avoids dividing by zero.
            if (!double.TryParse(m_PercentileInfo.DivideInQuery, NumberStyles.Float, CultureInfo.InvariantCulture, out div) || div == 0) div = 1;
            List<KeyValuePair<double, double>> vals = new List<KeyValuePair<double, double>>();
            double total = 0;
            // ORDER BY 1 sorts by the value, so the running count grows with the value.
            string sql = "SELECT " + v + ", " + c + " FROM (SELECT * FROM " + m_Metadata.GetFactFromClause(MainFactTableName) + ") AS F" + WhereClause() + " ORDER BY 1";
            using (DbReaderHelper r = m_Database.ExecuteReaderHelper(sql))
                while (r.Read())
                {
                    double n = r.AsDouble(1);
                    vals.Add(new KeyValuePair<double, double>(r.AsDouble(0) / div, n));
                    total += n;
                }
            string col = m_PercentileInfo.ResultSetColumnName.Replace("[", "").Replace("]", "");
            // The table is created even when there are no rows; the loop then adds nothing and the
            // table stays empty.
            m_Database.ExecuteNonQuery("CREATE TABLE " + Q(m_GraphTable.TableName) + " (" + Q(col == "" ? "Value" : col) + " DOUBLE, [Percent] DOUBLE)");
            double acc = 0;
            int k = 0;
            // k and acc carry over from one percent to the next. For values 5, 7, 9 with counts 1,
            // 1, 2 (total 4), percents 1 to 25 give 5, percents 26 to 50 give 7, and percents 51
            // to 100 give 9. k never passes the last value.
            for (int p = 1; p <= 100 && vals.Count > 0; p++)
            {
                while (k < vals.Count - 1 && (acc + vals[k].Value) * 100.0 < p * total) acc += vals[k++].Value;
                using (DbCommand cmd = m_Database.CreateCommand("INSERT INTO " + Q(m_GraphTable.TableName) + " VALUES (@Value, @Percent)"))
                {
                    cmd.Parameters.Add(m_Database.CreateParameter("Percent", (double)p));
                    cmd.Parameters.Add(m_Database.CreateParameter("Value", vals[k].Key));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Runs the graph's query into its table; the notification is told the end.
        /// The query runs at once, blocking or not.</summary>
        public bool ExecQuery(bool Blocking = true, TLra_EndQueryNotification EndQueryNotification = null)
        {
            bool ok = false;
            try
            {
                // When no table name is set, a unique one is made from a GUID's hex digits wrapped
                // in "T".
                if (string.IsNullOrEmpty(m_GraphTable.TableName))
                    m_GraphTable.TableName = "T" + Guid.NewGuid().ToString("N") + "T";
                // The old table is dropped so that CREATE TABLE does not meet an existing one.
                DeleteGraphTable();
                if (m_Percentile) RunPercentile();
                else m_Database.ExecuteNonQuery("CREATE TABLE " + Q(m_GraphTable.TableName) + " AS " + BuildQuery());
                m_GraphTable.Open();
                // A query the database reports as canceled returns false, even though its table
                // was created.
                ok = !m_Database.Canceled;
            }
            finally
            {
                // The notification runs even when an exception escapes; ok is then false and the
                // exception still propagates.
                if (EndQueryNotification != null) EndQueryNotification(ok);
            }
            return ok;
        }

        /// <summary>One number from the graph's rows: the aggregate of a column (the first
        /// value column when Column is empty) over the rows meeting Condition.</summary>
        public double ExecGraphQuery(TAggMethod AggMethod, string Column, string Condition, bool Round)
        {
            if (!m_GraphTable.IsOpened()) m_GraphTable.Open();
            // A table with no columns gives 0.
            if (m_GraphTable.Data.Columns.Count == 0) return 0;
            TSelectStringStructure s = new TSelectStringStructure();
            // Column is bracketed here, so callers pass the bare column name.
            s.Statement = Q(string.IsNullOrEmpty(Column) ? m_GraphTable.Data.Columns[0].ColumnName : Column);
            s.AggregateFunction = AggMethod;
            // Rounding wraps the column inside the aggregate, so each value is rounded before it
            // is aggregated.
            if (Round) s.Statement = "ROUND(" + s.Statement + ")";
            // The expression is always the grouped one; agMethNone therefore averages, and the
            // per-time methods divide by the current axes' TimeStep.
            object o = m_Database.ExecuteScalar("SELECT " + AggExpr(s, true) + " FROM " + Q(m_GraphTable.TableName)
                + (string.IsNullOrEmpty(Condition) ? "" : " WHERE " + Condition));
            // A null scalar gives 0.
            return o == null ? 0 : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            // Only the helper is closed; the graph's table stays in the database until
            // DeleteGraphTable drops it.
            m_GraphTable.Close();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
