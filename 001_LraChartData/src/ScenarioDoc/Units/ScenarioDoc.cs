/*
 * Declares the unit wrapper for scenario documents: the static constructor runs an empty
 * initializer. UnitTypes keeps private fields for the scenario item type, an array of it named as
 * an items order, the scenario item and the scenario document types.
 */
namespace ScenarioDoc.Units
{
    using System.IO.Compression;
    using System.Resources;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System.Windows.Forms;
    using data.Units;
    using metadata.Units;
    using metadata_info.Units;
    using LRTypes.Units;
    
    using analysis_server_driver.Units;
    using Lra_Functions.Units;
    using LraResult.Units;
    using LraConstants.Units;
    using ADOWorkarounds.Units;
    
    

public sealed class ScenarioDoc
{
    static ScenarioDoc()
    {
        InitializeUnit();
    }

    public static void InitializeUnit()
    {
    }
    private class UnitTypes
    {
        private TScenarioItemType TScenarioItemType;
        private TScenarioItemType[] TSCNItemsOrder;
        private TScenarioItem TScenarioItem;
        private TLra_ScenarioDoc TLra_ScenarioDoc;
    }
}

}
