/*
 * Runs a modal dialog for adjusting the column widths of a report item's selected elements.
 * LoadFromObject builds a TLocalGridList from the item, the grid view and the grid's current
 * width. Each column resize forwards the view and the grid width to that list. SaveToObject passes
 * the item back to the list's own SaveToObject. The list belongs to this form: it is created by
 * LoadFromObject and freed in FormDestroy, so LoadFromObject has to run before any resize or save
 * reaches it.
 */
namespace ColumnWidthForm
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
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
    using cxEdit;
    using cxGridCommon;
    using cxGridCustomView;
    using cxPC;
    using cxControls;
    using cxLookAndFeels;
    using cxContainer;

    [Borland.Delphi.TUnitNameAttribute("ColumnWidthForm")]
    public partial class TSelectableItemsColumnWithFrm : TForm
    {

        public TcxGrid Grid;

        public TButton bnOK;

        public TButton bnCancel;

        public TPanel panBottom;

        public TcxGridLevel GridLevel;

        public TcxGridTableView GridView;
        
        /// <summary>
        /// Stays null until LoadFromObject creates it; the form owns it and frees it when
        /// destroyed.
        /// </summary>
        internal TLocalGridList FLocalGridList;
        
        public void FormCreate(object Sender)
        {
            // Starting at null lets FormDestroy's conditional Free skip the release when
            // LoadFromObject never ran.
            FLocalGridList = null;
        }
        
        public void FormDestroy(object Sender)
        {
            (FLocalGridList)?.Free();
        }
        
        public void GridViewColumnSizeChanged(TcxGridTableView Sender, TcxGridColumn AColumn)
        {
            // Every resize passes Grid.Width, the same measure the list was given when it was
            // created.
            FLocalGridList.ColumnsResized(Sender, Grid.Width);
        }
        
        public void LoadFromObject(IReportItemWithElements aObj)
        {
            if ((aObj != null))
            {
                // The list is bound to GridView and the width at load time, and Grid.Refresh then
                // repaints the grid with the list attached.
                FLocalGridList = TLocalGridList.CreateInstance(TLocalGridList.MetaClass.Instance, aObj, GridView, Grid.Width);
                Grid.Refresh();
            }
            else
            {
                // A null item is rejected with the form's own exception type, so FLocalGridList is
                // never built from nothing.
                throw new ESelectableItemsColumnWithFrm("Object reference must be set.");
            }
        }
        
        public void SaveToObject(IReportItemWithElements aObj)
        {
            FLocalGridList.SaveToObject(aObj);
        }
        
        public TSelectableItemsColumnWithFrm(Component AOwner) : 
                base(AOwner)
        {
        }
        
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TSelectableItemsColumnWithFrm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [InAttribute()] [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b)
        {
        }
        
        static TSelectableItemsColumnWithFrm()
        {
            // Forces the unit-level class constructor to run before this type is used, so unit
            // initialization is done first.
            RuntimeHelpers.RunClassConstructor(typeof(ColumnWidthForm.Units.ColumnWidthForm).TypeHandle);
        }
    }
}
