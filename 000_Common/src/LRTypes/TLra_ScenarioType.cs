/*
 * Scenario kinds: manual (0) and goal-oriented (1); stGoalOriented is an alias of the second.
 */
namespace LRTypes
{
    public enum TLra_ScenarioType
    {
        gsManual, gsGoalOriented, stGoalOriented = gsGoalOriented
    }
}
