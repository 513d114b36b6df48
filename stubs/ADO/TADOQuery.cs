// Replaces Delphi's ADO query (ADODB.TADOQuery) and ADO's Recordset (ADOInt._Recordset): the
// query's rows in memory with a current record. On a Jet database the SQL runs through
// TJetSqlite; on an Excel workbook "SELECT * FROM [Sheet$]" opens the sheet, and records
// edited or appended are written back to it on Post.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Borland.Vcl
{
    /// <summary>ADO Recordset: rows with a current position.</summary>
    public partial class _Recordset
    {
        private DataTable FTable;
        private int FPos;
        public object ActiveCommand;

        public _Recordset(DataTable Table)
        {
            FTable = Table;
            ActiveCommand = new _Command();
        }

        public bool EOF
        {
            get { return FTable == null || FPos >= FTable.Rows.Count; }
        }

        public int RecordCount
        {
            get { return FTable == null ? 0 : FTable.Rows.Count; }
        }

        /// <summary>Up to Rows records (all when negative) from the current one, as [field, record].</summary>
        public object GetRows(int Rows, object Start, object Fields)
        {
            int n = FTable.Rows.Count - FPos;
            if (Rows >= 0) n = Math.Min(n, Rows);
            object[,] r = new object[FTable.Columns.Count, Math.Max(n, 0)];
            for (int j = 0; j < n; j++)
                for (int i = 0; i < FTable.Columns.Count; i++)
                    r[i, j] = FTable.Rows[FPos + j][i];
            FPos += Math.Max(n, 0);
            return r;
        }

        public void Close()
        {
            FTable = null;
        }
    }

    public partial class TADOQuery : TComponent
    {
        /// <summary>A field of the current record.</summary>
        public class TQueryField
        {
            private TADOQuery FQuery;
            private int FIndex;
            internal TQueryField(TADOQuery Query, int Index) { FQuery = Query; FIndex = Index; }

            public string AsString
            {
                get { return Convert.ToString(FQuery.FRecord[FIndex]); }
                set { FQuery.FRecord[FIndex] = value; }
            }
        }

        public class TQueryFields
        {
            private TADOQuery FQuery;
            internal TQueryFields(TADOQuery Query) { FQuery = Query; }
            public TQueryField this[int Index] { get { return new TQueryField(FQuery, Index); } }
            public int Count { get { return FQuery.FTable == null ? 0 : FQuery.FTable.Columns.Count; } }
        }

        private _Connection FConnection;
        private DataTable FTable;
        private int FRecNo;
        private object[] FRecord;
        private bool FAppending;
        private ADODB.TJetExcel.TSheet FSheet;
        public readonly TStringList SQL = new TStringList();
        public string ConnectionString = "";
        public TCursorLocation CursorLocation = TCursorLocation.clUseClient;
        public _Recordset Recordset;
        public readonly TQueryFields Fields;

        public TADOQuery(Component AOwner) : base(AOwner)
        {
            Fields = new TQueryFields(this);
        }

        public void Open()
        {
            FConnection = new _Connection();
            FConnection.Open(ConnectionString);
            string sql = SQL.Text.Trim();
            FTable = new DataTable();
            if (FConnection.Workbook != null)
            {
                Match m = Regex.Match(sql, @"FROM\s+(\[[^\]]+\]|\S+)", RegexOptions.IgnoreCase);
                FSheet = FConnection.Workbook.GetSheet(m.Groups[1].Value, true);
                foreach (string c in FSheet.Columns) FTable.Columns.Add(c);
                foreach (string[] r in FSheet.Rows) FTable.Rows.Add(r);
            }
            else
                using (DbCommand cmd = ADODB.TJetSqlite.CreateCommand(FConnection.Sqlite, sql))
                using (DbDataReader r = cmd.ExecuteReader())
                    FTable.Load(r);
            Recordset = new _Recordset(FTable);
            ((_Command)Recordset.ActiveCommand).ActiveConnection = FConnection;
            FRecNo = 0;
            FRecord = new object[FTable.Columns.Count];
            if (FTable.Rows.Count > 0) FRecord = FTable.Rows[0].ItemArray;
        }

        /// <summary>The current record (a new one when the set is empty) becomes editable.</summary>
        public void Edit()
        {
            if (FTable.Rows.Count == 0) FAppending = true;
        }

        public void Append()
        {
            FAppending = true;
            FRecord = new object[FTable.Columns.Count];
        }

        /// <summary>Writes the record: a new row when appending, else the current row.</summary>
        public void Post()
        {
            string[] vals = Array.ConvertAll(FRecord, v => Convert.ToString(v));
            if (FAppending)
            {
                FTable.Rows.Add(FRecord);
                FRecNo = FTable.Rows.Count - 1;
                if (FSheet != null) FSheet.Rows.Add(vals);
            }
            else
            {
                FTable.Rows[FRecNo].ItemArray = FRecord;
                if (FSheet != null) FSheet.Rows[FRecNo] = vals;
            }
            FAppending = false;
            FRecord = (object[])FRecord.Clone();
        }

        public void Close()
        {
            if (FConnection != null) FConnection.Close();
            FConnection = null;
            FSheet = null;
        }
    }
}
