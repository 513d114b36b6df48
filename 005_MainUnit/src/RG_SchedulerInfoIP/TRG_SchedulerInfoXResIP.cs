/*
 * Writes a scheduler summary for each loaded result. Each result gets a subsection titled with its
 * file name, holding a two-column table of start time, end time, duration and load behavior. Times
 * come from each result's absolute start and end times, converted by LraTime. The date order
 * depends on the result manager's time format code. Missing duration or load behavior text is
 * replaced by a not-available resource string. The node is released once all results are written.
 */
using RCW_ReportGeneratorLib;
using RG_AnalysisInterfaces.Units;
using RG_NetIntfIPs;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using LRView;
using Borland.Vcl;
using Borland.Vcl.Units;
using SysUtils = Borland.Vcl.Units.SysUtils;
using StrUtils = Borland.Vcl.Units.StrUtils;
using Lra_Functions.Units;
using LraConstants.Units;
using LraGlobals.Units;
using RG_RunTimeSettingsIP.Units;
using RG_BPDescIP.Units;
using RG_XMLTree;
using ScenarioDoc;
using RG_SchedulerInfoIP.Units;
using LRTypes;
using Workarounds.Units;
using LraTime.Units;
using RG_IPBase;

namespace RG_SchedulerInfoIP
{
	[TUnitNameAttribute("RG_SchedulerInfoIP")]
    public partial class TRG_SchedulerInfoXResIP : TRG_IPBase, IRG_InstProcessor  
    {
        protected internal override void InsertInst(object Parent, IRG_InstData Data)
        {
        	this.InstId = "SchedulerInfo";
			base.InsertInst(Parent, Data);		
        }
        
        protected internal void ProcessInst(object Node)
        {
            int i;
            IXMLEntryType XMLEntry;
			RG_XMLTree.IXMLSectionType Section = default(RG_XMLTree.IXMLSectionType);
            IXMLRowType XMLRow;
            IXMLInformaltableType InformalTable;
            IXMLTgroupType TGroup;
            string startTime;
            string endTime;
            string dateFormat;
            TLra_ScenarioSummaryInfo ScenarioSummaryInfo;
            string duration, loadBehavior;
            
			if (this.AssignNodeReturnErrorCode(Node) != 0)
				;
			else
			{
				// Code 0 selects day-first dates and any other value month-first. In these
				// Delphi-style patterns mm inside the date is the month, while nn is minutes.
				if (LraGlobals.Units.LraGlobals.GLra_ResultManager.TimeFormatCode == 0)
				    dateFormat = "dd/mm/yyyy";
				else      
				    dateFormat = "mm/dd/yyyy";
					
                for (i = 0; i <= LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResultCount() - 1; i++)
                {
                    // With code 0 the full pattern is "dd/mm/yyyy     hh:nn:ss", with five spaces
                    // between date and time.
                    startTime = Workarounds.Units.Workarounds.FormatDateTimeInterop((dateFormat + "     hh:nn:ss"), LraTime.Units.LraTime.GetTimeStructure(0, LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(i).StartTime.AbsoluteTime, false));
					endTime = Workarounds.Units.Workarounds.FormatDateTimeInterop((dateFormat + "     hh:nn:ss"), LraTime.Units.LraTime.GetTimeStructure(0, LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(i).EndTime.AbsoluteTime, false));                
					ScenarioSummaryInfo = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(i).ScenarioSummaryInfo;
					duration = ScenarioSummaryInfo.ScenarioDuration;
					
					// Null or empty durations show the rgNA resource text instead of a blank cell.
					if (string.IsNullOrEmpty(duration))
					{
						duration = Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgNA");
					}
					
					loadBehavior = ScenarioSummaryInfo.LoadBehavior;
					if (string.IsNullOrEmpty(loadBehavior))
					{
						loadBehavior = Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgNA");
					}
					                
                    // The title joins the prefix, a space and the file name with extension and
                    // folder removed, so C:\runs\res1.lrr gives res1.
                    Section = this.ParentSection.Section.Add();
                    ((IXMLNode)(Section.Title)).SetText(System.String.Concat(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgResultNamePrefix"), " ", SysUtils.ExtractFileName(SysUtils.ChangeFileExt(LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(i).ResultName, SysUtils.EmptyStr))));
                    InformalTable = Section.Informaltable;
                    // Two columns match the label cell and value cell written into each of the
                    // four rows below.
                    InformalTable.Tabstyle = SysUtils.IntToStr(2);
                      
                    TGroup = InformalTable.Tgroup.Add();
                    TGroup.Cols = SysUtils.IntToStr(2);
                    
                    // Each of the four rows holds a localized label followed by its value, in the
                    // order start, end, duration, load behavior.
                    XMLRow = TGroup.Tbody.Add();
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgStartedOn"));
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(startTime);
                    
                    XMLRow = TGroup.Tbody.Add();
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgEndedOn"));
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(endTime);

                    XMLRow = TGroup.Tbody.Add();
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgSchedulerDuration"));
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(duration);
                                     
                    XMLRow = TGroup.Tbody.Add();
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgLoadBehavior"));
                    XMLEntry = XMLRow.Add();
                    ((IXMLNode)(XMLEntry)).SetText(loadBehavior);
                }
                
                // ReleaseNode is called only on this path, after the loop, so it is skipped when
                // the node could not be bound.
                this.ReleaseNode();
			}
        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }      
                
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class bw : TRG_IPBase.MetaClass
        {
      public static new bw Instance;
            static bw()
            {
                // Creates the shared metaclass instance, then forces the processor's static
                // constructor so its unit initialization has run.
                Instance = new TRG_SchedulerInfoXResIP.bw();
                RuntimeHelpers.RunClassConstructor(typeof(TRG_SchedulerInfoXResIP).TypeHandle);
            }

            public bw()
            {
                this.FInstanceTypeHandle = typeof(TRG_SchedulerInfoXResIP).TypeHandle;
                this.FClassParent = TRG_IPBase.MetaClass.Instance;
            }

            public virtual object Create()
            {
                object vResult = new TRG_SchedulerInfoXResIP();
                return vResult;
            }

        }

        static TRG_SchedulerInfoXResIP()
        {
            // Forces static initialization of the RG_SchedulerInfoIP units type before this class
            // is used.
            RuntimeHelpers.RunClassConstructor(typeof(RG_SchedulerInfoIP.Units.RG_SchedulerInfoIP).TypeHandle);
        }

    }   
}
