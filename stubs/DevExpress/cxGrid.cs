// Replaces DevExpress VCL grid units (cxCustomData, cxGridCustomView, cxGridCustomTableView,
// cxGridTableView, cxGridLevel, cxGrid, cxGridDBTableView, cxStyles): a grid keeps its levels, views,
// columns and rows (in memory, or from a custom data source) and shows the active view on a
// WinForms DataGridView in virtual mode.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;

namespace cxCustomData
{
    public enum TcxDataSortOrder { soNone, soAscending, soDescending }

    /// <summary>A data source in provider mode: the grid asks it for the record count and values.</summary>
    public class TcxCustomDataSource : TPersistent
    {
        internal TcxCustomDataController FController;
        public TcxCustomDataController DataController { get { return FController; } }
        protected internal virtual int GetRecordCount() { return 0; }
        protected internal virtual object GetValue(object ARecordHandle, object AItemHandle) { return null; }
        protected internal virtual void SetValue(object ARecordHandle, object AItemHandle, object AValue) { }
        /// <summary>The handle of item AItemIndex: its data binding (its Item has the ID), or the index.</summary>
        protected internal virtual object GetItemHandle(int AItemIndex) { return FController != null && FController.FItemHandle != null ? FController.FItemHandle(AItemIndex) : AItemIndex; }
        protected internal virtual object GetRecordHandleByIndex(int ARecordIndex) { return ARecordIndex; }
        protected internal virtual string GetDisplayText(object ARecordHandle, object AItemHandle) { return Convert.ToString(GetValue(ARecordHandle, AItemHandle)); }
        protected internal virtual object AppendRecord() { return null; }
        protected internal virtual object InsertRecord(object ARecordHandle) { return AppendRecord(); }
        protected internal virtual void DeleteRecord(object ARecordHandle) { }
        /// <summary>Tells the grid that the data changed: it shows the new data.</summary>
        public void DataChanged() { if (FController != null) FController.Changed(); }
    }

    /// <summary>The rows of a view: from the custom data source, or kept in memory (unbound mode).</summary>
    public class TcxCustomDataController : TPersistent
    {
        TcxCustomDataSource FSource;
        internal readonly List<object[]> FRecords = new List<object[]>();
        internal readonly HashSet<int> FSelected = new HashSet<int>();
        internal Func<int> FItemCount = () => 0;
        internal Func<int, object> FItemHandle;
        internal Action FOnChanged;
        int FFocused = -1, FUpdate;
        public TNotifyEvent OnDataChanged, OnFocusedRecordChanged2;

        public TcxCustomDataSource CustomDataSource
        {
            get { return FSource; }
            set { if (FSource != null) FSource.FController = null; FSource = value; if (value != null) value.FController = this; Changed(); }
        }
        public int ItemCount { get { return FItemCount(); } }
        public int RecordCount
        {
            get { return FSource != null ? FSource.GetRecordCount() : FRecords.Count; }
            set { if (FSource != null) return; while (FRecords.Count < value) FRecords.Add(new object[Math.Max(ItemCount, 1)]); if (FRecords.Count > value) FRecords.RemoveRange(value, FRecords.Count - value); Changed(); }
        }
        public int RowCount { get { return RecordCount; } }
        public int FocusedRecordIndex
        {
            get { return FFocused < RecordCount ? FFocused : RecordCount - 1; }
            set { FFocused = value; if (FOnFocus != null) FOnFocus(value); }
        }
        public int FocusedRowIndex { get { return FocusedRecordIndex; } set { FocusedRecordIndex = value; } }
        internal Action<int> FOnFocus;

        public object GetValue(int ARecordIndex, int AItemIndex)
        {
            if (FSource != null) return FSource.GetValue(FSource.GetRecordHandleByIndex(ARecordIndex), FSource.GetItemHandle(AItemIndex));
            object[] R = FRecords[ARecordIndex];
            return AItemIndex < R.Length ? R[AItemIndex] : null;
        }
        public void SetValue(int ARecordIndex, int AItemIndex, object AValue)
        {
            if (FSource != null) { FSource.SetValue(FSource.GetRecordHandleByIndex(ARecordIndex), FSource.GetItemHandle(AItemIndex), AValue); Changed(); return; }
            object[] R = FRecords[ARecordIndex];
            if (AItemIndex >= R.Length) { Array.Resize(ref R, AItemIndex + 1); FRecords[ARecordIndex] = R; }
            R[AItemIndex] = AValue;
            Changed();
        }
        public object get_Values(int ARecordIndex, int AItemIndex) { return GetValue(ARecordIndex, AItemIndex); }
        public void set_Values(int ARecordIndex, int AItemIndex, object AValue) { SetValue(ARecordIndex, AItemIndex, AValue); }
        public string GetDisplayText(int ARecordIndex, int AItemIndex)
        {
            if (FSource != null) return FSource.GetDisplayText(FSource.GetRecordHandleByIndex(ARecordIndex), FSource.GetItemHandle(AItemIndex));
            return Convert.ToString(GetValue(ARecordIndex, AItemIndex));
        }
        public int AppendRecord()
        {
            if (FSource != null) { FSource.AppendRecord(); Changed(); return RecordCount - 1; }
            FRecords.Add(new object[Math.Max(ItemCount, 1)]); Changed(); return FRecords.Count - 1;
        }
        public int InsertRecord(int ARecordIndex) { if (FSource != null) { FSource.InsertRecord(FSource.GetRecordHandleByIndex(ARecordIndex)); Changed(); return ARecordIndex; } FRecords.Insert(ARecordIndex, new object[Math.Max(ItemCount, 1)]); Changed(); return ARecordIndex; }
        public void DeleteRecord(int ARecordIndex)
        {
            if (FSource != null) FSource.DeleteRecord(FSource.GetRecordHandleByIndex(ARecordIndex)); else FRecords.RemoveAt(ARecordIndex);
            FSelected.Remove(ARecordIndex);
            Changed();
        }
        public void DeleteFocused() { if (FocusedRecordIndex >= 0) DeleteRecord(FocusedRecordIndex); }
        /// <summary>
        /// Post and Cancel do nothing here and IsEditing is always false, because this grid is
        /// never edited in place. In DevExpress, Post saves the pending edit of the focused record
        /// and Cancel discards it.
        /// </summary>
        public void Post() { }
        public void Cancel() { }
        public bool IsEditing { get { return false; } }

