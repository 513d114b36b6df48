/*
 * Holds one analysis template's options and exposes them as properties. These are automation flags
 * plus HTML and session file names, and they load from and save to the "TemplateOptions" ini
 * section. Each item also keeps a list of graph names with descriptions, a store of rich-report
 * selections, and optionally a grid data source built on that store. GenerateTemplateReports reads
 * a template ini into a temporary item. When automatic rich report generation is on, it loads the
 * templates in the application's dat\Reporting folder and builds a Stimulsoft report for each
 * selected entry. Each report is appended, paired with its template, to the caller's list, then
 * exported to the session path. An item owns its graph list, report store and data source and
 * frees them in Dispose.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Borland.Delphi;
using System.Drawing.Printing;
using Borland.Vcl;
using TClass = Borland.Delphi.TClass;

using System.Linq;
using Stimulsoft.Report;
namespace TemplatesOptionsDlg
{
    public partial class TTemplateListItem : IDisposable
    {
        /// <summary>
        /// Display name of the template; plain storage, copied by Assign and not written to the
        /// ini.
        /// </summary>
        internal string FUiName;
        internal string FTemplateName;
        internal string FTemplatePath;
        internal bool FAutoGranu;
        internal bool FAutoHtml;
        internal bool FOpenHtml;
        internal string FHtmlName;
        internal bool FAutoSave;
        internal bool FAutoAnalyze;
        internal bool FAutoClose;
        internal string FSaveName;
        internal bool FAutoGenerateRichReports;
        /// <summary>
        /// Graph names are the list's strings; each description string is stored as the object
        /// attached to its name.
        /// </summary>
        internal TStringList FGraphList;
        /// <summary>
        /// Rich-report selection store, persisted alongside the options and handed to the grid data
        /// source, which works on this same instance.
        /// </summary>
        internal uAnalysisTemplateGridStorer.TAnalysisTemplateReports FAnalysisTemplateReports;
        /// <summary>
        /// Stays null until InitRichTemplateGridList builds it; Assign copies into it only when it
        /// exists.
        /// </summary>
        internal uAnalysisTemplateGridStorer.TRichReportGridDataSource FRichReportGridDataSource;
        /// <summary>
        /// Set once Dispose has released the owned objects, so a repeated Dispose does nothing.
        /// </summary>
        protected internal bool Disposed_;
        internal int GetGraphsCount()
        {
            // Number of graph entries currently held; zero after ClearGraphs.
            int r = FGraphList.Count;
            return r;
        }
        
        [Browsable(false)]
        public string UiName
        {
            get
            {
                string r;
                r = FUiName;
                return r;
            }

            set
            {
                FUiName = value;
            }
        }

        [Browsable(false)]
        public string TemplateName
        {
            get
            {
                string r;
                r = FTemplateName;
                return r;
            }

            set
            {
                FTemplateName = value;
            }
        }

        [Browsable(false)]
        public string TemplatePath
        {
            get
            {
                string r;
                r = FTemplatePath;
                return r;
            }

            set
            {
                FTemplatePath = value;
            }
        }

        [Browsable(false)]
        public bool AutoGranu
        {
            get
            {
                bool r;
                r = FAutoGranu;
                return r;
            }

            set
            {
                FAutoGranu = value;
            }
        }

        [Browsable(false)]
        public bool AutoHtml
        {
            get
            {
                bool r;
                r = FAutoHtml;
                return r;
            }

            set
            {
                FAutoHtml = value;
            }
        }

        [Browsable(false)]
        public bool OpenHtml
        {
            get
            {
                bool r;
                r = FOpenHtml;
                return r;
            }

            set
            {
                FOpenHtml = value;
            }
        }

        [Browsable(false)]
        public string HtmlName
        {
            get
            {
                string r;
                r = FHtmlName;
                return r;
            }

            set
            {
                FHtmlName = value;
            }
        }

        [Browsable(false)]
        public bool AutoSave
        {
            get
            {
                bool r;
                r = FAutoSave;
                return r;
            }

            set
            {
                FAutoSave = value;
            }
        }

        [Browsable(false)]
        public bool AutoAnalyze
        {
            get
            {
                bool r;
                r = FAutoAnalyze;
                return r;
            }

            set
            {
                FAutoAnalyze = value;
            }
        }

        [Browsable(false)]
        public bool AutoClose
        {
            get
            {
                bool r;
                r = FAutoClose;
                return r;
            }

            set
            {
                FAutoClose = value;
            }
        }

        [Browsable(false)]
        public string SaveName
        {
            get
            {
                string r;
                r = FSaveName;
                return r;
            }

            set
            {
                FSaveName = value;
            }
        }

        [Browsable(false)]
        public bool AutoGenerateRichReports
        {
            get
            {
                bool r;
                r = FAutoGenerateRichReports;
                return r;
            }

            set
            {
                FAutoGenerateRichReports = value;
            }
        }

        [Browsable(false)]
        public int GraphsCount
        {
            // Computed on each read from the graph list; there is no setter.
            get
            {
                int r;
                r = GetGraphsCount();
                return r;
            }
        }

        [Browsable(false)]
        public uAnalysisTemplateGridStorer.TRichReportGridDataSource RichReportGridDataSource
        {
            // Read-only; the data source is replaced only through InitRichTemplateGridList.
            get
            {
                uAnalysisTemplateGridStorer.TRichReportGridDataSource r;
                r = FRichReportGridDataSource;
                return r;
            }
        }

        /// <summary>
        /// Reads one graph entry by position and reports whether the index was valid. With three
        /// graphs, indexes 0 to 2 return true, and 3 or -1 return false.
        /// </summary>
        public bool GraphByIndex(int aIndex, ref string aGraphName, ref string aDescr)
        {
            bool r = default;
            // Both bounds are checked so get_Strings and get_Objects are only called with a valid
            // position.
            if (aIndex < 0 || aIndex >= FGraphList.Count)
            {
                r = false;
            }
            else
            {
                r = true;
            }

            if (r)
            {
                aGraphName = FGraphList.get_Strings(aIndex);
                // The "as" cast yields null when the attached object is not a string, so aDescr
                // may come back null even when the call returns true.
                aDescr = FGraphList.get_Objects(aIndex) as string;
            }
            else
            {
                // On an invalid index the outputs are reset to empty strings, so callers never
                // keep values from an earlier call.
                aGraphName = "";
                aDescr = "";
            }

            return r;
        }

        /// <summary>
        /// Adds a graph only when Find reports no entry with that name. Adding a name that is
        /// already found leaves its existing description unchanged.
        /// </summary>
        public void AddGraph(string aGraphName, string aDescr)
        {
            int i = default;
            if (!FGraphList.Find(aGraphName, out i))
            {
                FGraphList.AddObject(aGraphName, aDescr);
            }
        }

        /// <summary>
        /// Releases every attached description object before emptying the list, so the list and its
        /// objects go together.
        /// </summary>
        public void ClearGraphs()
        {
            int i;
            {
                var withBlock = FGraphList;
                {
                    var forLoopEndValue = FGraphList.Count - 1;
                    for (i = 0; i <= forLoopEndValue; i++)
                    {
                        {
                            // Entries added without a description, or copied in through Assign,
                            // carry a null object and are skipped.
                            if (FGraphList.get_Objects(i) != null)
                            {
                                TObjectHelper.Free(FGraphList.get_Objects(i));
                            }
                        }
                    }
                }

                withBlock.Clear();
            }
        }

        /// <summary>
        /// Writes a key only when the value stored in the file differs from the property; an absent
        /// key compares as the default given to Read. For example, when AutoGranu is true and the
        /// key is missing, ReadBool returns true and nothing is written.
        /// </summary>
        public void SaveToIni(MyIniFiles.TMyMemIniFile aIniFile)
        {
            if (aIniFile.ReadBool("TemplateOptions", "AutoGranu", true) != AutoGranu)
            {
                aIniFile.WriteBool("TemplateOptions", "AutoGranu", AutoGranu);
            }

            if (aIniFile.ReadBool("TemplateOptions", "AutoHtml", false) != AutoHtml)
            {
                aIniFile.WriteBool("TemplateOptions", "AutoHtml", AutoHtml);
            }

            if (aIniFile.ReadBool("TemplateOptions", "OpenHtml", true) != OpenHtml)
            {
                aIniFile.WriteBool("TemplateOptions", "OpenHtml", OpenHtml);
            }

            // This comparison uses an empty default while LoadFromIni falls back to a
            // temp-directory path. A name loaded from an absent key therefore differs from "" and
            // is written out on the first save; the same holds for AutoSaveName below.
            if (aIniFile.ReadString("TemplateOptions", "AutoHtmlName", "") != HtmlName)
            {
                aIniFile.WriteString("TemplateOptions", "AutoHtmlName", HtmlName);
            }

            if (aIniFile.ReadBool("TemplateOptions", "AutoSave", false) != AutoSave)
            {
                aIniFile.WriteBool("TemplateOptions", "AutoSave", AutoSave);
            }

            if (aIniFile.ReadString("TemplateOptions", "AutoSaveName", "") != SaveName)
            {
                aIniFile.WriteString("TemplateOptions", "AutoSaveName", SaveName);
            }

            if (aIniFile.ReadBool("TemplateOptions", "AutoAnalyze", false) != AutoAnalyze)
            {
                aIniFile.WriteBool("TemplateOptions", "AutoAnalyze", AutoAnalyze);
            }

            if (aIniFile.ReadBool("TemplateOptions", "AutoClose", false) != AutoClose)
            {
                aIniFile.WriteBool("TemplateOptions", "AutoClose", AutoClose);
            }

            if (aIniFile.ReadBool("TemplateOptions", "AutoGenerateRichReports", false) != AutoGenerateRichReports)
            {
                aIniFile.WriteBool("TemplateOptions", "AutoGenerateRichReports", AutoGenerateRichReports);
            }

            // The report store writes into the same ini object before UpdateFile runs, so its
            // entries are flushed together with the option keys.
            FAnalysisTemplateReports.SaveToIni(aIniFile);
            aIniFile.UpdateFile();
        }

        /// <summary>
        /// Fills every option from the ini, using a default for each missing key. The HTML name
        /// falls back to An_Report1.html in the temp directory, and the session name to An_Session1
        /// there.
        /// </summary>
        public void LoadFromIni(MyIniFiles.TMyMemIniFile aIniFile)
        {
            AutoGranu = aIniFile.ReadBool("TemplateOptions", "AutoGranu", true);
            AutoHtml = aIniFile.ReadBool("TemplateOptions", "AutoHtml", false);
            OpenHtml = aIniFile.ReadBool("TemplateOptions", "OpenHtml", true);
            HtmlName = aIniFile.ReadString("TemplateOptions", "AutoHtmlName", Lra_Functions.Units.Lra_Functions.GetTempDir() + "An_Report1" + ".html");
            AutoSave = aIniFile.ReadBool("TemplateOptions", "AutoSave", false);
            AutoAnalyze = aIniFile.ReadBool("TemplateOptions", "AutoAnalyze", false);
            AutoClose = aIniFile.ReadBool("TemplateOptions", "AutoClose", false);
            SaveName = aIniFile.ReadString("TemplateOptions", "AutoSaveName", Lra_Functions.Units.Lra_Functions.GetTempDir() + "An_Session1");
            AutoGenerateRichReports = aIniFile.ReadBool("TemplateOptions", "AutoGenerateRichReports", false);
            // Loading also refreshes the report store, so a data source built on it afterwards
            // sees the stored selections.
            FAnalysisTemplateReports.LoadFromIni(aIniFile);
        }

        /// <summary>
        /// Any earlier data source is freed first, so repeated calls replace it rather than keep
        /// two. The new one is created from the grid view, this item's report store and the given
        /// template list.
        /// </summary>
        public void InitRichTemplateGridList(cxGridTableView.TcxGridTableView aView, Analysis.Reporting.ReportTemplateList aRichReportList)
        {
            if (FRichReportGridDataSource != null)
            {
                FRichReportGridDataSource.Free();
            }

            FRichReportGridDataSource = uAnalysisTemplateGridStorer.TRichReportGridDataSource.CreateDataSource(aView, FAnalysisTemplateReports, aRichReportList);
        }

        /// <summary>
        /// Copies the options field by field from another item.
        /// </summary>
        public void Assign(TTemplateListItem aInputObj)
        {
            FUiName = aInputObj.UiName;
            FTemplateName = aInputObj.TemplateName;
            FTemplatePath = aInputObj.TemplatePath;
            FAutoGranu = aInputObj.AutoGranu;
            FAutoHtml = aInputObj.AutoHtml;
            FOpenHtml = aInputObj.OpenHtml;
            FHtmlName = aInputObj.HtmlName;
            FAutoSave = aInputObj.AutoSave;
            FAutoAnalyze = aInputObj.AutoAnalyze;
            FAutoClose = aInputObj.AutoClose;
            FSaveName = aInputObj.SaveName;
            FAutoGenerateRichReports = aInputObj.AutoGenerateRichReports;
            // Only the names travel through Text. The copied entries carry no description objects,
            // so GraphByIndex returns a null description for them.
            FGraphList.Text = aInputObj.FGraphList.Text;
            // The data source is copied only when this item already built one; the report store
            // itself is not copied here.
            if (FRichReportGridDataSource != null)
            {
                FRichReportGridDataSource.Assign(aInputObj.FRichReportGridDataSource);
            }
        }

        /// <summary>
        /// The report store and graph list exist from construction on, so LoadFromIni, SaveToIni
        /// and the graph methods can be called right away. The data source needs
        /// InitRichTemplateGridList.
        /// </summary>
        public TTemplateListItem()
        {
            FRichReportGridDataSource = null;
            FAnalysisTemplateReports = new uAnalysisTemplateGridStorer.TAnalysisTemplateReports();
            FGraphList = new TStringList();
        }

        /// <summary>
        /// Frees the owned objects once; the flag makes later calls return without touching the
        /// freed objects again.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FGraphList.Free();
                FAnalysisTemplateReports.Free();
                TObjectHelper.Free(FRichReportGridDataSource);
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Runs the automatic rich report step for one template file. It does nothing unless both
        /// the template file and the application's dat\Reporting folder exist, and unless that file
        /// enables AutoGenerateRichReports.
        /// </summary>
        public static void GenerateTemplateReports(TClass Self, string aTemplateFileName, List<LRView.TLra_TabView> aSessionGraphs, LraResult.TLra_ResultMgr aResultMgr, string aSessionPath, TReportAndTemplatePairList aReports, bool aShowReportProgress)
        {
            uAnalysisTemplateGridStorer.TAnalysisTemplateGridItem lAnalysisTemplateGridItem;
            TTemplateListItem lTemplateListItem;
            int i;
            Analysis.Reporting.ReportTemplateList lTemplateList;
            Analysis.Reporting.ReportTemplate lTemplate = default;
            if (Borland.Vcl.Units.SysUtils.FileExists(aTemplateFileName))
            {
                string lTemplatePath = Path.Combine(Lra_Functions.Units.Lra_Functions.GetApplicationPath(), "dat\\Reporting");
                if (Borland.Vcl.Units.FileCtrl.DirectoryExists(lTemplatePath))
                {
                    // The memory ini and the temporary item are each released in finally blocks,
                    // so they are freed even when loading or a report build throws.
                    var lIniFile =     new MyIniFiles.TMyMemIniFile(aTemplateFileName, false);
                    try
                    {
                        lTemplateListItem =         new TTemplateListItem();
                        try
                        {
                            lTemplateListItem.LoadFromIni(lIniFile);
                            if (lTemplateListItem.AutoGenerateRichReports)
                            {
                                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "  -- automatic rich report generation...");
                                // The report template catalogue is read from the dat\Reporting
                                // folder, and selected entries are looked up in it by template
                                // name.
                                lTemplateList =             new Analysis.Reporting.ReportTemplateList(lTemplatePath);
                                try
                                {
                                    lTemplateList.Load();
                                    // The store is loaded again from the same ini before it is
                                    // walked, so the loop reads the selections saved in this
                                    // template file.
                                    lTemplateListItem.FAnalysisTemplateReports.LoadFromIni(lIniFile);
                                    var forLoopEndValue = lTemplateListItem.FAnalysisTemplateReports.Count - 1;
                                    for (i = 0; i <= forLoopEndValue; i++)
                                    {
                                        lAnalysisTemplateGridItem = lTemplateListItem.FAnalysisTemplateReports[i];
                                        // Null entries and entries not marked Selected are
                                        // skipped, so only ticked rows produce reports.
                                        if (lAnalysisTemplateGridItem != null)
                                        {
                                            if (lAnalysisTemplateGridItem.Selected)
                                            {
                                                LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "  --  item " + lAnalysisTemplateGridItem.TemplateName);
                                                // A selected entry whose template name is not in the
                                                // catalogue is logged but produces no report.
                                                // lTemplate is reused across iterations and refilled
                                                // by each successful lookup.
                                                if (lTemplateList.TryGetValue(lAnalysisTemplateGridItem.TemplateName, ref lTemplate))
                                                {
                                                    StiReport lReport = ReportCreator.TReportCreator.CreateNewStimulReport(ReportCreator.TReportCreator.MetaTReportCreator.Instance, lTemplate, aSessionGraphs, aResultMgr, aShowReportProgress);
                                                    // The report is added to the caller's list before it
                                                    // is exported. The caller keeps the built reports
                                                    // and their templates after this method returns.
                                                    aReports.Add(new TReportAndTemplatePair(lReport, lTemplate));
                                                    lAnalysisTemplateGridItem.ExportReport(lReport, lTemplate, aSessionPath);
                                                }
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    // The end message is logged in a finally block, so it appears
                                    // even when a report build or export throws.
                                    LogUtils.TLog.Log(LogUtils.TLog.MetaTLog.Instance, "  -- automatic rich report generation - end");
                                }
                            }
                        }
                        finally
                        {
                            lTemplateListItem.Free();
                        }
                    }
                    finally
                    {
                        lIniFile.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Releases the instance through the shared helper; the class-information methods below
        /// likewise pass straight through to TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public TClass ClassType()
        {
            TClass r;
            r = TObjectHelper.ClassType(this);
            return r;
        }

        public static string ClassName(TClass Self)
        {
            string r;
            r = TObjectHelper.ClassName(Self);
            return r;
        }

        public static bool ClassNameIs(TClass Self, string Name)
        {
            bool r;
            r = TObjectHelper.ClassNameIs(Self, Name);
            return r;
        }

        public static TClass ClassParent(TClass Self)
        {
            TClass r;
            r = TObjectHelper.ClassParent(Self);
            return r;
        }

        public static Type ClassInfo(TClass Self)
        {
            Type r;
            r = TObjectHelper.ClassInfo(Self);
            return r;
        }

        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            bool r;
            r = TObjectHelper.InheritsFrom(Self, AClass);
            return r;
        }

        public static MemberInfo MethodAddress(TClass Self, string AName)
        {
            MemberInfo r;
            r = TObjectHelper.MethodAddress(Self, AName);
            return r;
        }

        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            string r;
            r = TObjectHelper.MethodName(Self, ACode);
            return r;
        }

        public object FieldAddress(string AName)
        {
            object r;
            r = TObjectHelper.FieldAddress(this, AName);
            return r;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
    public partial class TReportAndTemplatePairList : List<TReportAndTemplatePair>
    {
        /// <summary>
        /// A plain list of report and template pairs; GenerateTemplateReports appends one pair per
        /// generated report.
        /// </summary>
        public TReportAndTemplatePairList()
        {
        }

        public TReportAndTemplatePairList(int capacity) : base(capacity)
        {
        }

        public TReportAndTemplatePairList(IEnumerable<TReportAndTemplatePair> collection) : base(collection)
        {
        }
    }
    public partial class TReportAndTemplatePair
    {
        /// <summary>
        /// Both fields are set only by the constructor and exposed read-only, so a pair never
        /// changes after creation.
        /// </summary>
        internal Analysis.Reporting.ReportTemplate FTemplate;
        internal StiReport FReport;
        [Browsable(false)]
        public StiReport Report
        {
            get
            {
                StiReport r;
                r = FReport;
                return r;
            }
        }

        [Browsable(false)]
        public Analysis.Reporting.ReportTemplate Template
        {
            get
            {
                Analysis.Reporting.ReportTemplate r;
                r = FTemplate;
                return r;
            }
        }

        /// <summary>
        /// Internal, so pairs are created inside this assembly, as GenerateTemplateReports does for
        /// each report it builds.
        /// </summary>
        internal TReportAndTemplatePair(StiReport aReport, Analysis.Reporting.ReportTemplate aTemplate)
        {
            FTemplate = aTemplate;
            FReport = aReport;
        }

        /// <summary>
        /// Releases the pair object itself through the helper; the report and template it points to
        /// are not freed here.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Pass-through to TObjectHelper for the runtime class of this instance, matching the
        /// class-information methods of TTemplateListItem.
        /// </summary>
        public TClass ClassType()
        {
            TClass r;
            r = TObjectHelper.ClassType(this);
            return r;
        }

        public static string ClassName(TClass Self)
        {
            string r;
            r = TObjectHelper.ClassName(Self);
            return r;
        }

        public static bool ClassNameIs(TClass Self, string Name)
        {
            bool r;
            r = TObjectHelper.ClassNameIs(Self, Name);
            return r;
        }

        public static TClass ClassParent(TClass Self)
        {
            TClass r;
            r = TObjectHelper.ClassParent(Self);
            return r;
        }

        public static Type ClassInfo(TClass Self)
        {
            Type r;
            r = TObjectHelper.ClassInfo(Self);
            return r;
        }

        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            bool r;
            r = TObjectHelper.InheritsFrom(Self, AClass);
            return r;
        }

        public static MemberInfo MethodAddress(TClass Self, string AName)
        {
            MemberInfo r;
            r = TObjectHelper.MethodAddress(Self, AName);
            return r;
        }

        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            string r;
            r = TObjectHelper.MethodName(Self, ACode);
            return r;
        }

        public object FieldAddress(string AName)
        {
            object r;
            r = TObjectHelper.FieldAddress(this, AName);
            return r;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
