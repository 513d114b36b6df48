using System;
using System.Data;
using System.Globalization;

namespace Analysis.ApiDL
{
    /// <summary>
    /// A query's rows in memory with a current-row cursor (First, Next, Last, Eof) as a Delphi
    /// dataset has; values are read from the current row by column index.
    /// </summary>
    public partial class DataTableHelper : DataTable
    {
        /// <summary>
        /// Starts at 0, the first row. Next can move it past the last row, where Eof becomes true
        /// and the cursor readers throw on Rows[m_RecNo].
        /// </summary>
        private int m_RecNo;

        public DataTableHelper() : base() { }

        public DataTableHelper(string TableName) : base(TableName) { }

        public void First() { m_RecNo = 0; }
        public void Next() { m_RecNo++; }
        public void Last() { m_RecNo = Rows.Count - 1; }

        public bool Eof
        {
            get { return m_RecNo >= Rows.Count; }
        }

        public object GetColumnValue(int Index)
        {
            object v = Rows[m_RecNo][Index];
            return v == DBNull.Value ? null : v;
        }

        public bool IsNull(int Index)
        {
            return Rows[m_RecNo].IsNull(Index);
        }

        public bool IsFloatType(int Index)
        {
            Type t = Columns[Index].DataType;
            return t == typeof(double) || t == typeof(float) || t == typeof(decimal);
        }

        public string AsString(int Index) { return ToStr(GetColumnValue(Index)); }
        public double AsDouble(int Index) { return ToDouble(GetColumnValue(Index)); }
        /// <summary>
        /// Rounds rather than truncates, using Math.Round's default to-even rule: 2.5 gives 2 and
        /// 3.5 gives 4.
        /// </summary>
        public int AsInteger(int Index) { return (int)Math.Round(ToDouble(GetColumnValue(Index))); }

        /// <summary>The value at column Col of row Row (the cursor stays).</summary>
        public string AsString(int Col, int Row) { return ToStr(Value(Col, Row)); }
        public double AsDouble(int Col, int Row) { return ToDouble(Value(Col, Row)); }
        public int AsInteger(int Col, int Row) { return (int)Math.Round(ToDouble(Value(Col, Row))); }

        private object Value(int Col, int Row)
        {
            object v = Rows[Row][Col];
            return v == DBNull.Value ? null : v;
        }

        internal static string ToStr(object v)
        {
            if (v == null || v == DBNull.Value) return "";
            // Doubles use the current culture's separator, so 1.5 reads "1,5" under a comma
            // culture. Other types go through Convert.ToString.
            if (v is double) return ((double)v).ToString(CultureInfo.CurrentCulture);
            return Convert.ToString(v);
        }

        internal static double ToDouble(object v)
        {
            if (v == null || v == DBNull.Value) return 0;
            string s = v as string;
            if (s != null)
            {
                double d;
                // Text is parsed in invariant notation, and text that does not parse gives 0. For
                // example, "1,5" fails under NumberStyles.Float and yields 0.
                return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
            }
            // true maps to -1 and false to 0.
            if (v is bool) return ((bool)v) ? -1 : 0;
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }
    }
}
