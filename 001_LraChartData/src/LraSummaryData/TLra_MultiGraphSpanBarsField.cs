/*
 * Ranks the rows of a summary-report field by the total of their span values and renders each row
 * as an HTML table row containing a horizontal stacked bar. GetData first lets the base class fill
 * m_SelectData (a header row followed by data rows) and m_SpanValsMatrix (one array of span values
 * per data row). It then reorders both arrays together, so that data row i of m_SelectData keeps
 * matching matrix row i-1. GetHTMLFormat reads that shared state afterwards: it scales every bar
 * against the largest row total, colors each span by its title and appends a legend of color
 * swatches. Reading and saving settings, initialization and disposal pass straight to the base
 * class, and the nested ic class builds instances through its Create overloads.
 */
using Borland.Delphi;
using Borland.Vcl;
using GeneralClasses;
using MyIniFiles;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace LraSummaryData
{
    [TUnitName("LraSummaryData")]
    public partial class TLra_MultiGraphSpanBarsField : TLra_MultiGraphSpanField
    {
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            base.Initialize(AOwner);
        }

        public TLra_MultiGraphSpanBarsField(TLra_SummaryLine AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// The Disposed_ flag makes repeated Dispose calls harmless, because the base disposal runs
        /// on the first call only.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void ReadFormFile(TCustomIniFile IniFile, string Section)
        {
            base.ReadFormFile(IniFile, Section);
        }

        public override void SaveToFile(TMyMemIniFile IniFile, string Section)
        {
            base.SaveToFile(IniFile, Section);
        }

        /// <summary>
        /// Treats a null array as having length zero, so the bounds checks below also work before
        /// the base class has filled an array.
        /// </summary>
        private static int LengthOf(System.Array Arr)
        {
            return Arr == null ? 0 : Arr.Length;
        }

        /// <summary>
        /// Escapes the four HTML-special characters. '&amp;' is replaced first so that the
        /// ampersands added by the later entities are not encoded a second time. Null or empty text
        /// is returned unchanged.
        /// </summary>
        private static string HtmlEncode(string AText)
        {
            if (string.IsNullOrEmpty(AText))
                return AText;
            return AText.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        /// <summary>
        /// Adds one span value to a running total and throws OverflowException when the sum becomes
        /// infinite or NaN. A NaN value in the data therefore aborts the caller instead of
        /// producing an unusable total or bar width.
        /// </summary>
        private static double CheckedSum(double ASum, double AValue)
        {
            double Result = ASum + AValue;
            if (double.IsInfinity(Result) || double.IsNaN(Result))
                throw new OverflowException();
            return Result;
        }

        /// <summary>
        /// Rows are reordered only when there is data, at least one data row below the header and
        /// at least one span row; otherwise the arrays are left as the base class filled them. The
        /// return code always comes from the base call.
        /// </summary>
        public override LRTypes.TReturnCodes GetData()
        {
            double[] Vals;
            int[] Indxs;
            string[][] TmpRslt;
            double[][] TmpSpanResults;
            int RowCount;
            double TestValue;
            
            LRTypes.TReturnCodes GetData_result = base.GetData();
            if (m_bHasData && LengthOf(m_SelectData) > 1 && LengthOf(m_SpanValsMatrix) >= 1)
            {
                // Row 0 of m_SelectData is the header, so matrix row r belongs to m_SelectData row
                // r+1.
                RowCount = LengthOf(m_SelectData) - 1;
                Vals = new double[RowCount];
                Indxs = new int[RowCount];
                // Each row's sort key is the sum of its span values; for example, spans {2, 5, 1}
                // give 8. Indxs starts as the identity sequence so the sort can report where each
                // original row ended up.
                for (int Row = 0; Row <= LengthOf(m_SpanValsMatrix) - 1; Row++)
                {
                    TestValue = 0;
                    for (int Col = 0; Col <= LengthOf(m_SpanValsMatrix[Row]) - 1; Col++)
                        TestValue = CheckedSum(TestValue, m_SpanValsMatrix[Row][Col]);
                    Vals[Row] = TestValue;
                    Indxs[Row] = Row;
                }
                // Vals and Indxs are passed to MergeSortWithIndexes over positions 0 to
                // RowCount-1. The loops below read Indxs from its last entry backwards, so the row
                // at the end of the sorted order is written first. If the sort leaves the totals
                // ascending, totals 8, 20 and 3 come out in the order 20, 8, 3.
                Lra_Functions.Units.Lra_Functions.MergeSortWithIndexes(Vals, 0, RowCount - 1, Indxs);
                Vals = null;
                TmpRslt = new string[LengthOf(m_SelectData)][];
                // The header row is copied unchanged, and each data row is placed using the +1
                // offset between the two arrays.
                TmpRslt[0] = m_SelectData[0];
                for (int Row = 0; Row <= RowCount - 1; Row++)
                    TmpRslt[Row + 1] = m_SelectData[Indxs[RowCount - 1 - Row] + 1];
                m_SelectData = TmpRslt;
                // Both arrays are rebuilt from the same Indxs, which keeps each text row paired
                // with its span values; GetHTMLFormat depends on this pairing.
                TmpSpanResults = new double[LengthOf(m_SpanValsMatrix)][];
                for (int Row = 0; Row <= RowCount - 1; Row++)
                    TmpSpanResults[Row] = m_SpanValsMatrix[Indxs[RowCount - 1 - Row]];
                m_SpanValsMatrix = TmpSpanResults;
                Indxs = null;
            }
            return GetData_result;
        }

        /// <summary>
        /// Returns an empty string unless m_SelectData holds a header and at least one data row.
        /// Otherwise it builds, in order, the header and data rows, an optional ending row and a
        /// legend row, all as &lt;tr&gt; fragments for a table opened elsewhere.
        /// </summary>
        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, [Optional][DefaultParameterValue(false)] bool bWordReport)
        {
            TColor[] LColors;
            double TestVal;
            int LCurRow;
            int LorderCol;
            int ColIndx1;
            double LColSum;
            bool LbPrint;
            
            string GetHTMLFormat_result = "";
            if (LengthOf(m_SelectData) > 1)
            {
                // TestVal becomes the largest row total, which is the common scale for every bar;
                // with totals 40, 120 and 75 it is 120.
                TestVal = 0;
                for (LCurRow = 0; LCurRow <= LengthOf(m_SpanValsMatrix) - 1; LCurRow++)
                {
                    LColSum = 0;
                    for (LorderCol = 0; LorderCol <= LengthOf(m_SpanValsMatrix[LCurRow]) - 1; LorderCol++)
                        LColSum = CheckedSum(LColSum, m_SpanValsMatrix[LCurRow][LorderCol]);
                    TestVal = System.Math.Max(TestVal, LColSum);
                }
                // Links are written only when the output is not for the HTML report; the report
                // variant gets plain text and bars without links.
                LbPrint = !bForHTMLReport;
                TStrAppender LRslt = new TStrAppender(false);
                // Columns BarCols through RowTitleCol form the bar area. With 6 header columns and
                // 3 span titles, BarCols = 2 and RowTitleCol = 4: columns 0 and 1 are text, column
                // 2 (BarIndx 0) holds the whole stacked bar, columns 3 and 4 are not written, and
                // column 5 is text again.
                int BarCols = LengthOf(m_SelectData[0]) - m_SpanTitles.Count - 1;
                int RowTitleCol = LengthOf(m_SelectData[0]) - 2;
                TStringList tmpStrList1 = new TStringList();
                // The third comma-separated entry of m_SQLSpanIndexes is read as an integer index
                // into m_HeadrsNames, and that name becomes the heading of the bar column.
                // StrToInt raises an exception when the entry is not an integer.
                tmpStrList1.CommaText = m_SQLSpanIndexes;
                string HTMLHeader = m_HeadrsNames.get_Strings(Borland.Vcl.Units.SysUtils.StrToInt(tmpStrList1.get_Strings(2)));
                tmpStrList1.Free();
                Lra_Colors.TColorTable ColorTable1 = new Lra_Colors.TColorTable();
                // Each span title gets one color from the color table, looked up by series name.
                // The same array colors both the bars and the legend.
                LColors = new TColor[m_SpanTitles.Count];
                
                for (LorderCol = 0; LorderCol <= m_SpanTitles.Count - 1; LorderCol++)
                    LColors[LorderCol] = ColorTable1.GetNextColorBySeriesName(m_SpanTitles.get_Strings(LorderCol));
                ColorTable1.Free();
                for (LCurRow = 0; LCurRow <= m_SelectData.Length - 1; LCurRow++)
                {
                    // Row 0 is the header, so at most m_TopMeasurements data rows follow it; with
                    // m_TopMeasurements = 10, rows 0 through 10 are written.
                    if (LCurRow > m_TopMeasurements)
                        break;
                    LRslt.AddStr(IndentLevelStr(1) + "<tr");
                    // The header row uses the header class only when a header style exists and
                    // classes are set per cell. All other rows alternate between even and uneven
                    // styling. Each case falls back to a bgcolor attribute when no class style is
                    // defined.
                    if (LCurRow == 0)
                    {
                        if (HasHeaderRowStyle() && m_ClassHeaderPerTD)
                            LRslt.Add2Str(" class=\"", m_sHeaderRowClass);
                        else
                            LRslt.Add2Str(" bgcolor=\"", m_sHeadrColor);
                    }
                    else if ((LCurRow % 2) == 0)
                    {
                        if (HasEvenRowStyle())
                            LRslt.Add2Str(" class=\"", m_sEvenRowClass);
                        else
                            LRslt.Add2Str(" bgcolor=\"", m_sEvenColor);
                    }
                    else
                    {
                        if (HasUnEvenRowStyle())
                            LRslt.Add2Str(" class=\"", m_sUnEvenRowClass);
                        else
                            LRslt.Add2Str(" bgcolor=\"", m_sUnEvenColor);
                    }
                    // Closes the attribute value opened by whichever branch ran above.
                    LRslt.Add2Str("\">", "\r\n");
                    TStringList LinkStringHeadStringList = new TStringList();
                    TStringList LinkStringTailStringList = new TStringList();
                    try
                    {
                        // The head and tail link lists are split again for every row, and the
                        // finally block frees them even if writing the row throws.
                        Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(m_LinkStringHead, LinkStringHeadStringList, false);
                        Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(m_LinkStringTail, LinkStringTailStringList, false);
                        for (LorderCol = 0; LorderCol <= LengthOf(m_SelectData[LCurRow]) - 1; LorderCol++)
                        {
                            int BarIndx = -1;
                            if (LorderCol >= BarCols && LorderCol <= RowTitleCol)
                                BarIndx = LorderCol - BarCols;
                            // A header cell gets an id of "Lra" plus the encoded heading, which
                            // data cells reference through their headers attribute. Bar columns
                            // after the first produce an empty heading and so write no cell.
                            if (LCurRow == 0)
                            {
                                string LHeadCol = "";
                                if (BarIndx == -1)
                                    LHeadCol = m_SelectData[0][LorderCol];
                                else if (BarIndx == 0 && m_HeadrsNames.Count > 0)
                                    LHeadCol = HTMLHeader;
                                if (!string.IsNullOrEmpty(LHeadCol))
                                {
                                    LHeadCol = HtmlEncode(LHeadCol);
                                    string tmpStr9;
                                    // Text columns before the bar area get a width of 275 and the
                                    // bar column 325; the trailing text column gets no width.
                                    if (LorderCol < BarCols)
                                        tmpStr9 = "width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(275) + "\"";
                                    else if (BarIndx == 0)
                                        tmpStr9 = "width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(325) + "\"";
                                    else
                                        tmpStr9 = "";
                                    LRslt.Add2Str(IndentLevelStr(2) + "<td id=\"Lra", LHeadCol);
                                    if (m_ClassHeaderPerTD)
                                        LRslt.Add2Str("\" vAlign=\"top\" " + tmpStr9 + "><span class=\"Verdana2\">", LHeadCol);
                                    else
                                        LRslt.Add2Str("\" class=\"" + m_sHeaderRowClass + "\" vAlign=\"top\" " + tmpStr9 + "><span class=\"Verdana2\">", LHeadCol);
                                    LRslt.Add2Str("</span></td>", "\r\n");
                                }
                            }
                            else if (BarIndx == -1 || (BarIndx == 0 && m_HeadrsNames.Count > 0))
                            {
                                string HeadCol1 = HtmlEncode(BarIndx == -1 ? m_SelectData[0][LorderCol] : HTMLHeader);
                                LRslt.Add2Str(IndentLevelStr(2) + "<td headers=\"Lra", HeadCol1);
                                LRslt.AddStr("\">");
                                if (BarIndx == -1)
                                {
                                    // Only the first column of a data row becomes a link. In the
                                    // encoded value, "//", "?" and "/" are replaced with
                                    // placeholder tokens, in that order, before it goes inside the
                                    // href; "//" is replaced before single slashes would split it.
                                    if (LorderCol == 0 && LbPrint)
                                    {
                                        string _String = HtmlEncode(m_SelectData[LCurRow][LorderCol]);
                                        _String = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(_String, "//", "###@###");
                                        _String = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(_String, "?", "@*$*@");
                                        string _String1 = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(_String, "/", "<#SLASH#>");
                                        // For column 0 this test holds whenever the list has any
                                        // entry, and then the list's last entry is used. With an
                                        // empty list the whole m_LinkStringHead string is used
                                        // instead, and the tail follows the same rule.
                                        if (LorderCol < LinkStringHeadStringList.Count)
                                            LRslt.Add2Str("<a href=\"", LinkStringHeadStringList.get_Strings(LinkStringHeadStringList.Count-1));
                                        else
                                            LRslt.Add2Str("<a href=\"", m_LinkStringHead);
                                        if (LorderCol < LinkStringTailStringList.Count)
                                            LRslt.Add2Str(_String1, LinkStringTailStringList.get_Strings(LinkStringTailStringList.Count-1));
                                        else
                                            LRslt.Add2Str(_String1, m_LinkStringTail);
                                        LRslt.AddStr("\" span class=\"Verdana2\">");
                                        LRslt.AddStr(HtmlEncode(m_SelectData[LCurRow][LorderCol]));
                                        LRslt.AddStr("</a>");
                                        LRslt.Add2Str("</td>", "\r\n");
                                    }
                                    else
                                    {
                                        LRslt.Add2Str("<span class=\"VerBl8\">", HtmlEncode(m_SelectData[LCurRow][LorderCol]));
                                        LRslt.Add2Str("</td>", "\r\n");
                                    }
                                }
                                else if (BarIndx == 0)
                                {
                                    // The stacked bar is a nested one-row table, 10 high, with one
                                    // colored cell for each positive span value.
                                    LRslt.AddStr("\r\n");
                                    LRslt.Add2Str(IndentLevelStr(3) + "<table border=\"0\" style=\"border-collapse: collapse;\" cellpadding=\"0\">", "\r\n");
                                    const int _Bar_Height = 10;
                                    LRslt.Add2Str(IndentLevelStr(4) + "<tr height=\"" + Borland.Vcl.Units.SysUtils.IntToStr(_Bar_Height) + "\">", "\r\n");
                                    bool LbLn = false;
                                    for (ColIndx1 = 0; ColIndx1 <= m_SpanCount - 1; ColIndx1++)
                                    {
                                        // The index is LCurRow - 1 because row 0 of m_SelectData
                                        // is the header, while m_SpanValsMatrix has no header row.
                                        double Val1 = m_SpanValsMatrix[LCurRow-1][ColIndx1];
                                        if (Val1 > 0)
                                        {
                                            LbLn = true;
                                            int BarWidth;
                                            // Widths are scaled so that the largest row total
                                            // spans 300. For example, Val1 = 30 with TestVal = 120
                                            // gives 75, while Val1 = 0.1 gives 0.25, which rounds
                                            // to 0 and is raised to the minimum of 2. The TestVal
                                            // check avoids dividing by zero.
                                            if (TestVal > 0)
                                                BarWidth = (int) global::System.Math.Max((long) 2, checked((long) System.Math.Round((double) (Val1 * 300F / TestVal))));
                                            else
                                                BarWidth = 0;
                                            // The color is passed through ReverseRGB and written
                                            // as six hex digits after '#', the HTML color form; a
                                            // TColor keeps red in its lowest byte.
                                            string ColorHex = Borland.Vcl.Units.SysUtils.IntToHex(Lra_Colors.TColorTable.ReverseRGB(Lra_Colors.TColorTable.__n7471db263d9098139017c28f.Instance, (int)LColors[ColIndx1]), 6);
                                            LRslt.AddStr(IndentLevelStr(5) + "<td width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(BarWidth) + "\" bgcolor=\"#" + ColorHex + "\">");
                                            if (LbPrint)
                                            {
                                                // The link target is the row label and the span
                                                // title joined by "<#:#>", escaped the same way as
                                                // the first-column link. Here the head and tail
                                                // entries are chosen by span index, with the whole
                                                // strings used when a list is shorter.
                                                string _Title = HtmlEncode(m_SelectData[LCurRow][0]) + "<#:#>" + HtmlEncode(m_SpanTitles.get_Strings(ColIndx1));
                                                _Title = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(_Title, "//", "###@###");
                                                _Title = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(_Title, "?", "@*$*@");
                                                string _String2 = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(_Title, "/", "<#SLASH#>");
                                                if (ColIndx1 < LinkStringHeadStringList.Count)
                                                    LRslt.Add2Str("<a href=\"", LinkStringHeadStringList.get_Strings(ColIndx1));
                                                else
                                                    LRslt.Add2Str("<a href=\"", m_LinkStringHead);
                                                if (ColIndx1 < LinkStringTailStringList.Count)
                                                    LRslt.Add2Str(_String2, LinkStringTailStringList.get_Strings(ColIndx1));
                                                else
                                                    LRslt.Add2Str(_String2, m_LinkStringTail);
                                                LRslt.AddStr("\" span class=\"Verdana2\">");
                                                // A transparent image the size of the bar fills the
                                                // linked cell, so the colored area itself carries
                                                // the link.
                                                LRslt.AddStr("<img src=\"dot_trans.gif\" width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(BarWidth) + "\" height=\"" + Borland.Vcl.Units.SysUtils.IntToStr(_Bar_Height) + "\" border=\"0\">");
                                                LRslt.AddStr("</a>");
                                            }
                                            LRslt.Add2Str("</td>", "\r\n");
                                        }
                                    }
                                    // A row with no positive span value still gets one empty cell,
                                    // so the nested table row is never empty.
                                    if (!LbLn)
                                        LRslt.Add2Str(IndentLevelStr(5) + "<td></td>", "\r\n");
                                    LRslt.Add2Str(IndentLevelStr(4) + "</tr>", "\r\n");
                                    LRslt.Add2Str(IndentLevelStr(3) + "</table>", "\r\n");
                                    LRslt.Add2Str(IndentLevelStr(2) + "</td>", "\r\n");
                                }
                            }
                        }
                        LRslt.Add2Str(IndentLevelStr(1) + "</tr>", "\r\n");
                    }
                    finally
                    {
                        LinkStringHeadStringList.Free();
                        LinkStringTailStringList.Free();
                    }
                }
                // The ending line is inserted raw inside its own row, without encoding.
                if (!string.IsNullOrEmpty(m_TableEndingLine))
                {
                    LRslt.Add2Str(IndentLevelStr(1) + "<tr>", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(2) + m_TableEndingLine, "\r\n");
                    LRslt.Add2Str(IndentLevelStr(1) + "</tr>", "\r\n");
                }
                int BarsPerLine;
                // The legend shows three entries per line when there are exactly three span
                // titles, and two otherwise. With five titles and two per line, groups start at 0,
                // 2 and 4, which gives three lines.
                if (m_SpanTitles.Count == 3)
                    BarsPerLine = 3;
                else
                    BarsPerLine = 2;
                LRslt.Add2Str(IndentLevelStr(1) + "<tr>", "\r\n");
                LRslt.Add2Str(IndentLevelStr(2) + "<td colspan=\"3\">", "\r\n");
                for (LorderCol = 0; LorderCol <= m_SpanTitles.Count - 1; LorderCol++)
                {
                    // Each group closes the previous line's table (except the first group). It
                    // then writes a spacer table, 7 high before the first line and 5 high before
                    // later ones, and opens a new row 10 high for the swatches.
                    if ((LorderCol % BarsPerLine) == 0)
                    {
                        if (LorderCol != 0)
                        {
                            LRslt.Add2Str(IndentLevelStr(4) + "</tr>", "\r\n");
                            LRslt.Add2Str(IndentLevelStr(3) + "</table>", "\r\n");
                        }
                        LRslt.Add2Str(IndentLevelStr(3) + "<table style=\"margin-left: 0; background-color: ffffff;\" border=\"0\" style=\"border-collapse: collapse;\" cellpadding=\"0\">", "\r\n");
                        if (LorderCol == 0)
                            LRslt.Add2Str(IndentLevelStr(4) + "<tr height=\"" + Borland.Vcl.Units.SysUtils.IntToStr(7) + "\">", "\r\n");
                        else
                            LRslt.Add2Str(IndentLevelStr(4) + "<tr height=\"" + Borland.Vcl.Units.SysUtils.IntToStr(5) + "\">", "\r\n");
                        LRslt.Add2Str(IndentLevelStr(4) + "<td></td>", "\r\n");
                        LRslt.Add2Str(IndentLevelStr(4) + "</tr>", "\r\n");
                        LRslt.Add2Str(IndentLevelStr(3) + "</table>", "\r\n");
                        LRslt.Add2Str(IndentLevelStr(3) + "<table style=\"margin-left: 0; background-color: ffffff;\" border=\"0\" style=\"border-collapse: collapse;\" cellpadding=\"0\">", "\r\n");
                        LRslt.Add2Str(IndentLevelStr(4) + "<tr height=\"" + Borland.Vcl.Units.SysUtils.IntToStr(10) + "\">", "\r\n");
                    }
                    // Entries after the first on a line are preceded by a 20-wide gap. Each entry
                    // is a 10-wide swatch in its bar color, a 3-wide gap and the encoded title,
                    // which is 150 wide in three-per-line legends and 300 otherwise.
                    if ((LorderCol % BarsPerLine) != 0)
                        LRslt.Add2Str(IndentLevelStr(5) + "<td width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(20) + "\"></td>", "\r\n");
                    string ColorHex1 = Borland.Vcl.Units.SysUtils.IntToHex(Lra_Colors.TColorTable.ReverseRGB(Lra_Colors.TColorTable.__n7471db263d9098139017c28f.Instance, (int)LColors[LorderCol]), 6);
                    LRslt.Add2Str(IndentLevelStr(5) + "<td width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(10) + "\" bgcolor=\"#" + ColorHex1 + "\"></td>", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(5) + "<td width=\"" + Borland.Vcl.Units.SysUtils.IntToStr(3) + "\"></td>", "\r\n");
                    if (BarsPerLine == 3)
                        LRslt.Add2Str(IndentLevelStr(5) + "<td width=\"150\"><span class=\"Verdana2\">" + HtmlEncode(m_SpanTitles.get_Strings(LorderCol)) + "</span></td>", "\r\n");
                    else
                        LRslt.Add2Str(IndentLevelStr(5) + "<td width=\"300\"><span class=\"Verdana2\">" + HtmlEncode(m_SpanTitles.get_Strings(LorderCol)) + "</span></td>", "\r\n");
                }
                // The last legend line is closed and followed by a 10-high spacer only when there
                // is at least one title; with no titles the cell stays empty.
                if (m_SpanTitles.Count > 0)
                {
                    LRslt.Add2Str(IndentLevelStr(4) + "</tr>", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(3) + "</table>", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(3) + "<table style=\"margin-left: 0; background-color: ffffff;\" border=\"0\" style=\"border-collapse: collapse;\" cellpadding=\"0\">", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(4) + "<tr height=\"" + Borland.Vcl.Units.SysUtils.IntToStr(10) + "\">", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(4) + "<td></td>", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(4) + "</tr>", "\r\n");
                    LRslt.Add2Str(IndentLevelStr(3) + "</table>", "\r\n");
                }
                LRslt.Add2Str(IndentLevelStr(2) + "</td>", "\r\n");
                LRslt.Add2Str(IndentLevelStr(1) + "</tr>", "\r\n");
                GetHTMLFormat_result = LRslt.GetString();
                LRslt.Free();
                LColors = null;
            }
            return GetHTMLFormat_result;
        }

        /// <summary>
        /// Forces the class constructor of LraSummaryData.Units.LraSummaryData to run before this
        /// type is first used.
        /// </summary>
        static TLra_MultiGraphSpanBarsField()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        public TLra_MultiGraphSpanBarsField(TLra_SummaryLine AOwner, string Name)
            : base(AOwner, Name)
        {
        }

        public TLra_MultiGraphSpanBarsField()
        {
        }

        /// <summary>
        /// (Represents Delphi class TLra_MultiGraphSpanBarsField).
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ic : TLra_MultiGraphSpanField.hv
        {
            /// <summary>
            /// Records which type this description stands for and links it to the base class's
            /// description instance.
            /// </summary>
            public ic() : base()
            {
                FInstanceTypeHandle = typeof(TLra_MultiGraphSpanBarsField).TypeHandle;
                FClassParent = TLra_MultiGraphSpanField.hv.Instance;
            }

            public static new readonly ic Instance;

            /// <summary>
            /// Creates the single Instance first and then forces the outer class's static
            /// constructor to run.
            /// </summary>
            static ic()
            {
                Instance = new TLra_MultiGraphSpanBarsField.ic();
                RuntimeHelpers.RunClassConstructor(typeof(TLra_MultiGraphSpanBarsField).TypeHandle);
            }

            /// <summary>
            /// Each Create overload builds the outer field through the matching constructor and
            /// returns it as object.
            /// </summary>
            public override object Create(TLra_SummaryLine AOwner)
            {
                object result = new TLra_MultiGraphSpanBarsField(AOwner);
                return result;
            }

            public virtual object Create(TLra_SummaryLine AOwner, string Name)
            {
                object result = new TLra_MultiGraphSpanBarsField(AOwner, Name);
                return result;
            }

            public virtual object Create()
            {
                object result = new TLra_MultiGraphSpanBarsField();
                return result;
            }
        }
    }
}
