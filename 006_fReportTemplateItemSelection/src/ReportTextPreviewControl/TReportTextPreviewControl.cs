/*
 * Paints three sample paragraphs. The previous and next paragraphs use a fixed gray Arial 8 on
 * white, and the current paragraph between them uses the control's own Font, Color, alignment and
 * optional border. Paint clears the control and then calls WriteText for each paragraph. The
 * canvas pen position serves as a running vertical cursor, which each call advances by the text
 * height, with 10 pixels added between paragraphs. Every property setter stores its value and
 * calls Invalidate, and font changes repaint through FontChanged, so any style change shows on the
 * next paint. The default font is owned here and freed in Destroy.
 */
using Analysis.Reporting;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using System.Drawing.Drawing2D;
using ReportTextPreviewControl.Units;

namespace ReportTextPreviewControl
{
	[Borland.Delphi.TUnitName("ReportTextPreviewControl")]
	public class TReportTextPreviewControl : TGraphicControl
	{
		/// <summary>
		/// Set once Destroy has run, so a second Destroy does nothing.
		/// </summary>
		protected internal bool Disposed_;
		internal string FNextParagraphText;
		internal string FCurrentParagraphText;
		internal string FPrevParagraphText;
		internal TAlignment FFontAlignment;
		/// <summary>
		/// Created and owned by this control; used for the surrounding paragraphs.
		/// </summary>
		internal TFont FDefaultFont;
		internal TAlignment FDefaultFontAlignment;
		internal TColor FBorderColor;
		internal bool FBorderBottom;
		internal bool FBorderTop;
		internal bool FBorderLeft;
		internal bool FBorderRight;
		internal int FBorderWidth;
		internal DashStyle FBorderDashStyle;
		protected override void Paint()
		{
			// ClearCanvas also puts the pen at (5,5), so the first paragraph starts at the top of
			// the text area.
			ClearCanvas();
			PrepareCanvasToDefaultText();
			WriteText(PrevParagraphText, GetDefaultFormat(), false);
			// Leaves a 10-pixel gap; only Y matters, since WriteText takes left and right from the
			// text area.
			Canvas.MoveTo(Canvas.PenPos.X, Canvas.PenPos.Y + 10);
			PrepareCanvasToCurrentText();
			WriteText(CurrentParagraphText, GetCurrentFormat(), true);
			Canvas.MoveTo(Canvas.PenPos.X, Canvas.PenPos.Y + 10);
			PrepareCanvasToDefaultText();
			WriteText(NextParagraphText, GetDefaultFormat(), false);
		}

		internal virtual void SetCurrentParagraphText([In] string Value)
		{
			FCurrentParagraphText = Value;
			Invalidate();
		}

		internal virtual void SetNextParagraphText([In] string Value)
		{
			FNextParagraphText = Value;
			Invalidate();
		}

		internal virtual void SetPrevParagraphText([In] string Value)
		{
			FPrevParagraphText = Value;
			Invalidate();
		}

		internal virtual void SetFontAlignment([In] TAlignment Value)
		{
			FFontAlignment = Value;
			Invalidate();
		}

		internal virtual void SetDefaultFontAlignment([In] TAlignment Value)
		{
			FDefaultFontAlignment = Value;
			Invalidate();
		}

		internal virtual void SetBorderBottom([In] bool Value)
		{
			FBorderBottom = Value;
			Invalidate();
		}

		internal virtual void SetBorderColor([In] TColor Value)
		{
			FBorderColor = Value;
			Invalidate();
		}

		internal virtual void SetBorderDashStyle([In] DashStyle Value)
		{
			FBorderDashStyle = Value;
			Invalidate();
		}

		internal virtual void SetBorderLeft([In] bool Value)
		{
			FBorderLeft = Value;
			Invalidate();
		}

		internal virtual void SetBorderRight([In] bool Value)
		{
			FBorderRight = Value;
			Invalidate();
		}

		internal virtual void SetBorderTop([In] bool Value)
		{
			FBorderTop = Value;
			Invalidate();
		}

		internal virtual void SetBorderWidth([In] int Value)
		{
			FBorderWidth = Value;
			Invalidate();
		}

