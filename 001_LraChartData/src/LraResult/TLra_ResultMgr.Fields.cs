namespace LraResult
{
    public delegate void TLra_ResultMgr_ConnectionStateChangedEvent(TLra_ResultMgr Sender, System.Data.Common.DbConnection aConnection);

    // The fields of TLra_ResultMgr (the class's other file reads and writes them).
    public partial class TLra_ResultMgr
    {
        internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        internal string m_WorkSpacePath;
        internal string m_AlertsPath;
        internal string m_TempPath;
        internal string m_TempFDPath;
        internal string m_LogFileName;
        internal string m_SesLang;
        internal int m_TimeFormatCode;
        internal int m_Version;
        internal int m_BuildNumber;
        internal int m_ScriptsUniqueCounter;
        internal bool m_SummaryDataMode;
        internal Borland.Vcl.TList m_ResultList;
        internal Borland.Vcl.TStringList m_ResultNames;
        internal Borland.Vcl.TStringList m_AggMTDGroups;
        internal Borland.Vcl.TStringList m_AggDiagMTDGroups;
        internal System.Collections.Hashtable m_ScriptsHashTable;
        internal database.TLra_DatabaseDataModule m_DBHandle;
        internal metadata_info.TGalratra_MetadataInfo m_Metadata;
        internal graphmetadatainfo.TLra_GlobalMetaDataInfo m_GlobalMetadata;
        internal DirsCollection.TLra_DirsCollection m_DirsCollection;
        internal LraDataBuilder.TLraDataBuilder m_DataBuilder;
        internal SLASettings.TSLASettings m_SLASettings;
        internal LRTypes.TimeRecord m_SessionStartTime;
        internal LRTypes.TimeRecord m_SessionEndTime;
        private TLra_ResultMgr_ConnectionStateChangedEvent FOnConnectionOpened;
        private TLra_ResultMgr_ConnectionStateChangedEvent FOnConnectionClosed;
        private bool Disposed_;
        /// <summary>How results are loaded into the session (full, summary, auto-aggregated ...).</summary>
        public LRTypes.DataCollectionCfgRec DataCollectionInfo;
        /// <summary>The session database's configuration.</summary>
        public LRTypes.DBConfigRec DataBaseConfigInfo;
        /// <summary>The loader's granularities (web and connection data).</summary>
        public LRTypes.GranularityConfigRec[] LoaderGranArray;
        /// <summary>The flow (transaction analysis) settings of the session.</summary>
        public FlowSettings.TFlowSettings FlowSettings;
    }

    /// <summary>Codes SwitchToFullData returns.</summary>
    public enum TMessageType_ { SwtfdMT_OKAY = 0, SwtfdMT_ERROR = 1, SwtfdMT_NOT_ENOUGH_SPACE = 2 }
    /// <summary>DataCollectionCfgRec.DataCreationMode values (1 = summary data, 3 = auto-aggregated, as TLra_Result reads them).</summary>
    public enum TLr_DataCreationMode { DCM_SUMMARY_DATA = 1, DCM_FULL_ENTRY = 2, DCM_AUTOAGG = 3 }
    public enum TLrProductCode { PC_PROFESSIONAL = 0, PC_PROTUNE = 1 }
    /// <summary>A result's ImportEndStatus: the loader's LRTypes.TEndLoadMode values (lmOK, lmCanceled, lmFatalError).</summary>
    public enum TClr_LoadingResultStatus { CLRS_SUCCESS = (int)LRTypes.TEndLoadMode.lmOK, CLRS_ANALYSIS_ABORT = (int)LRTypes.TEndLoadMode.lmCanceled, CLRS_CANT_COPY = (int)LRTypes.TEndLoadMode.lmFatalError }
    public enum TLr_WorkSpaceVersion { WSV_LAST = 10 }
    /// <summary>Granularities in seconds.</summary>
    public enum TLr_Granularities { G_1s = 1, G_5s = 5 }
    /// <summary>Default time-edge filter in seconds.</summary>
    public enum TLr_DefaultEdgesValues { DFE_EDGESTARTTIME = 0, DFE_EDGEENDTIME = 0 }
}
