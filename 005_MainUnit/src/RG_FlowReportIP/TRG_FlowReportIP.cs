/*
 * Exports a flow report tab into the report. ProcessInst takes the tab's flow document and has a
 * persistency helper write and format it as a Word report, under a name built from the images
 * directory and the tab's numeric id. It then points the section's paragraph at that name with an
 * .html extension. InsertInst sets the instruction id before the base call. Once
 * AssignNodeReturnErrorCode succeeds, ReleaseNode runs in a finally block.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


using Borland.Vcl;
using Borland.Delphi;
using SysUtils = Borland.Vcl.Units.SysUtils;


namespace RG_FlowReportIP
{
    [TUnitNameAttribute("RG_FlowReportIP")]
    public class TRG_FlowReportIP : RG_IPBase.TRG_IPChartBase, RG_NetIntfIPs.IRG_FlowReportIP, RCW_ReportGeneratorLib.IRG_InstProcessor
    {
        /// <summary>
        /// Sets InstId ahead of base.InsertInst, so the base call already sees the "FlowReport" id.
        /// </summary>
        protected internal override void InsertInst(Object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            this.InstId = "FlowReport";
            base.InsertInst(Parent, Data);
        }

        protected internal void ProcessInst(Object Node)
        {
            FlowReportForm.TFlowReportForm flowReportForm;
            FlowDocument.TFlowDocument flowDocument;
            FlowPersistency.TFlowPersistencyHelper persistencyHelper;
            String currentFileName;

            if ((this.AssignNodeReturnErrorCode(Node) == (Int32)0))
            {
                try
                {
                    flowReportForm = this.TabView as FlowReportForm.TFlowReportForm;
                    flowDocument = flowReportForm.FlowDocumentObject;

                    // No separator or extension is added. The name is the images directory
                    // followed directly by the digits of the tab's id, so a directory ending in a
                    // separator plus id 42 gives a name ending in "42".
                    currentFileName = ((RCW_ReportGeneratorLib.IRG_Preferences)LraGlobals.Units.LraGlobals.GLra_ReportGenerator.Preferences).ImagesDir + SysUtils.IntToStr(
                            RefConverter.TRefConverter.GetInstance(RefConverter.TRefConverter.__naa0054a2a7d66eb8b70051aa.Instance).RefToId(this.TabView)
                    );

                    persistencyHelper = new FlowPersistency.TFlowPersistencyHelper();
                    persistencyHelper.PersistAndFormatDocument(flowDocument, currentFileName, FindingsHTMLFormatter.TFlowFormatType.WordReport);
                    RG_XMLTree.IXMLParaType paragraph;
                    paragraph = base.ParentSection.Para;
                    paragraph.Role = "FlowReport";
                    // The name ends in digits and has no extension, so Path.ChangeExtension
                    // appends ".html": id 42 yields a paragraph Id ending in "42.html".
                    paragraph.Id = Path.ChangeExtension(currentFileName, ".html");

                }
                finally
                {
                    // Runs even when persisting throws, so the node assigned above is released on
                    // every path through the try.
                    base.ReleaseNode();
                }
            }
        }

        void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(Object Node) { this.ProcessInst(Node); }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class bf : RG_IPBase.TRG_IPChartBase.MetaClass
        {
      public static new bf Instance;
            public bf() :
                base()
            {
                this.FInstanceTypeHandle = typeof(TRG_FlowReportIP).TypeHandle;
                this.FClassParent = RG_IPBase.TRG_IPChartBase.MetaClass.Instance;
            }
            static bf()
            {
                Instance = new TRG_FlowReportIP.bf();
                RuntimeHelpers.RunClassConstructor(typeof(TRG_FlowReportIP).TypeHandle);
            }

            public virtual Object Create()
            {
                Object _;
                _ = new TRG_FlowReportIP();
                return _;
            }

        }    /* bf */
    }


}  /* RG_FlowReportIP */
