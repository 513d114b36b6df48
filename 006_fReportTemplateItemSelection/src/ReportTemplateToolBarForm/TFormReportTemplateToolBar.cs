/*
 * A floating formatting toolbar for report template items, built on a VCL cool bar whose bands
 * hold font, colour, border and macro-tag controls. Callers push a style into the controls with
 * the SetStyle* and SetDelphiFont methods, and read the user's choices back with the matching Get*
 * methods. Each control change is reported back to the caller as an element id plus the new value,
 * through the event property the caller assigned. The AlignFor* methods choose which bands are
 * shown and lay them out for the kind of item being edited; each first resets all bands, then sets
 * visibility, then positions.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Units;
using cxFontNameComboBox;
using cxDropDownEdit;
using cxEdit;
using cxColorComboBox;
using cxImageComboBox;
using ButtonHandler;
using Analysis.Reporting;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ReportTemplateToolBarForm
{
	[TUnitName("ReportTemplateToolBarForm")]
	public class TFormReportTemplateToolBar : TForm
	{
		/// <summary>
		/// Bands of this cool bar are looked up by the control they host, so renaming or
		/// re-parenting pnFontName, tbFontStyle, pnFontColor, pnBackColor, tbTag, pnBorders or
		/// pnBorderStyle changes what GetToolBand finds.
		/// </summary>
		public TCoolBar CoolBar;

		public TPanel pnFontName;

		public TPanel pnFontColor;

		public TPanel pnBackColor;

		public TPanel pnBorders;

		public TPanel pnBorderStyle;

		public TToolBar tbFontStyle;

		public TToolButton btnBold;

		public TToolButton btnItalic;

		public TToolButton btnUnderline;

		public TToolButton ToolButton4;

		public TToolButton btnAlignLeft;

		public TToolButton btnAlignCenter;

		public TToolButton btnAlignRight;

		public TImageList ImagesFontStyle;

		public TcxFontNameComboBox cbFontName;

		public TcxComboBox cbFontSize;

		public TImageList ImagesCommon;

		public TcxColorComboBox cbFontColor;

		public TcxColorComboBox cbBackColor;

		public TToolBar tbTag;

		public TToolButton ToolButton1;

		public TPopupMenu ppmAddTag;

		public TMenuItem mnuFirstName;

		public TMenuItem mnuSurname;

		public TMenuItem mnuJobTitle;

		public TMenuItem mnuOrganization;

		public TMenuItem mnuDate;

		public TMenuItem mnuTime;

		public TPanel pnBorder;

		public TToolBar ToolBar2;

		public TToolButton tbBorderBottom;

		public TToolButton tbBorderTop;

		public TToolButton tbBorderLeft;

		public TToolButton tbBorderRight;

		public TImageList ImageBorder;

		public TLabel labBorderWidth;

		public TcxImageComboBox boxBorderWidth;

		public TImageList ImageListLineWidth;

		public TImageList ImageListLineStyle;

		public TLabel labBorderStyle;

		public TcxImageComboBox boxBorderStyle;

		public TLabel labBorderColor;

		public TcxColorComboBox boxBorderColor;

		public TMenuItem mnuReportTitle;

		public TMenuItem mnuPageNumber;

		public TMenuItem mnuTotalPageCount;

		public TMenuItem N1;

		public TMenuItem N2;

		/// <summary>
		/// Assigned through OnSetDefaultFontName and raised from SetSameFontFace with the currently
		/// selected font name.
		/// </summary>
		internal TSetDefaultFontNameEvent FOnSetDefaultFontName;

		/// <summary>
		/// Single handler for every control change; ElementChanged passes it the sender, the
		/// element id and the value read back from the controls.
		/// </summary>
		internal TElementChangedEvent FOnElementChanged;

		/// <summary>
		/// Raised by InsertMacroText with the bracketed placeholder text of the chosen tag menu
		/// item.
		/// </summary>
		internal TInsertMacroTextEvent FOnInsertMacroText;

		/// <summary>
		/// Extra button added to the font-name combo box in FormCreate and exposed read-only
		/// through SameFontFaceButton.
		/// </summary>
		internal TcxEditButton FSameFontFaceButton;

		/// <summary>
		/// Adds a button to the font-name editor, drawn with image 0 of ImagesCommon, whose clicks
		/// go to SetSameFontFace; the returned button is kept for the SameFontFaceButton property.
		/// </summary>
		public void FormCreate(object Sender)
		{
			FSameFontFaceButton = TButtonHandler.AddButton(TButtonHandler.TMeta.Instance, cbFontName.Properties, new TcxEditButtonClickEvent(SetSameFontFace), ImagesCommon, 0);
		}

		/// <summary>
		/// Change handlers re-read the value through the public property rather than from Sender,
		/// so the value reported is the one GetFontName, GetFontSize and the other getters compute,
		/// including their fallbacks.
		/// </summary>
		public void cbFontNamePropertiesChange(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teFontName, FontName);
		}

		public void cbFontSizePropertiesChange(object Sender)
		{
			// Reports FontSize, so text that is not a whole number arrives as the fallback 10 from
			// GetFontSize.
			ElementChanged(TFormReportTemplateToolBarElement.teFontSize, FontSize);
		}

		public void btnBoldClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teFontBold, IsFontBold);
		}

		public void btnItalicClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teFontItalic, IsFontItalic);
		}

		public void btnUnderlineClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teFontUnderline, IsFontUnderline);
		}

		/// <summary>
		/// Reports FontHorizAlignment, which is worked out from all three alignment buttons, not
		/// only the left one.
		/// </summary>
		public void btnAlignLeftClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teFontAlignment, FontHorizAlignment);
		}

		public void cbFontColorPropertiesChange(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teFontColor, FontColor);
		}

		public void cbBackColorPropertiesChange(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teBackgroundColor, BackgroundColor);
		}

		/// <summary>
		/// Each tag menu item inserts a fixed bracketed placeholder; the text is passed unchanged
		/// to the OnInsertMacroText handler.
		/// </summary>
		public void mnuFirstNameClick(object Sender)
		{
			InsertMacroText("[First Name]");
		}

		public void mnuSurnameClick(object Sender)
		{
			InsertMacroText("[Surname]");
		}

		public void mnuJobTitleClick(object Sender)
		{
			InsertMacroText("[Job Title]");
		}

		public void mnuOrganizationClick(object Sender)
		{
			InsertMacroText("[Organization]");
		}

		public void mnuDateClick(object Sender)
		{
			InsertMacroText("[Date]");
		}

		public void mnuTimeClick(object Sender)
		{
			InsertMacroText("[Time]");
		}

		public void boxBorderWidthPropertiesChange(object Sender)
		{
			// Reports the 1-based width from GetBorderWidth, never the raw item index.
			ElementChanged(TFormReportTemplateToolBarElement.teBorderWidth, BorderWidth);
		}

		public void tbBorderBottomClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teBorderBottom, BorderBottom);
		}

		public void tbBorderTopClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teBorderTop, BorderTop);
		}

		public void tbBorderLeftClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teBorderLeft, BorderLeft);
		}

		public void tbBorderRightClick(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teBorderRight, BorderRight);
		}

		public void boxBorderColorPropertiesChange(object Sender)
		{
			ElementChanged(TFormReportTemplateToolBarElement.teBorderColor, BorderColor);
		}

		public void boxBorderStylePropertiesChange(object Sender)
		{
			// Reports the dash style cast from the style box's item index in GetBorderDashStyle.
			ElementChanged(TFormReportTemplateToolBarElement.teBorderStyle, BorderDashStyle);
		}

		public void mnuReportTitleClick(object Sender)
		{
			InsertMacroText("[Report Title]");
		}

		public void mnuPageNumberClick(object Sender)
		{
			InsertMacroText("[Page Number]");
		}

		public void mnuTotalPageCountClick(object Sender)
		{
			InsertMacroText("[Total Page Count]");
		}

		/// <summary>
		/// Acts only for the editor button at index 1, only when a font is selected in the list
		/// (ItemIndex is -1 otherwise), and only when a handler is assigned; every other case does
		/// nothing.
		/// </summary>
		internal void SetSameFontFace(object Sender, int AButtonIndex)
		{
			if (AButtonIndex == 1 && cbFontName.ItemIndex >= 0 && FOnSetDefaultFontName != null)
			{
				FOnSetDefaultFontName(this, cbFontName.FontName);
			}
		}

		/// <summary>
		/// Does nothing when no handler is assigned, so control changes made before
		/// OnElementChanged is set are not reported.
		/// </summary>
		internal void ElementChanged(TFormReportTemplateToolBarElement aElement, object aNewValue)
		{
			if (FOnElementChanged != null)
			{
				FOnElementChanged(this, aElement, aNewValue);
			}
		}

		/// <summary>
		/// Does nothing when no handler is assigned.
		/// </summary>
		internal void InsertMacroText(string aText)
		{
			if (FOnInsertMacroText != null)
			{
				FOnInsertMacroText(this, aText);
			}
		}

		internal string GetFontName()
		{
			string result = cbFontName.FontName;
			return result;
		}

		internal int GetFontSize()
		{
			int result;
			try
			{
				// StrToInt raises on text that is not a whole number, which the catch below turns
				// into a default.
				result = SysUtils.StrToInt(cbFontSize.Text);
			}
			catch (System.Exception)
			{
				// Any parse failure gives 10: for example empty text or "abc" yields 10, while
				// "12" yields 12.
				result = 10;
			}
			return result;
		}

		internal bool GetIsFontBold()
		{
			bool result = btnBold.Down;
			return result;
		}

		internal bool GetIsFontItalic()
		{
			bool result = btnItalic.Down;
			return result;
		}

		internal bool GetIsFontUnderline()
		{
			bool result = btnUnderline.Down;
			return result;
		}

		/// <summary>
		/// Buttons are checked in the order left, center, right, so the first one down wins; with
		/// none down the result is haLeft.
		/// </summary>
		internal Analysis.Reporting.StyleFontHorizAlignment GetFontHorizAlignment()
		{
			Analysis.Reporting.StyleFontHorizAlignment result;
			if (btnAlignLeft.Down)
			{
				result = Analysis.Reporting.StyleFontHorizAlignment.haLeft;
				return result;
			}
			else if (btnAlignCenter.Down)
			{
				result = Analysis.Reporting.StyleFontHorizAlignment.haCenter;
				return result;
			}
			else
			{
				if (btnAlignRight.Down)
				{
					result = Analysis.Reporting.StyleFontHorizAlignment.haRight;
					return result;
				}
				else
				{
					result = Analysis.Reporting.StyleFontHorizAlignment.haLeft;
					return result;
				}
			}
		}

		/// <summary>
		/// ColorValue is a Delphi TColor and is converted to a System.Drawing.Color; the Delphi*
		/// properties skip this conversion.
		/// </summary>
		internal System.Drawing.Color GetBackgroundColor()
		{
			System.Drawing.Color result = Units.ReportTemplateToolBarForm.DelphiColorToNET(cbBackColor.ColorValue);
			return result;
		}

		internal System.Drawing.Color GetFontColor()
		{
			System.Drawing.Color result = Units.ReportTemplateToolBarForm.DelphiColorToNET(cbFontColor.ColorValue);
			return result;
		}

		/// <summary>
		/// The width box's item index is 0-based and widths are 1-based: index 2 gives width 3.
		/// </summary>
		internal int GetBorderWidth()
		{
			int result = boxBorderWidth.ItemIndex + 1;
			// No selection (index -1) gives 0, which is raised to 1, so the result is at least 1.
			if (result <= 0)
			{
				result = 1;
			}
			return result;
		}

		internal bool GetBorderBottom()
		{
			bool result = tbBorderBottom.Down;
			return result;
		}

		internal bool GetBorderLeft()
		{
			bool result = tbBorderLeft.Down;
			return result;
		}

		internal bool GetBorderRight()
		{
			bool result = tbBorderRight.Down;
			return result;
		}

		internal bool GetBorderTop()
		{
			bool result = tbBorderTop.Down;
			return result;
		}

		internal System.Drawing.Color GetBorderColor()
		{
			System.Drawing.Color result = Units.ReportTemplateToolBarForm.DelphiColorToNET(boxBorderColor.ColorValue);
			return result;
		}

		/// <summary>
		/// The style box's item index is used directly as the DashStyle value: index 0 is Solid, 1
		/// Dash, 2 Dot, 3 DashDot, 4 DashDotDot.
		/// </summary>
		internal System.Drawing.Drawing2D.DashStyle GetBorderDashStyle()
		{
			int Index = boxBorderStyle.ItemIndex;
			System.Drawing.Drawing2D.DashStyle result;
			// No selection (index -1) falls back to Solid instead of casting a negative value.
			if (Index < 0) result = System.Drawing.Drawing2D.DashStyle.Solid;
			else result = (System.Drawing.Drawing2D.DashStyle)Index;
			return result;
		}

		/// <summary>
		/// Starts from Regular (no flags) and adds one flag for each pressed button; Strikeout is
		/// never set.
		/// </summary>
		internal FontStyle GetFontStyle()
		{
			FontStyle result = FontStyle.Regular;
			if (btnBold.Down)
			{
				result |= FontStyle.Bold;
			}
			if (btnItalic.Down)
			{
				result |= FontStyle.Italic;
			}
			if (btnUnderline.Down)
			{
				result |= FontStyle.Underline;
			}
			return result;
		}

		/// <summary>
		/// A band that GetToolBand cannot find reports false.
		/// </summary>
		internal bool GetToolBandVisible(TFormReportTemplateToolBarBand aToolBand)
		{
			TCoolBand ToolBand = GetToolBand(aToolBand);
			bool result = ToolBand != null && ToolBand.Visible;
			return result;
		}
		/// <summary>
		/// Same precedence as GetFontHorizAlignment (left, center, right, else left), expressed in
		/// the VCL TAlignment type.
		/// </summary>
		internal TAlignment GetAlignment()
		{
			TAlignment result;
			if (btnAlignLeft.Down)
			{
				result = TAlignment.taLeftJustify;
				return result;
			}
			else if (btnAlignCenter.Down)
			{
				result = TAlignment.taCenter;
				return result;
			}
			else
			{
				if (btnAlignRight.Down)
				{
					result = TAlignment.taRightJustify;
					return result;
				}
				else
				{
					result = TAlignment.taLeftJustify;
					return result;
				}
			}
		}

		/// <summary>
		/// Delphi colour getters return ColorValue without any conversion.
		/// </summary>
		internal TColor GetDelphiBackgroundColor()
		{
			TColor result = cbBackColor.ColorValue;
			return result;
		}

		internal TColor GetDelphiBorderColor()
		{
			TColor result = boxBorderColor.ColorValue;
			return result;
		}

		internal TColor GetDelphiFontColor()
		{
			TColor result = cbFontColor.ColorValue;
			return result;
		}

		/// <summary>
		/// Builds the set from the IsFont* properties, starting from the empty set (0).
		/// </summary>
		internal TFontStyles GetDelphiFontStyle()
		{
			TFontStyles result = 0;
			if (IsFontBold)
			{
				result |= TFontStyles.fsBold;
			}
			if (IsFontItalic)
			{
				result |= TFontStyles.fsItalic;
			}
			if (IsFontUnderline)
			{
				result |= TFontStyles.fsUnderline;
			}
			return result;
		}

		internal void SetIsFontBold([In] bool Value)
		{
			btnBold.Down = Value;
		}

		internal void SetIsFontItalic([In] bool Value)
		{
			btnItalic.Down = Value;
		}

		internal void SetIsFontUnderline([In] bool Value)
		{
			btnUnderline.Down = Value;
		}

		internal void SetFontName([In] string Value)
		{
			cbFontName.FontName = Value;
		}

		internal void SetFontSize([In] int Value)
		{
			// The size is looked up as text in the combo's item list; a size that is not listed
			// gives IndexOf -1, so no item is selected.
			cbFontSize.ItemIndex = cbFontSize.Properties.Items.IndexOf(SysUtils.IntToStr(Value));
		}

		/// <summary>
		/// Each button is set from its own comparison, so a known value leaves exactly one
		/// alignment button down.
		/// </summary>
		internal void SetFontHorizAlignment([In] Analysis.Reporting.StyleFontHorizAlignment Value)
		{
			btnAlignLeft.Down = Value == Analysis.Reporting.StyleFontHorizAlignment.haLeft;
			btnAlignCenter.Down = Value == Analysis.Reporting.StyleFontHorizAlignment.haCenter;
			btnAlignRight.Down = Value == Analysis.Reporting.StyleFontHorizAlignment.haRight;
		}

		internal void SetBackgroundColor([In] System.Drawing.Color Value)
		{
			cbBackColor.ColorValue = Units.ReportTemplateToolBarForm.NETColorToDelphi(Value);
		}

		internal void SetFontColor([In] System.Drawing.Color Value)
		{
			cbFontColor.ColorValue = Units.ReportTemplateToolBarForm.NETColorToDelphi(Value);
		}

		internal void SetBorderWidth([In] int Value)
		{
			// Inverse of GetBorderWidth: width 3 selects index 2, and width 0 gives index -1.
			boxBorderWidth.ItemIndex = Value - 1;
		}

		internal void SetBorderBottom([In] bool Value)
		{
			tbBorderBottom.Down = Value;
		}

		internal void SetBorderLeft([In] bool Value)
		{
			tbBorderLeft.Down = Value;
		}

		internal void SetBorderRight([In] bool Value)
		{
			tbBorderRight.Down = Value;
		}

		internal void SetBorderTop([In] bool Value)
		{
			tbBorderTop.Down = Value;
		}

		internal void SetBorderColor([In] System.Drawing.Color Value)
		{
			boxBorderColor.ColorValue = Units.ReportTemplateToolBarForm.NETColorToDelphi(Value);
		}

		internal void SetBorderDashStyle([In] System.Drawing.Drawing2D.DashStyle Value)
		{
			// Inverse of GetBorderDashStyle: the enum value becomes the item index, so Dot (2)
			// selects item 2.
			boxBorderStyle.ItemIndex = (int)Value;
		}

		/// <summary>
		/// Each flag sets its button down or up, so a style without Bold releases the bold button;
		/// Strikeout is ignored.
		/// </summary>
		internal void SetFontStyle([In] FontStyle Value)
		{
			btnBold.Down = (Value & FontStyle.Bold) == FontStyle.Bold;
			btnItalic.Down = (Value & FontStyle.Italic) == FontStyle.Italic;
			btnUnderline.Down = (Value & FontStyle.Underline) == FontStyle.Underline;
		}

		/// <summary>
		/// Unknown bands (GetToolBand returns null) are skipped silently.
		/// </summary>
		internal void SetToolBandVisible(TFormReportTemplateToolBarBand aToolBand, [In] bool Value)
		{
			TCoolBand ToolBand = GetToolBand(aToolBand);
			if (ToolBand != null)
			{
				ToolBand.Visible = Value;
			}
		}

		internal void SetAlignment([In] TAlignment Value)
		{
			btnAlignLeft.Down = Value == TAlignment.taLeftJustify;
			btnAlignCenter.Down = Value == TAlignment.taCenter;
			btnAlignRight.Down = Value == TAlignment.taRightJustify;
		}

		/// <summary>
		/// Delphi colour setters write the TColor straight into the combo box.
		/// </summary>
		internal void SetDelphiBackgroundColor([In] TColor Value)
		{
			cbBackColor.ColorValue = Value;
		}

		internal void SetDelphiBorderColor([In] TColor Value)
		{
			boxBorderColor.ColorValue = Value;
		}

		internal void SetDelphiFontColor([In] TColor Value)
		{
			cbFontColor.ColorValue = Value;
		}

		internal void SetDelphiFontStyle([In] TFontStyles Value)
		{
			// Each button is tested against its flag's bit, so any combination of the three styles
			// maps to pressed buttons.
			btnBold.Down = ((int)Value & (int)TFontStyles.fsBold) != 0;
			btnItalic.Down = ((int)Value & (int)TFontStyles.fsItalic) != 0;
			btnUnderline.Down = ((int)Value & (int)TFontStyles.fsUnderline) != 0;
		}

		/// <summary>
		/// Maps each band id to the cool band that hosts its control; FindBand finds a band by its
		/// child control.
		/// </summary>
		internal TCoolBand GetToolBand(TFormReportTemplateToolBarBand aToolBand)
		{
			TCoolBand result;
			switch (aToolBand)
			{
				case TFormReportTemplateToolBarBand.bandFontFace:
					result = CoolBar.Bands.FindBand(pnFontName);
					break;
				case TFormReportTemplateToolBarBand.bandFontStyle:
					result = CoolBar.Bands.FindBand(tbFontStyle);
					break;
				case TFormReportTemplateToolBarBand.bandFontColor:
					result = CoolBar.Bands.FindBand(pnFontColor);
					break;
				case TFormReportTemplateToolBarBand.bandBackgroundColor:
					result = CoolBar.Bands.FindBand(pnBackColor);
					break;
				case TFormReportTemplateToolBarBand.bandTag:
					result = CoolBar.Bands.FindBand(tbTag);
					break;
				case TFormReportTemplateToolBarBand.bandBorder:
					result = CoolBar.Bands.FindBand(pnBorders);
					break;
				case TFormReportTemplateToolBarBand.bandBorderStyle:
					result = CoolBar.Bands.FindBand(pnBorderStyle);
					break;
				// Ids with no hosted control give null, which the visibility methods treat as a
				// missing band.
				default:
					result = null;
					break;
			}
			return result;
		}

		/// <summary>
		/// Index orders the band within the cool bar, Break starts a new row, and a width of 0 or
		/// less (the default -1) keeps the current width.
		/// </summary>
		internal void SetBandPosition(TFormReportTemplateToolBarBand aToolBand, int aIndex, bool aBreak, [DefaultParameterValue(-1)] int aWidth)
		{
			TCoolBand lBand = GetToolBand(aToolBand);
			lBand.Index = aIndex;
			lBand.Break = aBreak;
			if (aWidth > 0)
			{
				lBand.Width = aWidth;
			}
		}

		/// <summary>
		/// Clears every row break and shows every band. Each AlignFor* layout then starts from the
		/// same state, and no break or hidden band from the previous layout carries over.
		/// </summary>
		/// <summary>Shows (aVisible) the bands in aBands and hides the others, or the reverse.</summary>
		internal void SetVisibleBands(TFormReportTemplateToolBarBands aBands, bool aVisible)
		{
			// Walks every value of the band enumeration; values with no band are skipped inside
			// SetToolBandVisible.
			foreach (TFormReportTemplateToolBarBand vBand in Enum.GetValues(typeof(TFormReportTemplateToolBarBand)))
			{
				// Relies on each band's bit in the set type being 1 shifted by the band's ordinal:
				// a band with ordinal 4 is tested with mask 16.
				bool vInSet = ((int)aBands & (1 << (int)vBand)) != 0;
				SetToolBandVisible(vBand, vInSet == aVisible);
			}
		}

		/// <summary>
		/// Loops over all bands of the cool bar, not only those GetToolBand knows about.
		/// </summary>
		internal void ResetBands()
		{
			int i = 0;
			for (int lastIndex = CoolBar.Bands.Count - 1; i <= lastIndex; i++)
			{
				CoolBar.Bands[i].Break = false;
				CoolBar.Bands[i].Visible = true;
			}
		}

		/// <summary>
		/// Read and raised only by SetSameFontFace.
		/// </summary>
		[Browsable(false)]
		public TSetDefaultFontNameEvent OnSetDefaultFontName
		{
			// Assigning a handler replaces any previous one, so only a single subscriber is kept.
			get {return FOnSetDefaultFontName;}
			set {FOnSetDefaultFontName = value;}
		}

		[Browsable(false)]
		public TElementChangedEvent OnElementChanged
		{
			// Raised by ElementChanged from every change and click handler on the toolbar.
			get {return FOnElementChanged;}
			set {FOnElementChanged = value;}
		}

		[Browsable(false)]
		public TInsertMacroTextEvent OnInsertMacroText
		{
			get {return FOnInsertMacroText;}
			set {FOnInsertMacroText = value;}
		}

		/// <summary>
		/// Set once in FormCreate; it is null before FormCreate has run.
		/// </summary>
		[Browsable(false)]
		public TcxEditButton SameFontFaceButton
		{
			get
			{
				TcxEditButton result = FSameFontFaceButton;
				return result;
			}
		}

		/// <summary>
		/// Font name properties read and write the font-name combo box directly.
		/// </summary>
		[Browsable(false)]
		public string FontName
		{
			get
			{
				string result = GetFontName();
				return result;
			}
			[param: In] set
			{
				SetFontName(value);
			}
		}

		/// <summary>
		/// Reads fall back to 10 on unparsable text; writes select a matching list item or none.
		/// </summary>
		[Browsable(false)]
		public int FontSize
		{
			get
			{
				int result = GetFontSize();
				return result;
			}
			[param: In] set
			{
				SetFontSize(value);
			}
		}

		[Browsable(false)]
		public bool IsFontBold
		{
			get
			{
				bool result = GetIsFontBold();
				return result;
			}
			[param: In] set
			{
				SetIsFontBold(value);
			}
		}

		[Browsable(false)]
		public bool IsFontItalic
		{
			get
			{
				bool result = GetIsFontItalic();
				return result;
			}
			[param: In] set
			{
				SetIsFontItalic(value);
			}
		}

		[Browsable(false)]
		public bool IsFontUnderline
		{
			get
			{
				bool result = GetIsFontUnderline();
				return result;
			}
			[param: In] set
			{
				SetIsFontUnderline(value);
			}
		}

		[Browsable(false)]
		public FontStyle FontStyle
		{
			get
			{
				FontStyle result = GetFontStyle();
				return result;
			}
			[param: In] set
			{
				SetFontStyle(value);
			}
		}

		[Browsable(false)]
		public Analysis.Reporting.StyleFontHorizAlignment FontHorizAlignment
		{
			get
			{
				Analysis.Reporting.StyleFontHorizAlignment result = GetFontHorizAlignment();
				return result;
			}
			[param: In] set
			{
				SetFontHorizAlignment(value);
			}
		}

		[Browsable(false)]
		public System.Drawing.Color FontColor
		{
			get
			{
				System.Drawing.Color result = GetFontColor();
				return result;
			}
			[param: In] set
			{
				SetFontColor(value);
			}
		}

		[Browsable(false)]
		public System.Drawing.Color BackgroundColor
		{
			get
			{
				System.Drawing.Color result = GetBackgroundColor();
				return result;
			}
			[param: In] set
			{
				SetBackgroundColor(value);
			}
		}

		[Browsable(false)]
		public int BorderWidth
		{
			get
			{
				int result = GetBorderWidth();
				return result;
			}
			[param: In] set
			{
				SetBorderWidth(value);
			}
		}

		[Browsable(false)]
		public bool BorderBottom
		{
			get
			{
				bool result = GetBorderBottom();
				return result;
			}
			[param: In] set
			{
				SetBorderBottom(value);
			}
		}

		[Browsable(false)]
		public bool BorderTop
		{
			get
			{
				bool result = GetBorderTop();
				return result;
			}
			[param: In] set
			{
				SetBorderTop(value);
			}
		}

		[Browsable(false)]
		public bool BorderLeft
		{
			get
			{
				bool result = GetBorderLeft();
				return result;
			}
			[param: In] set
			{
				SetBorderLeft(value);
			}
		}

		[Browsable(false)]
		public bool BorderRight
		{
			get
			{
				bool result = GetBorderRight();
				return result;
			}
			[param: In] set
			{
				SetBorderRight(value);
			}
		}

		[Browsable(false)]
		public System.Drawing.Color BorderColor
		{
			get
			{
				System.Drawing.Color result = GetBorderColor();
				return result;
			}
			[param: In] set
			{
				SetBorderColor(value);
			}
		}

		[Browsable(false)]
		public System.Drawing.Drawing2D.DashStyle BorderDashStyle
		{
			get
			{
				System.Drawing.Drawing2D.DashStyle result = GetBorderDashStyle();
				return result;
			}
			[param: In] set
			{
				SetBorderDashStyle(value);
			}
		}

		[Browsable(false)]
		public TAlignment Alignment
		{
			get
			{
				TAlignment result = GetAlignment();
				return result;
			}
			[param: In] set
			{
				SetAlignment(value);
			}
		}

		[Browsable(false)]
		public TFontStyles DelphiFontStyle
		{
			get
			{
				TFontStyles result = GetDelphiFontStyle();
				return result;
			}
			[param: In] set
			{
				SetDelphiFontStyle(value);
			}
		}

		[Browsable(false)]
		public TColor DelphiFontColor
		{
			get
			{
				TColor result = GetDelphiFontColor();
				return result;
			}
			[param: In] set
			{
				SetDelphiFontColor(value);
			}
		}

		[Browsable(false)]
		public TColor DelphiBackgroundColor
		{
			get
			{
				TColor result = GetDelphiBackgroundColor();
				return result;
			}
			[param: In] set
			{
				SetDelphiBackgroundColor(value);
			}
		}

		[Browsable(false)]
		public TColor DelphiBorderColor
		{
			get
			{
				TColor result = GetDelphiBorderColor();
				return result;
			}
			[param: In] set
			{
				SetDelphiBorderColor(value);
			}
		}

		/// <summary>
		/// IndexerName exposes this indexer as ToolBandVisible to languages that use named indexed
		/// properties.
		/// </summary>
		[IndexerName("ToolBandVisible")]
		[Browsable(false)]
		public bool this[TFormReportTemplateToolBarBand aToolBand] 
		{
			get
			{
				bool result = GetToolBandVisible(aToolBand);
				return result;
			}
			[param: In] set
			{
				SetToolBandVisible(aToolBand, value);
			}
		}

		/// <summary>
		/// Copies name, size and style from the controls into aFont; colour is not part of
		/// StyleFont and is handled by the callers.
		/// </summary>
		public void GetStyleFont(Analysis.Reporting.StyleFont aFont)
		{
			aFont.FontName = FontName;
			aFont.Size = FontSize;
			aFont.Style = FontStyle;
		}

		/// <summary>
		/// Sets name, then size, then style; each assignment may fire the matching change handler
		/// and report it through OnElementChanged.
		/// </summary>
		public void SetStyleFont(Analysis.Reporting.StyleFont aFont)
		{
			FontName = aFont.FontName;
			FontSize = aFont.Size;
			FontStyle = aFont.Style;
		}

		public void GetStyleBorderBound(Analysis.Reporting.StyleBorderBound aBorderBound)
		{
			aBorderBound.Left = BorderLeft;
			aBorderBound.Top = BorderTop;
			aBorderBound.Right = BorderRight;
			aBorderBound.Bottom = BorderBottom;
		}

		public void SetStyleBorderBound(Analysis.Reporting.StyleBorderBound aBorderBound)
		{
			BorderLeft = aBorderBound.Left;
			BorderTop = aBorderBound.Top;
			BorderRight = aBorderBound.Right;
			BorderBottom = aBorderBound.Bottom;
		}

		/// <summary>
		/// Fills the nested Bounds object first, then colour, dash style and width from the border
		/// controls.
		/// </summary>
		public void GetStyleBorder(Analysis.Reporting.StyleBorder aBorder)
		{
			GetStyleBorderBound(aBorder.Bounds);
			aBorder.Color = BorderColor;
			aBorder.Dash = BorderDashStyle;
			aBorder.Width = BorderWidth;
		}

		/// <summary>
		/// Mirror of GetStyleBorder; writing BorderWidth selects index width-1 in the width box.
		/// </summary>
		public void SetStyleBorder(Analysis.Reporting.StyleBorder aBorder)
		{
			SetStyleBorderBound(aBorder.Bounds);
			BorderColor = aBorder.Color;
			BorderDashStyle = aBorder.Dash;
			BorderWidth = aBorder.Width;
		}

		/// <summary>
		/// Gathers font, border, alignment, background and font colour; this is the widest style
		/// and matches the bands AlignForHeading shows.
		/// </summary>
		public void GetStyleText(Analysis.Reporting.StyleText aText)
		{
			GetStyleFont(aText.Font);
			GetStyleBorder(aText.Border);
			aText.Alignment = FontHorizAlignment;
			aText.BackgroundColor = BackgroundColor;
			aText.FontColor = FontColor;
		}

		public void SetStyleText(Analysis.Reporting.StyleText aText)
		{
			SetStyleFont(aText.Font);
			SetStyleBorder(aText.Border);
			FontHorizAlignment = aText.Alignment;
			BackgroundColor = aText.BackgroundColor;
			FontColor = aText.FontColor;
		}

		/// <summary>
		/// Same as text style without the border; matches the bands AlignForTableRow shows.
		/// </summary>
		public void GetStyleTableRow(Analysis.Reporting.StyleTableRow aRow)
		{
			GetStyleFont(aRow.Font);
			aRow.Align = FontHorizAlignment;
			aRow.BackgroundColor = BackgroundColor;
			aRow.FontColor = FontColor;
		}

		public void SetStyleTableRow(Analysis.Reporting.StyleTableRow aRow)
		{
			SetStyleFont(aRow.Font);
			FontHorizAlignment = aRow.Align;
			BackgroundColor = aRow.BackgroundColor;
			FontColor = aRow.FontColor;
		}

		/// <summary>
		/// Font, alignment and font colour only, with no background or border.
		/// </summary>
		public void GetStylePageHeaderFooter(Analysis.Reporting.StylePageHeaderFooter aStyle)
		{
			GetStyleFont(aStyle.Font);
			aStyle.Alignment = FontHorizAlignment;
			aStyle.FontColor = FontColor;
		}

		public void SetStylePageHeaderFooter(Analysis.Reporting.StylePageHeaderFooter aStyle)
		{
			SetStyleFont(aStyle.Font);
			FontHorizAlignment = aStyle.Alignment;
			FontColor = aStyle.FontColor;
		}

		/// <summary>
		/// Fills a VCL TFont using the Delphi colour and style properties, so no .NET conversion
		/// takes place.
		/// </summary>
		public void GetDelphiFont(TFont aFont)
		{
			aFont.Name = FontName;
			aFont.Color = DelphiFontColor;
			aFont.Size = FontSize;
			aFont.Style = DelphiFontStyle;
		}

		/// <summary>
		/// Assigns name, colour, size and style in that order; the size is only shown if it is one
		/// of the combo's listed sizes.
		/// </summary>
		public void SetDelphiFont(TFont aFont)
		{
			FontName = aFont.Name;
			DelphiFontColor = aFont.Color;
			FontSize = aFont.Size;
			DelphiFontStyle = aFont.Style;
		}

		/// <summary>
		/// Shows font face, style, colour and tag bands; face and colour share the first row (192
		/// each), style and tag the second (160 and 80).
		/// </summary>
		public void AlignForPageHeaderAndFooter()
		{
			ResetBands();
			SetVisibleBands(TFormReportTemplateToolBarBands.bandFontFace | TFormReportTemplateToolBarBands.bandFontStyle | TFormReportTemplateToolBarBands.bandFontColor | TFormReportTemplateToolBarBands.bandTag, true);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontFace, 0, true, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontColor, 1, false, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontStyle, 2, true, 160);
			SetBandPosition(TFormReportTemplateToolBarBand.bandTag, 3, false, 80);
			// The form's height is taken from the cool bar after the bands are placed, so it
			// follows the number of rows.
			Width = 390;
			Height = CoolBar.Height;
		}

		/// <summary>
		/// Same layout as the page header and footer without the tag band: face and colour on row
		/// one, style alone on row two.
		/// </summary>
		public void AlignForNormalFont()
		{
			ResetBands();
			SetVisibleBands(TFormReportTemplateToolBarBands.bandFontFace | TFormReportTemplateToolBarBands.bandFontStyle | TFormReportTemplateToolBarBands.bandFontColor, true);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontFace, 0, true, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontColor, 1, false, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontStyle, 2, true, 160);
			Width = 390;
			Height = CoolBar.Height;
		}

		/// <summary>
		/// Face and style on row one (192 and 160), font colour and background colour on row two
		/// (192 each).
		/// </summary>
		public void AlignForTableRow()
		{
			ResetBands();
			SetVisibleBands(TFormReportTemplateToolBarBands.bandFontFace | TFormReportTemplateToolBarBands.bandFontStyle | TFormReportTemplateToolBarBands.bandFontColor | TFormReportTemplateToolBarBands.bandBackgroundColor, true);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontFace, 0, true, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontStyle, 1, false, 160);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontColor, 2, true, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandBackgroundColor, 3, false, 192);
			Width = 390;
			Height = CoolBar.Height;
		}

		/// <summary>
		/// Adds the border and border-style bands to the table-row layout, each starting its own
		/// row at width 386, so the toolbar has four rows.
		/// </summary>
		public void AlignForHeading()
		{
			ResetBands();
			SetVisibleBands(TFormReportTemplateToolBarBands.bandFontFace | TFormReportTemplateToolBarBands.bandFontStyle | TFormReportTemplateToolBarBands.bandFontColor | TFormReportTemplateToolBarBands.bandBackgroundColor | TFormReportTemplateToolBarBands.bandBorder | TFormReportTemplateToolBarBands.bandBorderStyle, true);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontFace, 0, true, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontStyle, 1, false, 160);
			SetBandPosition(TFormReportTemplateToolBarBand.bandFontColor, 2, true, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandBackgroundColor, 3, false, 192);
			SetBandPosition(TFormReportTemplateToolBarBand.bandBorder, 4, true, 386);
			SetBandPosition(TFormReportTemplateToolBarBand.bandBorderStyle, 5, true, 386);
			Width = 390;
			Height = CoolBar.Height;
		}

		/// <summary>
		/// Controls are created from the form resource by the TForm base constructor; FormCreate
		/// then adds the same-font button.
		/// </summary>
		public TFormReportTemplateToolBar(Component AOwner) : base(AOwner)
		{
		}
	}
}
