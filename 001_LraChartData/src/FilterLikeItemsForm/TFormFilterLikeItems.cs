/*
 * Modal dialog that edits the string values of a TLra_DiscreteDimension. EditDimensionValues
 * builds the form, loads the dimension's values into the list view through AddMask, and shows it
 * modally. On OK it clears the dimension and writes the list captions back in list order, and the
 * form is freed whatever happens. Every value entering the list must be non-empty, must not
 * already be present (case-sensitive compare), and must have each single quote doubled.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using dimension;
namespace FilterLikeItemsForm
{
	[TUnitName("FilterLikeItemsForm")]
	public class TFormFilterLikeItems : Borland.Vcl.TForm
	{
		public cxTextEdit.TcxTextEdit edNewValue;
		public Borland.Vcl.TButton bnAdd;
		public Borland.Vcl.TButton bnRemove;
		public Borland.Vcl.TLabel Label1;
		public Borland.Vcl.TButton bnOK;
		public Borland.Vcl.TButton bnCancel;
		public Borland.Vcl.TListView lvItems;
		public Borland.Vcl.TButton bnClearAll;
		public void bnAddClick(System.Object Sender)
		{
			// The edit is cleared only when the value was accepted, so a rejected entry stays in
			// place for correction.
			if (AddMask(edNewValue.Text))
			{
				edNewValue.Text = "";
			}
			edNewValue.SetFocus();
		}
		
		public void bnRemoveClick(System.Object Sender)
		{
			int idx = 0;
			idx = lvItems.ItemIndex;
			// After a delete, the item that moved into the deleted slot is selected, or the new
			// last item when the last one was removed. For example, removing index 2 of 3 items
			// selects index 1, and removing the only item leaves nothing selected.
			if (idx >= 0)
			{
				lvItems.Items.Delete(idx);
				if (idx < lvItems.Items.Count)
				{
					lvItems.ItemIndex = idx;
				}
				else
				{
					--idx;
					if (idx >= 0)
					{
						lvItems.ItemIndex = idx;
					}
				}
			}
			lvItems.SetFocus();
		}
		
		public void bnClearAllClick(System.Object Sender)
		{
			lvItems.Items.Clear();
			edNewValue.SetFocus();
		}
		
		internal bool IsMaskExists(string aMask)
		{
			bool Result = false;
			// Linear scan that stops at the first caption equal to aMask.
			for (int i = 0; i <= lvItems.Items.Count - 1; i++)
			{
				Result = Borland.Delphi.Units.System.CompareStr(lvItems.Items[i].Caption, aMask) == 0;
				if (Result)
				{
					break;
				}
			}
			return Result;
		}
		
		internal bool AddMask(string aMask)
		{
			int isValid = 0;
			bool Result = default;
			// CheckMask is tested first, so an empty value already shows its message before the
			// empty-string test is reached.
			if (!CheckMask(aMask) || Borland.Delphi.Units.System.CompareStr(aMask, "") == 0 || IsMaskExists(aMask))
			{
				isValid = 0;
			}
			else
			{
				isValid = 1;
			}
			Result = isValid != 0;
			if (Result)
			{
				lvItems.Items.Add().Caption = aMask;
			}
			return Result;
		}
		
		internal bool CheckMask(string aMask)
		{
			int i;
			int isDoubled = 0;
			bool Result = default;
			Result = Borland.Delphi.Units.System.CompareStr(aMask, "") != 0;
			if (Result)
			{
				i = 0;
				// Each quote found must be followed at once by another quote, and the scan then
				// skips past the pair. For "a''b" the quote at 1 is paired by index 2, the next
				// search from 3 finds none and the result stays true. For "a'b" index 2 is 'b', so
				// the result is false.
				do
				{
					i = aMask.IndexOf('\'', i);
					if (i >= 0)
					{
						i = i + 1;
						if (i >= aMask.Length || aMask[i] != '\'')
						{
							isDoubled = 0;
						}
						else
						{
							isDoubled = 1;
						}
						Result = isDoubled != 0;
						i = i + 1;
					}
				} while (i >= 0 && i < aMask.Length && Result);
			}
			// Both empty input and an unpaired quote reach this message.
			if (!Result)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage(Borland.Delphi.Units.System.LoadResString(typeof(FilterLikeItemsForm.Units.FilterLikeItemsForm), "FilterLikeItemsForm:DOUBLE_QUOTES_MESSAGE"));
			}
			return Result;
		}
		
		public void ReadValuesFromDimension(TLra_DiscreteDimension aDim)
		{
			lvItems.Items.BeginUpdate();
			string s = default;
			try
			{
				lvItems.Items.Clear();
				for (int i = 0; i <= aDim.DimensionValuesCount - 1; i++)
				{
					aDim.GetDimensionValue(i, ref s);
					// Values pass through AddMask, so duplicates and values with unpaired quotes
					// are dropped, each showing the message.
					AddMask(s);
				}
			}
			finally
			{
				lvItems.Items.EndUpdate();
			}
		}
		
		public void WriteValuesToDimension(TLra_DiscreteDimension aDim)
		{
			// The dimension's values are replaced, not merged.
			aDim.ClearAll();
			for (int i = 0; i <= lvItems.Items.Count - 1; i++)
			{
				aDim.AddDimensionValue(lvItems.Items[i].Caption);
			}
		}
		
		public static bool EditDimensionValues(TLra_DiscreteDimension aDim)
		{
			bool Result;
			// The form has no owner, so the Free in finally is its only release.
			TFormFilterLikeItems F = new TFormFilterLikeItems(null);
			try
			{
				F.ReadValuesFromDimension(aDim);
				Result = F.ShowModal() == (int)Borland.Vcl.TModalResult.mrOk;
				if (Result)
				{
					F.WriteValuesToDimension(aDim);
				}
			}
			finally
			{
				F.Free();
			}
			return Result;
		}
		
		public TFormFilterLikeItems(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[TIdentifier("CreateNew")]
		public TFormFilterLikeItems(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 P1) : base(AOwner, Dummy, P1)
		{
		}
	}
}
