/*
 * Lists the root report item kinds in a checkbox grid, lets the user tick some, and adds instances
 * of the ticked kinds to a report template. FormCreate binds a TReportItemsGridList to GridView,
 * and FormDestroy clears and frees it. Callers fill the rows from a template with
 * FillAvailableReportItems, FormShow clears every tick, and a click in the column with item ID 0
 * or the Space key toggles a row. Moving the focus shows that row's description in the memo, and
 * AddSelectedItemsToTemplate later turns the ticked rows into items. GetInstance hands out one
 * shared form kept in a unit-level global.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Analysis.Reporting.ReportItems;
using Analysis.Reporting;

namespace fReportTemplateItemSelection
{
	[TUnitName("fReportTemplateItemSelection")]
	public partial class TfmReportTemplateItemSelection : Borland.Vcl.TForm
	{
		public cxGridLevel.TcxGridLevel GridLevel;
		public cxGrid.TcxGrid Grid;
		public Borland.Vcl.TPanel pnBottom;
		public Borland.Vcl.TPanel pnButtons;
		public Borland.Vcl.TButton btnOk;
		public Borland.Vcl.TButton btnCancel;
		public cxGridTableView.TcxGridTableView GridView;
		public cxGridTableView.TcxGridColumn ColumnTitle;
		public cxGridTableView.TcxGridColumn ColumnAddTo;
		public Borland.Vcl.TMemo memDescription;
		public Borland.Vcl.TLabel labDescription;
		/// <summary>
		/// Exists only between FormCreate and FormDestroy; every handler and routine below relies
		/// on it being non-null.
		/// </summary>
		internal TReportItemsGridList FGridList;

		#region Event Handlers
		public void FormCreate(object Sender)
		{
			FGridList = (TReportItemsGridList)TReportItemsGridList.MetaClass.Instance.CreateForView(GridView, false);
		}

		public void FormDestroy(object Sender)
		{
			FGridList.Clear(true);
			FGridList.Free();
			FGridList = null;
		}

		public void GridViewCellClick(cxGridCustomTableView.TcxCustomGridTableView Sender, cxGridCustomTableView.TcxGridTableDataCellViewInfo ACellViewInfo, Borland.Vcl.TMouseButton AButton, Borland.Vcl.TShiftState AShift, ref bool AHandled)
		{
			// The click is reported as handled for every cell, including clicks that toggle
			// nothing.
			AHandled = true;
			int Test = ACellViewInfo.GridRecord.RecordIndex;
			// Only rows with a non-negative record index in the column whose item ID is 0 toggle
			// the tick.
			if(Test  >= 0)
			{
				int Item = ACellViewInfo.Item.ID;
				if(Item  == 0)
				{
					FGridList.InvertChecked(Test, true);
				}
			}
		}

		public void GridViewFocusedRecordChanged(cxGridCustomTableView.TcxCustomGridTableView Sender, cxGridCustomTableView.TcxCustomGridRecord APrevFocusedRecord, cxGridCustomTableView.TcxCustomGridRecord AFocusedRecord, bool ANewItemRecordFocusingChanged)
		{
			object ItemDescr;
			// The row's linked object is the ReportItemClassDescription stored by FillMatrix; with
			// no focused row the memo is emptied.
			ItemDescr = FGridList.GetFocusedLinkedObject();
			if(ItemDescr  != null)
			{
				memDescription.Lines.Text = ((ReportItemClassDescription)ItemDescr).Description;
			}
			else
			{
				memDescription.Lines.Text = "";
			}
		}

		public void FormShow(object Sender)
		{
			FGridList.SetAllAsChecked(false);
		}

		public void GridViewKeyUp(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			// 32 is the Space key code, so Space toggles the focused row just like a click in the
			// check column.
			if(Key == 32)
			{
				FGridList.InvertChecked(FGridList.GetFocusedRecordIndex(), true);
			}
		}
	

	// local routines
	public void AddSelectedItemsToTemplate( ReportTemplate aReportTemplate )
	{
		int NSelected;
		// The count lets the loop stop at the last ticked row: with 10 rows and ticks on rows 1
		// and 3, it ends after row 3.
		NSelected = FGridList.FMatrix.GetCheckedCount();

		int I;
		I = 0;
		while(I  < FGridList.FMatrix.GetRowCount() && NSelected > 0)
		{
			if(FGridList.GetChecked(I))
			{
				ReportItemClassDescription ItemDescr;
				ItemDescr = (ReportItemClassDescription)FGridList.GetObject(I);
				// Kinds not marked IsMultiple are created only if the template has no item of that
				// type yet, the same rule FillMatrix uses to list them.
				if(ItemDescr.IsMultiple || ! aReportTemplate.Items.ContainsItemOfType(ItemDescr.ReportItemType))
				{
					ItemDescr.CreateInstance(aReportTemplate);
				}			
				NSelected--;
			}
			I++;
		}
	}

	public void FillAvailableReportItems( ReportTemplate aReportTemplate )
	{
		FGridList.FillMatrix(aReportTemplate);
		// Rebuilding the matrix does not update the grid by itself; DataChanged makes the view
		// reread the rows.
		FGridList.DataChanged();
	}


	public static TfmReportTemplateItemSelection GetInstance(TfmReportTemplateItemSelection.MetaClass Self)
	{
		TfmReportTemplateItemSelection Result;
		// The form is created without an owner on the first call and returned on every later call.
		if(Units.fReportTemplateItemSelection.GlobalForm == null)
		{
			Units.fReportTemplateItemSelection.GlobalForm = new TfmReportTemplateItemSelection((System.ComponentModel.Component)null);
		}
		 
		Result = Units.fReportTemplateItemSelection.GlobalForm;
		return Result;
	}

	public TfmReportTemplateItemSelection(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}
	[TIdentifier("CreateNew")]
	public TfmReportTemplateItemSelection(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 AFormState) : base(AOwner, Dummy, AFormState)
	{
	}
		#endregion
	}
}
