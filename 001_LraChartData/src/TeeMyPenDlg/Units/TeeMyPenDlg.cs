/*
 * Static helpers for TeeChart editor dialogs. They cover editing a chart pen in a modal dialog,
 * toggling the visibility of many controls, yes/no and delete confirmations, and embedding a
 * borderless form inside a parent control. They also fill a list with value-format strings, load
 * the arrow bitmaps, and move list items with their attached objects.
 */
using System;
using System.Drawing;
using Borland.Vcl;
using System.ComponentModel;
using TeeProcs.Units;
using Borland.Vcl.Units;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Delphi;
using TeeConst.Units;
using TeCanvas;


namespace TeeMyPenDlg.Units
{
	using Classes = Borland.Vcl.Units.Classes;
	using Controls = Borland.Vcl.Units.Controls;
	using Dialogs = Borland.Vcl.Units.Dialogs;
	using Forms = Borland.Vcl.Units.Forms;
	using Graphics = Borland.Vcl.Units.Graphics;
	using LraBaseForm = LraBaseForm.Units.LraBaseForm;
	using Math = Borland.Vcl.Units.Math;
	using Messages = Borland.Vcl.Units.Messages;
	using StdCtrls = Borland.Vcl.Units.StdCtrls;
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using System = Borland.Delphi.Units.System;
	using TeCanvas = TeCanvas.Units.TeCanvas;
	using TeeConst = TeeConst.Units.TeeConst;
	using TeeProcs = TeeProcs.Units.TeeProcs;
	using Windows = Borland.Vcl.Units.Windows;
	
	public sealed class TeeMyPenDlg
	{
		/// <summary>
		/// Returns true only when the dialog closes with OK. The finally block frees the dialog
		/// even if ShowModal throws.
		/// </summary>
		public static bool MyEditChartPen(Component AOwner, TChartPen ChartPen)
		{
			bool Result;
			TMyPenDialog PenDialog;
			
			PenDialog = new TMyPenDialog(AOwner);
			try
			{
				PenDialog.ThePen = ChartPen;
				Result = ((TCustomForm)PenDialog).ShowModal() == Controls.mrOk;
			}
			finally
			{
				((TControl)PenDialog).Free();
			}
			
			return Result;
		}
		
		/// <summary>
		/// A null array does nothing. Calling with no controls passes an empty array, so the loop
		/// does not run.
		/// </summary>
		public static void ShowControls(bool Show, [In] params TControl[] AControls)
		{
			if (AControls != null)
			foreach (var AControl in AControls)
			AControl.Visible = Show;
		}
		
		public static bool TeeYesNo([In] string Message)
		{
			bool Result;
			
			// The screen cursor is reset first, so any busy cursor is not left showing over the
			// question.
			Forms.Screen.Cursor = Controls.crDefault;
			Result = Dialogs.MessageDlg(Message, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == Controls.mrYes;
			
			return Result;
		}
		
		public static bool TeeYesNoDelete([In] string Message)
		{
			bool Result;
			
			// Message is inserted into the TeeMsg_SureToDelete template, and the answer comes from
			// TeeYesNo.
			Result = TeeYesNo(SysUtils.Format(TeeConst.TeeMsg_SureToDelete, new object[] {Message}));
			
			return Result;
		}
		
		/// <summary>
		/// The parent is made visible while the form is translated and shown, then put back to its
		/// previous visibility.
		/// </summary>
		public static void AddFormTo(TForm AForm, TWinControl AParent, object ATag)
		{
			bool ParentWasVisible;
			
			AForm.Position = TPosition.poDesigned;
			AForm.BorderStyle = TFormBorderStyle.bsNone;
			AForm.BorderIcons = new TBorderIcons();
			((TControl)AForm).Tag = ATag;
			((TControl)AForm).Parent = AParent;
			ParentWasVisible = ((TControl)((TControl)AForm).Parent).Visible;
			((TControl)((TControl)AForm).Parent).Visible = true;
			((TCustomForm)AForm).Left = 4;
			((TCustomForm)AForm).Top = Math.Min(4, global::System.Math.Abs(((TControl)AParent).ClientHeight - AForm.ClientHeight)/2);
			TeeProcs.TeeTranslateControl(AForm);
			((TCustomForm)AForm).Show();
			((TControl)((TControl)AForm).Parent).Visible = ParentWasVisible;
		}
		
		public static void AddDefaultValueFormats(TStrings AItems)
		{
			// The first entry is the translatable default-format label; the rest are literal
			// format strings.
			AItems.Add(TeeConst.TeeMsg_DefValueFormat);
			AItems.Add("0");	/* No translation required. */
			AItems.Add("0.0");	/* No translation required. */
			AItems.Add("0.#");	/* No translation required. */
			AItems.Add("#.#");	/* No translation required. */
			AItems.Add("#,##0.00;(#,##0.00)");	/* No translation required. */
			AItems.Add("00e-0");	/* No translation required. */
			AItems.Add("#.0 \"x10\" E+0");	/* No translation required. */
			AItems.Add("#.# x10E-#");	/* No translation required. */
		}
		
		public static void TeeLoadArrowBitmaps(TBitmap AUp, TBitmap ADown)
		{
			TeeProcs.TeeLoadBitmap(AUp, "TEEARROWUP", "");	/* No translation required. */
			TeeProcs.TeeLoadBitmap(ADown, "TEEARROWDOWN", "");	/* No translation required. */
		}
		
		public static void MoveList(TCustomListBox Source, TCustomListBox Dest)
		{
			int Index;
			
			// Selected items are first appended to Dest in order, with their objects, and then
			// removed from Source.
			for (int I = 0, _ref0 = Source.Items.Count - 1; I <= _ref0; I++)
			if (Source.get_Selected(I))
			Dest.Items.AddObject(Source.Items.get_Strings(I), Source.Items.get_Objects(I));
			Index = 0;
			// Index advances only when an item is kept. A deletion shifts the next item into the
			// same slot, and that item is checked next.
			while (Index < Source.Items.Count)
			{
				if (Source.get_Selected(Index))
				Source.Items.Delete(Index);
				else
				Index++;
			}
		}
		
		/// <summary>
		/// Every string is appended to Dest with its object, and then Source is emptied.
		/// </summary>
		public static void MoveListAll(TStrings Source, TStrings Dest)
		{
			for (int I = 0, _ref0 = Source.Count - 1; I <= _ref0; I++)
			Dest.AddObject(Source.get_Strings(I), Source.get_Objects(I));
			Source.Clear();
		}
	}
}
