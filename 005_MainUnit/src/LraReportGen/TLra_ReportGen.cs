/*
 * Builds a framed HTML analysis report in a folder named after the main output file, and patches
 * single values in an existing report's summary page. Callers register generator objects with
 * AddReportGenObj, may attach a summary document with SetSummaryDoc, and then call CreateReport.
 * CreateReport writes the frameset page, a summary or welcome page, and a contents page linking
 * one ReportN.html per object that has data, then copies style and image assets beside them. The
 * graph prefix list loaded at construction and the Excel flag are handed to each object when it is
 * added. Dispose frees the registered objects and the owned lists but not the summary document.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LraReportGen {
    [TUnitName("LraReportGen")]
    public partial class TLra_ReportGen : IDisposable {

        /// <summary>
        /// Logger under the "Analysis" category, fetched in the constructor; CreateReport checks it
        /// for null before using it in its final error handler.
        /// </summary>
        internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        /// <summary>
        /// Registered generator objects in report order, grown by one slot per AddReportGenObj.
        /// Entry i here matches entry i of m_TemplateNamesList and yields ReportI.html in
        /// CreateReport; null until the first object is added.
        /// </summary>
        protected internal TLra_ReportGenObj[] m_ReportGenObjsArray;
        /// <summary>
        /// Template name of each added object's tab, appended in the same order as
        /// m_ReportGenObjsArray and passed to the summary document when summary.html is written.
        /// </summary>
        protected internal TStringList m_TemplateNamesList;
        /// <summary>
        /// Optional summary document set through SetSummaryDoc. When it is null, CreateReport
        /// writes a welcome page as summary.html. Dispose does not free it.
        /// </summary>
        protected internal LraSummaryData.TLra_SummaryData m_SummaryDoc;
        /// <summary>
        /// Graph prefix lines read from GraphPrefix.txt. This one instance is handed by reference
        /// to every added object, so it must outlive them; Dispose frees it after the objects.
        /// </summary>
        protected internal TStringList m_GraphsPref;
        /// <summary>
        /// Copied into each generator object at the moment it is added, so changing it afterwards
        /// does not affect objects already registered.
        /// </summary>
        public bool bEnableExcel;
        /// <summary>
        /// Set by the first Dispose call so a repeated call frees nothing twice.
        /// </summary>
        protected internal bool Disposed_;

        protected internal void CreateWelcomePage(string FilePath) {
            int count;
            int i;
            Text SummaryFile = default(Text);

            Borland.Delphi.Units.System.AssignFile(ref SummaryFile, FilePath);
            Borland.Delphi.Units.System.Rewrite(SummaryFile);
            try {
                TStringList stringList;
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { 
                    "<html>"
                 });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[0]);
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "<head>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "<title>" + LraConstants.Units.LraConstants.WELCOME_STR + "</title>" });
                stringList = new TStringList();
                // Extra META tags from an external source are copied verbatim into the head, one
                // per line, so every generated page carries the same set.
                Lra_Functions.Units.Lra_Functions.GetExternalMETAtags(ref stringList, true);
                if (stringList.Count > 0) {
                    count = stringList.Count - 1;
                    i = 0;
                    if (i <= count) {
                        do {
                            Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { stringList.get_Strings(i) });
                            i++;
                        } while (i != (count + 1));
                    }
                }
                stringList.Free();
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "</head>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[0]);
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "<body bgcolor=\"#FFFFFF\">" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[0]);
                // HTMLClickStrFmt2 takes three arguments: the two welcome fragments with the
                // application title between them.
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { ("<h1 align=\"center\">" + Borland.Vcl.Units.SysUtils.Format(LraReportGen.Units.LraReportGen.HTMLClickStrFmt2, new object[] { LraReportGen.Units.LraReportGen.HTMLWelcomTo1, Borland.Vcl.Units.Forms.Application.Title, LraReportGen.Units.LraReportGen.HTMLWelcomTo2 })) + "</h1>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[0]);
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "<p>&nbsp;</p>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[0]);
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "<p>&nbsp;</p>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[0]);
                // HTMLClickStrFmt1 takes four arguments: three click-hint fragments with the
                // application title placed third.
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { ("<p>" + Borland.Vcl.Units.SysUtils.Format(LraReportGen.Units.LraReportGen.HTMLClickStrFmt1, new object[] { LraReportGen.Units.LraReportGen.HTMLClickStr1, LraReportGen.Units.LraReportGen.HTMLClickStr2, Borland.Vcl.Units.Forms.Application.Title, LraReportGen.Units.LraReportGen.HTMLClickStr3 })) + "</p>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "</body>" });
                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref SummaryFile, new string[] { "</html>" });
            } finally {
                Borland.Delphi.Units.System.CloseFile(SummaryFile);
            }
        }

        /// <summary>
        /// Replaces m_GraphsPref with the lines of GraphPrefix.txt in the data directory. When the
        /// file is absent, the list is left as it was, which is empty right after construction.
        /// </summary>
        protected internal void GetGraphsReportPrefix() {
            string path = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "GraphPrefix.txt";
            if (Borland.Vcl.Units.SysUtils.FileExists(path)) {
                m_GraphsPref.Clear();
                m_GraphsPref.LoadFromFile(path);
            }
        }

        /// <summary>
        /// Copies the fixed set of style sheets, images and top.html from Src to Dest. When a
        /// summary document exists, it also copies every image file it reports. The CopyFilesList
        /// result is returned, and the temporary list is freed in all paths that reach the return.
        /// </summary>
        protected internal bool CopyImageFilesList(string Src, string Dest) {
            TStringList fileList = new TStringList();
            fileList.Add("Properties.css");
            fileList.Add("adv_properties.css");
            fileList.Add("AnalysisGeneral_Properties.css");
            fileList.Add("AnalysisWord_Properties.css");
            fileList.Add("top_grad.png");
            fileList.Add("dot_trans.gif");
            fileList.Add("logo_bg.jpg");
            fileList.Add("logo_lr.png");
            fileList.Add("top_bg.gif");
            fileList.Add("dot_pewter.png");
            fileList.Add("bgnav.png");
            // top.html is not generated anywhere in this class; the frameset's 25-pixel top row
            // loads it from this copy.
            fileList.Add("top.html");
            fileList.Add("lab_analreports.png");
            fileList.Add("pc_logo.jpg");
            fileList.Add("mercury_logo.gif");
            fileList.Add("tbic_toexcel.png");
            fileList.Add("app_picture.jpg");
            fileList.Add("LR_anal_reports.png");
            if (m_SummaryDoc != null) {
                fileList.Duplicates = TDuplicates.dupIgnore;
                fileList.AddStrings(m_SummaryDoc.GetAllImageFilesName());
            }
            bool result = Lra_Functions.Units.Lra_Functions.CopyFilesList(fileList, Src, Dest);
            fileList.Free();
            return result;
        }

        /// <summary>
        /// Fields are set up in this order because GetGraphsReportPrefix loads into m_GraphsPref,
        /// which must already exist. Excel output starts enabled and no objects or summary are
        /// attached.
        /// </summary>
        public TLra_ReportGen() {
            m_ReportGenObjsArray = null;
            m_SummaryDoc = null;
            m_TemplateNamesList = new TStringList();
            m_GraphsPref = new TStringList();
            GetGraphsReportPrefix();
            bEnableExcel = true;
            m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }

        /// <summary>
        /// Frees the registered objects from last to first and clears the array, then frees both
        /// owned string lists. Objects still holding the shared GraphsPref reference must not use
        /// it after this.
        /// </summary>
        public virtual void Dispose() {
            if (!Disposed_) {
                int index;
                TLra_ReportGenObj[] m_ReportGenObjsArray = this.m_ReportGenObjsArray;
                int upperBound = (m_ReportGenObjsArray != null) ? m_ReportGenObjsArray.Length : 0;
                index = upperBound - 1;
                if (index >= 0) {
                    do {
                        // Entries are assumed non-null; AddReportGenObj is the only place in this
                        // class that fills the array, and it always stores the object passed in.
                        this.m_ReportGenObjsArray[index].Free();
                        index--;
                    } while (index != -1);
                }
                this.m_ReportGenObjsArray = null;
                m_TemplateNamesList.Free();
                m_GraphsPref.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Appends one generator object by allocating a new array one longer and copying the old
        /// entries. Adding n objects therefore copies about n²/2 references in total, e.g. 10 adds
        /// copy 45. The object's tab template name is recorded at the same index, and it receives
        /// the current Excel flag and the shared graph prefix list. ReportGenObj must be non-null
        /// and have a TabView.
        /// </summary>
        public void AddReportGenObj(TLra_ReportGenObj ReportGenObj) {
            ReportGenObj.bEnableExcel = bEnableExcel;
            int index;
            string sTemplateName = ReportGenObj.TabView.GetTabTemplateName();
            TLra_ReportGenObj[] oldArray = this.m_ReportGenObjsArray;
            index = (oldArray != null) ? oldArray.Length : 0;
            TLra_ReportGenObj[] newArray = new TLra_ReportGenObj[index + 1];
            if (oldArray != null) {
                System.Array.Copy(oldArray, newArray, oldArray.Length);
            }
            this.m_ReportGenObjsArray = newArray;
            this.m_ReportGenObjsArray[index] = ReportGenObj;
            this.m_TemplateNamesList.Add(sTemplateName);
            ReportGenObj.GraphsPref = m_GraphsPref;
        }

        /// <summary>
        /// Returns the object at Index. For an Index at or past the number of registered objects,
        /// null comes back; a negative Index reaches the array indexer directly.
        /// </summary>
        public TLra_ReportGenObj GetReportGenObj(int Index) {
            TLra_ReportGenObj result = null;
            if (Index < ((m_ReportGenObjsArray != null) ? m_ReportGenObjsArray.Length : 0)) {
                result = m_ReportGenObjsArray[Index];
            } else {
                new System.Exception("Index out of Bounds");
            }
            return result;
        }

        /// <summary>
        /// Exchanges two registered objects so that their report numbers and positions in the
        /// contents page swap. m_TemplateNamesList is not reordered here, so template names stay at
        /// their original positions.
        /// </summary>
        public void SwapReportGenObjOrder(int fromIndex, int toIndex) {
            int length;
            TLra_ReportGenObj temp;
            TLra_ReportGenObj[] m_ReportGenObjsArray = this.m_ReportGenObjsArray;
            length = (m_ReportGenObjsArray != null) ? m_ReportGenObjsArray.Length : 0;
            if (fromIndex > length || toIndex > length) {
                new System.Exception("Index out of Bounds");
            }

            temp = m_ReportGenObjsArray[fromIndex];
            m_ReportGenObjsArray[fromIndex] = m_ReportGenObjsArray[toIndex];
            m_ReportGenObjsArray[toIndex] = temp;
        }

        /// <summary>
        /// Generates the whole report set for mainFile and returns true on success. The first try
        /// block derives the output folder, prepares it and writes summary.html; an error there is
        /// shown in a message box and rethrown. The second block writes the frameset, welcome page,
        /// assets and contents page and runs each object's own report; an error there is logged and
        /// shown, and the method returns false. ReportType is not read in this method.
        /// </summary>
        public bool CreateReport(TReportType ReportType, string mainFile, [DefaultParameterValue(true)] bool bShowProgress, [DefaultParameterValue("")] string sDefBrowser) {
            int count;
            Text MainFile = default(Text);
            int i;
            string strHtmlPath, sSlash, sExt, sHtmlPath, sTmpBrowserPath;
            bool Result = false;
            LRProgressForm.TPRogressForm ProgressForm;
            try {
                if (bShowProgress) {
                    // The progress form is owned by the application's owner component; the Cancel
                    // button is hidden, so generation cannot be stopped from it.
                    ProgressForm = new LRProgressForm.TPRogressForm((System.ComponentModel.Component)Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.Units.Forms.Application));
                    ProgressForm.btnCancel.Visible = false;
                    ProgressForm.SetBigText(LraConstants.Units.LraConstants.CREATE_HTML);
                } else { ProgressForm = null; }
                // Derives the output folder from mainFile. For "C:\Out\Rep.html", the reverse scan
                // yields "\Rep.html", and copying from position 2 gives sSlash = "Rep.html". The
                // next steps make sHtmlPath "C:\Out\", take sExt = ".html", and append the 3
                // leading characters "Rep", giving "C:\Out\Rep". With no dot in the name, sExt is
                // empty and the whole name is used.
                sSlash = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(mainFile, '\\'), 2, int.MaxValue);
                sDefBrowser = "NC";
                sHtmlPath = Borland.Delphi.Units.System.Copy(mainFile, 1, ((mainFile != null) ? mainFile.Length : 0) - ((sSlash != null) ? sSlash.Length : 0));
                sExt = Workarounds.Units.Workarounds.AnsiStrRScan(sSlash, '.');
                sHtmlPath = sHtmlPath + Borland.Delphi.Units.System.Copy(sSlash, 1, ((sSlash != null) ? sSlash.Length : 0) - ((sExt != null) ? sExt.Length : 0));
                // A missing folder is created, and failure to create it aborts via an exception.
                // An existing folder is emptied first, so files from an earlier run at the same
                // path do not survive.
                if (!Borland.Vcl.Units.FileCtrl.DirectoryExists(sHtmlPath)) {
                    if (!Lra_Functions.Units.Lra_Functions.CreatePath(sHtmlPath)) {
                        m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, ("TLra_ReportGen.CreateReport: Can't create path: " + sHtmlPath), "", -1);
                        throw new System.Exception(LraConstants.Units.LraConstants.CANT_CR_HTML_DIR);
                    }
                } else { Lra_Functions.Units.Lra_Functions.DeleteAllFilesInDir(sHtmlPath, false); }
                if (string.IsNullOrEmpty(sDefBrowser)) {
                    sTmpBrowserPath = Lra_Functions.Units.Lra_Functions.GetDefaultBrowser();
                } else {
                    sTmpBrowserPath = sDefBrowser;
                }
                // summary.html is written before the contents page and the asset copy.
                // CopyImageFilesList later asks the same summary document for its image names, so
                // they travel with it.
                if (m_SummaryDoc != null) {
                    m_SummaryDoc.WriteToHTML(sHtmlPath + "\\summary.html", m_TemplateNamesList, sTmpBrowserPath, false);
                }
            } catch (System.Exception E) {
                string sError = Borland.Vcl.Units.SysUtils.Format(LraReportGen.Units.LraReportGen.ReportGenerationError, new object[] { E.GetType().Name, E.Message });
                Lra_Functions.Units.Lra_Functions.MyMessageBox(sError, Borland.Vcl.Units.Forms.Application.Title, 0x10);
                throw;
            }
            try {
                // Turns the folder's last component into a relative URL prefix: "C:\Out\Rep" gives
                // "Rep\", then "Rep/" after the slash replacement below. The frames therefore
                // resolve relative to the main file's own directory. sHtmlPath gains a trailing
                // backslash so that file names can be appended directly.
                strHtmlPath = Borland.Delphi.Units.System.Copy(Workarounds.Units.Workarounds.AnsiStrRScan(sHtmlPath, '\\'), 2, int.MaxValue) + "\\";
                sHtmlPath = sHtmlPath + "\\";
                // Rewrite creates or truncates mainFile itself, which then holds only the frameset
                // page pointing into the output folder.
                Borland.Delphi.Units.System.AssignFile(ref MainFile, mainFile);
                Borland.Delphi.Units.System.Rewrite(MainFile);
                try {
                    strHtmlPath = Lra_Functions.Units.Lra_Functions.MyStringReplaceAll(strHtmlPath, "\\", "/");
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<HTML><HEAD>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<TITLE>" + LraConstants.Units.LraConstants.ANALYSIS_SUMMARY_REPORT_TITLE + "</TITLE>" });
                    TStringList stringList = new TStringList();
                    try {
                        Lra_Functions.Units.Lra_Functions.GetExternalMETAtags(ref stringList, true);
                        if (stringList.Count > 0) {
                            count = stringList.Count - 1;
                            i = 0;
                            if (i <= count) {
                                do {
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { stringList.get_Strings(i) });
                                    i++;
                                } while (i != (count + 1));
                            }
                        }
                    } finally {
                        object DefaultInstance = stringList;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref DefaultInstance);
                        stringList = (TStringList)DefaultInstance;
                    }
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "</HEAD>" });
                    // The layout is a 210-pixel left column for contents.html, with the right side
                    // split into a 25-pixel top.html row above summary.html in the Main_Frame
                    // frame that the contents links target.
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<FRAMESET tilte=\"" + LraConstants.Units.LraConstants.FRAMESET_TITLE + "\" border=\"0\" COLS=\"210,*\" frameborder=\"no\" framespacing=\"0\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<FRAME SRC=\"", strHtmlPath, "contents.html\" NAME=\"Toc_frame\" title=\"" + LraConstants.Units.LraConstants.TOC_TITLE + "\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { " \t\t<frameset rows=\"25,*\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "        <FRAME scrolling=\"no\" SRC=\"", strHtmlPath, "top.html\" NAME=\"top_Frame\" title=\"Main Frame\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<FRAME SRC=\"", strHtmlPath, "summary.html\" NAME=\"Main_Frame\" title=\"" + LraConstants.Units.LraConstants.MAIN_TITLE + "\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "</frameset></FRAMESET></html>" });
                } finally {
                    Borland.Delphi.Units.System.CloseFile(MainFile);
                }
                string sAppPath = Lra_Functions.Units.Lra_Functions.GetApplicationPath();
                string sSrcHTMLPath = Workarounds.Units.Workarounds.AnsiStrRScan(sAppPath, '\\');
                // Builds the asset source folder as the application directory plus "html\". For
                // "C:\App\bin\x.exe", the scan gives "\x.exe" (6 chars), and copying 17-6+1 = 12
                // characters keeps "C:\App\bin\", giving "C:\App\bin\html\". A path already ending
                // in a backslash keeps its full length.
                sSrcHTMLPath = Borland.Delphi.Units.System.Copy(sAppPath, 1, ((sAppPath != null) ? sAppPath.Length : 0) - ((sSrcHTMLPath != null) ? sSrcHTMLPath.Length : 0) + 1) + "html\\";
                // summary.html must exist for the frameset and the first contents link, so a
                // welcome page stands in when no summary document was attached.
                if (m_SummaryDoc == null) {
                    CreateWelcomePage(sHtmlPath + "summary.html");
                }
                CopyImageFilesList(sSrcHTMLPath, sHtmlPath);
                // Reuses the MainFile handle, now closed, for the contents page; from here on,
                // MainFile refers to contents.html.
                Borland.Delphi.Units.System.AssignFile(ref MainFile, sHtmlPath + "contents.html");
                Borland.Delphi.Units.System.Rewrite(MainFile);
                try {
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<HTML><HEAD>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t<TITLE>Reports List</TITLE>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t<link href=\"Properties.css\" rel=\"stylesheet\" type=\"text/css\" media=\"all\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t<style type=\"text/css\" media=\"screen\"><!--" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { ".logo  { background-color: #036; background-repeat: repeat-x; background-attachment: scroll; background-position: 0 0; text-align: left; width: 100%; height: 18px }" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { ".underlogo { background-color: #d4d4d4; height: 42px; vertical-align: top }" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "--></style>" });
                    // Expiry and no-cache META headers ask the browser to reload the contents list
                    // rather than show an older cached one from the same folder.
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<META HTTP-EQUIV=\"Expires\" CONTENT=\"0\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<META HTTP-EQUIV=\"Pragma\" CONTENT=\"no-cache\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<META HTTP-EQUIV=\"Cache-Control\" CONTENT=\"no-cache\">" });
                    TStringList stringList = new TStringList();
                    try {
                        Lra_Functions.Units.Lra_Functions.GetExternalMETAtags(ref stringList, true);
                        if (stringList.Count > 0) {
                            count = stringList.Count - 1;
                            i = 0;
                            if (i <= count) {
                                do {
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { stringList.get_Strings(i) });
                                    i++;
                                } while (i != (count + 1));
                            }
                        }
                    } finally {
                        object DefaultInstance = stringList;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref DefaultInstance);
                        stringList = (TStringList)DefaultInstance;
                    }
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "</HEAD>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "<body class=\"top\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t<tr height=\"18\">" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td class=\"logo\" colspan=\"2\" height=\"20\"><img src=\"mercury_logo.gif\" alt=\"\" height=\"25\" width=\"31\" border=\"0\"><img src=\"LR_anal_reports.png\" alt=\"\" border=\"0\"><br></td>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t</tr>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t<tr height=\"42\">" });

                    if (Lra_Functions.Units.Lra_Functions.COMServerMode) {
                        Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td class=\"underlogo\" colspan=\"2\" valign=\"top\" nowrap height=\"42\"><!--<img src=\"logo_lr.png\" alt=\"\" height=\"18\" width=\"85\" border=\"0\">--><img src=\"lab_analreports.png\" alt=\"\" height=\"18\" width=\"122\" border=\"0\"></td>" });
                    } else {
                        Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td class=\"underlogo\" colspan=\"2\" valign=\"top\" nowrap height=\"42\"><!--<img src=\"logo_lr.png\" alt=\"\" height=\"18\" width=\"85\" border=\"0\">--><img src=\"lab_analreports.png\" alt=\"\" height=\"18\" width=\"122\" border=\"0\"></td>" });
                    }

                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t</tr>" });

                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t<tr>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td width=\"1%\"><p></p></td>" });
                    // The first contents link always targets summary.html; only its label differs,
                    // between the summary caption and the welcome caption.
                    if (m_SummaryDoc != null){
                        Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "     <td><p><a class=\"treelink\" href=\"summary.html\" target=\"Main_Frame\">", LraReportGen.Units.LraReportGen.SummaryStr, "</a></p></td>" });
                    } else {
                        Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "     <td><p><a class=\"treelink\" href=\"summary.html\" target=\"Main_Frame\">", LraConstants.Units.LraConstants.WELCOME_STR, "</a></p></td>" });
                    }
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t</tr>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t<tr>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td class=\"sp_5px_row\" width=\"1%\"></td>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td class=\"sp_5px_row\"></td>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t</tr>" });
                    TLra_ReportGenObj[] m_ReportGenObjsArray = this.m_ReportGenObjsArray;
                    if (((m_ReportGenObjsArray != null) ? m_ReportGenObjsArray.Length : 0) > 0) {
                        if (bShowProgress && (ProgressForm != null)) {
                            // The bar range is 0 to count-1, matching the position i set for each
                            // object below; e.g. 4 objects give a maximum of 3.
                            ProgressForm.UpdateMaxProgressBar((this.m_ReportGenObjsArray != null) ? (this.m_ReportGenObjsArray.Length - 1) : -1);
                            ProgressForm.SetCaption(LraReportGen.Units.LraReportGen.CreatingReportMsg);
                            ProgressForm.Show();
                        }
                        // Repainting the main form keeps the UI drawn during a long run; it is
                        // skipped in COM server mode, where the main form is not used.
                        if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
                            MainUnit.Units.MainUnit.MainForm.Repaint();
                        }
                        TLra_ReportGenObj[] localArray = this.m_ReportGenObjsArray;
                        int lastIndex = ((localArray != null) ? localArray.Length : 0) - 1;
                        i = 0;
                        if (i <= lastIndex) {
                            do {
                                if (bShowProgress) {
                                    if (ProgressForm != null) {
                                        ProgressForm.SetPosition(i);
                                    }
                                }
                                // Objects whose tab has no data get neither a report file nor a
                                // contents row. File numbers follow the array index, so with data
                                // only in tabs 0 and 2 the files are Report0.html and
                                // Report2.html.
                                if (m_ReportGenObjsArray[i].TabView.HasData()) {
                                    if (!Lra_Functions.Units.Lra_Functions.COMServerMode) {
                                        MainUnit.Units.MainUnit.MainForm.Repaint();
                                    }
                                    string File = "Report" + Borland.Vcl.Units.SysUtils.IntToStr(i) + ".html";
                                    // Each object writes its own page into the output folder
                                    // before its link is added, using the browser value chosen in
                                    // the first block.
                                    m_ReportGenObjsArray[i].CreateReport(sHtmlPath + File, sTmpBrowserPath);
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t<tr>" });
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td width=\"1%\"></td>" });
                                    // Each link opens in Main_Frame under the tab's title,
                                    // followed by a spacer row.
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td><a class=\"treelink\" href=\"", File, "\" Target=\"Main_Frame\">", m_ReportGenObjsArray[i].TabView.GetTabTitle(), "</a></td>" });
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t</tr>" });
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t<tr>" });
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td width=\"1%\"></td>" });
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t\t<td class=\"sp_10px_row\"></td>" });
                                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t\t</tr>" });
                                }
                                i++;
                            } while (i != (lastIndex + 1));
                        }
                    }
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "\t\t</table>" });
                    Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref MainFile, new string[] { "</body></html>" });
                } finally {
                    // The nested finally closes contents.html first and frees the progress form
                    // even if closing fails. The form is freed only on this path, after the second
                    // block has started.
                    try {
                        Borland.Delphi.Units.System.CloseFile(MainFile);
                    } finally {
                        if (bShowProgress && (ProgressForm != null)) {
                            object DefaultInstance = ProgressForm;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref DefaultInstance);
                            ProgressForm = (LRProgressForm.TPRogressForm)DefaultInstance;
                        }
                    }
                }
                // Reached only when every step of the second block has finished without an
                // exception.
                Result = true;
            } catch (System.Exception E) {
                // The error is written to the general log, shown to the user and, when a logger
                // exists, logged with the exception. It is not rethrown, so the caller sees false.
                string sLog = Borland.Vcl.Units.SysUtils.Format(LraReportGen.Units.LraReportGen.ReportGenerationError, new object[] { E.GetType().Name, E.Message });
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llError, sLog);
                Lra_Functions.Units.Lra_Functions.MyMessageBox(sLog, Borland.Vcl.Units.Forms.Application.Title, 0x10);
                if (m_pLogger != null) {
                    m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TLra_ReportGen.CreateReport: Could not create report. See exception.", E);
                }
            }
            return Result;
        }

        /// <summary>
        /// Stores the reference only. The document is not freed by Dispose, and it must remain
        /// valid until CreateReport has finished using it.
        /// </summary>
        public void SetSummaryDoc(LraSummaryData.TLra_SummaryData SummaryDoc) {
            m_SummaryDoc = SummaryDoc;
        }

        /// <summary>
        /// Replaces the text of every table cell marked headers="KeyName" in the summary.html of an
        /// existing report and returns a status code. The codes are 0 when at least one cell was
        /// changed, -1 when summary.html is missing, -3 when the folder is not writable, -2 when no
        /// line held the key, and -4 on any exception. The page is rewritten through a temporary
        /// file that is then copied over the original.
        /// </summary>
        [TMethod(4u)]
        public static int UpdateHtmlReportSummary(TLra_ReportGen.MetaTLra_ReportGen Self, [In] string HtmlReportFile, [In] string KeyName, [In] string KeyValue) {
            int returnValue;
            Text faIN = default(Text);
            Text faOUT = default(Text);
            try {
                string sLine;
                string fileName = Borland.Vcl.Units.SysUtils.ExtractFileName(HtmlReportFile);
                // Drops the extension of the file name, from its last dot onward. For example,
                // "C:\R\Res.html" gives "Res", and the summary is then looked for at
                // "C:\R\Res\summary.html".
                fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                string path = Borland.Vcl.Units.SysUtils.ExtractFilePath(HtmlReportFile) + fileName;
                path = path + "\\summary.html";
                if (!Borland.Vcl.Units.SysUtils.FileExists(path)) {
                    returnValue = -1;
                } else {
                    if (!Lra_Functions.Units.Lra_Functions.GotWritePermissionForDirectrory((Borland.Vcl.Units.SysUtils.ExtractFilePath(HtmlReportFile) + fileName))) {
                        returnValue = -3;
                    } else {
                        // Matching is on the exact attribute text, so KeyName is compared
                        // case-sensitively and must not be quoted by the caller.
                        string sKeyAttr = "headers=\"" + KeyName + "\"";
                        bool KeyLocated = false;
                        // The temporary file sits beside summary.html with a unique suffix, and
                        // any leftover file with that name is deleted first.
                        string tempPath = path + "_" + Lra_Functions.Units.Lra_Functions.GenerateUniqString("");
                        if (Borland.Vcl.Units.SysUtils.FileExists(tempPath)) {
                            Borland.Vcl.Units.Windows.DeleteFile(tempPath);
                        }
                        Borland.Delphi.Units.System.AssignFile(ref faIN, path);
                        Borland.Delphi.Units.System.AssignFile(ref faOUT, tempPath);
                        try {
                            Borland.Delphi.Units.System.Reset(faIN);
                            Borland.Delphi.Units.System.Rewrite(faOUT);
                            // Each line is read, possibly changed, and written out as UTF-8, with
                            // a flush after every line.
                            while (!faIN.Eof()) {
                                sLine = faIN.ReadWideString();
                                faIN.ReadLn();
                                // Cell text is taken from after the first '>' that follows the
                                // attribute up to the next "</td>". For a line containing
                                // headers="Duration">00:10</td> with KeyValue "00:20", s is
                                // "00:10" and the line gets "00:20". With empty TReplaceFlags,
                                // only the first occurrence of s in the line is replaced.
                                if (!string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(sLine, sKeyAttr))) {
                                    string P, sRest, s;
                                    P = Workarounds.Units.Workarounds.AnsiStrPos(sLine, sKeyAttr);
                                    if (string.IsNullOrEmpty(P)) {
                                        continue;
                                    }
                                    sRest = P;
                                    P = Workarounds.Units.Workarounds.AnsiStrScan(sRest, '>');
                                    if (string.IsNullOrEmpty(P)) {
                                        continue;
                                    }
                                    sRest = Borland.Delphi.Units.System.Copy(P, 2, int.MaxValue);
                                    P = Workarounds.Units.Workarounds.AnsiStrPos(sRest, "</td>");
                                    if (string.IsNullOrEmpty(P)) {
                                        continue;
                                    }
                                    s = Borland.Delphi.Units.System.Copy(sRest, 1, ((sRest != null) ? sRest.Length : 0) - P.Length);
                                    sLine = Borland.Vcl.Units.SysUtils.StringReplace(sLine, s, KeyValue, new TReplaceFlags());
                                    KeyLocated = true;
                                }
                                Lra_Functions.Units.Lra_Functions.WriteLnUTF8(ref faOUT, new string[] { sLine });
                                faOUT.Flush();
                            }
                        } finally {
                            Borland.Delphi.Units.System.CloseFile(faIN);
                            Borland.Delphi.Units.System.CloseFile(faOUT);
                        }
                        // The original is overwritten only after both files are closed in the
                        // finally above. The third argument false lets CopyFile replace the
                        // existing summary.html before the temporary file is removed.
                        Borland.Vcl.Units.Windows.CopyFile(tempPath, path, false);
                        Lra_Functions.Units.Lra_Functions.SafeDeleteFile(tempPath);
                        if (!KeyLocated) {
                            returnValue = -2;
                        } else {
                            returnValue = 0;
                        }
                    }
                }
            } catch (System.Exception E) {
                // As a static method, it has no instance logger, so it fetches the "Analysis"
                // logger itself.
                PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis").Log(RCW_PCLogger.LogLevel.LogError, "TLra_ReportGen.UpdateHtmlReportSummary: Could not create report. See exception.", E);
                returnValue = -4;
            }
            return returnValue;
        }

        /// <summary>
        /// Routes Free through the runtime's object helper. This and the members below forward the
        /// usual root-object operations to TObjectHelper for this class.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }

        public Borland.Delphi.TClass ClassType() {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level queries take the metaclass as Self and forward it, so they answer for the
        /// class rather than for an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(TLra_ReportGen.MetaTLra_ReportGen Self) {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TLra_ReportGen.MetaTLra_ReportGen Self, [In] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        public static Borland.Delphi.TClass ClassParent(TLra_ReportGen.MetaTLra_ReportGen Self) {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(TLra_ReportGen.MetaTLra_ReportGen Self) {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TLra_ReportGen.MetaTLra_ReportGen Self, Borland.Delphi.TClass AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TLra_ReportGen.MetaTLra_ReportGen Self, [In] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(TLra_ReportGen.MetaTLra_ReportGen Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TLra_ReportGen() {
        }
    }
}
