/*
 * Shows a small wait dialog with the application icon, the application title as its caption, and
 * two text lines that callers can change while it is visible.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace LraWaitDlg
{
	[Borland.Delphi.TUnitName("LraWaitDlg")]
	public class TWaitDlg : LraBaseForm.TAForm
	{
		public Borland.Vcl.TImage AppIcon;
		public Borland.Vcl.TLabel TextLabel;
		public Borland.Vcl.TLabel SecondaryLabel;
		public void FormShow(object Sender)
		{
			// Width follows the label's right edge plus a 26-pixel margin, with 400 as the
			// minimum. A label at Left 20 with Width 500 gives 546; with Width 100 it gives 146,
			// which is raised to 400.
			Width = TextLabel.Left + TextLabel.Width + 26;
			if (Width < 400)
			{
				Width = 400;
			}
			Caption = Forms.Application.Title;
		}
		
		public void FormClose(object Sender, ref TCloseAction Action)
		{
			// Restores the default screen cursor whenever the dialog closes.
			Forms.Screen.Cursor = TCursor.crDefault;
		}
		
		public void FormCreate(object Sender)
		{
			// The icon form is owned by this dialog but freed at once; only the copied picture
			// remains.
			AnalysisIconsForm.TAnalysisIconsFrm vAnalysisIconsFrm = new AnalysisIconsForm.TAnalysisIconsFrm(this);
			try
			{
				AppIcon.Picture.Assign(vAnalysisIconsFrm.AnalysisIconLarge.Picture);
			}
			finally
			{
				vAnalysisIconsFrm.Free();
			}
		}
		
		public void FormDeactivate(object Sender)
		{
			// Takes focus back whenever the dialog loses activation while it is enabled and
			// visible.
			if (Enabled && Visible)
			{
				SetFocus();
			}
		}
		
		public void SetTextEx(string aText)
		{
			TextLabel.Caption = aText;
			if (Visible)
			{
				// Update repaints the changed label immediately instead of waiting for the message
				// loop to handle the paint.
				Update();
			}
		}
		
		public void SetSecondText(string aText)
		{
			SecondaryLabel.Caption = aText;
			if (Visible)
			{
				Update();
			}
		}
		static TWaitDlg()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraWaitDlg.Units.LraWaitDlg).TypeHandle);
		}
		public TWaitDlg(System.ComponentModel.Component AOwner) : 
			base((System.ComponentModel.Component) AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TWaitDlg(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 e) : 
			base((System.ComponentModel.Component) AOwner, (int) Dummy, (TCustomForm.__n0be0df517a220723ab663310) e)
		{
		}
	}
		
	//TWaitDlg		
}
