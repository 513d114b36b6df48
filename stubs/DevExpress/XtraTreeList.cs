// Replaces the DevExpress .NET XtraTreeList (DevExpress.XtraTreeList, .Nodes, .Columns, .ViewInfo),
// DevExpress.XtraEditors.Repository check editors and DevExpress.Utils.Drawing: a tree list keeps
// its columns and nodes (each node a value a column, and its Data) and shows them on an
// owner-drawn WinForms TreeView under a column header.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs { public Rectangle Bounds; }
    public class SortedShapeObjectInfoArgs : ObjectInfoArgs { public SortOrder SortOrder; }
    public class DrawElementInfo { public ObjectInfoArgs ElementInfo; public DrawElementInfo(ObjectInfoArgs AInfo) { ElementInfo = AInfo; } }
}

namespace DevExpress.Utils
{
    public class AppearanceObject { public Color ForeColor = SystemColors.WindowText, BackColor = SystemColors.Window; public Font Font; }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem { public string Name = ""; public bool AutoHeight = true, ReadOnly; }
    public enum StyleIndeterminate { Unchecked, Checked, Grayed, Inactive }
    /// <summary>A check box editor for cells: the cell value is ValueChecked or ValueUnchecked.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked = true, ValueUnchecked = false;
        public StyleIndeterminate NullStyle;
    }
    public class RepositoryItemCollection : List<RepositoryItem> { }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>The drawing information of a column header.</summary>
    public class ColumnInfo : DevExpress.Utils.Drawing.ObjectInfoArgs
    {
        public TreeListColumn Column;
        public string Caption = "";
        public readonly List<DevExpress.Utils.Drawing.DrawElementInfo> InnerElements = new List<DevExpress.Utils.Drawing.DrawElementInfo>();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Nothing in this stub reads these flags. In DevExpress, AllowEdit, AllowMove and AllowSort
    /// let the user edit the column's cells, drag its header to a new place and sort by clicking
    /// it.
    /// </summary>
    public class OptionsColumn { public bool AllowEdit = true, AllowMove = true, AllowSort = true, ReadOnly, ShowInCustomizationForm = true; }

    /// <summary>A column of a tree list.</summary>
    public class TreeListColumn
    {
        internal TreeList FTree;
        int FVisibleIndex = -1, FWidth = 75;
        string FCaption = "";
        public string Name = "", FieldName = "";
        public object Tag;
        public OptionsColumn OptionsColumn = new OptionsColumn();
        public SortOrder SortOrder;
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit;
        public TreeList TreeList { get { return FTree; } }
        public int AbsoluteIndex { get { return FTree == null ? -1 : FTree.Columns.IndexOf(this); } }
        public string Caption { get { return FCaption; } set { FCaption = value ?? ""; FTree?.RefreshView(); } }
        public int Width { get { return FWidth; } set { FWidth = value; FTree?.RefreshView(); } }
        /// <summary>A column shown goes after the columns already shown.</summary>
        public bool Visible { get { return FVisibleIndex >= 0; } set { if (value != Visible) FVisibleIndex = value ? (FTree == null ? 0 : FTree.VisibleColumns().Select(c => c.RawVisibleIndex + 1).DefaultIfEmpty(0).Max()) : -1; FTree?.RefreshView(); } }
        public int VisibleIndex { get { return FTree == null ? FVisibleIndex : FTree.VisibleColumns().IndexOf(this); } set { FVisibleIndex = value; FTree?.RefreshView(); } }
        internal int RawVisibleIndex { get { return FVisibleIndex; } }
        public void BestFit() { if (FTree != null) FTree.BestFit(this); }
        public void Dispose() { FTree?.Columns.Remove(this); }
    }

    public class TreeListColumnCollection : IEnumerable
    {
        internal readonly List<TreeListColumn> FList = new List<TreeListColumn>();
        internal TreeList FTree;
        public int Count { get { return FList.Count; } }
        public TreeListColumn this[int Index] { get { return FList[Index]; } }
        /// <summary>
        /// This stub also matches a column's Name, whereas DevExpress's string indexer looks a
        /// column up by its FieldName.
        /// </summary>
        public TreeListColumn this[string FieldName] { get { return FList.Find(c => c.FieldName == FieldName || c.Name == FieldName); } }
        public TreeListColumn Add() { TreeListColumn C = new TreeListColumn(); Add(C); C.VisibleIndex = FList.Count - 1; return C; }
        public void Add(TreeListColumn C) { C.FTree = FTree; FList.Add(C); FTree?.ColumnsChanged(); }
        public void AddRange(TreeListColumn[] Columns) { foreach (TreeListColumn C in Columns) Add(C); }
        public void Remove(TreeListColumn C) { int i = FList.IndexOf(C); if (i >= 0) RemoveAt(i); }
        public void RemoveAt(int Index) { FList[Index].FTree = null; FList.RemoveAt(Index); FTree?.ColumnsChanged(); }
        public void Clear() { foreach (TreeListColumn C in FList) C.FTree = null; FList.Clear(); FTree?.ColumnsChanged(); }
        public int IndexOf(TreeListColumn C) { return FList.IndexOf(C); }
        public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its values (one a column), its Data, its child nodes.</summary>
    public class TreeListNode
    {
        internal TreeList FTree;
        internal TreeListNode FParent;
        internal readonly List<object> FValues = new List<object>();
        internal TreeNode FView;
        bool FExpanded;
        public object Data, Tag;
        /// <summary>
        /// These indexes are only stored; DrawNode draws no images. DevExpress draws each node's
        /// images from SelectImageList and StateImageList by these indexes.
        /// </summary>
        public int ImageIndex = -1, SelectImageIndex = -1, StateImageIndex = -1;
        public readonly TreeListNodes Nodes;
        public TreeListNode() { Nodes = new TreeListNodes(null) { FOwner = this }; }
        public TreeList TreeList { get { return FTree; } }
        public TreeListNode ParentNode { get { return FParent; } }
        public TreeListNode RootNode { get { TreeListNode N = this; while (N.FParent != null) N = N.FParent; return N; } }
        public int Level { get { int L = 0; for (TreeListNode N = FParent; N != null; N = N.FParent) L++; return L; } }
        public int Id;
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public TreeListNode FirstNode { get { return Nodes.Count > 0 ? Nodes[0] : null; } }
        public TreeListNode NextNode { get { TreeListNodes O = Owner; int i = O == null ? -1 : O.IndexOf(this); return i >= 0 && i + 1 < O.Count ? O[i + 1] : null; } }
        public TreeListNode PrevNode { get { TreeListNodes O = Owner; int i = O == null ? -1 : O.IndexOf(this); return i > 0 ? O[i - 1] : null; } }
        internal TreeListNodes Owner { get { return FParent != null ? FParent.Nodes : FTree?.Nodes; } }
        public bool Expanded { get { return FExpanded; } set { FExpanded = value; if (FView != null) { if (value) FView.Expand(); else FView.Collapse(); } } }
        public bool Selected { get { return FTree != null && FTree.FocusedNode == this; } set { if (value && FTree != null) FTree.FocusedNode = this; } }
        public bool Focused { get { return Selected; } set { Selected = value; } }
        public bool Checked;

        public object GetValue(int ColumnIndex) { return ColumnIndex >= 0 && ColumnIndex < FValues.Count ? FValues[ColumnIndex] : null; }
        public object GetValue(TreeListColumn Column) { return Column == null ? null : GetValue(Column.AbsoluteIndex); }
        public object GetValue(object Column) { return Column is TreeListColumn ? GetValue((TreeListColumn)Column) : GetValue(Convert.ToInt32(Column)); }
        public void SetValue(int ColumnIndex, object Value) { while (FValues.Count <= ColumnIndex) FValues.Add(null); FValues[ColumnIndex] = Value; FTree?.NodeChanged(this); }
        public void SetValue(TreeListColumn Column, object Value) { if (Column != null) SetValue(Column.AbsoluteIndex, Value); }
        public void SetValue(object Column, object Value) { if (Column is TreeListColumn) SetValue((TreeListColumn)Column, Value); else SetValue(Convert.ToInt32(Column), Value); }
        public object this[TreeListColumn Column] { get { return GetValue(Column); } set { SetValue(Column, value); } }
        public object this[int ColumnIndex] { get { return GetValue(ColumnIndex); } set { SetValue(ColumnIndex, value); } }
        public string GetDisplayText(TreeListColumn Column) { return FTree == null ? Convert.ToString(GetValue(Column)) : FTree.DisplayText(this, Column); }
        public void ExpandAll() { Expanded = true; foreach (TreeListNode N in Nodes) N.ExpandAll(); }
    }

    /// <summary>The child nodes of a tree list or of a node.</summary>
    public class TreeListNodes : IEnumerable
    {
        internal readonly List<TreeListNode> FList = new List<TreeListNode>();
        internal TreeList FTree;
        internal TreeListNode FOwner;
        public TreeListNodes(TreeList ATree) { FTree = ATree; }
        public int Count { get { return FList.Count; } }
        public TreeListNode this[int Index] { get { return FList[Index]; } }
        public TreeListNode FirstNode { get { return FList.Count > 0 ? FList[0] : null; } }
        public TreeListNode LastNode { get { return FList.Count > 0 ? FList[FList.Count - 1] : null; } }
        public TreeList TreeList { get { return FTree ?? FOwner?.TreeList; } }
        /// <summary>Adds a node (to a plain node list it is only listed, as the deep iterator does).</summary>
        public int Add(TreeListNode Node) { FList.Add(Node); TreeList?.StructureChanged(); return FList.Count - 1; }
        public void RemoveAt(int Index) { TreeListNode N = FList[Index]; FList.RemoveAt(Index); if (N.FTree != null && N.FTree.FocusedNode == N) N.FTree.FocusedNode = null; TreeList?.StructureChanged(); }
        public void Remove(TreeListNode Node) { int i = FList.IndexOf(Node); if (i >= 0) RemoveAt(i); }
        public void Clear() { FList.Clear(); TreeList?.StructureChanged(); }
        public int IndexOf(TreeListNode Node) { return FList.IndexOf(Node); }
        public IEnumerator GetEnumerator() { return FList.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs { public TreeListNode Node; public NodeEventArgs(TreeListNode ANode) { Node = ANode; } }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public class FocusedNodeChangedEventArgs : NodeEventArgs { public TreeListNode OldNode; public FocusedNodeChangedEventArgs(TreeListNode AOld, TreeListNode ANode) : base(ANode) { OldNode = AOld; } }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public class GetNodeDisplayValueEventArgs : NodeEventArgs { public TreeListColumn Column; public object Value; public GetNodeDisplayValueEventArgs(TreeListNode N, TreeListColumn C) : base(N) { Column = C; } }
    public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);
    public class CompareNodeValuesEventArgs : EventArgs { public TreeListNode Node1, Node2; public object NodeValue1, NodeValue2; public TreeListColumn Column; public int Result; public SortOrder SortOrder; }
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);
    public class CustomDrawColumnHeaderEventArgs : EventArgs { public TreeListColumn Column; public DevExpress.Utils.Drawing.ObjectInfoArgs ObjectArgs; public Graphics Graphics; public Rectangle Bounds; public bool Handled; }
    public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);
    public class CustomDrawNodeCellEventArgs : NodeEventArgs { public TreeListColumn Column; public string CellText = ""; public object CellValue; public DevExpress.Utils.AppearanceObject Appearance = new DevExpress.Utils.AppearanceObject(); public Graphics Graphics; public Rectangle Bounds; public bool Handled; public CustomDrawNodeCellEventArgs(TreeListNode N) : base(N) { } }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public class GetCustomNodeCellEditEventArgs : NodeEventArgs { public TreeListColumn Column; public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem; public GetCustomNodeCellEditEventArgs(TreeListNode N, TreeListColumn C) : base(N) { Column = C; } }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
    public class ColumnChangedEventArgs : EventArgs { public TreeListColumn Column; public ColumnChangedEventArgs(TreeListColumn C) { Column = C; } }
    public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

    /// <summary>
    /// Nothing in this stub reads these flags: there is no in-place cell editor and no node
    /// dragging. DevExpress offers both.
    /// </summary>
    public class TreeListOptionsBehavior { public bool Editable = true, AutoChangeParent, DragNodes; }
    /// <summary>
    /// This stub shows no context menus whatever these flags say. DevExpress shows column header
    /// and footer menus when they are on.
    /// </summary>
    public class TreeListOptionsMenu { public bool EnableColumnMenu = true, EnableFooterMenu = true; }
    /// <summary>
    /// Only ShowColumns is read, in RefreshView. The rest change nothing here, unlike DevExpress,
    /// where they control the indicator column, grid lines, summary footer, auto-sized column
    /// widths, root lines and expand buttons.
    /// </summary>
    public class TreeListOptionsView { public bool ShowIndicator = true, ShowHorzLines = true, ShowVertLines = true, ShowSummaryFooter, AutoWidth = true, ShowColumns = true, ShowRoot = true, ShowButtons = true; }
    public class TreeListOptionsSelection { public bool EnableAppearanceFocusedCell = true, MultiSelect; }
    public class TreeListMultiSelection : List<TreeListNode> { }

    /// <summary>The tree list control: a column header over an owner-drawn tree of multi-column nodes.</summary>
    public class TreeList : UserControl
    {
        readonly TreeView FView = new TreeView { Dock = DockStyle.Fill, DrawMode = TreeViewDrawMode.OwnerDrawText, HideSelection = false, FullRowSelect = true };
        /// <summary>
        /// The header panel only paints captions and sort arrows. Unlike DevExpress, clicking it
        /// does not sort, and its columns cannot be dragged or resized with the mouse.
        /// </summary>
        readonly Panel FHeader = new Panel { Dock = DockStyle.Top, Height = 20 };
        TreeListNode FFocused;
        int FUpdate, FNextId;
        bool FSyncing;
        public readonly TreeListNodes Nodes;
        public readonly TreeListColumnCollection Columns;
        public readonly DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior = new TreeListOptionsBehavior();
        public TreeListOptionsMenu OptionsMenu = new TreeListOptionsMenu();
        public TreeListOptionsView OptionsView = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection = new TreeListOptionsSelection();
        public readonly TreeListMultiSelection Selection = new TreeListMultiSelection();
        public ImageList SelectImageList, StateImageList;
        public bool BestFitVisibleOnly;
        public Form CustomizationForm;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event ColumnChangedEventHandler ColumnChanged;
        public event EventHandler StateChanged;

        public TreeList()
        {
            Nodes = new TreeListNodes(this);
            Columns = new TreeListColumnCollection { FTree = this };
            Controls.Add(FView); Controls.Add(FHeader);
            FView.DrawNode += (s, e) => DrawNode(e);
            FView.AfterSelect += (s, e) => { if (!FSyncing) FocusedNode = e.Node?.Tag as TreeListNode; };
            FView.AfterExpand += (s, e) => { TreeListNode N = e.Node.Tag as TreeListNode; if (N != null) N.Expanded = true; StateChanged?.Invoke(this, EventArgs.Empty); };
            FView.AfterCollapse += (s, e) => { TreeListNode N = e.Node.Tag as TreeListNode; if (N != null) N.Expanded = false; StateChanged?.Invoke(this, EventArgs.Empty); };
            FView.Click += (s, e) => OnClick(e);
            FView.DoubleClick += (s, e) => OnDoubleClick(e);
            FView.MouseDown += (s, e) => { TreeNode T = FView.GetNodeAt(e.Location); if (T != null) FView.SelectedNode = T; OnMouseDown(e); };
            FView.MouseUp += (s, e) => OnMouseUp(e);
            FView.KeyDown += (s, e) => OnKeyDown(e);
            FHeader.Paint += (s, e) => DrawHeader(e.Graphics);
        }

        public TreeListNode FocusedNode
        {
            get { return FFocused; }
            set
            {
                if (FFocused == value) return;
                TreeListNode Old = FFocused;
                FFocused = value;
                // Selection always holds just the focused node, or nothing, so
                // OptionsSelection.MultiSelect has no effect here; DevExpress lets several nodes
                // be selected when it is on.
                Selection.Clear(); if (value != null) Selection.Add(value);
                if (value?.FView != null && FView.SelectedNode != value.FView) { FSyncing = true; try { FView.SelectedNode = value.FView; } finally { FSyncing = false; } }
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(Old, value));
            }
        }
        public TreeListColumn FocusedColumn;
        public int VisibleColumnCount { get { return VisibleColumns().Count; } }
        public TreeListColumn GetColumnByVisibleIndex(int Index) { List<TreeListColumn> V = VisibleColumns(); return Index >= 0 && Index < V.Count ? V[Index] : null; }
        internal List<TreeListColumn> VisibleColumns()
        {
            List<TreeListColumn> V = Columns.FList.FindAll(c => c.RawVisibleIndex >= 0);
            V.Sort((a, b) => a.RawVisibleIndex != b.RawVisibleIndex ? a.RawVisibleIndex.CompareTo(b.RawVisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
            return V;
        }

        /// <summary>Adds a node under ParentNode (null: a root node) with the given values.</summary>
        public TreeListNode AppendNode(object NodeData, TreeListNode ParentNode)
        {
            TreeListNode N = new TreeListNode { FTree = this, FParent = ParentNode, Id = FNextId++ };
            if (NodeData is object[]) N.FValues.AddRange((object[])NodeData); else if (NodeData != null) N.Tag = NodeData;
            (ParentNode != null ? ParentNode.Nodes : Nodes).FList.Add(N);
            SetTree(N);
            StructureChanged();
            return N;
        }
        public TreeListNode AppendNode(object NodeData, int ParentNodeId) { return AppendNode(NodeData, ParentNodeId < 0 ? null : FindNodeByID(ParentNodeId)); }
        public TreeListNode AppendNode(object NodeData, object ParentNode) { return ParentNode is TreeListNode ? AppendNode(NodeData, (TreeListNode)ParentNode) : ParentNode == null ? AppendNode(NodeData, (TreeListNode)null) : AppendNode(NodeData, Convert.ToInt32(ParentNode)); }
        void SetTree(TreeListNode N) { N.FTree = this; N.Nodes.FTree = this; foreach (TreeListNode C in N.Nodes) { C.FParent = N; SetTree(C); } }
        public TreeListNode FindNodeByID(int Id) { TreeListNode R = null; ForEach(Nodes, n => { if (n.Id == Id) R = n; }); return R; }
        static void ForEach(TreeListNodes L, Action<TreeListNode> A) { foreach (TreeListNode N in L) { A(N); ForEach(N.Nodes, A); } }

        /// <summary>Moves a node to Index among its siblings.</summary>
        public void SetNodeIndex(TreeListNode Node, int Index)
        {
            List<TreeListNode> L = (Node.FParent != null ? Node.FParent.Nodes : Nodes).FList;
            L.Remove(Node); L.Insert(Math.Max(0, Math.Min(Index, L.Count)), Node);
            StructureChanged();
        }
        public void DeleteNode(TreeListNode Node) { (Node.FParent != null ? Node.FParent.Nodes : Nodes).Remove(Node); }
        public void ClearNodes() { FocusedNode = null; Nodes.FList.Clear(); StructureChanged(); }
        public void BeginUpdate() { FUpdate++; }
        public void EndUpdate() { if (FUpdate > 0) FUpdate--; if (FUpdate == 0) Rebuild(); }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void BeginSort() { BeginUpdate(); }
        /// <summary>Sorts each level's nodes by the first column with a sort order (CompareNodeValues decides).</summary>
        public void EndSort()
        {
            // In this stub nodes are sorted only here, whereas DevExpress re-sorts as soon as a
            // column's SortOrder is set. When no column has a sort order but a CompareNodeValues
            // handler is attached, this stub sorts by the first column with SortOrder None, so the
            // result is not negated.
            TreeListColumn C = Columns.FList.Find(c => c.SortOrder != SortOrder.None) ?? (Columns.Count > 0 && CompareNodeValues != null ? Columns[0] : null);
            if (C != null) SortLevel(Nodes.FList, C);
            EndUpdate();
        }
        void SortLevel(List<TreeListNode> L, TreeListColumn C)
        {
            Comparison<TreeListNode> Cmp = (a, b) =>
            {
                CompareNodeValuesEventArgs E = new CompareNodeValuesEventArgs { Node1 = a, Node2 = b, NodeValue1 = a.GetValue(C), NodeValue2 = b.GetValue(C), Column = C, SortOrder = C.SortOrder };
                E.Result = Comparer.Default.Compare(E.NodeValue1 is IComparable ? E.NodeValue1 : Convert.ToString(E.NodeValue1), E.NodeValue2 is IComparable ? E.NodeValue2 : Convert.ToString(E.NodeValue2));
                CompareNodeValues?.Invoke(this, E);
                return C.SortOrder == SortOrder.Descending ? -E.Result : E.Result;
            };
            List<TreeListNode> S = new List<TreeListNode>(L);
            for (int i = 1; i < S.Count; i++) { TreeListNode K = S[i]; int j = i - 1; while (j >= 0 && Cmp(S[j], K) > 0) { S[j + 1] = S[j]; j--; } S[j + 1] = K; }
            L.Clear(); L.AddRange(S);
            foreach (TreeListNode N in L) SortLevel(N.Nodes.FList, C);
        }
        public void ExpandAll() { foreach (TreeListNode N in Nodes) N.ExpandAll(); FView.ExpandAll(); }
        public void CollapseAll() { ForEach(Nodes, n => n.Expanded = false); FView.CollapseAll(); }
        public void BestFitColumns() { foreach (TreeListColumn C in VisibleColumns()) BestFit(C); }
        /// <summary>
        /// ApplyAutoWidth is ignored, and AutoWidth is applied nowhere in this stub. In DevExpress
        /// the argument decides whether the fitted columns are then stretched to the control's
        /// width.
        /// </summary>
        public void BestFitColumns(bool ApplyAutoWidth) { BestFitColumns(); }
        internal void BestFit(TreeListColumn C)
        {
            using (Graphics G = CreateGraphics())
            {
                float W = G.MeasureString(C.Caption, Font).Width + 8;
                ForEach(Nodes, n => W = Math.Max(W, G.MeasureString(DisplayText(n, C), Font).Width + 8 + (C.VisibleIndex == 0 ? 20 * (n.Level + 1) : 0)));
                C.Width = (int)W;
            }
        }
        /// <summary>Shows the column chooser (a form listing the columns, each to show or hide) at the screen point.</summary>
        public void ColumnsCustomization(Point ALocation)
        {
            DestroyCustomization();
            // This stub's chooser is a checked list of every column that has
            // ShowInCustomizationForm, checked when visible, and a click shows or hides the
            // column. DevExpress's Customization form lists the hidden columns, which are dragged
            // to the header to show them.
            CustomizationForm = new Form { Text = "Customization", FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.Manual, Location = ALocation, Width = 200, Height = 250, ShowInTaskbar = false };
            CheckedListBox L = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (TreeListColumn C in Columns) if (C.OptionsColumn.ShowInCustomizationForm) L.Items.Add(C.Caption, C.Visible);
            L.ItemCheck += (s, e) =>
            {
                int k = -1;
                // k counts only the listed columns, so e.Index maps back to the column in the same
                // order the list was filled.
                foreach (TreeListColumn C in Columns) if (C.OptionsColumn.ShowInCustomizationForm && ++k == e.Index) { C.Visible = e.NewValue == CheckState.Checked; ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(C)); }
            };
            CustomizationForm.Controls.Add(L);
            CustomizationForm.Show(FindForm());
        }
        public void ColumnsCustomization() { ColumnsCustomization(Cursor.Position); }
        public void DestroyCustomization() { if (CustomizationForm != null) { CustomizationForm.Close(); CustomizationForm = null; } }

        /// <summary>The text shown for a node's cell: its value, or what GetNodeDisplayValue gives.</summary>
        internal string DisplayText(TreeListNode N, TreeListColumn C)
        {
            GetNodeDisplayValueEventArgs E = new GetNodeDisplayValueEventArgs(N, C) { Value = N.GetValue(C) };
            GetNodeDisplayValue?.Invoke(this, E);
            GetCustomNodeCellEditEventArgs CE = new GetCustomNodeCellEditEventArgs(N, C) { RepositoryItem = C.ColumnEdit };
            CustomNodeCellEdit?.Invoke(this, CE);
            DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Chk = CE.RepositoryItem as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
            // This stub draws check editors as text: "[x]" when the value's string equals
            // ValueChecked's, "[?]" for a null value under NullStyle Grayed, and "[ ]" otherwise.
            // DevExpress draws an actual check box glyph.
            if (Chk != null) return E.Value == null ? (Chk.NullStyle == DevExpress.XtraEditors.Repository.StyleIndeterminate.Grayed ? "[?]" : "[ ]") : Equals(Convert.ToString(E.Value), Convert.ToString(Chk.ValueChecked)) ? "[x]" : "[ ]";
            return Convert.ToString(E.Value);
        }

        internal void ColumnsChanged() { ColumnChanged?.Invoke(this, new ColumnChangedEventArgs(null)); RefreshView(); }
        internal void NodeChanged(TreeListNode N) { if (FUpdate == 0) FView.Invalidate(); }
        internal void StructureChanged() { if (FUpdate == 0) Rebuild(); }
        internal void RefreshView() { FHeader.Visible = OptionsView.ShowColumns; FHeader.Invalidate(); FView.Invalidate(); }
        public override void Refresh() { Rebuild(); base.Refresh(); }

        void Rebuild()
        {
            FSyncing = true;
            try
            {
                FView.BeginUpdate();
                FView.Nodes.Clear();
                AddViews(FView.Nodes, Nodes);
                if (FFocused?.FView != null) FView.SelectedNode = FFocused.FView;
                FView.EndUpdate();
            }
            finally { FSyncing = false; }
            RefreshView();
        }
        void AddViews(TreeNodeCollection Target, TreeListNodes Source)
        {
            foreach (TreeListNode N in Source)
            {
                SetTree(N);
                N.FView = new TreeNode { Tag = N };
                Target.Add(N.FView);
                AddViews(N.FView.Nodes, N.Nodes);
                if (N.Expanded) N.FView.Expand();
            }
        }

        void DrawHeader(Graphics G)
        {
            int X = 0;
            foreach (TreeListColumn C in VisibleColumns())
            {
                Rectangle R = new Rectangle(X, 0, C.Width, FHeader.Height - 1);
                DevExpress.XtraTreeList.ViewInfo.ColumnInfo Info = new DevExpress.XtraTreeList.ViewInfo.ColumnInfo { Column = C, Caption = C.Caption, Bounds = R };
                Info.InnerElements.Add(new DevExpress.Utils.Drawing.DrawElementInfo(new DevExpress.Utils.Drawing.SortedShapeObjectInfoArgs { SortOrder = C.SortOrder, Bounds = new Rectangle(R.Right - 12, R.Top + 4, 8, 8) }));
                CustomDrawColumnHeaderEventArgs E = new CustomDrawColumnHeaderEventArgs { Column = C, ObjectArgs = Info, Graphics = G, Bounds = R };
                CustomDrawColumnHeader?.Invoke(this, E);
                if (!E.Handled)
                {
                    G.FillRectangle(SystemBrushes.Control, R); G.DrawRectangle(SystemPens.ControlDark, R);
                    G.DrawString(C.Caption, Font, SystemBrushes.ControlText, new RectangleF(R.X + 2, R.Y + 2, Math.Max(1, R.Width - 16), R.Height));
                    foreach (DevExpress.Utils.Drawing.DrawElementInfo D in Info.InnerElements)
                        if (D.ElementInfo is DevExpress.Utils.Drawing.SortedShapeObjectInfoArgs && C.SortOrder != SortOrder.None && !D.ElementInfo.Bounds.IsEmpty)
                            G.DrawString(C.SortOrder == SortOrder.Ascending ? "\u25B2" : "\u25BC", Font, SystemBrushes.ControlText, D.ElementInfo.Bounds.X - 2, D.ElementInfo.Bounds.Y - 4);
                }
                X += C.Width;
            }
        }

        void DrawNode(DrawTreeNodeEventArgs e)
        {
            TreeListNode N = e.Node.Tag as TreeListNode;
            if (N == null || e.Bounds.IsEmpty) { e.DrawDefault = true; return; }
            bool Sel = (e.State & TreeNodeStates.Selected) != 0;
            int X = 0;
            List<TreeListColumn> V = VisibleColumns();
            for (int i = 0; i < V.Count; i++)
            {
                TreeListColumn C = V[i];
                int Left = i == 0 ? e.Bounds.Left : X, Right = X + C.Width;
                Rectangle R = new Rectangle(Left, e.Bounds.Top, Math.Max(1, Right - Left), e.Bounds.Height);
                CustomDrawNodeCellEventArgs E = new CustomDrawNodeCellEventArgs(N) { Column = C, CellValue = N.GetValue(C), CellText = DisplayText(N, C), Graphics = e.Graphics, Bounds = R };
                if (Sel) { E.Appearance.BackColor = SystemColors.Highlight; E.Appearance.ForeColor = SystemColors.HighlightText; }
                CustomDrawNodeCell?.Invoke(this, E);
                if (!E.Handled)
                {
                    using (SolidBrush B = new SolidBrush(E.Appearance.BackColor)) e.Graphics.FillRectangle(B, R);
                    TextRenderer.DrawText(e.Graphics, E.CellText, E.Appearance.Font ?? Font, R, E.Appearance.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                X = Right;
            }
        }
    }
}
