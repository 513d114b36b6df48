/*
 * Answers main-form questions and runs the startup path. The chart, flow, SLA-results and report
 * predicates classify a docked document's Tag: they first compare it with m_SummaryTag, then skip
 * any form whose component state has the destroying bit set, then check the form's type.
 * ParseCommandLineParameters reads the auto-collate flags and then either auto-connects through
 * m_QcManager or reads DIAGNOSTICS and TEMPLATENAME; it may download a run result, then opens an
 * .lrr result or an .lra workspace. When DIAGNOSTICS was given, it fills m_AfterCreateCmdInfo and
 * posts message 1225 to this form, so ExecAfterCreate runs later from the message queue.
 * CheckClearWorkSpaceOnCancel tears down a failed workspace, clearing m_SummaryReport,
 * m_SummaryTag and the run and test ids that the other members read.
 */
namespace MainUnit
{
  using Borland.Delphi;
  using Borland.Vcl;
  using LraBaseForm;
  using System.ComponentModel;
  using System;
  using Borland.Vcl.Units;
  using MainUnitInf;
  using DockContentWrapperCollection;
  using System.Runtime.InteropServices;
  using Analysis.FlowUI;


  public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
  {
    // csDestroying flag of the component state
    private const int CS_DESTROYING = 8;

    /// <summary>
    /// Returns true only when the graphs tree has at least one item and the workspace path is null
    /// or shorter than 128 characters; each failure shows its own message box. Example: a
    /// 127-character path passes (127 plus the terminator makes 128), while a 128-character path
    /// fails. Flags 64 and 48 are the standard information and warning icon styles.
    /// </summary>
    public bool CheckIfCanProduceCrystalReports()
    {
      System.Boolean Result;
      Result = false;
      if (GraphsTreeView.Items.Count == 0)
      {
        Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE, Borland.Vcl.Units.Forms.Application.Title, 64);
      }
      else
      {
    
        // The current result path length limits the result path to only 129 characters long.
        // If the path's length is greater than this limit, we cannot guarantee that crystal
        // will function properly.
        // Note that the result path includes the terminating "\0" char because it's an API string.
        if ( ResultManager.WorkSpacePath != null && ResultManager.WorkSpacePath.Length >= 128 )
        
        {
          Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.MSG_CRYSTAL_PATH_TOO_LONG, Borland.Vcl.Units.Forms.Application.Title, 48);
        
        }
        else
         {
          Result = true;
        
        }
    
      
      }
      return Result;
     }



    /// <summary>
    /// Uses the static object.Equals, so two nulls compare equal: after CheckClearWorkSpaceOnCancel
    /// sets m_SummaryTag to null, a null Tag is reported as the summary.
    /// </summary>
    public bool IsSummaryForm(object Tag)
    {
      System.Boolean Result;
      Result = Equals(Tag, m_SummaryTag);
      return Result;
     }

    /// <summary>
    /// A Tag equal to the summary tag is rejected before any cast. Otherwise the tag must be a form
    /// that is not being destroyed and is a chart form; a form in teardown is never reported as a
    /// live chart.
    /// </summary>
    public bool IsChartForm(object Tag)
    {
      System.Boolean Result;
      Borland.Vcl.TForm TheForm = default;
      Result = false;
      // there is only one summary
      if ( ! object.Equals((object) Tag, m_SummaryTag) )
      {
        // but there may be more than one graph or instance report
        TheForm = Tag as Borland.Vcl.TForm;
        // CS_DESTROYING (8) is masked out of the component state; any nonzero result means the
        // form is already being freed and must not be used.
        if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(TheForm) & CS_DESTROYING) == 0 && TheForm is LraChartForm.TLra_ChartForm)
        {
          Result = true;
        }
      }
      return Result;
     }

    /// <summary>
    /// Same three-step test as IsChartForm, with the flow report form type as the last check.
    /// </summary>
    public bool IsFlowForm(object Tag)
    {
      System.Boolean Result;
      Borland.Vcl.TForm TheForm = default;
      Result = false;
      // there is only one summary
      if ( ! object.Equals((object) Tag, m_SummaryTag) )
      {
        // but there may be more than one graph or instance report
        TheForm = Tag as Borland.Vcl.TForm;
        if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(TheForm) & CS_DESTROYING) == 0 && TheForm is FlowReportForm.TFlowReportForm)
        {
          Result = true;
        }
      }
      return Result;
     }

    /// <summary>
    /// Same three-step test as IsChartForm, with the SLA results form type as the last check.
    /// </summary>
    public bool IsSLAResultsForm(object Tag)
    {
      System.Boolean Result;
      Borland.Vcl.TForm TheForm = default;
      Result = false;
      // there is only one summary
      if ( ! object.Equals((object) Tag, m_SummaryTag) )
      {
        // but there may be more than one graph or instance report
        TheForm = Tag as Borland.Vcl.TForm;
        if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(TheForm) & CS_DESTROYING) == 0 && TheForm is SLAResultsForm.TSLAResultsForm)
        {
          Result = true;
        }
      }
      return Result;
     }

    /// <summary>
    /// Same pattern as the other predicates, except that the type test is assigned directly, so a
    /// live form of any other type returns false.
    /// </summary>
    public bool IsReportForm(object Tag)
    {
      System.Boolean Result;
      Borland.Vcl.TForm TheForm = default;
      Result = false;
      // there is only one summary
      if ( ! object.Equals((object) Tag, m_SummaryTag) )
      {
        // but there may be more than one graph or instance report
        TheForm = Tag as Borland.Vcl.TForm;
        if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(TheForm) & CS_DESTROYING) == 0)
        {
          Result = TheForm is LraReportViewFormObject.TLra_ReportView;
        }
      }
      return Result;
     }

    /// <summary>
    /// Only a live chart form can have a legend. For a chart, the chart's own HasLegend decides;
    /// every other tag returns false.
    /// </summary>
    public bool FormHasLegend(object aTag)
    {
      System.Boolean Result;
      Result = this.IsChartForm(aTag);
      if (Result && aTag is LraChartForm.TLra_ChartForm)
      {
        Result = ( (LraChartForm.TLra_ChartForm) aTag ) .HasLegend();
      }
      return Result;
     }

    /// <summary>
    /// Walks AllGraphs from the last entry to the first and stops at the first SLA results form; an
    /// empty list returns false.
    /// </summary>
    public bool IsSLAResultsFormOpen()
    {
      System.Boolean Result;
      int Indx = default;
      DockContentWrapper.TDockContentWrapper CurGraph = default;
      Result = false;
      for(Indx = AllGraphs.Count - 1; Indx >= 0; Indx--)
      {
        CurGraph = AllGraphs[Indx];
        if (IsSLAResultsForm(CurGraph.Tag) )
        {
          Result = true;
          break;
        }
      
      }
      return Result;
     }

    /// <summary>
    /// Unlike IsSummaryForm, this checks the type of the active graph's wrapped control, not a tag.
    /// It is false when there is no active graph or no wrapped control.
    /// </summary>
    public bool IsSummaryFormActive()
    {
      System.Boolean Result;
      Result = (ActiveGraph != null) && (ActiveGraph.WrappedControl != null) && (ActiveGraph.WrappedControl is LraSummary.TLrSummaryForm);
      return Result;
     }
    #region properties
    #region getters/setters
    /// <summary>
    /// The getter reads the field directly, but the setter goes through SetLastOpendSesDirectory,
    /// so any side effect of a change lives there. Browsable(false) keeps the property out of the
    /// designer.
    /// </summary>
    [Browsable(false)]
    public string sLastOpendSesDirectory
    {
      get
      {
        System.String Result;
        Result = m_LastOpendSesDirectory;
        return Result;
      }
      set
      {
        SetLastOpendSesDirectory(value);
      }
    }


    /// <summary>
    /// Mirrors sLastOpendSesDirectory for result folders; writes go through
    /// SetLastOpendResDirectory.
    /// </summary>
    [Browsable(false)]
    public string sLastOpendResDirectory
    {
      get
      {
        System.String Result;
        Result = m_LastOpendResDirectory;
        return Result;
      }
      set
      {
        SetLastOpendResDirectory(value);
      }
    }


    /// <summary>
    /// A plain field wrapper. GoToolsOptions keeps this value apart from
    /// m_DataCollectionInfo.DataCreationMode, which can differ from it.
    /// </summary>
    [Browsable(false)]
    public int DataCollectionMode
    {
      get
      {
        System.Int32 Result;
        Result = m_DataCollectionMode;
        return Result;
      }
      set
      {
        m_DataCollectionMode = value;
      }
    }


    #endregion

    #region methods
    /// <summary>
    /// Opens the options dialog on the current settings and copies them back only on OK. The
    /// refresh for "apply now" runs after the dialog has been freed and the open-dialog counter
    /// lowered.
    /// </summary>
    public void GoToolsOptions([System.Runtime.InteropServices.DefaultParameterValue((LRTypes.TToolsOptionsTab)0)] LRTypes.TToolsOptionsTab ToolsOptionsTab)
    {
      AppOptionsDlg.TAppOptionDlg fAppOptionDlg = new AppOptionsDlg.TAppOptionDlg(null);
      bool Applied = false;
      try 
      {
        LRTypes.DataCollectionCfgRec DCCfg = m_DataCollectionInfo;
        // The dialog is given m_DataCollectionMode instead of the stored DataCreationMode because
        // the two can differ. Example: the user picks 0, so m_DataCollectionMode becomes 0 while
        // the stored record is forced to 1; on the next opening the dialog shows 0 again.
        DCCfg.DataCreationMode = m_DataCollectionMode;

        fAppOptionDlg.SetDataSource(ResultManager, DCCfg, m_DataBaseInfo, m_GenTabData, m_TBDCfgInfo, ResultManager.FlowSettings, IsConnectedToTD());
        // Counts this modal dialog as open; the finally block lowers the counter after the dialog
        // is freed.
        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
        // While the full-data thread is running, the dialog's apply-now option is switched off.
        if (m_FullDataThreadActive )
        {
          fAppOptionDlg.DisableApplayNow();
        }
        fAppOptionDlg.SetTabIndex((int)ToolsOptionsTab);
        // 1 is the OK modal result; any other close discards the dialog's changes.
        if (fAppOptionDlg.ShowModal() == 1)
        {
          // UpdateMasterData writes all four settings groups back into the form's fields by
          // reference.
          fAppOptionDlg.UpdateMasterData(ref m_DataBaseInfo, ref m_DataCollectionInfo, ref m_GenTabData, ref m_TBDCfgInfo);
          m_QcManager.TempDirectory = m_GenTabData.UserGivenTempDir;
          m_DataCollectionMode = m_DataCollectionInfo.DataCreationMode;
          // Mode 0 is kept only in m_DataCollectionMode; the stored configuration gets 1 instead.
          if (m_DataCollectionMode == 0)
          
          {
            m_DataCollectionInfo.DataCreationMode = 1;
          
          }

          SaveLastSettings();
          // Read before the dialog is freed so that the refresh below can run outside the try
          // block.
          Applied = fAppOptionDlg.bApplayNow;
          ShowStartPageBtn(m_GenTabData.bShowStartPageOnStartUp);
          // Turning off the startup start page also closes a start page that is open now.
          if ( ! m_GenTabData.bShowStartPageOnStartUp )
          
          {
            CloseStartPage();
          
          }
        
        }

      
      } 
      finally 
      {
        fAppOptionDlg.Free();
        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
      } // try-finally

      // GetUpdatedDataAccordingToNewSettings runs only when apply-now was chosen and OK was
      // pressed.
      if (Applied )
      {
        GetUpdatedDataAccordingToNewSettings();
      }
    }
 
    /// <summary>
    /// Returns true only when the user confirms the dialog and its settings have been saved to
    /// file. Cancel leaves the file untouched and returns false.
    /// </summary>
    public bool GoEjbSoucePath()
    {
      System.Boolean Result;
      Result = false;

      EjbPathDialog.TEjbPathDlg fEjbPathDlg;
      fEjbPathDlg = new EjbPathDialog.TEjbPathDlg(this);
      // Raised before the try block and lowered in finally, so the open-dialog count stays
      // balanced even if ShowModal throws.
      Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal++;
      try 
      {
        if (fEjbPathDlg.ShowModal() == 1)
        {
          fEjbPathDlg.SaveToFile();
          Result = true;
        
        }
      
      } 
      finally 
      {
        Lra_Functions.Units.Lra_Functions.NumOfOpenDialogsThroughShowModal--;
        fEjbPathDlg.Free();
      } // try-finally

      return Result;
     }
    #endregion
    #endregion
    public LraSummaryInf.ILrSummaryForm SummaryReport
    { get {
      LraSummaryInf.ILrSummaryForm Result;
      Result = m_SummaryReport;
      return Result;
     } }

    /// <summary>
    /// Acts only when a summary exists and its data reports a nonzero iCrStatus. The workspace is
    /// then torn down without re-creating an empty one, and the changed and unsaved flags are
    /// cleared so that no save prompt follows. The temporary database and full-data files are
    /// removed. The summary reference and tag, session name and path, and both run and test ids go
    /// back to empty or -1, so that later summary and save paths start clean.
    /// </summary>
    public void CheckClearWorkSpaceOnCancel()
    {
      if (m_SummaryReport != null )
      
      {
        LraSummaryData.TLra_SummaryData LrSummaryData = m_SummaryReport.GetSummaryData();
        if (LrSummaryData.iCrStatus != 0 )
        
        {
          // The argument false is the code path that avoids re-creating the empty workspace, as
          // the note below explains.
          ClearCurrentWorkSpace(false);
          // Changed the code in this area to avoid re-creating the empty workspace in HandleWindowsClose.
          // Because we are re-starting the TD flow within the terminated worksapce, it is important
          // that we do not do this, see BZ 10401.

          m_bDataChanged = false;
          m_bWSNotSaved = false;
          ChartChanged = false;

          // delete the db file
          if (Borland.Vcl.Units.SysUtils.FileExists(m_TempDBlocation) )
          {
            Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempDBlocation);
          }

          // With the tag now null, IsSummaryForm treats a null Tag as the summary.
          m_SummaryReport = null;
          m_SummaryTag = null;
          RemoveFullDataFiles();
          // reset these members, they are used in Save and SaveAs processes that expect m_SummaryReport to exist.
          m_SessionName = "";
          m_SessionPath = "";
          // to make sure that clicking summary results TD does not fail...
          m_LastTDRunId = -1;
          m_LastTDTestId = -1;
        }
      }

    }

    /// <summary>
    /// Detaching the handler lets callers change the tree in bulk without GraphsTreeViewChange
    /// firing for each node; pass true afterwards to reattach it.
    /// </summary>
    public void HandleGraphsTreeViewChange(bool bEnable)
    {
      if (bEnable)
      {
        GraphsTreeView.OnChange = GraphsTreeViewChange;
      }
      else
      {
        GraphsTreeView.OnChange = null;
      }
     }

    /// <summary>
    /// Handles message 1225, which ParseCommandLineParameters posts when it has stored a
    /// DIAGNOSTICS command, so this runs only after startup parsing has returned and the queue
    /// reaches it. Only mcNewAfterCreateMessageFile is handled; other ids do nothing. The stored
    /// DIAGNOSTICS value picks which test type goes first in m_SupportedTestTypes. Each branch
    /// fills all five slots with the five types once each, and unknown values put ttGenTabRUNTest
    /// first. New1Click then starts a new session with that order.
    /// </summary>
    [MessageMethodAttribute(1225)]
    public virtual void ExecAfterCreate(ref Borland.Vcl.TMessage msg)
    {
      if (m_AfterCreateCmdInfo.bEnabled)
      {
        LRTypes.TDiagnosticsType DiagType = default;
        switch (m_AfterCreateCmdInfo.iCmdId)
        {
          case LRTypes.TMainCommand.mcNewAfterCreateMessageFile:
            
            System.Array.Resize(ref m_SupportedTestTypes, 5);
            // CmdStrAddInfo[0] holds the DIAGNOSTICS value, which was read from the upper-cased
            // command line.
            DiagType = Lra_Functions.Units.Lra_Functions.GetDiagnosticsTypeFromStr(m_AfterCreateCmdInfo.CmdStrAddInfo[0]);
            switch (DiagType)
            {
              case LRTypes.TDiagnosticsType.dtJmeter:
                
                m_SupportedTestTypes[0] = TtestType.ttJMRUNTest;
                m_SupportedTestTypes[1] = TtestType.ttHPSilkRUNTest;
                m_SupportedTestTypes[2] = TtestType.ttUserRUNTest;
                m_SupportedTestTypes[3] = TtestType.ttLoadRUNTest;
                m_SupportedTestTypes[4] = TtestType.ttGenTabRUNTest;
                break;
              case LRTypes.TDiagnosticsType.dtHPSilk:
                
                m_SupportedTestTypes[0] = TtestType.ttHPSilkRUNTest;
                m_SupportedTestTypes[1] = TtestType.ttLoadRUNTest;
                m_SupportedTestTypes[2] = TtestType.ttUserRUNTest;
                m_SupportedTestTypes[3] = TtestType.ttJMRUNTest;
                m_SupportedTestTypes[4] = TtestType.ttGenTabRUNTest;
                break;
              case LRTypes.TDiagnosticsType.dtLoadRunner:
                
                m_SupportedTestTypes[0] = TtestType.ttLoadRUNTest;
                m_SupportedTestTypes[1] = TtestType.ttJMRUNTest;
                m_SupportedTestTypes[2] = TtestType.ttHPSilkRUNTest;
                m_SupportedTestTypes[3] = TtestType.ttUserRUNTest;
                m_SupportedTestTypes[4] = TtestType.ttGenTabRUNTest;
                break;
              case LRTypes.TDiagnosticsType.dtGeneralTableAPI:
                
                m_SupportedTestTypes[0] = TtestType.ttUserRUNTest;
                m_SupportedTestTypes[1] = TtestType.ttLoadRUNTest;
                m_SupportedTestTypes[2] = TtestType.ttHPSilkRUNTest;
                m_SupportedTestTypes[3] = TtestType.ttJMRUNTest;
                m_SupportedTestTypes[4] = TtestType.ttGenTabRUNTest;
                break;
              default:
                
                m_SupportedTestTypes[0] = TtestType.ttGenTabRUNTest;
                m_SupportedTestTypes[1] = TtestType.ttLoadRUNTest;
                m_SupportedTestTypes[2] = TtestType.ttHPSilkRUNTest;
                m_SupportedTestTypes[3] = TtestType.ttUserRUNTest;
                m_SupportedTestTypes[4] = TtestType.ttJMRUNTest;
                break;
            }
            New1Click(null);
            break;
        }
      }
    }


    /// <summary>
    /// Returns false when the file is missing, when the user declines conversion or when conversion
    /// fails, and true otherwise, including when no conversion is needed. The version comes from
    /// Workspace/VerNo and defaults to 0. Only cpConvert asks the user; any other policy that needs
    /// conversion converts without asking.
    /// </summary>
    public bool CheckTemplateVersion(string TempalteFile, bool bFromSummary)
    {
      System.Boolean Result;
      MyIniFiles.TMyMemIniFile DataFileIni = default;
      int FileVersion = default;
      LRTypes.TConvertPolicy ConvertPolicy = default;
      if (bFromSummary)
      {
        // A call from the summary clears any carried decline so that it always prompts.
        m_TemplateVersionChecked = false;  
      }
      Result = false;
      if ( ! Borland.Vcl.Units.SysUtils.FileExists(TempalteFile) )
      
      {
        return Result;
      
      }

      DataFileIni = new MyIniFiles.TMyMemIniFile(TempalteFile, false);
      try 
      {
        FileVersion = DataFileIni.ReadInteger("Workspace", "VerNo", 0);
        ConvertPolicy = LraUpdateVer.Units.LraUpdateVer.GetConversionPolicy(FileVersion, true);
        // since we don't offer the users to update results version manually
        // (even with a message box) - there's no reason to allow them manually
        // update template version.
        bool bAskUser = ConvertPolicy == LRTypes.TConvertPolicy.cpConvert;
        // cpNoNeedToUpdate and cpCancel both skip conversion and end in a true result.
        bool bNeedsConversion = ! (ConvertPolicy == LRTypes.TConvertPolicy.cpNoNeedToUpdate || ConvertPolicy == LRTypes.TConvertPolicy.cpCancel);
        if (bNeedsConversion )
        {
          int Answer;
          Answer = 1;
          if (bAskUser)
          {
            // A decline given during a summary call is carried over once. Example: the summary
            // call gets Cancel (2), returns false and sets the flag; the next call not made from
            // the summary treats the answer as Cancel without a prompt and clears the flag.
            if (m_TemplateVersionChecked)
            {
              Answer = 2;
              m_TemplateVersionChecked = false;
            
            }
            else
            {
              // Style 1 is an OK/Cancel box; only OK (1) goes on to convert.
              Answer = Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.CONVERT_TEMPLATE_TO_LATEST_VERSION, Borland.Vcl.Units.Forms.Application.Title, 1);
              if (bFromSummary && Answer != 1)
              m_TemplateVersionChecked = true;
              
            }
          }

          if (Answer != 1)
          
          {
            Result = false;
            return Result;
          
          }

          // Splits the file into a directory without its trailing backslash and a bare name; for
          // example C:\Tpl\a.ini gives C:\Tpl and a.ini.
          string Path = Borland.Vcl.Units.SysUtils.ExtractFilePath(TempalteFile);
          TempalteFile = Borland.Vcl.Units.SysUtils.ExtractFileName(TempalteFile);
          if (Lra_Functions.Units.Lra_Functions.EndingWithBackSlash(Path) )
          
          {
            Path = Path.Substring(0, Path.Length - 1);
          
          }

          if ( ! ConvertTemplateVersion(Path, TempalteFile) )
          {
            Result = false;
            return Result;
      
          }
        
        }
      
      } 
      finally 
      {
        // The early returns inside the try block still run this, so the ini object is always
        // freed.
        DataFileIni.Free();
      } // try-finally

      Result = true;
      return Result;
    }

    public void LegendSetOriginalLineWidths(int[] LineWidths)
    {
      frmLegendView.SetOriginalLineWidths(LineWidths);
     }

    public bool IsConnectedToTD()
    {
      System.Boolean Result;
      Result = m_QcManager.IsConnected;
      return Result;
     }

    /// <summary>
    /// Old mode means connected while PC integration is not active.
    /// </summary>
    public bool IsConnectedToTDOldMode()
    {
      System.Boolean Result;
      Result = IsConnectedToTD() && ! m_QcManager.IsPcIntegrationActive;
      return Result;
     }

    /// <summary>
    /// With the default true the whole connection is released; false only closes the current
    /// project and keeps the server.
    /// </summary>
    public void DisconnectFromTD([System.Runtime.InteropServices.DefaultParameterValue(true)] bool bReleaseServer)
    {
      if (bReleaseServer)
      {
        m_QcManager.Disconnect();
      }
      else
      {
        m_QcManager.CloseProject();
      }
     }

    /// <summary>
    /// Both accessors delegate, so any side effects of reading or changing the active graph belong
    /// to GetActiveGraph and SetActiveGraph.
    /// </summary>
    [Browsable(false)]
    public DockContentWrapper.TDockContentWrapper ActiveGraph
    {
      get
      {
        DockContentWrapper.TDockContentWrapper Result;
        Result = GetActiveGraph();
        return Result;
      }
      set
      {
        SetActiveGraph(value);
      }
    }


    /// <summary>
    /// Reads startup arguments and opens the requested result. Auto-collate flags come first. Then
    /// either an auto-connect, or reading DIAGNOSTICS and TEMPLATENAME. When connected, run and
    /// test ids are resolved and a completed run is downloaded. Finally an .lrr or .lra path is
    /// opened and, if needed, message 1225 is posted. An unexpected exception anywhere is shown as
    /// a parse error, and startup continues.
    /// </summary>
    public void ParseCommandLineParameters()
    {
      string sCMD = default, sFullCommandLine = default, ResultPath = default, sLRRExt = default, sResultName = default, ErrorMsg = default, S = default;
      string sRunName = default, sResultDir = default;
      int i = default, NumOfParam = default;
      string sParamValue = default;
      string uTemplateName = default;
      try 
      {
        // concatenates all params in one string to enable checking for unknown params
        sFullCommandLine = "";
        for (i = 0; i <= Borland.Delphi.Units.System.ParamCount(); i++)
        
        {
          // Each argument, including the program path at index 0, is quoted and prefixed with a
          // space; for example the program plus -ConnectToTD=1 gives ` "prog" "-ConnectToTD=1"`.
          sFullCommandLine = sFullCommandLine + " \"" + Borland.Delphi.Units.System.ParamStr(i) + "\"";
        
        }

        // parse the Diagnostics agent additional params
        // the -AutoCollate and -LoadMode are the only additional parameters we expect to pass from the diagnostics to the tool
        sResultName = "";
        ResultPath = "";
        uTemplateName = "";
        NumOfParam = Borland.Delphi.Units.System.ParamCount();
        // The flags are read from the end of the list with case-sensitive matches. Example: for a
        // -LoadMode x -AutoCollate 1 the count is 5. Argument 4 is -AutoCollate and argument 5 is
        // 1, so full data is expected and the count drops to 3, where argument 2 is -LoadMode.
        if (Borland.Delphi.Units.System.ParamCount() > 2)
        // we need to handle 3 paremeters (with AutoCollate and LoadMode)
        {
          if (Borland.Delphi.Units.System.ParamStr(NumOfParam - 1) == "-AutoCollate")
          
          {
            m_MutexMode = 0;
            m_FullDataIsOnTheWay = Borland.Delphi.Units.System.ParamStr(NumOfParam) == "1";
            if (m_FullDataIsOnTheWay )
            {
              // Creates an auto-reset, initially unsignaled event with that name, only when full
              // data is expected.
              GeneralClasses.Units.GeneralClasses.hEvent = Borland.Vcl.Units.Windows.CreateEvent(System.IntPtr.Zero, false, false, "AnalysisCollate");
            }
            NumOfParam = NumOfParam - 2;
          }

          if (Borland.Delphi.Units.System.ParamStr(NumOfParam - 1) == "-LoadMode")
          {
            m_MutexMode = 0;
      
          }
    
        }

        sParamValue = "";
        // With no arguments at all the auto-connect path is taken and it receives an empty command
        // line.
        if (Borland.Delphi.Units.System.ParamCount() == 0)
        {
          sParamValue = "1";
          sFullCommandLine = "";
        }
        else
         if ( ! m_QcManager.TryGetCommandLineParameterValue(sFullCommandLine, "ConnectToTD", ref sParamValue) )
        {
          sParamValue = "0";
    
        }

        if (sParamValue == "1")
        {
          // Started from TD
          // Temporarily we probably will start from TD with just argument
          // -ConnectToTD=1
          // Later on we may pass the needed TestId, ResultId and TemplateID
          // in which case we'll need to add code to open the test, activate
          // collate,run complete and open the report
          m_QcManager.AutoConnect(sFullCommandLine, Borland.Vcl.THandleHelper.op_Implicit(base.Handle));
        }
        else
        {
          // if it is not auto connect then check the old integration mode
          // both old and new modes may require an argument -DIAGNOSTICS
          sCMD = Borland.Vcl.Units.SysUtils.UpperCase(sFullCommandLine);
          if (m_QcManager.TryGetCommandLineParameterValue(sCMD, "DIAGNOSTICS", ref uTemplateName) )
          {
            m_AfterCreateCmdInfo.iCmdId = LRTypes.TMainCommand.mcNewAfterCreateMessageFile;
            m_AfterCreateCmdInfo.bEnabled = true;
            System.Array.Resize(ref m_AfterCreateCmdInfo.CmdStrAddInfo, 1);
            m_AfterCreateCmdInfo.CmdStrAddInfo[0] = uTemplateName;
      
          }

          // check LRA template argument
          if ( ! m_QcManager.TryGetCommandLineParameterValue(sCMD, "TEMPLATENAME", ref uTemplateName) )
          
          {
            // uTemplateName is reused: after a DIAGNOSTICS value has been copied out, a missing
            // TEMPLATENAME resets it to empty.
            uTemplateName = "";
          
          }
        }

        if (m_QcManager.IsConnected )
        {
          // we should do some parsing and handle the different cases.
          // "try" is very coarse - but we do have a meta-action here:
          // namely catch the exception if the passed parameters are corrupt ...
          try 
          {
            sParamValue = "";
            // Ids are read from the original-case line. An empty value gives -1. A value that
            // int.Parse rejects jumps to the catch, which leaves that id and any later id at their
            // previous values.
            if (m_QcManager.TryGetCommandLineParameterValue(sFullCommandLine, "ResultId", ref sParamValue) && !string.IsNullOrEmpty(sParamValue) )
            
            {
              m_LastTDRunId = int.Parse(sParamValue);
            
            }
            else
             {
              m_LastTDRunId = -1;
            
            }
        
            sParamValue = "";
            if (m_QcManager.TryGetCommandLineParameterValue(sFullCommandLine, "TestId", ref sParamValue) && !string.IsNullOrEmpty(sParamValue) )
            
            {
              m_LastTDTestId = int.Parse(sParamValue);
            
            }
            else
             {
              m_LastTDTestId = -1;
            
            }
        
          } 
          catch (System.Exception)
          {
            // nothing, go through the general path ...
          } 

          // Any failure while looking up the test id resets both ids to -1, so the download step
          // below is skipped.
          if (m_LastTDRunId != -1 )
          {
            // try to get the TestId if not available
            try 
            {
              if (m_LastTDTestId == -1)
              m_LastTDTestId = m_QcManager.QcSession.GetTestID(m_LastTDRunId);
                  
            } 
            catch (System.Exception)
            {
              // something is wrong with this ResultID - ResultID can be -1
              m_LastTDTestId = -1;
              m_LastTDRunId = -1;
      
            } 
            // try to get the RunName if we know test and result id
            if (m_LastTDTestId != -1 )
            {
              try 
              {
                sRunName = m_QcManager.QcSession.GetRunName(m_LastTDTestId, m_LastTDRunId);
                // Check the result if it's OK - if not - our file name may not be correct
                // This may be caused due to a special - we can not block a file and return
                // a file name we may have not collected file yet at all
                if (m_QcManager.QcSession.IsRunCompleted(m_LastTDTestId, m_LastTDRunId) )
                  
                {
                  UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.MSG_TD_DOWNLOAD, LraConstants.Units.LraConstants.PWAIT, "");
                  // Added Repaint command due to bug #4249. This command
                  // forces the re-painting of the main form not allowing
                  // the "dead" progress bar to be painted behind it.
                  this.Repaint();
                  // DownLoadTestResult returns an error text (empty on success) and sets
                  // ResultPath to the download folder.
                  ErrorMsg = DownLoadTestResult("*.*,sum_data\\*.*,-r Data\\*.*", "", 0, ref ResultPath);
                  
                }
                else
                 {
                  m_LastTDTestId = -1;
                  m_LastTDRunId = -1;
                  S = Borland.Vcl.Units.SysUtils.Format(LraConstants.Units.LraConstants.MSG_TD_RUN_NOT_COMPLETE_FMT, new object[] { LraConstants.Units.LraConstants.MSG_TD_RUN_NOT_COMPLETE1, sRunName, LraConstants.Units.LraConstants.MSG_TD_RUN_NOT_COMPLETE2 });
                  Borland.Vcl.Units.Dialogs.MessageDlg(S, Borland.Vcl.TMsgDlgType.mtWarning, Borland.Vcl.Units.Dialogs.mbOK, -1);
                  return;
                  
                }
            
              } 
              catch (System.Exception E)
              {
                // Invalid run ID - handle the error
                if (string.IsNullOrEmpty(ErrorMsg))
                {
                  ErrorMsg = E.Message;
                }
              } 
              // At this point we should have a valid file name ready to open :
              // RunName and TD return directory
              if ( ! string.IsNullOrEmpty(ErrorMsg) )
              {
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                Borland.Vcl.Units.Dialogs.MessageDlg(LraConstants.Units.LraConstants.MSG_FAILED_TD_PATH + LraConstants.Units.LraConstants.GEM_INTERNAL2 + ErrorMsg + ")", Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.Units.Dialogs.mbOK, -1);
                ResultPath = "";
                m_LastTDTestId = -1;
                m_LastTDRunId = -1;
                
              }
              else
               {
                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                
              }
          
            }
        
          }

          // No separator is inserted: ResultPath + run name + .lrr is used as given, and it is
          // opened only if that file exists.
          sLRRExt = ResultPath + sRunName + ".lrr";
        }

        if (m_QcManager.IsConnected)
        {
          if ( ! string.IsNullOrEmpty(sLRRExt) && Borland.Vcl.Units.SysUtils.FileExists(sLRRExt) )
            
          {
            sResultName = sLRRExt;
            
          }
      
        }
        else
         {
          NumOfParam = Borland.Delphi.Units.System.ParamCount();
          for(i = 1; i <= NumOfParam; i++)
          {
            // When not connected, the argument after the first case-insensitive -RESULTPATH is
            // taken and expanded to its long path form.
            if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.ParamStr(i)) == "-RESULTPATH")
              
            {
              sResultName = Lra_Functions.Units.Lra_Functions.GetLongPathName(Borland.Delphi.Units.System.ParamStr(i + 1));
              break;
      
            }
      
          }
      
        }

        if ( ! string.IsNullOrEmpty(sResultName) )
        {
          // AnsiStrRScan returns the text from the last '.' on, so the extension match is
          // case-sensitive. Example: C:\R\a.lrr gives .lrr; the directory is then cut before the
          // last backslash: 10 characters minus 6 for \a.lrr gives C:\R.
          S = Workarounds.Units.Workarounds.AnsiStrRScan(sResultName, '.');
          if (S == ".lrr" || S == ".lra" )
            
          {
            sResultDir = sResultName;
            string sFileName = Workarounds.Units.Workarounds.AnsiStrRScan(sResultDir, '\\');
            int DirLength = sResultDir.Length - (sFileName == null ? 0 : sFileName.Length);
            sResultDir = sResultDir.Substring(0, DirLength);
            
          }

          if (S == ".lrr" )
          {
            if (m_QcManager.IsConnected)
            {
              if (Borland.Vcl.Units.SysUtils.FileExists(sResultName) )
              HandleTDOpenSession(sResultName, true);
            }
            else 
              
            {
              // A new workspace is marked unsaved and changed. If the summary fails,
              // CheckClearWorkSpaceOnCancel tears it down, but the result directory is still
              // remembered.
              if (CreatNewWorkSpace(sResultName, true, true))
              {
                m_bWSNotSaved = true;
                m_bDataChanged = true;
                NewGraphOption();
                if (CreateSummary(""))
                {
                  ApplyDefaultTemplateIfExists(uTemplateName);
                  CreateFullData();
          
                }
                else
                 {
                  CheckClearWorkSpaceOnCancel();
            
                }
          
                sLastOpendResDirectory = sResultDir;
                
              }
        
            }
            
          }

          if (S == ".lra" )
          {
            ResultManager.WorkSpacePath = sResultName;
            // Pending messages are pumped before the recent-file menu is updated and the workspace
            // is opened.
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            UpdateRecentFileMenu(sResultName);
            OpenWorkspace(sResultName, true);
            m_bDataChanged = false;
            m_bWSNotSaved = false;
            if (Lra_Functions.Units.Lra_Functions.bEnableCrystalReports )
            {
              InitializeReports();
            }
            sLastOpendSesDirectory = sResultDir;
      
          }
       
        }

        // Posting (not sending) message 1225 defers ExecAfterCreate until this method has
        // returned; the -1 parameters are not read there.
        if (m_AfterCreateCmdInfo.bEnabled )
        {
          Borland.Vcl.Units.Windows.PostMessage(base.Handle, 1225, Borland.Vcl.THandleHelper.op_Implicit(-1), Borland.Vcl.THandleHelper.op_Implicit(-1));
        }
      
      } 
      catch (System.Exception E1)
      {
        Borland.Vcl.Units.Dialogs.MessageDlg("Parse command line error:\r" + E1.Message, Borland.Vcl.TMsgDlgType.mtError, Borland.Vcl.Units.Dialogs.mbOK, 0);
      } 
    
    }
    /// <summary>
    /// Returns true with no prompt when the start page is active, after dropping the start-page
    /// image reference. Otherwise it returns false for an empty workspace or when the user answers
    /// No. Yes closes the active graph's tab and deletes its tree node.
    /// </summary>
    public bool ConfirmDelete()
    {
      System.Boolean Result;
      Borland.Vcl.TTreeNode SelectedNode = default;
      int i = default;
      DockContentWrapper.TDockContentWrapper Graph = default;
      DockContentWrapper.TDockContentWrapper CurGraph = default;
      Result = true;
      LRStartPageView.TLra_StartPageView startPageForm = GetStartPageIfActive();
      if (startPageForm != null )
      {
        m_DockContentImages.dcwStartPage = null;
    
      }
      else
      {
        Result = false;
        // no results in workspace - nothing to delete...
        if (ResultManager.GetResultCount() == 0)
        {
          Borland.Vcl.Units.Forms.Application.MessageBox(LraConstants.Units.LraConstants.EMPTY_WORKSPACE_MESSAGE, Borland.Vcl.Units.Forms.Application.Title, 64);
        }
        else
        {
          // Set before the confirmation, so the data stays marked as changed even when the user
          // answers No.
          m_bDataChanged = true;
          SelectedNode = GraphsTreeView.Selected;
          Graph = SelectedNode.Data as DockContentWrapper.TDockContentWrapper;
          // If a summary graph is selected, ignore the selected node and 
          // return the currently active graph.
          if (SelectedNode.Parent == null || SelectedNode.Text == LraConstants.Units.LraConstants.SUMMARY_UI_NAME || Graph == null )
      
          {
            CurGraph = ActiveGraph;
            for(i = 0; i <= GraphsTreeView.Items.Count - 1; i++)
            {
              DockContentWrapper.TDockContentWrapper NodeGraph = GraphsTreeView.Items[i].Data as DockContentWrapper.TDockContentWrapper;
              if (object.Equals((object) NodeGraph, (object) CurGraph) )
              {
                SelectedNode = GraphsTreeView.Items[i];
                break;
              }
            }
          }
          // The prompt and the tab close always use the active graph, whatever node was selected.
          Graph = ActiveGraph;
          // if the graph gets a file name in its action1click then mark the
          // workspace as changed...that data will only be shown after the
          // 'delete confirm' processing ...
          if (Borland.Vcl.Units.Forms.Application.MessageBox(string.Format(LraConstants.Units.LraConstants.DeleteGraphMessage, Graph.TabText, GetTabNameForDeletion(Graph)), Borland.Vcl.Units.Forms.Application.Title, 4) == 6)
      
          {
            Result = true;
            // Deleting by AbsoluteIndex removes the node together with all of its child nodes.
            CloseGraphTab(this);
            // Delete the corresponding tree node along with all of its children nodes
            this.GraphsTreeView.Items.Delete(this.GraphsTreeView.Items[SelectedNode.AbsoluteIndex]);
      
          }
        }
      }
      return Result;
    }

  }
}