        public bool IsRowSelected(int ARowIndex) { return FSelected.Contains(ARowIndex); }
        public void ChangeRowSelection(int ARowIndex, bool ASelection) { if (ASelection) FSelected.Add(ARowIndex); else FSelected.Remove(ARowIndex); if (FOnSelect != null) FOnSelect(); }
        internal Action FOnSelect;
        public int GetSelectedCount() { return FSelected.Count; }
        public int GetSelectedRowIndex(int Index) { List<int> L = new List<int>(FSelected); L.Sort(); return L[Index]; }
        public void ClearSelection() { FSelected.Clear(); if (FOnSelect != null) FOnSelect(); }
        public void SelectAll() { for (int i = 0; i < RecordCount; i++) FSelected.Add(i); if (FOnSelect != null) FOnSelect(); }

        public void BeginUpdate() { FUpdate++; }
        public void EndUpdate() { if (FUpdate > 0) FUpdate--; if (FUpdate == 0) Changed(); }
        public void BeginFullUpdate() { BeginUpdate(); }
        public void EndFullUpdate() { EndUpdate(); }
        /// <summary>The data changed: the view shows it again.</summary>
        public void Changed()
        {
            if (FUpdate > 0) return;
            FSelected.RemoveWhere(i => i >= RecordCount);
            if (FOnChanged != null) FOnChanged();
            if (OnDataChanged != null) OnDataChanged(this);
        }
        public void Refresh() { Changed(); }
        internal void ItemInserted(int Index) { for (int i = 0; i < FRecords.Count; i++) { List<object> L = new List<object>(FRecords[i]); while (L.Count < Index) L.Add(null); L.Insert(Math.Min(Index, L.Count), null); FRecords[i] = L.ToArray(); } }
        internal void ItemDeleted(int Index) { for (int i = 0; i < FRecords.Count; i++) if (Index < FRecords[i].Length) { List<object> L = new List<object>(FRecords[i]); L.RemoveAt(Index); FRecords[i] = L.ToArray(); } }
    }
}
namespace cxCustomData.Units { public static class cxCustomData { } }

namespace cxStyles
{
    public class TcxStyle : TComponent
    {
        public TColor Color = TColor.clWindow, TextColor = TColor.clWindowText;
        public TFont Font = new TFont();
        public TcxStyle(Component AOwner) : base(AOwner) { }
    }
}

namespace cxGridCustomView
{
    /// <summary>What is at a point of a grid view.</summary>
    public class TcxCustomGridHitTest
    {
        public TcxCustomGridView GridView;
        public TPoint Pos;
        /// <summary>The hit test code of a hit test class.</summary>
        public static int HitTestCode(TClass AClass)
        {
            return AClass != null && typeof(cxGridCustomTableView.TcxGridRecordCellHitTest).IsAssignableFrom(AClass.InstanceType()) ? cxGridCustomTableView.Units.cxGridCustomTableView.htCell : cxGridCustomTableView.Units.cxGridCustomTableView.htNone;
        }
    }

    public class TcxCustomGridViewInfo
    {
        internal TcxCustomGridView FView;
        public TRect Bounds;
        public TcxCustomGridHitTest GetHitTest(int X, int Y) { return FView == null ? new TcxCustomGridHitTest() : FView.HitTest(X, Y); }
        public TcxCustomGridHitTest GetHitTest(TPoint P) { return GetHitTest(P.X, P.Y); }
    }

    /// <summary>A grid view; the grid shows the view of its active level.</summary>
    public class TcxCustomGridView : TComponent
    {
        internal cxGrid.TcxGrid FGrid;
        public TcxCustomGridViewInfo ViewInfo;
        public TNotifyEvent OnDblClick, OnClick;
        public TMouseEvent OnMouseDown, OnMouseUp;
        public TMouseMoveEvent OnMouseMove;
        public TKeyEvent OnKeyUp;
        public cxGridCustomTableView.TcxGridDataController DataController = new cxGridCustomTableView.TcxGridDataController();
        public TcxCustomGridView(Component AOwner) : base(AOwner) { ViewInfo = new TcxCustomGridViewInfo { FView = this }; }
        public cxGrid.TcxGrid Control { get { return FGrid; } }
        public new TcxGridSite Site { get { return FGrid == null ? null : FGrid.Site; } }
        internal virtual TcxCustomGridHitTest HitTest(int X, int Y) { return new TcxCustomGridHitTest { GridView = this, Pos = new TPoint(X, Y) }; }
        public TcxCustomGridHitTest GetHitTest(int X, int Y) { return HitTest(X, Y); }
        public TcxCustomGridHitTest GetHitTest(TPoint P) { return HitTest(P.X, P.Y); }
        protected internal override void SetParentComponent(TComponent AParent) { cxGrid.TcxGrid G = AParent as cxGrid.TcxGrid; if (G != null && !G.FViews.Contains(this)) { FGrid = G; G.FViews.Add(this); } }
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
    }

