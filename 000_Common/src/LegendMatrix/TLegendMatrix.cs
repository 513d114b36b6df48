using System;
using System.Collections.Generic;

namespace LegendMatrix
{
	/// <summary>
	/// A grid of strings (rows x columns) as a legend or grid view shows it; each row may also
	/// carry a check mark and a linked object.
	/// </summary>
	[Borland.Delphi.TUnitName("LegendMatrix")]
	public class TCustomLegendMatrix
	{
		internal readonly List<string[]> FRows = new List<string[]>();
		internal readonly List<bool> FChecked = new List<bool>();
		internal readonly List<object> FObjects = new List<object>();
		internal int FColCount;

		public int GetRowCount()
		{
			return FRows.Count;
		}
		public int GetColCount()
		{
			return FColCount;
		}
		public void Clear()
		{
			FRows.Clear();
			FChecked.Clear();
			FObjects.Clear();
			FColCount = 0;
		}
		/// <summary>Sets the size exactly: rows and columns beyond it are dropped, new cells are empty.</summary>
		public void SetSize(int aRows, int aCols)
		{
			while (FRows.Count > aRows) DeleteRow(FRows.Count - 1);
			FColCount = Math.Max(aCols, 0);
			for (int r = 0; r < FRows.Count; r++)
			{
				string[] row = FRows[r];
				Array.Resize(ref row, FColCount);
				FRows[r] = row;
			}
			while (FRows.Count < aRows) AddRow();
		}
		/// <summary>Grows the matrix to at least aRows x aCols, keeping what it holds.</summary>
		public void AddRowsIfNeeded(int aRows, int aCols)
		{
			SetSize(Math.Max(aRows, FRows.Count), Math.Max(aCols, FColCount));
		}
		void AddRow()
		{
			FRows.Add(new string[FColCount]);
			FChecked.Add(false);
			FObjects.Add(null);
		}
		public void DeleteRow(int aRow)
		{
			FRows.RemoveAt(aRow);
			FChecked.RemoveAt(aRow);
			FObjects.RemoveAt(aRow);
		}
		public string GetValue(int aRow, int aCol)
		{
			return FRows[aRow][aCol] ?? "";
		}
		public void SetValue(int aRow, int aCol, string aValue)
		{
			FRows[aRow][aCol] = aValue;
		}
		/// <summary>Keeps a number as its text (as FloatToStr writes it).</summary>
		public void SetValue(int aRow, int aCol, double aValue)
		{
			FRows[aRow][aCol] = Borland.Vcl.Units.SysUtils.FloatToStr(aValue);
		}
		public void SetValue(int aRow, int aCol, int aValue)
		{
			FRows[aRow][aCol] = aValue.ToString();
		}
		/// <summary>The cell's text, or aDefault when the cell is empty.</summary>
		public string GetValue(int aRow, int aCol, string aDefault)
		{
			string v = FRows[aRow][aCol];
			return string.IsNullOrEmpty(v) ? aDefault : v;
		}
		public bool GetChecked(int aRow)
		{
			return FChecked[aRow];
		}
		public void SetChecked(int aRow, bool aChecked)
		{
			FChecked[aRow] = aChecked;
		}
		public int GetCheckedCount()
		{
			return FChecked.FindAll(c => c).Count;
		}
		public object GetObject(int aRow)
		{
			return FObjects[aRow];
		}
		public void SetObject(int aRow, object aObject)
		{
			FObjects[aRow] = aObject;
		}
		public void Assign(TCustomLegendMatrix aSource)
		{
			Clear();
			if (aSource == null)
				return;
			FColCount = aSource.FColCount;
			foreach (string[] r in aSource.FRows) FRows.Add((string[])r.Clone());
			FChecked.AddRange(aSource.FChecked);
			FObjects.AddRange(aSource.FObjects);
		}
		/// <summary>Lets the matrix go. It holds nothing to dispose, so, as Delphi for .NET frees such an object, its rows
		/// stay for a legend that still shows them until the legend is given its new matrix.</summary>
		public void Free()
		{
		}
	}

	[Borland.Delphi.TUnitName("LegendMatrix")]
	public class TLegendMatrix : TCustomLegendMatrix
	{
	}
}
