/*
 * A scenario's summary: its type, plus as text its mode, schedule, duration, load behavior, goal
 * and profile, and the minimum and maximum Vuser counts. LoadInfoRec holds one.
 */
namespace LRTypes
{
    public struct TLra_ScenarioSummaryInfo
    {
        public TLra_ScenarioType ScenarioType;
        public string Mode;
        public string ScheduleName;
        public string ScenarioDuration;
        public string LoadBehavior;
        public string Goal;
        public string GoalProfileName;
        public string MinNumVusers;
        public string MaxNumVusers;
    }
}
