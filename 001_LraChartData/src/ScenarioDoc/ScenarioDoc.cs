/*
 * Builds and queries a tree of scenario items from a result database. GetScnItems frees any
 * earlier tree and collects each distinct result, group and script ID combination from
 * VuserEvent_meter into a temporary table. It joins those rows with their names and script
 * details, and inserts each row into the tree along the requested level order, with UpdateOneItem
 * recording script details on group nodes. UpdateAfterBuild then hides the lone child of the root
 * and of any group or script node. The lookup methods work on items taken from that tree and on
 * the result manager given to the constructor, so ScenarioItems stays null until GetScnItems has
 * run.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.ComponentModel;

namespace ScenarioDoc
{
    public partial class TLra_ScenarioDoc
    {
        /// <summary>
        /// Source of the database and metadata handles taken in the constructor, and of the
        /// results, directories and result names used by the lookup methods.
        /// </summary>
        internal LraResult.TLra_ResultMgr m_ResultMgr;
        internal database.TLra_DatabaseDataModule m_DBModule;
        internal metadata.TLra_MetadataDataModule m_Metadata;
        internal Analysis.Caesium.AnalysisQcIntegrationSession m_QcSession;
        /// <summary>
        /// Root of the scenario tree. It has no type of its own (SCN_ITEM_NONE), and every
        /// GetScnItems call frees it and builds a new one.
        /// </summary>
        internal TScenarioItem m_ScenarioItems;
        /// <summary>
        /// Only group nodes change here. The row that creates a group copies that row's script
        /// details (columns 5 to 8) and sets NumScripts to 1. Each later row that reaches the same
        /// group switches the name to the multiple-scripts marker and adds one. Example: three rows
        /// for one group with scripts 5, 6 and 7 leave ScriptInfo false and NumScripts 3.
        /// </summary>
        internal void UpdateOneItem(TScenarioItem Item, bool IsNewItem, Analysis.ApiDL.DbReaderHelper aReader)
        {
            if (Item.ItemType == TScenarioItemType.SCN_ITEM_GROUP)
            {
                if (IsNewItem)
                {
                    Item.ScriptTypeStr = aReader.AsString(7);
                    Item.CFGFile = aReader.AsString(6);
                    Item.PathToScript = Lra_Functions.Units.Lra_Functions.RemoveExtraSlashFromPath(aReader.AsString(8));
                    Item.ScriptInfo = true;
                    Item.ScriptName = aReader.AsString(5);
                    Item.NumScripts = 1;
                }
                else
                {
                    Item.ScriptInfo = false;
                    Item.ScriptName = LraConstants.Units.LraConstants.MULTIPLE_SCRIPTS;
                    Item.NumScripts++;
                }
            }
        }
        /// <summary>
        /// Walks the whole tree depth-first without recursion and clears NodeVisible on a node
        /// whose parent has exactly one child, for the root and for group and script parents.
        /// </summary>
        internal void UpdateAfterBuild()
        {
            // The root has type SCN_ITEM_NONE, which the type test inside the loop does not match,
            // so its single child is hidden here.
            TScenarioItem Item = m_ScenarioItems;
            if (Item != null)
            {
                if (Item.ItemsCount() == 1)
                {
                    Item.GetItem(0).NodeVisible = false;
                }
            }

            // IndexStack[StackIndex] is the next child to visit at the current depth, and
            // StackIndex equals the depth of CurItem. Eleven slots therefore cover nodes up to ten
            // levels below the root, and GetScnItems builds one level per ItemsOrder entry.
            int[] IndexStack = new int[11];
            int StackIndex = 0;
            for (TScenarioItem CurItem = m_ScenarioItems; CurItem != null;)
            {
                // All children of CurItem are done: climb to the parent and advance that parent's
                // index so its next child is visited. Climbing past the root ends the walk.
                if (IndexStack[StackIndex] >= CurItem.ItemsCount())
                {
                    CurItem = CurItem.Parent;
                    if (CurItem == null)
                        break;
                    StackIndex--;
                    if (StackIndex >= 0)
                        IndexStack[StackIndex]++;
                }
                else
                {
                    // Result nodes are not in this test, so the only child of a result stays
                    // visible.
                    if (CurItem.ItemType == TScenarioItemType.SCN_ITEM_GROUP || CurItem.ItemType == TScenarioItemType.SCN_ITEM_SCRIPT)
                    {
                        if (CurItem.ItemsCount() == 1)
                            CurItem.GetItem(0).NodeVisible = false;
                    }
                    // Descend into the next child and start its own child index at zero.
                    CurItem = CurItem.GetItem(IndexStack[StackIndex]);
                    if (CurItem == null)
                        break;
                    StackIndex++;
                    IndexStack[StackIndex] = 0;
                }
            }
        }
        /// <summary>
        /// The tree and the QC session start empty. GetScnItems fills the tree.
        /// </summary>
        public TLra_ScenarioDoc(LraResult.TLra_ResultMgr InResultMgr)
        {
            m_ResultMgr = InResultMgr;
            m_DBModule = m_ResultMgr.GetDatabaseHandle();
            m_Metadata = m_ResultMgr.GetMetadataHandle().MetadataModule;
            m_QcSession = null;
            m_ScenarioItems = null;
        }
        /// <summary>
        /// ItemsOrder gives the node type for each tree level, top down, and an empty or null order
        /// becomes result, group, script. Returns the new root, which this object keeps and frees
        /// on the next call.
        /// </summary>
        public TScenarioItem GetScnItems(TScenarioItemType[] ItemsOrder)
        {
            int I;
            bool IsNewItem = false;
            Borland.Vcl.TReplaceFlags ReplaceFlags = TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase;
            object OldItems = m_ScenarioItems;
            SysUtils.FreeAndNil(ref OldItems);
            m_ScenarioItems = new TScenarioItem(null);
            if ((ItemsOrder == null ? 0 : ItemsOrder.Length) == 0)
            {
                var OldOrder = ItemsOrder;
                var NewOrder = new TScenarioItemType[3];
                if (OldOrder != null)
                {
                    int Count = OldOrder.Length < 3 ? OldOrder.Length : 3;
                    if (Count > 0)
                        Array.Copy(OldOrder, NewOrder, Count);
                }
                ItemsOrder = NewOrder;

                ItemsOrder[0] = TScenarioItemType.SCN_ITEM_RESULT;
                ItemsOrder[1] = TScenarioItemType.SCN_ITEM_GROUP;
                ItemsOrder[2] = TScenarioItemType.SCN_ITEM_SCRIPT;
            }
            // Name for the temporary table: a string from GenerateUniqString with a T on each
            // side.
            string TmpTableName = "T" + Lra_Functions.Units.Lra_Functions.GenerateUniqString("") + "T";
            // Stores each distinct result, group and script ID combination from VuserEvent_meter
            // into the temporary table. Every :TempTable placeholder is replaced, ignoring case.
            string SQL = SysUtils.StringReplace("SELECT VuserEvent_meter.[Result ID], VuserEvent_meter.[Group ID], VuserEvent_meter.[Script ID] " + "INTO :TempTable FROM VuserEvent_meter GROUP BY VuserEvent_meter.[Result ID], VuserEvent_meter.[Group ID], VuserEvent_meter.[Script ID];", ":TempTable", TmpTableName, ReplaceFlags);
            ((database.TLra_AdoNet_DatabaseDataModule)m_DBModule).ExecuteNonQuery(SQL);
            // Joins the ID triples with their names and RTSInfo, giving columns 0 Result ID, 1
            // Group ID, 2 Script ID, 3 Result Name, 4 Group Name, 5 Script Name, 6 File Name, 7
            // Script Type and 8 PathToScript. The AsInteger and AsString indexes below rely on
            // this order. A triple with no matching row in one of the joined tables yields no row.
            SQL = Borland.Vcl.Units.SysUtils.StringReplace("SELECT :TempTable.*, Result.[Result Name], VuserGroup.[Group Name], Script.[Script Name], RTSInfo.[File Name], RTSInfo.[Script Type], RTSInfo.[PathToScript] FROM :TempTable, Script, VuserGroup, Result, RTSInfo WHERE (RTSInfo.[Result ID]=[:TempTable].[Result ID]) AND (Result.[Result ID]=[:TempTable].[Result ID]) AND (VuserGroup.[Group ID]=[:TempTable].[Group ID]) AND (Script.[Script ID]=[:TempTable].[Script ID]) AND (RTSInfo.[Script ID]=[:TempTable].[Script ID]);", ":TempTable", TmpTableName, ReplaceFlags);
            var Reader = ((database.TLra_AdoNet_DatabaseDataModule)m_DBModule).ExecuteReaderHelper(SQL);
            try
            {
                while (Reader.Read())
                {
                    TScenarioItem Item;
                    int ItemID;
                    // Each row descends from the root one level per ItemsOrder entry, reusing a
                    // child with the same ID and type or adding a new one. Example with the
                    // default order: a row with IDs 2, 4, 9 reaches result 2, then group 4 under
                    // it, then script 9 under that group.
                    for (Item = m_ScenarioItems, I = 0; I <= ItemsOrder.Length - 1; I++)
                    {
                        // The level's type picks which ID column to read: result 0, group 1,
                        // script 2.
                        var CurType = ItemsOrder[I];
                        if (CurType == TScenarioItemType.SCN_ITEM_RESULT)
                            ItemID = 0;
                        else if (CurType == TScenarioItemType.SCN_ITEM_GROUP)
                            ItemID = 1;
                        else if (CurType == TScenarioItemType.SCN_ITEM_SCRIPT)
                            ItemID = 2;
                        else
                            ItemID = 0;
                        ItemID = Reader.AsInteger(ItemID);
                        Item = Item.FindOrCreate(ItemID, ItemsOrder[I], ref IsNewItem);
                        // A new node takes its name from the name column three places after its ID
                        // column: result 3, group 4, script 5.
                        if (IsNewItem)
                        {
                            var NameType = ItemsOrder[I];
                            if (NameType == TScenarioItemType.SCN_ITEM_RESULT)
                                ItemID = 3;
                            else if (NameType == TScenarioItemType.SCN_ITEM_GROUP)
                                ItemID = 4;
                            else if (NameType == TScenarioItemType.SCN_ITEM_SCRIPT)
                                ItemID = 5;
                            else
                                ItemID = 3;
                            Item.ItemName = Reader.AsString(ItemID);
                        }
                        UpdateOneItem(Item, IsNewItem, Reader);
                    }
                    // IsNewItem now describes the deepest node reached by the row. When that node
                    // was just created, it also receives the row's script details.
                    if (IsNewItem)
                    {
                        Item.ScriptTypeStr = Reader.AsString(7);
                        Item.CFGFile = Reader.AsString(6);
                        Item.PathToScript = Lra_Functions.Units.Lra_Functions.RemoveExtraSlashFromPath(Reader.AsString(8));
                        Item.ScriptName = Reader.AsString(5);
                        Item.ScriptInfo = true;
                    }
                }
            }
            finally
            {
                // The reader is released even if reading fails.
                TObjectHelper.Free(Reader);
            }
            ((metadata.TLra_AdoNet_MetadataDataModule)m_Metadata).RemoveTableFromDatabase(TmpTableName);
            UpdateAfterBuild();
            return m_ScenarioItems;
        }
        /// <summary>
        /// Takes the directory part of the item's CFGFile without its trailing backslash, maps it
        /// through the result manager's directory collection and appends the file name. Example:
        /// for a CFGFile of a\b\run.cfg, the lookup key is a\b and run.cfg is appended to whatever
        /// GetDirPath returns.
        /// </summary>
        public string GetRTSFilePath(TScenarioItem ScnItem)
        {
            string CfgFilePath = SysUtils.ExtractFilePath(ScnItem.CFGFile);
            if (!string.IsNullOrEmpty(CfgFilePath))
                if (CfgFilePath[CfgFilePath.Length - 1] == '\\')
                    CfgFilePath = CfgFilePath.Substring(0, CfgFilePath.Length - 1);

            return m_ResultMgr.DirsCollection.GetDirPath(CfgFilePath) + SysUtils.ExtractFileName(ScnItem.CFGFile);
        }
        /// <summary>
        /// Only result nodes have summary info. The result is looked up by the node's name; on
        /// success its ScenarioSummaryInfo is copied out and true is returned. Otherwise the ref
        /// argument keeps its value and false is returned.
        /// </summary>
        public bool GetResultInfo(TScenarioItem ScnItem, ref LRTypes.TLra_ScenarioSummaryInfo ScnSummaryInfo)
        {
            bool Result;
            if (ScnItem.ItemType != TScenarioItemType.SCN_ITEM_RESULT)
            {
                Result = false;
            }
            else
            {
                LraResult.TLra_Result LocalResult = m_ResultMgr.GetResultByName(ScnItem.ItemName);
                if (LocalResult != null)
                {
                    ScnSummaryInfo = LocalResult.ScenarioSummaryInfo;
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
            return Result;
        }
        /// <summary>
        /// A result node answers with its own name. Any other node gets the file-name part of the
        /// first entry in the result manager's AllResultNames.
        /// </summary>
        public string GetItemResultName(TScenarioItem ScnItem)
        {
            string Result;
            if (ScnItem.ItemType == TScenarioItemType.SCN_ITEM_RESULT)
                Result = ScnItem.ItemName;
            else
                Result = SysUtils.ExtractFileName(((Borland.Vcl.TStrings)m_ResultMgr.AllResultNames)[0]);
            return Result;
        }
        /// <summary>
        /// Root built by the last GetScnItems call, or null before the first call.
        /// </summary>
        [Browsable(false)]
        public TScenarioItem ScenarioItems
        {
            get
            {
                var Result = m_ScenarioItems;
                return Result;
            }
        }
        [Browsable(false)]
        public Analysis.Caesium.AnalysisQcIntegrationSession QcSession
        {
            get
            {
                var Result = m_QcSession;
                return Result;
            }
            set
            {
                m_QcSession = value;
            }
        }
        /// <summary>
        /// Free and the class-information members below hand this instance or the given type to
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(Type Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(Type Self, in string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static Borland.Delphi.TClass ClassParent(Type Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static System.Type ClassInfo(Type Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(Type Self, Type AClass)
        {
            return TObjectHelper.InheritsFrom(Self, Borland.Delphi.TClass.Of(AClass));
        }
        public static System.Reflection.MemberInfo MethodAddress(Type Self, in string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(Type Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(in string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    /// <summary>
    /// A scenario tree node. It holds its children in m_ItemsList, frees them in Dispose, and keeps
    /// a link to its parent for upward walks.
    /// </summary>
    public class TScenarioItem : System.IDisposable
    {
        protected internal bool Disposed_;
        internal TList m_ItemsList;
        internal TScenarioItem m_Parent;
        /// <summary>
        /// Cleared by UpdateAfterBuild when this node is the only child of the root, a group or a
        /// script.
        /// </summary>
        public bool NodeVisible;
        public TScenarioItemType ItemType;
        public int ItemID;
        public string ItemName;
        public bool ScriptInfo;
        public string ScriptTypeStr;
        public string CFGFile;
        public string PathToScript;
        public string ScriptName;
        /// <summary>
        /// Set and counted only on group nodes, by UpdateOneItem.
        /// </summary>
        public int NumScripts;
        public TScenarioItem(TScenarioItem InParent)
        {
            m_Parent = InParent;
            m_ItemsList = new TList();
            NodeVisible = true;
            ItemType = TScenarioItemType.SCN_ITEM_NONE;
            ScriptInfo = false;
        }
        /// <summary>
        /// Frees every child, then the list. Disposed_ makes a repeat call do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                int I;
                for (I = 0; I <= m_ItemsList.Count - 1; I++)
                    (m_ItemsList[I] as TScenarioItem).Free();
                TObjectHelper.Free(m_ItemsList);
                Disposed_ = true;
            }
        }
        public TScenarioItem Add()
        {
            TScenarioItem Item = new TScenarioItem(this);
            m_ItemsList.Add(Item);
            return Item;
        }
        public TScenarioItem GetItem(int Index)
        {
            TScenarioItem Result = m_ItemsList[Index] as TScenarioItem;
            return Result;
        }
        /// <summary>
        /// Linear search for a child that matches both ID and type, so equal IDs of different types
        /// stay separate. When none matches, a child is added with those values. IsNewItem reports
        /// which case happened.
        /// </summary>
        public TScenarioItem FindOrCreate(int InItemID, TScenarioItemType InItemType, ref bool IsNewItem)
        {
            int I;
            TScenarioItem Item = null;
            for (I = 0; I <= m_ItemsList.Count - 1; I++)
                if (GetItem(I).ItemID == InItemID && GetItem(I).ItemType == InItemType)
                {
                    Item = GetItem(I);
                    break;
                }
            IsNewItem = false;
            if (Item == null)
            {
                Item = Add();
                Item.ItemID = InItemID;
                Item.ItemType = InItemType;
                IsNewItem = true;
            }
            return Item;
        }
        public int ItemsCount()
        {
            int Result = m_ItemsList.Count;
            return Result;
        }
        /// <summary>
        /// Searches depth-first, parent before children, with a case-sensitive exact comparison.
        /// Returns this node if its name matches, else the first match in child order, or null.
        /// </summary>
        public TScenarioItem GetItemByName(string ItemName)
        {
            TScenarioItem Result = null;
            if (SysUtils.WideCompareStr(this.ItemName, ItemName) == 0)
            {
                Result = this;
            }
            else
            {
                int I;
                for (I = 0; I <= ItemsCount() - 1; I++)
                {
                    Result = GetItem(I).GetItemByName(ItemName);
                    if (Result != null)
                        break;
                }
            }
            return Result;
        }
        /// <summary>
        /// Null only for the root. UpdateAfterBuild uses it to climb back up the tree.
        /// </summary>
        [Browsable(false)]
        public TScenarioItem Parent
        {
            get
            {
                var Result = m_Parent;
                return Result;
            }
        }
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        public Borland.Delphi.TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(Type Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(Type Self, in string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        public static Borland.Delphi.TClass ClassParent(Type Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        public static System.Type ClassInfo(Type Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(Type Self, Type AClass)
        {
            return TObjectHelper.InheritsFrom(Self, Borland.Delphi.TClass.Of(AClass));
        }
        public static System.Reflection.MemberInfo MethodAddress(Type Self, in string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(Type Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress(in string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
