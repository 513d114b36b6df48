// Replaces the Jet "Excel 8.0" ISAM (an Excel workbook opened as a database through ADO): the
// workbook's sheets are tables whose rows are read and written as records; the file is written
// as an Excel 2003 XML workbook (SpreadsheetML), which spreadsheet programs open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;

namespace ADODB
{
    public class TJetExcel
    {
        public class TSheet
        {
            public string Name;
            public List<string> Columns = new List<string>();
            public List<string[]> Rows = new List<string[]>();
        }

        private static readonly Dictionary<string, TJetExcel> FOpen = new Dictionary<string, TJetExcel>(StringComparer.OrdinalIgnoreCase);
        public readonly string FileName;
        public readonly List<TSheet> Sheets = new List<TSheet>();

        private TJetExcel(string FileName)
        {
            this.FileName = FileName;
        }

        /// <summary>The workbook of a file: the one open, the one in the file, or a new one.</summary>
        public static TJetExcel Open(string FileName)
        {
            lock (FOpen)
            {
                TJetExcel w;
                if (FOpen.TryGetValue(FileName, out w)) return w;
                w = new TJetExcel(FileName);
                if (File.Exists(FileName)) w.Load();
                FOpen[FileName] = w;
                return w;
            }
        }

        /// <summary>A sheet by name; "Name$" names the sheet Name.</summary>
        public TSheet GetSheet(string Name, bool Create)
        {
            Name = Name.Trim('[', ']').TrimEnd('$');
            TSheet s = Sheets.Find(x => string.Compare(x.Name, Name, StringComparison.OrdinalIgnoreCase) == 0);
            if (s == null && Create)
            {
                s = new TSheet();
                s.Name = Name;
                Sheets.Add(s);
            }
            return s;
        }

        private void Load()
        {
            XmlDocument d = new XmlDocument();
            d.Load(FileName);
            XmlNamespaceManager ns = new XmlNamespaceManager(d.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            foreach (XmlElement ws in d.SelectNodes("//ss:Worksheet", ns))
            {
                TSheet s = GetSheet(ws.GetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet"), true);
                XmlElement table = (XmlElement)ws.SelectSingleNode("ss:Table", ns);
                int n;
                if (table != null && int.TryParse(table.GetAttribute("ExpandedColumnCount", "urn:schemas-microsoft-com:office:spreadsheet"), out n))
                    while (s.Columns.Count < n) s.Columns.Add("F" + (s.Columns.Count + 1));
                foreach (XmlElement row in ws.SelectNodes("ss:Table/ss:Row", ns))
                {
                    List<string> cells = new List<string>();
                    foreach (XmlElement c in row.SelectNodes("ss:Cell", ns)) cells.Add(c.InnerText);
                    s.Rows.Add(cells.ToArray());
                    while (s.Columns.Count < cells.Count) s.Columns.Add("F" + (s.Columns.Count + 1));
                }
            }
        }

        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<?xml version=\"1.0\"?>");
            sb.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            foreach (TSheet s in Sheets)
            {
                sb.AppendLine(" <Worksheet ss:Name=\"" + SecurityElement.Escape(s.Name) + "\">");
                // Only the column count is written, not the column names, so names set through
                // ADOX or Columns come back as F1, F2, ... once the file is opened again.
                sb.AppendLine("  <Table ss:ExpandedColumnCount=\"" + s.Columns.Count + "\">");
                foreach (string[] r in s.Rows)
                {
                    sb.Append("   <Row>");
                    foreach (string c in r)
                        sb.Append("<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(c ?? "") + "</Data></Cell>");
                    sb.AppendLine("</Row>");
                }
                sb.AppendLine("  </Table>");
                sb.AppendLine(" </Worksheet>");
            }
            sb.AppendLine("</Workbook>");
            File.WriteAllText(FileName, sb.ToString(), Encoding.UTF8);
            lock (FOpen) FOpen.Remove(FileName);
        }
    }
}
