/*
 * Part of the main form that handles open tabs, the start page, SLA results navigation, collecting
 * session graphs, and attaching the common analysis API to the result database. Open tabs are
 * reached both through m_AllGraphs and through the Data of GraphsTreeView nodes. In each case the
 * wrapper's Tag holds the wrapped view, and IsFlowForm, IsChartForm and IsSLAResultsForm test that
 * Tag. Closed tab wrappers call DoAfterDelete. DoConnectionOpen and DoConnectionClose attach and
 * detach the analysis API as the result connection opens and closes. ReattachAnalysisAPI repeats
 * the attach using ResultManager's current values.
 */
using Borland.Delphi;

namespace MainUnit
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using database;
    using DockContentImages;
    using DockContentWrapper;
    using DockContentWrapperCollection;
    using IndeterminateProgressForm;
    using LogUtils;
    using LraBaseForm;
    using LraResult;
    using LRStartPageView;
    using LRTreeForm;
    using LRView;
    using MainUnitInf;
    using SLAResultsForm;
    using TreeViewFix;
    using uCommonAnalysisAPI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Runtime.InteropServices;

    public partial class TMainForm : TAForm, IMainForm
    {

        /// <summary>
        /// Runs after a closed tab is gone. If the closed tab is the start page and it is the active
        /// view, it is only freed, so the tab-removal, breakdown-window and help-context steps are
        /// skipped for that close.
        /// </summary>
        public void DoAfterDelete(TDockContentWrapper DeletedGraph)
        {
            TLog.Log(TLog.MetaTLog.Instance, "MainForm.DoAfterDelete - start");
            TLra_StartPageView aStartPage = GetStartPageIfActive();

            // Compares object references: the closed wrapper's Tag must be that exact start page
            // view.
            if (aStartPage != null && DeletedGraph.Tag == aStartPage)
            {
                aStartPage.Free();
                TLog.Log(TLog.MetaTLog.Instance, "MainForm.DoAfterDelete - exit");
                return;
            }

            // The tab is removed first, and the breakdown window and help context are then updated
            // to match the tabs that remain.
            DestroyTabAndRemoveFromDB(DeletedGraph);
            TLog.Log(TLog.MetaTLog.Instance, " 1");
            HandleBreakdownWindow(true);
            TLog.Log(TLog.MetaTLog.Instance, " 2");
            SetHelpContextForGraphsTreeView();

            TLog.Log(TLog.MetaTLog.Instance, "MainForm.DoAfterDelete - end");
        }

        [Browsable(false)]
        public RCW_TulipAppInfo.IInitInfo spTulipAppInfo
        {
            get
            {
                RCW_TulipAppInfo.IInitInfo result = m_spTulipAppInfo;
                return result;
            }
            set
            {
                m_spTulipAppInfo = value;
            }
        }

        public TDockContentWrapperCollection GetFlowForms()
        {
            TDockContentWrapper DCW;
            int Index;
            int To;

            TDockContentWrapperCollection Result = new TDockContentWrapperCollection();
            
            // When m_AllGraphs is empty, To is -1 and the do-while is skipped, so an empty
            // collection is returned. The collection is new on every call.
            To = m_AllGraphs.Count - 1;
            Index = 0;
            if (Index <= To)
                do
                {
                    DCW = m_AllGraphs[Index];
                    // Only the wrapper's Tag is tested. Matching wrappers are added in m_AllGraphs
                    // order.
                    if (IsFlowForm((DCW.Tag)))
                        Result.Add(DCW);
                    Index++;
                }
                while (Index != To + 1);
            return Result;
        }

        public void OnThumbnailsProcessGeneralException(System.Exception exp)
        {
            if (indeterminateProgBar != null)
                indeterminateProgBar.ModalResult = TModalResult.mrAbort;
        }

        [Browsable(false)]
        public TSLAResultsForm SLAResultsFrm
        {
            get
            {
                TSLAResultsForm result = m_SLAResultsFrm;
                return result;
            }
            set
            {
                m_SLAResultsFrm = value;
            }
        }

        public void NavigateToSLAResultsTab()
        {
            // Does nothing unless an SLA results form has been set, even if matching tree nodes
            // exist.
            if (m_SLAResultsFrm != null)
            {
                int i;
                int To;
                TDockContentWrapper SLAResultsDCW;
                To = GraphsTreeView.Items.Count - 1;
                int From = 0;
                i = From;
                if (i <= To)
                    do
                    {
                        if (GraphsTreeView != null && GraphsTreeView.Items != null && GraphsTreeView.Items[i] != null && GraphsTreeView.Items[i].Data != null)
                        {
                            // Nodes whose Data is not a dock wrapper give null here and are
                            // skipped.
                            SLAResultsDCW = GraphsTreeView.Items[i].Data as TDockContentWrapper;
                            if (SLAResultsDCW != null && IsSLAResultsForm(SLAResultsDCW.Tag))
                                GraphsTreeView.Items[i].Selected = true;
                        }
                        i++;
                    }
                    while (i != To + 1);

            }
        }

        public void CloseStartPage()
        {
            // Closing goes through the wrapper's normal close path, which ends in DoAfterDelete
            // freeing the start page.
            if (m_DockContentImages.dcwStartPage != null)
                m_DockContentImages.dcwStartPage.Close();
        }

        public void ShowStartPage()
        {
            TLra_StartPageView startView;
            try
            {
                startView = new TLra_StartPageView(null);
            }
            catch (Exception)
            {
                // If the view cannot be created, the show button is hidden and the error is
                // logged. dcwStartPage is left as it was.
                ShowStartPageBtn(false);
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Unable to create the start page tab.", "", -1);
                return;
            }
            // The start page is no part of the workspace: it gets no tree node (DoAfterDelete only
            // frees it) and does not mark the workspace changed.
            m_DockContentImages.dcwStartPage = InserTab(startView, true, true, null, false);
        }

        public void ShowStartPageBtn(bool bShow)
        {
            btnShowStartPage.Visible = bShow;
            ToolButton1.Visible = bShow;
        }

        public object InvokeOpenGraphDialog()
        {
            TTreeForm Frm;
            Frm = new TTreeForm(this);
            try
            {
                Frm.SetExtMode(true);
                // Only a modal result of 1 returns the selected graph, and every other result
                // returns null. The selection is read before the finally block frees the form.
                if (Frm.ShowModal() == 1)
                {
                    return Frm.SelectedGraph();
                }
                else
                    return null;
            }
            finally
            {
                Frm.Free();
            }
        }

        public void GetSessionGraphs(List<TLra_TabView> aSessionGraphs)
        {
            int i;
            int LastView;
            try
            {
                LastView = NodeViewList.Count - 1;
                i = 0;

                if (i <= LastView)
                    do
                    {
                        (NodeViewList.get_Items(i) as TLra_ChartView).Save();
                        i++;
                    }
                    while (i != LastView + 1);
            }
            catch (Exception)
            {
            }
            int To = GraphsTreeView.Items.Count - 1;
            int From = 0;
            i = From;

            if (To >= i)
            {
                for (int x = From; x <= To; x++)
                {
                    // i advances together with x, so each tree node is checked once.
                    if (GraphsTreeView.Items[i].Data is TDockContentWrapper && IsChartForm(((GraphsTreeView.Items[i].Data as TDockContentWrapper).Tag)))
                    {
                        TLra_TabView Frm = ((GraphsTreeView.Items[i].Data as TDockContentWrapper).Tag) as TLra_TabView;
                        // Only chart views that hold data are added. The list is appended to and
                        // not cleared first.
                        if (Frm.HasData())

                            aSessionGraphs.Add(Frm);
                    }

                    i++;
                }
            }
        }

        [Browsable(false)]
        public bool OpenWorkSpace_IsInProgress
        {
            get
            {
                bool result = m_OpenWorkSpace_IsInProgress;
                return result;
            }
            [param: In]
            set
            {
                // Writes go through Setm_OpenWorkSpace_IsInProgress and not straight to the field.
                Setm_OpenWorkSpace_IsInProgress(value);
            }
        }

        [Browsable(false)]
        public string SessionFileName { get { return GetSessionFileName(); } }

        [Browsable(false)]
        public bool ForceChartFilterDialog
        {
            get
            {
                bool result = m_ForceChartFilterDialog;
                return result;
            }
            set
            {
                m_ForceChartFilterDialog = value;
            }
        }

        internal void DoConnectionOpen(TLra_ResultMgr Sender, DbConnection aConnection)
        {
            // Expects DBHandle to be an ADO.NET data module, and the cast throws if it is not. The
            // API is attached with the workspace path, the database type, the relative start and
            // end times and the module's Connection.
            TLra_AdoNet_DatabaseDataModule DataModule = (TLra_AdoNet_DatabaseDataModule)Sender.DBHandle;
            TCommonAnalysisAPI.Global(TCommonAnalysisAPI.TClass.Instance).Attach(Sender.WorkSpacePath, DataModule.DBType, Sender.SStartTime.RelativeTime, Sender.SEndTime.RelativeTime, DataModule.Connection);
        }

        internal void DoConnectionClose(TLra_ResultMgr Sender, DbConnection aConnection)
        {
            // Undoes the attach made in DoConnectionOpen.
            TCommonAnalysisAPI.Global(TCommonAnalysisAPI.TClass.Instance).Detach();
        }

        internal void ReattachAnalysisAPI()
        {
            // Uses the same arguments as DoConnectionOpen, but takes them from ResultManager
            // instead of an event sender.
            TLra_AdoNet_DatabaseDataModule DataModule = (TLra_AdoNet_DatabaseDataModule)ResultManager.DBHandle;
            TCommonAnalysisAPI.Global(TCommonAnalysisAPI.TClass.Instance).Attach(ResultManager.WorkSpacePath, DataModule.DBType, ResultManager.SStartTime.RelativeTime, ResultManager.SEndTime.RelativeTime, DataModule.Connection);
        }

        internal TMenuItem[] RcFileArr = new TMenuItem[4];

        public TMainForm(Component AOwner)
            : base(AOwner)
        {
        }

        private static void DeleteFileIfExists(string aFileName)
        {
            // The delete is attempted only when the file exists, so a missing file is not an
            // error.
            if (SysUtils.FileExists(aFileName))
                Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(aFileName);
        }
    }
}
