/*
 * Runs a dialog where the user picks which legend columns to show and in what order. Callers fill
 * it with AddCurrentLegendColumn for columns already in use, which start checked, and
 * AddAvailableColumn for extra ones, which start unchecked. m_LegendColumns holds one copied
 * column per list row, matched by index, and m_CheckedArray keeps each row's last-recorded check
 * state. On each click the dialog finds the toggled row, forces the colour, scale and measurement
 * rows back to checked, and records the new states. Up and Down swap neighbouring entries and
 * rebuild the list; callers read the result through LegendColumns and IsColumnChecked.
 */
namespace LegendColumns {
	using System;
	using System.ComponentModel;
	using Borland.Delphi;
	using Borland.Vcl;
	using LRTypes;
	using LraBaseForm;
	using LraSeries;
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using Forms = Borland.Vcl.Units.Forms;

	/// <summary> 
	/// </summary>
	[TUnitNameAttribute("LegendColumns")]
	public partial class TLegendColumnsDlg : TAForm
	{
		public TGroupBox ColumnsGroupBox;
		public TButton OkBtn;
		public TButton CancelBtn;
		public TBitBtn Upbtn;
		public TBitBtn DownBtn;
		public TListView ColumnsList;
		public TLabel UseLabel;
		public TButton btnHelp;
		/// <summary>
		/// Holds copies made with Assign, so the dialog owns them and frees them in FormDestroy;
		/// index i matches list row i.
		/// </summary>
		internal TLegendColumn[] m_LegendColumns;
		/// <summary>
		/// Holds the check states as of the last sync; WhichCheckBoxChanged compares the live check
		/// boxes against it.
		/// </summary>
		internal bool[] m_CheckedArray;
		/// <summary>
		/// Caches the formatted caption of the mandatory colour row, so later CheckBasicColumns
		/// calls reuse it rather than formatting a caption that is already formatted.
		/// </summary>
		internal string tmpColorHeader;
		internal string tmpScaleHeader;
		internal string tmpMeasurementHeader;
		internal int SelectedLine;

		public void FormCreate(object Sender)
		{
			TListColumn a;
			m_LegendColumns = new TLegendColumn[0];
			m_CheckedArray = new bool[0];
			a = ColumnsList.Columns.Add();
			a.Width = 180;
			tmpColorHeader = "";
			tmpScaleHeader = "";
			tmpMeasurementHeader = "";
			SelectedLine = 0;
		}

		public void FormDestroy(object Sender)
		{
			// Frees each owned copy; the length test allows for a null array.
			for (int i = 0; i <= ((m_LegendColumns != null) ? m_LegendColumns.Length : 0)-(1); i++)
			{
				m_LegendColumns[i].Free();
			};
			m_LegendColumns = null;
			m_CheckedArray = null;
		}

		public void ColumnsListClick(object Sender)
		{
			if (ColumnsList.SelCount == 1)
			{
				SelectLine(ColumnsList.Selected.Index);
			};
			// Any row whose check box differs from the recorded state counts as the one the user
			// just clicked, so it becomes the selection.
			int a = WhichCheckBoxChanged();
			if (a != -1)
			{
				SelectLine(a);
				SyncCheckBoxes();
			};
			// Re-checks the mandatory rows before the sync, so an attempt to uncheck one is undone
			// and recorded as checked.
			CheckBasicColumns();
			SyncCheckBoxes();
			ColumnsList.Refresh();
		}

		public void UpbtnClick(object Sender)
		{
			if (ColumnsList.SelCount == 1)
			{
				// Rows 0 and 1 cannot move up, so no row can ever be moved into row 0.
				if ((ColumnsList.Selected.Index != 0) && (ColumnsList.Selected.Index != 1))
				{
					ChangeColumnOrder(true);
				};
				ColumnsList.SetFocus();
				ColumnsList.Selected = ColumnsList.Items[ColumnsList.Selected.Index];
				ColumnsList.Items[ColumnsList.Selected.Index].Focused = true;
				ColumnsList.Refresh();
			}
		}

