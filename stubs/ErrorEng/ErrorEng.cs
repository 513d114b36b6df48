// Replaces the maker's error engine COM library (Interop.ErrorEng, TErrorEngClass) that 001
// ErrorsEngHelper uses for the errors view (job 16): it opens the errors database it is given and
// answers the error summary and error lists as recordsets, read from the session tables
// Error_meter and ErrorMessage (with Result, RTSInfo, ScriptActions, VuserID and Host for the names).
// Times: the caller passes TDateTime (local time); an error's time is its result's start (unix
// seconds) plus its [End Time]. The tables hold no error type: every row is an error and Types narrows nothing.
using System;
using System.Data;
using System.Data.Common;

namespace Interop.ErrorEng
{
    public class TErrorEngClass
    {
        private DbConnection FConnection;

        public void LoadDataBase(string FileName)
        {
            FreeDatabase();
            FConnection = ADODB.TJetSqlite.OpenConnection(FileName);
        }

        public void FreeDatabase()
        {
            if (FConnection != null) FConnection.Dispose();
            FConnection = null;
        }

        private const string FromErrors = " FROM Error_meter e LEFT JOIN Result r ON r.[Result ID] = e.[Result ID]" +
            " LEFT JOIN ErrorMessage m ON m.[Error ID] = e.[Error ID]" +
            " WHERE IFNULL(r.[Result Start Time], 0) + e.[End Time] BETWEEN @StartTime AND @EndTime";

        /// <summary>Type, code, message, count, area, vusers, scripts, generators, help type; one row a code.</summary>
        public object GetErrorsSummary(ref int[] Types, double StartTime, double EndTime, int MaxRecords)
        {
            return Query("SELECT NULL, e.[Error Number], MIN(m.[Error Message]), COUNT(*), NULL, COUNT(DISTINCT e.[Vuser ID])," +
                " COUNT(DISTINCT e.[Script ID]), COUNT(DISTINCT e.[Host ID]), NULL" + FromErrors +
                " GROUP BY e.[Error Number] ORDER BY COUNT(*) DESC LIMIT @MaxRecords", StartTime, EndTime, null, MaxRecords, -1);
        }

        public object GetErrorsListByErrCode(ref int[] Types, double StartTime, double EndTime, int ErrCode, int MaxRecords)
        {
            return Query(ListSql(" AND e.[Error Number] = @ErrCode"), StartTime, EndTime, ErrCode, MaxRecords, 5);
        }

        public object GetErrorsList(ref int[] Types, double StartTime, double EndTime, int MaxRecords)
        {
            return Query(ListSql(""), StartTime, EndTime, null, MaxRecords, 5);
        }

        /// <summary>Code, message, script, action, line, time, iteration, vuser, generator; one row an error.</summary>
        private static string ListSql(string Where)
        {
            return "SELECT e.[Error Number], m.[Error Message]," +
                " (SELECT s.[File Name] FROM RTSInfo s WHERE s.[Script ID] = e.[Script ID] AND s.[Result ID] = e.[Result ID] LIMIT 1)," +
                " (SELECT a.[Action Name] FROM ScriptActions a WHERE a.[Action ID] = e.[Action ID] LIMIT 1), e.[Line Number]," +
                " IFNULL(r.[Result Start Time], 0) + e.[End Time], e.[Iteration Number]," +
                " (SELECT v.[VuserID] FROM VuserID v WHERE v.[Vuser ID] = e.[Vuser ID] LIMIT 1)," +
                " (SELECT h.[Host Name] FROM Host h WHERE h.[Host ID] = e.[Host ID] LIMIT 1)" +
                FromErrors + Where + " ORDER BY IFNULL(r.[Result Start Time], 0) + e.[End Time] LIMIT @MaxRecords";
        }

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static double ToUnixSeconds(double LocalDateTime)
        {
            return (DateTime.SpecifyKind(DateTime.FromOADate(LocalDateTime), DateTimeKind.Local).ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>Runs the query into a recordset; the column TimeColumn (unix seconds) becomes a local DateTime.</summary>
        private Borland.Vcl._Recordset Query(string Sql, double StartTime, double EndTime, object ErrCode, int MaxRecords, int TimeColumn)
        {
            DataTable Table = new DataTable();
            using (DbCommand Cmd = FConnection.CreateCommand())
            {
                Cmd.CommandText = Sql;
                Cmd.Parameters.Add(ADODB.TJetSqlite.CreateParameter("StartTime", ToUnixSeconds(StartTime)));
                Cmd.Parameters.Add(ADODB.TJetSqlite.CreateParameter("EndTime", ToUnixSeconds(EndTime)));
                Cmd.Parameters.Add(ADODB.TJetSqlite.CreateParameter("MaxRecords", MaxRecords));
                if (ErrCode != null) Cmd.Parameters.Add(ADODB.TJetSqlite.CreateParameter("ErrCode", ErrCode));
                using (DbDataReader R = Cmd.ExecuteReader())
                {
                    for (int i = 0; i < R.FieldCount; i++) Table.Columns.Add("F" + i, typeof(object));
                    while (R.Read())
                    {
                        object[] Values = new object[R.FieldCount];
                        R.GetValues(Values);
                        if (TimeColumn >= 0 && Values[TimeColumn] != DBNull.Value)
                            Values[TimeColumn] = UnixEpoch.AddSeconds(Convert.ToDouble(Values[TimeColumn])).ToLocalTime();
                        Table.Rows.Add(Values);
                    }
                }
            }
            return new Borland.Vcl._Recordset(Table);
        }
    }
}
