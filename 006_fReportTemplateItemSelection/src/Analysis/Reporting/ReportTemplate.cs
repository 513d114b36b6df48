/*
 * Holds a report template's settings and ordered items, and stores templates as XML.
 * ReportTemplate.Save writes settings, format and one "Item" element per item with its short class
 * name. Load rebuilds the items through ReportItemFactory from that name, and Assign copies a
 * template by running Save and Load through an in-memory document. ReportTemplateList mirrors one
 * folder with one file per template, named after the template's Name, and remembers deleted names
 * until Save removes their files. TemplateSaver does the file reading and writing around Save and
 * Load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Analysis.Reporting.DataObjects;
using Analysis.Reporting.FilterItems;
using Analysis.Reporting.ReportItems;

namespace Analysis.Reporting
{
	/// <summary>The report items of a template, in report order.</summary>
	public class ReportItemList : List<ReportItem>
	{
		public bool ContainsItemOfType(Type aType)
		{
			// Matches the exact type, so a subclass does not count as its base type.
			return Exists(i => i.GetType() == aType);
		}
	}

	/// <summary>
	/// A report template: title, description, global settings, format and the ordered report
	/// items. Name is the base name of the template's XML file in the report templates folder.
	/// </summary>
	public class ReportTemplate
	{
		public string Name = "";
		public string Title = "";
		public string Description = "";
		public int NumberPrecision = 2;
		public int GlobalGranularity = 5;
		public ReportTemplateGlobalFilter GlobalFilter = new ReportTemplateGlobalFilter();
		public ReportTemplateFormat Format = new ReportTemplateFormat();
		public DateTimeFormat CurrentDateTimeFormat = new DateTimeFormat();
		public readonly ReportItemList Items = new ReportItemList();

		public int GetReportItemsCount()
		{
			return Items.Count;
		}
		public ReportItem GetReportItem(int aIndex)
		{
			return Items[aIndex];
		}
		public void AddReportItem(ReportItem aItem)
		{
			// Takes the item over, setting its owner to this template even if it belonged to
			// another.
			aItem.FOwner = this;
			Items.Add(aItem);
		}
		public void DeleteReportItem(ReportItem aItem)
		{
			// Removes the first occurrence. An item that is not in the list is ignored.
			Items.Remove(aItem);
		}
		public void MoveItemUp(int aIndex)
		{
			// Index 0 or an index out of range does nothing. MoveItemDown likewise ignores the
			// last index.
			if (aIndex > 0 && aIndex < Items.Count)
				Swap(aIndex, aIndex - 1);
		}
		public void MoveItemDown(int aIndex)
		{
			if (aIndex >= 0 && aIndex < Items.Count - 1)
				Swap(aIndex, aIndex + 1);
		}
		internal void Swap(int a, int b)
		{
			ReportItem t = Items[a];
			Items[a] = Items[b];
			Items[b] = t;
		}

		/// <summary>Makes this template a deep copy of aSource (name, title, settings, format and items).</summary>
		public void Assign(ReportTemplate aSource)
		{
			if (aSource == null || aSource == this)
				return;
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement("ReportTemplate"));
			// Only what Save writes is carried over. Load creates new item objects, so the copy
			// shares no items with the source.
			aSource.Save(doc.DocumentElement);
			Load(doc.DocumentElement);
		}

		internal void Save(XmlElement e)
		{
			XmlStore.Set(e, "Name", Name);
			XmlStore.Set(e, "Title", Title);
			XmlStore.SetText(e, "Description", Description);
			XmlStore.Set(e, "NumberPrecision", NumberPrecision);
			XmlStore.Set(e, "GlobalGranularity", GlobalGranularity);
			GlobalFilter.Save(XmlStore.Child(e, "GlobalFilter"));
			Format.Save(XmlStore.Child(e, "Format"));
			XmlElement items = XmlStore.Child(e, "Items");
			foreach (ReportItem i in Items)
			{
				// One "Item" child per item, in list order, so Load restores the same order.
				XmlElement ie = (XmlElement)items.AppendChild(e.OwnerDocument.CreateElement("Item"));
				XmlStore.Set(ie, "Class", i.GetType().Name);
				i.Save(ie);
			}
		}

		internal void Load(XmlElement e)
		{
			Name = XmlStore.Str(e, "Name", "");
			Title = XmlStore.Str(e, "Title", "");
			Description = XmlStore.Text(e, "Description", "");
			NumberPrecision = XmlStore.Int(e, "NumberPrecision", 2);
			GlobalGranularity = XmlStore.Int(e, "GlobalGranularity", 5);
			// Filter and format are replaced by new objects before loading, so nothing of the
			// previous objects is kept.
			GlobalFilter = new ReportTemplateGlobalFilter();
			GlobalFilter.Load(XmlStore.Child(e, "GlobalFilter"));
			Format = new ReportTemplateFormat();
			Format.Load(XmlStore.Child(e, "Format"));
			Items.Clear();
			XmlElement items = e["Items"];
			if (items != null)
				foreach (XmlNode n in items.ChildNodes)
				{
					XmlElement ie = n as XmlElement;
					// Whitespace and comment nodes are skipped.
					if (ie == null) continue;
					ReportItemClassDescription d = ReportItemFactory.GetInstance().FindByClassName(XmlStore.Str(ie, "Class", ""));
					// A class name unknown to the factory stops loading with an exception that
					// names it.
					if (d == null)
						throw new Exception("Unknown report item class \"" + XmlStore.Str(ie, "Class", "") + "\"");
					// The item is loaded before AddReportItem appends it, so items keep file
					// order.
					ReportItem item = d.NewItem(this);
					item.Load(ie);
					AddReportItem(item);
				}
		}

		/// <summary>Builds the report's pages from the items, with data from aTDS.</summary>
		public Stimulsoft.Report.StiReport GenerateReport(TemplateDataSource aTDS)
		{
			// A new builder is made for each call, so each report starts with no pages.
			ReportBuilder b = new ReportBuilder(this, aTDS);
			return b.Build();
		}
	}

	/// <summary>The templates of one folder: one XML file each, named after the template's Name.</summary>
	public class ReportTemplateList
	{
		internal string FPath;
		internal List<ReportTemplate> FItems = new List<ReportTemplate>();
		internal List<string> FDeleted = new List<string>();

		public ReportTemplateList(string aPath)
		{
			FPath = aPath;
		}
		public int Count
		{
			get { return FItems.Count; }
		}
		public ReportTemplate GetByIndex(int aIndex)
		{
			return FItems[aIndex];
		}
		public bool TryGetValue(string aName, ref ReportTemplate aTemplate)
		{
			foreach (ReportTemplate t in FItems)
				if (string.Equals(t.Name, aName, StringComparison.OrdinalIgnoreCase))
				{
					aTemplate = t;
					return true;
				}
			return false;
		}
		public bool HasItemWithTitle(string aTitle)
		{
			return FItems.Exists(t => string.Equals(t.Title, aTitle, StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>The first "ReportTemplateN" that no template of the list and no file of the folder uses.</summary>
		public string GenerateNewItemName()
		{
			ReportTemplate t = null;
			// Tries 1, 2, 3 and so on: with ReportTemplate1 in the list and ReportTemplate2.XML in
			// the folder, the result is ReportTemplate3.
			for (int i = 1; ; i++)
			{
				string s = "ReportTemplate" + i.ToString();
				if (!TryGetValue(s, ref t) && !File.Exists(Path.Combine(FPath ?? "", s + ".XML")))
					return s;
			}
		}
		public string MakeTemplateFileNameString(ReportTemplate aTemplate)
		{
			return aTemplate.Name + ".XML";
		}
		public void AddTemplate(ReportTemplate aTemplate)
		{
			if (aTemplate == null)
				return;
			ReportTemplate old = null;
			// A template with the same name, ignoring case, is replaced. The name is also no
			// longer marked as deleted, so Save keeps its file.
			if (TryGetValue(aTemplate.Name, ref old))
				FItems.Remove(old);
			FItems.Add(aTemplate);
			FDeleted.RemoveAll(s => string.Equals(s, aTemplate.Name, StringComparison.OrdinalIgnoreCase));
		}
		public void DeleteTemplate(ReportTemplate aTemplate)
		{
			// Only a template that was in the list records its name for deletion.
			if (FItems.Remove(aTemplate))
				FDeleted.Add(aTemplate.Name);
		}
		/// <summary>Reads every *.xml of the folder; a missing folder gives an empty list.</summary>
		public void Load()
		{
			FItems.Clear();
			FDeleted.Clear();
			if (string.IsNullOrEmpty(FPath) || !Directory.Exists(FPath))
				return;
			List<string> files = new List<string>(Directory.GetFiles(FPath));
			// Sorted ignoring case, so templates load in file-name order.
			files.Sort(StringComparer.OrdinalIgnoreCase);
			foreach (string f in files)
			{
				if (!string.Equals(Path.GetExtension(f), ".xml", StringComparison.OrdinalIgnoreCase))
					continue;
				ReportTemplate t = new ReportTemplate();
				Saver.TemplateSaver.LoadFromFile(f, t);
				// The name comes from the file name and overrides the one stored inside the file.
				t.Name = Path.GetFileNameWithoutExtension(f);
				FItems.Add(t);
			}
		}
		/// <summary>Writes every template to its file and removes the files of deleted templates.</summary>
		public void Save()
		{
			Directory.CreateDirectory(FPath);
			// Files of deleted names are removed first, then every template is written.
			foreach (string name in FDeleted)
				foreach (string f in Directory.GetFiles(FPath))
					if (string.Equals(Path.GetFileName(f), name + ".XML", StringComparison.OrdinalIgnoreCase))
						File.Delete(f);
			FDeleted.Clear();
			foreach (ReportTemplate t in FItems)
			{
				string existing = Path.Combine(FPath, MakeTemplateFileNameString(t));
				// A file whose name matches ignoring case is reused with its own spelling.
				// Otherwise the file is Name plus ".XML".
				foreach (string f in Directory.GetFiles(FPath))
					if (string.Equals(Path.GetFileName(f), MakeTemplateFileNameString(t), StringComparison.OrdinalIgnoreCase))
						existing = f;
				Saver.TemplateSaver.SaveToFile(existing, t);
			}
		}
	}
}

namespace Analysis.Reporting.Saver
{
	/// <summary>Writes a template to, and reads it from, its XML file.</summary>
	public static class TemplateSaver
	{
		public static void SaveToFile(string aFileName, ReportTemplate aTemplate)
		{
			XmlDocument doc = new XmlDocument();
			// Writes a utf-8 XML declaration and a "ReportTemplate" root, which LoadFromFile
			// requires when reading back.
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			doc.AppendChild(doc.CreateElement("ReportTemplate"));
			aTemplate.Save(doc.DocumentElement);
			string dir = Path.GetDirectoryName(Path.GetFullPath(aFileName));
			// Creates the target folder if needed before saving.
			Directory.CreateDirectory(dir);
			doc.Save(aFileName);
		}
		public static void LoadFromFile(string aFileName, ReportTemplate aTemplate)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(aFileName);
			// Any other root element stops loading with an exception that names the file.
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "ReportTemplate")
				throw new Exception("\"" + aFileName + "\" is not a report template.");
			aTemplate.Load(doc.DocumentElement);
		}
	}
}
