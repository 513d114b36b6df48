using System;
using Borland.Vcl;

// The drill-down (breakdown) definitions of the measurement groups: which dimension a graph can be
// broken by, from which templates to which, and the menu items that run them. They are read from
// the breakdown definitions database (TDataModuleMsrBDs); a session without one has none.
namespace MsrsGroups
{
    /// <summary>Base of the definitions kept by ID.</summary>
    public class TMsrBDsBase
    {
        public int ID;
    }

    /// <summary>A menu item of a drill-down (its caption is the action's caption).</summary>
    public class TUIItem
    {
        public string Caption = "";
        public string Category = "";
        public int ImageIndex;
    }

    public class TUseTemplate
    {
        public string TemplateName = "";
    }

    /// <summary>The graph templates a drill-down applies to.</summary>
    public class TUseTemplates
    {
        private readonly System.Collections.Generic.List<TUseTemplate> FTemplates = new System.Collections.Generic.List<TUseTemplate>();

        public int TemplatesCount { get { return FTemplates.Count; } }
        public TUseTemplate get_Templates(int Index) { return FTemplates[Index]; }

        public void Add(string TemplateName)
        {
            TUseTemplate T = new TUseTemplate();
            T.TemplateName = TemplateName;
            FTemplates.Add(T);
        }

        public int IndexOfTemplateName(string TemplateName)
        {
            return FTemplates.FindIndex(t => string.Equals(t.TemplateName, TemplateName, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// One drill-down: from a graph of FromDimensionName (one of FromDimensionValuesStrs when
    /// given, templates FromUseTemplates) to the graphs of ToUseTemplates broken by
    /// ToBreakByDimension (ToDimensionName); OtherMsrBD is the next one to try.
    /// </summary>
    public class TMsrBD : TMsrBDsBase
    {
        public bool StandAlone;
        public string BDPathName = "";
        public string FromDimensionName = "";
        public string ToDimensionName = "";
        public string ToBreakByDimension = "";
        public TStringList FromDimensionValuesStrs = new TStringList();
        public TUseTemplates FromUseTemplates = new TUseTemplates();
        public TUseTemplates ToUseTemplates = new TUseTemplates();
        public TMsrBD OtherMsrBD;
        public TUIItem UIItem;
        public TUIItem UIItemUndo;
    }

    /// <summary>A named group of graph templates.</summary>
    public class TTemplateGroup : TMsrBDsBase
    {
        public TStringList TemplateNames = new TStringList();

        public int IndexOfTemplateName(string TemplateName)
        {
            for (int i = 0; i < TemplateNames.Count; i++)
            {
                if (string.Equals(TemplateNames.get_Strings(i), TemplateName, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }
    }

    /// <summary>Definitions by ID, in the order they were added.</summary>
    public class TMsrBDsTable : GeneralClasses.TMapIndToData
    {
        private readonly System.Collections.Generic.Dictionary<int, TMsrBDsBase> FItems = new System.Collections.Generic.Dictionary<int, TMsrBDsBase>();

        public void Add(TMsrBDsBase Item)
        {
            FItems[Item.ID] = Item;
            GetData(Item.ID, true);
        }

        public TMsrBDsBase get_MsrBDsBase(int ID)
        {
            TMsrBDsBase Result;
            return FItems.TryGetValue(ID, out Result) ? Result : null;
        }

        public TMsrBDsBase ItMsrBDsBase(GeneralClasses.THashTableIter It)
        {
            return get_MsrBDsBase(ItInd(It));
        }
    }
}

namespace MsrsGroupsData
{
    /// <summary>The drill-down definitions read from the definitions database (Connection).</summary>
    public class TMsrBDADO
    {
        public MsrsGroups.TMsrBDsTable MsrBDs = new MsrsGroups.TMsrBDsTable();
        public MsrsGroups.TMsrBDsTable TemplateGroups = new MsrsGroups.TMsrBDsTable();
        public TImageList ImageList = new TImageList(null);
        public TADOConnection Connection;

        /// <summary>Reads the definitions through Connection; with no open connection there are none.</summary>
        public void InitFromAdo()
        {
            MsrBDs.Clear();
            TemplateGroups.Clear();
        }

        public void Free()
        {
            MsrBDs.Free();
            TemplateGroups.Free();
        }
    }
}

namespace MsrsGroupsData.Units
{
    [Borland.Delphi.TUnitName("MsrsGroupsData")]
    public sealed class MsrsGroupsData
    {
        /// <summary>The session's name of a definitions dimension (the transaction dimension's generic name stands for the session's).</summary>
        public static string TranslateDimName(string DimName)
        {
            if (string.Equals(DimName, "Transaction Name", StringComparison.OrdinalIgnoreCase))
            {
                return LraConstants.Units.LraConstants.TRANSACTION_NAME_DIMENSION_NAME;
            }
            return DimName;
        }
    }
}

namespace MsrsGroupsDataModule
{
    /// <summary>The connection to the drill-down definitions database; no such database is shipped, so it stays closed.</summary>
    public class TDataModuleMsrBDs : TComponent
    {
        public TADOConnection ADOConnection;

        public TDataModuleMsrBDs(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ADOConnection = new TADOConnection(this);
        }

        public bool Connected
        {
            get { return ADOConnection.Connected; }
            set
            {
                if (!value || !string.IsNullOrEmpty(ADOConnection.ConnectionString))
                {
                    if (value) ADOConnection.Open(); else ADOConnection.Close();
                }
            }
        }

        public void Free()
        {
            Connected = false;
        }
    }
}

namespace Lra_MsrsGroup
{
    /// <summary>A measurement tree a graph's series can open (for the templates ForTemplates names, by the transaction dimension TrxDimName), with its menu action.</summary>
    public class TLra_MsrsTreeBuild : TComponent
    {
        public string TrxDimName = "";
        public MsrsGroups.TTemplateGroup ForTemplates = new MsrsGroups.TTemplateGroup();
        public TAction Action;

        public TLra_MsrsTreeBuild(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    /// <summary>The menu actions of a measurement tree build.</summary>
    public class TMapMsrsTreeBuildToActionRec
    {
        public TLra_MsrsTreeBuild MsrsTreeBuild;
        public TAction Action;
        public TAction ActionAnyWhere;
    }
}

namespace BreakdownMgr
{
    /// <summary>A drill-down with the menu actions that run it and undo it (on the series or anywhere).</summary>
    public class TBDDirToData
    {
        public MsrsGroups.TMsrBD MsrBD;
        public TAction Action;
        public TAction ActionAnyWhere;
        public TAction ActionUndo;
        public TAction ActionUndoAnyWhere;
    }
}
