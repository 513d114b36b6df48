// Replaces the maker's report generator COM library (RCW_ReportGeneratorLib: RG_Facade, RG_Preferences,
// the instruction processor contracts and the report manager that writes the Word document).
// Written from the callers in 005 (CreateWordReport, RG_* info providers, RG_WordFormatter): the
// preferences are plain properties, and report_manager writes the report tree it is given
// (DocBook-like: report/reportinfo/body/appendix, section/title/para/informaltable/mediaobject) as
// an HTML document that Word opens.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace RCW_ReportGeneratorLib
{
    public interface IRG_InstData
    {
    }

    public interface IRG_InstProcessor
    {
        void InsertInst(object Parent, IRG_InstData Data);
        void ProcessInst(object Node);
    }

    public interface IRG_Preferences
    {
        string OutputDir { get; set; }
        string ImagesDir { get; set; }
        string RepFileName { get; set; }
        string Style { get; set; }
        string CompanyLogoBMP { get; set; }
        bool IncCompanyLogo { get; set; }
    }

    public interface RG_Preferences : IRG_Preferences
    {
    }

    public class RG_PreferencesClass : RG_Preferences
    {
        public string OutputDir { get; set; } = "";
        public string ImagesDir { get; set; } = "";
        public string RepFileName { get; set; } = "";
        public string Style { get; set; } = "";
        public string CompanyLogoBMP { get; set; } = "";
        public bool IncCompanyLogo { get; set; }
    }

    public interface IRG_Facade
    {
        RG_Preferences Preferences { get; set; }
    }

    public interface RG_Facade : IRG_Facade
    {
    }

    public class RG_FacadeClass : RG_Facade
    {
        public RG_Preferences Preferences { get; set; }
    }

    /// <summary>Writes a report tree as a document Word opens (HTML).</summary>
    public static class report_manager
    {
        public static void WriteDocument(XmlNode Report, string FileName, IRG_Preferences Prefs)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
            XmlNode title = Report.SelectSingleNode("reportinfo/title");
            sb.Append("<title>").Append(Esc(title == null ? "" : title.InnerText)).Append("</title></head><body>");
            if (Prefs != null && Prefs.IncCompanyLogo && Prefs.CompanyLogoBMP != "")
                sb.Append("<img src=\"").Append(Esc(Prefs.CompanyLogoBMP)).Append("\">");
            if (title != null) sb.Append("<h1>").Append(Esc(title.InnerText)).Append("</h1>");
            // The author under the title: the name, then the job title and the organisation.
            string[] author = Array.ConvertAll(new[] { "firstname", "surname", "affiliation/jobtitle", "affiliation/orgname" }, p => Report.SelectSingleNode("reportinfo/author/" + p)?.InnerText ?? "");
            string by = string.Join(", ", Array.FindAll(new[] { (author[0] + " " + author[1]).Trim(), author[2], author[3] }, a => a != ""));
            if (by != "") sb.Append("<p>").Append(Esc(by)).Append("</p>");
            foreach (string part in new[] { "body", "appendix" })
            {
                XmlNode n = Report.SelectSingleNode(part);
                if (n != null) WriteChildren(sb, n, 1);
            }
            sb.Append("</body></html>");
            string dir = Path.GetDirectoryName(FileName);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(FileName, sb.ToString(), Encoding.UTF8);
        }

        static void WriteChildren(StringBuilder sb, XmlNode n, int level)
        {
            foreach (XmlNode c in n.ChildNodes)
            {
                switch (c.Name)
                {
                    case "section":
                        XmlNode t = c.SelectSingleNode("title");
                        if (t != null && t.InnerText != "")
                            sb.AppendFormat("<h{0}>{1}</h{0}>", Math.Min(level + 1, 6), Esc(t.InnerText));
                        WriteChildren(sb, c, level + 1);
                        break;
                    case "para":
                        foreach (string line in c.InnerText.Split('\n'))
                            sb.Append("<p>").Append(Esc(line.TrimEnd('\r'))).Append("</p>");
                        break;
                    case "informaltable":
                        sb.Append("<table border=\"1\">");
                        foreach (XmlNode row in c.SelectNodes(".//row"))
                        {
                            sb.Append("<tr>");
                            // An entry that names an image file (a legend's colour) shows the image.
                            foreach (XmlNode e in row.SelectNodes("entry"))
                                sb.Append("<td>").Append(File.Exists(e.InnerText) ? "<img src=\"" + Src(e.InnerText) + "\">" : Esc(e.InnerText)).Append("</td>");
                            sb.Append("</tr>");
                        }
                        sb.Append("</table>");
                        break;
                    case "mediaobject":
                        // The document holds its images, as Word embeds them (the images folder is scratch).
                        foreach (XmlNode img in c.SelectNodes(".//imagedata"))
                        {
                            string f = img.Attributes["fileref"] == null ? "" : img.Attributes["fileref"].Value;
                            sb.Append("<p><img src=\"").Append(Src(f)).Append("\"></p>");
                        }
                        break;
                }
            }
        }

        static string Src(string f)
        {
            if (File.Exists(f)) f = "data:image/" + Path.GetExtension(f).TrimStart('.').ToLowerInvariant().Replace("jpg", "jpeg") + ";base64," + Convert.ToBase64String(File.ReadAllBytes(f));
            return Esc(f);
        }

        static string Esc(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
