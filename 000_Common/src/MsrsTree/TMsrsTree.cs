using System;
using Borland.Vcl;

namespace MsrsTree
{
    /// <summary>
    /// The kind of a measurement tree item: the map table its measurement comes from (transactions
    /// of Event_map, web page breakdown of Breakdown_map, J2EE methods, URLs, SARM areas, elements).
    /// The other names are the spellings the measurement configs use for the same kinds.
    /// </summary>
    public enum TMsrTypeCode
    {
        RAConnIdsTypeCode = 0, BDConnIdsTypeCode = 1, J2EEConnIdsTypeCode = 2, URL2ConnIdsTypeCode = 3,
        SARMConnIdsTypeCode = 4, J2EEElementIdsTypeCode = 5,
        mtcTransaction = RAConnIdsTypeCode, tmtTransaction = RAConnIdsTypeCode, GeneralTrx = RAConnIdsTypeCode,
        mtcPage = BDConnIdsTypeCode,
        mtcMsr = J2EEConnIdsTypeCode, mtcMethod = J2EEConnIdsTypeCode, NoSubType = J2EEConnIdsTypeCode, J2EE_SR = J2EEConnIdsTypeCode,
        UrlRoutine = URL2ConnIdsTypeCode, tmtRequest = URL2ConnIdsTypeCode,
        tmtSARMMsr = SARMConnIdsTypeCode
    }

    /// <summary>The children of a tree item, in order.</summary>
    public class TMsrTreeItems : TList
    {
        public new TMsrTreeItem this[int Index]
        {
            get { return base[Index] as TMsrTreeItem; }
        }

        public new TMsrTreeItem get_Items(int Index)
        {
            return base[Index] as TMsrTreeItem;
        }
    }

    /// <summary>
    /// One node of the measurement tree: a measurement (MsrTypeCode, MsrID; MsrData holds its map
    /// row: type, name, ...) at a tree path (PathId), with its children.
    /// </summary>
    public class TMsrTreeItem : MsrInfo.IMsrInfo
    {
        public TMsrTreeItem Parent;
        public TMsrTreeItems Items = new TMsrTreeItems();
        public object Data;
        public TMsrTypeCode MsrTypeCode;
        public TStringList MsrData = new TStringList();
        public int MsrID = -1;
        private int FPathId = -1;
        private string FEventType;
        /// <summary>The measurement's data object (made by its kind's registered creator).</summary>
        public MsrInfo.IMsrData MsrData2;

        /// <summary>The item's tree path ID; the tree finds the item by it (PathIDToMsrTreeItem).</summary>
        public int PathId
        {
            get { return FPathId; }
            set
            {
                if (FTree != null && FPathId >= 0 && FTree.PathIDToMsrTreeItem.get_MsrTreeItem(FPathId) == this) FTree.PathIDToMsrTreeItem.set_MsrTreeItem(FPathId, null);
                FPathId = value;
                if (FTree != null && value >= 0) FTree.PathIDToMsrTreeItem.set_MsrTreeItem(value, this);
            }
        }
        public bool Loaded;
        /// <summary>In a copied tree, the item of the source tree this one was copied from.</summary>
        public TMsrTreeItem RefItem;
        internal TMsrsTree FTree;

        public int Index
        {
            get { return Parent == null ? 0 : Parent.Items.IndexOf(this); }
        }

        /// <summary>The measurement's type (as set, else MsrData[0]).</summary>
        public string EventType
        {
            get { return FEventType ?? (MsrData.Count >= 1 ? MsrData.get_Strings(0) : ""); }
            set { FEventType = value; }
        }

        /// <summary>The measurement's name (MsrData[1]; [0] is its type).</summary>
        public string Name
        {
            get { return MsrData.Count >= 2 ? MsrData.get_Strings(1) : (MsrData.Count == 1 ? MsrData.get_Strings(0) : ""); }
        }

