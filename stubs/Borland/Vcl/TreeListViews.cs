// Stand-in for the tree view and list view of Delphi's ComCtrls unit (Borland.Vcl.ComCtrls): TTreeView with
// TTreeNodes/TTreeNode, TListView with TListItems/TListItem/TListColumns, on the Win Forms TreeView and ListView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TNodeAttachMode { naAdd, naAddFirst, naAddChild, naAddChildFirst, naInsert }
    public enum TViewStyle { vsIcon, vsSmallIcon, vsList, vsReport }
    public delegate void TTVChangedEvent(object Sender, TTreeNode Node);
    public delegate void TTVExpandedEvent(object Sender, TTreeNode Node);
    public delegate void TTVCustomDrawItemEvent(TCustomTreeView Sender, TTreeNode Node, TCustomDrawState State, ref bool DefaultDraw);
    public delegate void TTVEditingEvent(object Sender, TTreeNode Node, ref bool AllowEdit);
    public delegate void TTVEditedEvent(object Sender, TTreeNode Node, ref string S);
    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);

    /// <summary>What a VCL drag carries: the control dragged.</summary>
    public sealed class TDragSource { public object Source; }

    public partial class TTreeNode : TPersistent
    {
        internal readonly TreeNode FNode;
        internal readonly TTreeNodes FOwner;
        public object Data;
        internal TTreeNode(TTreeNodes AOwner, string AText) { FOwner = AOwner; FNode = new TreeNode(AText ?? "") { Tag = this }; }
        internal static TTreeNode Of(TreeNode N) { return N?.Tag as TTreeNode; }
        public string Text { get { return FNode.Text; } set { FNode.Text = value ?? ""; } }
        public int ImageIndex { get { return FNode.ImageIndex; } set { FNode.ImageIndex = value; } }
        public int SelectedIndex { get { return FNode.SelectedImageIndex; } set { FNode.SelectedImageIndex = value; } }
        /// <summary>
        /// Setting false does nothing here; Delphi's Selected := False clears the tree's selection
        /// when this node is the selected one.
        /// </summary>
        public bool Selected { get { return FNode.TreeView != null && FNode.TreeView.SelectedNode == FNode; } set { if (value && FNode.TreeView != null) FNode.TreeView.SelectedNode = FNode; } }
        /// <summary>
        /// The same as Selected here; Delphi reads and sets the node's own focused state, apart
        /// from selection.
        /// </summary>
        public bool Focused { get { return Selected; } set { Selected = value; } }
        public bool Expanded { get { return FNode.IsExpanded; } set { if (value) FNode.Expand(); else FNode.Collapse(); } }
        public TTreeNode Parent { get { return Of(FNode.Parent); } }
        public int Count { get { return FNode.Nodes.Count; } }
        public bool HasChildren { get { return FNode.Nodes.Count > 0; } }
        public int Level { get { return FNode.Level; } }
        public int Index { get { return FNode.Index; } }
        public IntPtr Handle { get { return FNode.TreeView == null ? IntPtr.Zero : FNode.TreeView.Handle; } }
        /// <summary>The node's own handle (HTREEITEM).</summary>
        public IntPtr ItemId { get { return FNode.Handle; } }
        public TTreeNode get_Item(int Index) { return Of(FNode.Nodes[Index]); }
        [System.Runtime.CompilerServices.IndexerName("ItemAt")] public TTreeNode this[int Index] { get { return get_Item(Index); } }
        public TTreeNode getFirstChild() { return FNode.Nodes.Count == 0 ? null : Of(FNode.Nodes[0]); }
        public TTreeNode GetLastChild() { return FNode.Nodes.Count == 0 ? null : Of(FNode.Nodes[FNode.Nodes.Count - 1]); }
        public TTreeNode getNextSibling() { return Of(FNode.NextNode); }
        public TTreeNode getPrevSibling() { return Of(FNode.PrevNode); }
        public TTreeNode GetNextChild(TTreeNode Value) { return Value?.getNextSibling(); }
        /// <summary>The next node in depth-first order (children first), null after the last.</summary>
        public TTreeNode GetNext()
        {
            if (FNode.Nodes.Count > 0) return Of(FNode.Nodes[0]);
            for (TreeNode N = FNode; N != null; N = N.Parent) if (N.NextNode != null) return Of(N.NextNode);
            return null;
        }
        /// <summary>The previous node in depth-first order.</summary>
        public TTreeNode GetPrev()
        {
            TreeNode P = FNode.PrevNode;
            if (P == null) return Of(FNode.Parent);
            while (P.Nodes.Count > 0) P = P.Nodes[P.Nodes.Count - 1];
            return Of(P);
        }
        /// <summary>The node's position in depth-first order over the whole tree.</summary>
        public int AbsoluteIndex { get { int I = -1; for (TTreeNode N = this; N != null; N = N.GetPrev()) I++; return I; } }
        public void Expand(bool Recurse) { if (Recurse) FNode.ExpandAll(); else FNode.Expand(); }
        public void Collapse(bool Recurse = false) { if (Recurse) FNode.Collapse(false); else FNode.Collapse(); }
        public void MakeVisible() { FNode.EnsureVisible(); }
        /// <summary>
        /// Windows Forms throws InvalidOperationException when the tree's LabelEdit is off;
        /// Delphi's EditText returns false instead.
        /// </summary>
        public void EditText() { FNode.BeginEdit(); }
        /// <summary>The node's rectangle in the tree (TextOnly: just its text).</summary>
        public TRect DisplayRect(bool TextOnly)
        {
            System.Drawing.Rectangle R = FNode.Bounds;
            return TextOnly || FNode.TreeView == null ? new TRect(R.Left, R.Top, R.Right, R.Bottom) : new TRect(0, R.Top, FNode.TreeView.ClientSize.Width, R.Bottom);
        }
        public void EndEdit(bool Cancel) { FNode.EndEdit(Cancel); }
        public void Delete() { FOwner.Deleting(FNode); FNode.Remove(); }
        public void DeleteChildren() { foreach (TreeNode N in FNode.Nodes) FOwner.Deleting(N); FNode.Nodes.Clear(); }
        public void MoveTo(TTreeNode Destination, TNodeAttachMode Mode)
        {
            if (FNode.TreeView != null || FNode.Parent != null) FNode.Remove();
            if (Destination == null) { FOwner.View.Nodes.Add(FNode); return; }
            TreeNodeCollection Sib = Destination.FNode.Parent == null ? FOwner.View.Nodes : Destination.FNode.Parent.Nodes;
            switch (Mode)
            {
                case TNodeAttachMode.naAddChild: Destination.FNode.Nodes.Add(FNode); break;
                case TNodeAttachMode.naAddChildFirst: Destination.FNode.Nodes.Insert(0, FNode); break;
                case TNodeAttachMode.naInsert: Sib.Insert(Destination.FNode.Index, FNode); break;
                case TNodeAttachMode.naAddFirst: Sib.Insert(0, FNode); break;
                default: Sib.Add(FNode); break;
            }
        }
    }

    public partial class TTreeNodes : TPersistent
    {
        internal readonly TreeView View;
        internal TCustomTreeView FTree;
        internal TTreeNodes(TreeView AView) { View = AView; }
        /// <summary>Tells the tree (OnDeletion) about a node going away and all nodes under it.</summary>
        internal void Deleting(TreeNode N)
        {
            if (FTree?.OnDeletion == null) return;
            foreach (TreeNode C in N.Nodes) Deleting(C);
            FTree.OnDeletion(FTree, TTreeNode.Of(N));
        }
        IEnumerable<TreeNode> All(TreeNodeCollection C) { foreach (TreeNode N in C) { yield return N; foreach (TreeNode M in All(N.Nodes)) yield return M; } }
        public int Count { get { int N = 0; foreach (TreeNode T in All(View.Nodes)) N++; return N; } }
        /// <summary>The node at this position in depth-first order.</summary>
        public TTreeNode get_Item(int Index) { int I = 0; foreach (TreeNode T in All(View.Nodes)) if (I++ == Index) return TTreeNode.Of(T); throw new ArgumentOutOfRangeException("Index"); }
        [System.Runtime.CompilerServices.IndexerName("ItemAt")] public TTreeNode this[int Index] { get { return get_Item(Index); } }
        public TTreeNode GetFirstNode() { return View.Nodes.Count == 0 ? null : TTreeNode.Of(View.Nodes[0]); }
        TreeNodeCollection SiblingsOf(TTreeNode N) { return N == null || N.FNode.Parent == null ? View.Nodes : N.FNode.Parent.Nodes; }
        public TTreeNode Add(TTreeNode Sibling, string S) { return AddObject(Sibling, S, null); }
        public TTreeNode AddObject(TTreeNode Sibling, string S, object Ptr) { TTreeNode N = new TTreeNode(this, S) { Data = Ptr }; SiblingsOf(Sibling).Add(N.FNode); return N; }
        public TTreeNode AddFirst(TTreeNode Sibling, string S) { TTreeNode N = new TTreeNode(this, S); SiblingsOf(Sibling).Insert(0, N.FNode); return N; }
        public TTreeNode AddChild(TTreeNode Parent, string S) { return AddChildObject(Parent, S, null); }
        public TTreeNode AddChildObject(TTreeNode Parent, string S, object Ptr)
        {
            TTreeNode N = new TTreeNode(this, S) { Data = Ptr };
            (Parent == null ? View.Nodes : Parent.FNode.Nodes).Add(N.FNode);
            return N;
        }
        public TTreeNode AddChildFirst(TTreeNode Parent, string S) { TTreeNode N = new TTreeNode(this, S); (Parent == null ? View.Nodes : Parent.FNode.Nodes).Insert(0, N.FNode); return N; }
        public TTreeNode AddChildObjectFirst(TTreeNode Parent, string S, object Ptr) { TTreeNode N = AddChildFirst(Parent, S); N.Data = Ptr; return N; }
        /// <summary>Puts Node (a new one when null) with text S and data Ptr where Method says, relative to Relative.</summary>
        public TTreeNode AddNode(TTreeNode Node, TTreeNode Relative, string S, object Ptr, TNodeAttachMode Method)
        {
            if (Node == null) Node = new TTreeNode(this, S);
            else Node.Text = S;
            Node.Data = Ptr;
            Node.MoveTo(Relative, Method);
            return Node;
        }
        public TTreeNode Insert(TTreeNode Sibling, string S) { return InsertObject(Sibling, S, null); }
        public TTreeNode InsertObject(TTreeNode Sibling, string S, object Ptr)
        {
            TTreeNode N = new TTreeNode(this, S) { Data = Ptr };
            if (Sibling == null) View.Nodes.Add(N.FNode); else SiblingsOf(Sibling).Insert(Sibling.FNode.Index, N.FNode);
            return N;
        }
        public void Delete(TTreeNode Node) { Node?.Delete(); }
        public void Clear() { foreach (TreeNode N in View.Nodes) Deleting(N); View.Nodes.Clear(); }
        public void BeginUpdate() { View.BeginUpdate(); }
        public void EndUpdate() { View.EndUpdate(); }
    }

    public partial class TCustomTreeView : TWinControl
    {
        TTreeNodes FItems;
        public TTVChangedEvent OnChange;
        public TTVExpandedEvent OnDeletion;
        public TTVEditingEvent OnEditing;
        public TTVEditedEvent OnEdited;
        public TDragDropEvent OnDragDrop;
        public TDragOverEvent OnDragOver;
        public TImageList Images;
        bool FEditing;
        public TCustomTreeView(Component AOwner) : base(AOwner)
        {
            TreeView T = Tree;
            T.AfterSelect += (s, e) => OnChange?.Invoke(this, TTreeNode.Of(e.Node));
            T.DrawNode += DrawNode;
            T.NodeMouseClick += (s, e) => { if (RightClickSelect && e.Button == MouseButtons.Right) T.SelectedNode = e.Node; };
            T.BeforeLabelEdit += (s, e) => { bool Allow = true; OnEditing?.Invoke(this, TTreeNode.Of(e.Node), ref Allow); e.CancelEdit = !Allow; FEditing = Allow; };
            T.AfterLabelEdit += (s, e) =>
            {
                FEditing = false;
                if (e.Label == null) return;
                string S = e.Label;
                OnEdited?.Invoke(this, TTreeNode.Of(e.Node), ref S);
                if (S != e.Label) { e.CancelEdit = true; e.Node.Text = S; }
            };
            T.AllowDrop = true;
            T.DragOver += (s, e) =>
            {
                System.Drawing.Point P = T.PointToClient(new System.Drawing.Point(e.X, e.Y));
                bool Accept = false;
                object Src = e.Data.GetData(typeof(TDragSource))?.GetType() == typeof(TDragSource) ? ((TDragSource)e.Data.GetData(typeof(TDragSource))).Source : null;
                // State is always dsDragMove; Delphi also calls OnDragOver with dsDragEnter and
                // dsDragLeave as the drag enters and leaves.
                OnDragOver?.Invoke(this, Src, P.X, P.Y, TDragState.dsDragMove, ref Accept);
                e.Effect = Accept ? DragDropEffects.Move : DragDropEffects.None;
            };
            T.DragDrop += (s, e) =>
            {
                System.Drawing.Point P = T.PointToClient(new System.Drawing.Point(e.X, e.Y));
                TDragSource D = e.Data.GetData(typeof(TDragSource)) as TDragSource;
                OnDragDrop?.Invoke(this, D?.Source, P.X, P.Y);
            };
        }
        public bool IsEditing() { return FEditing; }
        /// <summary>A right click selects the node under the mouse.</summary>
        public bool RightClickSelect;
        TControlCanvas FCanvas;
        /// <summary>The tree's canvas; while OnCustomDrawItem runs it draws the node being painted.</summary>
        public TCanvas Canvas { get { if (FCanvas == null) { FCanvas = new TControlCanvas(() => FControl.CreateGraphics()); FCanvas.Font.Assign(Font); } return FCanvas; } }
        TTVCustomDrawItemEvent FOnCustomDrawItem;
        /// <summary>Runs before each node is drawn; the node is then drawn with the canvas font and colours it leaves (DefaultDraw).</summary>
        public TTVCustomDrawItemEvent OnCustomDrawItem
        {
            get { return FOnCustomDrawItem; }
            set { FOnCustomDrawItem = value; Tree.DrawMode = value == null ? TreeViewDrawMode.Normal : TreeViewDrawMode.OwnerDrawText; }
        }
        void DrawNode(object Sender, DrawTreeNodeEventArgs e)
        {
            if (FOnCustomDrawItem == null) { e.DrawDefault = true; return; }
            TCanvas C = Canvas;
            C.Font.Assign(Font);
            TCustomDrawState St = 0;
            if ((e.State & TreeNodeStates.Selected) != 0) St |= TCustomDrawState.cdsSelected;
            if ((e.State & TreeNodeStates.Focused) != 0) St |= TCustomDrawState.cdsFocused;
            if ((e.State & TreeNodeStates.Hot) != 0) St |= TCustomDrawState.cdsHot;
            bool Default = true;
            C.Graphics = e.Graphics;
            try { FOnCustomDrawItem(this, TTreeNode.Of(e.Node), St, ref Default); } finally { C.Graphics = null; }
            if (!Default) return;
            bool Sel = (e.State & TreeNodeStates.Selected) != 0;
            if (Sel) e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
            using (System.Drawing.Font F = C.Font.ToFont())
                TextRenderer.DrawText(e.Graphics, e.Node.Text, F, e.Bounds, Sel && C.Font.Color == Font.Color ? System.Drawing.SystemColors.HighlightText : TColorHelper.ToColor(C.Font.Color), TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
        /// <summary>Starts dragging this control (the drop target's events get it as Source).</summary>
        public void BeginDrag(bool Immediate, int Threshold = -1) { Tree.DoDragDrop(new TDragSource { Source = this }, DragDropEffects.Move | DragDropEffects.Copy); }
        /// <summary>
        /// HideSelection false keeps the selection shown without focus; VCL's tree view defaults to
        /// true.
        /// </summary>
        protected override Control CreateControl() { return new TreeView { HideSelection = false }; }
        protected TreeView Tree { get { return (TreeView)FControl; } }
        public TTreeNodes Items { get { return FItems ?? (FItems = new TTreeNodes(Tree) { FTree = this }); } }
        public TTreeNode Selected { get { return TTreeNode.Of(Tree.SelectedNode); } set { Tree.SelectedNode = value?.FNode; } }
        public TTreeNode TopItem { get { return TTreeNode.Of(Tree.TopNode); } set { if (value != null) Tree.TopNode = value.FNode; } }
        public TTreeNode GetNodeAt(int X, int Y) { return TTreeNode.Of(Tree.GetNodeAt(X, Y)); }
        /// <summary>
        /// LabelEdit is off by default in Windows Forms, so ReadOnly starts true here; in VCL it
        /// starts false.
        /// </summary>
        public bool ReadOnly { get { return !Tree.LabelEdit; } set { Tree.LabelEdit = !value; } }
        public bool HideSelection { get { return Tree.HideSelection; } set { Tree.HideSelection = value; } }
        public void FullExpand() { Tree.ExpandAll(); }
        public void FullCollapse() { Tree.CollapseAll(); }
    }

    public partial class TTreeView : TCustomTreeView
    {
        public TTreeView(Component AOwner) : base(AOwner) { }
    }

    public partial class TListColumn
    {
        internal readonly ColumnHeader FHeader = new ColumnHeader();
        public string Caption { get { return FHeader.Text; } set { FHeader.Text = value ?? ""; } }
        public int Width { get { return FHeader.Width; } set { FHeader.Width = value; } }
    }

    public partial class TListColumns
    {
        readonly ListView FView;
        internal TListColumns(ListView AView) { FView = AView; }
        public int Count { get { return FView.Columns.Count; } }
        public TListColumn Add() { TListColumn C = new TListColumn(); FView.Columns.Add(C.FHeader); return C; }
        public TListColumn get_Items(int Index) { return (TListColumn)FView.Columns[Index].Tag ?? new TListColumn(); }
        public void Clear() { FView.Columns.Clear(); }
    }

    public partial class TListItem : TPersistent
    {
        internal readonly ListViewItem FItem = new ListViewItem();
        TStrings FSubItems;
        public object Data;
        public TListItem() { FItem.Tag = this; }
        internal static TListItem Of(ListViewItem I) { return I?.Tag as TListItem; }
        public string Caption { get { return FItem.Text; } set { FItem.Text = value ?? ""; } }
        public int Index { get { return FItem.Index; } }
        public bool Checked { get { return FItem.Checked; } set { FItem.Checked = value; } }
        public bool Selected { get { return FItem.Selected; } set { FItem.Selected = value; } }
        public bool Focused { get { return FItem.Focused; } set { FItem.Focused = value; } }
        public int ImageIndex { get { return FItem.ImageIndex; } set { FItem.ImageIndex = value; } }
        /// <summary>The item's other columns.</summary>
        public TStrings SubItems { get { return FSubItems ?? (FSubItems = new TSubItemStrings(FItem)); } set { SubItems.Assign(value); } }
        public void Delete() { FItem.Remove(); }
        /// <summary>
        /// PartialOK is ignored, so a partly shown item is scrolled fully into view; Delphi leaves
        /// it in place when PartialOK is true.
        /// </summary>
        public void MakeVisible(bool PartialOK) { FItem.EnsureVisible(); }
        /// <summary>Starts editing the caption in place.</summary>
        public bool EditCaption() { if (FItem.ListView == null) return false; FItem.ListView.LabelEdit = true; FItem.BeginEdit(); return true; }
    }

    internal sealed class TSubItemStrings : TStrings
    {
        readonly ListViewItem FItem;
        readonly List<object> FObjects = new List<object>();
        public TSubItemStrings(ListViewItem AItem) { FItem = AItem; }
        public override int Count { get { return FItem.SubItems.Count - 1; } }
        public override string get_Strings(int Index) { return FItem.SubItems[Index + 1].Text; }
        public override void set_Strings(int Index, string S) { FItem.SubItems[Index + 1].Text = S ?? ""; }
        public override object get_Objects(int Index) { return Index < FObjects.Count ? FObjects[Index] : null; }
        public override void set_Objects(int Index, object AObject) { while (FObjects.Count <= Index) FObjects.Add(null); FObjects[Index] = AObject; }
        public override void Insert(int Index, string S) { FItem.SubItems.Insert(Index + 1, new ListViewItem.ListViewSubItem(FItem, S ?? "")); if (Index < FObjects.Count) FObjects.Insert(Index, null); }
        public override void Delete(int Index) { FItem.SubItems.RemoveAt(Index + 1); if (Index < FObjects.Count) FObjects.RemoveAt(Index); }
        public override void Clear() { while (FItem.SubItems.Count > 1) FItem.SubItems.RemoveAt(1); FObjects.Clear(); }
    }

    public partial class TListItems : TPersistent
    {
        readonly ListView FView;
        internal TListItems(ListView AView) { FView = AView; }
        public int Count { get { return FView.Items.Count; } }
        public TListItem get_Item(int Index) { return TListItem.Of(FView.Items[Index]); }
        [System.Runtime.CompilerServices.IndexerName("ItemAt")] public TListItem this[int Index] { get { return get_Item(Index); } }
        public TListItem Add() { TListItem I = new TListItem(); FView.Items.Add(I.FItem); return I; }
        public TListItem Insert(int Index) { TListItem I = new TListItem(); FView.Items.Insert(Index, I.FItem); return I; }
        /// <summary>A selected item is deselected first (OnSelectItem(item, false) runs), as in VCL.</summary>
        public void Delete(int Index) { if (FView.Items[Index].Selected) FView.Items[Index].Selected = false; FView.Items.RemoveAt(Index); }
        public void Clear() { foreach (ListViewItem I in FView.Items) if (I.Selected) I.Selected = false; FView.Items.Clear(); }
        public void BeginUpdate() { FView.BeginUpdate(); }
        public void EndUpdate() { FView.EndUpdate(); }
    }

    public partial class TListView : TWinControl
    {
        TListItems FItems;
        TListColumns FColumns;
        TImageList FSmallImages;
        public TLVSelectItemEvent OnSelectItem;
        public TNotifyEvent OnChange;
        public TListView(Component AOwner) : base(AOwner)
        {
            View.ItemSelectionChanged += (s, e) => OnSelectItem?.Invoke(this, TListItem.Of(e.Item), e.IsSelected);
            // Only check box changes raise OnChange; VCL raises it for any change to an item, such
            // as its text or state.
            View.ItemChecked += (s, e) => OnChange?.Invoke(this);
        }
        /// <summary>
        /// Report view, row select and a shown selection are the defaults here; VCL's TListView
        /// starts as vsIcon with RowSelect false and HideSelection true.
        /// </summary>
        protected override Control CreateControl() { return new ListView { View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false /* VCL default */ }; }
        ListView View { get { return (ListView)FControl; } }
        public TListItems Items { get { return FItems ?? (FItems = new TListItems(View)); } }
        public TListColumns Columns { get { return FColumns ?? (FColumns = new TListColumns(View)); } }
        public TListItem Selected { get { return View.SelectedItems.Count == 0 ? null : TListItem.Of(View.SelectedItems[0]); } set { View.SelectedItems.Clear(); if (value != null) value.Selected = true; } }
        public TListItem ItemFocused { get { return TListItem.Of(View.FocusedItem); } set { if (value != null) value.Focused = true; } }
        public int SelCount { get { return View.SelectedItems.Count; } }
        public int ItemIndex { get { return View.SelectedIndices.Count == 0 ? -1 : View.SelectedIndices[0]; } set { View.SelectedItems.Clear(); if (value >= 0 && value < View.Items.Count) View.Items[value].Selected = true; } }
        public bool Checkboxes { get { return View.CheckBoxes; } set { View.CheckBoxes = value; } }
        public bool MultiSelect { get { return View.MultiSelect; } set { View.MultiSelect = value; } }
        public bool RowSelect { get { return View.FullRowSelect; } set { View.FullRowSelect = value; } }
        public TViewStyle ViewStyle
        {
            get { return View.View == System.Windows.Forms.View.Details ? TViewStyle.vsReport : View.View == System.Windows.Forms.View.List ? TViewStyle.vsList : View.View == System.Windows.Forms.View.SmallIcon ? TViewStyle.vsSmallIcon : TViewStyle.vsIcon; }
            set { View.View = value == TViewStyle.vsReport ? System.Windows.Forms.View.Details : value == TViewStyle.vsList ? System.Windows.Forms.View.List : value == TViewStyle.vsSmallIcon ? System.Windows.Forms.View.SmallIcon : System.Windows.Forms.View.LargeIcon; }
        }
        public TImageList SmallImages { get { return FSmallImages; } set { FSmallImages = value; View.SmallImageList = value?.List; } }
        public void AddItem(string Item, object AObject) { TListItem I = Items.Add(); I.Caption = Item; I.Data = AObject; }
        public void DeleteSelected() { foreach (ListViewItem I in new System.Collections.ArrayList(View.SelectedItems)) I.Remove(); }
        public void Clear() { View.Items.Clear(); }
    }
}
