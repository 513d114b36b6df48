// Replaces the Stimulsoft Reports.Net library (Stimulsoft.Report): a report is a list of pages
// of text, image and table components. Rendering passes the pages given on as the rendered
// document; a document is saved and loaded as XML (.mdc) or gzip-packed XML (.mdz).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Components
{
	public enum StiTextHorAlignment { Left, Center, Right }

	public abstract class StiComponent
	{
		public string Name;
		protected StiComponent(string aName) { Name = aName; }
	}

	public class StiText : StiComponent
	{
		public string Text;
		public string FontName = "Arial";
		public float FontSize = 10;
		public FontStyle FontStyle = FontStyle.Regular;
		public Color FontColor = Color.Black;
		public Color BackColor = Color.White;
		public StiTextHorAlignment HorAlignment = StiTextHorAlignment.Left;
		public StiText(string aName, string aText) : base(aName) { Text = aText ?? ""; }
	}

	/// <summary>An image as the bytes of its file (bitmap, PNG or metafile).</summary>
	public class StiImage : StiComponent
	{
		public byte[] Data;
		public int Width, Height;
		public StiImage(string aName, byte[] aData, int aWidth, int aHeight) : base(aName) { Data = aData; Width = aWidth; Height = aHeight; }
	}

	public class StiTable : StiComponent
	{
		public readonly List<string[]> Rows = new List<string[]>();
		public int HeaderRowsCount;
		public StiTable(string aName) : base(aName) { }
	}

	public class StiPage
	{
		public string Name;
		public readonly List<StiComponent> Components = new List<StiComponent>();
		public StiPage(string aName) { Name = aName; }
	}

	public class StiPagesCollection : List<StiPage>
	{
	}
}

namespace Stimulsoft.Report
{
	public enum StiGuiStyle { Office2007Blue, Office2010, Office2013 }

	/// <summary>Settings of the report engine: the viewer's localization file.</summary>
	public static class StiConfig
	{
		public static string LocalizationFile = "";
		/// <summary>Takes the localization (an XML file) for the viewer; a file that is not XML throws.</summary>
		public static void LoadLocalization(string aFileName)
		{
			// Stimulsoft takes the viewer's strings from this file. This stub only checks that the
			// file parses as XML and keeps its name.
			new XmlDocument().Load(aFileName);
			LocalizationFile = aFileName;
		}
	}

	public class StiReport
	{
		public string ReportName = "";
		public readonly StiPagesCollection Pages = new StiPagesCollection();
		public readonly StiPagesCollection RenderedPages = new StiPagesCollection();
		public bool IsRendered;
		public Viewer.StiViewerControl ViewerControl;

		/// <summary>The pages given become the rendered document.</summary>
		public void Render(bool aShowProgress)
		{
			// Stimulsoft renders by running the report's bands over its data. This stub just
			// copies the template page objects into RenderedPages, so both lists hold the same
			// page instances.
			RenderedPages.Clear();
			RenderedPages.AddRange(Pages);
			IsRendered = true;
		}
		public void Render()
		{
			Render(false);
		}
		/// <summary>Shows the rendered document in the viewer control the report is bound to (rendering it first if needed).</summary>
		public void Show()
		{
			if (!IsRendered)
				Render(false);
			// Stimulsoft's Show opens a preview window. This stub shows nothing unless a viewer
			// control has been bound, and then it only hands the report to that control.
			if (ViewerControl != null)
				ViewerControl.Report = this;
		}

		public void SaveDocument(string aFileName)
		{
			using (Stream s = File.Create(aFileName))
				SaveDocument(s);
		}
		public void SavePackedDocument(string aFileName)
		{
			using (Stream f = File.Create(aFileName))
			using (GZipStream z = new GZipStream(f, CompressionMode.Compress))
				SaveDocument(z);
		}
		public void LoadDocument(string aFileName)
		{
			using (Stream s = File.OpenRead(aFileName))
				LoadDocument(s);
		}
		public void LoadPackedDocument(string aFileName)
		{
			using (Stream f = File.OpenRead(aFileName))
			using (GZipStream z = new GZipStream(f, CompressionMode.Decompress))
				LoadDocument(z);
		}

