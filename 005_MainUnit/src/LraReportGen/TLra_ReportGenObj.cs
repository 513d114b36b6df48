/*
 * Writes a report file for the analysis tab held in m_TabView. CreateReport chooses the method by
 * the view's runtime type: an SLA results view and a flow report are written through persistency
 * helpers, an HTML view is copied from its current URL, and any other view goes to
 * CreateReportFormatPng. That method builds an HTML page line by line from the GraphsPref lines, a
 * summary table from the tab details, a PNG of the view saved beside the page, the chart legend,
 * the description and the user notes. When bEnableExcel is set, it first calls CreateSpreadSheet
 * to export the chart grid to an .xls file with the same base name and links it from the page.
 * CopyString is a 1-based substring helper used to split paths and the label lines.
 */
namespace LraReportGen {
    using Lra_Functions.Units;
    using Workarounds.Units;
    
    
    /// <summary>
    /// TLra_ReportGenObj
    /// </summary>
    public partial class TLra_ReportGenObj {
        
        /// <summary>
        /// Logger obtained from the singleton factory in the constructor. Only the image save in
        /// CreateReportFormatPng writes to it; other failures go through Lra_Functions.Add2Log or
        /// LogUtils.TLog.
        /// </summary>
        internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        /// <summary>
        /// The view the report is built from. Its runtime type decides which CreateReport branch
        /// runs, and every branch reads its data from it.
        /// </summary>
        protected internal LRView.TLra_TabView m_TabView;
        /// <summary>
        /// When true, CreateReportFormatPng exports the chart grid to an .xls file, puts that
        /// file's name into the GraphsPref lines, and adds the Excel button cell to the summary
        /// row.
        /// </summary>
        protected internal bool bEnableExcel;
        /// <summary>
        /// Lines written at the top of the PNG report page, before any markup this class builds. It
        /// must be assigned before CreateReportFormatPng runs: its Count is read inside the try, so
        /// a null list makes the method return false.
        /// </summary>
        public Borland.Vcl.TStringList GraphsPref;
        
        /// <summary>
        /// Keeps the view and fetches the shared logger under the "Analysis" name. No file is
        /// touched until one of the Create methods is called.
        /// </summary>
        public TLra_ReportGenObj(LRView.TLra_TabView TabView) {
            this.m_TabView = TabView;
            m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }
        
        /// <summary>
        /// Dispatches on the view's concrete type. The first type test that matches wins, so a view
        /// that passes an earlier test never reaches a later one. A view that is none of the three
        /// is treated as a chart or table tab and goes to the PNG path. The result is whatever the
        /// chosen method returns.
        /// </summary>
        public bool CreateReport(string fileName, string DefBrowser) {
            bool Result;
            if (m_TabView is SLAResultsForm.TSLAResultsForm) {
                Result = CreateReportFromSLAResultsReport(fileName);
            }
            else if (m_TabView is FlowReportForm.TFlowReportForm) {
                Result = CreateReportFromFlowReport(fileName);
            }
            else if (m_TabView is LRHTMLView.TLra_HtmlView) {
                Result = CreateReportFromHTML(fileName);
            }
            else {
                Result = CreateReportFormatPng(fileName);
            }
            return Result;
        }
        
        public void CreateSpreadSheet(string filename) {
            // Without a chart document nothing is exported and no file is written, but the caller
            // still goes on and links the .xls name.
            if (m_TabView.HasChartDocument()) {
                GridViewFrm.TGridViewForm _gridForm;
                // A grid form is built over the chart document only so that its Grid can be handed
                // to the exporter. The form is freed in the outer finally after the export.
                _gridForm = new GridViewFrm.TGridViewForm(/* AOwner */ Borland.Vcl.Units.Forms.Application, /* AView */ m_TabView.GetChartDocument(), /* ABiStatsView */ true);
                try {
                    ValdeRio.TGalratra_GridToExcel _LraGridToExcel;
                    // The nested try/finally frees the exporter before the form whose grid it
                    // wraps, even when ExportExcel throws. The exception still reaches the caller.
                    _LraGridToExcel = new ValdeRio.TGalratra_GridToExcel(/* GridToExel */ _gridForm.Grid, /* ShowFun */ false, /* TableStored */ 0);
                    try {
                        _LraGridToExcel.ExportExcel(/* fileName_ */ filename, /* ShowFun */ false);
                    }
                    finally {
                        _LraGridToExcel.Free();
                    }
                }
                finally {
                    _gridForm.Free();
                }
            }
        }
        
        /// <summary>
        /// Delphi-style 1-based substring. A null string, an Index outside 1..Length, or a Count of
        /// zero or less gives an empty string instead of an exception. Example:
        /// CopyString("rep.html", 5, int.MaxValue) clamps Count to 4 and returns "html".
        /// CopyString("abc", 4, 1) returns "".
        /// </summary>
        private static string CopyString(string S, int Index, int Count) {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0) {
                return string.Empty;
            }
            // The clamp is written as Length - Index + 1 so it never adds Index to Count. Callers
            // pass int.MaxValue to mean "to the end", and that sum would overflow.
            if (Count > S.Length - Index + 1) {
                Count = S.Length - Index + 1;
            }
            return S.Substring(Index - 1, Count);
        }
        
