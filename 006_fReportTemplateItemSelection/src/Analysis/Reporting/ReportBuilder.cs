/*
 * Turns a report template into a paged report. Build lays out an optional cover page and an
 * optional contents page, then asks each item to Generate its part. The items call back into
 * Heading1, Paragraph, Image, Table and ElementsTable, which always append to the page most
 * recently opened by NewPage. Items also read session, graph and SLA data through the builder's
 * properties, and format values with Num, Time and Duration. Only after every page exists does
 * Build replace the bracketed tags in each text with Macros, so page numbers and the total page
 * count are final.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Analysis.Reporting.DataObjects;
using Analysis.Reporting.ReportItems;
using Analysis.Reporting.SelectableItems;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;

namespace Analysis.Reporting
{
	/// <summary>
	/// Lays a template out as report pages: cover page, table of contents, then each item's
	/// part (on a page of its own when the format asks for page breaks), each page with the
	/// template's header and footer.
	/// </summary>
	internal class ReportBuilder
	{
		readonly ReportTemplate FTemplate;
		readonly TemplateDataSource FSource;
		readonly StiReport FReport = new StiReport();
		/// <summary>
		/// The page that Add and AddHeaderFooter write to. It is null until the first NewPage, and
		/// each NewPage replaces it.
		/// </summary>
		StiPage FPage;

		internal ReportBuilder(ReportTemplate aTemplate, TemplateDataSource aSource)
		{
			FTemplate = aTemplate;
			FSource = aSource;
		}
		internal Analysis.Api.Session Session
		{
			// Null when there is no data source or the source has no API, so items must handle a
			// missing session.
			get { return FSource == null || FSource.Api == null ? null : FSource.Api.Session; }
		}
		internal IReportGraphDataSource GraphSource
		{
			get { return FSource == null ? null : FSource.GraphDataSource; }
		}
		internal object SLASupervisor
		{
			get { return FSource == null ? null : FSource.SLASupervisor; }
		}

		internal StiReport Build()
		{
			ReportTemplateFormat f = FTemplate.Format;
			FReport.ReportName = FTemplate.Title;
			if (f.IncludeCoverPage)
			{
				NewPage("Cover", f.PageHeader.IncludeInCoverPage, f.PageFooter.IncludeInCoverPage);
				if (f.Logo.IsActive)
					Image(f.Logo.Image);
				Add(Txt("Title", FTemplate.Title, f.Heading1));
				Paragraph(FTemplate.Description);
				string author = (f.Author.FirstName + " " + f.Author.LastName).Trim();
				foreach (string s in new[] { author, f.Author.JobTitle, f.Author.Organization, DateTime.Now.ToString("G") })
					Paragraph(s);
			}
			if (f.TableOfContent && FTemplate.Items.Count > 0)
			{
				NewPage("Contents", true, true);
				Heading1("Contents");
				foreach (ReportItem i in FTemplate.Items)
					Paragraph(i.Title);
			}
			for (int n = 0; n < FTemplate.Items.Count; n++)
			{
				// The first item always opens a new page, so it never shares the cover or contents
				// page. Later items share the current page unless the format asks for page breaks.
				// Example: a cover page and three items without page breaks give the pages Cover
				// and Page2.
				if (FPage == null || f.InsertPageBreaks || n == 0)
					NewPage("Page" + (FReport.Pages.Count + 1).ToString(), true, true);
				FTemplate.Items[n].Generate(this);
			}
			// With no cover page and no items, an empty page with header and footer is still
			// added, so the report has at least one page.
			if (FPage == null)
				NewPage("Page1", true, true);
			// Runs last so the total is known. With four pages, a footer "[Page Number] of [Total
			// Page Count]" becomes "2 of 4" on the second page. Only text components are changed,
			// and headers and footers are text components.
			for (int i = 0; i < FReport.Pages.Count; i++)
				foreach (StiComponent c in FReport.Pages[i].Components)
					if (c is StiText)
						((StiText)c).Text = Macros(((StiText)c).Text, i + 1, FReport.Pages.Count);
			return FReport;
		}

		void NewPage(string aName, bool aHeader, bool aFooter)
		{
			FPage = new StiPage(aName);
			FReport.Pages.Add(FPage);
			if (aHeader)
				AddHeaderFooter("PageHeader", FTemplate.Format.PageHeader);
			if (aFooter)
				AddHeaderFooter("PageFooter", FTemplate.Format.PageFooter);
		}
		void AddHeaderFooter(string aName, ReportTemplatePageHeaderFooter aHF)
		{
			// The three columns are joined with three spaces and trimmed, so "", "Title", "" gives
			// "Title". A header or footer whose columns are all empty adds no component.
			string text = string.Join("   ", new[] { aHF.LeftColumn.Text, aHF.MiddleColumn.Text, aHF.RightColumn.Text }).Trim();
			if (text == "")
				return;
			StiText t = new StiText(aName, text);
			t.FontName = aHF.Style.Font.FontName;
			t.FontSize = aHF.Style.Font.Size;
			t.FontColor = aHF.Style.FontColor;
			FPage.Components.Add(t);
		}
		static StiText Txt(string aName, string aText, StyleText aStyle)
		{
			StiText t = new StiText(aName, aText);
			t.FontName = aStyle.Font.FontName;
			t.FontSize = aStyle.Font.Size;
			t.FontStyle = aStyle.Font.Style;
			t.FontColor = aStyle.FontColor;
			t.BackColor = aStyle.BackgroundColor;
			// The alignment is converted by its numeric value, so the template's alignment enum
			// and the report library's enum must keep the same order.
			t.HorAlignment = (StiTextHorAlignment)(int)aStyle.Alignment;
			return t;
		}
		void Add(StiComponent c)
		{
			FPage.Components.Add(c);
		}

		internal void Heading1(string aText) { Add(Txt("Heading1", aText, FTemplate.Format.Heading1)); }
		internal void Heading2(string aText) { Add(Txt("Heading2", aText, FTemplate.Format.Heading2)); }
		internal void Paragraph(string aText)
		{
			if (!string.IsNullOrEmpty(aText))
				Add(Txt("Text", aText, FTemplate.Format.NormalFont));
		}
		internal void Image(ReportImage aImage)
		{
			if (aImage == null || string.IsNullOrEmpty(aImage.ImageData))
				return;
			// A picture stored without its size (the logo) is printed at its own size.
			int w = aImage.ImageWidth, h = aImage.ImageHeight;
			// The decoded bitmap only serves to measure the picture, and the using block disposes
			// of it. The component gets the base64-decoded bytes.
			if (w <= 0 || h <= 0)
				using (System.Drawing.Bitmap bm = aImage.Image) { w = bm.Width; h = bm.Height; }
			Add(new StiImage("Image", Convert.FromBase64String(aImage.ImageData), w, h));
		}
		/// <summary>A table; aHeader (may be null) is printed in the header-row style.</summary>
		internal void Table(string[] aHeader, List<string[]> aRows)
		{
			StiTable t = new StiTable("Table");
			if (aHeader != null)
			{
				// The header row goes in first, and HeaderRowsCount marks it for the header-row
				// style. Without a header, every row is a data row.
				t.Rows.Add(aHeader);
				t.HeaderRowsCount = 1;
			}
			t.Rows.AddRange(aRows);
			Add(t);
		}
		/// <summary>A table whose columns are the item's chosen elements, ordered by its sort element when it has one.</summary>
		internal void ElementsTable(IReportItemWithElements aItem, List<string[]> aRows)
		{
			List<string> header = new List<string>();
			int sortCol = -1;
			// Header titles follow the order of SelectedItems, so each row must already hold its
			// values in that order. sortCol is the sort element's position among the selected
			// elements: with elements 0, 2 and 3 selected and 2 as the sort item, sortCol is 1.
			foreach (SelectableItem s in aItem.SelectedItems)
			{
				if (aItem.UseSortItem && s.Item == aItem.SelectedItems.SortItem)
					sortCol = header.Count;
				header.Add(aItem.ElementsInfo[s.Item].Title);
			}
			if (sortCol >= 0)
				aRows.Sort((a, b) => string.Compare(a[sortCol], b[sortCol], StringComparison.CurrentCultureIgnoreCase));
			Table(header.ToArray(), aRows);
		}
		/// <summary>Replaces the tags the template editors insert ("[First Name]", "[Page Number]" ...) with their values.</summary>
		internal string Macros(string aText, int aPage, int aPageCount)
		{
			// Text without any '[' is returned as it is, without running the replace chain.
			if (string.IsNullOrEmpty(aText) || aText.IndexOf('[') < 0)
				return aText;
			ReportTemplateAuthor a = FTemplate.Format.Author;
			// Tags are matched exactly, case included. Date and time are taken at each call.
			return aText.Replace("[First Name]", a.FirstName).Replace("[Surname]", a.LastName)
				.Replace("[Job Title]", a.JobTitle).Replace("[Organization]", a.Organization)
				.Replace("[Date]", DateTime.Now.ToShortDateString()).Replace("[Time]", DateTime.Now.ToLongTimeString())
				.Replace("[Report Title]", FTemplate.Title).Replace("[Page Number]", aPage.ToString())
				.Replace("[Total Page Count]", aPageCount.ToString());
		}
		/// <summary>A number with the template's precision.</summary>
		internal string Num(double aValue)
		{
			// Precision is clamped to 0..15 for the "F" format. A precision of 2 gives 3.14159 as
			// "3.14", 20 gives "F15" and -1 gives "F0".
			return aValue.ToString("F" + Math.Max(0, Math.Min(FTemplate.NumberPrecision, 15)).ToString());
		}
		/// <summary>A time given in seconds from the scenario start, in the template's date-time format.</summary>
		internal string Time(double aSeconds)
		{
			Analysis.Api.Session s = Session;
			// Times are offsets from the first run's local start. Without a session or runs,
			// DateTime.MinValue is passed as the start.
			DateTime start = s != null && s.Runs.Count > 0 ? s.Runs[0].LrLocalStartTime : DateTime.MinValue;
			return FTemplate.CurrentDateTimeFormat.Format(aSeconds, start);
		}
		internal string Duration(TimeSpan aSpan)
		{
			// Hours are the truncated total hours, so spans of more than a day keep counting: 26 h
			// 5 min 3 s gives "26:05:03".
			return string.Format("{0:00}:{1:00}:{2:00}", (int)aSpan.TotalHours, aSpan.Minutes, aSpan.Seconds);
		}

		/// <summary>The plain text of an RTF text (control words and groups dropped); text that is not RTF is returned as it is.</summary>
		internal static string RtfToText(string aRtf)
		{
			// Null becomes "". Any other text that does not start with "{\rtf" comes back
			// unchanged.
			if (string.IsNullOrEmpty(aRtf) || !aRtf.StartsWith("{\\rtf"))
				return aRtf ?? "";
			StringBuilder sb = new StringBuilder();
			// depth counts the open braces. skipDepth is the depth of the group being skipped, or
			// -1 while text is written.
			int depth = 0, skipDepth = -1;
			// Example: "{\rtf1{\fonttbl{\f0 Arial;}}\f0 Hello\par World}" gives "Hello", a line
			// break and "World", because the font table group is skipped.
			for (int i = 0; i < aRtf.Length; i++)
			{
				char c = aRtf[i];
				// A group opening with "{\*" is skipped up to its own closing brace. Nested groups
				// only raise depth, and only the matching brace resets skipDepth.
				if (c == '{') { depth++; if (i + 2 < aRtf.Length && aRtf[i + 1] == '\\' && aRtf[i + 2] == '*' && skipDepth < 0) skipDepth = depth; }
				else if (c == '}') { if (depth == skipDepth) skipDepth = -1; depth--; }
				else if (c == '\\')
				{
					int j = i + 1;
					// A backslash followed by a non-letter is a control symbol. Of these, only an
					// escaped backslash or brace is written as text, and the index moves past the
					// symbol.
					if (j < aRtf.Length && !char.IsLetter(aRtf[j]))
					{
						if (skipDepth < 0 && (aRtf[j] == '\\' || aRtf[j] == '{' || aRtf[j] == '}')) sb.Append(aRtf[j]);
						i = j;
						continue;
					}
					while (j < aRtf.Length && char.IsLetter(aRtf[j])) j++;
					// A control word is its letters, then an optional numeric parameter (digits or
					// minus) and one delimiting space, all consumed, so "\f0 Arial" leaves
					// "Arial". The words fonttbl, colortbl, stylesheet and info also start
					// skipping their group.
					string word = aRtf.Substring(i + 1, j - i - 1);
					while (j < aRtf.Length && (char.IsDigit(aRtf[j]) || aRtf[j] == '-')) j++;
					if (j < aRtf.Length && aRtf[j] == ' ') j++;
					if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info")
						if (skipDepth < 0) skipDepth = depth;
					// par and line become line breaks, and tab becomes a tab character. Other
					// control words leave no text.
					if (skipDepth < 0 && (word == "par" || word == "line")) sb.Append(Environment.NewLine);
					if (skipDepth < 0 && word == "tab") sb.Append('\t');
					// j - 1 because the for loop adds one.
					i = j - 1;
				}
				else if (skipDepth < 0 && c != '\r' && c != '\n')
					sb.Append(c);
			}
			// Raw CR and LF in the source were dropped, so line breaks come only from control
			// words. The result is trimmed.
			return sb.ToString().Trim();
		}
	}
}