		public void DownBtnClick(object Sender)
		{
			if (ColumnsList.SelCount == 1)
			{
				// The last row cannot move down and row 0 never moves, so row 0 keeps its place.
				if ((ColumnsList.Selected.Index != ColumnsList.Items.Count-(1)) && (ColumnsList.Selected.Index != 0))
				{
					ChangeColumnOrder(false);
				};
				ColumnsList.SetFocus();
				ColumnsList.Selected = ColumnsList.Items[ColumnsList.Selected.Index];
				ColumnsList.Items[ColumnsList.Selected.Index].Focused = true;
				ColumnsList.Refresh();
			}
		}

		public void ColumnsListDblClick(object Sender)
		{
			ColumnsListClick(Sender);
		}

		public void FormShow(object Sender)
		{
			// Indexes row 0 directly, so at least one column must be added before the dialog is
			// shown.
			SelectLine(0);
		}

		public void ColumnsListSelectItem(object Sender, TListItem Item, bool Selected)
		{
			if (Item.Selected)
			{
				SelectedLine = Item.Index;
				ColumnsList.Refresh();
				ColumnsList.SetFocus();
			}
		}

		public void HelpClick(object Sender)
		{
			Forms.Application.HelpCommand(1, 560);
		}

		[BrowsableAttribute(false)]
		public TLegendColumn[] LegendColumns
		{
			get
			{
				TLegendColumn[] result = default;
				result = m_LegendColumns;
				return result;
			}
		}

		public bool IsColumnChecked(int Index)
		{
			bool result = default;
			result = ColumnsList.Items[Index].Checked;
			return result;
		}

		public int WhichCheckBoxChanged()
		{
			// Returns the first row whose state differs, or -1 when all match; m_CheckedArray must
			// have at least as many entries as there are rows.
			for (int i = 0; i <= ColumnsList.Items.Count-(1); i++)
			{
				if (ColumnsList.Items[i].Checked != m_CheckedArray[i])
				{
					return i;
				}
			};
			return -1;
		}

		public void AddCurrentLegendColumn(TLegendColumn inColumn)
		{
			Array.Resize(ref m_LegendColumns, ((m_LegendColumns != null) ? m_LegendColumns.Length : 0)+(1));
			m_LegendColumns[m_LegendColumns.Length-(1)] = new TLegendColumn();
			m_LegendColumns[m_LegendColumns.Length-(1)].Assign(inColumn);
			TListItem a = ColumnsList.Items.Add();
			a.Caption = inColumn.ColumnName;
			a.Checked = true;
			Array.Resize(ref m_CheckedArray, ((m_CheckedArray != null) ? m_CheckedArray.Length : 0)+(1));
			m_CheckedArray[m_CheckedArray.Length-(1)] = true;
			Array.Resize(ref m_CheckedArray, ((m_CheckedArray != null) ? m_CheckedArray.Length : 0)+(1));
			m_CheckedArray[m_CheckedArray.Length-(1)] = true;
		}

		public void AddAvailableColumn(TLegendColumn inColumn)
		{
			// A column is skipped when a column of the same ColumnType is already listed, so each
			// type appears once.
			bool tak = false;
			for (int i = 0; i <= ColumnsList.Items.Count-(1); i++)
			{
				if (m_LegendColumns[i].ColumnType == inColumn.ColumnType)
				{
					tak = true;
					break;
				}
			};
			if (!(tak))
			{
				Array.Resize(ref m_LegendColumns, ((m_LegendColumns != null) ? m_LegendColumns.Length : 0)+(1));
				m_LegendColumns[m_LegendColumns.Length-(1)] = new TLegendColumn();
				m_LegendColumns[m_LegendColumns.Length-(1)].Assign(inColumn);
				TListItem a = ColumnsList.Items.Add();
				a.Caption = inColumn.ColumnName;
				a.Checked = false;
				Array.Resize(ref m_CheckedArray, ((m_CheckedArray != null) ? m_CheckedArray.Length : 0)+(1));
				m_CheckedArray[m_CheckedArray.Length-(1)] = false;
			};
			// Records the states of every row, including any that already existed.
			SyncCheckBoxes();
		}

