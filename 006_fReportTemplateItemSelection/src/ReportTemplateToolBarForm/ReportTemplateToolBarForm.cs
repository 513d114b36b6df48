/*
 * Declares the toolbar's event callbacks and the enums naming its bands and editable formatting
 * elements.
 */
using System;

using Borland.Delphi;

namespace ReportTemplateToolBarForm
{
	[TUnitName("ReportTemplateToolBarForm")]
	public delegate void TElementChangedEvent(TFormReportTemplateToolBar Sender, TFormReportTemplateToolBarElement aElement, Object aNewValue);

	[TUnitName("ReportTemplateToolBarForm")]
	public enum TFormReportTemplateToolBarBand : byte
	{
		bandFontFace,
		bandFontStyle,
		bandFontColor,
		bandBackgroundColor,
		bandTag,
		bandBorder,
		bandBorderStyle
	}

	/// <summary>
	/// Defines a flag set over TFormReportTemplateToolBarBand. Each flag is 1 shifted left by the
	/// band's ordinal, so bandTag, ordinal 4, is 16. All seven bands together make 127, which fits
	/// the byte base.
	/// </summary>
	[TUnitName("ReportTemplateToolBarForm")]
	[TSetElementType(typeof(TFormReportTemplateToolBarBand))]
	[Flags]
	[Serializable]
	public enum TFormReportTemplateToolBarBands : Byte
	{
		bandFontFace		= 1,
		bandFontStyle		= 2,
		bandFontColor		= 4,
		bandBackgroundColor	= 8,
		bandTag			= 16,
		bandBorder		= 32,
		bandBorderStyle		= 64
	}

	/// <summary>
	/// Lists fifteen elements. TElementChangedEvent passes one of them together with an untyped new
	/// value.
	/// </summary>
	[TUnitName("ReportTemplateToolBarForm")]
	public enum TFormReportTemplateToolBarElement : byte
	{
		teFontName,
		teFontSize,
		teFontBold,
		teFontItalic,
		teFontUnderline,
		teFontAlignment,
		teFontColor,
		teBackgroundColor,
		teBorderWidth,
		teBorderLeft,
		teBorderRight,
		teBorderTop,
		teBorderBottom,
		teBorderColor,
		teBorderStyle,
	}

	[TUnitName("ReportTemplateToolBarForm")]
	public delegate void TInsertMacroTextEvent(TFormReportTemplateToolBar Sender, string aMacroText);
}