		internal virtual void WriteText(string aText, uint aFormat, bool aDrawBorder)
		{
			int vTextHeight;
			// The text area is the client rect inset by 5 pixels, with its top moved down to the
			// current pen Y.
			TRect vRect = GetTextAreaText();
			TPoint vPenPos = Canvas.PenPos;
			vRect.Top = vPenPos.Y;
			// This first call, with an extra flag, is used only for its returned height; DrawText
			// takes vRect by ref, so the area is rebuilt below.
			vTextHeight = Windows.DrawText(Canvas.Handle, aText, -1, ref vRect, aFormat | 1024);
			vRect = GetTextAreaText();
			vPenPos = Canvas.PenPos;
			vRect.Top = vPenPos.Y;
			// Example: pen Y of 5 and a 26-pixel-high paragraph give a rect from 5 to 31, so the
			// fill paints the brush colour behind just this paragraph.
			vRect.Bottom = vRect.Top + vTextHeight;
			Canvas.FillRect(vRect);
			Windows.DrawText(Canvas.Handle, aText, -1, ref vRect, aFormat);
			if (aDrawBorder)
			{
				DrawBorder(vRect);
			}
			// Moves the running cursor past this paragraph; Paint then adds its own gap.
			Canvas.MoveTo(Canvas.PenPos.X, Canvas.PenPos.Y + vTextHeight);
		}

		internal virtual void DrawBorder(TRect aRect)
		{
			TPoint vOldPenPos;
			// MoveTo and LineTo move the pen, and WriteText advances from the pen position after
			// the border is drawn, so the pen is restored in finally.
			vOldPenPos = Canvas.PenPos;
			try
			{
				Canvas.Pen.Width = BorderWidth;
				Canvas.Pen.Color = BorderColor;
				// Any other DashStyle value leaves the pen style as it was set before; within
				// Paint that is the solid style set by ClearCanvas.
				switch (BorderDashStyle)
				{
					case DashStyle.DashDot:
						Canvas.Pen.Style = TPenStyle.psDashDot;
						break;
					case DashStyle.DashDotDot:
						Canvas.Pen.Style = TPenStyle.psDashDotDot;
						break;
					case DashStyle.Dash:
						Canvas.Pen.Style = TPenStyle.psDash;
						break;
					case DashStyle.Solid:
						Canvas.Pen.Style = TPenStyle.psSolid;
						break;
					case DashStyle.Dot:
						Canvas.Pen.Style = TPenStyle.psDot;
						break;
				}
				// Each side is drawn separately, so any combination of the four sides can be on.
				if (BorderBottom)
				{
					Canvas.MoveTo(aRect.Left, aRect.Bottom);
					Canvas.LineTo(aRect.Right, aRect.Bottom);
				}
				if (BorderTop)
				{
					Canvas.MoveTo(aRect.Left, aRect.Top);
					Canvas.LineTo(aRect.Right, aRect.Top);
				}
				if (BorderLeft)
				{
					Canvas.MoveTo(aRect.Left, aRect.Bottom);
					Canvas.LineTo(aRect.Left, aRect.Top);
				}
				if (BorderRight)
				{
					Canvas.MoveTo(aRect.Right, aRect.Bottom);
					Canvas.LineTo(aRect.Right, aRect.Top);
				}
			}
			finally
			{
				Canvas.PenPos = vOldPenPos;
			}
		}

		internal virtual void PrepareCanvasToDefaultText()
		{
			// The previous and next paragraphs always use the default font on white, whatever the
			// current style is.
			Canvas.Font = DefaultFont;
			Canvas.Brush.Color = TColor.clWhite;
		}

		internal virtual void PrepareCanvasToCurrentText()
		{
			Canvas.Font = Font;
			// Color is the background colour assigned from the toolbar, so only the current
			// paragraph shows it.
			Canvas.Brush.Color = Color;
		}

		internal virtual void ClearCanvas()
		{
			TRect vRect;
			// Resets the cursor that WriteText uses, so repeated paints start at the same place.
			Canvas.MoveTo(5, 5);
			Canvas.Brush.Color = TColor.clWhite;
			vRect = GetClientRect();
			Canvas.FillRect(vRect);
			Canvas.Pen.Color = TColor.clBtnShadow;
			Canvas.Pen.Width = 1;
			Canvas.Pen.Style = TPenStyle.psSolid;
			// Draws a one-pixel button-shadow frame around the whole client area.
			Canvas.Rectangle(vRect.Left, vRect.Top, vRect.Right, vRect.Bottom);
		}

		internal virtual uint GetDefaultFormat()
		{
			// With no alignment flag, these paragraphs use DrawText's default left alignment.
			uint Result = (uint)(Windows.DT_WORDBREAK);
			return Result;
		}

		internal virtual uint GetCurrentFormat()
		{
			uint Result = (uint)(Windows.DT_WORDBREAK);
			// Example: taCenter gives DT_WORDBREAK | DT_CENTER, so the current paragraph wraps and
			// is centred; any other value keeps word break only.
			switch (FontAlignment)
			{
				case TAlignment.taLeftJustify:
					Result = Result | (uint)(Windows.DT_LEFT);
					break;
				case TAlignment.taRightJustify:
					Result = Result | (uint)(Windows.DT_RIGHT);
					break;
				case TAlignment.taCenter:
					Result = Result | (uint)(Windows.DT_CENTER);
					break;
			}
			return Result;
		}

