/*
 * Shows workspace items in a tree, grouped under bold root nodes, one per part: SLA, flow, graph
 * and report. m_Parts caches each part's root node by its enum value. AddPartIfNeeded creates a
 * root at most once, under the tree's first node. ClearTree empties the tree and the cache
 * together, so GetSpecificRoot never returns a node that has been removed. The expand and collapse
 * handlers switch a node between images 90 and 91, and the Add methods pass straight through to
 * the tree's Items.
 */
using Borland.Delphi;

namespace GraphsTreeViewForm
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using LRView;
    using TreeViewFix;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public partial class TGraphsTreeViewForm : TLra_TabView
    {
        public TTreeViewFix GraphsTreeView;
        public TToolBar ToolBar1;
        public TToolButton btnAddNewItem;
        public TToolButton btnDeleteGraph;
        public TToolButton btnRenameGraph;
        public TToolButton btnDuplicateGraph;
        public TToolButton btnMoveGraphUp;
        public TToolButton btnMoveGraphDown;
        public TPopupMenu AddPopupMenu;
        public TMenuItem btnAddNewGraph;
        public TMenuItem btnAddNewFlow;
        public TMenuItem AddSLA1;
        public TMenuItem miNewReport;

        /// <summary>
        /// Holds one slot per TGraphsTreeViewParts value, indexed by casting the enum to int. The
        /// size of four matches the loop in ClearTree and the four cases in PartToCaption.
        /// </summary>
        internal TTreeNode[] m_Parts = new TTreeNode[4];

        public void GraphsTreeViewExpanded(object Sender, TTreeNode Node)
        {           
                // Image 91 is the one AddPartIfNeeded gives new part roots. On expand it becomes
                // 90, and nodes with any other image are left alone.
                if (Node.ImageIndex == 91)
                    Node.ImageIndex = 90;
                if (Node.SelectedIndex == 91)
                    Node.SelectedIndex = 90;
        }

        public void GraphsTreeViewCollapsed(object Sender, TTreeNode Node)
        {
            // This reverses the expand handler, so a part root that is collapsed again shows image
            // 91.
            if (Node.ImageIndex == 90)
                Node.ImageIndex = 91;
            if (Node.SelectedIndex == 90)
                Node.SelectedIndex = 91;
        }

        internal string PartToCaption(TGraphsTreeViewParts Part)
        {
            switch (Part)
            {
                case TGraphsTreeViewParts.SLA:
                    return LraConstants.Units.LraConstants.PART_NAME_SLA;

                case TGraphsTreeViewParts.FLOW:
                    return LraConstants.Units.LraConstants.PART_NAME_FLOW;

                case TGraphsTreeViewParts.GRAPH:
                    return LraConstants.Units.LraConstants.PART_NAME_GRAPH;

                case TGraphsTreeViewParts.REPORT:
                    return LraConstants.Units.LraConstants.PART_NAME_REPORT;
            }
            // Returns null for any value outside the four known parts.
            return null;
        }

        public TTreeNode GetSpecificRoot(TGraphsTreeViewParts Part)
        {
            // Gives null if the part has not been created yet or if ClearTree has run since. An
            // enum value above 3 would index past the array.
            int index = (int)Part;
            return this.m_Parts[index];
        }

        /// <summary>
        /// The Report and Graph part roots under the first node; a part already there is kept.
        /// </summary>
        public void CreatePartsIfNeeded()
        {
            TTreeNode treeNode = GraphsTreeView.Items.GetFirstNode();
            // AddChildObject appends, so Report is placed before Graph among the first node's
            // children when both are new.
            TTreeNode dummy = AddPartIfNeeded(this, TGraphsTreeViewParts.REPORT, treeNode);
            dummy = AddPartIfNeeded(this, TGraphsTreeViewParts.GRAPH, treeNode);
        }

        public void ClearTree()
        {
            GraphsTreeView.Items.Clear();
            // Resetting the cache along with the tree makes the next AddPartIfNeeded build fresh
            // roots instead of returning removed nodes.
            for (int index = 0; index < 4; ++index)
                m_Parts[index] = null;
        }

        public void BoldTreeNode(TTreeNode treeNode, bool Value)
        {
            tagTVITEM tvItem = new tagTVITEM();
            if (treeNode != null)
            {
                tvItem.hItem = treeNode.ItemId;
                // stateMask limits the change to the single bit given in state, so the item's
                // other states are kept. Passing false writes 0 to that bit and removes the bold.
                tvItem.stateMask = 16U;
                tvItem.mask = 24U;
                if (Value)
                    tvItem.state = 16U;
                else
                    tvItem.state = 0U;
                // Sends the update to the tree control's window. A null node is skipped, so
                // nothing is sent.
                CommCtrl.TreeView_SetItem(treeNode.Handle, tvItem);
            }
        }

        public TTreeNode AddNodeEx(TTreeNode Node, TTreeNode Relative, string S, object Ptr, TNodeAttachMode Method)
        {
            // These Ex methods only forward to GraphsTreeView.Items and add no bookkeeping, so
            // nodes added through them never enter m_Parts.
            return GraphsTreeView.Items.AddNode(Node, Relative, S, Ptr, Method);
        }

        public TTreeNode AddChildObjectEx(TTreeNode Parent, string S, object Ptr)
        {
            return GraphsTreeView.Items.AddChildObject(Parent, S, Ptr);
        }

        public TTreeNode AddChildObjectFirstEx(TTreeNode Parent, string S, object Ptr)
        {
            return GraphsTreeView.Items.AddChildObjectFirst(Parent, S, Ptr);
        }

        public TTreeNode AddEx(TTreeNode Sibling, string S)
        {
            return GraphsTreeView.Items.Add(Sibling, S);
        }

        public TGraphsTreeViewForm(Component AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Adds a bold, collapsed-image part root whose Data holds the part enum, and records it in
        /// m_Parts so GetSpecificRoot can find it; a part already recorded is returned as it is.
        /// </summary>
        static TTreeNode AddPartIfNeeded([In] TGraphsTreeViewForm Self, TGraphsTreeViewParts aPart, TTreeNode aRootNode)
        {
            // Guards against duplicates: a second call for the same part returns the cached node
            // and adds nothing.
            if (Self.m_Parts[(int)aPart] != null)
                return Self.m_Parts[(int)aPart];
            TTreeNode treeNode = Self.GraphsTreeView.Items.AddChildObject(aRootNode, Self.PartToCaption(aPart), (object)aPart);
            treeNode.ImageIndex = 91;
            treeNode.SelectedIndex = 91;
            Self.BoldTreeNode(treeNode, true);
            // Cached by enum index, which is the same slot GetSpecificRoot reads.
            Self.m_Parts[(int)aPart] = treeNode;
            return treeNode;
        }
    }
}
