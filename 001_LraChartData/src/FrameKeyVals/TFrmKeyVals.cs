/*
 * Shows a checkable list of id-keyed entries in a grid and converts between checked rows and lists
 * of ids. Assigning AllVals rebuilds the grid with one unchecked row per map entry. It also
 * records, in a hashtable keyed by record index, which id each row came from. SetCheckedIds and
 * GetCheckedIds use that table to translate between the checks in value index 0 and ids, so
 * AllVals should be assigned before them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Borland.Vcl;
using GeneralClasses;
using cxGridTableView;
using cxGridCustomTableView;


namespace FrameKeyVals
{
	public partial class TFrmKeyVals : TFrame
	{
		public cxGridTableView.TcxGridTableView FrmKeyValGridTableView1;
		public cxGridLevel.TcxGridLevel FrmKeyValGridLevel1;
		public cxGrid.TcxGrid FrmKeyValGrid;

		private GeneralClasses.TMapIdToVars FAllVals;

		public TFrmKeyVals(Component AOwner) : base(AOwner)
		{
			// Sets the grid's no-data resource string to empty, so an empty grid shows no text.
			cxClasses.Units.cxClasses.cxSetResourceStringNet(cxGridStrs.Units.cxGridStrs.scxGridNoDataInfoText, "");
			keyValsDataController = FrmKeyValGridTableView1.DataController;
			// Maps each grid record index to the id of the map entry it shows; SetAllVals fills
			// it.
			recordsDataCollection = ((System.Collections.Hashtable)(new System.Collections.Hashtable()));
			FAllVals = ((GeneralClasses.TMapIdToVars)(null));
		}

		public void FrmKeyValGridTableView1Editing(cxGridCustomTableView.TcxCustomGridTableView Sender, cxGridCustomTableView.TcxCustomGridTableItem AItem, ref bool AAllow)
		{
			// Editing is allowed only while the focused column is the check column, so the name
			// and SQL cells stay read-only.
			AAllow = (bool)(System.Boolean)(FrmKeyValGridTableView1.Controller.FocusedColumnIndex == ((TcxCustomGridTableItem)FrmKeyValGridTableView1CheckColumn).Index);
		}

		public void FrameResize(System.Object Sender)
		{
			AdjustColumns();
		}

		private void AdjustColumns()
		{
			((cxGridCustomTableView.TcxCustomGridTableView)(FrmKeyValGridTableView1)).ApplyBestFit((cxGridCustomTableView.TcxCustomGridTableItem)(null), false, false);
		}

		private String TruncMemo(String str)
		{
			String result;
			result = str + ' ';
			return result;
		}

		public cxGridTableView.TcxGridColumn FrmKeyValGridTableView1CheckColumn;
		public cxGridTableView.TcxGridColumn FrmKeyValGridTableView1NameColumn;
		public cxGridTableView.TcxGridColumn FrmKeyValGridTableView1SQLColumn;
		private TcxGridDataController keyValsDataController;
		private Hashtable recordsDataCollection;

		/// <summary>
		/// Check the grid rows whose ids are in the given set, uncheck all others
		/// </summary>
		/// <param name="Value">ids to check</param>
		public void SetCheckedIds(System.Collections.Generic.List<int> Value)
		{
			// Begin/EndFullUpdate batch all value changes into one grid update; the finally block
			// releases the lock even if a lookup throws.
			keyValsDataController.BeginFullUpdate();
			try
			{
				for (int i = 0; i < keyValsDataController.RecordCount; i++)
				{
					int k = (int)recordsDataCollection[i];
					// Contains scans the list, so the cost grows with rows times ids.
					if (Value.Contains(k))
					{
						keyValsDataController.set_Values(i, 0, VariantHelper.op_Implicit(true));
					}
					else
					{
						keyValsDataController.set_Values(i, 0, VariantHelper.op_Implicit(false));
					}
				}
			}
			finally
			{
				keyValsDataController.EndFullUpdate();
			}
		}

		/// <summary>
		/// One unchecked grid row for each id of the map (its name, and its SQL text when the row holds one)
		/// </summary>
		private void SetAllVals(TMapIdToVars Value)
		{
			FAllVals = Value;
			keyValsDataController.BeginFullUpdate();
			try
			{
				// Records and the index table are emptied together so that record indexes and
				// table keys stay in step as AppendRecord adds the new rows.
				keyValsDataController.RecordCount = 0;
				recordsDataCollection.Clear();
				for (THashTableIter It = Value.ItBegin(); !Value.ItIsEnd(It); It = Value.ItNext(It))
				{
					object[] Vars = Value.ItVars(It);
					int i = keyValsDataController.AppendRecord();
					recordsDataCollection[i] = Value.ItInd(It);
					keyValsDataController.set_Values(i, 0, VariantHelper.op_Implicit(false));
					// Element 1 becomes the name cell and element 2, when present, the SQL cell;
					// element 0 is not shown, and shorter entries leave those cells empty.
					keyValsDataController.set_Values(i, 1, Vars.Length > 1 ? Vars[1] : null);
					if (Vars.Length > 2)
						keyValsDataController.set_Values(i, 2, TruncMemo(Convert.ToString(Vars[2])));
				}
			}
			finally
			{
				keyValsDataController.EndFullUpdate();
			}
			// Column widths are refitted once the rows exist, as on resize.
			AdjustColumns();
		}

		/// <summary>
		/// Fill the given set with the ids of the checked grid rows
		/// </summary>
		public void GetCheckedIds(System.Collections.Generic.List<int> Value)
		{
			// The list is cleared first, so it ends up holding only the checked ids, in row order.
			Value.Clear();
			for (int i = 0; i < keyValsDataController.RecordCount; i++)
				if ((bool)VariantHelper.op_Implicit(keyValsDataController.get_Values(i, 0)))
					Value.Add((int)recordsDataCollection[i]);
		}

		[Browsable(false)]
		public TMapIdToVars AllVals
		{
			get
			{
				TMapIdToVars Result = FAllVals;
				return Result;
			}
			set
			{
				SetAllVals(value);
			}
		}
	}
}