		internal void SaveDocument(Stream aStream)
		{
			if (!IsRendered)
				Render(false);
			XmlDocument doc = new XmlDocument();
			XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("StiDocument"));
			root.SetAttribute("ReportName", ReportName);
			foreach (StiPage p in RenderedPages)
			{
				XmlElement pe = (XmlElement)root.AppendChild(doc.CreateElement("Page"));
				pe.SetAttribute("Name", p.Name);
				foreach (StiComponent c in p.Components)
				{
					XmlElement ce = (XmlElement)pe.AppendChild(doc.CreateElement(c.GetType().Name));
					ce.SetAttribute("Name", c.Name);
					if (c is StiText)
					{
						StiText t = (StiText)c;
						ce.SetAttribute("Font", t.FontName);
						ce.SetAttribute("Size", t.FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
						ce.SetAttribute("Style", ((int)t.FontStyle).ToString());
						ce.SetAttribute("Color", t.FontColor.ToArgb().ToString());
						ce.SetAttribute("Back", t.BackColor.ToArgb().ToString());
						ce.SetAttribute("Align", ((int)t.HorAlignment).ToString());
						ce.InnerText = t.Text;
					}
					else if (c is StiImage)
					{
						StiImage i = (StiImage)c;
						ce.SetAttribute("Width", i.Width.ToString());
						ce.SetAttribute("Height", i.Height.ToString());
						ce.InnerText = Convert.ToBase64String(i.Data ?? new byte[0]);
					}
					else if (c is StiTable)
					{
						StiTable t = (StiTable)c;
						ce.SetAttribute("HeaderRows", t.HeaderRowsCount.ToString());
						foreach (string[] r in t.Rows)
						{
							XmlElement re = (XmlElement)ce.AppendChild(doc.CreateElement("Row"));
							foreach (string cell in r)
								re.AppendChild(doc.CreateElement("Cell")).InnerText = cell ?? "";
						}
					}
				}
			}
			doc.Save(aStream);
		}

		internal void LoadDocument(Stream aStream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(aStream);
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "StiDocument")
				throw new Exception("Not a report document.");
			ReportName = doc.DocumentElement.GetAttribute("ReportName");
			Pages.Clear();
			foreach (XmlElement pe in doc.DocumentElement.SelectNodes("Page"))
			{
				StiPage p = new StiPage(pe.GetAttribute("Name"));
				foreach (XmlNode n in pe.ChildNodes)
				{
					XmlElement ce = n as XmlElement;
					if (ce == null) continue;
					string name = ce.GetAttribute("Name");
					if (ce.Name == "StiText")
					{
						StiText t = new StiText(name, ce.InnerText);
						t.FontName = ce.GetAttribute("Font");
						t.FontSize = float.Parse(ce.GetAttribute("Size"), System.Globalization.CultureInfo.InvariantCulture);
						t.FontStyle = (FontStyle)int.Parse(ce.GetAttribute("Style"));
						t.FontColor = Color.FromArgb(int.Parse(ce.GetAttribute("Color")));
						t.BackColor = Color.FromArgb(int.Parse(ce.GetAttribute("Back")));
						t.HorAlignment = (StiTextHorAlignment)int.Parse(ce.GetAttribute("Align"));
						p.Components.Add(t);
					}
					else if (ce.Name == "StiImage")
						p.Components.Add(new StiImage(name, Convert.FromBase64String(ce.InnerText), int.Parse(ce.GetAttribute("Width")), int.Parse(ce.GetAttribute("Height"))));
					else if (ce.Name == "StiTable")
					{
						StiTable t = new StiTable(name);
						t.HeaderRowsCount = int.Parse(ce.GetAttribute("HeaderRows"));
						foreach (XmlElement re in ce.SelectNodes("Row"))
						{
							List<string> cells = new List<string>();
							foreach (XmlElement cell in re.SelectNodes("Cell"))
								cells.Add(cell.InnerText);
							t.Rows.Add(cells.ToArray());
						}
						p.Components.Add(t);
					}
				}
				Pages.Add(p);
			}
			Render(false);
		}
	}
}
