/*
 * Holds one load's state and outcome: its data-collection settings, how the load ended and any
 * fatal error, the scenario's start and end times, time zone and summary, the edge-filter times,
 * and result and directory bookkeeping.
 */
namespace LRTypes
{
    public struct LoadInfoRec
    {
        public DataCollectionCfgRec DataCollectionCfg;
        public TEndLoadMode EndLoadMode;
        public string sFatalError;
        public string ErrorsLogFileName;
        public string ResultGUID;
        public TimeRecord ScenarioStartTime;
        public TimeRecord ScenarioEndTime;
        public int ScenarioTimeZone;
        public int DaylightSavingSecsAddition;
        public TLra_ScenarioSummaryInfo ScenarioSummaryInfo;
        public bool bFilterEdges;
        public int FEStartTime;
        public int FEEndTime;
        public bool bInCOMServerMode;
        public int iNumResults;
        public int iResVer;
        public string sDirsLocation;
        public bool AggUsed;
        public int iAutoAggGranu;

        /// <summary>
        /// This is a struct method, so it changes only the variable it is called on. A LoadInfoRec
        /// that was copied, or read through a property, keeps its old sDirsLocation.
        /// </summary>
        public void SetDirsLocation(string DirsLocation)
        {
            sDirsLocation = DirsLocation;
        }
    }
}
