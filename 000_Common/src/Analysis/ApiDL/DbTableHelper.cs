/*
 * Reads a whole table of the session database into a DataTableHelper on Open, through a connection
 * the factory returns at that moment, and drops the rows on Close.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Analysis.ApiDL
{
    /// <summary>
    /// A table of the session database read into memory: Open reads all its rows into Data,
    /// Close drops them.
    /// </summary>
    public partial class DbTableHelper
    {
        private Func<DbConnection> m_Connection;
        private DataTableHelper m_Data;
        public string TableName;

        public DbTableHelper(Func<DbConnection> Connection, string TableName)
        {
            m_Connection = Connection;
            this.TableName = TableName;
        }

        public DataTableHelper Data
        {
            get
            {
                // Before Open or after Close, this creates an empty table with no columns, so
                // IsOpened stays false.
                if (m_Data == null) m_Data = new DataTableHelper(TableName);
                return m_Data;
            }
            set { m_Data = value; }
        }

        public bool IsOpened()
        {
            return m_Data != null && m_Data.Columns.Count > 0;
        }

        public void Open()
        {
            DataTableHelper t = new DataTableHelper(TableName);
            using (DbCommand cmd = m_Connection().CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM [" + TableName + "]";
                using (DbDataReader r = cmd.ExecuteReader())
                    t.Load(r);
            }
            // The cursor is reset to the first row. m_Data is replaced only after the load
            // succeeds, so a failing query leaves the earlier data in place.
            t.First();
            m_Data = t;
        }

        public void Close()
        {
            m_Data = null;
        }
    }
}
