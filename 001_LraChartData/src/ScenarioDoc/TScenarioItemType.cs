using Borland.Delphi;

namespace ScenarioDoc
{
    
    
    
    
    
    
    
    

    /// <p align="left">
    /// <b>Enumerator</b><br>
    /// TScenarioItemType<br>
    /// <br>
    /// <b>Summary</b><br>
    /// Specifies the scenario item type.
    /// 
    /// <b>Members</b><br>
    /// SCN_ITEM_NONE
    /// SCN_ITEM_RESULT
    /// SCN_ITEM_GROUP
    /// SCN_ITEM_SCRIPT
    /// SCN_ITEM_VUSER
    /// 
    //---------------------------------------------------------------------------
    [TUnitNameAttribute("ScenarioDoc")]
    public enum TScenarioItemType : byte
    {
        SCN_ITEM_NONE = 0,
        SCN_ITEM_RESULT = 1,
        SCN_ITEM_GROUP = 2,
        SCN_ITEM_SCRIPT = 3,
        SCN_ITEM_VUSER = 4,
    }
}