        /// <summary>
        /// Writes the whole report page through one Delphi text file. The order is: legend
        /// preparation, opening the file, optional Excel export, GraphsPref lines, summary table,
        /// PNG image, legend, description, user notes, closing tags. Any exception caught by the
        /// outer catch is logged as a warning and turns into false. The file is always closed
        /// first. An exception thrown before the try, in the legend preparation, is not caught
        /// here.
        /// </summary>
        public bool CreateReportFormatPng(string fileName) {
            bool Result;
            Borland.Delphi.Text _Htmllog = default(Borland.Delphi.Text);
            string _PngFilePath;
            string _AxGraphFile;
            string _AxTableFile;
            string _LegendTable = null;
            string _Title;
            string _FileName;
            string _Result;
            string _ExcelFilePath = null;
            string _ExcelFolderName;
            string _Path;
            string _Channel = null;
            string _SampReg;
            string _FileSize;
            string _Ids;
            int _Count;
            int _ImgHeight;
            int _ImgWidth;
            JPEGWorkarounds.TTypedImage SpecialImg;
            Borland.Vcl.TStringList th;
            string[] texts, texts2, texts3, texts4, texts5, texts6, texts7, texts8, texts9, texts10;
            string[] texts11, texts12, texts13, texts14, texts15, texts16, texts17, texts18, texts19, texts20;
            string[] texts21, texts22, texts23, texts24, texts25, texts26, texts27, texts28, texts29, texts30;
            string[] texts31, texts32, texts33, texts34, texts35, texts36, texts37, texts38, texts39, texts40;
            string[] texts41, texts42, texts43, texts44, texts45, texts46, texts47, texts48, texts49, texts50;
            string[] texts51, texts52, texts53, texts54, texts55, texts56, texts57, texts58, texts59, texts60;
            string[] texts61, texts62, texts63, texts64, texts65, texts66, texts67, texts68, texts69, texts70;
            string[] texts71, texts72, texts73, texts74, texts75, texts76, texts77, texts78, texts79, texts80;
            string[] texts81, texts82, texts83, texts84, texts85, texts86, texts87, texts88, texts89, texts90;
            string[] texts91, texts92, texts93, texts94, texts95, texts96, texts97, texts98, texts99, texts100;
            string[] texts101, texts102, texts103, texts104, texts105, texts106, texts107, texts108, texts109, texts110;
            string[] texts111, texts112, texts113, texts114;
            string TabTitle = m_TabView.GetTabTitle();
            // Legend matrices are prepared before the file is opened, so the legend HTML read
            // later is available. Series 0 is indexed without a check, so this code expects at
            // least one series whenever a legend exists.
            if (m_TabView.HasChartDocument() && m_TabView.HasLegend()) {
                LraChart.TLra_Chart _Chart = m_TabView.GetChartDocument();
                // Rebuilds only when the first series reports zero legend columns. The columns are
                // copied into the series infos before any matrix is created from them.
                if (_Chart.GetChartDataObject()[0].LegendNumOfColumns == 0) {
                    _Chart.CopyColumnsToSeriesInfos();
                    {
                        int _Num = 0;
                        // A null SeriesInfoArray gives -1, and the guard then skips the loop. With
                        // three series, _Num runs 0, 1, 2 and the loop stops when it reaches
                        // _EndSeries = 3.
                        int _LastSeries = (_Chart.GetChartDataObject().SeriesInfoArray?.Length ?? 0) - 1;
                        if (_LastSeries >= _Num) {
                            int _EndSeries = _LastSeries + 1;
                            do {
                                _Chart.GetChartDataObject()[_Num].CreateLegendMatrix();
                                _Num++;
                            }
                            while (_Num != _EndSeries);
                        }
                    }
                }
            }
            try {
                // AssignFile and Rewrite create or truncate the output file. CheckIOResult raises
                // on an I/O error, so a file that cannot be opened ends in the outer catch and
                // returns false, without running the inner finally.
                Borland.Delphi.Units.System.AssignFile(ref _Htmllog, fileName);
                Borland.Delphi.Units.System.Rewrite(_Htmllog);
                Borland.Delphi.Units.System.CheckIOResult();
                try {
                    // Splits off the extension. The tail of the name from the last dot loses its
                    // first character, the dot, through CopyString at position 2. For
                    // "C:\out\rep.html", _FileName is "html", and _Result keeps the first 15 - 4 =
                    // 11 characters, "C:\out\rep.", with the dot. That is why "xls" and "png" are
                    // appended directly. If the tail is null or empty, _Result is the whole file
                    // name.
                    _FileName = CopyString(Workarounds.AnsiStrRScan(fileName, '.'), 2, int.MaxValue);
                    _Result = CopyString(fileName, 1, (fileName?.Length ?? 0) - (_FileName?.Length ?? 0));
                    if (bEnableExcel) {
                        _ExcelFilePath = _Result + "xls";
                        CreateSpreadSheet(_ExcelFilePath);
                        // After the export, only the part after the last backslash is kept.
                        // "C:\out\rep.xls" becomes "rep.xls", so the page links the spreadsheet
                        // relative to its own folder.
                        _ExcelFolderName = Workarounds.AnsiStrRScan(_ExcelFilePath, '\\');
                        _ExcelFilePath = CopyString(_ExcelFolderName, 2, int.MaxValue);
                    }
                    {
                        // The do/while with a guard runs once per item and not at all when the
                        // list is empty. The same shape is used for every loop in this method.
                        int i = 0;
                        int _LastPref = GraphsPref.Count - 1;
                        if (_LastPref >= i) {
                            int _EndPref = _LastPref + 1;
                            do {
                                if (bEnableExcel) {
                                    texts = new string[1];
                                    // The "MyXLS.xls" placeholder in each preference line is
                                    // replaced by the exported file name. With Excel off, the
                                    // lines are written unchanged, and any placeholder stays as it
                                    // is.
                                    texts[0] = Lra_Functions.MyStringReplaceAll(GraphsPref.get_Strings(i), "MyXLS.xls", _ExcelFilePath);
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts);
                                }
                                else {
                                    texts2 = new string[1];
                                    texts2[0] = GraphsPref.get_Strings(i);
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts2);
                                }
                                i++;
                            }
                            while (i != _EndPref);
                        }
                    }
                    // The description is read here but written only near the end, and only when it
                    // is not empty.
                    _Title = m_TabView.GetTabDescription();
                    // The tags written from here close rows and tables that this method never
                    // opens, so the GraphsPref lines are expected to leave them open. The title
                    // cell is the first content written after them.
                    texts3 = new string[3];
                    texts3[0] = "<td class=\"header_page\">";
                    texts3[1] = TabTitle;
                    texts3[2] = "</td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts3);
                    texts4 = new string[1];
                    texts4[0] = "\t\t\t\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts4);
                    texts5 = new string[1];
                    texts5[0] = "\t\t\t\t\t</table>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts5);
                    texts6 = new string[1];
                    texts6[0] = "\t\t\t\t</td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts6);
                    texts7 = new string[1];
                    texts7[0] = "\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts7);
                    texts8 = new string[1];
                    texts8[0] = "\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts8);
                    texts9 = new string[1];
                    texts9[0] = "\t\t\t\t<td class=\"sp_10px_row\"></td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts9);
                    texts10 = new string[1];
                    texts10[0] = "\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts10);
                    texts11 = new string[1];
                    texts11[0] = "\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts11);
                    texts12 = new string[1];
                    texts12[0] = "\t\t\t\t<td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts12);
                    texts13 = new string[1];
                    texts13[0] = "\t\t\t\t\t<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts13);
                    texts14 = new string[1];
                    texts14[0] = "\t\t\t\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts14);
                    texts15 = new string[1];
                    texts15[0] = "\t\t\t\t\t\t\t<td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts15);
                    texts16 = new string[3];
                    texts16[0] = "\t\t\t\t\t\t\t\t<table class=\"TableSummary\" summary=\"";
                    // The table's summary attribute text comes from a resource string and is
                    // written unescaped between the quotes.
                    texts16[1] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:GRAPH_SUMMARY_TABLE_DESC");
                    texts16[2] = "\">";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts16);
                    {
                        // A temporary list filled by the view with one detail line per row. It is
                        // freed in the finally even when writing a row fails.
                        th = new Borland.Vcl.TStringList();
                        try {
                            TabView.GetTabDetails(ref th);
                            {
                                int _LastRow = th.Count - 1;
                                int i = 0;
                                if (_LastRow >= i) {
                                    int _EndRow = _LastRow + 1;
                                    do {
                                        // Empty lines are skipped, so they produce no table row
                                        // and do not change _Channel.
                                        if (!string.IsNullOrEmpty(th.get_Strings(i))) {
                                            // Tabs are stripped. _Path is the rest of the line
                                            // from the first colon, and it becomes the split point
                                            // between the label cell and the value cell.
                                            _FileSize = Lra_Functions.RemoveChar(th.get_Strings(i), '\t');
                                            _Path = Workarounds.AnsiStrPos(_FileSize, ":");
                                            if (m_TabView.GetChartDocument() == null) {
                                                // With no chart document, every line is split at its
                                                // first colon. "Duration: 5 min" gives the label
                                                // "Duration:" and the value " 5 min". A line with no
                                                // colon gives the whole line plus ":" as the label
                                                // and an empty value.
                                                _Channel = CopyString(_FileSize, 1, (_FileSize?.Length ?? 0) - (_Path?.Length ?? 0)) + ":";
                                                _SampReg = CopyString(Workarounds.AnsiStrPos(_FileSize, ":"), 2, int.MaxValue);
                                            }
                                            else {
                                                // _Channel still holds the label of the previous
                                                // non-empty row here (null on the first). In cross
                                                // mode, the row right after the D_CUR_RES row is
                                                // written with a blank label and its whole text as
                                                // the value. That row sets _Channel to "&nbsp;", so
                                                // the row after it is split normally again. Outside
                                                // cross mode every row with a colon is split.
                                                if ((_Channel != Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:D_CUR_RES") + ":") || (!m_TabView.GetChartDocument().GetChartDataObject().GetResultObj().InCrossMode)) {
                                                    if (!string.IsNullOrEmpty(_Path)) {
                                                        _Channel = CopyString(_FileSize, 1, (_FileSize?.Length ?? 0) - (_Path?.Length ?? 0)) + ":";
                                                        _SampReg = CopyString(Workarounds.AnsiStrPos(_FileSize, ":"), 2, int.MaxValue);
                                                    }
                                                    else {
                                                        // A line with no colon in chart mode gets the
                                                        // non-breaking-space label, so the label cell is not
                                                        // empty, and the full text goes to the value cell.
                                                        _Channel = "&nbsp;";
                                                        _SampReg = _FileSize;
                                                    }
                                                }
                                                else {
                                                    _Channel = "&nbsp;";
                                                    _SampReg = _FileSize;
                                                }
                                            }
                                            // Builds the id that links the label cell to its value
                                            // cell through the headers attribute. _Count is always
                                            // one less than the length, so the last character is
                                            // dropped. "Lra" + "Duration:" gives "LraDuration",
                                            // and a blank label gives "Lra&nbsp".
                                            _Ids = "Lra" + _Channel;
                                            _Count = (_Ids?.Length ?? 0) - 1;
                                            if (_Ids == null) {
                                                _Ids = string.Empty;
                                            }
                                            if (_Count > _Ids.Length) {
                                                _Ids = _Ids.PadRight(_Count);
                                            }
                                            else {
                                                _Ids = _Ids.Substring(0, _Count);
                                            }
                                            texts18 = new string[1];
                                            texts18[0] = "\t\t\t\t\t\t\t\t\t<tr>";
                                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts18);
                                            texts19 = new string[5];
                                            texts19[0] = "\t\t\t\t\t\t\t\t\t<td class=\"text_em\" id=\"";
                                            texts19[1] = _Ids;
                                            texts19[2] = "\" width=\"120\"><font class=\"SummaryHeader\">";
                                            texts19[3] = _Channel;
                                            texts19[4] = "</font></td>";
                                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts19);
                                            texts20 = new string[5];
                                            texts20[0] = "\t\t\t\t\t\t\t\t\t<td headers=\"";
                                            texts20[1] = _Ids;
                                            texts20[2] = "\"><font class=\"Verbl8\">";
                                            texts20[3] = _SampReg;
                                            texts20[4] = "</font></td>";
                                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts20);
                                            texts21 = new string[1];
                                            texts21[0] = "\t\t\t\t\t\t\t\t\t</tr>";
                                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts21);
                                        }
                                        i++;
                                    }
                                    while (i != _EndRow);
                                }
                            }
                        }
                        finally {
                            th.Free();
                        }
                    }
                    texts22 = new string[1];
                    texts22[0] = "\t\t\t\t\t\t\t\t</table>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts22);
                    texts23 = new string[1];
                    texts23[0] = "\t\t\t\t\t\t\t</td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts23);
                    // Adds a 180-pixel, right-aligned cell with the Excel button beside the
                    // summary table, only when an .xls was exported.
                    if (bEnableExcel) {
                        texts24 = new string[1];
                        texts24[0] = "\t\t\t\t\t\t\t<td align=\"right\" valign=\"top\" width=\"180\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts24);
                        texts25 = new string[1];
                        texts25[0] = "\t\t\t\t\t\t\t\t<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts25);
                        texts26 = new string[1];
                        texts26[0] = "\t\t\t\t\t\t\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts26);
                        texts27 = new string[1];
                        texts27[0] = "\t\t\t\t\t\t\t\t\t\t<td>Graph data in Excel format</td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts27);
                        texts28 = new string[1];
                        texts28[0] = "\t\t\t\t\t\t\t\t\t\t<td>&nbsp;&nbsp;</td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts28);
                        texts29 = new string[1];
                        texts29[0] = "\t\t\t\t\t\t\t\t\t\t<td><button class=\"bu_toexcel\" onclick=\"CSAction(new Array(/*CMP*/'BC43C8C88'));\" name=\"buttonName\" type=\"button\" csclick=\"BC43C8C88\">&nbsp;</button></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts29);
                        texts30 = new string[1];
                        texts30[0] = "\t\t\t\t\t\t\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts30);
                        texts31 = new string[1];
                        texts31[0] = "\t\t\t\t\t\t\t\t</table>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts31);
                        texts32 = new string[1];
                        texts32[0] = "\t\t\t\t\t\t\t</td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts32);
                    }
                    texts33 = new string[1];
                    texts33[0] = "\t\t\t\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts33);
                    texts34 = new string[1];
                    texts34[0] = "\t\t\t\t\t</table>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts34);
                    texts35 = new string[1];
                    texts35[0] = "\t\t\t\t</td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts35);
                    texts36 = new string[1];
                    texts36[0] = "\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts36);
                    texts37 = new string[1];
                    texts37[0] = "\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts37);
                    texts38 = new string[1];
                    texts38[0] = "\t\t\t\t<td class=\"sp_10px_row\"></td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts38);
                    texts39 = new string[1];
                    texts39[0] = "\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts39);
                    texts40 = new string[1];
                    texts40[0] = "\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts40);
                    texts41 = new string[1];
                    texts41[0] = "\t\t\t\t<td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts41);
                    texts42 = new string[1];
                    texts42[0] = "\t\t\t\t\t<div class=\"pane_full\">";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts42);
                    // The image shares the report's base name. For "C:\out\rep.html" it is
                    // "C:\out\rep.png".
                    _PngFilePath = _Result + "png";
                    // When the global flag is set and the view has graphic elements, -1 is passed
                    // as the height instead of the configured g_ImgHeight. The width always comes
                    // from g_ImgWidth.
                    if (Lra_Functions.g_IgnSizeOnGElemnts && m_TabView.HasGrphicsElements()) {
                        _ImgHeight = -1;
                    }
                    else {
                        _ImgHeight = Lra_Functions.g_ImgHeight;
                    }
                    _ImgWidth = Lra_Functions.g_ImgWidth;
                    // When the view returns no image, the whole block is skipped. That includes
                    // the img tag and the lines that close the pane, cell and row opened just
                    // above.
                    SpecialImg = m_TabView.GetImgAsPNG(_ImgWidth, _ImgHeight);
                    if (SpecialImg != null) {
                        try {
                            try {
                                // A failed save is logged here and rethrown. The outer catch then
                                // turns it into a false result, after the finally blocks have
                                // freed the image and closed the HTML file.
                                // Through a file stream: a path given to the native encoder is not mapped (MONO_IOMAP).
                                using (System.IO.FileStream S = new System.IO.FileStream(_PngFilePath, System.IO.FileMode.Create)) SpecialImg.img.Save(S, System.Drawing.Imaging.ImageFormat.Png);
                                // The temporary bitmap is cleared only after the PNG has been
                                // saved.
                                SpecialImg.ClearTempBMP();
                            }
                            catch (System.Exception E) {
                                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TLra_ReportGenObj.CreateReportFormatPngCreateReport: Error while creating graph image.", /* ex */ E);
                                throw;
                            }
                            // Only the file name after the last backslash is used as the img src.
                            // "C:\out\rep.png" becomes "rep.png", which resolves next to the HTML
                            // file.
                            _AxGraphFile = Workarounds.AnsiStrRScan(_PngFilePath, '\\');
                            _AxTableFile = CopyString(_AxGraphFile, 2, int.MaxValue);
                            texts43 = new string[6];
                            texts43[0] = "              \t\t\t\t\t\t<img src=\"";
                            texts43[1] = _AxTableFile;
                            texts43[2] = "\" alt=\"";
                            texts43[3] = TabTitle;
                            // The alt text is the tab title followed by a resource suffix.
                            texts43[4] = Borland.Delphi.Units.System.LoadResString(typeof(LraReportGen.Units.LraReportGen), "LraReportGen:TLra_ReportGenObj.CreateReportFormatPng:AltGraph");
                            texts43[5] = "\" class=\"general\"></div>";
                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts43);
                            texts44 = new string[1];
                            texts44[0] = "\t\t\t\t</td>";
                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts44);
                            texts45 = new string[1];
                            texts45[0] = "\t\t\t</tr>";
                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts45);
                            texts46 = new string[1];
                            texts46[0] = "\t\t\t<tr>";
                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts46);
                            texts47 = new string[1];
                            texts47[0] = "\t\t\t\t<td class=\"sp_10px_row\"></td>";
                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts47);
                            texts48 = new string[1];
                            texts48[0] = "\t\t\t</tr>";
                            Lra_Functions.WriteLnUTF8(ref _Htmllog, texts48);
                        }
                        finally {
                            // The image is freed on every path, including a failed save, before
                            // the exception moves on to the outer catch.
                            SpecialImg.Free();
                        }
                    }
                    // A failure to build the legend HTML is logged and swallowed. _LegendTable
                    // then stays null, the legend section is left out, and the report still
                    // succeeds.
                    if (m_TabView.HasChartDocument() && m_TabView.HasLegend()) {
                        try {
                            _LegendTable = m_TabView.GetChartDocument().GetChartDataObject().GetLegendAsHtmlTable();
                        }
                        catch (System.Exception E) {
                            LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, E.Message);
                        }
                    }
                    if (!string.IsNullOrEmpty(_LegendTable)) {
                        texts49 = new string[1];
                        texts49[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts49);
                        texts50 = new string[1];
                        texts50[0] = "\t\t\t\t<td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts50);
                        texts51 = new string[1];
                        texts51[0] = "\t\t\t\t\t<div class=\"pane_full\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts51);
                        texts52 = new string[1];
                        // The legend HTML is written as returned, inside a full-width pane.
                        texts52[0] = _LegendTable;
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts52);
                        texts53 = new string[1];
                        texts53[0] = "\t\t\t\t\t</div>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts53);
                        texts54 = new string[1];
                        texts54[0] = "\t\t\t\t</td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts54);
                        texts55 = new string[1];
                        texts55[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts55);
                        texts56 = new string[1];
                        texts56[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts56);
                        texts57 = new string[1];
                        texts57[0] = "\t\t\t\t<td class=\"sp_10px_row\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts57);
                        texts58 = new string[1];
                        texts58[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts58);
                    }
                    // The description block is framed by spacer rows and a one-pixel horizontal
                    // rule. The description text is written unescaped after the resource label.
                    if (!string.IsNullOrEmpty(_Title)) {
                        texts59 = new string[1];
                        texts59[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts59);
                        texts60 = new string[1];
                        texts60[0] = "\t\t\t\t<td class=\"sp_5px_row\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts60);
                        texts61 = new string[1];
                        texts61[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts61);
                        texts62 = new string[1];
                        texts62[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts62);
                        texts63 = new string[1];
                        texts63[0] = "\t\t\t\t<td class=\"sp_h_line\"><img src=\"dot_trans.gif\" alt=\"\" height=\"1\" width=\"1\" border=\"0\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts63);
                        texts64 = new string[1];
                        texts64[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts64);
                        texts65 = new string[1];
                        texts65[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts65);
                        texts66 = new string[1];
                        texts66[0] = "\t\t\t\t<td class=\"sp_5px_row\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts66);
                        texts67 = new string[1];
                        texts67[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts67);
                        texts68 = new string[1];
                        texts68[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts68);
                        texts69 = new string[1];
                        texts69[0] = "\t\t\t\t<td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts69);
                        texts70 = new string[1];
                        texts70[0] = "\t\t\t\t\t<div class=\"pane_full\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts70);
                        texts71 = new string[1];
                        texts71[0] = "\t\t\t\t\t\t<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts71);
                        texts72 = new string[1];
                        texts72[0] = "\t\t\t\t\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts72);
                        texts73 = new string[5];
                        texts73[0] = "\t\t\t\t\t\t\t\t<td valign=\"top\"><font class=\"VerBl8\"><b>";
                        texts73[1] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:DESCRIPTION_STR");
                        texts73[2] = "</b></font><font class=\"VerBl8\">";
                        texts73[3] = _Title;
                        texts73[4] = "<br>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts73);
                        texts74 = new string[1];
                        texts74[0] = "\t\t\t\t\t\t\t\t\t</font></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts74);
                        texts75 = new string[1];
                        texts75[0] = "\t\t\t\t\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts75);
                        texts76 = new string[1];
                        texts76[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts76);
                        texts77 = new string[1];
                        texts77[0] = "\t\t\t\t<td class=\"sp_5px_row\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts77);
                        texts78 = new string[1];
                        texts78[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts78);
                        texts79 = new string[1];
                        texts79[0] = "\t\t\t\t\t\t</table>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts79);
                        texts80 = new string[1];
                        texts80[0] = "\t\t\t\t\t</div>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts80);
                        texts81 = new string[1];
                        texts81[0] = "\t\t\t\t</td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts81);
                        texts82 = new string[1];
                        texts82[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts82);
                    }
                    // The list variable is reused for the user notes that the view returns. The
                    // null-conditional comparison is false for a null list, so a null list and an
                    // empty list both leave the notes section out.
                    th = m_TabView.GetTabUserNotes();
                    if (th?.Count > 0) {
                        texts83 = new string[1];
                        texts83[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts83);
                        texts84 = new string[1];
                        texts84[0] = "\t\t\t\t<td class=\"sp_h_line\"><img src=\"dot_trans.gif\" alt=\"\" height=\"1\" width=\"1\" border=\"0\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts84);
                        texts85 = new string[1];
                        texts85[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts85);
                        texts86 = new string[1];
                        texts86[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts86);
                        texts87 = new string[1];
                        texts87[0] = "\t\t\t\t<td class=\"sp_5px_row\"></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts87);
                        texts88 = new string[1];
                        texts88[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts88);
                        texts89 = new string[1];
                        texts89[0] = "\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts89);
                        texts90 = new string[1];
                        texts90[0] = "\t\t\t\t<td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts90);
                        texts91 = new string[1];
                        texts91[0] = "\t\t\t\t\t<div class=\"pane_full\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts91);
                        texts92 = new string[1];
                        texts92[0] = "\t\t\t\t\t\t<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts92);
                        texts93 = new string[1];
                        texts93[0] = "\t\t\t\t\t\t\t<tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts93);
                        texts94 = new string[5];
                        texts94[0] = "\t\t\t\t\t\t\t\t<td valign=\"top\"><font class=\"VerBl8\"><b>";
                        texts94[1] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:W_USR_NOTES") + ":";
                        texts94[2] = "</b></font><font class=\"VerBl8\">";
                        // The first note shares a row with the "notes:" label. For three notes,
                        // note 0 goes here and the loop writes notes 1 and 2 in their own rows.
                        texts94[3] = th.get_Strings(0);
                        texts94[4] = "<br>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts94);
                        texts95 = new string[1];
                        texts95[0] = "\t\t\t\t\t\t\t\t\t</font></td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts95);
                        texts96 = new string[1];
                        texts96[0] = "\t\t\t\t\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts96);
                        {
                            int _LastNote = th.Count - 1;
                            int i = 1;
                            if (_LastNote >= i) {
                                int _EndNote = _LastNote + 1;
                                do {
                                    texts97 = new string[1];
                                    texts97[0] = "\t\t\t\t\t\t\t<tr>";
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts97);
                                    texts98 = new string[1];
                                    // A spacer image fills the first cell of each later note row
                                    // in place of the label.
                                    texts98[0] = "\t\t\t\t\t\t\t\t<td><img src=\"dot_trans.gif\" alt=\"\"></td>";
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts98);
                                    texts99 = new string[3];
                                    texts99[0] = "\t\t\t\t\t\t\t\t<td valign=\"top\"><font class=\"VerBl8\"></font><font class=\"VerBl8\">";
                                    texts99[1] = th.get_Strings(i);
                                    texts99[2] = "<br>";
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts99);
                                    texts100 = new string[1];
                                    texts100[0] = "\t\t\t\t\t\t\t\t\t</font></td>";
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts100);
                                    texts101 = new string[1];
                                    texts101[0] = "\t\t\t\t\t\t\t</tr>";
                                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts101);
                                    i++;
                                }
                                while (i != _EndNote);
                            }
                        }
                        texts102 = new string[1];
                        texts102[0] = "\t\t\t\t\t\t</table>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts102);
                        texts103 = new string[1];
                        texts103[0] = "\t\t\t\t\t</div>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts103);
                        texts104 = new string[1];
                        texts104[0] = "\t\t\t\t</td>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts104);
                        texts105 = new string[1];
                        texts105[0] = "\t\t\t</tr>";
                        Lra_Functions.WriteLnUTF8(ref _Htmllog, texts105);
                    }
                    // The trailing empty rows are followed by the closing table, body and html
                    // tags. The matching opening tags are not written by this method and are
                    // expected from the GraphsPref lines.
                    texts106 = new string[1];
                    texts106[0] = "\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts106);
                    texts107 = new string[1];
                    texts107[0] = "\t\t\t\t<td></td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts107);
                    texts108 = new string[1];
                    texts108[0] = "\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts108);
                    texts109 = new string[1];
                    texts109[0] = "\t\t\t<tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts109);
                    texts110 = new string[1];
                    texts110[0] = "\t\t\t\t<td></td>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts110);
                    texts111 = new string[1];
                    texts111[0] = "\t\t\t</tr>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts111);
                    texts112 = new string[1];
                    texts112[0] = "\t\t</table>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts112);
                    texts113 = new string[1];
                    texts113[0] = "\t</body>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts113);
                    texts114 = new string[1];
                    texts114[0] = "</html>";
                    Lra_Functions.WriteLnUTF8(ref _Htmllog, texts114);
                }
                finally {
                    // The file is closed even when a write fails. The CheckIOResult here can
                    // itself raise, and the outer catch then turns that into false.
                    Borland.Delphi.Units.System.CloseFile(_Htmllog);
                    Borland.Delphi.Units.System.CheckIOResult();
                }
                // True is reached only when every write and the close have finished without an
                // exception.
                Result = true;
            }
            catch (System.Exception E) {
                // Two warnings are logged for every failure: the exception message, then a fixed
                // marker line.
                Lra_Functions.Add2Log("CreateReportFormatPng " + E.Message, /* model_type */ LRTypes.TLogMsgType.lmt_warning);
                Lra_Functions.Add2Log("CreateReportFormatPng [350] ", /* model_type */ LRTypes.TLogMsgType.lmt_warning);
                Result = false;
            }
            return Result;
        }
        
        /// <summary>
        /// Writes the flow document through TFlowPersistencyHelper as an HTML report. There is no
        /// catch, so a failure in the helper goes to CreateReport's caller instead of returning
        /// false. When the call gets through, the result is always true.
        /// </summary>
        public bool CreateReportFromFlowReport(string fileName) {
            bool Result;
            FlowReportForm.TFlowReportForm _FReport;
            FlowDocument.TFlowDocument Doc;
            FlowPersistency.TFlowPersistencyHelper Persist;
            string NewFileName;
            string S;
            // The as-cast relies on CreateReport having already checked the type. Called directly
            // with another view, _FReport is null and the next line throws.
            _FReport = m_TabView as FlowReportForm.TFlowReportForm;
            Doc = _FReport.FlowDocumentObject;
            Persist = new FlowPersistency.TFlowPersistencyHelper();
            S = null;
            // A null extension strips the extension. "C:\out\rep.html" becomes "C:\out\rep", and
            // the helper gets this base name.
            NewFileName = System.IO.Path.ChangeExtension(fileName, S);
            try {
                Persist.PersistAndFormatDocument(Doc, NewFileName, FindingsHTMLFormatter.TFlowFormatType.HtmlReport);
            }
            finally {
            }
            // The files with .xml and .def extensions under the same base name are deleted after
            // formatting, and the other outputs are left in place. The Delete results are not
            // checked.
            Borland.Vcl.Units.Windows.DeleteFile(System.IO.Path.ChangeExtension(NewFileName, ".xml"));
            Borland.Vcl.Units.Windows.DeleteFile(System.IO.Path.ChangeExtension(NewFileName, ".def"));
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// Copies the file at the HTML view's current URL to fileName and returns true. The
        /// CopyFile result is not checked, so this method returns true even when the copy does not
        /// happen.
        /// </summary>
        public bool CreateReportFromHTML(string fileName) {
            bool Result;
            LRHTMLView.TLra_HtmlView _LHtml;
            string S;
            _LHtml = m_TabView as LRHTMLView.TLra_HtmlView;
            S = _LHtml.CurrentURL;
            // The third argument of the Win32 CopyFile is bFailIfExists. With false, an existing
            // file at fileName is overwritten.
            Borland.Vcl.Units.Windows.CopyFile(S, fileName, false);
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// Writes the SLA results document through a persistency helper that is loaded by name. The
        /// helper's assembly and type names are read from SLAConfig.ini in the data directory. If
        /// the view is not an SLA results form, nothing is written but the result is still true.
        /// </summary>
        public bool CreateReportFromSLAResultsReport(string fileName) {
            bool Result;
            SLAResultsForm.TSLAResultsForm _FReport;
            string NewFileName;
            MyIniFiles.TMyMemIniFile IniFile;
            string SLAFileName;
            SLAResultsData.TSLAResultsDocument Doc;
            SLAEnginePersistencyInf.ISLAPersistencyHelper Persist;
            _FReport = m_TabView as SLAResultsForm.TSLAResultsForm;
            if (_FReport != null) {
                // A null extension strips the extension, as in the flow report, so the helper gets
                // the base name without ".html".
                NewFileName = System.IO.Path.ChangeExtension(fileName, /* ext */ (string)null);
                Doc = m_TabView.GetDocument() as SLAResultsData.TSLAResultsDocument;
                SLAFileName = System.IO.Path.Combine(Lra_Functions.GetDatDirectoryPath(), "SLAConfig.ini");
                IniFile = new MyIniFiles.TMyMemIniFile(SLAFileName, false);
                string SLAPersistencyHelperAssemblyName;
                string SLAPersistencyHelperTypeName;
                SLAPersistencyHelperAssemblyName = IniFile.ReadString("SLAPersistencyHelper", "SLAPersistencyHelperAssemblyName", "");
                SLAPersistencyHelperTypeName = IniFile.ReadString("SLAPersistencyHelper", "SLAPersistencyHelperTypeName", "");
                // Activator.CreateInstance with an assembly name and a type name returns a handle.
                // Unwrap gives the object, and the as-cast makes Persist null when the type does
                // not implement ISLAPersistencyHelper. Keys missing from the ini file are read as
                // empty strings and passed to CreateInstance as they are.
                Persist = System.Activator.CreateInstance(SLAPersistencyHelperAssemblyName, SLAPersistencyHelperTypeName).Unwrap() as SLAEnginePersistencyInf.ISLAPersistencyHelper;
                {
                    // The document is formatted with the XML format type, using the extension-less
                    // base name.
                    Persist.PersistAndFormatSLAResultsDocument(Doc, NewFileName, SLAResultsHTMLFormatterInf.TSLAResultsFormatType.TSLAResultsFormatType_XML);
                }
                // The .xml and .def files under the base name are deleted after formatting. A
                // helper failure before this point throws to the caller, because this method has
                // no catch.
                Borland.Vcl.Units.Windows.DeleteFile(System.IO.Path.ChangeExtension(NewFileName, ".xml"));
                Borland.Vcl.Units.Windows.DeleteFile(System.IO.Path.ChangeExtension(NewFileName, ".def"));
            }
            Result = true;
            return Result;
        }
        
        /// <summary>
        /// Browsable(false) hides the property from design-time property lists. It returns the same
        /// view as m_TabView, and CreateReportFormatPng reads the tab details through it.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public LRView.TLra_TabView TabView {
            get {
                return m_TabView;
            }
        }
    }
}