    /// <summary>The grid's inner window: the DataGridView that shows the view; its mouse and key
    /// events go to the view's events with the site as Sender.</summary>
    public class TcxGridSite : cxControls.TcxControl
    {
        internal cxGrid.TcxGrid FGrid;
        public TcxGridSite(cxGrid.TcxGrid AGrid) : base(null)
        {
            FGrid = AGrid;
            OnMouseDown = (s, b, sh, x, y) => GridView?.OnMouseDown?.Invoke(this, b, sh, x, y);
            OnMouseUp = (s, b, sh, x, y) => GridView?.OnMouseUp?.Invoke(this, b, sh, x, y);
            OnMouseMove = (s, sh, x, y) => GridView?.OnMouseMove?.Invoke(this, sh, x, y);
            OnKeyUp = (object s, ref ushort k, TShiftState sh) => { TKeyEvent E = GridView?.OnKeyUp; if (E != null) E(this, ref k, sh); };
            // A right click shows the grid's context menu (the grid's OnContextPopup first).
            OnContextPopup = (object s, TPoint P, ref bool Handled) =>
            {
                FGrid.OnContextPopup?.Invoke(FGrid, P, ref Handled);
                if (!Handled && FGrid.PopupMenu != null) { TPoint S = ClientToScreen(P); FGrid.PopupMenu.Popup(S.X, S.Y); Handled = true; }
            };
            OnClick = s => FGrid.OnClick?.Invoke(FGrid);
            OnDblClick = s => FGrid.OnDblClick?.Invoke(FGrid);
        }
        protected override Control CreateControl() { return new DataGridView(); }
        internal DataGridView GridControl { get { return (DataGridView)FControl; } }
        public TcxCustomGridView GridView { get { return FGrid == null ? null : FGrid.FocusedView; } }
        public cxGrid.TcxGrid Container { get { return FGrid; } }
        public TcxCustomGridViewInfo ViewInfo { get { return GridView == null ? new TcxCustomGridViewInfo() : GridView.ViewInfo; } }
    }
}
namespace cxGridCustomView.Units { public static class cxGridCustomView { } }

namespace cxGridCustomTableView
{
    using cxCustomData;
    using cxGridCustomView;

    public class TcxGridDataController : TcxCustomDataController
    {
        public object DataSource;
    }

    public class TcxGridItemDataBinding : TPersistent
    {
        internal TcxCustomGridTableItem FItem;
        public string ValueType = "String";
        public Type ValueTypeClass = typeof(string);
        public string FieldName = "";
        public TcxCustomGridTableItem Item { get { return FItem; } }
    }

    public class TcxCustomGridTableItemOptions : TPersistent
    {
        public bool Editing = true, Filtering = true, Sorting = true, Focusing = true, Moving = true, Grouping = true, HorzSizing = true;
        public cxGridTableView.TcxGridItemShowEditButtons ShowEditButtons;
    }

    public delegate void TcxGridGetDisplayTextEvent(TcxCustomGridTableItem Sender, TcxCustomGridRecord ARecord, ref string AText);

    /// <summary>A column (item) of a table view: its caption, width, editor properties and sort order.</summary>
    public class TcxCustomGridTableItem : TComponent
    {
        internal TcxCustomGridTableView FView;
        string FCaption = "";
        int FWidth = 64;
        bool FVisible = true;
        TcxDataSortOrder FSortOrder;
        public TcxGridItemDataBinding DataBinding;
        public TcxCustomGridTableItemOptions Options = new TcxCustomGridTableItemOptions();
        public cxEdit.TcxCustomEditProperties Properties = new cxEdit.TcxCustomEditProperties();
        string FPropertiesClassName = "";
        public int ID, MinWidth = 20;
        public TcxGridGetDisplayTextEvent OnGetDisplayText;
        public TcxGridTableDataCellCustomDrawEvent OnCustomDrawCell;
        /// <summary>Setting the editor properties' class name makes new properties of that class.</summary>
        public string PropertiesClassName
        {
            get { return FPropertiesClassName; }
            set
            {
                FPropertiesClassName = value ?? "";
                foreach (Type T in typeof(cxEdit.TcxCustomEditProperties).Assembly.GetTypes())
                    if (T.Name == FPropertiesClassName && typeof(cxEdit.TcxCustomEditProperties).IsAssignableFrom(T)) { Properties = (cxEdit.TcxCustomEditProperties)Activator.CreateInstance(T); break; }
                FView?.Changed();
            }
        }
        public TClass PropertiesClass { get { return TClass.Of(Properties.GetType()); } set { if (value != null) PropertiesClassName = value.InstanceType().Name; } }
        public TcxCustomGridTableItem(Component AOwner) : base(AOwner) { DataBinding = new TcxGridItemDataBinding { FItem = this }; }
        public TcxCustomGridTableView GridView { get { return FView; } }
        public int Index { get { return FView == null ? -1 : FView.FItems.IndexOf(this); } set { if (FView == null) return; FView.FItems.Remove(this); FView.FItems.Insert(Math.Max(0, Math.Min(value, FView.FItems.Count)), this); FView.Changed(); } }
        public int VisibleIndex { get { int n = 0; if (FView != null) foreach (TcxCustomGridTableItem I in FView.FItems) { if (I == this) return FVisible ? n : -1; if (I.FVisible) n++; } return -1; } }
        public string Caption { get { return FCaption; } set { FCaption = value ?? ""; FView?.Changed(); } }
        public int Width { get { return FWidth; } set { FWidth = value; FView?.Changed(); } }
        public bool Visible { get { return FVisible; } set { FVisible = value; FView?.Changed(); } }
        /// <summary>
        /// Setting SortOrder here only stores the value and redraws, so rows keep their stored
        /// order. In DevExpress, a sorted column reorders the displayed records.
        /// </summary>
        public TcxDataSortOrder SortOrder { get { return FSortOrder; } set { FSortOrder = value; FView?.Changed(); } }
        public int SortIndex = -1;
        public bool Focused { get { return FView != null && FView.Controller.FocusedItem == this; } set { if (value && FView != null) FView.Controller.FocusedItem = this; } }
        public object EditValue { get { return FView == null || FView.DataController.FocusedRecordIndex < 0 ? null : FView.DataController.GetValue(FView.DataController.FocusedRecordIndex, Index); } }
        public void ApplyBestFit() { if (FView != null) FView.ApplyBestFit(this); }
        protected internal override void SetParentComponent(TComponent AParent) { TcxCustomGridTableView V = AParent as TcxCustomGridTableView; if (V != null) V.AddItem(this); }
        protected override void Dispose(bool disposing) { if (disposing && FView != null) FView.RemoveItem(this); base.Dispose(disposing); }
    }

