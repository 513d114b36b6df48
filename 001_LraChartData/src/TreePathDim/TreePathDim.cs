/*
 * Lets the user check ancestor nodes of a dimension's measure items in a tree and returns the
 * checked ones as a filter. SetData only stores the source and current filter; FormShow then runs
 * Init to build columns and editors, InternalSetData to build the tree, and expands it. Each node
 * carries a TNodeDataContainer, and m_PathToNodesMap maps PathId to node so that shared ancestors
 * are created once. Check state lives in the ValuesCol cell as the strings "True" or "False", and
 * only enabled nodes may change it, by double-click or the popup menu. GetData reads the checked
 * nodes back into an id dimension and a readable string.
 */
namespace TreePathDim
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LraBaseForm;
    using LraConstants.Units;
    using dimension;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using GeneralClasses;
    using metadata;
    using Microsoft.Win32;
    using MsrsTree;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using TreePathDim.Units;
    
    [TUnitName("TreePathDim")]
    public class TTreePathDimDlg : TAForm
    {
        
        public TButton btnOK;
        
        public TButton btnCancel;
        
        public TButton btnHelp;
        
        public TPopupMenu pmnuTreePath;
        
        public TMenuItem mnuSelectAllSiblings;
        
        public TMenuItem mnuUnSelectAllSiblings;
        
        public TMenuItem mnuToggle;
        
        public TMenuItem mnuUnSelect;

        public global::Borland.Wrapper.TreeListWrapperLib.TImpTreeListWrapper ImpTreeListWrapper1;

        /// <summary>
        /// PathId to TreeListNode for every created node; InternalSetData uses it to reuse existing
        /// ancestors and GetData to visit all nodes.
        /// </summary>
        internal Hashtable m_PathToNodesMap;

        internal TList m_NodesData;

        /// <summary>
        /// Dimension whose ids decide which tree items have their ancestors shown; set by SetData.
        /// </summary>
        internal TLra_IdsDimension m_MTDDimension;

        /// <summary>
        /// Existing filter; a node starts checked when its PathId is in it.
        /// </summary>
        internal TLra_IdsDimension m_FilterDimension;

        /// <summary>
        /// Editable check editor for enabled nodes; DisabledCheckCol is the read-only counterpart,
        /// and both map the cell strings "True" and "False" to checked and unchecked.
        /// </summary>
        internal RepositoryItemCheckEdit EnabledCheckCol;

        internal RepositoryItemCheckEdit DisabledCheckCol;

        internal TreeListColumn TreeCol, ValuesCol;

        public TreeList TreePath;
        
        /// <summary>
        /// The tree is built only when the form is shown, so SetData has to be called before
        /// showing it.
        /// </summary>
        public void FormShow(object Sender)
        {
            Init();
            InternalSetData(m_MTDDimension, m_FilterDimension);
            TreePath.ExpandAll();
        }
        
        public void Init()
        {
            m_PathToNodesMap = new Hashtable(128);
            m_NodesData = new TList();

            DisabledCheckCol = new RepositoryItemCheckEdit();
            DisabledCheckCol.AutoHeight = false;
            DisabledCheckCol.Name = "DisabledCheckCol";
            // A cell that was never set holds null; this read-only editor draws it unchecked,
            // while the editable one draws it grayed.
            DisabledCheckCol.NullStyle = StyleIndeterminate.Unchecked;
            DisabledCheckCol.ReadOnly = true;
            DisabledCheckCol.ValueChecked = "True";
            DisabledCheckCol.ValueUnchecked = "False";

            // EnabledCheckCol
            EnabledCheckCol = new RepositoryItemCheckEdit();
            EnabledCheckCol.AutoHeight = false;
            EnabledCheckCol.Name = "EnabledCheckCol";
            EnabledCheckCol.ValueChecked = "True";
            EnabledCheckCol.ValueUnchecked = "False";
            EnabledCheckCol.NullStyle = StyleIndeterminate.Grayed;
            // TreeCol
            TreeCol = new TreeListColumn();
            TreeCol.OptionsColumn.ReadOnly = true;
            TreeCol.OptionsColumn.AllowEdit = false;
            TreeCol.VisibleIndex = 0;
            TreeCol.Width = 438;

            // ValuesCol
            ValuesCol = new TreeListColumn();
            ValuesCol.VisibleIndex = 1;

            // The tree control comes from the wrapper, so TreePath is only usable after Init.
            TreePath = ImpTreeListWrapper1.GetTreeList();
            TreePath.RepositoryItems.AddRange(new RepositoryItem[] {
            EnabledCheckCol,
            DisabledCheckCol});
            TreePath.Columns.AddRange(new TreeListColumn[] {
            TreeCol,
            ValuesCol});
            TreePath.OptionsView.ShowIndicator = false;
            TreePath.OptionsView.ShowHorzLines = false;
            TreePath.OptionsView.ShowVertLines = false;
            TreePath.OptionsView.ShowSummaryFooter = true;
            
            ImpTreeListWrapper1.DoubleBuffered = true;
            ImpTreeListWrapper1.Width = 500;
            // Lets each ValuesCol cell get the editable or read-only editor according to its node.
            TreePath.CustomNodeCellEdit += CustomNodeCellEdit;
            
        }
        
        public void CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            // A cell with no node or no data falls back to the read-only editor.
            if (object.Equals(e.Column, ValuesCol))
            {
                if ((e.Node == null) || (e.Node.Data == null))
                {
                    e.RepositoryItem = DisabledCheckCol;
                    return;
                }
                TNodeDataContainer NodeData = e.Node.Data as TNodeDataContainer;
                if (NodeData.m_AxInfo.bEnabled)
                {
                    e.RepositoryItem = EnabledCheckCol;
                }
                else
                {
                    e.RepositoryItem = DisabledCheckCol;
                }

            }

        }
        
        /// <summary>
        /// Frees the containers held in m_NodesData, then the list and the map; the tree nodes
        /// themselves are not freed here.
        /// </summary>
        public void FormDestroy(object Sender)
        {
            int LoopTo = checked(m_NodesData.Count - 1);
            for (int i = 0; i <= LoopTo; i++)
            {
                (m_NodesData.get_Items(i) as TNodeDataContainer).Free();
            }
            m_NodesData.Free();
            TObjectHelper.Free(m_PathToNodesMap);
        }
        
        /// <summary>
        /// Checks every enabled descendant of each selected node; bUpdateSelf false leaves the
        /// selected node itself unchanged.
        /// </summary>
        public void mnuSelectAllSiblingsClick(object Sender)
        {
            int LoopTo = checked(TreePath.Selection.Count - 1);
            for (int i = 0; i <= LoopTo; i++)
            {
                MarkAllPath(TreePath.Selection[i], true, false);
            }
            TreePath.Refresh();
        }
        
        public void mnuUnSelectAllSiblingsClick(object Sender)
        {
            int LoopTo = checked(TreePath.Selection.Count - 1);
            for (int i = 0; i <= LoopTo; i++)
            {
                MarkAllPath(TreePath.Selection[i], false, false);
            }
            TreePath.Refresh();
        }
        
        /// <summary>
        /// Only enabled nodes toggle; a null cell compares unequal to "True", so the first
        /// double-click checks it.
        /// </summary>
        public void TreePathDblClick(object Sender)
        {
            TreeListNode Node;
            Node = GetSelectedNode();
            if (Node != null)
            {
                TNodeDataContainer NodeData = Node.Data as TNodeDataContainer;
                if (NodeData.m_AxInfo.bEnabled)
                {
                    if (Object.Equals(Node[ValuesCol] as string, "True"))
                    {
                        Node[ValuesCol] = "False";
                    }
                    else
                    {
                        Node[ValuesCol] = "True";
                    }
                }
            }
            TreePath.Refresh();
        }
        
        public void mnuToggleClick(object Sender)
        {
            MarkAllSelcted(true);
            TreePath.Refresh();
        }
        
        /// <summary>
        /// All items need a selection; toggle and unselect also need the first selected node to be
        /// enabled.
        /// </summary>
        public void pmnuTreePathPopup(object Sender)
        {
            bool State;
            
            TreeListNode Node;
            Node = GetSelectedNode();
            State = Node != null ? true : false;
            mnuSelectAllSiblings.Enabled = State;
            mnuUnSelectAllSiblings.Enabled = State;
            mnuToggle.Enabled = State;
            if (State == true)
            {
                TNodeDataContainer NodeData = Node.Data as TNodeDataContainer;
                mnuToggle.Enabled = NodeData.m_AxInfo.bEnabled;
                mnuUnSelect.Enabled = NodeData.m_AxInfo.bEnabled;
            }
        }
        
        public void mnuUnSelectClick(object Sender)
        {
            MarkAllSelcted(false);
            TreePath.Refresh();
        }
        
        public void btnHelpClick(object Sender)
        {
            Forms.Application.HelpCommand(1, 1186);
        }
        
        /// <summary>
        /// DataList holds ancestors from nearest to farthest, so it is walked backwards to create
        /// each parent before its child. Node is the existing ancestor to attach under, or null to
        /// start a new root. Each created node is registered in m_PathToNodesMap, and Result is
        /// always true.
        /// </summary>
        internal bool CreatePath(TreeListNode Node, TList DataList)
        {
            bool Result;
            
            TreeListNode ParentNode;
            TNodeDataContainer NodeData;
            TMsrTreeItem MsrItem;
            int Index;
            ParentNode = Node;
            checked
            {
                for (Index = DataList.Count - 1; Index >= 0; Index += -1)
                {
                    NodeData = DataList.get_Items(Index) as TNodeDataContainer;
                    MsrItem = NodeData.m_Data;
                    if (ParentNode == null)
                    {
                        ParentNode = TreePath.AppendNode(null, null);
                        // A new root gets the fixed top-level caption instead of the item's own
                        // name.
                        ParentNode[TreeCol] = LraConstants.HIGHEST_LEVEL;
                    }
                    else
                    {
                        ParentNode = TreePath.AppendNode(null, ParentNode);
                        ParentNode[TreeCol] = MsrItem.BuildName();
                    }
                    ParentNode.Data = NodeData;
                    if (NodeData.m_AxInfo.bChecked)
                    {
                        ParentNode[ValuesCol] = "True";
                    }
                    // Hashtable.Add throws on a duplicate key; InternalSetData only queues items
                    // not already in the map.
                    m_PathToNodesMap.Add(MsrItem.PathId, ParentNode);
                }
                Result = true;
                
                return Result;
            }
        }

        /// <summary>
        /// Recurses through all children with bUpdateSelf true, so every enabled descendant is set;
        /// bUpdateSelf only decides whether Node itself changes.
        /// </summary>
        internal void MarkAllPath(TreeListNode Node, bool bChecked, bool bUpdateSelf)
        {
            if (Node != null)
            {
                int LoopTo = checked(Node.Nodes.Count - 1);
                for (int i = 0; i <= LoopTo; i++)
                {
                    MarkAllPath(Node.Nodes[i], bChecked, true);
                }
                if (bUpdateSelf == true)
                {
                    TNodeDataContainer NodeData = Node.Data as TNodeDataContainer;
                    if (NodeData.m_AxInfo.bEnabled)
                    {
                        if (bChecked)
                        {
                            Node[ValuesCol] = "True";
                        }
                        else
                        {
                            Node[ValuesCol] = "False";
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the state on each selected node that is enabled and skips the disabled ones.
        /// </summary>
        internal void MarkAllSelcted(bool bChecked)
        {
            int Index;
            TNodeDataContainer NodeData;
            string ValueStr;
            
            if (bChecked)
            {
                ValueStr = "True";
            }
            else
            {
                ValueStr = "False";
            }
            
            int LoopTo = checked(TreePath.Selection.Count - 1);
            for (Index = 0; Index <= LoopTo; Index++)
            {
                NodeData = TreePath.Selection[Index].Data as TNodeDataContainer;
                if (NodeData.m_AxInfo.bEnabled)
                {
                    TreePath.Selection[Index][ValuesCol] = ValueStr;
                }
            }
        }
        
        /// <summary>
        /// For each id it walks up from the item's parent, queueing ancestors missing from the map
        /// until it reaches one already present or the top. Only the first queued item, the direct
        /// parent, is enabled; higher ancestors stay read-only unless they are the direct parent of
        /// another id. Example: items X and Y both under B under A: the X pass queues B (enabled)
        /// and A (disabled) and creates root A with child B; the Y pass finds B at once, so it only
        /// re-enables B and creates nothing.
        /// </summary>
        internal void InternalSetData(TLra_IdsDimension MTDDimension, TLra_IdsDimension FilterDimension)
        {
            int Id;
            TMsrTreeItem MsrItem;
            TreeListNode Node = null;
            TList DataList = new TList();
            var LoopTo = MTDDimension.ItBegin();
            for (; !MTDDimension.ItIsEnd(LoopTo); LoopTo = MTDDimension.ItNext(LoopTo))
            {
                Id = MTDDimension.ItId(LoopTo);
                // DataList is reused for each id; the containers it held now belong to the nodes
                // created from them.
                DataList.Clear();
                
                MsrItem = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(Id);
                MsrItem = MsrItem.Parent;
                while (MsrItem != null)
                {
                    Node = m_PathToNodesMap[MsrItem.PathId] as TreeListNode;
                    // Looking up before adding keeps each PathId unique in the map.
                    if (Node == null)
                    {
                        TNodeAxInfo NodeAxInfo;
                        NodeAxInfo.bChecked = FilterDimension.IdExists(MsrItem.PathId);
                        NodeAxInfo.bEnabled = (DataList.Count == 0) ? true : false;
                        NodeAxInfo.sPath = MsrItem.BuildPath(true);
                        DataList.Add(new TNodeDataContainer(MsrItem, NodeAxInfo));
                        MsrItem = MsrItem.Parent;
                    }
                    else
                    {
                        MsrItem = null;
                        if (DataList.Count == 0)
                        {
                            TNodeDataContainer NodeData = Node.Data as TNodeDataContainer;
                            // m_AxInfo is a struct field reached through the container object, so
                            // this changes the stored flag in place rather than a copy.
                            NodeData.m_AxInfo.bEnabled = true;
                        }
                    }
                }
                // Node is the ancestor found in the map, or null when the walk reached the top,
                // which makes CreatePath start a new root.
                CreatePath(Node, DataList);
            }
            DataList.Free();
        }
        
        public void SetData(TLra_IdsDimension MTDDimension, TLra_IdsDimension FilterDimension)
        {
            m_MTDDimension = MTDDimension;
            m_FilterDimension = FilterDimension;
        }

        /// <summary>
        /// Visits nodes in Hashtable order, so the ids and names do not follow the tree order. Each
        /// node whose cell is "True" adds its PathId to IdsDimension, which is not cleared first,
        /// and its path to UIStr; e.g. checked paths P and Q give "P or Q".
        /// </summary>
        public void GetData(ref TLra_IdsDimension IdsDimension, ref string UIStr)
        {
            
            TreeListNode Node;
            TNodeDataContainer NodeData;
            TStrAppender UIValuesNames;
            TMsrTreeItem MsrItem;
            IEnumerator enumerator = m_PathToNodesMap.Values.GetEnumerator();
            UIValuesNames = new TStrAppender(false);
            bool firstNode = true;
            while (enumerator.MoveNext())
            {
                Node = enumerator.Current as TreeListNode;
                if (Object.Equals(Node[ValuesCol] as string, "True"))
                {
                    NodeData = Node.Data as TNodeDataContainer;
                    if (firstNode)
                    {
                        UIValuesNames.AddStr(NodeData.m_AxInfo.sPath);
                        firstNode = false;
                    }
                    else
                        UIValuesNames.Add2Str(" or ", NodeData.m_AxInfo.sPath);
                    MsrItem = NodeData.m_Data;
                    IdsDimension.AddId(MsrItem.PathId);
                }
            }
            UIStr = UIValuesNames.GetString();
            UIValuesNames.Free();
        }

        /// <summary>
        /// First selected node, or null when nothing is selected.
        /// </summary>
        public TreeListNode GetSelectedNode()
        {
            TreeListNode Result;
            
            if (TreePath.Selection.Count > 0)
            {
                Result = TreePath.Selection[0];
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        public TTreePathDimDlg(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
    
    /// <summary>
    /// Payload stored in TreeListNode.Data: the tree item paired with its check and enable flags
    /// and display path.
    /// </summary>
    [TUnitName("TreePathDim")]
    public class TNodeDataContainer
    {
        
        public TMsrTreeItem m_Data;
        
        public TNodeAxInfo m_AxInfo;
        
        public TNodeDataContainer(TMsrTreeItem Data, TNodeAxInfo NodeAxInfo)
        {
            m_Data = Data;
            m_AxInfo = NodeAxInfo;
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
    
    /// <summary>
    /// bEnabled lets the user change the check, bChecked is the initial state taken from the
    /// filter, and sPath is the text GetData puts in its result.
    /// </summary>
    [StructLayout(LayoutKind.Auto), TUnitName("TreePathDim")]
    public struct TNodeAxInfo
    {
        public bool bEnabled;
        public bool bChecked;
        public string sPath;
    }
}
