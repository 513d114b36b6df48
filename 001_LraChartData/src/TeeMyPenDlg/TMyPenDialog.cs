/*
 * Dialog that edits a pen in place: style, width and colour, plus visibility and a small-dots
 * style for chart pens. Changes go straight to ThePen as each control changes. FormShow snapshots
 * the pen into BackupPen, BCancelClick copies that snapshot back, and FormClose frees it. The
 * style combo is owner-drawn, and each row shows a line sample in the pen's colour.
 */
using Borland.Delphi;
using Borland.Vcl;
using LraBaseForm;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TeeMyPenDlg
{
	[Borland.Delphi.TUnitName("TeeMyPenDlg")]
	public class TMyPenDialog : TAForm
	{
		public global::Borland.Vcl.TCheckBox CBVisible;

		public global::Borland.Vcl.TEdit SEWidth;

		public global::Borland.Vcl.TLabel LWidth;

		public global::Borland.Vcl.TButton BOk;

		public global::Borland.Vcl.TButton BCancel;

		public global::Borland.Vcl.TUpDown UDWidth;

		public global::Borland.Vcl.TLabel Label1;

		public global::Borland.Vcl.TComboBox CBStyle;

		public global::TeCanvas.TButtonColor BColor;

		/// <summary>
		/// Snapshot taken in FormShow; its Visible value is set explicitly after Assign.
		/// </summary>
		internal global::TeCanvas.TChartPen BackupPen;

		public global::Borland.Vcl.TPen ThePen;

		public void FormShow(object Sender)
		{
			BackupPen = new global::TeCanvas.TChartPen(null);
			if (ThePen != null)
			{
				BackupPen.Assign(ThePen);
				if (ThePen is global::TeCanvas.TChartPen)
				{
					CBVisible.Checked = (ThePen as global::TeCanvas.TChartPen).Visible;
					BackupPen.Visible = CBVisible.Checked;
					// The small-dots entry is appended last, and only on Windows NT; CBStyleChange
					// recognises it as the final item.
					if (global::TeCanvas.Units.TeCanvas.IsWindowsNT)
					{
						CBStyle.Items.Add(global::TeeConst.Units.TeeConst.TeeMsg_SmallDotsPen);
					}
					// Small dots selects the last item and disables the width controls. Otherwise
					// the item index is the pen's TPenStyle value.
					if ((ThePen as global::TeCanvas.TChartPen).SmallDots)
					{
						CBStyle.ItemIndex = checked(CBStyle.Items.Count - 1);
						UDWidth.Enabled = false;
						SEWidth.Enabled = false;
					}
					else
					{
						CBStyle.ItemIndex = (int)ThePen.Style;
					}
				}
				else
				{
					// Pens that aren't TChartPen get no visibility option, so the checkbox is
					// hidden.
					CBVisible.Visible = false;
					CBStyle.ItemIndex = (int)ThePen.Style;
				}
				UDWidth.Position = (short)ThePen.Width;
				EnablePenStyle();
				BColor.LinkProperty(ThePen, "Color");
			}
			global::TeeProcs.Units.TeeProcs.TeeTranslateControl(this);
		}

		public void SEWidthChange(object Sender)
		{
			// Writes to the pen only while the form is showing.
			if (Showing)
			{
				ThePen.Width = (int)UDWidth.Position;
				EnablePenStyle();
			}
		}

		public void CBVisibleClick(object Sender)
		{
			if (Showing)
			{
				(ThePen as global::TeCanvas.TChartPen).Visible = CBVisible.Checked;
			}
		}

		public void BCancelClick(object Sender)
		{
			ThePen.Assign(BackupPen);
			if (ThePen is global::TeCanvas.TChartPen)
			{
				(ThePen as global::TeCanvas.TChartPen).Visible = BackupPen.Visible;
				// Raises the pen's change event directly so its listeners see the restored values.
				if (ThePen.OnChange != null)
				{
					ThePen.OnChange(this);
				}
			}
			ModalResult = global::Borland.Vcl.TModalResult.mrCancel;
		}

		public void FormClose(object Sender, ref global::Borland.Vcl.TCloseAction Action)
		{
			BackupPen.Free();
		}

		public void CBStyleChange(object Sender)
		{
			bool flag;
			// On Windows NT, the last item means small dots. Otherwise the item index is cast
			// straight to TPenStyle, which relies on the combo listing styles in enum order.
			if (ThePen is global::TeCanvas.TChartPen && global::TeCanvas.Units.TeCanvas.IsWindowsNT && CBStyle.ItemIndex == CBStyle.Items.Count - 1)
			{
				(ThePen as global::TeCanvas.TChartPen).SmallDots = true;
				flag = false;
			}
			else
			{
				flag = true;
				ThePen.Style = (global::Borland.Vcl.TPenStyle)CBStyle.ItemIndex;
				if (ThePen is global::TeCanvas.TChartPen)
				{
					(ThePen as global::TeCanvas.TChartPen).SmallDots = false;
				}
			}
			UDWidth.Enabled = flag;
			SEWidth.Enabled = flag;
		}

		public void CBStyleDrawItem(global::Borland.Vcl.TWinControl Control, int Index, global::Borland.Vcl.TRect Rect, global::Borland.Vcl.TOwnerDrawState State)
		{
			global::Borland.Vcl.TControlCanvas canvas = CBStyle.Canvas as global::Borland.Vcl.TControlCanvas;
			canvas.FillRect(Rect);
			// The last row keeps whatever style the canvas pen already has.
			if (Index != checked(CBStyle.Items.Count - 1))
			{
				canvas.Pen.Style = (global::Borland.Vcl.TPenStyle)Index;
			}
			canvas.Pen.Color = ThePen.Color;
			global::Borland.Vcl.TColor color;
			// The background is a fixed system colour for selected rows and the combo's own colour
			// otherwise. If the pen colour equals that background, the sample switches to one of
			// two fixed colours so it stays visible.
			if (((int)State & 1) != 0)
			{
				color = (global::Borland.Vcl.TColor)(-16777203);
			}
			else
			{
				color = CBStyle.Color;
			}
			if ((int)canvas.Pen.Color == global::Borland.Vcl.Units.Graphics.ColorToRGB(color))
			{
				if (canvas.Pen.Color == (global::Borland.Vcl.TColor)16777215)
				{
					canvas.Pen.Color = (global::Borland.Vcl.TColor)0;
				}
				else
				{
					canvas.Pen.Color = (global::Borland.Vcl.TColor)16777215;
				}
			}
			// The sample line runs from Left+2 to Left+30 at Top+8, and the caption starts at
			// Left+34.
			canvas.MoveTo(checked(Rect.Left + 2), checked(Rect.Top + 8));
			canvas.LineTo(checked(Rect.Left + 30), checked(Rect.Top + 8));
			canvas.Brush.Style = global::Borland.Vcl.TBrushStyle.bsClear;
			canvas.UpdateTextFlags();
			canvas.TextOut(checked(Rect.Left + 34), checked(Rect.Top + 2), CBStyle.Items.get_Strings(Index));
		}

		public void BColorClick(object Sender)
		{
			// Repaints so the samples pick up the new colour, which CBStyleDrawItem reads from
			// ThePen.Color.
			CBStyle.Repaint();
		}

		internal void EnablePenStyle()
		{
			// Off Windows NT, the style can be chosen only when the width is 1.
			if (!global::TeCanvas.Units.TeCanvas.IsWindowsNT)
			{
				CBStyle.Enabled = (ThePen.Width == 1);
			}
		}

		static TMyPenDialog()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::TeeMyPenDlg.Units.TeeMyPenDlg).TypeHandle);
		}

		public TMyPenDialog(global::System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		[Borland.Delphi.TIdentifier("CreateNew")]
		public TMyPenDialog(global::System.ComponentModel.Component AOwner, [Optional][DefaultParameterValue(0)] int Dummy, [In][Optional][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 CreateMode)
			: base(AOwner, Dummy, CreateMode)
		{
		}
	}
}
