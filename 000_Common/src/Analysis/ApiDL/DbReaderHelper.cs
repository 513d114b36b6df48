using System;
using System.Data;

namespace Analysis.ApiDL
{
    /// <summary>
    /// Forward-only reader over a query's rows, read by column index or column name.
    /// </summary>
    public partial class DbReaderHelper : IDisposable
    {
        private IDataReader m_Reader;
        private DbReaderOwnerCloseMode m_CloseMode;

        public DbReaderHelper(IDataReader Reader, DbReaderOwnerCloseMode CloseMode)
        {
            m_Reader = Reader;
            m_CloseMode = CloseMode;
        }

        /// <summary>The reader itself.</summary>
        public IDataReader Owner
        {
            get { return m_Reader; }
        }

        public bool Read()
        {
            return m_Reader.Read();
        }

        private object Value(int Index)
        {
            object v = m_Reader.GetValue(Index);
            return v == DBNull.Value ? null : v;
        }

        private object Value(string Name)
        {
            // GetOrdinal resolves the name on every call, and an unknown name fails there.
            return Value(m_Reader.GetOrdinal(Name));
        }

        public string AsString(int Index) { return DataTableHelper.ToStr(Value(Index)); }
        public string AsString(string Name) { return DataTableHelper.ToStr(Value(Name)); }
        public double AsDouble(int Index) { return DataTableHelper.ToDouble(Value(Index)); }
        public double AsDouble(string Name) { return DataTableHelper.ToDouble(Value(Name)); }
        /// <summary>
        /// Rounds the same way as DataTableHelper.AsInteger: 2.7 gives 3.
        /// </summary>
        public int AsInteger(int Index) { return (int)Math.Round(DataTableHelper.ToDouble(Value(Index))); }
        public int AsInteger(string Name) { return (int)Math.Round(DataTableHelper.ToDouble(Value(Name))); }

        public void Dispose()
        {
            // Clearing the field makes a second Dispose or Free do nothing. Reads after that fail
            // because m_Reader is null.
            if (m_Reader != null)
            {
                m_Reader.Close();
                m_Reader = null;
            }
        }

        public void Free()
        {
            Dispose();
        }
    }
}