    /// <summary>A row of a table view.</summary>
    public class TcxCustomGridRecord
    {
        internal TcxCustomGridTableView FView;
        internal int FIndex;
        public int RecordIndex { get { return FIndex; } }
        public int Index { get { return FIndex; } }
        public object get_Values(int AIndex) { return FView.DataController.GetValue(FIndex, AIndex); }
        public void set_Values(int AIndex, object Value) { FView.DataController.SetValue(FIndex, AIndex, Value); }
        public string get_DisplayTexts(int AIndex) { return FView.DataController.GetDisplayText(FIndex, AIndex); }
        public bool Focused { get { return FView.DataController.FocusedRecordIndex == FIndex; } set { if (value) FView.DataController.FocusedRecordIndex = FIndex; } }
        public bool Selected { get { return FView.DataController.IsRowSelected(FIndex); } set { FView.DataController.ChangeRowSelection(FIndex, value); } }
        /// <summary>
        /// This is always true because this stub has no group rows. In DevExpress, group rows give
        /// false.
        /// </summary>
        public bool IsData { get { return true; } }
    }

    public class TcxGridRecordCellHitTest : TcxCustomGridHitTest
    {
        public TcxCustomGridTableItem Item;
        public TcxCustomGridRecord GridRecord;
        public TcxGridTableDataCellViewInfo ViewInfo;
    }

    /// <summary>A drawn cell (for custom draw events).</summary>
    public class TcxGridTableDataCellViewInfo
    {
        public TcxCustomGridTableItem Item;
        public TcxCustomGridRecord GridRecord;
        public TRect Bounds, EditBounds;
        public string Text = "";
        public object Value;
        public bool Selected, Focused;
        public TcxCustomGridRecord RecordViewInfo { get { return GridRecord; } }
    }

    public delegate void TcxGridTableDataCellCustomDrawEvent(TcxCustomGridTableView Sender, cxGraphics.TcxCanvas ACanvas, TcxGridTableDataCellViewInfo AViewInfo, ref bool ADone);
    public delegate void TcxGridFocusedRecordChangedEvent(TcxCustomGridTableView Sender, TcxCustomGridRecord APrevFocusedRecord, TcxCustomGridRecord AFocusedRecord, bool ANewItemRecordFocusingChanged);
    public delegate void TcxGridViewNotifyEvent(TcxCustomGridTableView Sender);
    public delegate void TcxGridCellClickEvent(TcxCustomGridTableView Sender, TcxGridTableDataCellViewInfo ACellViewInfo, TMouseButton AButton, TShiftState AShift, ref bool AHandled);

    public class TcxGridViewData
    {
        internal TcxCustomGridTableView FView;
        public int RecordCount { get { return FView.DataController.RecordCount; } }
        public int RowCount { get { return RecordCount; } }
        public TcxCustomGridRecord get_Records(int Index) { return FView.Record(Index); }
        public TcxCustomGridRecord get_Rows(int Index) { return FView.Record(Index); }
    }

    public class TcxGridTableController
    {
        internal TcxCustomGridTableView FView;
        internal TcxCustomGridTableItem FFocusedItem;
        public TcxCustomGridTableItem FocusedItem { get { return FFocusedItem; } set { FFocusedItem = value; } }
        public int FocusedColumnIndex { get { return FFocusedItem == null ? -1 : FFocusedItem.Index; } set { FFocusedItem = value >= 0 && value < FView.FItems.Count ? FView.FItems[value] : null; } }
        public int FocusedItemIndex { get { return FocusedColumnIndex; } set { FocusedColumnIndex = value; } }
        public TcxCustomGridRecord FocusedRecord { get { int i = FView.DataController.FocusedRecordIndex; return i < 0 ? null : FView.Record(i); } set { FView.DataController.FocusedRecordIndex = value == null ? -1 : value.RecordIndex; } }
        public int FocusedRecordIndex { get { return FView.DataController.FocusedRecordIndex; } set { FView.DataController.FocusedRecordIndex = value; } }
        public int FocusedRowIndex { get { return FocusedRecordIndex; } set { FocusedRecordIndex = value; } }
        public int SelectedRecordCount { get { return FView.DataController.GetSelectedCount(); } }
        public TcxCustomGridRecord get_SelectedRecords(int Index) { return FView.Record(FView.DataController.GetSelectedRowIndex(Index)); }
        public void ClearSelection() { FView.DataController.ClearSelection(); }
        public void SelectAll() { FView.DataController.SelectAll(); }
    }