        public MsrInfo.IMsrData GetMsrData() { return MsrData2; }
        public MsrInfo.IMsrInfo GetParentMsr() { return (Parent == null || Parent.Parent == null && FTree != null && Parent == FTree.Root) ? null : Parent; }
        public int GetIndex() { return Index; }
        public int GetMsrId() { return MsrID; }
        public int GetCount() { return Items.Count; }
        public MsrInfo.IMsrInfo GetChildMsr(int Index) { return Items[Index]; }
        public object GetData() { return Data; }
        public void SetData(object AData) { Data = AData; }

        /// <summary>The measurement's property PropId (from its data; the name column is the item's name; null for a property none gives).</summary>
        public object GetProp(int PropId)
        {
            MsrInfo.IMsrDataProps P = MsrData2 as MsrInfo.IMsrDataProps;
            return (P != null ? P.GetProp(PropId) : null) ?? (PropId == (int)MsrInfo.TMsrProp.mpMsr ? Name : null);
        }

        public string GetPropFmt(int PropId)
        {
            MsrInfo.IMsrDataProps P = MsrData2 as MsrInfo.IMsrDataProps;
            return (P != null ? P.GetPropFmt(PropId) : null) ?? (PropId == (int)MsrInfo.TMsrProp.mpMsr ? Name : null);
        }

        /// <summary>The name shown for the item in a tree.</summary>
        public string BuildName()
        {
            return Name;
        }

        public TMsrTreeItem AddChild()
        {
            TMsrTreeItem Result = new TMsrTreeItem();
            Result.Parent = this;
            Result.FTree = FTree;
            Items.Add(Result);
            return Result;
        }

        /// <summary>The next item in depth-first pre-order (children first, then siblings), or null after the last.</summary>
        public TMsrTreeItem GetNext()
        {
            if (Items.Count > 0)
            {
                return Items[0];
            }
            TMsrTreeItem Item = this;
            while (Item.Parent != null)
            {
                int I = Item.Index;
                if (I < Item.Parent.Items.Count - 1)
                {
                    return Item.Parent.Items[I + 1];
                }
                Item = Item.Parent;
            }
            return null;
        }

        /// <summary>
        /// The path of names from the top item down to this one, joined by '/'; with bFromRoot the
        /// path starts with a '/'.
        /// </summary>
        public string BuildPath(bool bFromRoot)
        {
            string Result = Name;
            TMsrTreeItem Item = Parent;
            while (Item != null && Item.Parent != null)
            {
                Result = Item.Name + "/" + Result;
                Item = Item.Parent;
            }
            return bFromRoot ? "/" + Result : Result;
        }

        public void Clear()
        {
            for (int I = Items.Count - 1; I >= 0; I--)
            {
                Items[I].Free();
            }
            Items.Clear();
        }

        public void Free()
        {
            Clear();
            if (FTree != null && FPathId >= 0 && FTree.PathIDToMsrTreeItem.get_MsrTreeItem(FPathId) == this)
            {
                FTree.PathIDToMsrTreeItem.set_MsrTreeItem(FPathId, null);
            }
            MsrData.Free();
        }
    }

    /// <summary>Finds a tree item by its tree path ID.</summary>
    public class TPathIDToMsrTreeItem
    {
        private readonly System.Collections.Generic.Dictionary<int, TMsrTreeItem> FMap = new System.Collections.Generic.Dictionary<int, TMsrTreeItem>();

        public TMsrTreeItem get_MsrTreeItem(int PathId)
        {
            TMsrTreeItem Result;
            return FMap.TryGetValue(PathId, out Result) ? Result : null;
        }

        public void set_MsrTreeItem(int PathId, TMsrTreeItem Value)
        {
            if (Value == null) FMap.Remove(PathId); else FMap[PathId] = Value;
        }

        public void Clear()
        {
            FMap.Clear();
        }

        /// <summary>The number of items found by path ID (new items take this as their path ID).</summary>
        public int Count
        {
            get { return FMap.Count; }
        }
    }

