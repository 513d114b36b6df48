using System;
using System.Collections.Generic;
using dbtable;

namespace loader_6
{
    /// <summary>
    /// Writes data into the session database: keeps the tables it writes (fact tables and map
    /// tables, by name), the scenario's time window that rows are placed in, the result the
    /// rows belong to, and the events written (EventDimensionData) so that the session's
    /// metadata can be brought up to date afterwards.
    /// </summary>
    public partial class TLra_DbLoader6 : IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class __nb132cccbeb3e1e84d41e7942 : Borland.Delphi.TClass
        {
            public static readonly __nb132cccbeb3e1e84d41e7942 Instance = new __nb132cccbeb3e1e84d41e7942();

            public __nb132cccbeb3e1e84d41e7942() : base(typeof(TLra_DbLoader6)) { }
        }

        protected database.TLra_DatabaseDataModule m_Database;
        protected DirsCollection.TLra_DirsCollection m_DirsCollection;
        protected loader_metadata.TLra_AdoNet_LoaderMetadataDataModule m_LoaderMetadata;
        protected TLra_PendingInsert m_PendInsertObj;
        private Dictionary<string, TLra_AdoNet_DbTable> m_Tables = new Dictionary<string, TLra_AdoNet_DbTable>(StringComparer.OrdinalIgnoreCase);

        protected bool m_EnabledLog = true;
        protected bool m_InitExtStartTime;
        protected LRTypes.TimeRecord m_ScenarioStartTime;
        protected LRTypes.TimeRecord m_ScenarioEndTime;
        protected int m_CurrentResultID;
        protected int m_EventMeterInstanceID;
        /// <summary>How the load ended: 0 normally, 2 on an error.</summary>
        protected int m_EndLoadMode;
        public dimension.TLra_RCDimensionData EventDimensionData;

        public TLra_DbLoader6(database.TLra_DatabaseDataModule DatabaseDataModule, DirsCollection.TLra_DirsCollection DirsCollection)
        {
            m_Database = DatabaseDataModule;
            m_DirsCollection = DirsCollection;
            m_LoaderMetadata = new loader_metadata.TLra_AdoNet_LoaderMetadataDataModule(DatabaseDataModule);
            m_PendInsertObj = new TLra_PendingInsert(DatabaseDataModule);
            m_EventMeterInstanceID = NextInstanceID();
        }

        /// <summary>One more than the highest event instance id in the meter tables.</summary>
        private int NextInstanceID()
        {
            int next = 0;
            foreach (string t in new string[] { "Event_meter", "Monitor_meter" })
            {
                object o = m_Database.ExecuteScalar("SELECT MAX([Event Instance ID]) FROM [" + t + "]");
                if (o != null) next = Math.Max(next, Convert.ToInt32(o) + 1);
            }
            return next;
        }

        /// <summary>The loader's table of that name: a fact table when the MetaData table joins
        /// it to others, else a map table.</summary>
        public TLra_AdoNet_DbTable GetTableByName(string TableName)
        {
            TLra_AdoNet_DbTable t;
            if (!m_Tables.TryGetValue(TableName, out t))
            {
                object joins = m_Database.ExecuteScalar("SELECT COUNT(*) FROM MetaData WHERE [Table Name] = '" + TableName.Replace("'", "''") + "' AND [Join Table Name] IS NOT NULL");
                if (joins != null && Convert.ToInt32(joins) > 0) t = new TLra_AdoNet_DbFactTable(m_Database, TableName);
                else t = new TLra_AdoNet_DbSecondaryTable(m_Database, TableName);
                m_Tables[TableName] = t;
            }
            return t;
        }

        /// <summary>Closes every table, writing what they still hold.</summary>
        public void RealesAll()
        {
            foreach (TLra_AdoNet_DbTable t in m_Tables.Values) t.Free();
            m_Tables.Clear();
        }

        public virtual void Dispose()
        {
            RealesAll();
            m_LoaderMetadata.Free();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
