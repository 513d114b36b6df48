/*
 * Holds grid data sources and a base editor form for report items. TReportItemsGridList fills a
 * legend matrix with one unticked row per root factory entry that the template can still take.
 * TRIEditForm checks for a non-null item, then hands loading and saving to subclasses, and moves
 * focus to the next control on Enter. TLocalGridList creates one grid column per selected item and
 * keeps the column widths as "N %" strings in row 0 of its matrix. ColumnsResized recomputes those
 * strings after the user drags columns, and SaveToObject parses them back into fractional widths
 * on the items.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Borland.Delphi;
using Analysis.Reporting;
using Analysis.Reporting.ReportItems;
using Analysis.Reporting.SelectableItems;

namespace fReportTemplateItemSelection
{
	[TUnitName("fReportTemplateItemSelection")]
	public partial class TReportItemsGridList : QGridMemoryDataSource.TQGMemDataSourceLegend
	{
		/// <summary>
		/// The constructor sets OwnMatrix to false and Destroy frees this matrix itself.
		/// </summary>
		internal LegendMatrix.TLegendMatrix FMatrix;

		#region TReportItemsGridList
		internal void FillMatrix(ReportTemplate aReportTemplate)
		{
			// Old rows are dropped first, so refilling for another template starts from an empty
			// list.
			this.FMatrix.Clear();
			ReportItemFactory RIF = ReportItemFactory.GetInstance();
			if(RIF  == null)
			{
				throw new Exception("Report Template factory object is empty");
			}

			int RowCnt = 0;
			{
				int stop = RIF.Count - 1;
				if(stop  >= 0)
				{
					int I = 0;
					for(int stop_1 = stop; I <= stop_1; I++)
					{
						if(RIF[I].IsRoot)
						{
							// With a null template every root kind is listed; otherwise a kind the
							// template already holds is skipped unless it is IsMultiple.
							if(aReportTemplate  == null || RIF[I].IsMultiple || ! aReportTemplate.Items.ContainsItemOfType(RIF[I].ReportItemType))
							{
								// Grows the matrix to RowCnt+1 rows of 2 columns; rows are filled
								// in order with no gaps, so the last row is RowCnt-1.
								FMatrix.AddRowsIfNeeded(RowCnt + 1, 2);
								string Title = RIF[I].Name;
								FMatrix.SetValue(RowCnt, 1, Title);
								FMatrix.SetChecked(RowCnt, false);
								// The factory entry is stored on the row and read back by
								// GetObject and GetFocusedLinkedObject.
								FMatrix.SetObject(RowCnt, RIF[I]);
								RowCnt++;
							}
						}
					}
				}
			}
		}

		public TReportItemsGridList()
		{
			HasCheckBoxes = true;
			OwnMatrix = false;
			FMatrix = new LegendMatrix.TLegendMatrix();
			SetLegendMatrix(FMatrix);
		}

		public override void Destroy()
		{
			// The Disposed_ flag makes a second Destroy call do nothing, so the matrix is not
			// freed twice.
			if(!Disposed_)
			{
				FMatrix.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		#endregion
	}
}

namespace RIForm
{
	[TUnitName("RIForm")]
	public abstract partial class TRIEditForm : Borland.Vcl.TForm
	{
		#region TRIEditForm
		protected internal IRIFormManager FFormManager;

		protected internal abstract void InternalLoadFromObj(ReportItem aObj);

		protected internal abstract void InternalSaveToObj(ReportItem aObj);

		/// <summary>
		/// Load and save share this check, so subclasses' Internal methods never receive null.
		/// </summary>
		internal virtual void CheckReportItemObject(ReportItem aObj)
		{
			if(aObj == null)
			{
				throw new ERIEditForm("Object is empty");
			}
		}

		public virtual void LoadFromObj(ReportItem aObj)
		{
			CheckReportItemObject(aObj);
			InternalLoadFromObj(aObj);
		}

		public virtual void SaveToObj(ReportItem aObj)
		{
			CheckReportItemObject(aObj);
			InternalSaveToObj(aObj);
		}

		public void SetFormManager(IRIFormManager aFormManager)
		{
			FFormManager = aFormManager;
		}

		public virtual void SetTitle(string aTitle)
		{
		}

		/// <summary>Each editor's view binds OnKeyDown to FormKeyDown.</summary>
		public TRIEditForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[TIdentifier("CreateNew")]
		public TRIEditForm(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 AFormState) : base(AOwner, Dummy, AFormState)
		{
			// Only the CreateNew constructor wires this handler in code.
			OnKeyDown = FormKeyDown;
		}
		/// <summary>
		/// The editor is embedded in its manager's page, so Enter moves on to the next control
		/// rather than reaching a default button.
		/// </summary>
		public void FormKeyDown(object Sender, ref ushort Key, Borland.Vcl.TShiftState Shift)
		{
			// 13 is the Enter key code, and only Enter without Shift, Ctrl or Alt is handled;
			// clearing Key stops further processing of that press.
			if (Key == 13 && Shift == default(Borland.Vcl.TShiftState))
			{
				SelectNext(ActiveControl, true, true);
				Key = 0;
			}
		}
		#endregion
	}
}

namespace ColumnWidthForm
{
	[TUnitName("ColumnWidthForm")]
	public partial class TLocalGridList : QGridMemoryDataSource.TQGMemDataSourceLegend
	{
		internal LegendMatrix.TLegendMatrix FMatrix;

		#region TLocalGridList
		// local routines
		internal void CreateColumns(IReportItemWithElements aObj, cxGridTableView.TcxGridTableView aView, int aEntireWidth)
		{
			// With a null view or object no columns are made and no widths are set.
			if(aView == null || aObj == null)
			{
				return;
			}
			cxGridTableView.TcxGridColumn Column;
			aView.BeginUpdate();
			try
			{
				int stop = aObj.SelectedItems.Count - 1;
				if(stop  >= 0)
				{
					int I = 0;
					for(int stop_1 = stop; I <= stop_1; I++)
					{
						SelectableItem Item = aObj.SelectedItems[I];
						ReportItemElementInfo Infos;
						// Every selected item gets a column; one with no element info gets an empty caption.
						bool HasInfo = aObj.ElementsInfo.TryGetValue(Item.Item, out Infos);
						{
							Column = aView.CreateColumn();
							// Names follow the item number, e.g. item 7 gives "Column7".
							Column.Name = "Column" + Borland.Vcl.Units.SysUtils.IntToStr(Item.Item);
							Column.Caption = HasInfo ? Infos.Title : "";
							Column.Options.Editing = false;
							Column.PropertiesClass = cxTextEdit.TcxTextEditProperties.MetaClass.Instance;
							Column.Properties.Alignment.Horz = Borland.Vcl.TAlignment.taLeftJustify;
						}
					}
				}
				// Widths are set inside the BeginUpdate/EndUpdate block, so the view redraws once.
				SetWidthsFromSelectedItems(aObj, aView, aEntireWidth);
			}
			finally
			{
				aView.EndUpdate();
			}
		}

		internal void SetWidthsFromSelectedItems(IReportItemWithElements aObj, cxGridTableView.TcxGridTableView aView, int aEntireWidth)
		{
			// Row 0 receives one cell per selected item, and it holds that column's percentage
			// text.
			this.FMatrix.AddRowsIfNeeded(1, aObj.SelectedItems.Count);
			int I;
			int WidthLeft;
			WidthLeft = aEntireWidth;
			{
				int stop = aObj.SelectedItems.Count - 1;
				if(stop  >= 0)
				{
					I = 0;
					for(int stop_1 = stop; I <= stop_1; I++)
					{
						if(I  < aObj.SelectedItems.Count)
						{
							// Each item's Width is a fraction of the whole width: 0.25 of 600
							// gives 150 pixels, stored as "25 %".
							aView.get_Columns(I).Width = (int)Math.Round(aEntireWidth * aObj.SelectedItems[I].Width);
							WidthLeft -= aView.get_Columns(I).Width;
						}
						else
						{
							aView.get_Columns(I).Width = WidthLeft;
						}
						FMatrix.SetValue(0, I, ((long)Math.Round((aView.get_Columns(I).Width / (double)aEntireWidth) * 100)).ToString() + " %");
					}
				}
			}
		}

		public void ColumnsResized(cxGridTableView.TcxGridTableView aView, int aEntireWidth)
		{
			aView.BeginUpdate();
			try
			{
				int ItemsCnt = this.FMatrix.GetColCount();
				// Every column but the last gets its own rounded percentage; the last gets 100
				// minus their sum so the row totals 100.
				int guard = Math.Min(aView.ColumnCount, ItemsCnt) - 2;
				int tmp;
				int sum_width = 100;
				int I = 0;
				while(I <= guard)
				{
					// For widths 150, 200, 250 out of 600: 25 and 33 (rounded from 33.3), so the
					// last column gets 42.
					tmp = (int)Math.Round((double)(aView.get_Columns(I).Width * 100) / aEntireWidth);
					this.FMatrix.SetValue(0, I, tmp.ToString() + " %");
					sum_width -= tmp;
					I++;
				}
				if(ItemsCnt > 0)
				{
					this.FMatrix.SetValue(0, Math.Max(ItemsCnt - 1, 0), sum_width.ToString() + " %");
				}
			}
			finally
			{
				aView.EndUpdate();
			}
			// Called after EndUpdate so the grid shows the new percentage texts.
			this.DataChanged();
		}

		public override void Destroy()
		{
			if(!Disposed_)
			{
				FMatrix.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		public static TLocalGridList CreateInstance(TLocalGridList.MetaClass Self, IReportItemWithElements aObj, cxGridTableView.TcxGridTableView aView, int aEntireWidth)
		{
			TLocalGridList Result;
			Result = (TLocalGridList)TLocalGridList.MetaClass.Instance.CreateForView(aView, true);
			Result.HasCheckBoxes = false;
			Result.OwnMatrix = false;
			Result.FMatrix = new LegendMatrix.TLegendMatrix();
			Result.SetLegendMatrix(Result.FMatrix);
			((cxCustomData.TcxCustomDataController)aView.DataController).CustomDataSource = (cxCustomData.TcxCustomDataSource)Result;
			Result.CreateColumns(aObj, aView, aEntireWidth);
			return Result;
		}

		public void SaveToObject(IReportItemWithElements aObj)
		{
			int guard = aObj.SelectedItems.Count - 1;
			if(guard  >= 0)
			{
				double tmp;
				int I = 0;
				while(I <= guard)
				{
					string WidthStr = FMatrix.GetValue(0, I);
					// Strips the " %" suffix: "25 %" becomes "25", then 0.25.
					int End = WidthStr.IndexOf(" %");
					if(End  >= 0)
					{
						WidthStr = WidthStr.Substring(0, End);
					}
					try
					{
						tmp = Convert.ToDouble(WidthStr) * 0.01;
						if(double.IsInfinity(tmp) || double.IsNaN(tmp))
						{
							tmp = 0.05;
						}
					}
					catch(Exception)
					{
						tmp = 0.05;
					}
					aObj.SelectedItems[I].Width = tmp;
					I++;
				}
			}
		}
		#endregion
	}
}
