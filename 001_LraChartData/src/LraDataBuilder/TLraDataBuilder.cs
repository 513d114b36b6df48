namespace LraDataBuilder
{
    using Borland.Delphi;

    /// <summary>
    /// Summary description for LraDataBuilder.
    /// Loads results into the session database through a TLoaderThread: Load loads one result
    /// (.lrr with its offline data files) into the session's database on the calling thread;
    /// LoadFullData builds the full-data database and summary in the background; UnLoad removes a
    /// result's rows.
    /// </summary>
    [Borland.Delphi.TUnitName("LraDataBuilder")]
    public partial class TLraDataBuilder : System.IDisposable
    {
        /// <summary>What the last load gave (times, time zone, GUID, end mode, errors log ...).</summary>
        public LRTypes.LoadInfoRec rLoadInfo;
        /// <summary>The session database the results are loaded into.</summary>
        public LRTypes.DBConfigRec rDBCfgData;
        public int TimeFormatCode;
        public int NumResults;
        private string m_TempPath = "";
        private string m_DirsLocation = "";
        private dimension.TLra_RCDimensionData m_EventMetaData;
        private LoaderThread.TLoaderThread m_FullDataThread;
        private bool Disposed_;

        public TLraDataBuilder()
        {
            RestoreDefaultSettings();
        }

        public void SetDirectories(string TempPath, string DirsLocation)
        {
            m_TempPath = TempPath;
            m_DirsLocation = DirsLocation;
        }

        public void SetWebGranularityData(LRTypes.DataCollectionCfgRec DataCollectionInfo)
        {
            rLoadInfo.DataCollectionCfg = DataCollectionInfo;
        }

        public void SetEventMetaData(dimension.TLra_RCDimensionData EventMetaData)
        {
            m_EventMetaData = EventMetaData;
        }

        private LoaderThread.TLoaderThread CreateLoader(string ResultName, bool bSummaryData, bool bOnlyDataBase)
        {
            LoaderThread.TLoaderThread T = new LoaderThread.TLoaderThread();
            T.NeedToCallInit = true;
            T.ResultDirectory = ResultName;
            T.OutPutLocation = m_TempPath;
            T.DirsLocation = m_DirsLocation;
            T.TimeFormatCode = TimeFormatCode;
            T.NumResults = NumResults;
            T.SummaryDataMode = bSummaryData;
            T.CeateOnlyDataBase = bOnlyDataBase;
            T.rLoadInfo = rLoadInfo;
            T.SetDBConfigData(rDBCfgData);
            T.EventMetaData = m_EventMetaData;
            return T;
        }

        /// <summary>
        /// Loads the result ResultName (its .lrr path) into the session database rDBCfgData names
        /// (the database must exist) and keeps the load information in rLoadInfo. With progress
        /// (outside COM server mode) the loader thread runs while the progress window waits, and
        /// the window's cancel stops it; else the load runs on the calling thread.
        /// </summary>
        public void Load(string ResultName, bool bSummaryData, bool bShowProgress)
        {
            LoaderThread.TLoaderThread T = CreateLoader(ResultName, bSummaryData, true);
            try
            {
                if (bShowProgress && !Lra_Functions.Units.Lra_Functions.COMServerMode)
                {
                    UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(0);
                    UIGeneralClasses.Units.UIGeneralClasses.ShowProgress();
                    T.bStartToLoad = true;
                    T.Resume();
                    // The window and the thread's Synchronize calls are served until the job ends.
                    while (T.FinishEvent.WaitFor(50) != Borland.Vcl.TWaitResult.wrSignaled && !T.Finished)
                        Borland.Vcl.Units.Forms.Application.ProcessMessages();
                    // The thread suspends itself after its job; it ends when resumed with bFinshExec set.
                    T.bFinshExec = true;
                    while ((T.Handle.ThreadState & (System.Threading.ThreadState.Suspended | System.Threading.ThreadState.Stopped)) == 0)
                    {
                        Borland.Vcl.Units.Forms.Application.ProcessMessages();
                        System.Threading.Thread.Sleep(1);
                    }
                    if (T.Handle.IsAlive) T.Resume();
                    UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
                    // A load that failed in the thread fails here, as it would on the calling thread.
                    if (T.FatalException != null) throw T.FatalException;
                }
                else
                {
                    T.AnalyzeResult();
                }
                rLoadInfo = T.rLoadInfo;
                rDBCfgData = T.rDBCfgData;
            }
            finally
            {
                T.Do_Destroy();
            }
        }

        /// <summary>
        /// Builds the full data of ResultName in the background (database rExtraData.WorkingDirectory,
        /// its summary, templates and chart file); rExtraData.OnTermThread is called when it ends.
        /// </summary>
        public void LoadFullData(string ResultName, ThreadDataExecRec rExtraData)
        {
            EndExecPart();
            rLoadInfo.DataCollectionCfg.iWebGranu = rExtraData.iWebGranu;
            rLoadInfo.DataCollectionCfg.bUseAutoWebGranu = rExtraData.bUseAutoGranularity;
            TimeFormatCode = rExtraData.TimeFormatCode;
            m_DirsLocation = rExtraData.DirsLocation;
            // The full data goes into its own database, which SwitchToFullData then takes over.
            rDBCfgData.sDataBaseLocation = rExtraData.WorkingDirectory;
            m_FullDataThread = CreateLoader(ResultName, false, false);
            m_FullDataThread.OutPutLocation = rExtraData.WorkingDirectory;
            m_FullDataThread.ResultTDName = rExtraData.ResultTDPath;
            m_FullDataThread.MyOnTerminate = (Borland.Vcl.TNotifyEvent)(Sender =>
            {
                rLoadInfo = m_FullDataThread.rLoadInfo;
                m_FullDataThread.bFinshExec = true;
                if (rExtraData.OnTermThread != null)
                {
                    rExtraData.OnTermThread(this);
                }
            });
            m_FullDataThread.bStartToLoad = true;
            m_FullDataThread.Resume();
        }

        /// <summary>Asks a running full-data build to stop.</summary>
        public void EndExecPart()
        {
            if (m_FullDataThread != null)
            {
                m_FullDataThread.bFinshExec = true;
                m_FullDataThread.EndExecution();
            }
        }

        /// <summary>Forgets the last load and the background build.</summary>
        public void RestoreDefaultSettings()
        {
            LRTypes.DataCollectionCfgRec Cfg = rLoadInfo.DataCollectionCfg;
            rLoadInfo = default(LRTypes.LoadInfoRec);
            rLoadInfo.DataCollectionCfg = Cfg;
            m_FullDataThread = null;
        }

        /// <summary>Removes the result ResultName from the session database.</summary>
        public void UnLoad(string ResultName)
        {
            LoaderThread.TLoaderThread T = CreateLoader(ResultName, false, true);
            try
            {
                T.Init();
                T.DeleteResult(ResultName);
            }
            finally
            {
                T.Do_Destroy();
            }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                EndExecPart();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }
    }
}
