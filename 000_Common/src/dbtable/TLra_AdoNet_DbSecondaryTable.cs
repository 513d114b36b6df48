using System;
using System.Collections.Generic;
using System.Data.Common;
using Analysis.ApiDL;

namespace dbtable
{
    /// <summary>
    /// A map table (Event_map, Host ...): column 0 is the id, the others describe it. Inserting
    /// a record gives the id of the row with the same key fields, adding the row with the next
    /// id when there is none, so each event or host is stored once.
    /// </summary>
    public partial class TLra_AdoNet_DbSecondaryTable : TLra_AdoNet_DbTable
    {
        private Dictionary<string, int> m_Ids = new Dictionary<string, int>();
        private int m_NextId;

        public TLra_AdoNet_DbSecondaryTable(database.TLra_AdoNet_DatabaseDataModule Database, string TableName)
            : base(Database, TableName) { }

        /// <summary>Reads the rows there are, so their ids are found again.</summary>
        public override void Open()
        {
            if (m_Opened) return;
            base.Open();
            m_Ids.Clear();
            m_NextId = 0;
            using (DbReaderHelper r = m_Database.ExecuteReaderHelper("SELECT * FROM " + Q(TableName)))
                while (r.Read())
                {
                    object[] rec = new object[m_Columns.Count];
                    for (int i = 0; i < rec.Length; i++) rec[i] = r.AsString(i);
                    int id = r.AsInteger(0);
                    m_Ids[Key(rec, 0)] = id;
                    foreach (int n in new int[] { -1, -2 }) { string k = Key(rec, n); if (!m_Ids.ContainsKey(k)) m_Ids[k] = id; }
                    m_NextId = Math.Max(m_NextId, id + 1);
                }
        }

        /// <summary>The key of a record: its fields after the id, the last -Trailing of them
        /// left out when Trailing is negative; values may hold commas.</summary>
        private string Key(object[] Record, int Trailing)
        {
            int last = Record.Length - 1 + (Trailing < 0 ? Trailing : 0);
            List<string> parts = new List<string>();
            for (int i = 1; i <= last; i++)
                parts.Add(Convert.ToString(Record[i]).Replace("\\", "\\\\").Replace(",", "\\,"));
            return Trailing + ":" + string.Join(",", parts.ToArray());
        }

        private int Insert(int Trailing)
        {
            if (!m_Opened) Open();
            string k = Key(m_Record, Trailing);
            int id;
            if (m_Ids.TryGetValue(k, out id)) return id;
            id = m_NextId++;
            m_Record[0] = id;
            using (DbCommand cmd = InsertCommand())
            {
                SetValues(cmd, m_Record);
                cmd.ExecuteNonQuery();
            }
            m_Ids[k] = id;
            return id;
        }

        /// <summary>The id of the record as set; Trailing (negative) leaves that many last
        /// fields out of the match (they describe, they don't identify).</summary>
        public int InsertRecordCommaSafe(int Trailing, bool Conditional)
        {
            return Insert(Trailing);
        }

        public int InsertRecord(bool Conditional)
        {
            return Insert(0);
        }

        public override void Close(bool Post)
        {
            m_Opened = false;
            m_Ids.Clear();
        }
    }
}
