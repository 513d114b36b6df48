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
			// Clears the grid's "no data" text so that an empty list shows blank.
			cxClasses.Units.cxClasses.cxSetResourceStringNet(cxGridStrs.Units.cxGridStrs.scxGridNoDataInfoText, "");
			keyValsDataController = FrmKeyValGridTableView1.DataController;
			recordsDataCollection = ((System.Collections.Hashtable)(new System.Collections.Hashtable()));
			FAllVals = ((GeneralClasses.TMapIdToVars)(null));
		}

		public void FrmKeyValGridTableView1Editing(cxGridCustomTableView.TcxCustomGridTableView Sender, cxGridCustomTableView.TcxCustomGridTableItem AItem, ref bool AAllow)
		{
			// Only the tick column can be edited. The name and SQL columns stay read-only.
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
			// Returns the input with a single space added at the end and never shortens it.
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
		public void SetCheckedIds(TSetOfIds Value)
		{
			// BeginFullUpdate and EndFullUpdate wrap the loop so that every row changes in one
			// batch. The finally block makes sure updates start again even if a lookup throws.
			keyValsDataController.BeginFullUpdate();
			try
			{
				for (int i = 0; i < keyValsDataController.RecordCount; i++)
				{
					// recordsDataCollection must hold an id for every record index. A missing
					// index gives null, and the unboxing cast fails.
					int k = (int)recordsDataCollection[i];
					if (Value.get_Exists(k))
					{
						// Column 0 holds the tick value. Every row is set to true or false, so
						// earlier ticks are never kept.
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