		internal virtual TRect GetTextAreaText()
		{
			// Example: a 200×100 client area gives the rect (5,5)-(195,95).
			TRect Result = GetClientRect();
			Result.Left = Result.Left + 5;
			Result.Top = Result.Top + 5;
			Result.Right = Result.Right - 5;
			Result.Bottom = Result.Bottom - 5;
			return Result;
		}

		internal virtual void FontChanged(object Sender)
		{
			Invalidate();
		}

		public TReportTextPreviewControl(Component AOwner) :base(AOwner)
		{
			FDefaultFont = new TFont();
			FDefaultFont.Name = "Arial";
			FDefaultFont.Size = 8;
			FDefaultFont.Color = TColor.clGray;
			FDefaultFont.Style = default(TFontStyles);
			// Both fonts repaint on change, so filling Font from the toolbar takes effect without
			// going through a property setter.
			FDefaultFont.OnChange = FontChanged;
			Font.OnChange = FontChanged;
			BorderColor = TColor.clBlack;
			BorderWidth = 1;
			BorderBottom = false;
			BorderTop = false;
			BorderLeft = false;
			BorderRight = false;
			BorderDashStyle = DashStyle.Solid;
			// The sample paragraph texts come from resource strings and can be replaced through
			// the three paragraph properties.
			FPrevParagraphText = Borland.Delphi.Units.System.LoadResString(typeof(Units.ReportTextPreviewControl), "ReportTextPreviewControl:TReportTextPreviewControl.Create:PREV_PARA");
			FCurrentParagraphText = Borland.Delphi.Units.System.LoadResString(typeof(Units.ReportTextPreviewControl), "ReportTextPreviewControl:TReportTextPreviewControl.Create:CUR_PARA");
			FNextParagraphText = Borland.Delphi.Units.System.LoadResString(typeof(Units.ReportTextPreviewControl), "ReportTextPreviewControl:TReportTextPreviewControl.Create:NEXT_PARA");
		}

		public override void Destroy()
		{
			if (!Disposed_)
			{
				// The control owns FDefaultFont, so it frees it before the inherited teardown.
				FDefaultFont.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public string PrevParagraphText
		{
			get
			{
				string Result = FPrevParagraphText;
				return Result;
			}
			[param: In]
			set
			{
				SetPrevParagraphText(value);
			}
		}

		[Browsable(false)]
		public string NextParagraphText
		{
			get
			{
				string Result = FNextParagraphText;
				return Result;
			}
			[param: In]
			set
			{
				SetNextParagraphText(value);
			}
		}

		[Browsable(false)]
		public string CurrentParagraphText
		{
			get
			{
				string Result = FCurrentParagraphText;
				return Result;
			}
			[param: In]
			set
			{
				SetCurrentParagraphText(value);
			}
		}

		[Browsable(false)]
		public TAlignment FontAlignment
		{
			get
			{
				TAlignment Result = FFontAlignment;
				return Result;
			}
			[param: In]
			set
			{
				SetFontAlignment(value);
			}
		}

		[Browsable(false)]
		public TAlignment DefaultFontAlignment
		{
			get
			{
				TAlignment Result = FDefaultFontAlignment;
				return Result;
			}
			[param: In]
			set
			{
				SetDefaultFontAlignment(value);
			}
		}

		[Browsable(false)]
		public TColor BorderColor
		{
			get
			{
				TColor Result = FBorderColor;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderColor(value);
			}
		}

		[Browsable(false)]
		public int BorderWidth
		{
			get
			{
				int Result = FBorderWidth;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderWidth(value);
			}
		}

		[Browsable(false)]
		public bool BorderBottom
		{
			get
			{
				bool Result = FBorderBottom;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderBottom(value);
			}
		}

		[Browsable(false)]
		public bool BorderTop
		{
			get
			{
				bool Result = FBorderTop;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderTop(value);
			}
		}

		[Browsable(false)]
		public bool BorderLeft
		{
			get
			{
				bool Result = FBorderLeft;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderLeft(value);
			}
		}

		[Browsable(false)]
		public bool BorderRight
		{
			get
			{
				bool Result = FBorderRight;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderRight(value);
			}
		}

		[Browsable(false)]
		public DashStyle BorderDashStyle
		{
			get
			{
				DashStyle Result = FBorderDashStyle;
				return Result;
			}
			[param: In]
			set
			{
				SetBorderDashStyle(value);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new TFont get_Font()
		{
			TFont Result = base.Font;
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		}

		[Browsable(false)]
		public TFont DefaultFont
		{
			get
			{
				TFont Result = FDefaultFont;
				return Result;
			}
		}

		static TReportTextPreviewControl()
		{
			// Runs the static initialisation of the unit class before this control type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ReportTextPreviewControl).TypeHandle);
		}
	}
}
