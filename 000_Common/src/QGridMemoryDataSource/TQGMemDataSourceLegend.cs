using System;
using System.Collections.Generic;
using Borland.Delphi;

namespace QGridMemoryDataSource
{
	/// <summary>
	/// A grid data source over one or more legend matrices, whose rows follow each other as grid
	/// records. The grid item with ID n shows matrix column n, except that with check boxes item
	/// 0 shows the row's check mark.
	/// </summary>
	[TUnitName("QGridMemoryDataSource")]
	public class TQGMemDataSourceLegend : TQGMemDataSource
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class __na80209191f8f2757dda41c1d : TQGMemDataSource.MetaClass
		{
			public static new readonly __na80209191f8f2757dda41c1d Instance = new __na80209191f8f2757dda41c1d();
			public __na80209191f8f2757dda41c1d()
			{
				this.FInstanceTypeHandle = typeof(TQGMemDataSourceLegend).TypeHandle;
			}
		}

		internal readonly List<LegendMatrix.TCustomLegendMatrix> FMatrices = new List<LegendMatrix.TCustomLegendMatrix>();
		public bool HasCheckBoxes;
		/// <summary>When set, the data source frees its matrices with itself and when cleared.</summary>
		public bool OwnMatrix = true;

		public TQGMemDataSourceLegend()
		{
		}
		public TQGMemDataSourceLegend(cxGridTableView.TcxGridTableView aView, bool aCustomizeColumns)
		{
			AttachToView(aView);
			if (aCustomizeColumns)
				CustomizeColumns(aView, false);
		}
		public static TQGMemDataSourceLegend CreateForView(cxGridTableView.TcxGridTableView aView, bool aCustomizeColumns)
		{
			return new TQGMemDataSourceLegend(aView, aCustomizeColumns);
		}

		public void SetLegendMatrix(LegendMatrix.TCustomLegendMatrix aMatrix)
		{
			FMatrices.Clear();
			if (aMatrix != null)
				FMatrices.Add(aMatrix);
			DataChanged();
		}
		public void AddLegendMatrix(LegendMatrix.TCustomLegendMatrix aMatrix)
		{
			if (aMatrix != null)
				FMatrices.Add(aMatrix);
			DataChanged();
		}
		/// <summary>The matrix holding record aRecord, and the record's row in it.</summary>
		internal LegendMatrix.TCustomLegendMatrix Locate(int aRecord, out int aRow)
		{
			aRow = aRecord;
			foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
			{
				if (aRow < m.GetRowCount())
					return m;
				aRow -= m.GetRowCount();
			}
			throw new ArgumentOutOfRangeException("aRecord", "Wrong row number " + aRecord.ToString());
		}
		public override int GetColumnCountEx()
		{
			int n = 0;
			foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
				n = Math.Max(n, m.GetColCount());
			return n;
		}
		protected internal override int GetRecordCount()
		{
			int n = 0;
			foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
				n += m.GetRowCount();
			return n;
		}
		protected internal override object GetValue(object ARecordHandle, object AItemHandle)
		{
			int col = (AItemHandle as cxGridCustomTableView.TcxGridItemDataBinding).Item.ID;
			if (HasCheckBoxes && col == 0)
				return GetChecked((int)ARecordHandle);
			return GetStrValueXY((int)ARecordHandle, col);
		}
		/// <summary>The text of record aRecord in column aCol ("" past the matrix's columns).</summary>
		public string GetStrValueXY(int aRecord, int aCol)
		{
			int row;
			LegendMatrix.TCustomLegendMatrix m = Locate(aRecord, out row);
			return aCol < m.GetColCount() ? m.GetValue(row, aCol) : "";
		}
		public bool GetChecked(int aRecord)
		{
			int row;
			return Locate(aRecord, out row).GetChecked(row);
		}
		public void SetChecked(int aRecord, bool aChecked)
		{
			SetChecked(aRecord, aChecked, true);
		}
		/// <summary>Sets the record's check mark; aRefresh redraws the grid.</summary>
		public void SetChecked(int aRecord, bool aChecked, bool aRefresh)
		{
			int row;
			Locate(aRecord, out row).SetChecked(row, aChecked);
			if (aRefresh)
				DataChanged();
		}
		/// <summary>Turns the record's check mark over; aRefresh redraws the grid.</summary>
		public void InvertChecked(int aRecord, bool aRefresh)
		{
			if (!IsRecordIndexGood(aRecord))
				return;
			int row;
			LegendMatrix.TCustomLegendMatrix m = Locate(aRecord, out row);
			m.SetChecked(row, !m.GetChecked(row));
			if (aRefresh)
				DataChanged();
		}
		public void SetAllAsChecked(bool aChecked)
		{
			foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
				for (int i = 0; i < m.GetRowCount(); i++)
					m.SetChecked(i, aChecked);
			DataChanged();
		}
		public void SetAllSelectedAsChecked(bool aChecked)
		{
			for (int i = 0; i < GetRecordCount(); i++)
				if (IsRecordSelected(i) || i == GetFocusedRecordIndex())
				{
					int row;
					Locate(i, out row).SetChecked(row, aChecked);
				}
			DataChanged();
		}
		/// <summary>Checks the selected (or focused) records and unchecks all others.</summary>
		public void SetOnlySelectedAsChecked()
		{
			for (int i = 0; i < GetRecordCount(); i++)
			{
				int row;
				Locate(i, out row).SetChecked(row, IsRecordSelected(i) || i == GetFocusedRecordIndex());
			}
			DataChanged();
		}
		public bool IsFocusedRecordChecked()
		{
			return HasFocusedRow() && GetChecked(GetFocusedRecordIndex());
		}
		public bool HasCheckedRow()
		{
			return GetCheckedCount() > 0;
		}
		public int GetCheckedCount()
		{
			int n = 0;
			foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
				n += m.GetCheckedCount();
			return n;
		}
		public object GetObject(int aRecord)
		{
			int row;
			return Locate(aRecord, out row).GetObject(row);
		}
		public void SetObject(int aRecord, object aObject)
		{
			int row;
			Locate(aRecord, out row).SetObject(row, aObject);
		}
		public object GetFocusedLinkedObject()
		{
			return HasFocusedRow() ? GetObject(GetFocusedRecordIndex()) : null;
		}
		/// <summary>Removes record aRecord from its matrix; aRefresh redraws the grid.</summary>
		public void DeleteRecordEx(int aRecord, bool aRefresh)
		{
			int row;
			Locate(aRecord, out row).DeleteRow(row);
			if (aRefresh)
				DataChanged();
		}
		/// <summary>Clears the grid's selection; the records stay.</summary>
		public void DeleteSelection()
		{
			if (FView != null)
				FView.DataController.ClearSelection();
		}
		protected internal override void InternalClear()
		{
			if (OwnMatrix)
				foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
					m.Clear();
		}
		/// <summary>Empties owned matrices (aClearMatrix) and frees them; others it only lets go.</summary>
		public override void Clear(bool aClearMatrix)
		{
			if (aClearMatrix)
				InternalClear();
			if (OwnMatrix)
				foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
					m.Free();
			FMatrices.Clear();
			DataChanged();
		}
		public override void Destroy()
		{
			if (!Disposed_)
			{
				if (OwnMatrix)
					foreach (LegendMatrix.TCustomLegendMatrix m in FMatrices)
						m.Free();
				FMatrices.Clear();
				Disposed_ = true;
			}
		}
	}
}
