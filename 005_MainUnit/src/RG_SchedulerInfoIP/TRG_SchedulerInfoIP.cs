/*
 * Fills the parent section's table with four label/value rows: scenario start time, end time,
 * scheduled duration and load behavior. The values come from the global result manager. Dates are
 * printed day-first or month-first depending on the manager's time format code. An empty duration
 * or load behavior is shown as the localized not-available text. The node is released after the
 * rows are added.
 */
using System.Windows.Forms;

using Borland.Vcl;

namespace RG_SchedulerInfoIP
{
    public class TRG_SchedulerInfoIP: RG_IPBase.TRG_IPBase, RCW_ReportGeneratorLib.IRG_InstProcessor
    {
        /// <summary>
        /// InstId is set before the base call so it is in place when base.InsertInst runs.
        /// </summary>
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            InstId = "SchedulerInfo";
            base.InsertInst(Parent, Data);
        }
        protected internal void ProcessInst(object Node)
        {
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                RG_XMLTree.IXMLEntryType Entry; 
                RG_XMLTree.IXMLRowType Row;
                RG_XMLTree.IXMLInformaltableType FInformaltable;
                RG_XMLTree.IXMLTgroupType FTgroup;
                LRTypes.TLra_ScenarioSummaryInfo ScenarioSummary;
                string Start, End, FormatStr, ScheduleDurationStr, LoadBehaviorStr;

                // A code of 0 selects day-first order; any other value selects month-first order.
                if (LraGlobals.Units.LraGlobals.GLra_ResultManager.TimeFormatCode == 0)
                {
                    FormatStr = "dd/mm/yyyy";                    
                }
                else
                {
                    FormatStr = "mm/dd/yyyy";
                }

                // The time part follows the date after five spaces; in these format strings "nn"
                // means minutes and "mm" in the time part would not.
                Start = Workarounds.Units.Workarounds.FormatDateTimeInterop(FormatStr + "     hh:nn:ss",
                    LraTime.Units.LraTime.GetTimeStructure(0, LraGlobals.Units.LraGlobals.GLra_ResultManager.SStartTime.AbsoluteTime, false));

                End = Workarounds.Units.Workarounds.FormatDateTimeInterop(FormatStr + "     hh:nn:ss",
                    LraTime.Units.LraTime.GetTimeStructure(0, LraGlobals.Units.LraGlobals.GLra_ResultManager.SEndTime.AbsoluteTime, false));

                // Duration and load behavior are read from the summary of the first result only.
                ScenarioSummary = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(0).ScenarioSummaryInfo;
                ScheduleDurationStr = ScenarioSummary.ScenarioDuration;

                // An empty string from the summary is replaced by the same localized N/A label
                // that load behavior uses below.
                if (ScheduleDurationStr == Borland.Vcl.Units.SysUtils.EmptyStr)
                {
                    ScheduleDurationStr = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
                    RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgNA);
                } //endif

                LoadBehaviorStr = ScenarioSummary.LoadBehavior;
                
                if (LoadBehaviorStr == Borland.Vcl.Units.SysUtils.EmptyStr)
                {
                    LoadBehaviorStr = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
                    RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces.rgNA);
                } //endif

                FInformaltable = ParentSection.Informaltable;
                // Style 2 is used here, while the scripts and top-transactions tables in this
                // program use style 1.
                FInformaltable.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(2);   // RGInfo Table Style
                FTgroup = FInformaltable.Tgroup.Add();
                // Two columns: a localized label on the left and its value on the right.
                FTgroup.Cols = Borland.Vcl.Units.SysUtils.IntToStr(2);

                // Each of the four rows adds the label entry first and the value entry second,
                // matching the two columns.
                Row = FTgroup.Tbody.Add(); 
                Entry = Row.Add();
                Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgStartedOn"));
                Entry = Row.Add();
                Entry.SetText(Start);
        
                Row = FTgroup.Tbody.Add(); 
                Entry = Row.Add(); 
                Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgEndedOn"));
                Entry = Row.Add();
                Entry.SetText (End);
        
                Row = FTgroup.Tbody.Add(); 
                Entry = Row.Add(); 
                Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgSchedulerDuration"));
                Entry = Row.Add();
                Entry.SetText(ScheduleDurationStr);
        
                Row = FTgroup.Tbody.Add(); 
                Entry = Row.Add(); 
                Entry.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgLoadBehavior"));
                Entry = Row.Add();
                Entry.SetText(LoadBehaviorStr);

                // Reached only after all rows are written; with a non-zero assign code nothing is
                // added or released here.
                this.ReleaseNode();
            }

            return;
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
                this.FInstanceTypeHandle = typeof(TRG_SchedulerInfoIP).TypeHandle;
                this.FClassParent = RG_IPBase.TRG_IPBase.MetaClass.Instance;
            }


            static MetaClass()
            {
                Instance = new RG_SchedulerInfoIP.TRG_SchedulerInfoIP.MetaClass();
            }
            public virtual object CreateInstance()
            {
                object Result = new TRG_SchedulerInfoIP();
                return Result;
            }
        }
    }
}
