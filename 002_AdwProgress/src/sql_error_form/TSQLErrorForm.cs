/*
 * Error dialog that lists an exception's class name, its message and an optional extra note in a
 * memo. ShowError builds, fills, shows and frees one form in a single call, and ShowModal is
 * overridden so that in COM server mode nothing is shown.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using LraBaseForm.Units;
using LraConstants.Units;
using System.ComponentModel;

namespace sql_error_form
{
	[Borland.Delphi.TUnitName("sql_error_form")]
	public class TSQLErrorForm : LraBaseForm.TAForm
	{
		public Borland.Vcl.TLabel Label1;
		
		public Borland.Vcl.TPanel Panel1;
		
		public Borland.Vcl.TMemo SqlMemo;
		
		public Borland.Vcl.TButton CloseButton;
		
		public void CloseButtonClick(System.Object Sender)
		{
			this.Close();
		}
		
		public override int ShowModal()
		{
			int Result;
			Result = 0;
			// In COM server mode the form is not shown and 1 is returned.
			if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
			{
				Result = base.ShowModal();
			}
			else
			{
				Result = 1;
			}
			return Result;
		}
		
		public void AddMessage(string aMessage)
		{
			SqlMemo.Lines.Add(aMessage);
		}
		
		public void AddError(System.Exception aErr, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue("")] string aMessage)
		{
			// BeginUpdate and EndUpdate bracket the adds so the memo updates once; the finally
			// keeps EndUpdate paired even if an add throws.
			SqlMemo.Lines.BeginUpdate();
			try
			{
				// An InvalidOperationException with message "x" and aMessage "y" gives four lines:
				// the class line, "x", a blank line and "y"; with an empty aMessage only the first
				// two.
				AddMessage(("Exception of class: " + aErr.GetType().Name + " with message: "));
				AddMessage(aErr.Message);
				if (!string.IsNullOrEmpty(aMessage))
				{
					AddMessage("");
					AddMessage(aMessage);
				}
			}
			finally
			{
				SqlMemo.Lines.EndUpdate();
			}
		}
		
		[Borland.Delphi.TMethod(4u)]
		public static void ShowError(System.Object Self, System.Exception aErr, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue("")] string aMessage)
		{
			// Owned by Application but freed explicitly in the finally block, even when AddError
			// or ShowModal throws.
			TSQLErrorForm _SQLErrorForm = new TSQLErrorForm(Borland.Vcl.Units.Forms.Application);
			try
			{
				_SQLErrorForm.AddError(aErr, aMessage);
				_SQLErrorForm.ShowModal();
			}
			finally
			{
				_SQLErrorForm.Free();
			}
		}
		static TSQLErrorForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(sql_error_form.Units.sql_error_form).TypeHandle);
		}
		public TSQLErrorForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TSQLErrorForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 u) : base(AOwner, Dummy, u)
		{
		}
	}
}