    /// <summary>
    /// The session's measurement tree: the tree paths of the MsrsTreePath table ([Tree Path ID],
    /// [Parent Path ID], [Msr Type Code], [Msr ID]) under one root, each item then filled with its
    /// measurement's row from that kind's map table (LoadMsrData).
    /// </summary>
    public class TMsrsTree
    {
        public readonly TMsrTreeItem Root;
        public readonly TPathIDToMsrTreeItem PathIDToMsrTreeItem = new TPathIDToMsrTreeItem();

        public TMsrsTree()
        {
            Root = new TMsrTreeItem();
            Root.FTree = this;
            Root.Loaded = true;
            // The root is found by its path ID too (the configs copying items climb to it).
            PathIDToMsrTreeItem.set_MsrTreeItem(Root.PathId, Root);
        }

        /// <summary>The first item under the root (null for an empty tree).</summary>
        public TMsrTreeItem TopItem()
        {
            return Root.Items.Count > 0 ? Root.Items[0] : null;
        }

        public void Clear()
        {
            Root.Clear();
            PathIDToMsrTreeItem.Clear();
            PathIDToMsrTreeItem.set_MsrTreeItem(Root.PathId, Root);
        }

        /// <summary>Builds the tree from the rows of MsrsTreePath (parents come before their children's rows or after: both are joined).</summary>
        public void LoadFromRC(Analysis.ApiDL.DbReaderHelper RC)
        {
            System.Collections.Generic.List<int[]> Rows = new System.Collections.Generic.List<int[]>();
            while (RC.Read())
            {
                Rows.Add(new int[] { RC.AsInteger(0), RC.AsInteger(1), RC.AsInteger(2), RC.AsInteger(3) });
            }
            System.Collections.Generic.Dictionary<int, TMsrTreeItem> Items = new System.Collections.Generic.Dictionary<int, TMsrTreeItem>();
            foreach (int[] R in Rows)
            {
                TMsrTreeItem Item = new TMsrTreeItem();
                Item.FTree = this;
                Item.PathId = R[0];
                Item.MsrTypeCode = (TMsrTypeCode)R[2];
                Item.MsrID = R[3];
                Items[R[0]] = Item;
            }
            foreach (int[] R in Rows)
            {
                TMsrTreeItem Item = Items[R[0]];
                TMsrTreeItem Parent;
                if (!Items.TryGetValue(R[1], out Parent) || Parent == Item)
                {
                    Parent = Root;
                }
                Item.Parent = Parent;
                Parent.Items.Add(Item);
            }
        }

        /// <summary>
        /// Fills the items of kind MsrTypeCode from their map table's rows (column 0 the measurement
        /// ID; the other columns go to MsrData in order, an ID column with a map in IdMaps[column]
        /// as that map's name for it). EventTypeInd is the column of the measurement's type, -1 when
        /// the table has none.
        /// </summary>
        public void LoadMsrData(TMsrTypeCode MsrTypeCode, int EventTypeInd, GeneralClasses.TMapIdToVars[] IdMaps, Analysis.ApiDL.DbReaderHelper RC)
        {
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<TMsrTreeItem>> ByID = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<TMsrTreeItem>>();
            for (TMsrTreeItem Item = Root.GetNext(); Item != null; Item = Item.GetNext())
            {
                if (Item.MsrTypeCode != MsrTypeCode) continue;
                System.Collections.Generic.List<TMsrTreeItem> L;
                if (!ByID.TryGetValue(Item.MsrID, out L)) ByID[Item.MsrID] = L = new System.Collections.Generic.List<TMsrTreeItem>();
                L.Add(Item);
            }
            int FieldCount = RC.Owner.FieldCount;
            while (RC.Read())
            {
                System.Collections.Generic.List<TMsrTreeItem> L;
                if (!ByID.TryGetValue(RC.AsInteger(0), out L)) continue;
                TStringList Vals = new TStringList();
                if (EventTypeInd > 0 && EventTypeInd < FieldCount)
                {
                    Vals.Add(RC.AsString(EventTypeInd));
                }
                for (int I = 1; I < FieldCount; I++)
                {
                    if (I == EventTypeInd) continue;
                    string S = RC.AsString(I);
                    if (IdMaps != null && I < IdMaps.Length && IdMaps[I] != null)
                    {
                        object[] V = IdMaps[I].get_Vars(RC.AsInteger(I));
                        if (V != null && V.Length > 1) S = Convert.ToString(V[1]);
                    }
                    Vals.Add(S);
                }
                MsrInfo.TPCreateMsrData Creator = global::MsrsTree.Units.MsrsTree.GRegisteredCreateMsrData.Find(MsrTypeCode, Vals.Count > 0 ? Vals.get_Strings(0) : "");
                foreach (TMsrTreeItem Item in L)
                {
                    Item.MsrData.Assign(Vals);
                    if (Creator != null) Item.MsrData2 = Creator();
                    Item.Loaded = true;
                }
                Vals.Free();
            }
        }

