// Stand-in for RCW_Excel9, the runtime-callable wrapper of Excel 2000's automation library.
// Written from the callers (007 TGalratra_GridToExcel.UseExcelOleAutomation, AdwGeneral.ConvertToXLSToCSVFile).
// It holds workbooks in memory: Workbooks.OpenText reads delimited text, Workbooks.Open reads a SpreadsheetML
// (Excel 2003 XML) workbook or delimited text, and SaveAs writes SpreadsheetML for the workbook formats
// (xlExcel9795, xlWorkbookNormal, xlXMLSpreadsheet), comma-separated text for xlCSV and tab-separated text
// for xlTextWindows. Visible/DisplayAlerts/Quit only record their state: no window is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace RCW_Excel9
{
    public enum XlFileFormat
    {
        xlCSV = 6,
        xlTextWindows = 20,
        xlExcel9795 = 43,
        xlXMLSpreadsheet = 46,
        xlWorkbookNormal = -4143
    }

    public enum XlTextParsingType
    {
        xlDelimited = 1,
        xlFixedWidth = 2
    }

    public enum XlTextQualifier
    {
        xlTextQualifierDoubleQuote = 1,
        xlTextQualifierSingleQuote = 2,
        xlTextQualifierNone = -4142
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        void Activate();
        void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, object AddToMru, object TextCodepage, object TextVisualLayout);
    }

    public interface Worksheet : _Worksheet
    {
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    /// <summary>One sheet: rows of cell texts.</summary>
    public class WorksheetClass : Worksheet
    {
        public readonly List<List<string>> Rows = new List<List<string>>();
        public string Name { get; set; }

        public WorksheetClass() { Name = "Sheet1"; }

        public void Activate() { }

        public void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, object AddToMru, object TextCodepage, object TextVisualLayout)
        {
            // Password, backup and the other options are ignored, and the workbook formats are
            // written as SpreadsheetML XML rather than the binary file Excel writes for
            // xlExcel9795 and xlWorkbookNormal.
            XlFileFormat Fmt = XlFileFormat.xlWorkbookNormal;
            if (FileFormat is XlFileFormat) Fmt = (XlFileFormat)FileFormat;
            else if (FileFormat is IConvertible) try { Fmt = (XlFileFormat)Convert.ToInt32(FileFormat); } catch (Exception) { }
            if (Fmt == XlFileFormat.xlCSV) WriteText(Filename, ',');
            else if (Fmt == XlFileFormat.xlTextWindows) WriteText(Filename, '\t');
            else WriteSpreadsheetML(Filename);
        }

        void WriteText(string FileName, char Sep)
        {
            StringBuilder SB = new StringBuilder();
            foreach (List<string> Row in Rows)
            {
                for (int i = 0; i < Row.Count; i++)
                {
                    string V = Row[i] ?? "";
                    if (V.IndexOfAny(new[] { Sep, '"', '\r', '\n' }) >= 0) V = "\"" + V.Replace("\"", "\"\"") + "\"";
                    if (i > 0) SB.Append(Sep);
                    SB.Append(V);
                }
                SB.Append("\r\n");
            }
            File.WriteAllText(FileName, SB.ToString(), Encoding.Default);
        }

        void WriteSpreadsheetML(string FileName)
        {
            const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings S = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter W = XmlWriter.Create(FileName, S))
            {
                W.WriteStartDocument();
                W.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                W.WriteStartElement("", "Workbook", SS);
                W.WriteAttributeString("xmlns", "ss", null, SS);
                W.WriteStartElement("", "Worksheet", SS);
                W.WriteAttributeString("ss", "Name", SS, Name.Length > 31 ? Name.Substring(0, 31) : Name);
                W.WriteStartElement("", "Table", SS);
                foreach (List<string> Row in Rows)
                {
                    W.WriteStartElement("", "Row", SS);
                    foreach (string Cell in Row)
                    {
                        double D;
                        bool IsNum = !string.IsNullOrEmpty(Cell) && double.TryParse(Cell, NumberStyles.Float, CultureInfo.InvariantCulture, out D);
                        W.WriteStartElement("", "Cell", SS);
                        W.WriteStartElement("", "Data", SS);
                        W.WriteAttributeString("ss", "Type", SS, IsNum ? "Number" : "String");
                        W.WriteString(Cell ?? "");
                        W.WriteEndElement();
                        W.WriteEndElement();
                    }
                    W.WriteEndElement();
                }
                W.WriteEndElement();
                W.WriteEndElement();
                W.WriteEndElement();
                W.WriteEndDocument();
            }
        }

        /// <summary>Splits one line of delimited text; a quote character (when given) groups a field and doubles inside it.</summary>
        internal static List<string> SplitLine(string Line, char[] Seps, char Quote)
        {
            List<string> R = new List<string>();
            StringBuilder F = new StringBuilder();
            bool InQ = false;
            for (int i = 0; i < Line.Length; i++)
            {
                char C = Line[i];
                if (Quote != '\0' && C == Quote)
                {
                    if (InQ && i + 1 < Line.Length && Line[i + 1] == Quote) { F.Append(C); i++; }
                    else InQ = !InQ;
                }
                else if (!InQ && Array.IndexOf(Seps, C) >= 0) { R.Add(F.ToString()); F.Length = 0; }
                else F.Append(C);
            }
            R.Add(F.ToString());
            return R;
        }

        internal void ReadText(string FileName, Encoding Enc, char[] Seps, char Quote, int StartRow)
        {
            string[] Lines = File.ReadAllLines(FileName, Enc);
            for (int i = Math.Max(StartRow, 1) - 1; i < Lines.Length; i++)
                Rows.Add(SplitLine(Lines[i], Seps, Quote));
        }

        internal void ReadSpreadsheetML(XmlElement Sheet, XmlNamespaceManager NS)
        {
            Name = Sheet.GetAttribute("Name", "urn:schemas-microsoft-com:office:spreadsheet");
            foreach (XmlElement Row in Sheet.SelectNodes("ss:Table/ss:Row", NS))
            {
                List<string> R = new List<string>();
                foreach (XmlElement Cell in Row.SelectNodes("ss:Cell", NS))
                {
                    string Idx = Cell.GetAttribute("Index", "urn:schemas-microsoft-com:office:spreadsheet");
                    if (Idx != "") while (R.Count < int.Parse(Idx) - 1) R.Add("");
                    XmlNode Data = Cell.SelectSingleNode("ss:Data", NS);
                    R.Add(Data == null ? "" : Data.InnerText);
                }
                Rows.Add(R);
            }
        }
    }

    public class Sheets
    {
        internal readonly List<WorksheetClass> FItems = new List<WorksheetClass>();
        public int Count { get { return FItems.Count; } }
        /// <summary>1-based, or by sheet name.</summary>
        public object this[object Index]
        {
            get
            {
                // A name that no sheet has gives null here, where Excel throws.
                if (Index is string) return FItems.Find(S => string.Equals(S.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                return FItems[Convert.ToInt32(Index) - 1];
            }
        }
    }

    public class WorkbookClass : Workbook
    {
        readonly Sheets FSheets = new Sheets();
        internal Workbooks FOwner;
        public string FullName = "";
        public Sheets Worksheets { get { return FSheets; } }
        /// <summary>
        /// SaveChanges and Filename are ignored: the workbook is only dropped from its collection
        /// and never saved.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { FOwner?.FItems.Remove(this); }
    }

    public class Workbooks
    {
        internal readonly List<WorkbookClass> FItems = new List<WorkbookClass>();
        public int Count { get { return FItems.Count; } }
        public Workbook this[object Index] { get { return FItems[Convert.ToInt32(Index) - 1]; } }

        WorkbookClass NewBook(string FileName)
        {
            WorkbookClass B = new WorkbookClass { FOwner = this, FullName = FileName };
            FItems.Add(B);
            return B;
        }

        static bool IsTrue(object O) { return O is bool && (bool)O; }

        /// <summary>Opens a delimited text file as a new workbook with one sheet.</summary>
        public void OpenText(string Filename, object Origin, object StartRow, object DataType, XlTextQualifier TextQualifier,
            object ConsecutiveDelimiter, object Tab, object Semicolon, object Comma, object Space, object Other, object OtherChar,
            object FieldInfo, object TextVisualLayout, object DecimalSeparator, object ThousandsSeparator)
        {
            // DataType, ConsecutiveDelimiter, FieldInfo and the decimal and thousands separators
            // are ignored: lines are always split on the delimiters and cells stay text, so
            // fixed-width files are not cut by position and numbers are not converted as in Excel.
            List<char> Seps = new List<char>();
            if (IsTrue(Tab)) Seps.Add('\t');
            if (IsTrue(Semicolon)) Seps.Add(';');
            if (IsTrue(Comma)) Seps.Add(',');
            if (IsTrue(Space)) Seps.Add(' ');
            if (IsTrue(Other) && OtherChar != null && Convert.ToString(OtherChar) != "") Seps.Add(Convert.ToString(OtherChar)[0]);
            if (Seps.Count == 0) Seps.Add('\t');
            char Quote = TextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote ? '"' : TextQualifier == XlTextQualifier.xlTextQualifierSingleQuote ? '\'' : '\0';
            Encoding Enc = Encoding.Default;
            // Origin is used only as a code page; any value that gives no encoding, such as an
            // XlPlatform value Excel accepts, falls back to the system default.
            if (Origin is IConvertible) try { Enc = Encoding.GetEncoding(Convert.ToInt32(Origin)); } catch (Exception) { }
            int Start = StartRow is IConvertible ? Convert.ToInt32(StartRow) : 1;
            WorksheetClass S = new WorksheetClass { Name = Path.GetFileNameWithoutExtension(Filename) };
            S.ReadText(Filename, Enc, Seps.ToArray(), Quote, Start);
            NewBook(Filename).Worksheets.FItems.Add(S);
        }

        /// <summary>Opens a SpreadsheetML workbook, or else comma-separated text.</summary>
        public Workbook Open(string Filename)
        {
            // Excel reports a missing file with a COMException; this stub throws
            // FileNotFoundException.
            if (!File.Exists(Filename)) throw new FileNotFoundException("'" + Filename + "' could not be found.", Filename);
            WorkbookClass B = NewBook(Filename);
            string Head = File.ReadAllText(Filename).TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
            // Any file not starting with markup, a binary .xls included, is read as
            // comma-separated text, where Excel would open the binary workbook.
            if (Head.StartsWith("<"))
            {
                XmlDocument Doc = new XmlDocument();
                Doc.Load(Filename);
                XmlNamespaceManager NS = new XmlNamespaceManager(Doc.NameTable);
                NS.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                foreach (XmlElement Sheet in Doc.SelectNodes("//ss:Worksheet", NS))
                {
                    WorksheetClass S = new WorksheetClass();
                    S.ReadSpreadsheetML(Sheet, NS);
                    B.Worksheets.FItems.Add(S);
                }
            }
            else
            {
                WorksheetClass S = new WorksheetClass();
                S.ReadText(Filename, Encoding.Default, new[] { ',' }, '"', 1);
                B.Worksheets.FItems.Add(S);
            }
            return B;
        }
    }

    public class ApplicationClass
    {
        readonly Workbooks FWorkbooks = new Workbooks();
        public Workbooks Workbooks { get { return FWorkbooks; } }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public ApplicationClass() { DisplayAlerts = true; }
        /// <summary>
        /// Only forgets the open workbooks: nothing is saved and no prompt is shown.
        /// </summary>
        public void Quit() { FWorkbooks.FItems.Clear(); }
    }
}
