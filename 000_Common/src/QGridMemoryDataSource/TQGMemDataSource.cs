using System;
using System.Collections.Generic;
using Borland.Delphi;

namespace QGridMemoryDataSource
{
	/// <summary>
	/// Base of the in-memory grid data sources: one grid record per row, one grid item per column
	/// (the item's ID is the column index). Focus and selection are the grid view's.
	/// </summary>
	[TUnitName("QGridMemoryDataSource")]
	public class TQGMemDataSource : cxCustomData.TcxCustomDataSource
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TQGMemDataSource).TypeHandle;
			}
			public virtual object Create()
			{
				return Activator.CreateInstance(InstanceType());
			}
			/// <summary>Creates a data source of this class, makes it aView's data source and, when asked, builds the view's columns.</summary>
			public TQGMemDataSource CreateForView(cxGridTableView.TcxGridTableView aView, bool aCustomizeColumns)
			{
				TQGMemDataSource result = (TQGMemDataSource)Create();
				result.AttachToView(aView);
				if (aCustomizeColumns)
					result.CustomizeColumns(aView, false);
				return result;
			}
		}

		internal cxGridTableView.TcxGridTableView FView;
		protected internal bool Disposed_;

		/// <summary>Creates a data source of class Self (a class reference of this class or a descendant) for aView.</summary>
		public static TQGMemDataSource CreateForView(TClass Self, cxGridTableView.TcxGridTableView aView, bool aCustomizeColumns)
		{
			TQGMemDataSource result = (TQGMemDataSource)Activator.CreateInstance(Self.InstanceType());
			result.AttachToView(aView);
			if (aCustomizeColumns)
				result.CustomizeColumns(aView, false);
			return result;
		}

		internal void AttachToView(cxGridTableView.TcxGridTableView aView)
		{
			FView = aView;
			if (aView != null)
				((cxCustomData.TcxCustomDataController)aView.DataController).CustomDataSource = this;
		}

		public virtual int GetColumnCountEx()
		{
			return 0;
		}
		public int GetRecordCountEx()
		{
			return GetRecordCount();
		}
		protected internal override int GetRecordCount()
		{
			return 0;
		}
		protected internal override object GetValue(object ARecordHandle, object AItemHandle)
		{
			return null;
		}
		public bool IsRecordIndexGood(int aIndex)
		{
			return aIndex >= 0 && aIndex < GetRecordCount();
		}
		protected internal virtual void InternalClear()
		{
		}
		/// <summary>Empties the data (aClearData) and redraws the grid.</summary>
		public virtual void Clear(bool aClearData)
		{
			if (aClearData)
				InternalClear();
			DataChanged();
		}
		/// <summary>
		/// Rebuilds the view's columns, one a data column captioned by its number; with no data
		/// columns yet the view keeps the columns it has.
		/// </summary>
		public virtual void CustomizeColumns(cxGridTableView.TcxGridTableView aView, bool DoBestFit = false)
		{
			if (aView == null || GetColumnCountEx() == 0)
				return;
			aView.BeginUpdate();
			try
			{
				aView.ClearItems();
				for (int i = 0; i < GetColumnCountEx(); i++)
				{
					cxGridTableView.TcxGridColumn c = aView.CreateColumn();
					c.Caption = (i + 1).ToString();
				}
			}
			finally
			{
				aView.EndUpdate();
			}
		}

		public int GetFocusedRecordIndex()
		{
			return FView == null ? -1 : FView.DataController.FocusedRecordIndex;
		}
		public bool HasFocusedRow()
		{
			return IsRecordIndexGood(GetFocusedRecordIndex());
		}
		public void SetRecordFocused(int aIndex)
		{
			if (FView != null)
				FView.DataController.FocusedRecordIndex = aIndex;
		}
		public bool IsRecordSelected(int aIndex)
		{
			return FView != null && FView.DataController.IsRowSelected(aIndex);
		}
		public bool IsRowSelected(int aIndex)
		{
			return IsRecordSelected(aIndex);
		}
		public void SetRecordSelected(int aIndex)
		{
			if (FView != null)
				FView.DataController.ChangeRowSelection(aIndex, true);
		}
		public int GetSelectedCount()
		{
			return FView == null ? 0 : FView.DataController.GetSelectedCount();
		}
		/// <summary>The selected block: all columns, from the first to the last selected record (or the focused one).</summary>
		public Borland.Vcl.TRect GetSelectedArea(cxGridTableView.TcxGridTableView aView)
		{
			Borland.Vcl.TRect r = default(Borland.Vcl.TRect);
			int first = -1, last = -1;
			for (int i = 0; i < GetRecordCount(); i++)
				if (IsRecordSelected(i))
				{
					if (first < 0) first = i;
					last = i;
				}
			if (first < 0)
				first = last = GetFocusedRecordIndex();
			r.Left = 0;
			r.Top = first;
			r.Right = GetColumnCountEx() - 1;
			r.Bottom = last;
			return r;
		}

		public virtual void Destroy()
		{
			Disposed_ = true;
		}
		public void Free()
		{
			Destroy();
		}
	}

	/// <summary>
	/// A data source over columns of strings, as the raw data fills them: aMatrix[col][0] is the column's
	/// header and aMatrix[col][row + 1] its value in record row.
	/// </summary>
	[TUnitName("QGridMemoryDataSource")]
	public class TQGMemDataSourceStr : TQGMemDataSource
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class __n5b3e2419adae53f3024c1aa6 : TQGMemDataSource.MetaClass
		{
			public static new readonly __n5b3e2419adae53f3024c1aa6 Instance = new __n5b3e2419adae53f3024c1aa6();
			public __n5b3e2419adae53f3024c1aa6()
			{
				this.FInstanceTypeHandle = typeof(TQGMemDataSourceStr).TypeHandle;
			}
		}

		internal string[][] FMatrix;

		public void SetStrMatrix(string[][] aMatrix)
		{
			FMatrix = aMatrix;
			DataChanged();
		}
		public override int GetColumnCountEx()
		{
			return FMatrix == null ? 0 : FMatrix.Length;
		}
		protected internal override int GetRecordCount()
		{
			return GetColumnCountEx() == 0 ? 0 : FMatrix[0].Length - 1;
		}
		protected internal override object GetValue(object ARecordHandle, object AItemHandle)
		{
			return FMatrix[(AItemHandle as cxGridCustomTableView.TcxGridItemDataBinding).Item.ID][(int)ARecordHandle + 1];
		}
		/// <summary>One column a matrix column, captioned by its header.</summary>
		public override void CustomizeColumns(cxGridTableView.TcxGridTableView aView, bool DoBestFit = false)
		{
			base.CustomizeColumns(aView, DoBestFit);
			for (int i = 0; aView != null && i < GetColumnCountEx(); i++)
				aView.get_Columns(i).Caption = FMatrix[i][0];
		}
		protected internal override void InternalClear()
		{
			FMatrix = null;
		}
	}
}