        public void Free()
        {
            Clear();
        }
    }

    /// <summary>A measurement tree handed out as the measurement infos of a measurement tree config.</summary>
    public class TMsrInfosForMsrsTree : MsrInfo.IMsrInfos
    {
        public TMsrsTree MsrsTree;
        private readonly System.Collections.Generic.List<MsrInfo.IMsrInfosNotify> FNotifyDests = new System.Collections.Generic.List<MsrInfo.IMsrInfosNotify>();

        /// <summary>The top measurements (the root's children).</summary>
        public int GetCount() { return MsrsTree == null ? 0 : MsrsTree.Root.Items.Count; }
        public MsrInfo.IMsrInfo GetMsr(int Index) { return MsrsTree.Root.Items[Index]; }
        public void AddNotifyDest(MsrInfo.IMsrInfosNotify Dest) { if (!FNotifyDests.Contains(Dest)) FNotifyDests.Add(Dest); }
        public void DeleteNotifyDest(MsrInfo.IMsrInfosNotify Dest) { FNotifyDests.Remove(Dest); }

        public void Free()
        {
            if (MsrsTree != null) MsrsTree.Free();
        }
    }

    /// <summary>The registered creators of measurement data, by kind and measurement type name.</summary>
    public class TRegisteredCreateMsrData
    {
        private readonly System.Collections.Generic.Dictionary<string, MsrInfo.TPCreateMsrData> FMap = new System.Collections.Generic.Dictionary<string, MsrInfo.TPCreateMsrData>();

        public void Add(TMsrTypeCode MsrTypeCode, string MsrTypeName, MsrInfo.TPCreateMsrData Creator)
        {
            FMap[(int)MsrTypeCode + "|" + MsrTypeName] = Creator;
        }

        /// <summary>The creator for the kind and type name, else the kind's creator for type "" (null when none).</summary>
        public MsrInfo.TPCreateMsrData Find(TMsrTypeCode MsrTypeCode, string MsrTypeName)
        {
            MsrInfo.TPCreateMsrData Result;
            if (FMap.TryGetValue((int)MsrTypeCode + "|" + MsrTypeName, out Result)) return Result;
            return FMap.TryGetValue((int)MsrTypeCode + "|", out Result) ? Result : null;
        }
    }
}

namespace MsrsTree.Units
{
    [Borland.Delphi.TUnitName("MsrsTree")]
    public sealed class MsrsTree
    {
        /// <summary>The session's measurement tree (the breakdown manager's).</summary>
        public static global::MsrsTree.TMsrsTree GMsrsTree;
        public static readonly global::MsrsTree.TRegisteredCreateMsrData GRegisteredCreateMsrData = new global::MsrsTree.TRegisteredCreateMsrData();
    }
}
