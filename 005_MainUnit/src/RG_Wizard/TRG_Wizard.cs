/*
 * Runs a modal report-configuration dialog and turns the user's choices into an XML report tree.
 * Execute creates the dialog and SetDlgData fills it from the existing tree and the preferences.
 * When the user presses OK, GetDlgData copies the choices back into the preferences and the text
 * fields, and BuildTree then rebuilds the document from an empty report. Each added section gets a
 * role, a title and sometimes a numeric id. It is then passed, with a content key and optional
 * chart data, to InsertInstDispatch on the processing interface, which by default is the report
 * tree itself. SetDlgData reads those ids back on the next run to restore the fixed-chart check
 * boxes.
 */
using RG_AnalysisInterfaces;
using RG_AnalysisInterfaces.Units;
using RG_Interfaces;
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using ReportsDlg;
using RG_IPBase;
using RG_Wizard.Units;

namespace RG_Wizard
{
  /// <summary>
  /// Holds the wizard state between calls. The constructor sets only the item array, result
  /// manager, logger and default texts. The owner, preferences and report tree must be supplied
  /// through the IRG_Wizard setters before Execute, which needs the owner and reaches preferences
  /// and tree through SetDlgData and BuildTree.
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute("RG_Wizard")]
  public class TRG_Wizard : IRG_Wizard, System.IDisposable
  {
    /// <summary>
    /// Standard COM HRESULT for an unexpected failure; unchecked is required because 0x8000FFFF
    /// lies above int.MaxValue and is stored as its negative two's-complement value.
    /// </summary>
    private const int E_UNEXPECTED = unchecked((int)0x8000FFFF);

    /// <summary>
    /// Dialog instance that exists only for the duration of Execute; it is created and freed there
    /// but never reset to null, so SetDlgData and UpdateScriptsDlgData only make sense while
    /// Execute is showing it.
    /// </summary>
    internal TReportDlg FRepCfgDlg;
    internal System.ComponentModel.Component FAOwner;
    internal IRG_AnaRepPreferences FPreferences;
    internal IRG_ReportTree FReportTree;
    /// <summary>
    /// Chart tab records offered in the dialog's graph list; SetDlgData adds each one as a checked
    /// item, and the objects are read back in AddGraphs.
    /// </summary>
    internal LRView.TRg_ItemRec[] FRgItemsArray;
    /// <summary>
    /// Cached body section of the current document; null means the next ReportBody access refetches
    /// it from ReportTree.
    /// </summary>
    internal RG_XMLTree.IXMLSectionType FReportBody;
    /// <summary>
    /// Processing interface used for every InsertInstDispatch call; lazily taken from ReportTree
    /// when unset.
    /// </summary>
    internal IRG_ProcessingInst FPIIntf;
    /// <summary>
    /// Objectives and conclusions texts written into the executive summary; they start as the
    /// resource placeholder text and are replaced by GetDlgData with the memo lines joined by
    /// CR-LF.
    /// </summary>
    internal string FObjectives;
    internal string FConclusions;
    internal LraResult.TLra_ResultMgr FResultManager;
    internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
    /// <summary>
    /// Set by Dispose so repeated calls release references only once.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Copies dialog state into the preferences and text fields; called only after the user
    /// confirms. For example, a location of D:\Out\Run1.html gives file name Run1.html, output dir
    /// D:\Out\ (ExtractFilePath keeps the trailing backslash), images dir D:\Out\Images\ and base
    /// name Run1.
    /// </summary>
    internal void GetDlgData()
    {
      Preferences.SetIncFirstPage(RepCfgDlg.cbFirstPage.Checked);
      Preferences.SetIncBPDesc(RepCfgDlg.cbBPDesc.Checked);
      Preferences.SetIncTableOfContents(RepCfgDlg.cbContTable.Checked);
      Preferences.SetRepFileName(Borland.Vcl.Units.SysUtils.ExtractFileName(RepCfgDlg.edLocation.Text));
      Preferences.SetOutputDir(Borland.Vcl.Units.SysUtils.ExtractFilePath(RepCfgDlg.edLocation.Text));
      // Reads the output dir just stored on the line before, so the images dir always sits under
      // the chosen output folder; reordering these setters would use the previous dir.
      Preferences.SetImagesDir(Preferences.GetOutputDir() + "Images" + "\\");
      // Replacing the extension with an empty string strips it, leaving the bare base name.
      Preferences.SetRepBaseName(Borland.Vcl.Units.SysUtils.ChangeFileExt(Preferences.GetRepFileName(), Borland.Vcl.Units.SysUtils.EmptyStr));
      Preferences.SetIncGraphDet(RepCfgDlg.cbGraphDet.Checked);
      Preferences.SetIncGraphDesc(RepCfgDlg.cbGraphsDesc.Checked);
      Preferences.SetIncGraphNotes(RepCfgDlg.cbGraphNotes.Checked);
      Preferences.SetIncMsrDescAppendix(RepCfgDlg.cbMsrDesc.Checked);
      Preferences.SetIncScenarioConfig(RepCfgDlg.cbScenConfig.Checked);
      Preferences.SetIncCompanyLogo(RepCfgDlg.cbCompanyLogo.Checked);
      Preferences.SetCompanyLogo(RepCfgDlg.CompanyLogo);
      Preferences.SetIncExecSummary(RepCfgDlg.cbExecSummary.Checked);     

      // Joins memo lines with CR-LF and no trailing separator: lines "a" and "b" give "a\r\nb",
      // one line gives it unchanged, and an empty memo leaves the empty string set here.
      FObjectives = Borland.Vcl.Units.SysUtils.EmptyStr; //string
      for(int I = 0; I <= RepCfgDlg.ExecSummaryDlg.memObjectives.Lines.Count - 1; I++)
      {
        if(I == 0)
        {
          FObjectives = RepCfgDlg.ExecSummaryDlg.memObjectives.Lines[I];
        }
        else
        {
          FObjectives = FObjectives + "\r\n" + RepCfgDlg.ExecSummaryDlg.memObjectives.Lines[I];
        }
      };
      // Same join for conclusions; an empty memo replaces the constructor's placeholder with an
      // empty string.
      FConclusions = Borland.Vcl.Units.SysUtils.EmptyStr; //string
      for(int I = 0; I <= RepCfgDlg.ExecSummaryDlg.memConclusions.Lines.Count - 1; I++)
      {
        if(I == 0)
        {
          FConclusions = RepCfgDlg.ExecSummaryDlg.memConclusions.Lines[I];
        }
        else
        {
          FConclusions = FConclusions + "\r\n" + RepCfgDlg.ExecSummaryDlg.memConclusions.Lines[I];
        }
      }
    }

    /// <summary>
    /// Hook run after SetDlgData and before the dialog is shown, so overrides see the dialog
    /// already filled; the base does nothing.
    /// </summary>
    internal virtual void CustomizeUI()
    {
    }

    /// <summary>
    /// Rebuilds the whole document from a fresh report in a fixed order: report info, executive
    /// summary, scenario config, graphs, terminology, thumbnails. Body sections and appendix
    /// entries therefore appear in this order.
    /// </summary>
    internal void BuildTree()
    {      
      m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.BuildTree has entered.", "", -1); 

      ReportTree.SetDocRoot(RG_XMLTree.Units.RG_XMLTree.NewReport());
      // Drops the cached body, which belongs to the replaced root; without this, ReportBody would
      // keep returning a section of the old document.
      FReportBody = null;

      AddReportInfo();

      // The summary uses FObjectives and FConclusions, which GetDlgData must have refreshed first.
      if(Preferences.GetIncExecSummary())
      {
        AddExecutiveSummary();
      }

      if(Preferences.GetIncScenarioConfig())
      {
        AddScenarioConfig();
      }

      AddGraphs();      

      AddTerminology();

      if(Preferences.GetIncBPDesc()){
          m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.SetDlgData: Preferences.IncBPDesc is true. calling AddThumbnails.", "", -1);
          AddThumbnails();
      }

      m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.BuildTree has ended.", "", -1);
    }

    /// <summary>
    /// Fills a chart section with its id, role and title, then appends child sections in a fixed
    /// order: Description (optional), ChartDetails (optional), Image, Legend and UserNotes
    /// (optional). Each child's content is produced by InsertInstDispatch with a key and the chart
    /// data. The id is converted to text; callers pass 0 for charts that have no fixed id.
    /// </summary>
    internal void AddGraph(RG_XMLTree.IXMLSectionType Chart, [In] IRG_ChartInstData ChartInstData, [In] int Id, [In] string Role, [In] string Title)
    {
      Chart.Id  = Borland.Vcl.Units.SysUtils.IntToStr(Id);
      Chart.Role  = Role;
      Chart.Title.SetText(Title);
            
      if(Preferences.GetIncGraphDesc())
      {
        RG_XMLTree.IXMLSectionType DescriptionNode = Chart.Section.Add();
        DescriptionNode.Role  = "Description";
        PIIntf.InsertInstDispatch("ChartDescription", DescriptionNode, ChartInstData);
      }      

      if(Preferences.GetIncGraphDet())
      {
        RG_XMLTree.IXMLSectionType ChartDetailsNode = Chart.Section.Add();
        ChartDetailsNode.Role  = "ChartDetails";
        PIIntf.InsertInstDispatch("ChartDetails", ChartDetailsNode, ChartInstData);
      }
            

      // Image and legend are added whatever the preferences say, so every chart section has at
      // least these two children.
      RG_XMLTree.IXMLSectionType ChartImageNode = Chart.Section.Add();
      ChartImageNode.Role  = "Image";
      PIIntf.InsertInstDispatch("ChartImage", ChartImageNode, ChartInstData);      

      RG_XMLTree.IXMLSectionType ChartLegendNode = Chart.Section.Add();
      ChartLegendNode.Role  = "Legend";
      PIIntf.InsertInstDispatch("ChartLegend", ChartLegendNode, ChartInstData);            

      if(Preferences.GetIncGraphNotes())
      {
        RG_XMLTree.IXMLSectionType UserNotesNode = Chart.Section.Add();
        UserNotesNode.Role  = "UserNotes";
        PIIntf.InsertInstDispatch("ChartNotes", UserNotesNode, ChartInstData);

      }
    }

    /// <summary>
    /// Variant for flow-report views. After the optional description, the FlowReport content is
    /// inserted into the chart section itself rather than a new child, and there are no details,
    /// image or legend children.
    /// </summary>
    internal void AddFlowReport(RG_XMLTree.IXMLSectionType Chart, [In] IRG_ChartInstData ChartInstData, [In] int Id, [In] string Role, 
      [In] string Title)
    {
      Chart.Id  = Borland.Vcl.Units.SysUtils.IntToStr(Id);
      Chart.Role  = Role;
      Chart.Title.SetText(Title);
      if(Preferences.GetIncGraphDesc())
      {
        RG_XMLTree.IXMLSectionType DescriptionNode = Chart.Section.Add();
        DescriptionNode.Role  = "Description";
        PIIntf.InsertInstDispatch("ChartDescription", DescriptionNode, ChartInstData);
      }
      PIIntf.InsertInstDispatch("FlowReport", Chart, ChartInstData);

      if(Preferences.GetIncGraphNotes())
      {
        RG_XMLTree.IXMLSectionType UserNotesNode = Chart.Section.Add();
        UserNotesNode.Role  = "UserNotes";
        PIIntf.InsertInstDispatch("ChartNotes", UserNotesNode, ChartInstData);
      }
    }

    /// <summary>
    /// Adds the terminology appendix only when its box is checked. Id 18 is what SetDlgData
    /// searches for to re-check the box on the next run.
    /// </summary>
    internal void AddTerminology()
    {
      if(RepCfgDlg.cbTerms.Checked)
      {
        RG_XMLTree.IXMLSectionType TermsSectionNode = ReportTree.GetDocRoot().Appendix.Section.Add();
        TermsSectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName(
          "ReportGenerator", "rgTerminologyTitle"));
        TermsSectionNode.Role  = "Terminology";
        // Id 18 must match the lookup in SetDlgData; changing one without the other loses the
        // saved check-box state.
        TermsSectionNode.Id  = Borland.Vcl.Units.SysUtils.IntToStr(18);
        PIIntf.InsertInstDispatch("Terminology", TermsSectionNode, null);
      }
    }

    /// <summary>
    /// Adds the chart sections chosen in the dialog to the body. Fixed charts get ids 12 to 17,
    /// which SetDlgData reads back. Server charts and user charts use id 0. Every chart added is
    /// also queued with its title so that, when the measurement-description appendix is enabled,
    /// each chart gets a matching appendix entry.
    /// </summary>
    internal void AddGraphs()
    {
      TLocalRec LocalRec;//  TLocalRec
      RG_XMLTree.IXMLSectionType MeasurementDescSecNode = null;
      // Collects title/chart-data pairs for the appendix pass; freed in the finally block even if
      // building a section throws.
      TQueue ChartQueue = new TQueue();
      try
      {
        if(RepCfgDlg.cbUsersInf.Checked)
        {
          // Second constructor argument is the instance id; fixed charts use 0, user charts use
          // the id converted from their tab view.
          IRG_ChartInstData pChartInst = new TRG_ChartInstData("UnderLoad", 0);
          RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
          AddGraph(ChartNode, pChartInst, 12, "LRChart", Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName(
            "ReportGenerator", "rgUnderLoadTitle"));
          LocalRec = new TLocalRec();
          LocalRec.Title = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgUnderLoadTitle");
          LocalRec.ChartInst = pChartInst;
          ChartQueue.Push(LocalRec);
        }
        if(RepCfgDlg.cbTotalHits.Checked)
        {
          IRG_ChartInstData pChartInst = new TRG_ChartInstData("HitsperSecond", 0);
          RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
          AddGraph(ChartNode, pChartInst, 13, "LRChart", Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName(
            "ReportGenerator", "rgHitsPerSecTitle"));
          LocalRec = new TLocalRec();
          LocalRec.Title = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgHitsPerSecTitle");
          LocalRec.ChartInst = pChartInst;
          ChartQueue.Push(LocalRec);
        }
        if(RepCfgDlg.cbVUserLoadScheme.Checked)
        {
          IRG_ChartInstData pChartInst = new TRG_ChartInstData("VuserStateGraph", 0);
          RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
          AddGraph(ChartNode, pChartInst, 14, "LRChart", Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName(
            "ReportGenerator", "rgRunningVUsersTitle"));
          LocalRec = new TLocalRec();
          LocalRec.Title = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgRunningVUsersTitle");
          LocalRec.ChartInst = pChartInst;
          ChartQueue.Push(LocalRec);
        }
        if(RepCfgDlg.cbNetPerf.Checked)
        {
          IRG_ChartInstData pChartInst = new TRG_ChartInstData("NetWorkMonitorGraph", 0);
          RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
          AddGraph(ChartNode, pChartInst, 16, "LRChart", Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName(
            "ReportGenerator", "rgNetworkDelayTimeTitle"));
          LocalRec = new TLocalRec();
          LocalRec.Title = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgNetworkDelayTimeTitle");
          LocalRec.ChartInst = pChartInst;
          ChartQueue.Push(LocalRec);
        }
        // Server performance is a container section with id 15 holding one child chart per server
        // template that actually has data. The container is added even when no template qualifies,
        // so SetDlgData still finds id 15 and keeps the box checked.
        if(RepCfgDlg.cbServerPerf.Checked)
        {
          LraChart.TLra_ChartTemplateTree ChartTreeExt = new LraChart.TLra_ChartTemplateTree();
          LraChart.TLra_ChartTemplate[] LraChartTemplates = ChartTreeExt.GetServerTemplates();
          RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
          ChartNode.Id  = Borland.Vcl.Units.SysUtils.IntToStr(15);
          ChartNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgServerPerfTitle"));
          // A null template array is treated as length 0, so the loop runs zero times.
          for(int I = 0; I <= (LraChartTemplates == null ? 0 : LraChartTemplates.Length) - 1; I++)
          {
            // Templates whose event type and name have no data in the result manager are skipped
            // and get neither a chart nor an appendix entry.
            if(FResultManager.CheckIfDataExistForEventEx(LraChartTemplates[I].EventType, LraChartTemplates[I].EventName))
            {
              IRG_ChartInstData pChartInst = new TRG_ChartInstData(LraChartTemplates[I].GetTemplateName(), 0);
              RG_XMLTree.IXMLSectionType TmpChartNode = ChartNode.Section.Add();
              AddGraph(TmpChartNode, pChartInst, 0, "LRChart", LraChartTemplates[I].ChartTitle);
              LocalRec = new TLocalRec();
              LocalRec.Title = LraChartTemplates[I].ChartTitle;
              LocalRec.ChartInst = pChartInst;
              ChartQueue.Push(LocalRec);
            }
          }
        }
        if(RepCfgDlg.cbAllTrx.Checked)
        {
          IRG_ChartInstData pChartInst = new TRG_ChartInstData("ResponseTime", 0);
          RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
          AddGraph(ChartNode, pChartInst, 17, "LRChart", Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName(
            "ReportGenerator", "rgAllTrxTitle"));
          LocalRec = new TLocalRec();
          LocalRec.Title = Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgAllTrxTitle");
          LocalRec.ChartInst = pChartInst;
          ChartQueue.Push(LocalRec);
        }

        // User-chosen tab views. Only checked items are added, and SLA results views are always
        // skipped here. Flow-report views go through AddFlowReport and all others through
        // AddGraph, titled by the list item text.
        for(int I = 0; I <= RepCfgDlg.clbGraphs.Items.Count - 1; I++)
        {
          if(RepCfgDlg.clbGraphs.get_Checked(I))
          {
            LRView.TLra_TabView TabView = ((RepCfgDlg.clbGraphs.Items.get_Objects(I) as LRView.TRg_ItemRec)).TabView;
            if((TabView is SLAResultsForm.TSLAResultsForm) == false)
            {
              // The instance id comes from converting the tab view reference through RefConverter,
              // which ties this report section to that specific open view.
              IRG_ChartInstData pChartInst = new TRG_ChartInstData(((RepCfgDlg.clbGraphs.Items.get_Objects(I) as LRView.TRg_ItemRec)).Template,  
                RefConverter.TRefConverter.GetInstance(RefConverter.TRefConverter.__naa0054a2a7d66eb8b70051aa.Instance).RefToId(TabView));
              RG_XMLTree.IXMLSectionType ChartNode = ReportBody.Section.Add();
              if(TabView is FlowReportForm.TFlowReportForm)
              {
                AddFlowReport(ChartNode, pChartInst, 0, "FlowReport", RepCfgDlg.clbGraphs.Items[I]);
              }
              else
              {
                AddGraph(ChartNode, pChartInst, 0, "UserChart", RepCfgDlg.clbGraphs.Items[I]);
              }         

              
              LocalRec = new TLocalRec();
              LocalRec.Title = RepCfgDlg.clbGraphs.Items[I];
              LocalRec.ChartInst = pChartInst;
              ChartQueue.Push(LocalRec);
            }
          }
        }
        // The appendix container is created only when the preference is on, and the loop below
        // touches it only under the same test, so it is never dereferenced while null.
        if(Preferences.GetIncMsrDescAppendix())
        {
          MeasurementDescSecNode = ReportTree.GetDocRoot().Appendix.Section.Add();
          MeasurementDescSecNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
            "rgMeasurementDescTitle"));
        }
        // The count is taken once before popping, so the loop runs exactly once per queued record;
        // records are still popped when the appendix is off, only nothing is added.
        int QueueCount = ChartQueue.Count();
        for(int I = 1; I <= QueueCount; I++)
        {
          LocalRec = ChartQueue.Pop() as TLocalRec;
          if(Preferences.GetIncMsrDescAppendix())
          {
            RG_XMLTree.IXMLSectionType MsrDescNode = MeasurementDescSecNode.Section.Add();
            MsrDescNode.Title.SetText(LocalRec.Title);
            PIIntf.InsertInstDispatch("MeasurementDesc", MsrDescNode, LocalRec.ChartInst);
          }
        }
      }
      finally
      {
        ChartQueue.Free();
      }
    }

    /// <summary>
    /// Copies the title and author fields from the dialog into the report header. The date is
    /// always today's date at build time, formatted by DateToStr using the current locale settings.
    /// </summary>
    internal void AddReportInfo()
    {
      RG_XMLTree.IXMLReportinfoType Reportinfo = ReportTree.GetDocRoot().Reportinfo;
      Reportinfo.Title.SetText(RepCfgDlg.edTitle.Text);
      Reportinfo.Author.Surname.SetText(RepCfgDlg.edAuthorSurName.Text);
      Reportinfo.Author.Firstname.SetText(RepCfgDlg.edAuthorFirstname.Text);
      Reportinfo.Date.SetText(Borland.Vcl.Units.SysUtils.DateToStr(Borland.Vcl.Units.SysUtils.Date()));
      Reportinfo.Author.Affiliation.Jobtitle.SetText(RepCfgDlg.edJobTitle.Text);
      Reportinfo.Author.Affiliation.Orgname.SetText(RepCfgDlg.edOrg.Text);      
    }

    /// <summary>
    /// Lazy getter: fetches the body from ReportTree on first use after construction or after
    /// BuildTree clears the cache, then returns the cached section.
    /// </summary>
    internal RG_XMLTree.IXMLSectionType GetReportBody()
    {
      if(FReportBody == null)
      {
        FReportBody = ReportTree.GetBody();
      }
      RG_XMLTree.IXMLSectionType Result;
      Result = FReportBody;
      return Result;
    }

    internal void SetReportBody(RG_XMLTree.IXMLSectionType Body)
    {
      FReportBody = Body;
    }

    /// <summary>
    /// Lazy getter that falls back to the report tree as the processing interface. The explicit
    /// cast throws InvalidCastException if the tree object does not implement it. A null tree
    /// yields null, leaving the field unset so the fallback is retried on the next call.
    /// </summary>
    internal IRG_ProcessingInst GetPIIntf()
    {
      if(FPIIntf == null)
      {
        FPIIntf = (IRG_ProcessingInst )ReportTree;
      }
      IRG_ProcessingInst Result;
      Result = FPIIntf;
      return Result;
    }

    internal void SetPIIntf(IRG_ProcessingInst PIIntf)
    {
      FPIIntf = PIIntf;
    }

    /// <summary>
    /// Adds the business-process description appendix with id 19 and a fixed note paragraph.
    /// BuildTree calls this only when the preference is on, and this method also checks the dialog
    /// box again before adding anything.
    /// </summary>
    internal void AddThumbnails()
    {
      m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.AddThumbnails has entered.", "", -1);
      if(RepCfgDlg.cbBPDesc.Checked){
        RG_XMLTree.IXMLSectionType ThumbnailsNode = ReportTree.GetDocRoot().Appendix.Section.Add();
        ThumbnailsNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
          "rgBPDescriptionTitle"));
        ThumbnailsNode.Role = "BusinessProcessDescription";
        ThumbnailsNode.Para.SetText(Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgThumbnailsNote"));
        ThumbnailsNode.Id = Borland.Vcl.Units.SysUtils.IntToStr(19);
        PIIntf.InsertInstDispatch("BusinessProcessDescription", ThumbnailsNode, null);
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.AddThumbnails has ended.", "", -1);
      }
      else
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug,"TRG_Wizard.AddThumbnails: RepCfgDlg.cbBPDesc.Checked is false. Exiting the procedure.", "", -1);
    }

    /// <summary>
    /// Adds a scenario configuration section with four children in fixed order: result files,
    /// scheduler info, scripts and run-time settings. Each child's content comes from
    /// InsertInstDispatch with no chart data.
    /// </summary>
    protected internal virtual void AddScenarioConfig()
    {
      RG_XMLTree.IXMLSectionType SectionNode;
      RG_XMLTree.IXMLSectionType ScenarioNode = ReportBody.Section.Add();
      ScenarioNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
        "rgScenarioConfigTitle"));

      /* Add Result Files  Node */
      SectionNode = ScenarioNode.Section.Add();
      SectionNode.Role  = "ResultFiles";
      SectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgResFilesTitle"));
      PIIntf.InsertInstDispatch("ResultFiles", SectionNode, null);

      /* end */
      /* Add Scheduler  Node */
      SectionNode = ScenarioNode.Section.Add();
      SectionNode.Role  = "SchedulerInfo";
      SectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgSchedInfoTitle"));
      PIIntf.InsertInstDispatch("SchedulerInfo", SectionNode, null);
      /* end */
      /* Add Scripts Node */
      SectionNode = ScenarioNode.Section.Add();
      SectionNode.Role  = "Scripts";
      SectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgScriptsTitle"));
      PIIntf.InsertInstDispatch("Scripts", SectionNode, null);
      /* end */
      /* Add  RunTimeSettings Node */
      SectionNode = ScenarioNode.Section.Add();
      SectionNode.Role  = "RunTimeSettings";
      SectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgRtsTitle"));
      PIIntf.InsertInstDispatch("RunTimeSettings", SectionNode, null);
      /* end */
    }

    /// <summary>
    /// Builds the executive summary in order: objectives paragraph, session summary, SLA results,
    /// then conclusions. Paragraph text comes from FObjectives and FConclusions as set by
    /// GetDlgData or the constructor.
    /// </summary>
    protected internal virtual void AddExecutiveSummary()
    {
      RG_XMLTree.IXMLSectionType ExecSummarySecNode;
      RG_XMLTree.IXMLSectionType SectionNode;

      ExecSummarySecNode = ReportBody.Section.Add();
      ExecSummarySecNode.Role  = "ExecutiveSummary";
      ExecSummarySecNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
        "rgExecSummaryTitle"));

      SectionNode = ExecSummarySecNode.Section.Add();
      SectionNode.Role  = "ScenarioObjectives";
      SectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", "rgObjectives"));
      SectionNode.Para.SetText(FObjectives);
      AddSessionSummary(ExecSummarySecNode);
      AddSLAResults(ExecSummarySecNode);

      SectionNode = ExecSummarySecNode.Section.Add();
      SectionNode.Role  = "Conclusions";
      SectionNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
        "rgConclusionsTitle"));
      SectionNode.Para.SetText(FConclusions);  
    }

    /// <summary>
    /// Adds a titled container holding the session summary content and its user-notes child; it is
    /// shared by the executive summary and available to overrides.
    /// </summary>
    protected internal void AddSessionSummary(RG_XMLTree.IXMLSectionType parentSec)
    {
      RG_XMLTree.IXMLSectionType ContainerSecNode;
      RG_XMLTree.IXMLSectionType SectionNode;

      ContainerSecNode = parentSec.Section.Add();
      ContainerSecNode.Role  = "SessionSummaryContainer";
      ContainerSecNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
        "rgSessionSummaryTitle"));

      SectionNode = ContainerSecNode.Section.Add();
      SectionNode.Role  = "SessionSummary";
      PIIntf.InsertInstDispatch("SessionSummary", SectionNode, null);

      SectionNode = ContainerSecNode.Section.Add();
      SectionNode.Role  = "UserNotes";
      PIIntf.InsertInstDispatch("SessionSummaryNotes", SectionNode, null);
    }

    /// <summary>
    /// Same container layout as the session summary, for SLA results and their notes.
    /// </summary>
    protected internal void AddSLAResults(RG_XMLTree.IXMLSectionType parentSec)
    {
      RG_XMLTree.IXMLSectionType ContainerSecNode;
      RG_XMLTree.IXMLSectionType SectionNode;

      ContainerSecNode = parentSec.Section.Add();
      ContainerSecNode.Role  = "SLAResultsContainer";
      ContainerSecNode.Title.SetText(Lra_UINamesMap.Units.Lra_UINamesMap.GLra_UINamesMap.GetName("ReportGenerator", 
        "rgSLAResultsTitle"));

      SectionNode = ContainerSecNode.Section.Add();
      SectionNode.Role  = "SLAResults";
      PIIntf.InsertInstDispatch("SLAResults", SectionNode, null);

      SectionNode = ContainerSecNode.Section.Add();
      SectionNode.Role  = "UserNotes";
      PIIntf.InsertInstDispatch("SLAResultsNotes", SectionNode, null);
    }

    /// <summary>
    /// Returns an HRESULT: 0 when the user confirms and the tree is rebuilt, 1 (S_FALSE, still a
    /// success code) on cancel, and E_UNEXPECTED when no owner was set, in which case no dialog is
    /// created.
    /// </summary>
    [return: Borland.Vcl.HRESULT]
    protected internal int Execute()
    {
      int Result = 0;
      int ModalResult;
      if(AOwner != null)
      {
        RepCfgDlg = new TReportDlg(AOwner);
        // The dialog gets a reference back to this wizard before any data is loaded into it.
        RepCfgDlg.InitWizard(this);
        try
        {
          // SetDlgData must run before CustomizeUI and ShowModal so the dialog opens showing the
          // current tree and preferences.
          SetDlgData();
          CustomizeUI();
          ModalResult = RepCfgDlg.ShowModal();
          if(ModalResult == Borland.Vcl.Units.Controls.mrOk)
          {
            // Preferences and texts must be read before BuildTree, which consults them while
            // adding sections.
            GetDlgData();
            BuildTree();
          }
          else
          {
            Result = 1;
          }
        }
        finally
        {
          // The dialog is freed whether the user confirmed, cancelled or an exception was raised,
          // but RepCfgDlg still holds the freed reference afterwards.
          RepCfgDlg.Free();
        }
      }
      else
      {
        Result = E_UNEXPECTED;
      }
      return Result;
    }

    /// <summary>
    /// The explicit interface members forward to the protected internal methods so interface
    /// callers and subclasses share one implementation.
    /// </summary>
    int IRG_Wizard.Execute()
    {
      return this.Execute();
    }

    protected internal System.ComponentModel.Component GetAOwner()
    {
      System.ComponentModel.Component Result;
      Result = FAOwner;
      return Result;
    }

    System.ComponentModel.Component IRG_Wizard.GetAOwner()
    {
      return this.GetAOwner();
    }

    protected internal void SetAOwner(System.ComponentModel.Component AOwner)
    {
      FAOwner = AOwner;
    }

    void IRG_Wizard.SetAOwner(System.ComponentModel.Component AOwner)
    {
      this.SetAOwner(AOwner);
    }

    protected internal IRG_AnaRepPreferences GetAnaRepPreferences()
    {
      IRG_AnaRepPreferences Result;
      Result = FPreferences;
      return Result;
    }

    IRG_AnaRepPreferences IRG_Wizard.GetAnaRepPreferences()
    {
      return this.GetAnaRepPreferences();
    }

    protected internal void SetAnaRepPreferences(IRG_AnaRepPreferences Preferences)
    {
      FPreferences = Preferences;
    }

    void IRG_Wizard.SetAnaRepPreferences(IRG_AnaRepPreferences Preferences)
    {
      this.SetAnaRepPreferences(Preferences);
    }

    protected internal IRG_ReportTree GetReportTree()
    {
      IRG_ReportTree Result;
      Result = FReportTree;
      return Result;
    }

    IRG_ReportTree IRG_Wizard.GetReportTree()
    {
      return this.GetReportTree();
    }

    protected internal void SetReportTree(IRG_ReportTree ReportTree)
    {
      FReportTree = ReportTree;
    }

    void IRG_Wizard.SetReportTree(IRG_ReportTree ReportTree)
    {
      this.SetReportTree(ReportTree);
    }

    /// <summary>
    /// The properties wrap the getter and setter methods; ReportBody and PIIntf therefore inherit
    /// their lazy fallback behaviour.
    /// </summary>
    protected internal System.ComponentModel.Component AOwner
    {
      get
      {
        System.ComponentModel.Component RESULT = GetAOwner();
        return RESULT;
      }
      set
      {
        SetAOwner(value);
      }
    }

    protected internal IRG_AnaRepPreferences Preferences
    {
      get
      {
        IRG_AnaRepPreferences RESULT = GetAnaRepPreferences();
        return RESULT;
      }
      set
      {
        SetAnaRepPreferences(value);
      }
    }

    protected internal IRG_ReportTree ReportTree
    {
      get
      {
        IRG_ReportTree RESULT = GetReportTree();
        return RESULT;
      }
      set
      {
        SetReportTree(value);
      }
    }

    protected internal TReportDlg RepCfgDlg
    {
      get
      {
        TReportDlg RESULT = FRepCfgDlg;
        return RESULT;
      }
      set
      {
        FRepCfgDlg = value;
      }
    }

    protected internal RG_XMLTree.IXMLSectionType ReportBody
    {
      get
      {
        RG_XMLTree.IXMLSectionType RESULT = GetReportBody();
        return RESULT;
      }
      set
      {
        SetReportBody(value);
      }
    }

    protected internal IRG_ProcessingInst PIIntf
    {
      get
      {
        IRG_ProcessingInst RESULT = GetPIIntf();
        return RESULT;
      }
      set
      {
        SetPIIntf(value);
      }
    }

    /// <summary>
    /// Loads the dialog from the current report tree and preferences. It fills header fields and
    /// options, reads the existing objectives and conclusions paragraphs, sets each fixed-chart box
    /// from whether its section id exists, lists the chart tabs, and sets the business-process
    /// controls from script availability. RepCfgDlg, ReportTree and Preferences must all be set.
    /// </summary>
    public void SetDlgData()
    {
      m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.SetDlgData has entered.", "", -1); 

      ReportsDlg.TReportDlg DlgParam = RepCfgDlg;
      RG_XMLTree.IXMLReportinfoType Reportinfo = ReportTree.GetDocRoot().Reportinfo; //IXMLReportinfoType

      DlgParam.edTitle.Text = Reportinfo.Title.GetText();
      DlgParam.edAuthorFirstname.Text = Reportinfo.Author.Firstname.GetText();
      DlgParam.edAuthorSurName.Text = Reportinfo.Author.Surname.GetText();
      DlgParam.edJobTitle.Text = Reportinfo.Author.Affiliation.Jobtitle.GetText();
      DlgParam.edOrg.Text = Reportinfo.Author.Affiliation.Orgname.GetText();
      DlgParam.cbFirstPage.Checked = Preferences.GetIncFirstPage();
      DlgParam.cbContTable.Checked = Preferences.GetIncTableOfContents();

      //// The way the checkbox is set and load the image to represent the company logo
       if (Borland.Vcl.Units.SysUtils.FileExists(Preferences.GetCompanyLogo()))
       {
           // The logo controls follow the saved preference only when the saved logo file still
           // exists on disk.
           DlgParam.CompanyLogo = Preferences.GetCompanyLogo();                     // set the Logo dir to the saved company
           DlgParam.Image1.Picture.LoadFromFile(Preferences.GetCompanyLogo());          // load the preview image
           DlgParam.cbCompanyLogo.Checked = Preferences.GetIncCompanyLogo();            // set the check box
           DlgParam.ButtonLogoBrowse.Enabled = Preferences.GetIncCompanyLogo();         // enable the browse button
           DlgParam.Image1.Visible = Preferences.GetIncCompanyLogo();                   // enable the image
           DlgParam.Image2.Visible = !Preferences.GetIncCompanyLogo();                  // disable the image
       }
       else // logo file does not exist anymore
       {
           // the path cannot be set as it does not exist, hence show a default blank image instead
           DlgParam.cbCompanyLogo.Checked = false;                                      // clear the check box
           DlgParam.ButtonLogoBrowse.Enabled = false;                                   // disable the browse button
           DlgParam.Image1.Visible = false;                                             // hide the logo image
           DlgParam.Image2.Visible = true;                                              // show the blank image
       } 
      DlgParam.cbGraphDet.Checked = Preferences.GetIncGraphDet();
      DlgParam.cbGraphsDesc.Checked = Preferences.GetIncGraphDesc();
      DlgParam.cbMsrDesc.Checked = Preferences.GetIncMsrDescAppendix();
      DlgParam.edLocation.Text = Preferences.GetOutputDir() + Preferences.GetRepFileName();
      DlgParam.cbExecSummary.Checked = Preferences.GetIncExecSummary();
      DlgParam.btnEditExecSummary.Enabled = Preferences.GetIncExecSummary();
      DlgParam.cbScenConfig.Checked = Preferences.GetIncScenarioConfig();
      Borland.Vcl.TStringList Objectives = new TStringList();
      try
      {
        // Takes the text of the first child of the first objectives paragraph. With no paragraph
        // at all, the placeholder resource text is used; with a paragraph that has no children,
        // txtStr stays null.
        Borland.Vcl.IDOMNodeList SelectedNodes = ReportTree.selectNodes(".//*[@role=\"ScenarioObjectives\"]/para", null);
        string txtStr = null;
        if(SelectedNodes.length == 0)
        {
          txtStr = Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgAddTextMsg");
        }
        else
        if(SelectedNodes.get_item(0).hasChildNodes())
        {
          txtStr = SelectedNodes.get_item(0).childNodes.get_item(0).nodeValue;
        }
        // The stored text is split on LF into the string list handed to the summary sub-dialog.
        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(txtStr, Objectives, "\n", false);
        DlgParam.ExecSummaryDlg.SetObjectives(Objectives);
        // txtStr is reset, so a conclusions para with no children gives empty conclusions.
        txtStr = null;
        SelectedNodes = ReportTree.selectNodes(".//*[@role=\"Conclusions\"]/para", null);
        if(SelectedNodes.length == 0)
        {
          txtStr = Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgAddTextMsg");
        }
        else
        if(SelectedNodes.get_item(0).hasChildNodes())
        {
          txtStr = SelectedNodes.get_item(0).childNodes.get_item(0).nodeValue;
        }
        // The same list is reused for conclusions, so it must be cleared first or the objectives
        // lines would be passed along too.
        Objectives.Clear();
        Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(txtStr, Objectives, "\n", false);
        DlgParam.ExecSummaryDlg.SetConclusions(Objectives);

      }
      finally
      {
        Objectives.Free();
      }
      // Each fixed section's box is checked when a node with its id exists in the tree. The ids
      // 18, 17, 13, 14, 12, 15 and 16 must match those written by AddTerminology and AddGraphs.
      Borland.Vcl.IDOMNodeList TermsNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(18));
      DlgParam.cbTerms.Checked = !(TermsNodes.length == 0);
      Borland.Vcl.IDOMNodeList ChartNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(17));
      DlgParam.cbAllTrx.Checked = !(ChartNodes.length == 0);
      Borland.Vcl.IDOMNodeList TotalHitsNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(13));
      DlgParam.cbTotalHits.Checked = !(TotalHitsNodes.length == 0);
      Borland.Vcl.IDOMNodeList RunningUsersNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(14));
      DlgParam.cbVUserLoadScheme.Checked = !(RunningUsersNodes.length == 0);
      Borland.Vcl.IDOMNodeList UsersInfNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(12));
      DlgParam.cbUsersInf.Checked = !(UsersInfNodes.length == 0);
      Borland.Vcl.IDOMNodeList ServerPerfNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(15));
      DlgParam.cbServerPerf.Checked = !(ServerPerfNodes.length == 0);
      Borland.Vcl.IDOMNodeList NetPerfNodes = ReportTree.selectNodesById(Borland.Vcl.Units.SysUtils.IntToStr(16));
      DlgParam.cbNetPerf.Checked = !(NetPerfNodes.length == 0);

      // Every chart tab is listed and checked by default. set_Checked uses the loop index, which
      // matches the new item's position only if the list starts empty. A null array adds nothing.
      for(int I = 0; I <= (FRgItemsArray == null ? 0 : FRgItemsArray.Length) - 1; I++)
      {
        DlgParam.clbGraphs.Items.AddObject(FRgItemsArray[I].TabView.GetTabTitle(), FRgItemsArray[I]);
        DlgParam.clbGraphs.set_Checked(I, true);
      }
      if(DlgParam.clbGraphs.Items.Count > 0)
      {
        // Selects the last item in the list box by sending the list-box select message directly,
        // and enables the delete button since there is something to delete.
        DlgParam.clbGraphs.Perform(Borland.Vcl.Units.Messages.LB_SETCURSEL, new System.IntPtr(DlgParam.clbGraphs.Items.Count - 1), System.IntPtr.Zero);
        DlgParam.btnDel.Enabled = true;
      }
      /* Retrieve checkbox status for 'Include graph notes in the report' */
      DlgParam.cbGraphNotes.Checked = Preferences.GetIncGraphNotes();
      // Three cases: with no usable scripts the option is unchecked and disabled and the warning
      // image is shown. Otherwise the warning image shows only when some scripts are invalid, and
      // the box follows the saved preference.
      if (LraGlobals.Units.LraGlobals.GLra_ResultManager.AreNoThumbNailsScriptsAvailable())
      {
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.SetDlgData: GLra_ResultManager.AreNoThumbNailsScriptsAvailable returned true. meaning that there arent any valid scripts.", "", -1);
        DlgParam.cbBPDesc.Checked = false;
        DlgParam.cbBPDesc.Enabled = false;
        DlgParam.imgInvalidScriptsLocated.Visible = true;
      }
      else
      {
        Borland.Vcl.TList invalidScripts = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetInvalidThumbNailsScripts();
        if (invalidScripts.Count > 0)
        {
          m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.SetDlgData: GLra_ResultManager.invalidScripts count is more than zero meaning that there are some invalid scripts.", "", -1);
          DlgParam.imgInvalidScriptsLocated.Visible = true;
        }
        else
        {
          DlgParam.imgInvalidScriptsLocated.Visible = false;
        }
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.SetDlgData: GLra_ResultManager.AreNoThumbNailsScriptsAvailable returned false. meaning that there are some valid scripts.", "", -1);
        DlgParam.cbBPDesc.Checked = FPreferences.GetIncBPDesc();
        DlgParam.cbBPDesc.Enabled = true;
      }
      m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.SetDlgData has ended.", "", -1);
    }

    /// <summary>
    /// Refreshes only the business-process description controls against the current script state
    /// while the dialog is open. Unlike SetDlgData, it unchecks the box when some scripts are
    /// invalid and checks it when all are valid, regardless of the saved preference.
    /// </summary>
    public void UpdateScriptsDlgData()
    {
      try
      {
        if (LraGlobals.Units.LraGlobals.GLra_ResultManager.AreNoThumbNailsScriptsAvailable())
        {
          m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.UpdateScriptsDlgData: GLra_ResultManager.AreNoThumbNailsScriptsAvailable returned true. meaning that there arent any valid scripts.", "", -1);
          RepCfgDlg.cbBPDesc.Checked = false;
          RepCfgDlg.cbBPDesc.Enabled = false;
          RepCfgDlg.imgInvalidScriptsLocated.Visible = true;
        }
        else
        {
          Borland.Vcl.TList invalidScripts = LraGlobals.Units.LraGlobals.GLra_ResultManager.GetInvalidThumbNailsScripts();
          if (invalidScripts.Count > 0)
          {
            m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.UpdateScriptsDlgData: GLra_ResultManager.invalidScripts count is more than zero meaning that there are some invalid scripts.", "", -1);
            RepCfgDlg.imgInvalidScriptsLocated.Visible = true;
            RepCfgDlg.cbBPDesc.Checked = false;
            RepCfgDlg.cbBPDesc.Enabled = true;
          }
          else
          {
            m_pLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TRG_Wizard.UpdateScriptsDlgData: all scripts were available.", "", -1);
            RepCfgDlg.imgInvalidScriptsLocated.Visible = false;
            RepCfgDlg.cbBPDesc.Checked = true;
            RepCfgDlg.cbBPDesc.Enabled = true;
          }
        }
      }
      catch (System.Exception e)
      {
        // Any failure is logged and the option falls back to unchecked and disabled with the
        // warning image hidden, so the dialog stays usable.
        m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "TRG_Wizard.UpdateScriptsDlgData: failed to update the scripts data" + e.Message, "", -1);
        RepCfgDlg.imgInvalidScriptsLocated.Visible = false;
        RepCfgDlg.cbBPDesc.Checked = false;
        RepCfgDlg.cbBPDesc.Enabled = false;
      }
    }

    public TRG_Wizard(LRView.TRg_ItemRec[] RgItemsArray, LraResult.TLra_ResultMgr ResultManager)
    {
      FRgItemsArray = RgItemsArray;
      // Both texts start as the placeholder resource string, which is what the summary contains if
      // BuildTree runs before GetDlgData replaces them.
      FObjectives = Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgAddTextMsg");
      FConclusions = Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgAddTextMsg");
      FResultManager = ResultManager;
      // Obtains the shared logger for the "Analysis" category; all the debug tracing in this class
      // goes through it.
      m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
    }

    /// <summary>
    /// Clears only the preferences, tree, body and processing-interface references, through their
    /// setters. The dialog, item array, result manager and owner fields are left as they are, and
    /// later calls do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if(!Disposed_)
      {
        Preferences = null;
        ReportTree = null;
        ReportBody = null;
        PIIntf = null;
        Disposed_ = true;
      }
    }
  }
}
