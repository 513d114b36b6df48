// Replaces the Stimulsoft Reports.Net export services (Stimulsoft.Report.Export): each writes the
// rendered pages of a report to its file: RTF, PDF (text), single-file web archive (MHT) and an
// Excel XML workbook.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Export
{
	public class StiExcelExportSettings
	{
		public bool ExportEachPageToSheet;
	}

	internal static class StiExportText
	{
		/// <summary>The lines of one page: texts as they are, table rows tab-separated.</summary>
		internal static List<string> Lines(StiPage aPage)
		{
			List<string> l = new List<string>();
			foreach (StiComponent c in aPage.Components)
				if (c is StiText)
					l.AddRange(((StiText)c).Text.Replace("\r", "").Split('\n'));
				else if (c is StiTable)
					foreach (string[] r in ((StiTable)c).Rows)
						l.Add(string.Join("\t", r));
			return l;
		}
		internal static StiReport Rendered(StiReport aReport)
		{
			if (!aReport.IsRendered)
				aReport.Render(false);
			return aReport;
		}
		/// <summary>The MIME type of image bytes, by their signature (PNG, BMP, JPEG, GIF, else EMF).</summary>
		internal static string MimeType(byte[] d)
		{
			if (d != null && d.Length > 3)
			{
				if (d[0] == 0x89 && d[1] == (byte)'P') return "image/png";
				if (d[0] == (byte)'B' && d[1] == (byte)'M') return "image/bmp";
				if (d[0] == 0xFF && d[1] == 0xD8) return "image/jpeg";
				if (d[0] == (byte)'G' && d[1] == (byte)'I') return "image/gif";
			}
			return "image/emf";
		}
		internal static string Html(string s)
		{
			return System.Net.WebUtility.HtmlEncode(s ?? "");
		}
	}

	public class StiRtfExportService
	{
		public void ExportRtf(StiReport aReport, string aFileName)
		{
			StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\r\n");
			StiReport r = StiExportText.Rendered(aReport);
			for (int p = 0; p < r.RenderedPages.Count; p++)
			{
				if (p > 0)
					sb.Append("\\page\r\n");
				// Only text, tables and PNG images reach the RTF here, each as a plain paragraph;
				// other images are dropped, and position, colour and alignment are lost.
				// Stimulsoft's RTF export keeps the page layout and every image type.
				foreach (StiComponent c in r.RenderedPages[p].Components)
				{
					if (c is StiText)
					{
						StiText t = (StiText)c;
						sb.AppendFormat("{{\\fs{0}{1} {2}}}\\par\r\n", (int)(t.FontSize * 2), (t.FontStyle & FontStyle.Bold) != 0 ? "\\b" : "", Rtf(t.Text));
					}
					else if (c is StiTable)
						foreach (string[] row in ((StiTable)c).Rows)
							sb.Append(Rtf(string.Join("\t", row))).Append("\\par\r\n");
					else if (c is StiImage && StiExportText.MimeType(((StiImage)c).Data) == "image/png")
					{
						StiImage i = (StiImage)c;
						sb.AppendFormat("{{\\pict\\pngblip\\picw{0}\\pich{1}\\picwgoal{2}\\pichgoal{3} ", i.Width, i.Height, i.Width * 15, i.Height * 15);
						foreach (byte b in i.Data) sb.Append(b.ToString("x2"));
						sb.Append("}\\par\r\n");
					}
				}
			}
			sb.Append("}");
			File.WriteAllText(aFileName, sb.ToString(), Encoding.ASCII);
		}
		static string Rtf(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in s)
				if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
				else if (ch == '\n') sb.Append("\\line ");
				else if (ch == '\t') sb.Append("\\tab ");
				else if (ch > 127) sb.Append("\\u").Append((int)ch).Append('?');
				else if (ch != '\r') sb.Append(ch);
			return sb.ToString();
		}
	}

	public class StiPdfExportService
	{
		/// <summary>Writes the pages' lines in Helvetica, continuing on a new PDF page when one is full.</summary>
		public void ExportPdf(StiReport aReport, string aFileName)
		{
			// This stub writes only the text lines and tab-joined table rows of each page, 60 to a
			// PDF page, in 10-point Helvetica, with non-ASCII characters as '?' and no images or
			// layout. Stimulsoft's PDF export draws every component in place with its own fonts.
			List<string> contents = new List<string>();
			foreach (StiPage p in StiExportText.Rendered(aReport).RenderedPages)
			{
				List<string> lines = StiExportText.Lines(p);
				for (int start = 0; start == 0 || start < lines.Count; start += 60)
				{
					StringBuilder s = new StringBuilder("BT /F1 10 Tf 50 800 Td 13 TL\n");
					for (int i = start; i < Math.Min(start + 60, lines.Count); i++)
						s.Append('(').Append(Pdf(lines[i])).Append(") '\n");
					contents.Add(s.Append("ET").ToString());
					if (lines.Count == 0) break;
				}
			}
			int n = contents.Count;
			List<string> objs = new List<string>();
			objs.Add("<< /Type /Catalog /Pages 2 0 R >>");
			StringBuilder kids = new StringBuilder();
			for (int i = 0; i < n; i++) kids.AppendFormat("{0} 0 R ", 4 + i * 2);
			objs.Add(string.Format("<< /Type /Pages /Kids [{0}] /Count {1} >>", kids, n));
			objs.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
			for (int i = 0; i < n; i++)
			{
				objs.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {0} 0 R >>", 5 + i * 2));
				objs.Add(string.Format("<< /Length {0} >>\nstream\n{1}\nendstream", Encoding.ASCII.GetByteCount(contents[i]), contents[i]));
			}
			StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
			List<int> offsets = new List<int>();
			for (int i = 0; i < objs.Count; i++)
			{
				offsets.Add(pdf.Length);
				pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objs[i]);
			}
			int xref = pdf.Length;
			pdf.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objs.Count + 1);
			foreach (int o in offsets) pdf.AppendFormat("{0:D10} 00000 n \n", o);
			pdf.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objs.Count + 1, xref);
			File.WriteAllText(aFileName, pdf.ToString(), Encoding.ASCII);
		}
		static string Pdf(string s)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in s)
				if (ch == '(' || ch == ')' || ch == '\\') sb.Append('\\').Append(ch);
				else if (ch == '\t') sb.Append("    ");
				else sb.Append(ch < 128 ? ch : '?');
			return sb.ToString();
		}
	}

	public class StiMhtExportService
	{
		/// <summary>Writes one MIME (web archive) file holding the pages as HTML, images as embedded data.</summary>
		public void ExportMht(StiReport aReport, string aFileName)
		{
			StringBuilder h = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>")
				.Append(StiExportText.Html(aReport.ReportName)).Append("</title></head><body>\n");
			foreach (StiPage p in StiExportText.Rendered(aReport).RenderedPages)
			{
				h.Append("<div class=\"page\">\n");
				foreach (StiComponent c in p.Components)
					if (c is StiText)
					{
						StiText t = (StiText)c;
						string tag = c.Name == "Heading1" || c.Name == "Title" ? "h1" : c.Name == "Heading2" ? "h2" : "p";
						h.AppendFormat("<{0}>{1}</{0}>\n", tag, StiExportText.Html(t.Text).Replace("\n", "<br>"));
					}
					else if (c is StiTable)
					{
						StiTable t = (StiTable)c;
						h.Append("<table border=\"1\">\n");
						for (int r = 0; r < t.Rows.Count; r++)
						{
							string cell = r < t.HeaderRowsCount ? "th" : "td";
							h.Append("<tr>");
							foreach (string v in t.Rows[r]) h.AppendFormat("<{0}>{1}</{0}>", cell, StiExportText.Html(v));
							h.Append("</tr>\n");
						}
						h.Append("</table>\n");
					}
					else if (c is StiImage)
						h.AppendFormat("<img width=\"{0}\" height=\"{1}\" src=\"data:{2};base64,{3}\">\n", ((StiImage)c).Width, ((StiImage)c).Height, StiExportText.MimeType(((StiImage)c).Data), Convert.ToBase64String(((StiImage)c).Data));
				h.Append("</div><hr>\n");
			}
			h.Append("</body></html>");
			string body = Convert.ToBase64String(Encoding.UTF8.GetBytes(h.ToString()), Base64FormattingOptions.InsertLineBreaks);
			File.WriteAllText(aFileName,
				"MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"----=_StiPart\"; type=\"text/html\"\r\n\r\n" +
				"------=_StiPart\r\nContent-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\nContent-Location: report.htm\r\n\r\n" +
				body + "\r\n------=_StiPart--\r\n", Encoding.ASCII);
		}
	}

	public class StiExcelExportService
	{
		/// <summary>Writes an Excel XML workbook: one row per text line or table row, a sheet per page when the settings ask for it.</summary>
		public void ExportExcel(StiReport aReport, Stream aStream, StiExcelExportSettings aSettings)
		{
			// Stimulsoft's StiExcelExportService writes a binary Excel workbook. This stub writes
			// Excel 2003 XML instead, one row per text line or table row, with every cell typed as
			// a string.
			StringBuilder x = new StringBuilder("<?xml version=\"1.0\"?>\n<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
			StiReport r = StiExportText.Rendered(aReport);
			bool each = aSettings != null && aSettings.ExportEachPageToSheet;
			for (int p = 0; p < r.RenderedPages.Count || p == 0; p++)
			{
				if (p == 0 || each)
				{
					if (p > 0) x.Append("</Table></Worksheet>\n");
					x.AppendFormat("<Worksheet ss:Name=\"{0}\"><Table>\n", "Page " + (p + 1).ToString());
				}
				if (p < r.RenderedPages.Count)
					foreach (string line in StiExportText.Lines(r.RenderedPages[p]))
					{
						x.Append("<Row>");
						foreach (string v in line.Split('\t'))
							x.AppendFormat("<Cell><Data ss:Type=\"String\">{0}</Data></Cell>", StiExportText.Html(v));
						x.Append("</Row>\n");
					}
			}
			x.Append("</Table></Worksheet>\n</Workbook>\n");
			byte[] b = Encoding.UTF8.GetBytes(x.ToString());
			aStream.Write(b, 0, b.Length);
		}
	}
}
