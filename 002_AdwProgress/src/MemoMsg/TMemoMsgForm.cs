/*
 * Modal message box with a caption, two label lines and a memo of lines. Init must fill it before
 * ShowModal, because FormShow checks the memo: an empty memo cancels the dialog at once, otherwise
 * focus goes to the OK button.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using LraBaseForm.Units;
using LraConstants.Units;
using System.ComponentModel;

namespace MemoMsg
{
	[Borland.Delphi.TUnitName("MemoMsg")]
	public class TMemoMsgForm : LraBaseForm.TAForm
	{
		public Borland.Vcl.TLabel Label1;
		
		public Borland.Vcl.TLabel Label2;
		
		public Borland.Vcl.TMemo Memo1;
		
		public Borland.Vcl.TButton OkBtn;
		
		public Borland.Vcl.TImage Image1;
		
		public void FormShow(System.Object Sender)
		{
			if (Memo1.Lines.Count == 0)
			{
				// Setting ModalResult during show ends the modal loop as soon as it starts, so
				// ShowModal returns mrCancel.
				this.ModalResult = Borland.Vcl.TModalResult.mrCancel;
			}
			else try
			{
				// SetFocus raises when the button cannot take focus; the exception is swallowed so
				// showing continues.
				OkBtn.SetFocus();
			}
			catch (System.Exception e)
			{
			}
		}
		
		/// <summary>
		/// An empty title gives the default caption; a non-empty one is the caption. Memo lines are
		/// copied, so MemoLines stays owned by the caller. A null list leaves the memo empty.
		/// </summary>
		public void Init(string FormTitile, string FirstLineText, string SecondLineText, Borland.Vcl.TStringList MemoLines)
		{
			if (string.IsNullOrEmpty(FormTitile))
			{
				Caption = LraConstants.Units.LraConstants.INFORMATION_STR;
			}
			else
			{
				Caption = FormTitile;
			}
			Label1.Caption = FirstLineText;
			Label2.Caption = SecondLineText;
			// Cleared first so a repeated Init replaces the lines instead of appending to them.
			Memo1.Lines.Clear();
			if (MemoLines != null)
			{
				for (
					int i = 0; (i <= MemoLines.Count - 1); i+= 1
				)
				{
					Memo1.Lines.Add(MemoLines[i]);
				}
			}
		}
		static TMemoMsgForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemoMsg.Units.MemoMsg).TypeHandle);
		}
		public TMemoMsgForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TMemoMsgForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 u) : base(AOwner, Dummy, u)
		{
		}
	}
}
