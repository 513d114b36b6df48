// Replaces the database engines behind the session database: Microsoft Jet OLE DB (Access .mdb)
// and SQL Server, reached through ADO and ADO.NET. Neither runs here; the stand-in opens an
// SQLite file at the path the program gives (Mono.Data.Sqlite) and turns the few Access-only
// constructs the program's SQL uses into SQLite before running it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace ADODB
{
    public static partial class TJetSqlite
    {
        static TJetSqlite()
        {
            SqliteFunction.RegisterFunction(typeof(AccessInt));
            SqliteFunction.RegisterFunction(typeof(AccessVal));
            SqliteFunction.RegisterFunction(typeof(AccessCStr));
            SqliteFunction.RegisterFunction(typeof(AccessUCase));
            SqliteFunction.RegisterFunction(typeof(AccessLCase));
            SqliteFunction.RegisterFunction(typeof(AccessSqr));
            SqliteFunction.RegisterFunction(typeof(AccessStDev));
            SqliteFunction.RegisterFunction(typeof(AccessStDevP));
            SqliteFunction.RegisterFunction(typeof(AccessSgn));
        }

        /// <summary>An open connection to the database file; the file is made when missing. A
        /// file that is not a database fails here, as opening it with Jet would.</summary>
        public static DbConnection OpenConnection(string FileName)
        {
            // Jet fails on a missing .mdb, where SQLite creates an empty database at that path.
            SqliteConnection c = new SqliteConnection("Data Source=" + FileName + ";Version=3;");
            c.Open();
            try
            {
                using (DbCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM sqlite_master";
                    cmd.ExecuteScalar();
                }
            }
            catch
            {
                c.Dispose();
                throw;
            }
            return c;
        }

        public static DbCommand CreateCommand(DbConnection Connection, string Sql)
        {
            DbCommand cmd = Connection.CreateCommand();
            cmd.CommandText = Translate(Sql);
            return cmd;
        }

        public static DbParameter CreateParameter(string Name, object Value)
        {
            return new SqliteParameter("@" + Name, Value ?? DBNull.Value);
        }

        public static List<string> TableNames(DbConnection Connection)
        {
            List<string> l = new List<string>();
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";
                using (DbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) l.Add(r.GetString(0));
            }
            return l;
        }

        private static readonly Regex SelectInto = new Regex(@"^\s*SELECT\s+(?<cols>.+?)\s+INTO\s+(?<tab>\[[^\]]+\]|\w+)\s+(?<rest>FROM\s.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex SelectTop = new Regex(@"^(?<head>\s*SELECT\s+(DISTINCT\s+)?)TOP\s+(?<n>\d+)\s+(?<rest>.*?)(?<end>;?\s*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>Access SQL to SQLite: SELECT TOP n (LIMIT n) and SELECT ... INTO (CREATE TABLE ... AS).</summary>
        public static string Translate(string Sql)
        {
            if (Sql == null) return Sql;
            string s = Sql.Replace('\r', '\n');
            // TOP becomes LIMIT only when it follows the first SELECT of the statement. A TOP in a
            // subquery reaches SQLite as written, and SQLite has no TOP.
            Match m = SelectTop.Match(s);
            if (m.Success)
                s = m.Groups["head"].Value + m.Groups["rest"].Value + " LIMIT " + m.Groups["n"].Value + m.Groups["end"].Value;
            m = SelectInto.Match(s);
            if (m.Success)
                s = "CREATE TABLE " + m.Groups["tab"].Value + " AS SELECT " + m.Groups["cols"].Value + " " + m.Groups["rest"].Value;
            return DropOuterGroupByTerms(s);
        }

        internal static double ToDouble(object v)
        {
            if (v == null || v == DBNull.Value) return 0;
            double d;
            if (v is string)
                return double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        [SqliteFunction(Name = "INT", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessInt : SqliteFunction
        {
            public override object Invoke(object[] args) { return args[0] == null || args[0] == DBNull.Value ? (object)DBNull.Value : (long)Math.Floor(ToDouble(args[0])); }
        }

        [SqliteFunction(Name = "VAL", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessVal : SqliteFunction
        {
            /// <summary>
            /// A string that is not wholly a number gives 0 here, so "12 abc" gives 0, where
            /// Access's Val reads the leading digits and gives 12.
            /// </summary>
            public override object Invoke(object[] args) { return ToDouble(args[0]); }
        }

        [SqliteFunction(Name = "CSTR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessCStr : SqliteFunction
        {
            public override object Invoke(object[] args) { return Convert.ToString(args[0], CultureInfo.InvariantCulture); }
        }

        [SqliteFunction(Name = "UCASE", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessUCase : SqliteFunction
        {
            /// <summary>
            /// Null becomes an empty string here, where Access's UCase and LCase return Null.
            /// </summary>
            public override object Invoke(object[] args) { return Convert.ToString(args[0]).ToUpperInvariant(); }
        }

        [SqliteFunction(Name = "LCASE", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessLCase : SqliteFunction
        {
            public override object Invoke(object[] args) { return Convert.ToString(args[0]).ToLowerInvariant(); }
        }

        [SqliteFunction(Name = "SQR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessSqr : SqliteFunction
        {
            /// <summary>
            /// A negative argument gives NaN here, where Access's Sqr raises an error.
            /// </summary>
            public override object Invoke(object[] args) { return Math.Sqrt(ToDouble(args[0])); }
        }

        [SqliteFunction(Name = "SGN", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class AccessSgn : SqliteFunction
        {
            public override object Invoke(object[] args) { return (long)Math.Sign(ToDouble(args[0])); }
        }

        /// <summary>Population standard deviation, as Access's StDevP.</summary>
        [SqliteFunction(Name = "STDEVP", Arguments = 1, FuncType = FunctionType.Aggregate)]
        private class AccessStDevP : AccessStDev
        {
            public override object Final(object contextData)
            {
                double[] acc = contextData as double[];
                if (acc == null || acc[0] < 1) return DBNull.Value;
                return Math.Sqrt(Math.Max(0, (acc[2] - acc[1] * acc[1] / acc[0]) / acc[0]));
            }
        }

        /// <summary>Sample standard deviation, as Access's StDev.</summary>
        [SqliteFunction(Name = "STDEV", Arguments = 1, FuncType = FunctionType.Aggregate)]
        private class AccessStDev : SqliteFunction
        {
            public override void Step(object[] args, int stepNumber, ref object contextData)
            {
                double[] acc = contextData as double[] ?? new double[3];
                if (args[0] != null && args[0] != DBNull.Value)
                {
                    double v = ToDouble(args[0]);
                    acc[0] += 1; acc[1] += v; acc[2] += v * v;
                }
                contextData = acc;
            }

            public override object Final(object contextData)
            {
                double[] acc = contextData as double[];
                if (acc == null || acc[0] < 2) return DBNull.Value;
                double var = (acc[2] - acc[1] * acc[1] / acc[0]) / (acc[0] - 1);
                return Math.Sqrt(Math.Max(0, var));
            }
        }
    }
}
