/*
 * Manages the main form's workspace: it removes graph tabs and their tree nodes, reconciles the
 * loaded results with the list picked in the cross-result dialog, builds or extends a workspace
 * kept in a temporary database, adds views to the graphs tree, keeps the recent-file list in the
 * registry and builds the summary report tab. SyncWithCrossDialog drives the main path: it deletes
 * results missing from the new list, loads the rest through CreatNewWorkSpace or
 * AppendResultToWorkSpace, then calls CreateSummary. Shared state such as m_TempDBlocation,
 * m_bWSNotSaved and m_DataCollectionMode links these steps. Result changes are bracketed by
 * m_SessionMgr.BeforeResultsChanged and AfterResultChanged, and long work by setting
 * m_ThreadRunning and calling HandleMenuEnabling.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

using Borland.Vcl;

using WeifenLuo.WinFormsUI;

using Workarounds.Units;

using MainUnitInf;

using LogUtils;

using GraphsTreeViewForm;

namespace MainUnit
{
  public partial class TMainForm : LraBaseForm.TAForm, IMainForm
  {
    #region Methods
    /// <summary>
    /// With Num at -1, every tree node after the first that carries a dock content wrapper has its
    /// tab destroyed and is removed. Otherwise the top-level node named after result Num's file is
    /// found, its child tabs are destroyed, and it is removed with its children.
    /// </summary>
    public void DeleteCurrentGraphs(int Num = -1)
    {
      int K;
      TTreeNode CurrentNode, tnSession, tnGraph;

      try
      {
        // Tree-change handling is switched off while nodes are removed, and the finally block
        // turns it back on for every exit, including the early returns.
        HandleGraphsTreeViewChange(false);
        if (Num == -1)
        {
          // With zero results this loop never runs, so no node is removed, but the current tab and
          // toolbar are still cleared below.
          for (K = 0; K <= (ResultManager.GetResultCount() - 1); K++)
          {
            CurrentNode = GraphsTreeView.Items.GetFirstNode();
            if (CurrentNode == null)
            {
              return;
            }
            // The first node is skipped, so the scan starts at the node after it in depth-first
            // order.
            CurrentNode = CurrentNode.GetNext();
            while (CurrentNode != null)
            {
              if (CurrentNode.Data is DockContentWrapper.TDockContentWrapper)
              {
                DestroyTab(CurrentNode.Data as DockContentWrapper.TDockContentWrapper);
                // The next node is taken before the current one is deleted, so the walk can go on
                // past the removed node.
                tnGraph = CurrentNode;
                CurrentNode = CurrentNode.GetNext();
                GraphsTreeView.Items.Delete(tnGraph);
              }
              else CurrentNode = CurrentNode.GetNext();
            }
          }
          // Both references may point at tabs that were just destroyed, so they are dropped.
          m_CurrentTab = null;
          m_ChildToolBar = null;
        }
        else
        {
          string resultName = ResultManager.GetResult(Num).ResultName;
          // The name is cut at its last backslash, and the first character of the remainder is
          // dropped; for example a remainder of "\run1.x" gives "run1.x", while a null or
          // one-character remainder gives an empty name.
          resultName = Workarounds.Units.Workarounds.AnsiStrRScan(resultName, '\\');
          resultName = (resultName != null && resultName.Length > 1) ? resultName.Substring(1) : "";
          CurrentNode = GraphsTreeView.Items.GetFirstNode();
          if (CurrentNode != null)
          {
            // Only top-level siblings are compared, and the comparison is exact; with no match the
            // method returns and the tree is left as it was.
            while (CurrentNode != null)
            {
              if (CurrentNode.Text == resultName) break;
              CurrentNode = CurrentNode.getNextSibling();
            }
          }
          if (CurrentNode == null) return;
          tnSession = CurrentNode;
          tnGraph = tnSession.getFirstChild();
          if (tnGraph != null)
            while (tnGraph != null)
            {
              if (tnGraph.Data != null) DestroyTab(tnGraph.Data as DockContentWrapper.TDockContentWrapper);
              // tnSession is reused here as a holder for the child to delete, after the next child
              // has been taken from the session node.
              tnSession = tnGraph;
              tnGraph = CurrentNode.GetNextChild(tnGraph);
              GraphsTreeView.Items.Delete(tnSession);
            }
          // The session node is removed after its children; unlike the all-results branch,
          // m_ChildToolBar is kept.
          GraphsTreeView.Items.Delete(CurrentNode);
          m_CurrentTab = null;
        }
      }
      finally
      {
        HandleGraphsTreeViewChange(true);
      }
    }

    /// <summary>
    /// Matched entries are removed from ResData as results are kept, so at the end ResData holds
    /// only the names still to load. Those names become a new workspace or are appended to the
    /// current one, and then the summary and full data are rebuilt.
    /// </summary>
    public void SyncWithCrossDialog(GeneralClasses.TResultDataList ResData, bool CreatNewWS)
    {
      int I, J, K;
      bool bResults, bOpen, bChartWind;
      bool bManagedIndexesEnabled = default(bool), prev = default(bool);
      int iPrevDataCollectionMode, iPrevRunTDVerId, iPrevTestTDVerId;
      GeneralClasses.TResultDataList NewResData;
      LRTypes.DataCollectionCfgRec PrevDataCollectionInfo = default(LRTypes.DataCollectionCfgRec);
      LRTypes.DBConfigRec DBInfo;

      // For database type 1, managed indexes are turned off for the whole sync and restored in the
      // outer finally. prev records whether the workspace was empty, and it chooses where the flag
      // lives: m_DataBaseInfo when empty, otherwise ResultManager's config.
      if (m_DataBaseInfo.DBType == 1)
      {
        prev = (ResultManager.GetResultCount() == 0);
        if (prev)
        {
          bManagedIndexesEnabled = m_DataBaseInfo.bManagedIndexes;
          m_DataBaseInfo.bManagedIndexes = false;
        }
        else
        {
          // The config is read, changed and assigned back as a whole, not edited in place.
          DBInfo = ResultManager.DataBaseConfigInfo;
          bManagedIndexesEnabled = DBInfo.bManagedIndexes;
          DBInfo.bManagedIndexes = false;
          ResultManager.DataBaseConfigInfo = DBInfo;
        }
      }
      try
      {
        m_SessionMgr.BeforeResultsChanged();

        bOpen = true;
        bResults = false;
        bChartWind = false;

        iPrevRunTDVerId = m_LastTDRunId;
        iPrevTestTDVerId = m_LastTDTestId;

        // The copy keeps the original order and the ids, which are written back onto the results
        // by position after ResData has been shrunk.
        NewResData = new GeneralClasses.TResultDataList();
        for (I = 0; I <= (ResData.Count - 1); I++)
          NewResData.AddVar(ResData.GetVar(I));

        I = 0;
        // With no loaded results there is nothing to append to, so a new workspace is forced.
        if (ResultManager.GetResultCount() == 0 && CreatNewWS == false)
        {
          CreatNewWS = true;
        }

        try
        {
          iPrevDataCollectionMode = m_DataCollectionMode;
          PrevDataCollectionInfo = m_DataCollectionInfo;

          // Any mode other than 1 switches to mode 2 with creation mode 3 and summary data off,
          // and CreatNewWorkSpace then keeps SummaryDataMode false. Both values are restored
          // before the method ends.
          if (m_DataCollectionMode != 1)
          {
            ResultManager.SummaryDataMode = false;
            m_ResultManager.DataCollectionInfo.DataCreationMode = 3;
            m_DataCollectionInfo.DataCreationMode = 3;
            m_DataCollectionMode = 2;
          }

          while (I < ResultManager.GetResultCount())
          {
            K = -1;
            for (J = 0; J <= (ResData.Count - 1); J++)
            {
              // K takes the first ResData index whose name equals the result name exactly.
              if (String.Compare(ResData.get_Strings(J), ResultManager.GetResult(I).ResultName) == 0) K = J;
              if (K != -1)
                break;
            }

            if (K == -1)
            {
              FreeWorkSpace(false);
              Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crHourGlass;
              Borland.Vcl.Units.Forms.Application.ProcessMessages();
              // Before the first deletion from a saved workspace, the database and folders are
              // copied to the temporary location, so deletions change only the copy. Setting
              // m_bWSNotSaved makes this copy happen at most once per sync.
              if (CreatNewWS && (m_bWSNotSaved == false))
              {
                if (Borland.Vcl.Units.SysUtils.FileExists(m_TempDBlocation)) Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempDBlocation);
                RemoveFullDataFiles();
                m_bWSNotSaved = true;
                ResultManager.ReplicateDataBase(m_TempDBlocation);
                ResultManager.ReplicateDirs(m_TempDBlocation, true);
                ResultManager.DBSaved = false;
                ResultManager.WorkSpacePath = m_TempDBlocation;
                ResultManager.ReBuildMetaData();
              }
              try
              {
                // The finally block resets the cursor even if deleting the result throws.
                DeleteResult(I, true);
              }
              finally
              {
                Borland.Vcl.Units.Forms.Screen.Cursor = 0;
              }
            }
            else
            {
              I++;
              bResults = true;
              ResData.DeleteVar(K);
            }
          }

          // When some results were kept, a new workspace frees the current one, and otherwise each
          // chart view's document is cleared.
          if (bResults)
          {
            if (CreatNewWS) FreeWorkSpace(false);
            else
            {
              for (J = 0; J <= (NodeViewList.Count - 1); J++)
                (NodeViewList.get_Items(J) as LRView.TLra_ChartView).ClearDocument();
            }
          }

          // The ids are put back to the values captured before any deletion ran.
          m_LastTDRunId = iPrevRunTDVerId;
          m_LastTDTestId = iPrevTestTDVerId;

          // When nothing was kept and nothing is left to add, the method returns early without a
          // summary; the finally blocks still restore the collection info and the index flag.
          if ((ResData.Count == 0) & (ResultManager.GetResultCount() == 0))
          {
            m_DataCollectionMode = iPrevDataCollectionMode;
            UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
            m_SessionMgr.AfterResultChanged();
            return;
          }

          // Only the single or last name passes true for display, so display work runs once at the
          // end. For example, with three names the workspace is created with false, the second
          // name is appended with false and the third with true.
          if (CreatNewWS)
          {
            if (ResData.Count > 0)
            {
              if (ResData.Count == 1) bChartWind = true;
              bool bCreatWS = CreatNewWorkSpace(ResData.get_Strings(0), bChartWind, true);
              if (bCreatWS && ResData.Count > 1)
              {
                HandleAnalysisLog("", "");
              }

              for (I = 1; I <= (ResData.Count - 1); I++)
              {
                if (I == (ResData.Count - 1)) bChartWind = true;
                AppendResultToWorkSpace(ResData.get_Strings(I), bChartWind);
              }
            }
            else
            {
              // With no names left, the workspace is rebuilt around the existing first result,
              // because a false CreatResObject skips AddResult and the name is not used.
              CreatNewWorkSpace("not in use for this mode", true, false);
            }
            m_bDataChanged = true;
            m_bWSNotSaved = true;
          }
          else if (ResData.Count > 0)
          {
            for (I = 0; I <= (ResData.Count - 1); I++)
            {
              if (I == (ResData.Count - 1)) bChartWind = true;
              AppendResultToWorkSpace(ResData.get_Strings(I), bChartWind);
            }
          }
          else
          {
            // An unsaved workspace is rebuilt from its current result, and a saved one is reopened
            // from its path.
            if (m_bWSNotSaved)
            {
              CreatNewWorkSpace("not in use for this mode", true, false);
            }
            else
              OpenWorkspace(ResultManager.WorkSpacePath, false);
          }

          if (ResultManager.GetResultCount() == 0)
          {
            m_bDataChanged = false;
          }
          else
          {
            m_bDataChanged = true;
          }

          if (bOpen) NewGraphOption();

          // Full data is built only after a summary has been created; otherwise
          // CheckClearWorkSpaceOnCancel handles the cancelled case.
          if (CreateSummary(""))
            CreateFullData();
          else
          {
            CheckClearWorkSpaceOnCancel();
          }
          UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();

          for (I = 0; I <= (ResultManager.GetResultCount() - 1); I++)
          {
            ResultManager.GetResult(I).iTestID = NewResData.GetVar(I).iTestID;
            ResultManager.GetResult(I).iRunID = NewResData.GetVar(I).iRunID;
            ResultManager.GetResult(I).ResultTDName = NewResData.GetVar(I).sTDPathe;
          }
          NewResData.Free();

          if (ResultManager.GetResultCount() > 0)
          {
            // The caption gets a summary-data suffix only while ResultManager is in summary data
            // mode.
            this.Caption = (Borland.Vcl.Units.Forms.Application.Title + " - " + m_SessionName);
            if (ResultManager.SummaryDataMode == true)
            {
              this.Caption += " (Summary Data)";
            }
          }

          m_DataCollectionMode = iPrevDataCollectionMode;
          m_SessionMgr.AfterResultChanged();
          AdaptUiStringsToProduct();
        }
        finally
        {
          m_DataCollectionInfo = PrevDataCollectionInfo;
        }
      }
      finally
      {
        // This uses the same prev value as the setup, so the flag goes back to the object it was
        // taken from.
        if (m_DataBaseInfo.DBType == 1)
        {
          if (prev)
          {
            m_DataBaseInfo.bManagedIndexes = bManagedIndexesEnabled;
          }
          else
          {
            DBInfo = ResultManager.DataBaseConfigInfo;
            DBInfo.bManagedIndexes = bManagedIndexesEnabled;
            ResultManager.DataBaseConfigInfo = DBInfo;
          }
        }
      }
    }
    #endregion

    #region Session/WorkSpace/Result Methods

    /// <summary>
    /// Returns true only when a result object was obtained and the workspace was set up, saved and
    /// reattached. The finally block sends the after-change notice and refreshes the status bar on
    /// every exit, matching BeforeResultsChanged.
    /// </summary>
    public bool CreatNewWorkSpace(string ResultName, bool Display, bool CreatResObject = true)
    {
      LraResult.TLra_Result Result;
      bool Ret = false;

      CloseStartPage();
      m_SessionMgr.BeforeResultsChanged();

      try
      {
        // Temporary paths are chosen only for an empty workspace: if the temp dir plus the unique
        // string is "X", the database is "XATWS.mdb" and full data goes to "XFD.mdb".
        // m_TempFDlocation keeps no extension.
        if (m_ResultManager.GetResultCount() == 0)
        {
          Lra_Functions.Units.Lra_Functions.g_UserGivenTempDir = m_GenTabData.UserGivenTempDir;
          m_TempFDlocation = (Lra_Functions.Units.Lra_Functions.GetTempDir() + Lra_Functions.Units.Lra_Functions.GenerateUniqString(
            sLastOpendResDirectory));
          m_TempDBlocation = (m_TempFDlocation + "ATWS.mdb");
          m_TempFDlocation = (m_TempFDlocation + "FD");

          m_ResultManager.TempPath = m_TempDBlocation;
          m_ResultManager.TempFDPath = m_TempFDlocation + ".mdb";
        }
        m_bWarnOnImpDataInSummary = true; //always when creating/cleaning new ws.
        // A mutex mode of 1 becomes -1, and any nonzero mode, including that -1, clears
        // m_FullDataIsOnTheWay; 0 leaves it alone.
        if (m_MutexMode == 1)
        {
          m_MutexMode = -1;
        }
        if (m_MutexMode != 0)
        {
          m_FullDataIsOnTheWay = false;
        }
        m_ThreadRunning = true;
        HandleMenuEnabling();

        Ret = false;
        m_SessionPath = "";

        if (IsConnectedToTDOldMode())
        {
          m_SessionName = LraConstants.Units.LraConstants.TD_DEF_SES_NAME;
        }
        else
        {
          m_SessionName = LraConstants.Units.LraConstants.DEF_SES_NAME;
        }
        // Results from a saved workspace are copied into a fresh temporary database, along with
        // folders and alerts, before anything changes, and the connections are reopened on the
        // copy. An unsaved workspace already lives there.
        if (ResultManager.GetResultCount() > 0)
        {
          if (m_bWSNotSaved == false)
          {
            if (Borland.Vcl.Units.SysUtils.FileExists(m_TempDBlocation)) Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(m_TempDBlocation);
            RemoveFullDataFiles();

            ResultManager.ReplicateDataBase(m_TempDBlocation);
            ResultManager.ReplicateDirs(m_TempDBlocation, true);
            ResultManager.ReplicateAlertsConfiguration(m_TempDBlocation);
            ResultManager.DBSaved = false;
            // Move to the new DB
            ResultManager.WorkSpacePath = m_TempDBlocation;
            // Close connections to DB
            ResultManager.ReConnectToDataBase();
          }
        }
        else ResultManager.WorkSpacePath = m_TempDBlocation;

        // Mode 2 turns summary data mode off, and every other mode turns it on.
        if (m_DataCollectionMode == 2)
        {
          ResultManager.SummaryDataMode = false;
        }
        else
        {
          ResultManager.SummaryDataMode = true;
        }
        // The database config is applied only to an empty workspace; an existing one keeps its
        // own.
        if (ResultManager.GetResultCount() == 0)
        {
          ResultManager.DataBaseConfigInfo = m_DataBaseInfo;
        }
        ResultManager.DataCollectionInfo = m_DataCollectionInfo;
        ResultManager.TimeFormatCode = m_GenTabData.TimeFormatCode;

        // With CreatResObject false the first existing result is reused, which is how callers
        // rebuild the workspace without loading a new file.
        if (CreatResObject)
        {
          //Create the result object
          try
          {
            TLog.Log(TLog.TC.TICK_SESSIONS, "*** Creating Result Object...");
            Result = AddResult(ResultName);
          }
          finally
          {
            TLog.Log(TLog.TC.TICK_SESSIONS, "*** Result Object was created");
          }
        }
        else
        {
          Result = ResultManager.FirstResultObj();
        }
        // Without a result, the busy flag is cleared and false is returned; the finally block
        // still sends the notice.
        if (Result == null)
        {
          m_ThreadRunning = false;
          HandleAnalysisLog("", "");
          HandleMenuEnabling();
          return Ret;
        }

        EnsureGraphTreeViewSessionRootNode("");

        //Summary DCW should be crated only after graphs DCW.
        if (Display && ResultManager.CheckIfInCrossMode() && this.AllGraphs.Count == 0 && ResultManager.GetResultCount() > 0)
        {
          // The summary is built here only when displaying in cross mode with no graph tabs yet.
          UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
          CreateSummaryEx();
        }

        if (Lra_Functions.Units.Lra_Functions.bEnableCrystalReports)
        {
          try
          {
            InitializeReports();
          }
          finally
          {
          }
        }

        Ret = true;

        m_ThreadRunning = false;
        HandleMenuEnabling();
        SetHelpContextForGraphsTreeView();

        // A new workspace has no charts, so the session file is saved with a count of 0.
        ResultManager.SaveToSessionFile(0);
        ResultManager.SaveMetaData();
        ResultManager.DBSaved = false;

        ReattachAnalysisAPI();
      }
      finally
      {
        TLog.Log(TLog.TC.TICK_SESSIONS, "\"Result Collection was changed\" notification starting...");
        m_SessionMgr.AfterResultChanged();
        frmErrorsView.AnalysisStateRefresh();
        UpdateModeStatusBar();
        AdaptUiStringsToProduct();
        TLog.Log(TLog.TC.TICK_SESSIONS, "\"Result Collection was changed\" notification finished");
      }
      return Ret;
    }

    /// <summary>
    /// Without PreviousNode, the new node goes under the tree root for the part deduced from the
    /// wrapper; with it, the node is inserted at that node's position. An exception is logged and
    /// swallowed, Node stays null, and the icon and selection steps are skipped.
    /// </summary>
    public void AddToWorkspace(LRView.TLra_TabView CurrentView, DockContentWrapper.TDockContentWrapper dcwGraph, TTreeNode PreviousNode = null)
    {
      TLog.Log(TLog.TC.TICK_SESSIONS, "  AddToWorkspace: start");

      TTreeNode Node = null;
      try
      {
        if (PreviousNode == null)
        {
          TGraphsTreeViewParts gtvPart;
          TTreeNode tnNode;
          gtvPart = DeducePartFromDcw(dcwGraph);
          tnNode = this.GraphsTreeViewForm.GetSpecificRoot(gtvPart);
          Node = this.GraphsTreeViewForm.AddChildObjectEx(tnNode, CurrentView.GetTabTitle(), dcwGraph);
        }
        else
        {
          string sCurrentViewTitle = CurrentView.GetTabTitle();
          Node = this.GraphsTreeViewForm.AddNodeEx(null, PreviousNode, sCurrentViewTitle, dcwGraph, TNodeAttachMode.naInsert);
        }
      }
      catch (Exception E)
      {
        TLog.Log(TLog.TC.TICK_SESSIONS, "AddToWorkspace Exception: " + E.Message);
      }

      if (Node != null)
      {
        // The same image serves for the normal and the selected state, and selecting the node
        // makes it current in the tree.
        int NodeIndex = GetViewImageIndex(CurrentView);
        Node.ImageIndex = NodeIndex;
        Node.SelectedIndex = NodeIndex;
        Node.Selected = true;
        SetHelpContextForGraphsTreeView();
      }

      TLog.Log(TLog.TC.TICK_SESSIONS, "  AddToWorkspace: end");
    }

    /// <summary>
    /// An empty workspace is passed to CreatNewWorkSpace. Otherwise all graph tabs are removed
    /// first, the result is added, and the session file is saved with the current chart count.
    /// </summary>
    public void AppendResultToWorkSpace(string ResultName, bool Display)
    {
      LraResult.TLra_Result Result;

      if (ResultManager.GetResultCount() == 0)
      {
        CreatNewWorkSpace(ResultName, Display, true);
        HandleAnalysisLog("", "");
      }
      else
      {
        m_ThreadRunning = true;
        HandleMenuEnabling();
        // The default of -1 destroys every tab-carrying node, so views are rebuilt after the
        // result is added.
        DeleteCurrentGraphs();
        ResultManager.DataCollectionInfo = m_DataCollectionInfo;
        ResultManager.TimeFormatCode = m_GenTabData.TimeFormatCode;

        Result = AddResult(ResultName);
        if (Result == null)
        {
          m_ThreadRunning = false;
          HandleMenuEnabling();
        }
        else
        {
          ResultManager.SaveToSessionFile(GetChartCounter());
          ResultManager.SaveMetaData();
          ResultManager.DBSaved = false;

          ReattachAnalysisAPI();

          HandleAnalysisLog("", "");
          EnsureGraphTreeViewSessionRootNode("");

          if (Display)
          {
            UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
            // A workspace that was already saved is saved again, so the appended result is kept in
            // it.
            if (ResultManager.WorkSpaceSaved) { SaveWorkspace(); }
            if (ResultManager.CheckIfInCrossMode() && ResultManager.GetResultCount() > 0)
            {
              CreateSummaryEx();
            }
          }
          m_ThreadRunning = false;
          HandleMenuEnabling();
          SetHelpContextForGraphsTreeView();
        }
      }
    }

    /// <summary>
    /// The walk starts at the first child of the first top-level node and follows GetNext in
    /// depth-first order, so later top-level subtrees are visited too. Only chart or flow wrappers
    /// count, and the summary is left out.
    /// </summary>
    public int GetChartCounter()
    {
      TTreeNode CurrentNode, CurrentChartNode;
      DockContentWrapper.TDockContentWrapper CurrentDcw;

      int iCount = 0;

      CurrentNode = MainGraphsTreeView.Items.GetFirstNode();
      if (CurrentNode != null)
      {
        CurrentChartNode = CurrentNode.getFirstChild();
      }
      else
      {
        CurrentChartNode = null;
      }
      if (CurrentChartNode != null)
        while (CurrentChartNode != null)
        {
          CurrentDcw = CurrentChartNode.Data as DockContentWrapper.TDockContentWrapper;
          if (CurrentDcw != null
            && !(IsSummaryForm((CurrentDcw as Control).Tag)) // Don't count Summary graph
            && ((IsChartForm((CurrentDcw as Control).Tag))
            || IsFlowForm((CurrentDcw as Control).Tag))
            )
          {
            iCount++;
          }
          CurrentChartNode = CurrentChartNode.GetNext();
        }
      return iCount;
    }

    /// <summary>
    /// Values File0 to File3 are read from the user key, which is created if missing. Any exception
    /// ends the load silently.
    /// </summary>
    public void LoadRecentFiles()
    {
      int I;
      RegistryKey Reg;
      string fileName;
      string RecentPath;

      try
      {
        m_RecentFiles.Clear();
        RecentPath = LraConfigUtils.TConstUtil.Get_Registry_RecentFiles(LraConfigUtils.TConstUtil.TRegistryScope.User, Lra_Functions.Units.Lra_Functions.g_ProductRegName);
        Reg = Registry.CurrentUser.OpenSubKey(RecentPath, true);

        if (Reg == null)
          Reg = Registry.CurrentUser.CreateSubKey(RecentPath);

        for (I = 0; I <= 4 - 1; I++)
        {      
          string Location = "File" + Borland.Vcl.Units.SysUtils.IntToStr(I);
          // A missing value reads as "", which stops the loop, so a gap hides the later entries.
          // For example, with File0 and File1 present and File2 missing, two entries load.
          fileName = Reg.GetValue(Location, "").ToString();
          if (String.Compare(fileName, "") == 0)
            break;      
          m_RecentFiles.Add(fileName);
        };

        // With no entries, N1 is hidden and the menu is not rebuilt.
        if (m_RecentFiles.Count == 0)
        {
          N1.Visible = false;
          return;
        }

        UpdateRecentFileMenu("");
      }
      catch (Exception)
      {
        return;
      }
    }

    /// <summary>
    /// Every value under the key is deleted, then at most the first four entries are written as
    /// File0 to File3. With six entries lastItem becomes 4 and then 3, so indices 0 to 3 are
    /// written; an empty list leaves the key empty. Exceptions are swallowed.
    /// </summary>
    public void SaveRecentFiles()
    {
      int I;
      RegistryKey Reg;
      int lastItem;
      string[] Values;
      string fileName;
      string RecentPath;

      try
      {
        RecentPath = LraConfigUtils.TConstUtil.Get_Registry_RecentFiles(LraConfigUtils.TConstUtil.TRegistryScope.User, Lra_Functions.Units.Lra_Functions.g_ProductRegName);
        Reg = Registry.CurrentUser.OpenSubKey(RecentPath, true);

        if (Reg == null)
          Reg = Registry.CurrentUser.CreateSubKey(RecentPath);

        Values = Reg.GetValueNames();

        for (I = 0; I <= (((Values != null) ? Values.Length : 0) - 1); I++)
          Reg.DeleteValue(Values[I]);

        if (m_RecentFiles.Count > 4)
          lastItem = 4;
        else
          lastItem = m_RecentFiles.Count;

        lastItem--;
        for (I = 0; I <= lastItem; I++)
        {
          fileName = "File" + Borland.Vcl.Units.SysUtils.IntToStr(I);
          Reg.SetValue(fileName, m_RecentFiles.get_Strings(I));
        }
      }
      catch (Exception)
      {
      }
    }
    #endregion

    #region Summary Methods
    /// <summary>
    /// Returns false with no results, or when SetDocument reports 1 or 2, and true at once if a
    /// summary already exists. Otherwise the summary form is wrapped as a dock document, tagged
    /// with its TabViewList entry, and put as the first child of the report root.
    /// </summary>
    public bool CreateSummary(string WSLocation = "")
    {
      bool Ret;
      LraResult.TLra_Result Result;
      int iRet;
      TTreeNode ParentNode, NewNode;
      int NodeIndex;
      string errMsg = null;
      string gstrAscFileName = null, TempFileName;

      Ret = false;
      if (ResultManager.GetResultCount() <= 0)
      {
        HandleAnalysisLog("", "");
        return Ret;
      }
      else if (IsSummaryExists()) //Summary file is already Opened and Displayed
      {
        Ret = true;
        return Ret;
      }

      m_ThreadRunning = true;
      HandleMenuEnabling();

      try
      {
        Result = ResultManager.FirstResultObj();
        // The path name is built from the session's test path and test name plus the file name
        // minus its last four characters; for example "run1.abc" becomes "run1".
        if ((Result.IsFromQualityCenter()) && String.IsNullOrEmpty(Result.ResultTDName))
        {
          string sEx = m_QcManager.QcSession.GetTestPath(Result.iTestID);
          string sEy = m_QcManager.QcSession.GetTestName(Result.iTestID);
          string sEz = Borland.Vcl.Units.SysUtils.ExtractFileName(Result.ResultName);

          // remove the file extension
          int iEnd = ((sEz != null) ? sEz.Length : 0) - 4;
          if (sEz == null)
          {
            sEz = string.Empty;
          }
          if (iEnd > sEz.Length)
          {
            sEz = sEz.PadRight(iEnd);
          }
          else
          {
            sEz = sEz.Substring(0, iEnd);
          }

          Result.ResultTDName =
            LraConstants.Units.LraConstants.TD_FILEHEADER + "..." +
            sEx + "\\" +
            sEy + "\\" +
            sEz;
        }

        m_SummaryReport = new LraSummary.TLrSummaryForm(this);
        // The wrapper's Tag holds the new list entry, and m_SummaryTag keeps it for the
        // UpdateViews call at the end.
        int tmpVar = TabViewList.Add(m_SummaryReport);
        m_SummaryReport.Hide();
        m_SummaryReport.Align = Borland.Vcl.TAlign.alClient;
        m_DockContentImages.dcwSummary = new SummaryDCW.TSummaryDCW(m_SummaryReport);
        m_DockContentImages.dcwSummary.TabText = LraConstants.Units.LraConstants.SUMMARY_UI_NAME;
        (m_DockContentImages.dcwSummary as Control).Tag = TabViewList.List[tmpVar];
        m_SummaryTag = (m_DockContentImages.dcwSummary as Control).Tag;

        // Build the form 
        m_DockContentImages.dcwSummary.VCLShow(m_MainDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
        ActiveGraph = m_DockContentImages.dcwSummary;
        ParentNode = this.GraphsTreeViewForm.GetSpecificRoot(TGraphsTreeViewParts.REPORT);
        // Without a report root, a default session root is added, and the session name and path
        // are reset to match it.
        if (ParentNode == null)
        {
          ParentNode = this.GraphsTreeViewForm.AddEx(null, LraConstants.Units.LraConstants.DEF_SES_NAME);
          NodeIndex = 103;
          ParentNode.ImageIndex = NodeIndex;
          ParentNode.SelectedIndex = NodeIndex;
          m_SessionPath = "";
          m_SessionName = LraConstants.Units.LraConstants.DEF_SES_NAME;
          NewGraphOption();
        }

        NewNode = this.GraphsTreeViewForm.AddChildObjectFirstEx(
          ParentNode,
          LraConstants.Units.LraConstants.SUMMARY_UI_NAME,
          m_DockContentImages.dcwSummary);
        NewNode.ImageIndex = 89;
        NewNode.SelectedIndex = 89;
        NewNode.Selected = true;

        // A default template is dropped when the version check fails. Otherwise it is copied to
        // the temporary summary file, and CopyFile with true does not overwrite an existing file.
        GetDefaultAscFileNameIfExists(ref gstrAscFileName, ref errMsg);
        if (!String.IsNullOrEmpty(errMsg))
        {
          if (CheckTemplateVersion(errMsg, true) == false)
            gstrAscFileName = "";
        }
        if (!String.IsNullOrEmpty(gstrAscFileName))
        {
          TempFileName = GetTempSummaryFileName();
          Borland.Vcl.Units.Windows.CopyFile(gstrAscFileName, TempFileName, true);
        }

        m_SummaryReport.SetChartFactory(m_ChartViewFactory.ChartFactory);

        TLog.Log(TLog.TC.TICK_SESSIONS, "Setting Summary Document...");
        // Cursing into the summary document
        iRet = m_SummaryReport.SetDocument(Result, WSLocation, gstrAscFileName);
        TLog.Log(TLog.TC.TICK_SESSIONS, "Summary Document was setted");

        // 1 means the analysis stopped and 2 carries the summary's own error message; both return
        // false. The finally block still clears the busy flag, while the log and view update below
        // are skipped.
        switch (iRet)
        {
          case 1:
            errMsg = LraConstants.Units.LraConstants.ANALYSIS_ABORT1 + Result.ResultName + LraConstants.Units.LraConstants.ANALYSIS_ABORT2;
            Borland.Vcl.Units.Dialogs.MessageDlg(errMsg, Borland.Vcl.TMsgDlgType.mtWarning, TMsgDlgButtons.mbOK, -1);
            return Ret;
          case 2:
            Borland.Vcl.Units.Dialogs.MessageDlg(m_SummaryReport.GetSummaryData().ErrorMsg, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
            return Ret;
          default:
            Ret = true;
            break;
        }
      }
      finally
      {
        m_ThreadRunning = false;
        HandleMenuEnabling();
      }

      HandleAnalysisLog("", "");

      // With no workspace location, a result in summary data mode has its file updated to end
      // summary data.
      if (String.IsNullOrEmpty(WSLocation) && (Result.InSummaryDataMode == true)) Lra_Functions.Units.Lra_Functions.UpdateResultFileToEndSummaryData(Result.ResultName);
      SetHelpContextForGraphsTreeView();

      TLog.Log(TLog.TC.TICK_SESSIONS, "Updating View...");
      UpdateViews(m_SummaryTag as LRView.TLra_TabView);
      TLog.Log(TLog.TC.TICK_SESSIONS, "View was updated");

      return Ret;
    }
    #endregion

  }
}
