namespace LraResult
{
    // The fields of TLra_Result (the class's other files read and write them).
    public partial class TLra_Result
    {
        internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        internal System.MarshalByRefObject m_Father;
        internal string m_ResultName;
        internal string m_ResultDBName;
        internal string m_ResultGUID;
        internal string m_ResultTDName;
        internal string m_LogFileName;
        internal string m_FatalError;
        internal string m_SLAConfigString;
        internal int m_ResIdInDB;
        internal int m_ScenarioTimeZone;
        internal int m_DaylightSavingSecsAddition;
        internal int m_ImportEndStatus;
        internal int m_WebGranularity;
        internal int m_TestID;
        internal int m_RunID;
        internal bool m_UserExecNotes;
        internal bool m_IsProTuneResult;
        internal bool m_ResSDMode;
        internal float m_DefaultGranularity;
        internal float m_DefaultResponseTime;
        internal LRTypes.TimeRecord m_ScenarioStartTime;
        internal LRTypes.TimeRecord m_ScenarioEndTime;
        internal LRTypes.TLra_ScenarioSummaryInfo m_ScenarioSummaryInfo;
        internal filterdata.TLra_FilterData m_GlobalFilter;
        internal dimension.TLra_RCDimensionData m_EventMetaData;
        internal SLASupervisorInf.TSLaSupervisorAbstract m_SLASupervisor;
        internal ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract m_ErrorsDataSupervisor;
        /// <summary>The result's time-edge filter (written by the loader, read by the SLA data provider).</summary>
        public LRTypes.TimeEdgeFilterRec TimeEdgeFilterInfo;
        private bool Disposed_;
    }
}
