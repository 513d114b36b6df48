/*
 * Writes the global session summary to an HTML file next to the main form's summary report, then
 * records that file's path on the parent section's paragraph with the role "SessionSummary".
 * Before writing, it requires a summary document, a version number above 1, a main form and that
 * form's summary report. Each missing requirement throws a COMException with code 1, and in that
 * case nothing is written.
 */
using RCW_ReportGeneratorLib;
using System.Windows.Forms;

using Borland.Vcl;

namespace RG_SessionSummaryIP
{
    public class TRG_SessionSummaryIP: RG_IPBase.TRG_IPBase, RCW_ReportGeneratorLib.IRG_InstProcessor
    {
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            // InstId is set before the base call so it is in place when base.InsertInst runs.
            InstId = "SessionSummary";
            base.InsertInst(Parent, Data);
        }
        protected internal void ProcessInst(object Node)
        {
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                LraSummaryData.TLra_SummaryData FSummary = LraGlobals.Units.LraGlobals.GLra_SummaryDoc;

                if (FSummary == null)
                {
                    throw new System.Runtime.InteropServices.COMException("GLra_SummaryDoc is not assigned.", 1);
                }
                else
                {
                    // Version numbers 0 and 1 are rejected; only 2 and above go on to the HTML
                    // export.
                    if (FSummary.VersionNumber <= 1)
                    {
                        throw new System.Runtime.InteropServices.COMException("GLra_SummaryDoc has old version.", 1);
                    }
                    else
                    {
                        if (MainUnit.Units.MainUnit.MainForm == null || MainUnit.Units.MainUnit.MainForm.SummaryReport == null)
                        {
                            throw new System.Runtime.InteropServices.COMException("MainForm is empty or has no summary report", 1);
                        }
                        else
                        {
                            // Only the first ".html" is replaced, ignoring case. For example,
                            // "C:\ws\summary.HTML" becomes "C:\ws\summary_Word.html"; a path
                            // without ".html" is used unchanged, so the export then targets the
                            // workspace file itself.
                            string TempPath = Borland.Vcl.Units.SysUtils.StringReplace(MainUnit.Units.MainUnit.MainForm.SummaryReport.WorkSpaceLocation, ".html", "_Word.html", Borland.Vcl.TReplaceFlags.rfIgnoreCase);
                            FSummary.WriteToHTML(TempPath, null, "IE", true);

                            // The role marks this paragraph as the session summary, and its Id
                            // carries the path of the exported HTML file rather than an element
                            // identifier.
                            ParentSection.Para.Role = "SessionSummary";
                            ParentSection.Para.Id = TempPath;
                        } // endif
                    } // endif
                } // endif
            }
        }
        /// <summary>
        /// The interface entry point forwards to the protected ProcessInst.
        /// </summary>
        void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
            return;
        }



        /// <summary>
        /// Factory metadata: it records the type handle and parent metaclass, holds a single static
        /// Instance, and CreateInstance returns a new processor.
        /// </summary>
        public class MetaClass: RG_IPBase.TRG_IPBase.MetaClass
        {
         public static new MetaClass Instance;
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TRG_SessionSummaryIP).TypeHandle;
                this.FClassParent = RG_IPBase.TRG_IPBase.MetaClass.Instance;
            }


            static MetaClass()
            {
                Instance = new RG_SessionSummaryIP.TRG_SessionSummaryIP.MetaClass();
            }
            public virtual object CreateInstance()
            {
                object Result = new TRG_SessionSummaryIP();
                return Result;
            }
        }
    }
}
