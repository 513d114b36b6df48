/*
 * Lets the user pick and order the elements of a report item. Two list boxes show the available
 * and the selected elements. Buttons, double-clicks and drag-and-drop move elements between the
 * lists and reorder the selection, an order-by combo picks the sort item, and a button opens the
 * column-width dialog. Each handler changes FObject.SelectedItems first and then calls InitLists,
 * which rebuilds both lists and the combo from FObject, so the controls are views of the item and
 * not separate state. LoadFromObject must set FObject before any handler runs.
 * FStopOnChangeOrderBy keeps the combo's change handler quiet while InitLists repopulates it, and
 * TListDragObject carries the dragged row during reordering.
 */
namespace eReportSelectedItemsForm
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using Borland.Vcl;
    using Borland.Delphi;
    using Analysis.Reporting.ReportItems;
    using Analysis.Reporting.SelectableItems;
    using cxGridTableView;
    using cxStyles;
    using cxCustomData;
    using cxGridCustomTableView;
    using cxGrid;
    using cxGridLevel;
    using cxGraphics;
    using cxListBox;
    using cxEdit;
    using cxGridCommon;
    using cxEditRepositoryItems;
    using cxGridCustomView;
    using cxPC;
    using cxControls;
    using cxLookAndFeels;
    using cxDropDownEdit;
    using cxContainer;

    [Borland.Delphi.TUnitNameAttribute("eReportSelectedItemsForm")]
    public partial class TfmReportSelectedItemsForm : TForm
    {

        public TcxListBox lbxAvailable;

        public TcxListBox lbxSelected;

        public TSpeedButton btnAddSelected;

        public TSpeedButton btnAddAll;

        public TSpeedButton btnRemoveSelected;

        public TSpeedButton btnRemoveAll;

        public TLabel labAvailable;

        public TLabel labSelected;

        public TLabel labOrderBy;

        public TcxComboBox cbOrderBy;

        public TSpeedButton btnMoveUp;

        public TSpeedButton btnmoveDown;

        public TSpeedButton btnEditColumnWidth;
        
        /// <summary>
        /// Set by LoadFromObject; most handlers dereference it without a null check and rely on the
        /// load having happened.
        /// </summary>
        internal IReportItemWithElements FObject;
        
        /// <summary>
        /// True while InitLists refills the order-by combo, so cbOrderByPropertiesChange does not
        /// write a sort item during the rebuild.
        /// </summary>
        internal bool FStopOnChangeOrderBy;
        
        public void btnAddSelectedClick(object Sender)
        {
            AddSelected();
        }
        
        public void btnRemoveSelectedClick(object Sender)
        {
            RemoveSelected();
        }
        
        public void btnRemoveAllClick(object Sender)
        {
            // The guard tests the selected list's row count, so nothing is cleared when no rows
            // are shown.
            if (GetRemoveAllEnabledCondition())
            {
                FObject.SelectedItems.Clear();
                // Rebuilding after the clear returns every element to the available list.
                InitLists(true);
            }
        }
        
        public void FormCreate(object Sender)
        {
            FStopOnChangeOrderBy = false;
            // The double-click handlers are attached to the inner list boxes in code, so
            // double-clicking a row acts like the add and remove buttons.
            lbxAvailable.InnerListBox.OnDblClick = new TNotifyEvent(this.lbxAvailableDblClick);
            lbxSelected.InnerListBox.OnDblClick = new TNotifyEvent(this.lbxSelectedDblClick);
        }
        
        public void lbxAvailableDblClick(object Sender)
        {
            AddSelected();
        }
        
        public void lbxSelectedDblClick(object Sender)
        {
            RemoveSelected();
            // The move buttons are refreshed even when RemoveSelected made no change because no
            // row was selected.
            EnableUpAndDown();
        }
        
        public void lbxSelectedExit(object Sender)
        {
            EnableUpAndDown();
        }
        
        public void lbxSelectedStartDrag(object Sender, ref TDragObject DragObject)
        {
            if ((lbxSelected.ItemIndex >= 0))
            {
                // Captures the row's title and its SelectableItem; the drop handler finds the
                // source row again through this title.
                TListDragObject b = new TListDragObject(lbxSelected.Items.get_Strings(lbxSelected.ItemIndex), lbxSelected.Items.get_Objects(lbxSelected.ItemIndex));
                DragObject = b;
            }
            EnableUpAndDown();
            EnableSelectAndRemove();
        }
        
        public void lbxSelectedDragOver(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept)
        {
            // Any non-null source is accepted here, and the type check is left to
            // lbxSelectedDragDrop.
            Accept = (Source != null);
        }
        
        public void lbxSelectedDragDrop(object Sender, object Source, int X, int Y)
        {
            if (((Source != null) 
                        && (Source is TListDragObject)))
            {
                int SelectedIndex;
                int Destination;
                TListDragObject SourceElement = ((TListDragObject)(Source));
                TPoint pt;
                pt.X = X;
                pt.Y = Y;
                // Passing true makes ItemAtPos return -1 for a point below the last row, and that
                // case skips the move.
                Destination = lbxSelected.ItemAtPos(pt, true);
                // The source row is found by title, so with duplicate titles the first match is
                // used; dragging row 3 onto row 1 calls MoveTo(3, 1).
                SelectedIndex = lbxSelected.Items.IndexOf(SourceElement.Title);
                if (((Destination >= 0) 
                            && (SelectedIndex >= 0)))
                {
                    FObject.SelectedItems.MoveTo(SelectedIndex, Destination);
                    // The lists are redrawn in the item's new order.
                    InitLists(true);
                }
                var __LocalSource = Source;
                // Releases the drag object created in lbxSelectedStartDrag once the drop has been
                // handled.
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref __LocalSource);
                Source = __LocalSource;
            }
        }
        
        public void btnMoveUpClick(object Sender)
        {
            // The index is saved first because InitLists clears and refills the list, which loses
            // the selection.
            int CurrentIndex = lbxSelected.ItemIndex;
            if (GetUpEnabledCondition())
            {
                FObject.SelectedItems.MoveUp(lbxSelected.ItemIndex);
                // InitLists(false) skips EnableArrows here because the selection is restored first
                // and EnableArrows runs after that; row 2 moves up and the highlight goes to row
                // 1.
                InitLists(false);
                lbxSelected.ItemIndex = (CurrentIndex - 1);
                EnableArrows();
            }
        }
        
        public void btnmoveDownClick(object Sender)
        {
            int CurrentIndex = lbxSelected.ItemIndex;
            if (GetDownEnabledCondition())
            {
                FObject.SelectedItems.MoveDown(lbxSelected.ItemIndex);
                // Same order as in btnMoveUpClick: rebuild without arrows, restore the index one
                // row lower, then refresh the buttons.
                InitLists(false);
                lbxSelected.ItemIndex = (CurrentIndex + 1);
                EnableArrows();
            }
        }
        
        public void lbxAvailableClick(object Sender)
        {
            EnableSelectAndRemove();
        }
        
        public void lbxAvailableExit(object Sender)
        {
            EnableSelectAndRemove();
        }
        
        public void btnEditColumnWidthClick(object Sender)
        {
            if (((FObject != null) 
                        && FObject.SelectedItems.HasElements()))
            {
                // The dialog has no owner; the using block disposes it after it closes, whether
                // the user confirmed or not.
                using (ColumnWidthForm.TSelectableItemsColumnWithFrm eSelectableItemsColumnItemsForm = new ColumnWidthForm.TSelectableItemsColumnWithFrm(default(Component)))
                {
                    eSelectableItemsColumnItemsForm.LoadFromObject(FObject);
                    // Widths go back to FObject only on OK, so a cancelled dialog leaves the item
                    // untouched.
                    if ((eSelectableItemsColumnItemsForm.ShowModal() == Borland.Vcl.Units.Controls.mrOk))
                    {
                        eSelectableItemsColumnItemsForm.SaveToObject(FObject);
                    }
                }
            }
        }
        
        public void btnAddAllClick(object Sender)
        {
            if (GetSelectAllEnabledCondition())
            {
                // Recorded before SelectAll, because afterwards the count can no longer show
                // whether the selection started empty.
                bool EmptySelectedItems = (FObject.SelectedItems.Count == 0);
                FObject.ElementsInfo.SelectAll(FObject.SelectedItems);
                if (EmptySelectedItems)
                {
                    // SetSameWidth is called only when the selection started empty, so the items
                    // of an existing selection are not passed through it.
                    FObject.SelectedItems.SetSameWidth();
                }
                InitLists(true);
            }
        }
        
        public void cbOrderByPropertiesChange(object Sender)
        {
            // Skipped while InitLists rebuilds the combo, when the item has no sort item, or when
            // no combo entry is chosen.
            if ((!FStopOnChangeOrderBy 
                        && (FObject.UseSortItem && (cbOrderBy.ItemIndex >= 0))))
            {
                // Writing -1 before the chosen value makes the property pass through another value
                // first, even when the same item is picked again.
                FObject.SelectedItems.SortItem = -1;
                // The combo's objects are the SelectableItem instances added by InitLists, so the
                // cast gives back the element key of the chosen row.
                FObject.SelectedItems.SortItem = ((SelectableItem)(cbOrderBy.Properties.Items.get_Objects(cbOrderBy.ItemIndex))).Item;
            }
        }
        
        /// <summary>
        /// Points the combo at the item's current sort item by matching titles; if that sort item
        /// is not selected or has no element info, the combo index is left unchanged.
        /// </summary>
        internal void SetSorted()
        {
            ReportItemElementInfo LItem;
            if (FObject.UseSortItem)
            {
                SelectableItem Elem = FObject.SelectedItems.Find(FObject.SelectedItems.SortItem);
                if (((Elem != null) 
                            && FObject.ElementsInfo.TryGetValue(Elem.Item, out LItem)))
                {
                    // IndexOf returns -1 when no entry has the title, which leaves the combo with
                    // no selection.
                    cbOrderBy.ItemIndex = cbOrderBy.Properties.Items.IndexOf(LItem.Title);
                }
            }
        }
        
        /// <summary>
        /// Returns true only when this call set the flag, so a nested caller leaves the clearing to
        /// the outer one.
        /// </summary>
        internal bool SetStopOnChangeOrderBy()
        {
            bool Result;
            Result = !FStopOnChangeOrderBy;
            if (Result)
            {
                FStopOnChangeOrderBy = true;
            }
            return Result;
        }
        
        /// <summary>
        /// Clears the flag only for the caller that set it, pairing with SetStopOnChangeOrderBy.
        /// </summary>
        internal void ClearStopOnChangeOrderBy(bool aWasStopped)
        {
            if (aWasStopped)
            {
                FStopOnChangeOrderBy = false;
            }
        }
        
        internal void AddSelected()
        {
            ReportItemElementInfo LInfo;
            if (GetSelectEnabledCondition())
            {
                // Rows of the available list carry ReportItemElementInfo objects, added by
                // InitLists.
                LInfo = ((ReportItemElementInfo)(lbxAvailable.Items.get_Objects(lbxAvailable.ItemIndex)));
                // The IsSelected check keeps an element from being added twice.
                if (!FObject.SelectedItems.IsSelected(LInfo.Element))
                {
                    FObject.SelectedItems.Add(LInfo.Element);
                    InitLists(true);
                }
            }
        }
        
        internal void RemoveSelected()
        {
            SelectableItem LInfo;
            if (GetRemoveEnabledCondition())
            {
                // Rows of the selected list carry SelectableItem objects, added by InitLists.
                LInfo = ((SelectableItem)(lbxSelected.Items.get_Objects(lbxSelected.ItemIndex)));
                if (FObject.SelectedItems.IsSelected(LInfo.Item))
                {
                    FObject.SelectedItems.Remove(LInfo.Item);
                    InitLists(true);
                }
            }
        }
        
        /// <summary>
        /// Shows the order-by label and combo only when the item uses a sort item, and the width
        /// button only when it uses item widths; with no item set, nothing changes.
        /// </summary>
        internal void HideComponents()
        {
            if ((FObject != null))
            {
                labOrderBy.Visible = FObject.UseSortItem;
                cbOrderBy.Visible = FObject.UseSortItem;
                btnEditColumnWidth.Visible = FObject.UseItemWidths;
            }
        }
        
        /// <summary>
        /// With 3 rows, index 0 gives false and indexes 1 and 2 give true; index -1, meaning no
        /// selection, also gives false.
        /// </summary>
        internal bool GetUpEnabledCondition()
        {
            bool Result;
            Result = ((lbxSelected.ItemIndex > 0) 
                        && (lbxSelected.Items.Count > 1));
            return Result;
        }
        
        /// <summary>
        /// Requires a selected row that is not the last one; with 3 rows, index 2 fails the test 2
        /// &lt; 2.
        /// </summary>
        internal bool GetDownEnabledCondition()
        {
            bool Result;
            Result = ((lbxSelected.ItemIndex >= 0) 
                        && ((lbxSelected.Items.Count > 1) 
                        && (lbxSelected.ItemIndex < (lbxSelected.Items.Count - 1))));
            return Result;
        }
        
        internal void EnableUpAndDown()
        {
            btnMoveUp.Enabled = GetUpEnabledCondition();
            btnmoveDown.Enabled = GetDownEnabledCondition();
        }
        
        /// <summary>
        /// Add needs a highlighted row in the available list; the remove test below does the same
        /// for the selected list.
        /// </summary>
        internal bool GetSelectEnabledCondition()
        {
            bool Result;
            Result = (lbxAvailable.ItemIndex >= 0);
            return Result;
        }
        
        internal bool GetRemoveEnabledCondition()
        {
            bool Result;
            Result = (lbxSelected.ItemIndex >= 0);
            return Result;
        }
        
        /// <summary>
        /// Add-all and remove-all only need their source list to have rows, with no highlighted row
        /// required.
        /// </summary>
        internal bool GetSelectAllEnabledCondition()
        {
            bool Result;
            Result = (lbxAvailable.Items.Count > 0);
            return Result;
        }
        
        internal bool GetRemoveAllEnabledCondition()
        {
            bool Result;
            Result = (lbxSelected.Items.Count > 0);
            return Result;
        }
        
        /// <summary>
        /// Each button's Enabled state uses the same condition its handler checks before acting.
        /// </summary>
        internal void EnableSelectAndRemove()
        {
            btnAddSelected.Enabled = GetSelectEnabledCondition();
            btnRemoveSelected.Enabled = GetRemoveEnabledCondition();
            btnAddAll.Enabled = GetSelectAllEnabledCondition();
            btnRemoveAll.Enabled = GetRemoveAllEnabledCondition();
        }
        
        internal void EnableArrows()
        {
            EnableUpAndDown();
            EnableSelectAndRemove();
        }
        
        /// <summary>
        /// Fills the selected list and the combo in the order of SelectedItems, then refills the
        /// available list with every ElementsInfo entry that is not selected. The order-by
        /// suppression flag and the BeginUpdate calls are undone in the finally block even when the
        /// rebuild throws.
        /// </summary>
        internal void InitLists([InAttribute()] [DefaultParameterValue(true)] bool aEnableArrows)
        {
            SelectableItem Item;
            ReportItemElementInfo LInfo;
            // The flag is set before the combo is cleared, so change events fired by the rebuild
            // do not overwrite the sort item.
            bool WasStopped = SetStopOnChangeOrderBy();
            try
            {
                // Repaints of all three lists are held back until the EndUpdate calls in the
                // finally block.
                lbxAvailable.Items.BeginUpdate();
                lbxSelected.Items.BeginUpdate();
                cbOrderBy.Properties.Items.BeginUpdate();
                lbxSelected.Clear();
                cbOrderBy.Clear();
                IEnumerator SelectedEnumerator = ((IEnumerable)(FObject.SelectedItems)).GetEnumerator();
                try
                {
                    while (SelectedEnumerator.MoveNext())
                    {
                        Item = (SelectedEnumerator.Current as SelectableItem);
                        // Selected items with no ElementsInfo entry are skipped and do not appear
                        // in either control.
                        if (FObject.ElementsInfo.TryGetValue(Item.Item, out LInfo))
                        {
                            // Each row keeps its SelectableItem, which RemoveSelected, the drag
                            // start handler and the combo handler read back.
                            lbxSelected.AddItem(LInfo.Title, Item);
                            if (FObject.UseSortItem)
                            {
                                cbOrderBy.Properties.Items.AddObject(LInfo.Title, Item);
                            }
                        }
                    }
                }
                finally
                {
                    (SelectedEnumerator as System.IDisposable)?.Dispose();
                }
                // Runs after the combo is filled and while the flag is still set, so choosing its
                // index does not change the sort item.
                SetSorted();
                lbxAvailable.Clear();
                IEnumerator<ReportItemElementInfo> InfoEnumerator = FObject.ElementsInfo.Values.GetEnumerator();
                try
                {
                    while (InfoEnumerator.MoveNext())
                    {
                        LInfo = InfoEnumerator.Current;
                        // The available list holds every element that is not selected, in the
                        // enumeration order of ElementsInfo.Values.
                        if (!FObject.SelectedItems.IsSelected(LInfo.Element))
                        {
                            lbxAvailable.AddItem(LInfo.Title, LInfo);
                        }
                    }
                }
                finally
                {
                    InfoEnumerator.Dispose();
                }
            }
            finally
            {
                ClearStopOnChangeOrderBy(WasStopped);
                lbxAvailable.Items.EndUpdate();
                lbxSelected.Items.EndUpdate();
                cbOrderBy.Properties.Items.EndUpdate();
            }
            // EnableArrows runs outside the try block, so it runs only after the rebuild has
            // succeeded.
            if (aEnableArrows)
            {
                EnableArrows();
            }
        }
        
        public void LoadFromObject(IReportItemWithElements aObject)
        {
            if ((aObject == null))
            {
                throw new ExceptionReportSelectedItemsForm("Object reference must be set.");
            }
            FObject = aObject;
            // Controls are shown or hidden to match the item before the lists are filled.
            HideComponents();
            InitLists(true);
        }
        
        public void SaveToObject(IReportItemWithElements aObject)
        {
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static TfmReportSelectedItemsForm CreateInParent(MetaClass Self, TWinControl aParent)
        {
            TfmReportSelectedItemsForm Result;
            if ((aParent == null))
            {
                throw new ExceptionReportSelectedItemsForm("Parent object reference must be set.");
            }
            Result = new TfmReportSelectedItemsForm(aParent);
            @Result.Parent = aParent;
            @Result.Align = TAlign.alClient;
            @Result.Show();
            return Result;
        }
        
        /// <summary>Class reference of TfmReportSelectedItemsForm, passed as Self to CreateInParent.</summary>
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TfmReportSelectedItemsForm).TypeHandle;
            }
        }
        public TfmReportSelectedItemsForm(Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TfmReportSelectedItemsForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [InAttribute()] [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b)
        {
        }
        
        static TfmReportSelectedItemsForm()
        {
            // Runs the unit-level class constructor before this form type is used.
            RuntimeHelpers.RunClassConstructor(typeof(eReportSelectedItemsForm.Units.eReportSelectedItemsForm).TypeHandle);
        }
    }
    
    /// <summary>
    /// Drag payload for reordering the selected list: it holds the title and the attached object of
    /// the dragged row, and the drop handler uses Title to find that row.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("eReportSelectedItemsForm")]
    public class TListDragObject : TDragObject
    {
        
        internal string FTitle;
        
        internal object FObj;
        
        [Browsable(false)]
        public string Title
        {
            get
            {
                string Result = FTitle;
                return Result;
            }
        }
        
        [Browsable(false)]
        public object Obj
        {
            get
            {
                object Result = FObj;
                return Result;
            }
        }
        
        public TListDragObject([InAttribute()] string aTitle, [InAttribute()] object aObject)
        {
            FTitle = aTitle;
            FObj = aObject;
        }
        
        static TListDragObject()
        {
            // Runs the unit-level class constructor before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(eReportSelectedItemsForm.Units.eReportSelectedItemsForm).TypeHandle);
        }
    }
}
