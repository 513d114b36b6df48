/*
 * Builds a report variant on top of the TRG_Wizard base by overriding its section hooks and dialog
 * customisation. TLocalRec pairs a title with a chart instance. TRG_PTWizard adds two section
 * trees to ReportBody. A scenario configuration section holds four role-tagged subsections whose
 * contents come from PIIntf.InsertInstDispatch. An executive summary holds objectives and
 * conclusions paragraphs taken from the base wizard's fields, with two dispatched sections between
 * them. Titles are localised through GLra_UINamesMap using report generator keys.
 */
using RCW_ReportGeneratorLib;
using Lra_UINamesMap.Units;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi.Units;
using RG_XMLTree;
using LraResult;
using LRView;
using LRTreeForm.Units;
using Lra_Functions.Units;
using Borland.Delphi;

namespace RG_Wizard
{
    [global::Borland.Delphi.TUnitName("RG_Wizard")]
    public class TLocalRec
    {
        public string Title;
        public RG_AnalysisInterfaces.IRG_ChartInstData ChartInst;

        public TLocalRec()
        {
        }
    }

    [global::Borland.Delphi.TUnitName("RG_Wizard")]
    public class TRG_PTWizard : TRG_Wizard
    {
        public TRG_PTWizard(TRg_ItemRec[] RgItemsArray, TLra_ResultMgr ResultManager)
            : base(RgItemsArray, ResultManager)
        {
        }

        /// <summary>
        /// Each Section.Add creates a child section, so the four subsections are created in the
        /// order shown. Each subsection gets a Role, then a localised title, then its content,
        /// inserted by dispatching the same name that was used as its Role. The parent
        /// configuration section gets a title but no Role.
        /// </summary>
        protected internal override void AddScenarioConfig()
        {
            IXMLSectionType tmpSection;
            IXMLSectionType scnConfigSection = this.ReportBody.Section.Add();
            scnConfigSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScenarioConfigTitlePT"));

            tmpSection = scnConfigSection.Section.Add();
            tmpSection.Role = "ResultFiles";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgResFilesTitle"));
            PIIntf.InsertInstDispatch("ResultFiles", tmpSection, null);

            tmpSection = scnConfigSection.Section.Add();
            tmpSection.Role = "SchedulerInfo";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgSchedInfoTitle"));
            PIIntf.InsertInstDispatch("SchedulerInfo", tmpSection, null);

            tmpSection = scnConfigSection.Section.Add();
            tmpSection.Role = "Scripts";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScriptsTitle"));
            PIIntf.InsertInstDispatch("Scripts", tmpSection, null);

            tmpSection = scnConfigSection.Section.Add();
            tmpSection.Role = "RunTimeSettings";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgRtsTitle"));
            PIIntf.InsertInstDispatch("RunTimeSettings", tmpSection, null);

        }

        /// <summary>
        /// Objectives and conclusions are plain text from FObjectives and FConclusions. The session
        /// summary and top transactions sections are filled by dispatch, and each of the four gets
        /// its own Role.
        /// </summary>
        protected internal override void AddExecutiveSummary()
        {
            IXMLSectionType tmpSection;
            IXMLSectionType execSumSection = this.ReportBody.Section.Add();
            execSumSection.Role = "ExecutiveSummary";
            execSumSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgExecSummaryTitle"));

            tmpSection = execSumSection.Section.Add();
            tmpSection.Role = "ScenarioObjectives";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgObjectives"));
            tmpSection.Para.SetText(this.FObjectives);

            tmpSection = execSumSection.Section.Add();
            tmpSection.Role = "SessionSummary";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgSesisonSummaryTitlePT")); // specific for "PT"
            PIIntf.InsertInstDispatch("SessionSummary", tmpSection, null);


            tmpSection = execSumSection.Section.Add();
            tmpSection.Role = "TopTransactionsPerformance";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgTopTrxPerfTitle"));
            // The dispatch key here is TopTransactions, while the section's Role is
            // TopTransactionsPerformance, so the two strings are not the same for this section.
            PIIntf.InsertInstDispatch("TopTransactions", tmpSection, null);


            tmpSection = execSumSection.Section.Add();
            tmpSection.Role = "Conclusions";
            tmpSection.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgConclusionsTitle"));
            tmpSection.Para.SetText(this.FConclusions);
        }

        /// <summary>
        /// Runs only when the configuration dialog exists. It replaces the scenario configuration
        /// checkbox caption with this wizard's own resource string.
        /// </summary>
        internal override void CustomizeUI()
        {
            if (this.RepCfgDlg != null)
            {
                RepCfgDlg.cbScenConfig.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Wizard.Units.RG_Wizard), "RG_Wizard:TRG_PTWizard.CustomizeUI:rgStepConfigTitle");
            }
        }
    }
}
