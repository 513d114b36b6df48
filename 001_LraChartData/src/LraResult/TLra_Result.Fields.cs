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

namespace LraResult
{
    public partial class TLra_Result
    {
        /// <summary>
        /// Splits a time in seconds into a whole value and a time scale: under a second in
        /// milliseconds, under a minute in seconds, under an hour in minutes, else in hours.
        /// </summary>
        protected internal static void ConvertToTimeScale(float Seconds, ref int Val, ref groupbydata.TTimeScaleType TimeScale)
        {
            if (Seconds < 1)
            {
                TimeScale = groupbydata.TTimeScaleType.Milliseconds;
                Val = (int)System.Math.Round(Seconds * 1000);
            }
            else if (Seconds < 60)
            {
                TimeScale = groupbydata.TTimeScaleType.Seconds;
                Val = (int)System.Math.Round(Seconds);
            }
            else if (Seconds < 3600)
            {
                TimeScale = groupbydata.TTimeScaleType.Minutes;
                Val = (int)System.Math.Round(Seconds / 60);
            }
            else
            {
                TimeScale = groupbydata.TTimeScaleType.Hours;
                Val = (int)System.Math.Round(Seconds / 3600);
            }
            if (Val < 1)
            {
                Val = 1;
            }
        }

        /// <summary>
        /// The default time granularity of the result's graphs; TotalDuration (seconds) other than -1
        /// asks for the granularity of a graph of that length instead.
        /// </summary>
        public void GetDefaultTimeGranularity(ref int Val, ref groupbydata.TTimeScaleType TimeScale, int TotalDuration)
        {
            float Gran = this.m_DefaultGranularity;
            if (TotalDuration != -1)
            {
                Gran = Lra_Functions.Units.Lra_Functions.AdvicedGranularityForTimeRange(TotalDuration);
            }
            else if (Gran <= 0)
            {
                SetDefaultGranularity();
                Gran = this.m_DefaultGranularity;
            }
            ConvertToTimeScale(Gran, ref Val, ref TimeScale);
        }
    }
}