    public class TcxGridOptionsSelection : TPersistent { public bool MultiSelect, CellSelect = true, HideFocusRect = true, InvertSelect = true, HideSelection; }
    public class TcxGridOptionsData : TPersistent { public bool Editing = true, Deleting = true, Inserting = true, Appending, CancelOnExit = true; }
    public class TcxGridOptionsBehavior : TPersistent { public bool CellHints, ImmediateEditor = true, IncSearch, FocusCellOnTab, GoToNextCellOnEnter; }
    public class TcxGridOptionsView : TPersistent { public bool ColumnAutoWidth, GroupByBox = true, Indicator, Header = true, CellAutoHeight, GridLines = true; public int DataRowHeight; }

    /// <summary>A table view: its items (columns), its data controller and the selection.</summary>
    public class TcxCustomGridTableView : TcxCustomGridView
    {
        internal readonly List<TcxCustomGridTableItem> FItems = new List<TcxCustomGridTableItem>();
        readonly Dictionary<int, TcxCustomGridRecord> FRecords = new Dictionary<int, TcxCustomGridRecord>();
        int FUpdate;
        public TcxGridViewData ViewData;
        public TcxGridTableController Controller;
        public TcxGridOptionsSelection OptionsSelection = new TcxGridOptionsSelection();
        public TcxGridOptionsData OptionsData = new TcxGridOptionsData();
        public TcxGridOptionsBehavior OptionsBehavior = new TcxGridOptionsBehavior();
        public TcxGridOptionsView OptionsView = new TcxGridOptionsView();
        public TcxGridTableDataCellCustomDrawEvent OnCustomDrawCell;
        public TcxGridFocusedRecordChangedEvent OnFocusedRecordChanged;
        public TcxGridCellClickEvent OnCellClick;
        public TcxGridViewNotifyEvent OnSelectionChanged;
        public TNotifyEvent OnColumnSizeChanged;
        public TKeyEvent OnKeyDown;

        public TcxCustomGridTableView(Component AOwner) : base(AOwner)
        {
            ViewData = new TcxGridViewData { FView = this };
            Controller = new TcxGridTableController { FView = this };
            DataController.FItemCount = () => FItems.Count;
            DataController.FItemHandle = i => i >= 0 && i < FItems.Count ? (object)FItems[i].DataBinding : i;
            DataController.FOnChanged = () => { FRecords.Clear(); Changed(); };
            DataController.FOnSelect = () => { OnSelectionChanged?.Invoke(this); FGrid?.ShowSelection(this); };
            DataController.FOnFocus = i => FGrid?.ShowFocus(this, i);
        }

        public int ItemCount { get { return FItems.Count; } }
        public TcxCustomGridTableItem get_Items(int Index) { return FItems[Index]; }
        public TcxCustomGridTableItem FindItemByName(string AName) { return FItems.Find(i => string.Equals(i.Name, AName, StringComparison.OrdinalIgnoreCase)); }
        public TcxCustomGridTableItem FindItemByID(int AID) { return FItems.Find(i => i.ID == AID); }
        public int VisibleItemCount { get { return FItems.FindAll(i => i.Visible).Count; } }

        internal TcxCustomGridRecord Record(int Index)
        {
            TcxCustomGridRecord R;
            if (!FRecords.TryGetValue(Index, out R)) { R = new TcxCustomGridRecord { FView = this, FIndex = Index }; FRecords[Index] = R; }
            return R;
        }

        internal void AddItem(TcxCustomGridTableItem Item)
        {
            if (Item.FView == this) return;
            Item.FView = this;
            Item.ID = FItems.Count == 0 ? 0 : FItems[FItems.Count - 1].ID + 1;
            FItems.Add(Item);
            DataController.ItemInserted(FItems.Count - 1);
            Changed();
        }
        internal void RemoveItem(TcxCustomGridTableItem Item)
        {
            int i = FItems.IndexOf(Item);
            if (i < 0) return;
            FItems.RemoveAt(i); Item.FView = null;
            DataController.ItemDeleted(i);
            Changed();
        }
        /// <summary>Sizes the item's column (every column when AItem is null) to its caption and texts.</summary>
        public void ApplyBestFit(TcxCustomGridTableItem AItem = null, bool ACheckSizingAbility = false, bool AFireEvents = false)
        {
            if (FGrid == null) return;
            foreach (TcxCustomGridTableItem I in FItems)
            {
                if (AItem != null && I != AItem) continue;
                int W = TextRenderer.MeasureText(I.Caption, FGrid.GridControl.Font).Width + 12;
                for (int r = 0; r < DataController.RecordCount && r < 1000; r++) W = Math.Max(W, TextRenderer.MeasureText(DataController.GetDisplayText(r, I.Index) ?? "", FGrid.GridControl.Font).Width + 12);
                I.Width = W;
            }
        }
        public void ClearItems() { BeginUpdate(); try { while (FItems.Count > 0) RemoveItem(FItems[FItems.Count - 1]); } finally { EndUpdate(); } }

