namespace ScenarioDoc.Units
{
    using System.IO.Compression;
    using System.Resources;
    using Borland.Delphi.System;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Borland.Vcl.Classes;
    using Borland.Vcl.Classes.Graphics;
    using Borland.Vcl.Units.Messages;
    using Borland.Vcl.Buttons;
    using Borland.Vcl.Controls;
    using Borland.Vcl.Comctrls;
    using Borland.Vcl.Contnrs;
    using Borland.Vcl.Graphics;
    using Borland.Vcl.Classes.Dialogs;
    using Borland.Vcl.Menus;
    using Borland.Vcl.StdCtrls;
    using Borland.Vcl.Forms;
    using Borland.Vcl.Designintf;
    using Borland.Vcl.Types;
    using System.Windows.Forms;
    using Borland.Vcl.Db;
    using Borland.Vcl.DbClient;
    using Borland.Vcl.DbCtrls;
    using Borland.Vcl.AdoDB;
    using Borland.Vcl.XmlDoc;
    using data.Units;
    using metadata.Units;
    using metadata_info.Units;
    using LRTypes.Units;
    using langDLL.Units;
    using analysis_server_driver.Units;
    using Lra_Functions.Units;
    using LraResult.Units;
    using LraConstants.Units;
    using ADOWorkarounds.Units;
    using trstxtfile.Units;
    using mssssas_server_driver.Units;

public sealed class ScenarioDoc
{
    static ScenarioDoc()
    {
        InitializeUnit();
    }

    /// <summary>
    /// This has an empty body and is called once from the static constructor.
    /// </summary>
    public static void InitializeUnit()
    {
    }
    /// <summary>
    /// This lists the scenario types, including TSCNItemsOrder, an array of item types. Nothing
    /// here reads these fields.
    /// </summary>
    private class UnitTypes
    {
        private TScenarioItemType TScenarioItemType;
        private TScenarioItemType[] TSCNItemsOrder;
        private TScenarioItem TScenarioItem;
        private TLra_ScenarioDoc TLra_ScenarioDoc;
    }
}

}
