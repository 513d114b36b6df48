/*
 * Holds one record of a session-database table as an object array indexed by column order, and
 * turns it into a parameterized INSERT. Open has to run first: it reads the column list from the
 * database module and sizes the record to match, so the setters and InsertCommand line up with the
 * table only after it. InsertCommand builds a command whose parameters follow the column order,
 * and SetValues fills them from a record by position. Subclasses supply Close, which Dispose calls
 * with true when the table was opened.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace dbtable
{
    /// <summary>
    /// A table of the session database as a loader writes it: the fields of the record being
    /// built are set by index (the table's column order), then the record is inserted.
    /// </summary>
    public abstract partial class TLra_AdoNet_DbTable : IDisposable
    {
        protected database.TLra_AdoNet_DatabaseDataModule m_Database;
        protected List<database.TAdoNet_ColumnInfo> m_Columns = new List<database.TAdoNet_ColumnInfo>();
        protected object[] m_Record = new object[0];
        protected bool m_Opened;
        public string TableName;

        protected TLra_AdoNet_DbTable(database.TLra_AdoNet_DatabaseDataModule Database, string TableName)
        {
            m_Database = Database;
            this.TableName = TableName;
        }

        /// <summary>Reads the table's columns; an empty record is ready.</summary>
        public virtual void Open()
        {
            // A second Open returns here and keeps the columns and record already read.
            if (m_Opened) return;
            m_Columns.Clear();
            m_Database.GetTableColumns(TableName, m_Columns);
            // One slot per column, all null until set; SetValues sends a null slot as DBNull.
            m_Record = new object[m_Columns.Count];
            m_Opened = true;
        }

        public abstract void Close(bool Post);

        public void set_FieldValueAsString(int Index, string Value) { m_Record[Index] = Value; }
        public void set_FieldValueAsInteger(int Index, int Value) { m_Record[Index] = Value; }
        public void set_FieldValueAsDouble(int Index, double Value) { m_Record[Index] = Value; }
        public object get_FieldValue(int Index) { return m_Record[Index]; }

        protected static string Q(string Name)
        {
            // Brackets the name and doubles any closing bracket inside it, so a]b becomes [a]]b].
            return "[" + Name.Replace("]", "]]") + "]";
        }

        /// <summary>INSERT of a whole record, values as parameters.</summary>
        protected DbCommand InsertCommand()
        {
            List<string> cols = new List<string>(), pars = new List<string>();
            for (int i = 0; i < m_Columns.Count; i++)
            {
                cols.Add(Q(m_Columns[i].ColumnName));
                pars.Add("@f" + i);
            }
            DbCommand cmd = m_Database.CreateCommand("INSERT INTO " + Q(TableName) + " (" + string.Join(", ", cols.ToArray()) + ") VALUES (" + string.Join(", ", pars.ToArray()) + ")");
            for (int i = 0; i < m_Columns.Count; i++)
                cmd.Parameters.Add(m_Database.CreateParameter("f" + i, DBNull.Value));
            return cmd;
        }

        protected static void SetValues(DbCommand Cmd, object[] Record)
        {
            // Parameters are matched by position, so Record may be no longer than the command's
            // parameter list; a null field goes out as DBNull.
            for (int i = 0; i < Record.Length; i++)
                Cmd.Parameters[i].Value = Record[i] ?? DBNull.Value;
        }

        public virtual void Dispose()
        {
            if (m_Opened) Close(true);
        }

        public void Free()
        {
            Dispose();
        }
    }
}