        public override void BeginUpdate() { FUpdate++; DataController.BeginUpdate(); }
        public override void EndUpdate() { if (FUpdate > 0) FUpdate--; DataController.EndUpdate(); if (FUpdate == 0) Changed(); }
        /// <summary>The view changed: the grid shows it again.</summary>
        internal void Changed() { if (FUpdate == 0 && FGrid != null) FGrid.ShowView(this); }

        internal override TcxCustomGridHitTest HitTest(int X, int Y)
        {
            if (FGrid == null) return base.HitTest(X, Y);
            DataGridView G = FGrid.GridControl;
            DataGridView.HitTestInfo H = G.HitTest(X, Y);
            if (H.Type == DataGridViewHitTestType.Cell && H.RowIndex >= 0 && H.ColumnIndex >= 0)
            {
                Rectangle B = G.GetCellDisplayRectangle(H.ColumnIndex, H.RowIndex, false);
                TcxGridTableDataCellViewInfo V = FGrid.CellInfo(H.RowIndex, H.ColumnIndex);
                V.Bounds = new TRect(B.Left, B.Top, B.Right, B.Bottom); V.EditBounds = V.Bounds;
                return new TcxGridRecordCellHitTest { GridView = this, Pos = new TPoint(X, Y), Item = V.Item, GridRecord = V.GridRecord, ViewInfo = V };
            }
            return new TcxCustomGridHitTest { GridView = this, Pos = new TPoint(X, Y) };
        }
    }
}
namespace cxGridCustomTableView.Units { public static class cxGridCustomTableView { public const int htNone = 0, htCell = 10; } }

namespace cxGridTableView
{
    using cxGridCustomTableView;

    public enum TcxGridItemShowEditButtons { isebDefault, isebNever, isebAlways }

    /// <summary>A column of a table view.</summary>
    public class TcxGridColumn : TcxCustomGridTableItem
    {
        public TcxGridColumn(Component AOwner) : base(AOwner) { }
        public TcxGridTableView GridView2 { get { return FView as TcxGridTableView; } }
    }

    /// <summary>A table view: rows and columns.</summary>
    public class TcxGridTableView : TcxCustomGridTableView
    {
        public TcxGridTableView(Component AOwner) : base(AOwner) { }
        public int ColumnCount { get { return FItems.Count; } }
        public TcxGridColumn get_Columns(int Index) { return (TcxGridColumn)FItems[Index]; }
        public int VisibleColumnCount { get { return VisibleItemCount; } }
        public TcxGridColumn get_VisibleColumns(int Index) { return (TcxGridColumn)FItems.FindAll(i => i.Visible)[Index]; }
        public TcxGridColumn GetColumnByFieldName(string AFieldName) { return (TcxGridColumn)FItems.Find(i => string.Equals(i.DataBinding.FieldName, AFieldName, StringComparison.OrdinalIgnoreCase)); }
        /// <summary>Adds a new column at the end.</summary>
        public virtual TcxGridColumn CreateColumn() { TcxGridColumn C = new TcxGridColumn((Component)Owner); AddItem(C); return C; }
        public TcxCustomGridTableItem CreateItem() { return CreateColumn(); }
    }
}
namespace cxGridTableView.Units { public static class cxGridTableView { } }

namespace cxGridDBTableView
{
    public class TcxGridDBColumn : cxGridTableView.TcxGridColumn { public TcxGridDBColumn(Component AOwner) : base(AOwner) { } }
    public class TcxGridDBTableView : cxGridTableView.TcxGridTableView
    {
        public TcxGridDBTableView(Component AOwner) : base(AOwner) { }
        public override cxGridTableView.TcxGridColumn CreateColumn() { TcxGridDBColumn C = new TcxGridDBColumn((Component)Owner); AddItem(C); return C; }
    }
}
namespace cxGridDBTableView.Units { public static class cxGridDBTableView { } }

namespace cxGridLevel
{
    /// <summary>A level of a grid: it shows one view.</summary>
    public class TcxGridLevel : TComponent
    {
        internal cxGrid.TcxGrid FGrid;
        cxGridCustomView.TcxCustomGridView FView;
        public string Caption = "";
        public bool Visible = true;
        public TcxGridLevel(Component AOwner) : base(AOwner) { }
        public cxGridCustomView.TcxCustomGridView GridView
        {
            get { return FView; }
            set { FView = value; if (value != null && FGrid != null) { value.FGrid = FGrid; if (!FGrid.FViews.Contains(value)) FGrid.FViews.Add(value); FGrid.ShowActive(); } }
        }
        public cxGrid.TcxGrid Control { get { return FGrid; } }
        public int Index { get { return FGrid == null ? -1 : FGrid.FLevels.IndexOf(this); } }
        protected internal override void SetParentComponent(TComponent AParent) { cxGrid.TcxGrid G = AParent as cxGrid.TcxGrid; if (G != null) G.AddLevel(this); }
    }
}
namespace cxGridLevel.Units { public static class cxGridLevel { } }

namespace cxGrid
{
    using cxGridCustomView;
    using cxGridCustomTableView;
    using cxGridLevel;

    public class TcxGridLevels
    {
        internal TcxGrid FGrid;
        public int Count { get { return FGrid.FLevels.Count; } }
        public TcxGridLevel get_Items(int Index) { return FGrid.FLevels[Index]; }
        public TcxGridLevel this[int Index] { get { return FGrid.FLevels[Index]; } }
        public TcxGridLevel Add() { TcxGridLevel L = new TcxGridLevel((Component)FGrid.Owner); FGrid.AddLevel(L); return L; }
    }

