/*
 * Tabs of the tools options, numbered 0..4; GENERAL_TAB is an alias of tobGeneral.
 */
namespace LRTypes
{
    public enum TToolsOptionsTab
    {
        tobGeneral, tobResultCollection, tobDataBases, ftbTrafficBrakown, tobFlowSettings, GENERAL_TAB = tobGeneral
    }
}
