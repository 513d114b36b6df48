using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MainUnitInf
{
    
    
    using LRView;
    using MyIniFiles;
    using LraChartData;
    using LraChart;
    using LraChartForm;
    using UIInfoMsr;
    
    
    using LraSummaryData;
    using LraSummaryInf;
    using LraSeries;
    

    /// <summary>
    /// Contract the main window exposes to chart, legend and summary code, so they can reach it
    /// without depending on the form class.
    /// </summary>
    [TUnitNameAttribute("MainUnitInf")]
    public interface IMainForm
    {
        //// Function: InserTab
        /// Creates a new docking window and adds to it a *LraGraphPanel*.
        /// 
        //// Params:
        ///		newChartViewForm: *TLra_ChartView* or *TLra_TabView*
        ///			- Chart view form will be opened (shown) according to this parameter's settings.
        ///		TabVisible:
        ///			- Not used anymore.
        ///		bUpdateViews:
        ///			- If *TRUE* calls MainForm.UpdateViews.
        ///		PreviousNode:
        ///			- Not used anymore.
        ///		addTabToWorkspace: 
        ///			- If *TRUE* the tab is added also to "ChartForm.ListTabView".
        ///         - (UpdateViews also cares about this - almost all calls to InserTab use BOOLEAN argument.)
        ////Return: A docking window containing a *LraGraphPanel*.
        DockContentWrapper.TDockContentWrapper InserTab(TLra_TabView ChartViewForm, [DefaultParameterValueAttribute(true)] bool TabVisible, [DefaultParameterValueAttribute(true)] bool bUpdateViews, [DefaultParameterValueAttribute(null)] Borland.Vcl.TTreeNode PreviousNode, [DefaultParameterValueAttribute(true)] bool addTabToWorkspace);

        //// Function: UpdateViews
        /// 
        ////
        /// Updates the MainForm's current open graph by updating the following:
        /// 1) The *LraChart.LRView*.
        /// //- Before everything - this one gets updated first since everything else relies on it.
        /// //- *LRView.Update_LRView* - called on *TLra_ChartView* and not on *TLra_TabView* since *TLra_TabView* has no LRView in it.
        /// //2) Y Scale setting (LRView.YScale), that must be updated before calling "LegendOnlyRecalc" in case the legend equal the graph
        /// //3) The Legend (from "LegendOnlyRecalc"). <br>
        /// //4)  "UpdateVSCsToSeries" updates and refreshes the gantt and topn controls (Visible components for gantt and topn), remove data from gantt and topn
        /// //and draws the gantt and the topn graphs again.
        /// //5) "SetTitleAndVisibility".

        void UpdateViews(TLra_TabView CurrentView);

        //// Function: HandleMenuEnabling
        /// Enables/Disables main menu items according to selected mode.<br>
        /// Supported modes:<br>
        /// - Regular mode: nomal open client.<br>
        /// - RTSA angineering mode: RTSA client: full editing capability.<br>
        /// - RTSA operator mode: RTSA cleint: editing disable.<br>
        void HandleMenuEnabling();

        //// Function: UpdateByMode

        void UpdateByMode(int Mode);

        //// Function: CreateBreakDownTransactionGraph
        /// Creates a new breakdown to "PathID", named by "PathID" and inserted
        /// as new tab.

        bool CreateBreakDownTransactionGraph(int PathID);

        //// Function: GoEjbSoucePath
        /// 
        bool GoEjbSoucePath();

        //// Function: IsSeriesDescFormExists
        /// Indicates if the SeriesDesc form is open. <br>
        /// This function do not create the form.

        bool IsSeriesDescFormExists();

        //// Function: SortLegendByColumnType
        /// Sorts the legend by column type.
        /// ColumnType - Column Type <br>
        /// inSortDirection - Sort Direction

        void SortLegendByColumnType(LRTypes.TColumnTypes ColumnType, int inSortDirection, [DefaultParameterValueAttribute(false)] bool CheckedLinesFirst);

        //// Function: RefreshNodeViews

        void RefreshNodeViews();

        //// Function: IsSeriesDescription

        bool IsSeriesDescription(TLra_ChartForm ChartForm);

        //// Function: GetSeriesDescFrom
        SeriesDescribeUI.TSeriesDescribeForm GetSeriesDescFrom();

        //// Function: LegendSetOriginalLineWidths
        /// Set the original line widths to all measurements in the current graph.<br>
        /// Note: Chart UI argument since the info from this function is used to save
        /// the originl line widths and is UI informtion and not SessionState information<br>
        /// The UI.InfoMsr is deprecated and should be moved to SessionStateInfor.
        /// <param name="LineWidths">
        /// *Input*<br/>
        /// An array of line widths to set as the original line widths.
        /// </param>
        void LegendSetOriginalLineWidths(int[] LineWidths);

        //// Function: HandleBreakdownWindow
        /// If Visible invalidate it (for BreakUpdate), else
        /// Creates/Close the regular breakdown infomation form according to
        /// MenuBreakdown Checked menu item status
        void HandleBreakdownWindow([DefaultParameterValueAttribute(true)] bool BuildTree);

        //// Function: SelectMeasurementInLegend
        /// Selects a measurement in legend tree.
        /// Name - The measurement name
        /// SetFocus - Selects the measurement's parent. <br>
        /// Note: Chart UI argument only because it depends on Legend that is Chart UI specific.
        void SelectMeasurementInLegend(string Name, [DefaultParameterValueAttribute(true)] bool SetFocus);

        //// Function: SelectSeriesInLegend
        /// Selects a series in legend by TSeriesInfo<br>
        /// SIInd - Index of TSeriesInfo<br>
        /// SInd - Index of series <br>
        /// VInd - Index of value<br>
        /// Note: Chart UI argument only because it depends on Legend that is Chart UI specific.
        /// <param name="SIInd">
        /// *Input*<br/>
        /// Index of TSeriesInfo.
        /// </param>
        /// <param name="SInd">
        /// *Input*<br/>
        /// Index of series.
        /// </param>
        /// <param name="VInd">
        /// *Input*<br/>
        /// Index of value.
        /// </param>
        void SelectSeriesInLegend(int SIInd, int SInd, int VInd);

        //// Function: IsSummaryForm
        /// Asks if the tag is summary.<br>
        /// tag - the& ChartWizardInf::TReportCreator::SummaryTag tag<br>
        /// Note: Chart UI argument only because it does includes the SummaryReport form.
        bool IsSummaryForm(object Tag);

        //// Function: IsChartForm
        bool IsChartForm(object Tag);

        //// Function: IsFlowForm
        bool IsFlowForm(object Tag);

        //// Function: IsSLAResultsForm
        bool IsSLAResultsForm(object Tag);

        //// Function: IsReportForm
        bool IsReportForm(object Tag);

        //// Function: IsConnectedToTD
        /// Is Loader connected?

        bool IsConnectedToTD();

        //// Function: IsConnectedToTDOldMode
        /// Is Loader connected and is not in Cyber mode?

        bool IsConnectedToTDOldMode();

        //// Function: MarkAllGraphsAsSaved

        void MarkAllGraphsAsSaved();

        //// Function: UploadTestResult
        /// Upload result to PC and returns its name.<br>
        /// return - empty string in case of failed
        string UploadTestResult(string FSFilter, string HelpStr, string RunLocation, int Flags);

        //// Function: IsSLAResultsFormOpen

        bool IsSLAResultsFormOpen();

        //// Function: LastTDTestId

        [BrowsableAttribute(false)]
        int LastTDTestId {
            get;
            [param: In]
            set;
        }

        //// Function: DataCollectionInfo

        [BrowsableAttribute(false)]
        LRTypes.DataCollectionCfgRec DataCollectionInfo {
            get;
        }

        //// Function: NodeViewList

        [BrowsableAttribute(false)]
        Borland.Vcl.TList NodeViewList {
            get;
            [param: In]
            set;
        }

        //// Function: QcSession

        [BrowsableAttribute(false)]
        Analysis.Caesium.AnalysisQcIntegrationSession QcSession {
            get;
        }

        //// Function: UiManager

        [BrowsableAttribute(false)]
        Analysis.Caesium.UI.AnalysisQcUiManager UiManager {
            get;
        }

        //// Function: ChartChanged

        [BrowsableAttribute(false)]
        bool ChartChanged {
            get;
            [param: In]
            set;
        }

        //// Function: bDataChanged

        [BrowsableAttribute(false)]
        bool bDataChanged {
            get;
            [param: In]
            set;
        }

        //// Function: bWSNotSaved

        [BrowsableAttribute(false)]
        bool bWSNotSaved {
            get;
            [param: In]
            set;
        }

        //// Function: ResultManager
        /// The session's results.
        [BrowsableAttribute(false)]
        LraResult.TLra_ResultMgr ResultManager {
            get;
        }

        //// Function: ChartViewFactory
        [BrowsableAttribute(false)]
        LraChartViewFactory.TLra_ChartViewFactory ChartViewFactory {
            get;
        }

        //// Function: GetResultArrayForCreateView
        /// The results a new graph is created for.
        LraResult.TLra_Result[] GetResultArrayForCreateView();

        //// Function: CreateView
        /// Creates a graph window of Template for the results.
        void CreateView(LraChart.TLra_ChartTemplate Template, LraResult.TLra_Result[] ResultList);

        //// Function: GetActiveGraph
        DockContentWrapper.TDockContentWrapper GetActiveGraph();

        //// Function: ActiveGraph

        [BrowsableAttribute(false)]
        DockContentWrapper.TDockContentWrapper ActiveGraph {
            get;
            set;
        }

        //// Function: SummaryTag

        [BrowsableAttribute(false)]
        object SummaryTag {
            get;
        }

        //// Function: SummaryReport

        [BrowsableAttribute(false)]
        ILrSummaryForm SummaryReport {
            get;
        }

        //// Function: DockContentImages

        [BrowsableAttribute(false)]
        DockContentImages.TDockContentImagesForm DockContentImages {
            get;
        }

        //// Function: NotesView

        [BrowsableAttribute(false)]
        TLra_ChartView NotesView {
            get;
        }

        void ShowOpenDialog();

        void ShowNewDialog();

        void ShowCrossResultsDialog();

        void CloseStartPage();

        void ShowStartPage();

        void OpenRecentFileByIndex(int index);

        [BrowsableAttribute(false)]
        Borland.Vcl.TStringList MruFilesList { get; }

        //'Buttons' for analysis
        object InvokeOpenGraphDialog();

        /// <summary>
        /// Fills a list owned by the caller with every graph open in the session.
        /// </summary>
        void GetSessionGraphs(System.Collections.Generic.List<TLra_TabView> aSessionGraphs);

        void ActionShowPropertiesExecute(object Sender);

        [BrowsableAttribute(false)]
        TreeViewFix.TTreeViewFix MainGraphsTreeView {
            get;
        }

        void OverlayGraphs();

        void UpdateRawData();

        [BrowsableAttribute(false)]
        Borland.Vcl.TList ListTabView {
            get;
        }
    }
}