		public void CheckBasicColumns()
		{
			for (int i = 0; i <= ColumnsList.Items.Count-(1); i++)
			{
				// The three mandatory types are always forced to checked and captioned with
				// FormatStr plus MandFirst for colours, or Mand for scales and measurements.
				if (m_LegendColumns[i].ColumnType == TColumnTypes.ColumnColors)
				{
					if (tmpColorHeader == "")
					{
						tmpColorHeader = SysUtils.Format(Units.LegendColumns.FormatStr, new Object[]{ColumnsList.Items[i].Caption, Units.LegendColumns.MandFirst});
					};
					ColumnsList.Items[i].Checked = true;
					ColumnsList.Items[i].Caption = tmpColorHeader;
				}
				else
				if (m_LegendColumns[i].ColumnType == TColumnTypes.ColumnScales)
				{
					if (tmpScaleHeader == "")
					{
						tmpScaleHeader = SysUtils.Format(Units.LegendColumns.FormatStr, new Object[]{ColumnsList.Items[i].Caption, Units.LegendColumns.Mand});
					};
					ColumnsList.Items[i].Checked = true;
					ColumnsList.Items[i].Caption = tmpScaleHeader;
				}
				else
				if (m_LegendColumns[i].ColumnType == TColumnTypes.ColumnMeasurements)
				{
					if (tmpMeasurementHeader == "")
					{
						tmpMeasurementHeader = SysUtils.Format(Units.LegendColumns.FormatStr, new Object[]{ColumnsList.Items[i].Caption, Units.LegendColumns.Mand});
					};
					ColumnsList.Items[i].Checked = true;
					ColumnsList.Items[i].Caption = tmpMeasurementHeader;
				}
			}
		}

		/// <summary>
		/// Swaps the selected entry with its neighbour, for example moving row 3 up gives nPos -1,
		/// swaps entries 3 and 2, and selects row 2.
		/// </summary>
		public void ChangeColumnOrder(bool bMoveUp)
		{
			TLegendColumn n = default;
			TListItem a;
			int e, nPos = default;
			if (ColumnsList.SelCount == 1)
			{
				e = ColumnsList.Selected.Index;
				if (e != -1)
				{
					if (bMoveUp)
					{
						nPos = -1;
					}
					else
					{
						nPos = 1;
					};
					// Saves the check states first, because clearing the list below discards them.
					bool[] arrChecked = new bool[ColumnsList.Items.Count];
					for (int i = 0; i <= ColumnsList.Items.Count-(1); i++)
					{
						arrChecked[i] = ColumnsList.Items[i].Checked;
					};
					// Copies through a temporary column because Assign overwrites an entry in
					// place.
					n = new TLegendColumn();
					n.Assign(m_LegendColumns[e]);
					m_LegendColumns[e].Assign(m_LegendColumns[e + nPos]);
					m_LegendColumns[e + nPos].Assign(n);
					bool temp = default;
					temp = arrChecked[e];
					arrChecked[e] = arrChecked[e + nPos];
					arrChecked[e + nPos] = temp;
					// Rebuilding sets each caption back to ColumnName; CheckBasicColumns then
					// reapplies the cached mandatory captions.
					ColumnsList.Items.Clear();
					for (int i = 0; i <= ((m_LegendColumns != null) ? m_LegendColumns.Length : 0)-(1); i++)
					{
						a = ColumnsList.Items.Add();
						a.Caption = m_LegendColumns[i].ColumnName;
						a.Checked = arrChecked[i];
					};
					CheckBasicColumns();
					SyncCheckBoxes();
					ColumnsList.SetFocus();
					SelectLine(e + nPos);
				}
			}
		}

		public void SyncCheckBoxes()
		{
			for (int i = 0; i <= ColumnsList.Items.Count-(1); i++)
			{
				// Writes only as many entries as there are rows, each by index.
				m_CheckedArray[i] = ColumnsList.Items[i].Checked;
			}
		}

		public void SelectLine(int Index)
		{
			SelectedLine = Index;
			// Index must be a valid row, or the item lookup fails.
			ColumnsList.Selected = ColumnsList.Items[Index];
			ColumnsList.Items[Index].Focused = true;
			ColumnsList.Refresh();
			ColumnsList.SetFocus();
		}

		public TLegendColumnsDlg(Component AOwner) : 
				base(AOwner)
		{
		}
	}
}
