/*
 * Holds a report template's style and layout settings and writes them to and reads them from the
 * template XML: fonts, borders, text and table-row styles, page header and footer columns, a logo
 * image, author fields and a time format. Each Save writes its own fields as attributes on the
 * element it is given. It hands named child elements, got through XmlStore.Child, to the objects
 * it contains, so ReportTemplateFormat.Save walks the whole tree from the top. Load reads the same
 * names back. Most Load methods pass the field's current value as the default, so a missing or
 * unparsable attribute leaves the value set by the initializers or constructors. XmlStore.Child
 * creates any child it does not find, so loading also adds empty elements to the document.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace Analysis.Reporting
{
	/// <summary>
	/// Alignment is saved as its integer position (haLeft 0, haCenter 1, haRight 2), so reordering
	/// these members changes what existing template files mean.
	/// </summary>
	public enum StyleFontHorizAlignment { haLeft, haCenter, haRight }

	/// <summary>
	/// Style is a FontStyle flag set saved as one integer, so combinations survive the round trip
	/// (Bold 1 plus Italic 2 is stored as 3).
	/// </summary>
	public class StyleFont
	{
		public string FontName = "Arial";
		public int Size = 10;
		public FontStyle Style = FontStyle.Regular;
		internal void Save(XmlElement e) { XmlStore.Set(e, "Name", FontName); XmlStore.Set(e, "Size", Size); XmlStore.Set(e, "Style", (int)Style); }
		/// <summary>
		/// Each value falls back to the field's current value when the attribute is missing or does
		/// not parse.
		/// </summary>
		internal void Load(XmlElement e) { FontName = XmlStore.Str(e, "Name", FontName); Size = XmlStore.Int(e, "Size", Size); Style = (FontStyle)XmlStore.Int(e, "Style", (int)Style); }
	}

	public class StyleBorderBound
	{
		/// <summary>
		/// One flag per side of the border, all false until set.
		/// </summary>
		public bool Left, Top, Right, Bottom;
		internal void Save(XmlElement e) { XmlStore.Set(e, "Left", Left); XmlStore.Set(e, "Top", Top); XmlStore.Set(e, "Right", Right); XmlStore.Set(e, "Bottom", Bottom); }
		internal void Load(XmlElement e) { Left = XmlStore.Bool(e, "Left", Left); Top = XmlStore.Bool(e, "Top", Top); Right = XmlStore.Bool(e, "Right", Right); Bottom = XmlStore.Bool(e, "Bottom", Bottom); }
	}

	public class StyleBorder
	{
		public StyleBorderBound Bounds = new StyleBorderBound();
		public Color Color = Color.Black;
		public DashStyle Dash = DashStyle.Solid;
		public int Width = 1;
		/// <summary>
		/// Bounds go into their own "Bounds" child element. Color is stored as its ARGB integer and
		/// Dash as the DashStyle integer.
		/// </summary>
		internal void Save(XmlElement e) { Bounds.Save(XmlStore.Child(e, "Bounds")); XmlStore.SetColor(e, "Color", Color); XmlStore.Set(e, "Dash", (int)Dash); XmlStore.Set(e, "Width", Width); }
		internal void Load(XmlElement e) { Bounds.Load(XmlStore.Child(e, "Bounds")); Color = XmlStore.Color(e, "Color", Color); Dash = (DashStyle)XmlStore.Int(e, "Dash", (int)Dash); Width = XmlStore.Int(e, "Width", Width); }
	}

	public class StyleText
	{
		public StyleFont Font = new StyleFont();
		public StyleBorder Border = new StyleBorder();
		public StyleFontHorizAlignment Alignment = StyleFontHorizAlignment.haLeft;
		public Color BackgroundColor = Color.White;
		public Color FontColor = Color.Black;
		public StyleText() { }
		/// <summary>
		/// Used by ReportTemplateFormat so that normal text and the two heading levels differ only
		/// in size and style from the defaults.
		/// </summary>
		internal StyleText(int aSize, FontStyle aStyle) { Font.Size = aSize; Font.Style = aStyle; }
		internal void Save(XmlElement e)
		{
			Font.Save(XmlStore.Child(e, "Font")); Border.Save(XmlStore.Child(e, "Border"));
			XmlStore.Set(e, "Alignment", (int)Alignment); XmlStore.SetColor(e, "BackgroundColor", BackgroundColor); XmlStore.SetColor(e, "FontColor", FontColor);
		}
		internal void Load(XmlElement e)
		{
			Font.Load(XmlStore.Child(e, "Font")); Border.Load(XmlStore.Child(e, "Border"));
			Alignment = (StyleFontHorizAlignment)XmlStore.Int(e, "Alignment", (int)Alignment);
			BackgroundColor = XmlStore.Color(e, "BackgroundColor", BackgroundColor); FontColor = XmlStore.Color(e, "FontColor", FontColor);
		}
	}

	public class StyleTableRow
	{
		public StyleFont Font = new StyleFont();
		public StyleFontHorizAlignment Align = StyleFontHorizAlignment.haLeft;
		public Color BackgroundColor = Color.White;
		public Color FontColor = Color.Black;
		public StyleTableRow() { }
		/// <summary>
		/// Lets ReportTemplateTables give header, footer and odd and even rows their own weight and
		/// background while sharing the other defaults.
		/// </summary>
		internal StyleTableRow(FontStyle aStyle, Color aBackground) { Font.Style = aStyle; BackgroundColor = aBackground; }
		internal void Save(XmlElement e) { Font.Save(XmlStore.Child(e, "Font")); XmlStore.Set(e, "Align", (int)Align); XmlStore.SetColor(e, "BackgroundColor", BackgroundColor); XmlStore.SetColor(e, "FontColor", FontColor); }
		internal void Load(XmlElement e)
		{
			Font.Load(XmlStore.Child(e, "Font")); Align = (StyleFontHorizAlignment)XmlStore.Int(e, "Align", (int)Align);
			BackgroundColor = XmlStore.Color(e, "BackgroundColor", BackgroundColor); FontColor = XmlStore.Color(e, "FontColor", FontColor);
		}
	}

	public class StylePageHeaderFooter
	{
		public StyleFont Font = new StyleFont();
		public StyleFontHorizAlignment Alignment = StyleFontHorizAlignment.haLeft;
		public Color FontColor = Color.Black;
		internal void Save(XmlElement e) { Font.Save(XmlStore.Child(e, "Font")); XmlStore.Set(e, "Alignment", (int)Alignment); XmlStore.SetColor(e, "FontColor", FontColor); }
		internal void Load(XmlElement e) { Font.Load(XmlStore.Child(e, "Font")); Alignment = (StyleFontHorizAlignment)XmlStore.Int(e, "Alignment", (int)Alignment); FontColor = XmlStore.Color(e, "FontColor", FontColor); }
	}

	/// <summary>One column (left, middle or right) of a page header or footer.</summary>
	public class ReportTemplatePageColumn
	{
		/// <summary>
		/// Text is kept as the inner text of a "Text" child element, not as an attribute.
		/// </summary>
		public string Text = "";
		public bool UseLogo;
		internal void Save(XmlElement e) { XmlStore.SetText(e, "Text", Text); XmlStore.Set(e, "UseLogo", UseLogo); }
		internal void Load(XmlElement e) { Text = XmlStore.Text(e, "Text", Text); UseLogo = XmlStore.Bool(e, "UseLogo", UseLogo); }
	}

	public class ReportTemplatePageHeaderFooter
	{
		public StylePageHeaderFooter Style = new StylePageHeaderFooter();
		public bool IncludeInCoverPage;
		public ReportTemplatePageColumn LeftColumn = new ReportTemplatePageColumn();
		public ReportTemplatePageColumn MiddleColumn = new ReportTemplatePageColumn();
		public ReportTemplatePageColumn RightColumn = new ReportTemplatePageColumn();
		internal void Save(XmlElement e)
		{
			Style.Save(XmlStore.Child(e, "Style")); XmlStore.Set(e, "IncludeInCoverPage", IncludeInCoverPage);
			LeftColumn.Save(XmlStore.Child(e, "Left")); MiddleColumn.Save(XmlStore.Child(e, "Middle")); RightColumn.Save(XmlStore.Child(e, "Right"));
		}
		internal void Load(XmlElement e)
		{
			Style.Load(XmlStore.Child(e, "Style")); IncludeInCoverPage = XmlStore.Bool(e, "IncludeInCoverPage", IncludeInCoverPage);
			LeftColumn.Load(XmlStore.Child(e, "Left")); MiddleColumn.Load(XmlStore.Child(e, "Middle")); RightColumn.Load(XmlStore.Child(e, "Right"));
		}
	}

	/// <summary>An image kept as base64 text (bitmap or metafile bytes) with its size.</summary>
	public class ReportImage
	{
		public string ImageData = "";
		public int ImageWidth;
		public int ImageHeight;
		/// <summary>
		/// Decodes ImageData on every read and returns a new Bitmap copied from the decoded image.
		/// The copy lets the memory stream and the source image be disposed here, and the caller
		/// owns the returned bitmap. An empty or null ImageData gives null. Text that is not valid
		/// base64 makes Convert.FromBase64String throw FormatException.
		/// </summary>
		public Bitmap Image
		{
			get
			{
				if (string.IsNullOrEmpty(ImageData))
					return null;
				using (var ms = new System.IO.MemoryStream(Convert.FromBase64String(ImageData)))
				using (var img = System.Drawing.Image.FromStream(ms))
					return new Bitmap(img);
			}
		}
		internal void Save(XmlElement e) { XmlStore.Set(e, "Width", ImageWidth); XmlStore.Set(e, "Height", ImageHeight); e.InnerText = ImageData ?? ""; }
		/// <summary>
		/// Missing size attributes become 0, not the current values. ImageData becomes the element
		/// text, which is empty when Child has just created the element.
		/// </summary>
		internal void Load(XmlElement e) { ImageWidth = XmlStore.Int(e, "Width", 0); ImageHeight = XmlStore.Int(e, "Height", 0); ImageData = e.InnerText; }
	}

	public class ReportTemplateLogo
	{
		public bool IsActive;
		public ReportImage Image = new ReportImage();
	}

	public class ReportTemplateAuthor
	{
		public string FirstName = "", LastName = "", JobTitle = "", Organization = "";
	}

	public class ReportTemplateTables
	{
		/// <summary>
		/// Header and footer rows default to bold on LightGray. Odd rows default to White and even
		/// rows to WhiteSmoke.
		/// </summary>
		public StyleTableRow HeaderRow = new StyleTableRow(FontStyle.Bold, Color.LightGray);
		public StyleTableRow FooterRow = new StyleTableRow(FontStyle.Bold, Color.LightGray);
		public StyleTableRow RowOddRow = new StyleTableRow(FontStyle.Regular, Color.White);
		public StyleTableRow RowEvenRow = new StyleTableRow(FontStyle.Regular, Color.WhiteSmoke);
	}

	public class ReportTemplateFormat
	{
		public ReportTemplatePageHeaderFooter PageHeader = new ReportTemplatePageHeaderFooter();
		public ReportTemplatePageHeaderFooter PageFooter = new ReportTemplatePageHeaderFooter();
		public StyleText NormalFont = new StyleText(10, FontStyle.Regular);
		public StyleText Heading1 = new StyleText(16, FontStyle.Bold);
		public StyleText Heading2 = new StyleText(13, FontStyle.Bold);
		public ReportTemplateTables Tables = new ReportTemplateTables();
		public ReportTemplateLogo Logo = new ReportTemplateLogo();
		public ReportTemplateAuthor Author = new ReportTemplateAuthor();
		public bool TableOfContent = true;
		public bool IncludeCoverPage = true;
		public bool InsertPageBreaks;

		internal void Save(XmlElement e)
		{
			PageHeader.Save(XmlStore.Child(e, "PageHeader")); PageFooter.Save(XmlStore.Child(e, "PageFooter"));
			NormalFont.Save(XmlStore.Child(e, "NormalFont")); Heading1.Save(XmlStore.Child(e, "Heading1")); Heading2.Save(XmlStore.Child(e, "Heading2"));
			// Tables, Logo and Author have no Save of their own, so their fields are written here
			// under "Tables", "Logo" and "Author" children.
			XmlElement t = XmlStore.Child(e, "Tables");
			Tables.HeaderRow.Save(XmlStore.Child(t, "HeaderRow")); Tables.FooterRow.Save(XmlStore.Child(t, "FooterRow"));
			// The odd and even row styles are stored under "OddRow" and "EvenRow", not under their
			// field names.
			Tables.RowOddRow.Save(XmlStore.Child(t, "OddRow")); Tables.RowEvenRow.Save(XmlStore.Child(t, "EvenRow"));
			XmlElement l = XmlStore.Child(e, "Logo");
			XmlStore.Set(l, "IsActive", Logo.IsActive); Logo.Image.Save(XmlStore.Child(l, "Image"));
			XmlElement a = XmlStore.Child(e, "Author");
			XmlStore.Set(a, "FirstName", Author.FirstName); XmlStore.Set(a, "LastName", Author.LastName);
			XmlStore.Set(a, "JobTitle", Author.JobTitle); XmlStore.Set(a, "Organization", Author.Organization);
			XmlStore.Set(e, "TableOfContent", TableOfContent); XmlStore.Set(e, "IncludeCoverPage", IncludeCoverPage); XmlStore.Set(e, "InsertPageBreaks", InsertPageBreaks);
		}

		internal void Load(XmlElement e)
		{
			PageHeader.Load(XmlStore.Child(e, "PageHeader")); PageFooter.Load(XmlStore.Child(e, "PageFooter"));
			NormalFont.Load(XmlStore.Child(e, "NormalFont")); Heading1.Load(XmlStore.Child(e, "Heading1")); Heading2.Load(XmlStore.Child(e, "Heading2"));
			XmlElement t = XmlStore.Child(e, "Tables");
			Tables.HeaderRow.Load(XmlStore.Child(t, "HeaderRow")); Tables.FooterRow.Load(XmlStore.Child(t, "FooterRow"));
			Tables.RowOddRow.Load(XmlStore.Child(t, "OddRow")); Tables.RowEvenRow.Load(XmlStore.Child(t, "EvenRow"));
			XmlElement l = XmlStore.Child(e, "Logo");
			// Unlike most loads, IsActive and the author fields default to false and "" rather
			// than their current values, so a missing attribute resets them.
			Logo.IsActive = XmlStore.Bool(l, "IsActive", false); Logo.Image.Load(XmlStore.Child(l, "Image"));
			XmlElement a = XmlStore.Child(e, "Author");
			Author.FirstName = XmlStore.Str(a, "FirstName", ""); Author.LastName = XmlStore.Str(a, "LastName", "");
			Author.JobTitle = XmlStore.Str(a, "JobTitle", ""); Author.Organization = XmlStore.Str(a, "Organization", "");
			TableOfContent = XmlStore.Bool(e, "TableOfContent", TableOfContent); IncludeCoverPage = XmlStore.Bool(e, "IncludeCoverPage", IncludeCoverPage);
			InsertPageBreaks = XmlStore.Bool(e, "InsertPageBreaks", InsertPageBreaks);
		}
	}

	/// <summary>How the report prints times: as the analysis does (seconds, hh:mm:ss, time stamp) or as dates.</summary>
	public class DateTimeFormat
	{
		public enum DateTimeFormatKinds { AnalysisSecond, AnalysisHHMMSS, AnalysisTimeStamp, DateTime }
		/// <summary>
		/// Current selects the branch in Format and defaults to absolute dates.
		/// </summary>
		public DateTimeFormatKinds Current = DateTimeFormatKinds.DateTime;

		/// <summary>Formats a time given as seconds from the scenario start, taking the start as absolute time.</summary>
		public string Format(double aSeconds, DateTime aScenarioStart)
		{
			switch (Current)
			{
				// Gives up to three decimals with no trailing zeros: 12.34567 gives "12.346" and 5
				// gives "5".
				case DateTimeFormatKinds.AnalysisSecond: return aSeconds.ToString("0.###");
				case DateTimeFormatKinds.AnalysisHHMMSS:
					TimeSpan ts = TimeSpan.FromSeconds(aSeconds);
					// Hours come from the truncated TotalHours, so runs longer than a day keep
					// counting: 90061 s gives 25:01:01. Fractions of a second are dropped.
					return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
				// Any kind not matched above, DateTime and AnalysisTimeStamp included, lands here.
				// It adds the seconds to aScenarioStart and uses the current culture's general "G"
				// pattern.
				default: return aScenarioStart.AddSeconds(aSeconds).ToString("G");
			}
		}
	}
}