    /// <summary>The grid control: it shows the view of its active level on a DataGridView.</summary>
    public class TcxGrid : cxControls.TcxControl
    {
        internal readonly List<TcxGridLevel> FLevels = new List<TcxGridLevel>();
        internal readonly List<TcxCustomGridView> FViews = new List<TcxCustomGridView>();
        readonly List<TcxCustomGridTableItem> FShownItems = new List<TcxCustomGridTableItem>();
        TcxCustomGridTableView FShown;
        bool FSyncing;
        public readonly TcxGridLevels Levels;
        public new readonly TcxGridSite Site;
        int FUpdate;

        public TcxGrid(Component AOwner) : base(AOwner)
        {
            Levels = new TcxGridLevels { FGrid = this };
            Site = new TcxGridSite(this);
            Site.Parent = this; Site.Align = TAlign.alClient;
            DataGridView G = GridControl;
            // The grid here is always read-only and never shows a row indicator, whatever
            // OptionsData.Editing and OptionsView.Indicator say. A DevExpress grid edits cells in
            // place when editing is allowed and shows the indicator column when Indicator is true.
            G.VirtualMode = true; G.ReadOnly = true; G.AllowUserToAddRows = false; G.AllowUserToDeleteRows = false; G.RowHeadersVisible = false;
            G.SelectionMode = DataGridViewSelectionMode.FullRowSelect; G.AutoGenerateColumns = false;
            G.CellValueNeeded += (s, e) => { if (FShown != null && e.RowIndex < FShown.DataController.RecordCount) e.Value = CellText(e.RowIndex, e.ColumnIndex); };
            G.SelectionChanged += (s, e) => SelectionFromControl();
            G.CurrentCellChanged += (s, e) =>
            {
                if (FSyncing || FShown == null || G.CurrentCell == null) return;
                TcxCustomGridRecord Prev = FShown.Controller.FocusedRecord;
                FSyncing = true;
                try { FShown.DataController.FocusedRecordIndex = G.CurrentCell.RowIndex; FShown.Controller.FFocusedItem = ItemOfColumn(G.CurrentCell.ColumnIndex); }
                finally { FSyncing = false; }
                // OnFocusedRecordChanged is raised here only when the user moves the current cell,
                // and its last argument is always false. Setting FocusedRecordIndex from code does
                // not raise it, unlike DevExpress, which raises it whenever the focused record
                // changes.
                FShown.OnFocusedRecordChanged?.Invoke(FShown, Prev, FShown.Controller.FocusedRecord, false);
            };
            G.CellMouseClick += (s, e) =>
            {
                if (FShown == null || FShown.OnCellClick == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
                bool Handled = false;
                // The shift state passed here is always empty, and any button other than the right
                // one is reported as the left button. DevExpress passes the real button and shift
                // keys.
                FShown.OnCellClick(FShown, CellInfo(e.RowIndex, e.ColumnIndex), e.Button == MouseButtons.Right ? TMouseButton.mbRight : TMouseButton.mbLeft, default(TShiftState), ref Handled);
            };
            G.CellDoubleClick += (s, e) => FShown?.OnDblClick?.Invoke(FShown);
            G.ColumnWidthChanged += (s, e) => { TcxCustomGridTableItem I = ItemOfColumn(e.Column.Index); if (I != null && !FSyncing) { FSyncing = true; I.Width = e.Column.Width; FSyncing = false; FShown?.OnColumnSizeChanged?.Invoke(FShown); } };
            G.CellPainting += (s, e) =>
            {
                TcxCustomGridTableItem CI = ItemOfColumn(e.ColumnIndex);
                if (FShown == null || e.RowIndex < 0 || CI == null || (FShown.OnCustomDrawCell == null && CI.OnCustomDrawCell == null)) return;
                cxGraphics.TcxCanvas C = new cxGraphics.TcxCanvas(); C.Graphics = e.Graphics;
                TcxGridTableDataCellViewInfo V = CellInfo(e.RowIndex, e.ColumnIndex);
                V.Bounds = new TRect(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Right, e.CellBounds.Bottom);
                V.Selected = (e.State & DataGridViewElementStates.Selected) != 0;
                C.Brush.Color = V.Selected ? TColor.clHighlight : TColor.clWindow; C.Font.Color = V.Selected ? TColor.clHighlightText : TColor.clWindowText;
                V.EditBounds = V.Bounds;
                bool Done = false;
                if (CI.OnCustomDrawCell != null) CI.OnCustomDrawCell(FShown, C, V, ref Done);
                if (!Done && FShown.OnCustomDrawCell != null) FShown.OnCustomDrawCell(FShown, C, V, ref Done);
                if (!Done)
                {
                    C.FillRect(V.Bounds);
                    C.TextOut(V.Bounds.Left + 2, V.Bounds.Top + 2, V.Text);
                    e.Graphics.DrawRectangle(SystemPens.ControlLight, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                }
                e.Handled = true;
            };
        }
        protected override Control CreateControl() { return new Panel(); }
        internal DataGridView GridControl { get { return Site.GridControl; } }
        public void BeginUpdate() { FUpdate++; }
        public void EndUpdate() { if (FUpdate > 0) FUpdate--; if (FUpdate == 0) ShowActive(); }

        /// <summary>
        /// Level 0 is always the active level here, so setting ActiveLevel moves that level to the
        /// front of Levels. In DevExpress, the levels keep their order and the active one is
        /// tracked separately.
        /// </summary>
        public TcxGridLevel ActiveLevel { get { return FLevels.Count > 0 ? FLevels[0] : null; } set { if (value != null && FLevels.Remove(value)) FLevels.Insert(0, value); ShowActive(); } }
        /// <summary>
        /// This setter ignores its value. In DevExpress, setting FocusedView makes that view the
        /// focused one.
        /// </summary>
        public TcxCustomGridView FocusedView { get { return ActiveLevel == null ? null : ActiveLevel.GridView; } set { } }
        public int ViewCount { get { return FViews.Count; } }
        public TcxCustomGridView get_Views(int Index) { return FViews[Index]; }
        public TcxCustomGridView CreateView(TClass AViewClass) { TcxCustomGridView V = (TcxCustomGridView)Activator.CreateInstance(AViewClass.InstanceType(), (Component)Owner); V.FGrid = this; FViews.Add(V); return V; }
        public TcxCustomGridView CreateView(Type AViewClass) { TcxCustomGridView V = (TcxCustomGridView)Activator.CreateInstance(AViewClass, (Component)Owner); V.FGrid = this; FViews.Add(V); return V; }

        internal void AddLevel(TcxGridLevel L) { if (FLevels.Contains(L)) return; L.FGrid = this; FLevels.Add(L); if (L.GridView != null) L.GridView = L.GridView; ShowActive(); }
        internal void ShowActive() { TcxCustomGridTableView V = FocusedView as TcxCustomGridTableView; if (V != null) { V.FGrid = this; ShowView(V); } }

        internal TcxCustomGridTableItem ItemOfColumn(int ColumnIndex) { return ColumnIndex >= 0 && ColumnIndex < FShownItems.Count ? FShownItems[ColumnIndex] : null; }

        string CellText(int Row, int Col)
        {
            TcxCustomGridTableItem I = ItemOfColumn(Col);
            if (I == null) return "";
            string T = FShown.DataController.GetDisplayText(Row, I.Index);
            if (I.OnGetDisplayText != null) I.OnGetDisplayText(I, FShown.Record(Row), ref T);
            return T;
        }

        internal TcxGridTableDataCellViewInfo CellInfo(int Row, int Col)
        {
            TcxCustomGridTableItem I = ItemOfColumn(Col);
            return new TcxGridTableDataCellViewInfo { Item = I, GridRecord = FShown.Record(Row), Text = CellText(Row, Col), Value = I == null ? null : FShown.DataController.GetValue(Row, I.Index) };
        }

        /// <summary>Shows view V: its visible columns, its row count; rows are drawn on demand.</summary>
        internal void ShowView(TcxCustomGridTableView V)
        {
            if (V != FocusedView || FSyncing || FUpdate > 0) return;
            FSyncing = true;
            try
            {
                FShown = V;
                DataGridView G = GridControl;
                G.RowCount = 0;
                FShownItems.Clear();
                G.Columns.Clear();
                foreach (TcxCustomGridTableItem I in V.FItems)
                {
                    if (!I.Visible) continue;
                    FShownItems.Add(I);
                    DataGridViewTextBoxColumn C = new DataGridViewTextBoxColumn { HeaderText = I.Caption, Width = Math.Max(I.MinWidth, I.Width), SortMode = DataGridViewColumnSortMode.NotSortable };
                    DataGridViewContentAlignment A = I.Properties.Alignment.Horz == TAlignment.taRightJustify ? DataGridViewContentAlignment.MiddleRight : I.Properties.Alignment.Horz == TAlignment.taCenter ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    C.DefaultCellStyle.Alignment = A;
                    G.Columns.Add(C);
                }
                G.AutoSizeColumnsMode = V.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                G.ColumnHeadersVisible = V.OptionsView.Header;
                G.MultiSelect = V.OptionsSelection.MultiSelect;
                if (G.Columns.Count > 0) G.RowCount = V.DataController.RecordCount;
                G.Invalidate();
            }
            finally { FSyncing = false; }
            ShowSelection(V);
        }

        internal void ShowSelection(TcxCustomGridTableView V)
        {
            if (V != FShown || FSyncing) return;
            FSyncing = true;
            try
            {
                DataGridView G = GridControl;
                G.ClearSelection();
                foreach (int i in V.DataController.FSelected) if (i < G.RowCount) G.Rows[i].Selected = true;
            }
            finally { FSyncing = false; }
        }

        internal void ShowFocus(TcxCustomGridTableView V, int Row)
        {
            if (V != FShown || FSyncing) return;
            DataGridView G = GridControl;
            if (Row < 0 || Row >= G.RowCount || G.Columns.Count == 0) return;
            FSyncing = true;
            try { G.CurrentCell = G.Rows[Row].Cells[0]; if (!V.OptionsSelection.MultiSelect) { V.DataController.FSelected.Clear(); V.DataController.FSelected.Add(Row); } }
            finally { FSyncing = false; }
        }

        void SelectionFromControl()
        {
            if (FSyncing || FShown == null) return;
            DataGridView G = GridControl;
            FShown.DataController.FSelected.Clear();
            foreach (DataGridViewRow R in G.SelectedRows) FShown.DataController.FSelected.Add(R.Index);
            if (G.SelectedRows.Count == 0) foreach (DataGridViewCell C in G.SelectedCells) FShown.DataController.FSelected.Add(C.RowIndex);
            FShown.OnSelectionChanged?.Invoke(FShown);
        }
    }
}
namespace cxGrid.Units { public static class cxGrid { } }
