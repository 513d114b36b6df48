/*
 * Legend panel for an analysis chart: a grid with one row per chart line or per measurement point,
 * whose check boxes, selection and focus drive the visibility, width and highlighting of the
 * linked chart form's series. GetData reads the series infos of the document's chart data, builds
 * grid columns from the first series info in range, and fills the memory data source with one
 * TLineInfo per record that maps the row back to its series info, series and value index. User
 * actions first change check or selection state in the data source; the Sync* methods then copy
 * that state into TLineInfo, into series activity and line widths, and finally ask the linked
 * chart form to resync. LegendBeginUpdate and LegendEndUpdate nest around grid rebuilds. The flags
 * m_GettingData, m_Clearing, m_ItemsBeingUpdated and m_NeedsSync keep grid events from syncing
 * half-built or mid-update state.
 */
namespace Legend
{
    using System;
    using Borland.Delphi;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Analysis.Caesium;
    using Borland.Vcl;
    using LogUtils;
    using cxClasses;
    using cxCheckBox;
    using cxControls;
    using cxCustomData;
    using cxDataStorage;
    using cxDropDownEdit;
    using cxEdit;
    using cxGraphics;
    using cxGrid;
    using cxGridCardView;
    using cxGridCustomTableView;
    using cxGridCustomView;
    using cxGridDBCardView;
    using cxGridDBTableView;
    using cxGridLevel;
    using cxGridTableView;
    using cxLookAndFeels;
    using cxStyles;
    using cxTextEdit;
    using FrameMsrNameProps;
    using LraBreakdownForm;
    using LraChart;
    using LraChartData;
    using LraChartForm;
    using LraConstants.Units;
    using QGridMemoryDataSource;
    using QGridStateSaver;
    using LRView;
    using LraSeries;
    using TeEngine;
    using UIInfoMsr;

    using Legend.Units;
    using LegendDlg;
    using LegendColumns;
    using BreakdownMgrData.Units;
    using LegendColorsMgr;
    using MainUnitInf.Units;
    using LegendMatrix;
    using UIInfoMsr.Units;
    using LRTypes;
    using Lra_Functions.Units;
    using LraChart.Units;
    using LraChartData.Units;
    using LraChartForm.Units;
    using LraSeries.Units;
    using Workarounds.Units;

    public class TLegendForm : TLra_ChartView
    {
        #region variables

        public TPopupMenu PopupMenu;
        public TMenuItem menuShow;
        public TMenuItem menuHide;
        public TMenuItem menuConfigure;
        public TMenuItem menuN3;
        public TMenuItem menuAnimate;
        public TMenuItem menuN2;
        public TMenuItem menuColumns;
        public TMenuItem menuBreakDown;
        public TMenuItem menuWebPagesBreakdownForTransaction;
        public TMenuItem menuN5;
        public TMenuItem menuN4;
        public TMenuItem menuN6;
        public TMenuItem menuFindCorrMenuItem;
        public TMenuItem menuShowMeasDesc;
        public TMenuItem menuViewPageInBrowser;
        public TMenuItem menuN1;
        public TMenuItem MenuItemBeginBD;
        public TMenuItem MenuItemEndBD;
        public TcxPopupEdit boxMsrName;
        public TToolBar ToolBar;
        public TActionList ActionList;
        public TAction ActionShow;
        public TToolButton btnShow;
        public TAction ActionHide;
        public TToolButton btnHide;
        public TMenuItem menuShowOnlySelected;
        public TAction ActionShowOnlySelected;
        public TAction ActionShowAll;
        public TMenuItem menuShowAll;
        public TToolButton btnShowOnlySelected;
        public TToolButton btnShowAll;
        public TAction ActionCopyFullPath;
        public TMenuItem menuCopyFullPath;
        public TAction ActionViewPageInBrowser;
        public TToolButton btnCopyFullPath;
        public TToolButton btnViewPageInBrowser;
        public TToolButton tbSeparator1;
        public TToolButton btnItemBeginBD;
        public TAction ActionConfigure;
        public TToolButton btnConfigure;
        public TAction ActionShowMeasDesc;
        public TToolButton btnShowMeasDesc;
        public TToolButton tbSeparator3;
        public TAction ActionAnimate;
        public TToolButton btnAnimate;
        public TToolButton tbSeparator4;
        public TAction ActionBreakDown;
        public TAction ActionWebPagesBreakdownForTransaction;
        public TAction ActionFindCorrMenuItem;
        public TAction ActionColumns;
        public TToolButton btnColumns;
        public TAction ActionFilterBySelected;
        public TMenuItem menuFilterBySelected;
        public TToolButton btnFilterBySelected;
        public TToolButton btnCopySelectedRows;
        public TToolButton btnCopyAllRows;
        public TToolButton btnExportToCsv;
        public TAction ActionCopyAllRows;
        public TAction ActionCopySelectedRows;
        public TAction ActionExportToCsv;
        public TcxGridLevel GridLevel;
        public TcxGrid Grid;
        public TcxGridTableView GridView;
        public TTimer TimerHint;
        public TFrmMsrNameProps FrameMsrNameProps;
        /// <summary>
        /// Copied from the first shown series info's display options when columns are built;
        /// GridViewMouseDown opens the measurement properties popup only while it is true.
        /// </summary>
        internal bool fBDMsrShow;
        /// <summary>
        /// Record index stored by navigator button 12 and returned to by button 13; button 13 acts
        /// only when the stored value is zero or more.
        /// </summary>
        internal int fBookmarkRecordIndex;
        /// <summary>
        /// Layout saver taken from the current document in SetDocument; while it is null both
        /// SaveGridSettings and RestoreGridSettings do nothing.
        /// </summary>
        protected internal TQGridViewStateSaver m_GridViewStateSaver;
        /// <summary>
        /// Nesting depth of LegendBeginUpdate calls; the grid's own BeginUpdate and EndUpdate run
        /// only on the 0 to 1 and 1 to 0 transitions, and a negative depth raises an exception.
        /// </summary>
        protected internal int m_LegendUpdateCounter;
        /// <summary>
        /// True while SetDocument runs, so GetData skips its own SaveGridSettings; SetDocument has
        /// already saved the layout before it switched the state saver.
        /// </summary>
        protected internal bool m_SetDocumentActive;
        protected internal THintWindow m_HintWindow;
        /// <summary>
        /// Set during ClearItems so the selection and focus handlers ignore the events the grid
        /// raises while rows are removed.
        /// </summary>
        protected internal bool m_Clearing;
        /// <summary>
        /// Set when a check box state differs from its TLineInfo; SyncLinkedObjects then also marks
        /// the main form's chart as changed.
        /// </summary>
        protected internal bool m_SavedChanged;
        /// <summary>
        /// Set whenever series activity, line width, area pen or check state is altered;
        /// SyncLinkedObjects pushes the change to the chart form only while this is set, and clears
        /// it.
        /// </summary>
        protected internal bool m_Changed;
        protected internal bool m_SelectedChanged;
        protected internal int m_NumOfRows;
        protected internal int m_NumOfColumns;
        protected internal TLegendColors m_LegendColors;
        protected internal TList m_LinesInfoList;
        /// <summary>
        /// The chart data's series info array; TLineInfo.SeriesInfoNum indexes into it, and only
        /// the slice from m_SIIndexFrom to m_SIIndexTo is shown in the grid.
        /// </summary>
        protected internal TLra_SeriesInfo[] m_LegendSeriesInfoArray;
        protected internal TLegendColumn[] m_LegendColumns;
        protected internal int m_FirstCheckedLine;
        protected internal TColumnTypes m_SortColumnType;
        /// <summary>
        /// Base line width per series, indexed by TLineInfo.LegendTotalSeriesIndex (series count of
        /// earlier series infos plus the series number); highlighted lines are drawn three pixels
        /// wider than this.
        /// </summary>
        protected internal int[] m_OriginalWidthArray;
        /// <summary>
        /// Area-series pen visibility captured at load, indexed like m_OriginalWidthArray, so
        /// SetLinesWidth can put it back once a line is no longer selected.
        /// </summary>
        protected internal bool[] m_OriginalAreaLinesPenVisible;
        protected internal int m_FirstCheckedLineGraph2;
        /// <summary>
        /// First series info shown; InitLegend resets it to 0, and SetOneSeriesInfoIndex can pin it
        /// together with m_SIIndexTo.
        /// </summary>
        protected internal int m_SIIndexFrom;
        /// <summary>
        /// Last series info shown, inclusive; -1 after InitLegend means no range until GetData
        /// picks one.
        /// </summary>
        protected internal int m_SIIndexTo;
        /// <summary>
        /// When true GetData keeps the current From/To pair instead of recomputing it; set by
        /// SetOneSeriesInfoIndex, or by GetData when the chart data does not show all data objects
        /// on the legend.
        /// </summary>
        protected internal bool m_UseOnlyOneSeriesInfo;
        protected internal TLra_LegendOnItemHint m_OnItemHint;
        protected internal TLra_LegendOnPopup m_OnLegendPopup;
        /// <summary>
        /// Filled by the OnLegendPopup handler in GridContextPopup; the copy-path and
        /// view-in-browser actions act only while it is true.
        /// </summary>
        protected internal bool m_FullPathExists;
        protected internal string m_FullPathBreakdown;
        /// <summary>
        /// Menu items created by AddBDMenu, kept together so ClearBDActions can remove them as a
        /// group.
        /// </summary>
        protected internal TComponentList m_BDControls;
        /// <summary>
        /// Chart forms this legend drives; only item 0 is ever read, and the list is cleared and
        /// refilled each time a document is set.
        /// </summary>
        protected internal TComponentList m_LinkedObjects;
        /// <summary>
        /// Gate for SyncListItemsToLinked: actions that change checks or focus set it, and the sync
        /// clears it before doing any work.
        /// </summary>
        protected internal bool m_NeedsSync;
        /// <summary>
        /// True during GetData; the selection and filter handlers return at once so the half-filled
        /// grid is not synced to the chart.
        /// </summary>
        protected internal bool m_GettingData;
        /// <summary>
        /// True while bulk check changes run in the data source, so GridViewSelectionChanged does
        /// not sync each intermediate state; the caller syncs once afterwards.
        /// </summary>
        protected internal bool m_ItemsBeingUpdated;
        protected internal TQGMemDataSourceLegend m_LegendMatrixDS;
        protected internal bool m_SortByColumnValuesAreFloats;
        /// <summary>
        /// Set only for the duration of a SortByColumnIndex call made through SortByColumnType, and
        /// reset to false right after it.
        /// </summary>
        protected internal bool m_CheckedLinesFirst;
        /// <summary>
        /// When true SyncActiveToSeries keeps selected lines active even if unchecked; set by
        /// SetSelectedMeasurement and cleared on focus changes and in SelectSeries.
        /// </summary>
        protected internal bool m_SelectedAlwaysActive;
        /// <summary>
        /// InitLegend sets it true; SyncCheckBoxesToLineInfo then re-checks the first previously
        /// checked line whenever the user has unchecked every row.
        /// </summary>
        protected internal bool m_ForceAtleastOneChecked;
        protected internal bool m_SaveOnInitLegend;
        /// <summary>
        /// -1 descending, 1 ascending, 0 no sort, the convention GetCxSortDirection translates for
        /// the grid.
        /// </summary>
        protected internal int m_SortDirection;

        #endregion

        #region constructors

        /// <summary>
        /// Both constructors only forward to the base view; the form's helpers and state are set up
        /// in FormCreate.
        /// </summary>
        public TLegendForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public TLegendForm(System.ComponentModel.Component AOwner, TLra_Chart Document) : base(AOwner, Document)
        {
        }

        #endregion constructors

        #region OnFormCreate + OnFormDestroy

        /// <summary>
        /// Creates the helpers the rest of the form assumes exist: the color manager, the TLineInfo
        /// list, the breakdown menu list, the linked-object list and the memory data source bound
        /// to GridView, then resets all legend state through InitLegend.
        /// </summary>
        public void FormCreate(Object Sender)
        {
            m_LegendUpdateCounter = 0;
            m_SaveOnInitLegend = true;
            ActionFindCorrMenuItem.Visible = Lra_Functions.bEnableSmartAnalysis;
            m_LegendColors = new TLegendColors(this);
            m_LinesInfoList = new TList();
            m_BDControls = new TComponentList();
            // The false argument keeps the list from owning the chart forms it holds, so clearing
            // it in SetDocument or ClearDocument does not free those forms.
            m_LinkedObjects = new TComponentList(false);
            m_LegendMatrixDS = TQGMemDataSourceLegend.CreateForView(GridView, true) as TQGMemDataSourceLegend;
            m_GridViewStateSaver = null;
            // InitLegend runs while m_GridViewStateSaver is still null, so its SaveGridSettings
            // call does nothing here.
            InitLegend();

            // Actions, popup menu and toolbar share one image list, so an image index set on an
            // action resolves to the same picture in every place it appears.
            ActionList.Images = global::BreakdownMgrData.Units.BreakdownMgrData.BreakdownMgrDataModule.ImageListForActions;
            PopupMenu.Images = ActionList.Images;
            ToolBar.Images = ActionList.Images;
            EnableDisableButtons();

            // The hint timer lasts at least three seconds: a HintHidePause of 2500 ms becomes
            // 3000, while 5000 is kept.
            TimerHint.Interval = (uint)Borland.Vcl.Units.Forms.Application.HintHidePause;
            if (TimerHint.Interval < 3000)
                TimerHint.Interval = 3000;
        }

        public void FormDestroy(Object Sender)
        {
            m_LegendMatrixDS.Free();
            Borland.Delphi.TObjectHelper.Free(m_HintWindow);
        }

        #endregion OnFormCreate + OnFormDestroy

        #region OnActions

        /// <summary>
        /// Builds a text table from the grid: a header line of column captions joined by the
        /// separator, then one line per record, for every record when selectAllItems is true or
        /// only for selected ones otherwise. Cells are read as display text by record index and
        /// column index. Any separator inside a cell is replaced by an underscore so each line
        /// keeps the same field count, e.g. with separator ';' the cell 'a;b' becomes 'a_b'. Each
        /// data cell, the last one included, is followed by the separator.
        /// </summary>
        public string BuildRowsExport(bool selectAllItems, string separator)
        {
            int i, i_0_, i_1_;
            StringBuilder stb = new StringBuilder();
            int iLastColumnIndex = GridView.ColumnCount - 1;
            for (i_0_ = 0, i_1_ = iLastColumnIndex + 1, i = i_0_; i != i_1_; i++)
            {
                stb.Append(GridView.get_Columns(i).Caption);
                if (i != iLastColumnIndex)
                    stb.Append(separator);
            }
            stb.AppendLine();

            int iCount;
            // Loops over record indexes 0 to count-1 of the data source; the same index goes to
            // IsRowSelected and to GetDisplayText.
            for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                if (selectAllItems || m_LegendMatrixDS.IsRowSelected(i))
                {
                    string TextInCell;
                    for (iCount = 0; iCount <= GridView.ColumnCount - 1; iCount++)
                    {
                        TextInCell = GridView.DataController.GetDisplayText(i, iCount);
                        if (TextInCell.IndexOf(separator) > -1)
                            TextInCell = TextInCell.Replace(separator, "_");
                        stb.Append(TextInCell);
                        stb.Append(separator);
                    }
                    stb.AppendLine();
                }
            }
            string sCsv = stb.ToString();
            return sCsv;
        }


        /// <summary>
        /// Asks for a target file starting in the result database folder, writes the whole legend
        /// as CSV using the current culture's list separator, then opens the written file with its
        /// associated program. Cancelling the dialog returns without writing; any exception from
        /// building, writing or opening is shown in an error message box instead of propagating.
        /// </summary>
        public void ActionExportToCsvExecute(Object Sender)
        {
            if (Chart != null)
            {
                TSaveDialog dlgSaveCsv;
                StreamWriter streamWrTstCsv;
                FileStream fsTstCsv;
                //
                try
                {
                    dlgSaveCsv = new TSaveDialog(this);
                    try
                    {
                        string sChartDir = Chart.GetChartDataObject().GetResultObj().ResultDBPath;
                        dlgSaveCsv.DefaultExt = "csv";
                        // The chart title passes through MakeFileNameValid before it becomes part
                        // of the proposed file name.
                        dlgSaveCsv.FileName = "Graph Legend - " + Lra_Functions.MakeFileNameValid(Chart.ChartTitle);
                        dlgSaveCsv.Filter = "CSV files|*.csv|All files|*.*";
                        dlgSaveCsv.InitialDir = sChartDir;
                        dlgSaveCsv.Title = "Export Legend data to CSV file";
                        dlgSaveCsv.Options = TOpenOptions.ofOverwritePrompt | TOpenOptions.ofHideReadOnly | TOpenOptions.ofNoChangeDir | TOpenOptions.ofPathMustExist | TOpenOptions.ofEnableSizing;
                        if (!dlgSaveCsv.Execute())
                            return;
                        string sCsv = this.BuildRowsExport(true,
                                System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
                        // FileMode.Create truncates an existing file; consent to overwrite comes
                        // from ofOverwritePrompt in the dialog options above.
                        fsTstCsv = new FileStream(dlgSaveCsv.FileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        try
                        {
                            // Encoding.UTF8 makes the writer emit a UTF-8 byte order mark at the
                            // start of the new file.
                            streamWrTstCsv = new System.IO.StreamWriter(fsTstCsv, System.Text.Encoding.UTF8);
                            try
                            {
                                streamWrTstCsv.WriteLine(sCsv);
                                streamWrTstCsv.Flush();
                            }
                            finally
                            {
                                streamWrTstCsv.Close();
                            }
                        }
                        finally
                        {
                            fsTstCsv.Close();
                        }
                        // Process.Start with a file path opens it through the shell's association
                        // for its extension.
                        System.Diagnostics.Process.Start(dlgSaveCsv.FileName);
                    }
                    finally
                    {
                        dlgSaveCsv.Free();
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "IXVEVO LoadRunner Analysis", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Uses tab separators so a paste into a spreadsheet splits into columns; Trim drops the
        /// trailing line break and outer whitespace. The true argument keeps the data on the
        /// clipboard after the application exits.
        /// </summary>
        public void CopyRowsToClipboard(bool selectAllItems)
        {
            string sCsv = this.BuildRowsExport(selectAllItems, LegendConstants.TAB);
            Clipboard.SetDataObject(sCsv.Trim(), true);
        }

        /// <summary>
        /// Copies the header plus only the selected records.
        /// </summary>
        public void ActionCopySelectedRowsExecute(Object Sender)
        {
            this.CopyRowsToClipboard(false);
        }

        /// <summary>
        /// Copies the header plus every record, whatever the selection.
        /// </summary>
        public void ActionCopyAllRowsExecute(Object Sender)
        {
            this.CopyRowsToClipboard(true);
        }

        /// <summary>
        /// Applies a filter-and-group-by on the linked chart form using the transaction part of
        /// each selected line's title. It needs a focused row and a linked form; on a breakdown
        /// form it runs only when the legend starts at series info 0.
        /// </summary>
        public void ActionFilterBySelectedExecute(Object Sender)
        {
            if (!(m_LegendMatrixDS.HasFocusedRow() && IsThereLinkedObject()))
                return;
            int i;
            TLra_ChartForm ChartForm;
            TStringList SelectedList;
            ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
            if ((!(ChartForm is TLra_BreakdownForm) || (m_SIIndexFrom <= 0)))
            {
                int i_0_, i_1_;
                TLineInfo LineInfo;
                int iPosSep;
                string sTitle;
                SelectedList = new TStringList();
                try
                {
                    for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
                    {
                        if (m_LegendMatrixDS.IsRecordSelected(i))
                        {
                            LineInfo = (TLineInfo)m_LegendMatrixDS.GetObject(i);
                            sTitle = LineInfo.Title;
                            // Pos is 1-based, so Substring(0, Pos - 1) keeps the text before the
                            // first colon: for 'Login:Home' Pos is 6 and the kept part is 'Login'.
                            // Titles without a colon are used whole.
                            iPosSep = Borland.Delphi.Units.System.Pos(":", sTitle);
                            if (iPosSep > 0)
                                sTitle = sTitle.Substring(0, iPosSep - 1);
                            SelectedList.Add(sTitle);
                        }
                    }
                    ChartForm.FilterGroupBySetEx(null, null, TFilterGroupBy.FilterAndGroupBy, SelectedList);
                }
                finally
                {
                    SelectedList.Free();
                }
            }
        }

        /// <summary>
        /// Refreshes action states just before the menu appears, so the menu reflects the selection
        /// at that moment.
        /// </summary>
        public void PopupMenuPopup(Object Sender)
        {
            EnableDisableButtons();
        }

        /// <summary>
        /// Checks the selected rows, then runs the fixed sync chain: check boxes into TLineInfo,
        /// activity into series, linked chart refresh, then action states. HideClick,
        /// ShowOnlySelectedClick, ShowAllClick and InvertVisibilityOfFocusedSeries share this
        /// pattern.
        /// </summary>
        public void ShowClick(Object Sender)
        {
            // m_ItemsBeingUpdated silences GridViewSelectionChanged while the data source changes;
            // the finally block clears it even if the data source throws, so later selection
            // events still sync.
            m_ItemsBeingUpdated = true;
            m_NeedsSync = true;
            try
            {
                m_LegendMatrixDS.SetAllSelectedAsChecked(true);
            }
            finally
            {
                m_ItemsBeingUpdated = false;
            }
            SyncCheckBoxesToLineInfo();
            SyncActiveToSeries();
            SyncLinkedObjects();
            EnableDisableButtons();
        }

        /// <summary>
        /// Unchecks the selected rows; with m_ForceAtleastOneChecked on, SyncCheckBoxesToLineInfo
        /// re-checks the first previously checked line if this left no row checked.
        /// </summary>
        public void HideClick(Object Sender)
        {
            m_ItemsBeingUpdated = true;
            m_NeedsSync = true;
            try
            {
                m_LegendMatrixDS.SetAllSelectedAsChecked(false);
            }
            finally
            {
                m_ItemsBeingUpdated = false;
            }
            SyncCheckBoxesToLineInfo();
            SyncActiveToSeries();
            SyncLinkedObjects();
            EnableDisableButtons();
        }

        /// <summary>
        /// Delegates to the data source's SetOnlySelectedAsChecked, then runs the same sync chain
        /// as ShowClick.
        /// </summary>
        public void ShowOnlySelectedClick(Object Sender)
        {
            m_ItemsBeingUpdated = true;
            m_NeedsSync = true;
            try
            {
                m_LegendMatrixDS.SetOnlySelectedAsChecked();
            }
            finally
            {
                m_ItemsBeingUpdated = false;
            }
            SyncCheckBoxesToLineInfo();
            SyncActiveToSeries();
            SyncLinkedObjects();
            EnableDisableButtons();
        }

        /// <summary>
        /// Passes true to SetAllAsChecked rather than the selection-based call used by ShowClick,
        /// then runs the same sync chain.
        /// </summary>
        public void ShowAllClick(Object Sender)
        {
            m_ItemsBeingUpdated = true;
            m_NeedsSync = true;
            try
            {
                m_LegendMatrixDS.SetAllAsChecked(true);
            }
            finally
            {
                m_ItemsBeingUpdated = false;
            }
            SyncCheckBoxesToLineInfo();
            SyncActiveToSeries();
            SyncLinkedObjects();
            EnableDisableButtons();
        }

        /// <summary>
        /// cell clicked
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="ACellViewInfo"></param>
        /// <param name="AButton"></param>
        /// <param name="AShift"></param>
        /// <param name="AHandled"></param>
        public void GridViewCellClick(TcxCustomGridTableView Sender, TcxGridTableDataCellViewInfo ACellViewInfo, TMouseButton AButton,
                TShiftState AShift, ref bool AHandled)
        {
            // AHandled stays false so the grid still performs its normal click handling. Work
            // happens only with a linked form, a chart document that has data, and a focused
            // record.
            AHandled = false;

            if (this.IsThereLinkedObject() && this.HasChartDocument()
                    && m_Document.GetChartDataObject() != null && !m_Document.GetChartDataObject().NoData
                    && m_LegendMatrixDS.GetFocusedRecordIndex() >= 0)
            {
                // ID 0 is taken as the check box column, the first one created in
                // BuildColumnsFromFirstSeriesInfo; a click there toggles the record's check and
                // syncs at once. A click in any other column on a breakdown form limited to one
                // series info sets the form's selected component to the focused line's title.
                int iItem = ACellViewInfo.Item.ID;
                int AIndex = ACellViewInfo.GridRecord.RecordIndex;
                if (iItem == 0) // col 0
                {
                    m_LegendMatrixDS.InvertChecked(AIndex, true);
                    this.SyncCheckBoxesToLineInfo();
                    this.SyncActiveToSeries();
                    this.SyncLinkedObjects();
                    EnableDisableButtons();
                }
                else
                {
                    TLra_ChartForm ChartForm;
                    ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
                    if (ChartForm is TLra_BreakdownForm && m_UseOnlyOneSeriesInfo)
                    {
                        (ChartForm as TLra_BreakdownForm).SelectedComponentStr =
                            (m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo).Title;
                    }
                }
            }
        }

        /// <summary>
        /// Posts the pending edit so the data source already holds the new check value, then syncs
        /// through SyncListItemsToLinked when a record is focused; that sync does work only if
        /// m_NeedsSync is set.
        /// </summary>
        public void GridViewCheckBoxColumnPropertiesChange(Object Sender)
        {
            if (GridView.DataController.IsEditing == true)
                GridView.DataController.Post();
            int FocusedRecordIndex = m_LegendMatrixDS.GetFocusedRecordIndex();
            if (FocusedRecordIndex >= 0)
                this.SyncListItemsToLinked();
        }

        /// <summary>
        /// Ignores selection events raised while data loads, rows are cleared or bulk check updates
        /// run; otherwise pushes the selection-driven highlighting to the chart and refreshes the
        /// actions.
        /// </summary>
        public void GridViewSelectionChanged(TcxCustomGridTableView Sender)
        {
            if (m_GettingData || m_Clearing || m_ItemsBeingUpdated)
                return;
            SyncListItemsToLinked();
            EnableDisableButtons();
        }

        /// <summary>
        /// Resets m_FullPathExists, then lets the OnLegendPopup handler, when assigned and a record
        /// is focused, report whether the focused title has a full path and fill
        /// m_FullPathBreakdown. The copy and view actions become visible only when a path came
        /// back.
        /// </summary>
        public void GridContextPopup(Object Sender, TPoint MousePos, ref bool Handled)
        {
            m_FullPathExists = false;
            int FocusedRecordIndex = m_LegendMatrixDS.GetFocusedRecordIndex();
            if (m_OnLegendPopup != null && FocusedRecordIndex >= 0)
                m_OnLegendPopup((m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo).Title,
                        ref m_FullPathExists, ref m_FullPathBreakdown);
            ActionViewPageInBrowser.Visible = m_FullPathExists;
            ActionCopyFullPath.Visible = m_FullPathExists;
        }

        /// <summary>
        /// Both path actions rely on m_FullPathExists from the last context popup; with no path
        /// they do nothing.
        /// </summary>
        public void menuCopyFullPathClick(Object Sender)
        {
            if (m_FullPathExists)
            {
                Borland.Vcl.Units.Clipbrd.Clipboard().AsText = m_FullPathBreakdown;
            }
        }
        public void menuViewPageInBrowserClick(Object Sender)
        {
            if (m_FullPathExists)
            {
                Lra_Functions.LaunchBrowser(m_FullPathBreakdown);
            }
        }

        /// <summary>
        /// Paints the check box cell background in the line's color: the record's column 0 string
        /// is parsed as an integer color, and a value that does not parse falls back to 0. ADone is
        /// left false, so the grid's default drawing stays enabled.
        /// </summary>
        public void GridViewCheckBoxColumnCustomDrawCell(TcxCustomGridTableView Sender, TcxCanvas ACanvas,
                        TcxGridTableDataCellViewInfo AViewInfo, ref bool ADone)
        {
            ADone = false;
            int iLineColor;
            TRect R = AViewInfo.EditBounds;
            // iLineColor holds the record index here; it is the row passed to GetStrValueXY.
            iLineColor = AViewInfo.GridRecord.RecordIndex;
            string sCellValue = (string)m_LegendMatrixDS.GetStrValueXY(iLineColor, 0);
            int icr;
            if (!Borland.Vcl.Units.SysUtils.TryStrToInt(sCellValue, out icr))
                icr = 0;
            ACanvas.Brush.Color = (TColor)icr;
            ACanvas.FillRect(R, null, false);
        }

        /// <summary>
        /// Space toggles the focused record's check through InvertVisibilityOfFocusedSeries; ' '
        /// converts to 32, the virtual-key code of the space bar.
        /// </summary>
        public void GridViewKeyUp(Object Sender, ref ushort Key, TShiftState Shift)
        {
            if (Key == ' ')
                InvertVisibilityOfFocusedSeries();
        }

        public void GridViewFocusedRecordChanged(TcxCustomGridTableView Sender, TcxCustomGridRecord APrevFocusedRecord,
                TcxCustomGridRecord AFocusedRecord, bool ANewItemRecordFocusingChanged)
        {

            Exception e;

            try
            {
                // m_NeedsSync is set before any early return, so the next SyncListItemsToLinked
                // call still updates the chart. The previous focused line goes back to its base
                // width, m_SelectedAlwaysActive is dropped so later syncs follow the check boxes
                // again, and the new line animates when animation is on. Any exception is logged
                // and swallowed, so a bad line mapping cannot break grid navigation.
                m_NeedsSync = true;
                if (!HasChartDocument())
                    return;
                if (m_Document.GetChartDataObject() == null)
                    return;
                if (m_Document.GetChartDataObject().NoData)
                    return;
                if (m_Clearing)
                    return;
                if (!(APrevFocusedRecord is null))
                {
                    TLineInfo LineInfo;
                    LineInfo = m_LegendMatrixDS.GetObject(APrevFocusedRecord.Index) as TLineInfo;
                    if (LineInfo != null)
                    {
                        TLra_SeriesInfo SeriesInfo;
                        TLra_Series match;
                        SeriesInfo = m_LegendSeriesInfoArray[LineInfo.SeriesInfoNum];
                        match = SeriesInfo.GetSeries(LineInfo.SeriesNum);
                        // The base width from m_OriginalWidthArray undoes the +3 highlight that
                        // SetLinesWidth or AnimateOneLine left on the line.
                        match.LineWidth = m_OriginalWidthArray[LineInfo.LegendTotalSeriesIndex];
                    }
                }
                this.m_SelectedAlwaysActive = false;
                AnimateOneLine();
            }
            catch (Exception ex)
            {
                e = ex;
                TLog.Log(TLog.Default, "TLegendForm.GridViewFocusedRecordChanged error: " + e.Message);
                return;
            }

        }

        /// <summary>
        /// Remembers which column type and direction the user sorted by, reading the column's sort
        /// order as it stands when the click arrives; column types come from the first shown series
        /// info. SortByColumnType and GetCxSortDirection later reuse these values.
        /// </summary>
        public void GridViewColumnHeaderClick(TcxGridTableView Sender, TcxGridColumn AColumn)
        {
            m_SortColumnType = m_LegendSeriesInfoArray[m_SIIndexFrom].GetColumnType(AColumn.Index);
            if (AColumn.SortOrder == TcxDataSortOrder.soDescending)
                m_SortDirection = -1;
            else
                m_SortDirection = 1;
        }

        /// <summary>
        /// After the grid's filter changes, checks exactly the records still visible and unchecks
        /// the rest, so filtering the legend also hides filtered-out lines on the chart; skipped
        /// during GetData. E.g. records 0 to 4 with a filter leaving 1 and 3: records 1 and 3
        /// become checked, and 0, 2 and 4 unchecked.
        /// </summary>
        public void GridViewDataControllerFilterChanged(Object Sender)
        {
            if (m_GettingData)
                return;
            int i;
            int i_0_, i_1_;

            List<int> SelectedRecords = new List<int>();
            try
            {
                for (i_0_ = 0, i_1_ = (int)GridView.ViewData.RecordCount, i = i_0_; i != i_1_; i++)
                    SelectedRecords.Add(GridView.ViewData.get_Records(i).RecordIndex);
                SetVisibleSeries(SelectedRecords);
            }
            finally
            {
                SelectedRecords.Clear();
            }
        }

        /// <summary>
        /// Shows a custom hint only for texts longer than 50 characters; shorter texts and pointer
        /// positions outside record cells hide it. The text comes from the OnItemHint handler when
        /// one is set and the row has a TLineInfo, otherwise from the hovered cell's value.
        /// </summary>
        public void GridViewMouseMove(Object Sender, TShiftState Shift, int X, int Y)
        {
            TcxCustomGridHitTest HitTest = GridView.GetHitTest(X, Y);
            if (!(HitTest is TcxGridRecordCellHitTest))
            {
                HideHintWindow();
                return;
            }
            TcxCustomGridRecord GridRecord;
            TLineInfo LineInfo;
            string sHint = null;
            GridRecord = (HitTest as TcxGridRecordCellHitTest).GridRecord;
            LineInfo = m_LegendMatrixDS.GetObject(GridRecord.RecordIndex) as TLineInfo;
            if (m_OnItemHint != null && !(LineInfo is null))
                m_OnItemHint(this, LineInfo.Title, ref sHint);
            else
                sHint = System.Convert.ToString(GridRecord.get_Values((HitTest as TcxGridRecordCellHitTest).Item.Index));
            if ((sHint == null ? 0 : sHint.Length) > 50)
                this.ShowHintWindow(sHint);
            else
                this.HideHintWindow();
        }

        /// <summary>
        /// Fires once after the interval set in FormCreate, at least 3000 ms, and hides the hint;
        /// ShowHintWindow restarts the timer each time it shows text.
        /// </summary>
        public void TimerHintTimer(Object Sender)
        {
            TimerHint.Enabled = false;
            HideHintWindow();
        }

        /// <summary>
        /// Opens the measurement properties popup on a left click in the rightmost 20 pixels of a
        /// measurement-column cell, only while fBDMsrShow is set. E.g. a cell with Right = 300
        /// reacts to X from 281 to 299; the popup box is placed at X 280, 3 pixels below the cell,
        /// 23 pixels wide, with a drop-down no wider than the form.
        /// </summary>
        public void GridViewMouseDown(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (fBDMsrShow && Button == TMouseButton.mbLeft && Sender is TcxGridSite)
            {
                TcxCustomGridHitTest HitTest = (Sender as TcxGridSite).ViewInfo.GetHitTest(X, Y);
                if (HitTest is TcxGridRecordCellHitTest)
                {
                    TcxGridRecordCellHitTest CellHitTest = HitTest as TcxGridRecordCellHitTest;
                    if (CellHitTest.Item.ID == 1) // Measurement column
                    {
                        int PosX = CellHitTest.Pos.X;
                        TRect CellBounds = CellHitTest.ViewInfo.Bounds;
                        int ButtonRight = CellBounds.Right;
                        int ButtonLeft = ButtonRight - 20;
                        if (PosX > ButtonLeft && PosX < ButtonRight)
                        {
                            InitBreakdownFrame(CellHitTest.GridRecord.RecordIndex);
                            boxMsrName.Properties.PopupWidth = Math.Min(Width, FrameMsrNameProps.Width);
                            boxMsrName.Left = ButtonLeft;
                            boxMsrName.Top = CellBounds.Bottom + 3;
                            boxMsrName.Width = 23;
                            boxMsrName.Visible = true;
                            boxMsrName.DroppedDown = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides the helper edit once its popup closes, so it shows only while the frame is dropped
        /// down.
        /// </summary>
        public void boxMsrNamePropertiesCloseUp(Object Sender)
        {
            boxMsrName.Visible = false;
        }

        /// <summary>
        /// Navigator buttons at indexes 12 and 13 store and jump back to a bookmarked record; other
        /// indexes get default handling. ADone becomes true only after jumping back, telling the
        /// grid the click is handled.
        /// </summary>
        public void GridViewNavigatorButtonsButtonClick(Object Sender, int AButtonIndex, ref bool ADone)
        {
            ADone = false;
            switch (AButtonIndex)
            {
                case 12:
                    fBookmarkRecordIndex = m_LegendMatrixDS.GetFocusedRecordIndex();
                    break;
                case 13:
                    // GetFocusedRecordIndex may store a negative value when nothing was focused at
                    // bookmark time, in which case this button falls through to default handling.
                    if (fBookmarkRecordIndex >= 0)
                    {
                        m_LegendMatrixDS.DeleteSelection();
                        m_LegendMatrixDS.SetRecordFocused(fBookmarkRecordIndex);
                        m_LegendMatrixDS.SetRecordSelected(fBookmarkRecordIndex);
                        ADone = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Moving a column marks the main form's chart as changed, so the new legend layout counts
        /// as a pending change.
        /// </summary>
        public void GridViewColumnPosChanged(TcxGridTableView Sender, TcxGridColumn AColumn)
        {
            MainUnitInf.MainFormObj.ChartChanged = true;
        }

        /// <summary>
        /// A sort change is treated like a column move: the main form's chart is marked as changed.
        /// </summary>
        public void SortingChanged(Object Sender)
        {
            MainUnitInf.MainFormObj.ChartChanged = true;
        }

        /// <summary>
        /// Opens the line configuration dialog for every legend line and applies its colors and
        /// scaling back to the series. On OK it may first leave standardized mode, writes each
        /// line's color and scale, may enter standardized mode at the end, then restores widths,
        /// rebuilds the legend with GetData and makes the linked chart form match the mode.
        /// </summary>
        public void ConfigureClick(Object Sender)
        {
            if (m_Document == null)
                return;
            bool bIsStd;
            TLra_SeriesInfo SeriesInfo;
            TLra_Series Series;
            TUIInfo UIInfo;
            bIsStd = false;
            TLegendLineDlg LegendLineDlg = new TLegendLineDlg(this);
            try
            {
                int Count;
                int i, i_0_, i_1_;
                TLineInfo ThisLineInfo;
                double[] fDbScale = null;
                int ScaleWidth;
                int j = 0;
                int k;
                Count = m_LegendMatrixDS.GetRecordCountEx();
                for (i_0_ = 0, i_1_ = Count - 1 + 1, i = i_0_; i != i_1_; i++)
                    LegendLineDlg.AddOneLine(m_LegendMatrixDS.GetObject(i) as TLineInfo);
                // In standardized mode each line's pre-standardization scale is collected in
                // record order, so fDbScale[i] belongs to dialog line i.
                if (m_Document.GetChartDataObject().StandardizedBool)
                {
                    fDbScale = new double[m_LegendMatrixDS.GetRecordCountEx()];
                    for (i_0_ = 0, i_1_ = Count - 1 + 1, i = i_0_; i != i_1_; i++)
                    {
                        ThisLineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                        j = ThisLineInfo.SeriesInfoNum;
                        k = ThisLineInfo.SeriesNum;
                        fDbScale[i] = m_Document.GetChartDataObject().SeriesInfoArray[j].SeriesList[k].SeriesScale.ScaleBeforeStandardized;
                    }
                    LegendLineDlg.SetForStandardized(fDbScale);
                }
                LegendLineDlg.ScaleStdRadio.Enabled = m_Document.GetChartDataObject().CheckIfToEnableStandardize();
                // ScaleWidth holds the index of the first selected record here; it stays 0 when
                // nothing is selected.
                ScaleWidth = 0;
                for (i_0_ = 0, i_1_ = (int)Count - 1 + 1, i = i_0_; i != i_1_; i++)
                {
                    if (m_LegendMatrixDS.IsRecordSelected(i))
                    {
                        ScaleWidth = i;
                        break;
                    }
                }
                LegendLineDlg.SelectLine(ScaleWidth);
                // The counter is raised before ShowModal and lowered in the finally block, so it
                // stays balanced on cancel, on the early return and on exceptions.
                Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                // Any result other than 1 (OK) leaves everything unchanged; the return still runs
                // the finally block that frees the dialog.
                if (LegendLineDlg.ShowModal() != 1)
                {
                    return;
                }
                m_NeedsSync = true;
                // Leaving standardized mode happens before the loop, so the scales below are set
                // on unstandardized chart data.
                if (LegendLineDlg.AtLeastOneAllowScaling() && LegendLineDlg.ScaleMode != TScaleMode.STANDARDIZED_MODE)
                    m_Document.GetChartDataObject().UnStandardize();
                for (i_0_ = 0, i_1_ = Count - 1 + 1, i = i_0_; i != i_1_; i++)
                {
                    ThisLineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                    ThisLineInfo.Color = (TColor)LegendLineDlg.GetColor(i);
                    SeriesInfo = m_LegendSeriesInfoArray[ThisLineInfo.SeriesInfoNum];
                    Series = SeriesInfo.GetSeries(ThisLineInfo.SeriesNum);
                    // ValueIndex below 0 marks a whole-series line; otherwise the line is one
                    // point, whose color may live in the ValueColor array, a reference series or
                    // the point's UI info. ValueColor is written only when the index is in range,
                    // and a reference series is preferred over the UI info when present.
                    if (ThisLineInfo.ValueIndex < 0)
                        Series.SeriesColor = ThisLineInfo.Color;
                    else
                    {
                        if (ThisLineInfo.ValueIndex < (Series.ValueColor != null ? Series.ValueColor.Length : 0))
                            Series.ValueColor[ThisLineInfo.ValueIndex] = ThisLineInfo.Color;
                        if (ThisLineInfo.ValueIndex < Series.RefSeriesList.Count && Series.RefSeriesList[ThisLineInfo.ValueIndex] != null)
                            Series.RefSeriesList[ThisLineInfo.ValueIndex].SeriesColor = ThisLineInfo.Color;
                        else
                        {
                            UIInfo = Series.get_PtPUIInfos(ThisLineInfo.ValueIndex);
                            if (UIInfo != null)
                                UIInfo.Color = ThisLineInfo.Color;
                        }
                    }
                    if (ThisLineInfo.AllowScaling)
                    {
                        if (LegendLineDlg.ScaleMode == TScaleMode.SCALE_1_MODE || LegendLineDlg.ScaleMode == TScaleMode.MIN_MAX_MODE)
                        {
                            // A scale that parses to 0 is replaced by 1: entering '0' stores
                            // FloatToStr(1) and applies factor 1 to the series.
                            ThisLineInfo.Scale = LegendLineDlg.GetScale(i);
                            if (Borland.Vcl.Units.SysUtils.StrToFloat(ThisLineInfo.Scale) == 0)
                                ThisLineInfo.Scale = Borland.Vcl.Units.SysUtils.FloatToStr(1);
                            SeriesInfo.SetScaleForSeries(ThisLineInfo.SeriesNum, Borland.Vcl.Units.SysUtils.StrToFloat(ThisLineInfo.Scale));
                        }
                    }

                    // Auto mode resets every series of every series info to scale 1 and then
                    // auto-scales each info; this runs once per scalable line, repeating the same
                    // full pass.
                    if (ThisLineInfo.AllowScaling && LegendLineDlg.ScaleMode == TScaleMode.AUTO_MODE)
                    {
                        TLra_SeriesInfo[] SeriesInfoArray = m_Document.GetChartDataObject().SeriesInfoArray;
                        for (j = 0; j <= (SeriesInfoArray != null ? SeriesInfoArray.Length : 0) - 1; j++)
                        {
                            if (m_Document.GetChartDataObject().SeriesInfoArray[j] != null)
                            {
                                for (k = 0; k <= (int)m_Document.GetChartDataObject().SeriesInfoArray[j].GetSeriesCount() - 1; k++)
                                    m_Document.GetChartDataObject().SeriesInfoArray[j].SetScaleForSeries(k, 1);
                                m_Document.GetChartDataObject().SeriesInfoArray[j].AutoScaleAllSeries();
                            }
                        }
                    }

                }


                // Standardizing comes last, after colors and scales are applied; bIsStd tells the
                // linked chart form below which mode to mirror.
                if (LegendLineDlg.AtLeastOneAllowScaling() && LegendLineDlg.ScaleMode == TScaleMode.STANDARDIZED_MODE)
                {
                    m_Document.GetChartDataObject().Standardize();
                    bIsStd = true;
                }
            }
            finally
            {
                LegendLineDlg.Free();
                Lra_Functions.NumOfOpenDialogsThroughShowModal--;
            }
            // The dialog is freed by now; rebuilding with GetData makes the grid show the colors
            // and scales just written into the series.
            this.RestoreOriginalLinesWidth();
            GetData();
            if (IsThereLinkedObject())
            {
                TLra_ChartForm ChartForm;
                ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
                if (bIsStd)
                    ChartForm.Standardize();
                else
                    ChartForm.UnStandardize();
            }
        }

        /// <summary>
        /// Lets the user choose legend columns. Current grid widths are first written back to
        /// m_LegendColumns so the dialog and any rebuild keep the user's sizing. Available columns
        /// come from the 'Available Columns' section of the general settings file as NumColumns
        /// plus a Name, Type and Width key per column, e.g. Column0Name, Column0Type, Column0Width.
        /// </summary>
        public void ColumnsClick(Object Sender)
        {
            int i;
            for (i = 0; i < (m_LegendColumns != null ? m_LegendColumns.Length : 0); i++)
                m_LegendColumns[i].ColumnWidth = GridView.get_Columns(i).Width;
            TLegendColumnsDlg LegendColumnsDlg = new TLegendColumnsDlg(this);
            try
            {
                for (i = 0; i < (m_LegendColumns != null ? m_LegendColumns.Length : 0); i++)
                    LegendColumnsDlg.AddCurrentLegendColumn(m_LegendColumns[i]);
                Lra_Functions.CheckGGeneralSettingsFile(false);
                if (Lra_Functions.GGeneralSettingsFile.SectionExists("Available Columns"))
                {
                    int NumColumns = Lra_Functions.GGeneralSettingsFile.ReadInteger("Available Columns", "NumColumns", 0);
                    // One TLegendColumn is filled and passed for every available entry, then freed
                    // after the loop.
                    TLegendColumn AvailableColumn = new TLegendColumn();
                    try
                    {
                        string sColumnKey;
                        for (i = 0; i < NumColumns; i++)
                        {
                            sColumnKey = "Column" + i.ToString();
                            AvailableColumn.ColumnName = Lra_Functions.GGeneralSettingsFile.ReadString("Available Columns", sColumnKey + "Name", "");
                            AvailableColumn.ColumnType = LraChart.ColumnTypeFromStr(Lra_Functions.GGeneralSettingsFile.ReadString("Available Columns", sColumnKey + "Type", ""));
                            AvailableColumn.ColumnWidth = Lra_Functions.GGeneralSettingsFile.ReadInteger("Available Columns", sColumnKey + "Width", 0);
                            LegendColumnsDlg.AddAvailableColumn(AvailableColumn);
                        }
                    }
                    finally
                    {
                        AvailableColumn.Free();
                    }
                }
                LegendColumnsDlg.CheckBasicColumns();
                Lra_Functions.NumOfOpenDialogsThroughShowModal++;
                try
                {
                    if (LegendColumnsDlg.ShowModal() == 1)
                    {
                        // On OK the chart's column list is emptied and rebuilt from the checked
                        // entries in dialog order.
                        Chart.SetLegendColumnsArrayLength(0);
                        for (i = 0; i < (LegendColumnsDlg.LegendColumns != null ? LegendColumnsDlg.LegendColumns.Length : 0); i++)
                        {
                            if (LegendColumnsDlg.IsColumnChecked(i))
                                Chart.AddColumnToLegendColumns(LegendColumnsDlg.LegendColumns[i]);
                        }
                        RestoreOriginalLinesWidth();
                        // The saved layout is cleared and the saver detached during GetData;
                        // SaveGridSettings and RestoreGridSettings both do nothing while it is
                        // null, so the old column layout is neither saved over nor reapplied to
                        // the new column set. The finally block reattaches the saver.
                        ClearGridSettingsRestorationData();
                        TQGridViewStateSaver SavedStateSaver = m_GridViewStateSaver;
                        m_GridViewStateSaver = null;
                        try
                        {
                            GetData();
                        }
                        finally
                        {
                            m_GridViewStateSaver = SavedStateSaver;
                        }
                    }
                }
                finally
                {
                    Lra_Functions.NumOfOpenDialogsThroughShowModal--;
                }
            }
            finally
            {
                LegendColumnsDlg.Free();
            }
        }

        /// <summary>
        /// On a breakdown form with a focused line, breaks down the first page entry whose text
        /// starts with the line's transaction name, the title part before the first colon. E.g.
        /// title 'Checkout:Total' gives 'Checkout', which matches an entry 'Checkout - page'
        /// because Pos returns 1.
        /// </summary>
        public void BreakDownClick(Object Sender)
        {
            if (!this.IsThereLinkedObject())
                return;
            int i, i_0_, i_1_;
            TLra_ChartForm ChartForm;
            TLra_BreakdownForm BreakdownForm;
            string Title;
            string TransactionName;
            int Pos;
            ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
            if (ChartForm is TLra_BreakdownForm && m_LegendMatrixDS.HasFocusedRow())
            {
                Title = (m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo).Title;
                BreakdownForm = ChartForm as TLra_BreakdownForm;
                Pos = Borland.Delphi.Units.System.Pos(":", Title);
                if (Pos > 0)
                    TransactionName = Title.Substring(0, Pos - 1);
                else
                    TransactionName = Title;
                for (i_0_ = 0, i_1_ = (int)BreakdownForm.PageComboBox.Items.Count, i = i_0_; i != i_1_; i++)
                {
                    if (Borland.Delphi.Units.System.Pos(TransactionName, BreakdownForm.PageComboBox.Items.get_Strings(i)) == 1)
                    {
                        BreakdownForm.BreakPage(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the web page breakdown for the focused line's title, if that row has a TLineInfo.
        /// </summary>
        public void WebPagesBreakdownForTransactionClick(Object Sender)
        {
            if (m_LegendMatrixDS.HasFocusedRow())
            {
                TLineInfo LineInfo = m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo;
                if (!(LineInfo is null))
                    GotoWebPageBreakdownForTransaction(LineInfo.Title);
            }
        }

        /// <summary>
        /// Focus on the selected measurement
        /// </summary>
        /// <param name="sMeasurementName"></param>
        public void SetSelectedMeasurement(string sMeasurementName)
        {
            // Looks for an exact, case-sensitive title match first; failing that, for a title
            // 'name:suffix' whose part before the colon equals the name. E.g. 'Login' matches
            // 'Login:Home' in the second pass because character 5 is ':' and the first five
            // characters are 'Login'. A match is focused with m_SelectedAlwaysActive on, keeping
            // it active even if unchecked; the sync runs whether or not a match was found.
            int i, i_0_, i_1_;
            TLineInfo LineInfo;
            int Index = -1;
            for (i_0_ = 0, i_1_ = System.Convert.ToInt32(m_LegendMatrixDS.GetRecordCountEx()), i = i_0_; i != i_1_; i++)
            {
                LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                if (string.CompareOrdinal(LineInfo.Title, sMeasurementName) == 0)
                {
                    Index = i;
                    break;
                }
            }
            int lenMsrName = (sMeasurementName == null) ? 0 : sMeasurementName.Length;


            if (Index < 0)
            {
                string msrName;
                string s;
                for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
                {
                    msrName = (m_LegendMatrixDS.GetObject(i) as TLineInfo).Title;
                    // The title must be longer than the name, which keeps the index lenMsrName
                    // inside the string.
                    if (lenMsrName < ((msrName == null) ? 0 : msrName.Length) && msrName[lenMsrName + 1 - 1] == ':')
                    {
                        s = msrName.Substring(0, lenMsrName);
                        if (string.CompareOrdinal(s, sMeasurementName) == 0)
                        {
                            Index = i;
                            break;
                        }
                    }
                }
            }

            if (Index != -1)
            {
                m_SelectedAlwaysActive = true;
                MakeOneLineSelectedAndFocused(Index);
            }
            this.SyncListItemsToLinked();
        }

        /// <summary>
        /// Turns the focused line into a flat series index across all series infos, counting series
        /// in order, and marks that chart series as clicked before running the linked form's
        /// FindCorr. E.g. infos with 3 and 4 series and a line at info 1, series 2 give 3 + 2 = 5.
        /// FindCorr runs even without a focused line, using whatever ChartSeriesClicked already
        /// held.
        /// </summary>
        public void FindCorrMenuItemClick(Object Sender)
        {
            if (IsThereLinkedObject())
            {
                int j, j_0_, j_1_;
                int i, i_0_, i_1_;
                TLineInfo LineInfo;
                int LegendIndex;
                bool found;
                TLra_ChartForm ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
                if (m_LegendMatrixDS.HasFocusedRow())
                {
                    LegendIndex = 0;
                    found = false;
                    LineInfo = m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo;
                    if (LineInfo is null)
                        return;
                    TLra_SeriesInfo[] SeriesInfoArray = m_Document.GetChartDataObject().SeriesInfoArray;
                    for (i_0_ = 0, i_1_ = (SeriesInfoArray != null ? SeriesInfoArray.Length : 0), i = i_0_; i != i_1_; i++)
                    {
                        for (j_0_ = 0, j_1_ = (int)m_Document.GetChartDataObject().SeriesInfoArray[i].GetSeriesCount(), j = j_0_; j != j_1_; j++)
                        {
                            if (LineInfo.SeriesInfoNum == i && LineInfo.SeriesNum == j)
                            {
                                found = true;
                                break;
                            }
                            LegendIndex++;
                        }
                        if (found)
                            break;
                    }
                    if (found)
                        ChartForm.ChartSeriesClicked = global::LraChartForm.Units.LraChartForm.InitIndexToChartSeries(LegendIndex, -1);
                }
                ChartForm.FindCorr(true);
            }
        }

        public void menuShowMeasDescClick(Object Sender)
        {
            if (this.IsThereLinkedObject())
            {
                // Focuses the series description window and points it at the focused line, or at
                // -1 when nothing is focused.
                MainUnitInf.MainFormObj.GetSeriesDescFrom().SetFocus();
                if (m_LegendMatrixDS.HasFocusedRow())
                    UpdateSeriesDesc(m_LegendMatrixDS.GetFocusedRecordIndex());
                else
                    UpdateSeriesDesc(-1);
            }
        }

        internal void EnableDisableButtons()
        {
            // Every action starts disabled and is then enabled case by case. Filter and
            // copy-selected need a focused row; copy-all and CSV export need a non-empty legend,
            // and an empty legend stops here.
            ActionShow.Enabled = false;
            ActionHide.Enabled = false;
            ActionShowOnlySelected.Enabled = false;
            ActionShowAll.Enabled = false;
            ActionConfigure.Enabled = false;
            ActionAnimate.Enabled = false;
            ActionColumns.Enabled = false;
            ActionBreakDown.Enabled = false;
            ActionBreakDown.Visible = false;
            ActionWebPagesBreakdownForTransaction.Enabled = false;
            ActionWebPagesBreakdownForTransaction.Visible = false;
            ActionFindCorrMenuItem.Enabled = false;
            ActionShowMeasDesc.Enabled = false;
            ActionFilterBySelected.Enabled = m_LegendMatrixDS.HasFocusedRow();
            bool bEmptyLegend = IsEmptyLegend();
            ActionCopyAllRows.Enabled = !bEmptyLegend;
            ActionExportToCsv.Enabled = !bEmptyLegend;
            ActionCopySelectedRows.Enabled = m_LegendMatrixDS.HasFocusedRow();
            if (bEmptyLegend)
                return;

            ActionShowMeasDesc.Enabled = IsMsrDescription();
            ActionWebPagesBreakdownForTransaction.Caption = LraConstants.WEB_PAGES_BREAKDOWN;
            // With check boxes: no focused row allows only Configure and Columns; exactly one
            // selected row also enables show, hide, show-only, show-all, animate, page breakdown
            // on web page breakdown charts, and the transaction pages action when its data exists;
            // several selected rows enable show or hide only when some selected row is unchecked
            // or checked.
            if (m_LegendMatrixDS.HasCheckBoxes)
            {
                if (m_LegendMatrixDS.GetRecordCountEx() >= 1)
                    m_NeedsSync = true;
                if (!m_LegendMatrixDS.HasFocusedRow())
                {
                    ActionConfigure.Enabled = true;
                    ActionColumns.Enabled = true;
                }
                else if (m_LegendMatrixDS.GetSelectedCount() == 1)
                {
                    if (m_Document.GetChartType() == TLra_ChartType.CT_WEB_PAGE_BREAKDOWN)
                    {
                        ActionBreakDown.Enabled = true;
                        ActionBreakDown.Visible = true;
                    }
                    if (m_LegendMatrixDS.HasCheckBoxes)
                    {
                        ActionShow.Enabled = !m_LegendMatrixDS.IsFocusedRecordChecked();
                        // Hide is enabled only while more than one box is checked, so the last
                        // visible line cannot be hidden from here: with two checked lines and the
                        // focused one checked, Hide is enabled; with one checked line it stays
                        // disabled.
                        if (CheckedBoxesCount() > 1)
                            ActionHide.Enabled = m_LegendMatrixDS.IsFocusedRecordChecked();
                        ActionShowOnlySelected.Enabled = true;
                        ActionShowAll.Enabled = true;
                    }
                    ActionConfigure.Enabled = true;
                    ActionAnimate.Enabled = true;
                    ActionColumns.Enabled = true;
                    if (CheckIfToEnableWebPagesBreakdownForTransaction())
                    {
                        ActionWebPagesBreakdownForTransaction.Visible = true;
                        ActionWebPagesBreakdownForTransaction.Enabled = true;
                        ActionWebPagesBreakdownForTransaction.Caption = LraConstants.WEB_PAGES_BREAKDOWN_FOR + "\"" +
                            (m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo).Title + "\"";
                    }
                }
                else
                {
                    if (m_LegendMatrixDS.HasCheckBoxes)
                    {
                        ActionShow.Enabled = AtLeastOneSelectedNotChecked();
                        if (CheckedBoxesCount() > 1)
                            ActionHide.Enabled = AtLeastOneSelectedChecked();
                        ActionShowOnlySelected.Enabled = true;
                        ActionShowAll.Enabled = true;
                    }
                    ActionConfigure.Enabled = true;
                    ActionAnimate.Enabled = true;
                    ActionColumns.Enabled = true;
                }
                // When the legend shows one series info other than the first, column configuration
                // and page breakdown are turned off again, overriding the branches above.
                if (m_UseOnlyOneSeriesInfo && m_SIIndexFrom > 0)
                {
                    ActionColumns.Enabled = false;
                    ActionBreakDown.Enabled = false;
                }
                ActionFindCorrMenuItem.Enabled = m_Document.GetChartDataObject().CheckIfToEnableFindCorr();
            }
            // Passes the index range strictly between the MenuItemBeginBD and MenuItemEndBD
            // markers, where AddBDMenu inserts breakdown items, to MenuItemSubVisible; reached
            // only for a non-empty legend.
            int BeginBDIndex = PopupMenu.Items.IndexOf(MenuItemBeginBD) + 1;
            int EndBDIndex = PopupMenu.Items.IndexOf(MenuItemEndBD) - 1;
            UIGeneralClasses.Units.UIGeneralClasses.MenuItemSubVisible(PopupMenu.Items, BeginBDIndex, EndBDIndex);
        }

        protected internal TcxDataSortOrder GetCxSortDirection()
        {
            TcxDataSortOrder Result;
            // Maps m_SortDirection to the grid's sort order: negative is descending, positive
            // ascending, and 0 no sort.
            if (m_SortDirection < 0)
                Result = TcxDataSortOrder.soDescending;
            else
                if (m_SortDirection > 0)
                    Result = TcxDataSortOrder.soAscending;
                else
                    Result = TcxDataSortOrder.soNone;
            return Result;
        }

        /// <summary>
        /// Are there lines selected and checked?
        /// </summary>
        protected internal bool AtLeastOneSelectedChecked()
        {
            // Combines HasFocusedRow and HasCheckedRow rather than testing rows one by one as
            // AtLeastOneSelectedNotChecked does.
            bool Result = m_LegendMatrixDS.HasFocusedRow() && m_LegendMatrixDS.HasCheckedRow();
            return Result;
        }

        /// <summary>
        /// Are there lines selected and not checked?
        /// </summary>
        protected internal bool AtLeastOneSelectedNotChecked()
        {
            int i, i_0_, i_1_;
            bool Result = false;
            // Stops at the first selected record whose check box is clear; returns false for an
            // empty legend.
            for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                if (m_LegendMatrixDS.IsRecordSelected(i) && (!m_LegendMatrixDS.GetChecked(i)))
                {
                    Result = true;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the count of the displayed and checked boxes
        /// </summary>
        protected internal int CheckedBoxesCount()
        {
            // EnableDisableButtons uses this count to keep Hide disabled when only one checked
            // line remains.
            int Result = m_LegendMatrixDS.GetCheckedCount();
            return Result;
        }

        #endregion OnActions

        #region Misc private functions

        /// <summary>
        /// Check if should enable the pages breakdown of transaction button in this context menu
        /// </summary>
        protected internal bool CheckIfToEnableWebPagesBreakdownForTransaction()
        {
            bool Result = false;
            // Only for breakdown charts whose data is a transaction breakdown graph: asks the
            // chart data whether the focused line's title has a web page breakdown.
            if (m_LegendMatrixDS.HasFocusedRow() && m_Document.GetChartType() == TLra_ChartType.CT_BREAKDOWN
                    && m_Document.GetChartDataObject().TransactionBreakdownGraph)
            {
                string TransName = (m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo).Title;
                Result = m_Document.GetChartDataObject().CheckWebPageBreakdownForTransaction(TransName);
            }
            return Result;
        }

        internal void InitBreakdownFrame(int aRecIndex = 0)
        {
            // An index of 0 or below is treated as no index and replaced by the focused record.
            // The frame is loaded with the line's series info, series and value index; a missing
            // line or series info leaves it unchanged.
            if (aRecIndex <= 0)
            {
                aRecIndex = m_LegendMatrixDS.GetFocusedRecordIndex();
            }
            if (aRecIndex >= 0)
            {
                TLineInfo LineInfo = GetObject(aRecIndex);
                if (LineInfo != null)
                {
                    TLra_SeriesInfo SeriesInfo = m_LegendSeriesInfoArray[LineInfo.SeriesInfoNum];
                    if (SeriesInfo != null)
                    {
                        TLra_Series Series = SeriesInfo.GetSeries(LineInfo.SeriesNum);

                        FrameMsrNameProps.SetSeries(SeriesInfo, Series, LineInfo.ValueIndex, new string[0]);
                    }
                }
            }
        }

        protected internal void BuildColumnsFromFirstSeriesInfo()
        {
            // Rebuilds the grid columns from the first shown series info's column definitions
            // inside an update bracket. Column 0 becomes a colored check box column when the data
            // source has check boxes, otherwise plain text; column 1 is a popup edit whose
            // ellipsis button shows only when BDMsrShow is set; the rest are plain text. Editing
            // is off in every column.
            LegendBeginUpdate();
            try
            {
                GridView.ClearItems();
                int iColCount;
                int i_0_;

                int i;

                TLra_SeriesInfo Ser = m_LegendSeriesInfoArray[m_SIIndexFrom];

                fBDMsrShow = Ser.DisplayOptions.BDMsrShow;

                m_NumOfColumns = Ser.LegendNumOfColumns;
                TLegendColumn[] OldColumns = m_LegendColumns;
                // Math.Max guards a negative column count; shrinking from 5 to 3 columns copies
                // the first three object references into the new array and leaves the other two
                // out.
                m_LegendColumns = new TLegendColumn[Math.Max(m_NumOfColumns, 0)];
                if (OldColumns != null)
                    Array.Copy(OldColumns, m_LegendColumns, Math.Min(OldColumns.Length, m_LegendColumns.Length));
                for (iColCount = 0, i_0_ = m_NumOfColumns - 1 + 1, i = iColCount; i != i_0_; i++)
                {
                    if (m_LegendColumns[i] == null)
                        m_LegendColumns[i] = new TLegendColumn();
                    // Existing TLegendColumn objects are reused and new ones created only for
                    // empty slots; each is then assigned from the series info's definition.
                    m_LegendColumns[i].Assign(Ser.LegendColumns[i]);
                    TcxGridColumn ItemCol;
                    ItemCol = GridView.CreateColumn();
                    ItemCol.Name = "Column" + Borland.Vcl.Units.SysUtils.IntToStr(i);
                    ItemCol.Caption = m_LegendColumns[i].ColumnName;
                    ItemCol.Width = m_LegendColumns[i].ColumnWidth;
                    ItemCol.Options.Editing = false;
                    if (i == 0) // checkbox column
                    {
                        if (m_LegendMatrixDS.HasCheckBoxes)
                        {
                            // The custom draw handler fills the cell with the line color stored in
                            // column 0 of the record.
                            ItemCol.OnCustomDrawCell = GridViewCheckBoxColumnCustomDrawCell;
                            ItemCol.PropertiesClassName = "TcxCheckBoxProperties";

                            (ItemCol.Properties as TcxCheckBoxProperties).Alignment = TAlignment.taLeftJustify;
                            (ItemCol.Properties as TcxCheckBoxProperties).OnChange = GridViewCheckBoxColumnPropertiesChange;
                        }
                        else
                        {
                            ItemCol.PropertiesClassName = "TcxTextEditProperties";
                            ItemCol.Properties.Alignment.Horz = TAlignment.taLeftJustify;
                        }
                    }
                    else if (i == 1) // Measurement column
                    {
                        ItemCol.PropertiesClassName = "TcxPopupEditProperties";
                        ItemCol.Options.ShowEditButtons = TcxGridItemShowEditButtons.isebAlways;
                        TcxEditButton b = ItemCol.Properties.Buttons.get_Items(0);
                        b.Kind = TcxEditButtonKind.bkEllipsis;
                        TcxEditButton a = b;
                        a.Visible = Ser.DisplayOptions.BDMsrShow;
                    }
                    else
                    {
                        ItemCol.PropertiesClassName = "TcxTextEditProperties";
                        ItemCol.Properties.Alignment.Horz = TAlignment.taLeftJustify;
                    }
                }
            }
            finally
            {
                LegendEndUpdate();
            }
        }

        protected internal void GetDataFromOneSeriesInfo(int aNumSeriesesBefore, int aSIIndex, bool aMultipleSeries)
        {
            TLineInfo NewLineInfo;
            // Sets (one series info) or appends (several) the series info's legend matrix into the
            // data source, then creates one TLineInfo per new record, held in m_LinesInfoList and
            // attached to the record. Records start at aNumSeriesesBefore, so with 4 earlier
            // series, record 6 maps to series 2 and LegendTotalSeriesIndex 6. For measurement
            // points every record maps to series 0 with the record index as value index, scaling
            // off.
            TLra_SeriesInfo SeriesInfo = m_LegendSeriesInfoArray[aSIIndex];
            int i, i_0_, i_1_;
            TLra_Series Series;
            bool Checked;
            int LegendTotalSeriesIndex;
            int SeriesNum;
            int LegendNumOfRows = SeriesInfo.LegendNumOfRows;
            m_NumOfRows += LegendNumOfRows;
            if (aMultipleSeries)
                m_LegendMatrixDS.AddLegendMatrix(SeriesInfo.LegendMatrix);
            else
                m_LegendMatrixDS.SetLegendMatrix(SeriesInfo.LegendMatrix);
            for (i_0_ = aNumSeriesesBefore, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i < i_1_; i++)
            {
                SeriesNum = i - aNumSeriesesBefore;
                int prefferedSeryesNumber = SeriesNum;
                if (SeriesInfo.DisplayType == TDisplayType.DPT_MEASUREMENT_POINTS)
                    prefferedSeryesNumber = 0;
                NewLineInfo = new TLineInfo();
                NewLineInfo.SeriesInfoNum = aSIIndex;
                NewLineInfo.SeriesNum = prefferedSeryesNumber;
                NewLineInfo.LegendTotalSeriesIndex = aNumSeriesesBefore + prefferedSeryesNumber;
                if (SeriesInfo.DisplayType == TDisplayType.DPT_MEASUREMENT_POINTS)
                {
                    NewLineInfo.ValueIndex = i;
                    NewLineInfo.AllowScaling = false;
                }
                else
                {
                    NewLineInfo.ValueIndex = -1;
                    NewLineInfo.AllowScaling = true;
                }
                m_LinesInfoList.Add(NewLineInfo);
                m_LegendMatrixDS.SetObject(i, NewLineInfo);

                Series = SeriesInfo.GetSeries(NewLineInfo.SeriesNum);
                // The initial check state comes from the series' own activity for that value
                // index, so the legend starts out matching what the chart already shows.
                Checked = Series.get_ValActives(NewLineInfo.ValueIndex);
                NewLineInfo.Checked = Checked;
                m_LegendMatrixDS.SetChecked(i, Checked, false);
                // Color and scale are read from the legend matrix by column type using SeriesNum,
                // not the adjusted series number; the color text is converted with StrToInt.
                string sHexColVal = SeriesInfo.GetMatrixValueByColumnType(SeriesNum, TColumnTypes.colType_Colour);
                NewLineInfo.Color = (TColor)Borland.Vcl.Units.SysUtils.StrToInt(sHexColVal);

                if (NewLineInfo.ValueIndex < 0)
                    NewLineInfo.Title = Series.Title;
                else
                    NewLineInfo.Title = Series.XLabel.get_Strings(NewLineInfo.ValueIndex);
                NewLineInfo.Scale = SeriesInfo.GetMatrixValueByColumnType(SeriesNum, TColumnTypes.colType_Scale);
                LegendTotalSeriesIndex = NewLineInfo.LegendTotalSeriesIndex;
                // Base width is set to 1 for each loaded series and the area pen state saved,
                // giving SetLinesWidth and AnimateOneLine their baseline.
                m_OriginalWidthArray[LegendTotalSeriesIndex] = 1;
                m_OriginalAreaLinesPenVisible[LegendTotalSeriesIndex] = Series.AreaLinesPenVisible;
            }
        }

        protected internal void AnimateOneLine()
        {
            // Pulses the focused line on the linked chart when animation is on: width steps down
            // from base+8 to base+4, syncing and repainting each step with a 50 ms sleep, then
            // settles at base+3. E.g. base 1 draws 9, 8, 7, 6, 5 and ends at 4, blocking the UI
            // thread about 250 ms. Breakdown forms animate the chart for m_SIIndexFrom, other
            // forms their main chart.
            if (!(Animate && IsThereLinkedObject()))
                return;
            int i, i_0_, i_1_;
            global::Chart.TChart ChartToAnimate;
            TLra_Series Series;
            TLineInfo LineInfo;
            TLra_SeriesInfo SeriesInfo;
            int Index;
            int AWidth, TeenOne;
            if (m_LegendMatrixDS.HasFocusedRow())
                Index = m_LegendMatrixDS.GetFocusedRecordIndex();
            else
                return;

            TLra_ChartForm ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
            if (ChartForm is TLra_BreakdownForm)
                ChartToAnimate = (ChartForm as TLra_BreakdownForm).GetTChart(m_SIIndexFrom);
            else
                ChartToAnimate = ChartForm.MainChart;
            if (ChartToAnimate != null)
            {
                LineInfo = m_LegendMatrixDS.GetObject(Index) as TLineInfo;
                SeriesInfo = m_LegendSeriesInfoArray[LineInfo.SeriesInfoNum];
                // Display types ordered before DPT_3D_BARS, plus column stacks, have a line width
                // to animate; other types are left untouched.
                if (SeriesInfo.DisplayType < TDisplayType.DPT_3D_BARS || SeriesInfo.DisplayType == TDisplayType.DPT_COLUMN_STACK)
                {
                    AWidth = m_OriginalWidthArray[LineInfo.LegendTotalSeriesIndex];
                    TeenOne = AWidth + 8;
                    i_0_ = TeenOne;
                    i_1_ = AWidth + 3 + 1;
                    Series = SeriesInfo.GetSeries(LineInfo.SeriesNum);
                    for (i = i_0_; i >= i_1_; i--)
                    {
                        Series.LineWidth = i;
                        m_Changed = true;
                        this.SyncLinkedObjects();
                        ChartToAnimate.Repaint();
                        Borland.Vcl.Units.SysUtils.Sleep(50);
                    }
                    if (ChartForm is TLra_BreakdownForm)
                        m_OriginalWidthArray[LineInfo.SeriesNum] = 1;
                    Series.LineWidth = AWidth + 3;
                }
            }

        }

        protected internal void SetLinesWidth(
                int ForceWidthSelectedValue = -1,
                int ForceWidthNOTSelectedValue = -1)
        {
            // Applies highlight widths to every record: a selected or focused line gets base width
            // +3 unless ForceWidthSelectedValue overrides it, others get the base width or
            // ForceWidthNOTSelectedValue. Area series instead hide their area lines pen while
            // selected and restore the saved state otherwise. Only real changes set m_Changed and
            // m_SelectedChanged. E.g. base 1 gives 4 selected and 1 unselected; SetLinesWidth(4,
            // 1) gives the same with fixed values.
            if (m_LegendSeriesInfoArray != null && m_LegendSeriesInfoArray.Length > 0)
            {
                TLineInfo LineInfo;
                int i, i_0_, i_1_;
                TLra_SeriesInfo MySeriesInfo;
                TLra_Series Series;
                int NewWidth;
                int FRI;
                bool ShouldBeVisible;
                FRI = m_LegendMatrixDS.GetFocusedRecordIndex();
                for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
                {
                    LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                    MySeriesInfo = m_LegendSeriesInfoArray[LineInfo.SeriesInfoNum];
                    // The loop stops, rather than skipping, at the first line whose series info is
                    // missing or has too few series, leaving later lines as they were.
                    if (MySeriesInfo == null || MySeriesInfo.GetSeriesCount() <= LineInfo.SeriesNum)
                        break;

                    if (MySeriesInfo.DisplayType < TDisplayType.DPT_3D_BARS || MySeriesInfo.DisplayType == TDisplayType.DPT_COLUMN_STACK)
                    {
                        if (IsRecordSelectedOrFocused(i, FRI))
                        {
                            if (ForceWidthSelectedValue == -1)
                                NewWidth = m_OriginalWidthArray[LineInfo.LegendTotalSeriesIndex] + 3;
                            else
                                NewWidth = ForceWidthSelectedValue;
                        }
                        else
                        {
                            if (ForceWidthNOTSelectedValue == -1)
                                NewWidth = m_OriginalWidthArray[LineInfo.LegendTotalSeriesIndex];
                            else
                                NewWidth = ForceWidthNOTSelectedValue;
                        }
                        Series = MySeriesInfo.GetSeries(LineInfo.SeriesNum);
                        if (Series.LineWidth != NewWidth)
                        {
                            m_SelectedChanged = true;
                            m_Changed = true;
                            Series.LineWidth = NewWidth;
                        }
                    }
                    else if (MySeriesInfo.DisplayType == TDisplayType.DPT_AREA)
                    {
                        if (IsRecordSelectedOrFocused(i, FRI))
                            ShouldBeVisible = false;
                        else
                            ShouldBeVisible = m_OriginalAreaLinesPenVisible[LineInfo.LegendTotalSeriesIndex];
                        Series = MySeriesInfo.GetSeries(LineInfo.SeriesNum);
                        if (Series.AreaLinesPenVisible != ShouldBeVisible)
                        {
                            m_SelectedChanged = true;
                            m_Changed = true;
                            Series.AreaLinesPenVisible = ShouldBeVisible;
                        }
                    }
                }
            }
        }

        private bool IsRecordSelectedOrFocused(int aRecordIndex, int aFocusedIndex)
        {
            // A focused record counts as selected even when the grid's selection does not include
            // it; callers read the focused index once before their loop.
            bool Result = (aRecordIndex == aFocusedIndex) || m_LegendMatrixDS.IsRecordSelected(aRecordIndex);
            return Result;
        }

        protected internal void SetChartSeriesClicked()
        {
            // Tells the linked chart form which chart series matches the focused line by scanning
            // its main chart series for one mapped to the same series info and series numbers. The
            // point index is passed only when the legend and point dimensions are equal and
            // non-empty, otherwise -1. Without a match, focus or data, the clicked series is reset
            // to (-1, -1); breakdown forms showing a later series info are left alone.
            if (IsThereLinkedObject())
            {
                int i, i_0_, i_1_;
                TIndexToMsr PIndexToMsr;
                TLineInfo LineInfo;
                TChartSeries ChartSeries;
                TLra_SeriesInfo SeriesInfo;
                TLra_ChartData ChartDataObj;
                int ChartSeriesIndex;
                TChartSeriesList ChartSeriesList;
                bool Found = false;
                TLra_ChartForm ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
                if (!(ChartForm is TLra_BreakdownForm) || m_SIIndexFrom <= 0)
                {
                    ChartDataObj = ChartForm.GetDocument().GetChartDataObject();
                    ChartSeriesList = ChartForm.MainChart.SeriesList;
                    if (m_LegendMatrixDS.HasFocusedRow() && !ChartDataObj.NoData)
                    {
                        if (m_LegendSeriesInfoArray.Length > 0)
                        {
                            LineInfo = m_LegendMatrixDS.GetFocusedLinkedObject() as TLineInfo;
                            SeriesInfo = m_LegendSeriesInfoArray[LineInfo.SeriesInfoNum];
                            ChartSeriesIndex = -1;
                            if (SeriesInfo.PointDims.Count > 0 && SeriesInfo.LegendDims.Equals(SeriesInfo.PointDims))
                                ChartSeriesIndex = LineInfo.ValueIndex;
                            for (i_0_ = 0, i_1_ = (int)ChartSeriesList.Count, i = i_0_; i != i_1_; i++)
                            {
                                ChartSeries = ChartSeriesList.get_Items(i);
                                PIndexToMsr = LraSeries.GetPIndexToMsrFromChartSeries(ChartSeries);
                                if (!(PIndexToMsr is null) && PIndexToMsr.SeriesInfoIndex == LineInfo.SeriesInfoNum && PIndexToMsr.SeriesIndex == LineInfo.SeriesNum)
                                {
                                    ChartForm.ChartSeriesClicked = global::LraChartForm.Units.LraChartForm.InitIndexToChartSeries(i, ChartSeriesIndex);
                                    ChartForm.OnSelectSeries(ChartSeries.Title);
                                    Found = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!Found)
                        ChartForm.ChartSeriesClicked = global::LraChartForm.Units.LraChartForm.InitIndexToChartSeries(-1, -1);
                }
            }
        }

        protected internal void MakeOneLineSelectedAndFocused(int Index)
        { 
                // Only moves focus; the current selection is left as it is.
                m_LegendMatrixDS.SetRecordFocused(Index);
        }

        protected internal void SyncCheckBoxesToLineInfo()
        {
            // Copies the grid's check states into each TLineInfo.Checked, setting m_Changed and
            // m_SavedChanged when any differ. The first pass runs before the copy, so it still
            // sees the previous TLineInfo states. E.g. lines A and B were checked and the user
            // unchecks both: A is checked again in the grid and stays visible.
            int i, i_0_, i_1_;
            TLineInfo LineInfo;
            int FirstIndexOfSelectedChecked = -1;
            bool AtLeastOneChecked = false;
            for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                if (LineInfo.Checked && FirstIndexOfSelectedChecked < 0)
                    FirstIndexOfSelectedChecked = i;
                if (m_LegendMatrixDS.GetChecked(i))
                    AtLeastOneChecked = true;
            }
            // in some cases there is a situation that we require to be at least
            // one selected in every case. if this flag is turned on
            // we take the checked on is found and set it as a checked in m_LegendMatrixDS
            // after that it will be synced as usual
            
            if ((m_ForceAtleastOneChecked == true)
                && (!AtLeastOneChecked && FirstIndexOfSelectedChecked >= 0))
            {
                m_LegendMatrixDS.SetChecked(FirstIndexOfSelectedChecked, true, true);
            }

            // Second pass: after any forced re-check, TLineInfo takes the grid's state for every
            // record.
            for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                if (LineInfo.Checked != m_LegendMatrixDS.GetChecked(i))
                {
                    m_SavedChanged = true;
                    m_Changed = true;
                    LineInfo.Checked = m_LegendMatrixDS.GetChecked(i);
                }
            }
        }

        protected internal void SyncActiveToSeries()
        {
            // Sets each line's active flag on its series for its value index and mirrors it into
            // the point's UI info for point lines. A line is active when checked, or when selected
            // while m_SelectedAlwaysActive is on. Only actual changes set m_Changed. An
            // out-of-range series info number throws and stops the loop partway.
            int i, i_0_, i_1_;
            TLineInfo LineInfo = default;
            bool Active;
            TLra_Series Series = default;
            TLra_SeriesInfo SeriesInfo;
            TUIInfo UIInfo;
            for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                LineInfo = (TLineInfo)m_LegendMatrixDS.GetObject(i);
                if (LineInfo.SeriesInfoNum >= (m_LegendSeriesInfoArray != null ? m_LegendSeriesInfoArray.Length : 0))
                    throw new Exception("Legend index is invalid");
                SeriesInfo = m_LegendSeriesInfoArray[LineInfo.SeriesInfoNum];
                Series = SeriesInfo.GetSeries(LineInfo.SeriesNum);

                if (m_SelectedAlwaysActive && m_LegendMatrixDS.IsRecordSelected(i))
                    Active = true;
                else
                    Active = m_LegendMatrixDS.GetChecked(i) == true;

                if (Series.get_ValActives(LineInfo.ValueIndex) != Active)
                {
                    Series.set_ValActives(LineInfo.ValueIndex, Active);
                    m_Changed = true;
                }

                if (LineInfo.ValueIndex >= 0)
                {
                    UIInfo = Series.get_PtPUIInfos(LineInfo.ValueIndex);
                    if (UIInfo != null)
                        UIInfo.Active = Active;
                }
            }
        }

        protected internal void SortByColumnIndex(int ColumnIndex)
        {
            // Out-of-range indexes are ignored; SortIndex 0 makes this column the grid's primary
            // sort key.
            if (ColumnIndex < 0 || ColumnIndex >= GridView.ColumnCount)
            {
                return;
            }
            GridView.get_Columns(ColumnIndex).SortIndex = 0;
        }

        /// <summary>
        /// Function selects one line for breakdown if required
        /// </summary>
        protected internal void SelectRelevantPageLineIfNeededForBreakdown()
        {
            // Runs outside COM server mode when the legend starts at series info 0 of
            // main-and-secondaries data with a path ID filter: finds the lines of series info 0
            // whose transaction breakdown component contains the filtered page, checks only those,
            // and draws them at width 4 against 1 for the rest. All base widths are reset to 1 and
            // the selection cleared first, even when no line matches.
            int pathID = 0;
            bool hasFilterLine = false;
            if (!Lra_Functions.COMServerMode)
            {
                int i, i_0_, i_1_;
                int j;
                TLineInfo LineInfo;
                TList PageCoordinates;
                TBreakdownComponent BDCForPage;
                TBreakdownComponent BDCForTran;
                TLra_ChartData ChartDataObj = m_Document.GetChartDataObject();
                if ((ChartDataObj is TLra_MainAndSecsData) && (m_SIIndexFrom == 0))
                {
                    // pathID starts at 0 and is filled by GetPathIDFilterIfAny; a negative result
                    // skips everything below.
                    ChartDataObj.GetPathIDFilterIfAny(ref pathID, ref hasFilterLine);
                    if (pathID >= 0)
                    {
                        BDCForPage = ChartDataObj.BDTree.Root.GetComponentByPathID(pathID);
                        if (BDCForPage != null)
                        {
                            int val;
                            PageCoordinates = new TList();
                            try
                            {
                                for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
                                {
                                    LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                                    if (LineInfo.SeriesInfoNum == 0)
                                    {
                                        // The series value at the line's value index is used as a
                                        // path ID to look up the transaction's breakdown
                                        // component.
                                        j = m_LegendSeriesInfoArray[m_SIIndexFrom].GetSeries(LineInfo.SeriesNum)[LineInfo.ValueIndex];
                                        BDCForTran = ChartDataObj.BDTree.Root.GetComponentByPathID(j);
                                        if ((BDCForTran != null) && (BDCForTran.GetComponentByPathID(pathID) != null))
                                            PageCoordinates.Add(i);
                                    }
                                }
                                this.LegendBeginUpdate();
                                try
                                {
                                    this.m_LegendMatrixDS.DeleteSelection();
                                    for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
                                        m_OriginalWidthArray[(m_LegendMatrixDS.GetObject(i) as TLineInfo).LegendTotalSeriesIndex] = 1;
                                    if (PageCoordinates.Count > 0)
                                    {
                                        m_LegendMatrixDS.SetAllAsChecked(false);
                                        for (i_0_ = 0, i_1_ = PageCoordinates.Count, i = i_0_; i != i_1_; i++)
                                        {
                                            val = (int)PageCoordinates.get_Items(i);
                                            m_LegendMatrixDS.SetChecked(val, true, false);
                                        }
                                        SetLinesWidth(4, 1);

                                        this.SyncCheckBoxesToLineInfo();
                                        this.SyncActiveToSeries();
                                        this.SyncLinkedObjects();
                                    }
                                }
                                finally
                                {
                                    LegendEndUpdate();
                                }
                            }
                            finally
                            {
                                PageCoordinates.Free();
                            }
                        }
                    }
                }
            }
        }


        protected internal void GotoWebPageBreakdownForTransaction(string TransName)
        {
            int i, i_0_, i_1_;
            TBreakdownComponent[] Components = default;
            int Pos;
            // Outside COM server mode, builds the breakdown tree on demand, collects every
            // component with the given name, and opens a transaction breakdown graph for the first
            // one that has pages; nothing opens if none has.
            if (!Lra_Functions.COMServerMode)
            {
                Pos = Borland.Delphi.Units.System.Pos(TransName, ":");
                if (Pos > 0)
                    TransName = TransName.Substring(0, Pos);
                Components = new TBreakdownComponent[0];
                if (m_Document.GetChartDataObject().BDTree == null)
                    m_Document.GetChartDataObject().CreateBreakdownTree();
                m_Document.GetChartDataObject().BDTree.Root.GetAllComponentsByName(TransName, ref Components);
                for (i_0_ = 0, i_1_ = (Components != null ? Components.Length : 0), i = i_0_; i != i_1_; i++)
                {
                    if (Components[i].TrxWithPages)
                    {
                        MainUnitInf.MainFormObj.CreateBreakDownTransactionGraph(Components[i].PathID);
                        break;
                    }
                }
            }
        }

        protected internal void SetOnItemHint(TLra_LegendOnItemHint InOnItemHint)
        {
            m_OnItemHint = InOnItemHint;
        }

        protected internal void UpdateSeriesDesc(int SelectedIndex)
        {
            // Acts only when the main form's description window exists: points it at the line's
            // series info, series and value index, or at -1, -1, -1 when there is no document or
            // the index is negative.
            if (MainUnitInf.MainFormObj != null && MainUnitInf.MainFormObj.IsSeriesDescFormExists())
            {
                if (HasChartDocument() && SelectedIndex >= 0)
                {
                    var LineInfo = m_LegendMatrixDS.GetObject(SelectedIndex) as TLineInfo;
                    MainUnitInf.MainFormObj.GetSeriesDescFrom().SetActiveMsr(LineInfo.SeriesInfoNum, LineInfo.SeriesNum, LineInfo.ValueIndex);
                }
                else
                    MainUnitInf.MainFormObj.GetSeriesDescFrom().SetActiveMsr(-1, -1, -1);
            }
        }

        protected internal void SyncLinkedObjects()
        {
            // Last step of every sync chain: when something changed and the form is not being
            // destroyed, asks the linked chart form to resync from the series infos. m_Changed is
            // cleared before that call, so a change flagged during the resync stays set for the
            // next call.
            if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) && IsThereLinkedObject())
            {
                TLra_ChartForm ChartForm = m_LinkedObjects.get_Items(0) as TLra_ChartForm;
                if (m_Changed)
                {
                    if (m_SavedChanged)
                        MainUnitInf.MainFormObj.ChartChanged = true;
                    m_Changed = false;
                    ChartForm.SyncChartAndLraSeriesInfo(false, false);
                }
            }
        }

        protected internal void SyncListItemsToLinked()
        {
            // Full sync for selection and focus changes: check states, series activity, line
            // widths, clicked series, series description, then the linked chart. m_NeedsSync is
            // cleared first, so any grid event raised by these steps finds it false and does not
            // start a nested sync.
            if (m_NeedsSync)
            {
                m_NeedsSync = false;
                this.SyncCheckBoxesToLineInfo();
                this.SyncActiveToSeries();
                this.SetLinesWidth();
                this.SetChartSeriesClicked();
                if (m_LegendMatrixDS.HasFocusedRow())
                    UpdateSeriesDesc(m_LegendMatrixDS.GetFocusedRecordIndex());
                else
                    UpdateSeriesDesc(-1);
                this.SyncLinkedObjects();
            }
        }

        protected internal bool IsThereLinkedObject()
        {
            // Only item 0 is looked at; a list whose first item is null counts as having no linked
            // object.
            bool Result = (m_LinkedObjects.Count > 0 && m_LinkedObjects.get_Items(0) != null);
            return Result;
        }

        protected internal void ShowSeriesOnChart(int aRecIndex, bool DoShow)
        {
        }

        protected internal bool GetAnimate()
        {
            // Animation state is stored only in ActionAnimate.Checked; InitLegend turns it off on
            // every reset.
            bool Result = ActionAnimate.Checked;
            return Result;
        }

        protected internal void SetAnimate(bool aValue)
        {
            ActionAnimate.Checked = aValue;
        }

        protected internal void InvertVisibilityOfFocusedSeries()
        {
            // Same pattern as ShowClick for the focused record only; with nothing focused no check
            // changes, yet the sync chain still runs.
            m_ItemsBeingUpdated = true;
            m_NeedsSync = true;
            try
            {
                int FocusedRecordIndex = m_LegendMatrixDS.GetFocusedRecordIndex();
                if (FocusedRecordIndex >= 0)
                    m_LegendMatrixDS.InvertChecked(FocusedRecordIndex, true);
            }
            finally
            {
                m_ItemsBeingUpdated = false;
            }
            SyncCheckBoxesToLineInfo();
            SyncActiveToSeries();
            SyncLinkedObjects();
            EnableDisableButtons();
        }

        protected internal void SetVisibleSeries(List<int> aList)
        {
            int i, i_0_, i_1_;
            bool found;
            // Checks exactly the record indexes found in aList and unchecks the rest, then syncs;
            // each record costs one linear IndexOf over the list.
            for (i_0_ = 0, i_1_ = (int)this.m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                found = aList.IndexOf(i) >= 0;
                m_LegendMatrixDS.SetChecked(i, found, true);
            }
            this.SyncCheckBoxesToLineInfo();
            this.SyncActiveToSeries();
            this.SyncLinkedObjects();
            EnableDisableButtons();
        }

        protected internal void ShowHintWindow(string aText)
        {
            string HintText;
            int SS;
            // Texts over 100 characters keep their first 20 characters, ' ... ', and a tail from
            // index SS - 81: for 150 characters that is indexes 0 to 19 and 69 to 149, 20 + 5 + 81
            // = 106 characters.
            HintText = aText;
            SS = (HintText == null) ? 0 : HintText.Length;
            if (SS - 100 > 0)
                HintText = HintText.Substring(0, 20) + " ... " + HintText.Substring(20 + SS - 100 - 1);
            // The window sits 16 pixels right of and below the cursor; the rectangle adds 5 and 2
            // pixels to the measured text width and height.
            int x = Borland.Vcl.Units.Controls.Mouse.CursorPos.X + 16,
                y = Borland.Vcl.Units.Controls.Mouse.CursorPos.Y + 16;
            // The hint window is created on first use and reused afterwards; FormDestroy frees it.
            if (m_HintWindow == null)
            {
                m_HintWindow = new THintWindow(this);
                m_HintWindow.Color = Borland.Vcl.Units.Forms.Application.HintColor;
            }
            int W = m_HintWindow.Canvas.TextWidth(HintText),
                H = m_HintWindow.Canvas.TextHeight(HintText);
            TRect r = Borland.Vcl.Units.Types.Rect(x, y, x + W + 5, y + H + 2);
            // Disabling before showing and enabling after restarts the countdown, so every new
            // hint gets the full interval.
            TimerHint.Enabled = false;
            m_HintWindow.ActivateHint(r, HintText);
            TimerHint.Enabled = true;
        }

        protected internal void HideHintWindow()
        {
            // Stops the timer and releases the window handle only when the hint is visible; the
            // window object itself is kept.
            TimerHint.Enabled = false;
            if (m_HintWindow != null && m_HintWindow.Visible)
                m_HintWindow.ReleaseHandle();
        }

        #endregion Misc private functions

        #region properties

        protected internal bool Animate
        {
            get
            {
                bool Result = this.GetAnimate();
                return Result;
            }
            set
            {
                this.SetAnimate(value);
            }
        }

        #endregion properties

        #region public functions

        protected internal void RestoreGridSettings()
        {
            // Writes the saved layout into GridView; does nothing without a saver.
            if (m_GridViewStateSaver != null)
                m_GridViewStateSaver.WriteToView(GridView);
        }

        public void SaveGridSettings()
        {
            // Reads the layout into the saver only when the grid has columns, so a cleared, empty
            // grid never overwrites a saved layout.
            if (m_GridViewStateSaver != null && GridView.ColumnCount > 0)
                m_GridViewStateSaver.ReadFromView(GridView);
        }

        public override void Destroy()
        {
            // Disposed_ makes repeated calls no-ops. ClearDocument runs only while the component
            // is not already in csDestroying; after that the helper objects and column definitions
            // are freed and the base destroy runs.
            if (!Disposed_)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
                    ClearDocument();

                m_LegendSeriesInfoArray = null;
                m_LegendColors.Free();
                m_LinesInfoList.Free();
                m_BDControls.Clear();
                m_BDControls.Free();
                m_LinkedObjects.Clear();
                m_LinkedObjects.Free();
                for (int i = 0; i < (m_LegendColumns != null ? m_LegendColumns.Length : 0); i++)
                    m_LegendColumns[i].Free();
                m_LegendColumns = null;

                m_OriginalWidthArray = null;
                m_OriginalAreaLinesPenVisible = null;
                base.Destroy();
                Disposed_ = true;
            }
        }


        public void SelectSeries(int SIInd, int SInd, int VInd)
        {
            // Selects every legend line mapped to the given series info and series, and for point
            // lines also the value index; whole-series lines match any VInd. The first match gets
            // focus. m_NeedsSync is cleared before the loop and set again after it, and one
            // SyncListItemsToLinked call follows.
            if (IsThereLinkedObject())
            {
                m_SelectedAlwaysActive = false;

                m_LegendMatrixDS.DeleteSelection();
                int i, i_0_, i_1_;
                TLineInfo LineInfo;
                bool Found;
                int FirstFoundRIndex = -1;
                m_NeedsSync = false;
                for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
                {
                    LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                    if (!(LineInfo is null))
                    {
                        Found = (LineInfo.SeriesInfoNum == SIInd && LineInfo.SeriesNum == SInd &&
                            (LineInfo.ValueIndex < 0 || LineInfo.ValueIndex == VInd));
                        if (Found)
                            m_LegendMatrixDS.SetRecordSelected(i);
                        if (FirstFoundRIndex < 0)
                        {
                            if (Found)
                            {
                                FirstFoundRIndex = i;
                                m_LegendMatrixDS.SetRecordFocused(i);
                            }
                        }
                    }
                }
                m_NeedsSync = true;
                SyncListItemsToLinked();
            }
        }

        /// <summary>
        /// Synchronized locks the instance for each accessor call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TLra_LegendOnItemHint get_OnItemHint()
        {
            TLra_LegendOnItemHint __temp_value = m_OnItemHint;
            return __temp_value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnItemHint(TLra_LegendOnItemHint InOnItemHint)
        {
            SetOnItemHint(InOnItemHint);
        }

        /// <summary>
        /// add replaces any existing handler instead of chaining, and remove clears the handler
        /// whatever delegate is passed.
        /// </summary>
        [Browsable(false)]
        public event TLra_LegendOnItemHint OnItemHint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnItemHint(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                set_OnItemHint(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TLra_LegendOnPopup get_OnLegendPopup()
        {
            TLra_LegendOnPopup __temp_value = m_OnLegendPopup;
            return __temp_value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLegendPopup(TLra_LegendOnPopup Value)
        {
            m_OnLegendPopup = Value;
        }

        /// <summary>
        /// Like OnItemHint, add replaces the single handler and remove clears it whatever delegate
        /// is passed.
        /// </summary>
        [Browsable(false)]
        public event TLra_LegendOnPopup OnLegendPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnLegendPopup(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                set_OnLegendPopup(null);
            }
        }

        public override TReturnCodes SetDocument(TLra_Document Document)
        {
            // Saves the old document's grid layout, restores widths on the linked chart and links
            // the active graph's chart form unless in COM server mode or on the summary. The new
            // document's state saver is picked up, then a chart document gets InitLegend and
            // GetData, and anything else clears the legend.
            TLog.Log(TLog.Default, "LEGEND - SetDocument for " + (Document != null ? Document.ChartTitle : "<null>"));
            TReturnCodes Result = TReturnCodes.SUCCESS_RC;
            m_SetDocumentActive = true;
            try
            {
                LegendBeginUpdate();
                SaveGridSettings();
                // When the same chart is set again, the series info array is refreshed before
                // RestoreOriginalLinesWidth walks the lines through it.
                if (ReferenceEquals(m_Document, Document) && m_Document is TLra_Chart)
                    m_LegendSeriesInfoArray = m_Document.GetChartDataObject().SeriesInfoArray;
                this.RestoreOriginalLinesWidth();

                m_LinkedObjects.Clear();
                if (!Lra_Functions.COMServerMode && (MainUnitInf.MainFormObj != null) && (MainUnitInf.MainFormObj.ActiveGraph != null) &&
                                             !ReferenceEquals(MainUnitInf.MainFormObj.ActiveGraph.Tag, MainUnitInf.MainFormObj.SummaryTag) && MainUnitInf.MainFormObj.ActiveGraph.Tag is TLra_ChartForm)
                    m_LinkedObjects.Add((MainUnitInf.MainFormObj.ActiveGraph.Tag) as TLra_ChartForm);
                m_Document = Document;

                if (m_Document != null)
                    m_GridViewStateSaver = ((TLra_ChartTemplate)(object)m_Document).GridViewStateSaver;
                else
                    m_GridViewStateSaver = null;

                if (m_Document is TLra_Chart)
                {
                    m_SaveOnInitLegend = false;
                    try
                    {
                        this.InitLegend();
                    }
                    finally
                    {
                        m_SaveOnInitLegend = true;
                    }

                    this.GetData();
                }
                else
                {
                    this.ClearDocument();
                    this.ClearGridSettingsRestorationData();
                }
            }
            finally
            {
                m_SetDocumentActive = false;
                LegendEndUpdate();
                TLog.Log(TLog.Default, "LEGEND - SetDocument - end");

            }
            return Result;
        }

        public TReturnCodes SetDocumentWithoutGetData(TLra_Document Document, TLra_ChartForm inChartForm)
        {
            // Links the given chart form under the same active-graph conditions as SetDocument and
            // resets the legend with InitLegend, but neither reads data nor swaps the grid state
            // saver; InitLegend's SaveGridSettings still runs with the current saver.
            TReturnCodes Result = TReturnCodes.SUCCESS_RC;

            this.RestoreOriginalLinesWidth();

            m_LinkedObjects.Clear();
            if (!Lra_Functions.COMServerMode && (MainUnitInf.MainFormObj != null) && (MainUnitInf.MainFormObj.ActiveGraph != null) &&
                                         !ReferenceEquals(MainUnitInf.MainFormObj.ActiveGraph.Tag, MainUnitInf.MainFormObj.SummaryTag) && MainUnitInf.MainFormObj.ActiveGraph.Tag is TLra_ChartForm)
                m_LinkedObjects.Add(inChartForm);
            m_Document = Document;
            this.InitLegend();
            return Result;
        }

        public void InitLegend()
        {
            // Resets the legend to an empty state: default sort by name ascending, no series info
            // range (0 to -1), animation off, and at-least-one-checked enforcement on. The layout
            // is saved first unless m_SaveOnInitLegend is off, and the data source is cleared with
            // true only when no update bracket is open.
            if (m_SaveOnInitLegend)
                SaveGridSettings();
            ClearItems();
            ClearColumns();
            m_LegendMatrixDS.Clear(m_LegendUpdateCounter <= 0);
            m_LegendSeriesInfoArray = null;
            m_FullPathExists = false;
            m_NumOfRows = 0;
            m_NumOfColumns = 0;
            Animate = false;
            for (int i = 0; i < (m_LegendColumns != null ? m_LegendColumns.Length : 0); i++)
                m_LegendColumns[i].Free();
            m_LegendColumns = null;
            m_SortDirection = 1;
            m_SortColumnType = TColumnTypes.colType_Name;
            m_OriginalWidthArray = null;
            m_OriginalAreaLinesPenVisible = null;
            m_SIIndexFrom = 0;
            m_SIIndexTo = -1;
            m_UseOnlyOneSeriesInfo = false;
            m_ForceAtleastOneChecked = true;
        }

        public override void ClearDocument()
        {
            // Widths are restored on the old chart only when it has data; then the linked form and
            // document are dropped, the legend reset, and the actions refreshed.
            if (this.HasChartDocument() && !m_Document.GetChartDataObject().NoData)
                this.RestoreOriginalLinesWidth();
            m_LinkedObjects.Clear();
            m_Document = null;
            InitLegend();
            EnableDisableButtons();
        }

        protected internal override void GetData()
        {
            TLog.Log(TLog.Default, "  LEGEND - SetDocument - start");

            // Loads the legend inside one update bracket: picks the series info range, decides on
            // check boxes, copies columns into the series infos, builds each legend matrix, sizes
            // the width arrays to the total series count, builds columns, then fills rows info by
            // info. Missing data, an empty series info or an exception in these steps clears the
            // document and returns.
            LegendBeginUpdate();
            try
            {
                m_GettingData = true;
                //save current grid state
                if (!this.m_SetDocumentActive)
                    this.SaveGridSettings();

                this.ClearItems();
                this.ClearColumns();
                if (!this.HasChartDocument() || m_Document.GetChartDataObject().NoData)
                {
                    this.ClearDocument();
                    return;
                }

                m_LegendSeriesInfoArray = m_Document.GetChartDataObject().SeriesInfoArray;
                int TotalSeriesCount;
                int i;
                TLra_SeriesInfo SeriesInfo;
                int SeriesInfoCount = (m_LegendSeriesInfoArray != null ? m_LegendSeriesInfoArray.Length : 0);
                // Without a pinned series info the range is either all series infos or only the
                // first one, depending on the chart data; in the second case
                // m_UseOnlyOneSeriesInfo stays set for later loads.
                if (!m_UseOnlyOneSeriesInfo)
                {
                    m_SIIndexFrom = 0;
                    if (m_Document.GetChartDataObject().IsShowAllDataObjectsOnLegend())
                        m_SIIndexTo = SeriesInfoCount - 1;
                    else
                    {
                        m_UseOnlyOneSeriesInfo = true;
                        m_SIIndexTo = 0;
                    }
                }
                if (m_SIIndexFrom > SeriesInfoCount - 1 || m_LegendSeriesInfoArray[m_SIIndexFrom] is null)
                {
                    this.ClearDocument();
                    return;
                }
                m_LegendMatrixDS.HasCheckBoxes = true;
                // Measurement points get check boxes only with one series info holding one series
                // that has points and uses per-value activity.
                if (m_LegendSeriesInfoArray[m_SIIndexFrom].DisplayType == TDisplayType.DPT_MEASUREMENT_POINTS)
                {
                    m_LegendMatrixDS.HasCheckBoxes = false;
                    if (SeriesInfoCount == 1 && m_LegendSeriesInfoArray[m_SIIndexFrom].GetSeriesCount() == 1
                         && (m_LegendSeriesInfoArray[m_SIIndexFrom].GetSeries(0).Count > 0 && m_LegendSeriesInfoArray[m_SIIndexFrom].GetSeries(0).ValActivesUsed))
                        m_LegendMatrixDS.HasCheckBoxes = true;
                }
                try
                {
                    this.Chart.CopyColumnsToSeriesInfos();
                }
                catch (Exception e)
                {
                    TLog.Log(TLog.Default, "Exception: Legend -> CopyColumnsToSeriesInfos : " + e.Message);
                    this.ClearDocument();
                    return;
                }
                try
                {
                    for (i = m_SIIndexFrom; i <= m_SIIndexTo; i++)
                    {
                        SeriesInfo = m_LegendSeriesInfoArray[i];
                        if (SeriesInfo.SeriesList.Count == 0 || SeriesInfo.GetSeries(0) == null)
                        {
                            this.ClearDocument();
                            return;
                        }
                        SeriesInfo.CreateLegendMatrix();
                    }
                }
                catch (Exception E)
                {
                    TLog.Log(TLog.Default, "Exception: Legend : " + E.Message);
                    this.ClearDocument();
                    return;
                }

                m_OriginalWidthArray = null;
                m_OriginalAreaLinesPenVisible = null;
                TotalSeriesCount = 0;
                for (i = m_SIIndexFrom; i <= m_SIIndexTo; i++)
                    TotalSeriesCount += m_LegendSeriesInfoArray[i].GetSeriesCount();
                m_OriginalWidthArray = new int[Math.Max(TotalSeriesCount, 0)];
                m_OriginalAreaLinesPenVisible = new bool[Math.Max(TotalSeriesCount, 0)];
                this.BuildColumnsFromFirstSeriesInfo();
                int NumSeriesesBefore = 0;
                // With two or more series infos the data source owns a combined matrix and rows
                // are appended to it.
                bool AtLeastTwoInfo = (m_SIIndexTo - m_SIIndexFrom > 0);
                if (AtLeastTwoInfo)
                {
                    m_LegendMatrixDS.Clear(false);
                    if (
                            !m_LegendMatrixDS.OwnMatrix)
                        m_LegendMatrixDS.OwnMatrix = true;
                }
                else
                    m_LegendMatrixDS.OwnMatrix = false; // the series info's own matrix: the legend only shows it
                // NumSeriesesBefore grows by each info's series count and becomes the offset for
                // SeriesNum and LegendTotalSeriesIndex; infos with 2 and 3 series start at 0 and
                // 2.
                for (int x = m_SIIndexFrom; x <= m_SIIndexTo; x++)
                {
                    GetDataFromOneSeriesInfo(NumSeriesesBefore, x, AtLeastTwoInfo);
                    NumSeriesesBefore += m_LegendSeriesInfoArray[x].GetSeriesCount();
                }
                m_FirstCheckedLine = 0;
                //Check existence of Web Pages Download Time column
                //if there is such a column than sort by download time (desc)
                m_FirstCheckedLineGraph2 = 0;
                for (i = 0; i <= (m_LegendColumns != null ? m_LegendColumns.Length : 0) - 1; i++)
                {
                    // A page download time column replaces the remembered sort with a descending
                    // sort on that column; otherwise the last sort type is kept, and true is
                    // passed for inCheckedLinesFirst.
                    if (m_LegendColumns[i].ColumnType == TColumnTypes.colType_PageDownloadTime)
                    {
                        m_SortDirection = -1;
                        m_SortColumnType = TColumnTypes.colType_PageDownloadTime;
                        break;
                    }
                }

                SortByColumnType(m_SortColumnType, true);
                // The page selection for breakdowns may override the check states just loaded from
                // the series.
                SelectRelevantPageLineIfNeededForBreakdown();
                EnableDisableButtons();
            }
            finally
            {
                try
                {
                    // In the finally block, so the saved layout is reapplied even after an early
                    // ClearDocument return.
                    this.RestoreGridSettings();
                }
                finally
                {
                    LegendEndUpdate();
                    m_GettingData = false;
                    TLog.Log(TLog.Default, "  LEGEND - SetDocument - end");
                }
            }
        }

        public void ConfigureMeasurementsFromViewMenu()
        {
            // View menu entry points reuse the click handlers with a null sender.
            this.ConfigureClick(null);
        }

        public void ShowMsrDescriptionFromViewMenu()
        {
            this.menuShowMeasDescClick(null);
        }

        public void ConfigureColumnsFromViewMenu()
        {
            this.ColumnsClick(null);
        }

        public void SetOneSeriesInfoIndex(int Index)
        {
            // Pins the legend to one series info for later GetData calls; an out-of-range index or
            // a missing document leaves the range unchanged, and nothing is shown until GetData
            // runs.
            if (this.HasChartDocument())
            {
                TLra_ChartData ChartData = m_Document.GetChartDataObject();
                if (ChartData != null && Index >= 0 && Index < ChartData.SeriesInfoCount)
                {
                    m_SIIndexFrom = Index;
                    m_SIIndexTo = Index;
                    m_UseOnlyOneSeriesInfo = true;
                }
            }
        }

        public void RestoreOriginalLinesWidth()
        {
            // Clears the selection and resets widths on the linked chart: main-and-secondaries
            // data forces width 1 everywhere, other data returns to base widths, where a
            // still-focused record counts as selected and keeps its +3. Errors are logged rather
            // than raised, so callers such as SetDocument carry on.
            if (IsThereLinkedObject())
                try
                {
                    m_LegendMatrixDS.DeleteSelection();
                    if (m_Document.GetChartDataObject() is TLra_MainAndSecsData)
                        SetLinesWidth(1, 1);
                    else
                        SetLinesWidth();
                    SetChartSeriesClicked();
                    SyncLinkedObjects();
                }
                catch (Exception E)
                {
                    TLog.Log(TLog.Default, E);
                }
        }

        public void SortByColumnType(TColumnTypes inColumnType, bool inCheckedLinesFirst = false)
        {
            int aColumnIndex;
            // Uses the first shown series info's column of that type; a type with no column leaves
            // sorting unchanged.
            aColumnIndex = m_LegendSeriesInfoArray[m_SIIndexFrom].FindColumnIndexForColumnType(inColumnType);
            if (aColumnIndex >= 0)
            {
                this.m_CheckedLinesFirst = inCheckedLinesFirst;
                this.SortByColumnIndex(aColumnIndex);
                this.m_CheckedLinesFirst = false;
            }
        }

        public bool IsEmptyLegend()
        {
            // True unless a linked form, a chart document with data and a first shown series info
            // all exist; the series info lookup is evaluated last, only when the earlier checks
            // pass.
            bool Result = !(IsThereLinkedObject() && HasChartDocument() && m_Document.GetChartDataObject() != null &&
                            m_Document.GetChartDataObject() != null && !m_Document.GetChartDataObject().NoData &&
                            m_LegendSeriesInfoArray[m_SIIndexFrom] != null);
            return Result;
        }

        public bool IsMsrDescription()
        {
            // True when any shown series info has descriptions; false for an empty legend.
            bool Result = false;
            if (!IsEmptyLegend())
            {
                for (int i = m_SIIndexFrom; i <= m_SIIndexTo; i++)
                    if (m_LegendSeriesInfoArray[i].HasDescribes())
                    {
                        Result = true;
                        break;
                    }
            }
            return Result;
        }

        public void AddBDMenu(TMenuItem From)
        {
            // Copies a menu and its direct children into the popup just before MenuItemEndBD,
            // tracking each new item in m_BDControls for ClearBDActions. Only one level is copied;
            // children without an action keep just their caption. A source menu with no children
            // adds nothing.
            if (From.Count == 0) return;
            TMenuItem NewItem;
            TMenuItem ParentItem = new TMenuItem(this);
            ParentItem.Action = From.Action;
            ParentItem.Caption = From.Caption;
            ParentItem.Hint = From.Hint;
            ParentItem.SubMenuImages = From.GetImageList();
            this.PopupMenu.Items.Insert(this.MenuItemEndBD.MenuIndex, ParentItem);
            m_BDControls.Add(ParentItem);
            int i, i_0_, i_1_;
            for (i_0_ = 0, i_1_ = From.Count, i = i_0_; i != i_1_; i++)
            {
                NewItem = new TMenuItem(this);
                NewItem.Action = From.get_Items(i).Action;
                if (NewItem.Action is null)
                    NewItem.Caption = From.get_Items(i).Caption;
                ParentItem.Add(NewItem);
                m_BDControls.Add(NewItem);
            }
        }

        public void ClearBDActions()
        {
            Workarounds.ClearComponentList(m_BDControls);
        }

        public void ClearItems()
        {
            // Empties the data source and frees every TLineInfo made by GetDataFromOneSeriesInfo,
            // with m_Clearing set so the grid handlers ignore events raised during the clear.
            m_Clearing = true;
            try
            {
                m_LegendMatrixDS.Clear(m_LegendUpdateCounter <= 0);
                for (int i = 0; i < m_LinesInfoList.Count; i++)
                    Borland.Delphi.TObjectHelper.Free(m_LinesInfoList.get_Items(i) as TLineInfo);
                m_LinesInfoList.Clear();
                m_NumOfRows = 0;
            }
            finally
            {
                m_Clearing = false;
            }
        }

        public void ClearColumns()
        {
            // Removes the grid columns and frees the column definitions inside an update bracket.
            this.LegendBeginUpdate();
            try
            {
                GridView.ClearItems();
                for (int i = 0; i < (m_LegendColumns != null ? m_LegendColumns.Length : 0); i++)
                    m_LegendColumns[i].Free();
                m_LegendColumns = null;
                m_NumOfColumns = 0;
            }
            finally
            {
                this.LegendEndUpdate();
            }
        }

        public void SetOriginalLineWidths(int[] LineWidths)
        {
            // Copies widths index by index up to the shorter of the two arrays: 5 base widths and
            // 3 given widths change only the first 3.
            for (int i = 0; i <= (m_OriginalWidthArray != null ? m_OriginalWidthArray.Length : 0) - 1; i++)
                if (i < (LineWidths != null ? LineWidths.Length : 0))
                    m_OriginalWidthArray[i] = LineWidths[i];
        }

        public void LegendBeginUpdate()
        {
            // Only the outermost call starts grid updates, and each call is paired with
            // LegendEndUpdate in a finally block. E.g. GetData's bracket raises the counter to 1
            // and BuildColumnsFromFirstSeriesInfo's raises it to 2 and back, without ending the
            // grid update.
            if (m_LegendUpdateCounter == 0)
            {
                GridView.BeginUpdate();
                Grid.BeginUpdate();
            }
            if (m_LegendUpdateCounter < 0)
                throw new Exception("Legend.LegendBeginUpdate - counter is less than zero");
            m_LegendUpdateCounter++;
        }

        public void LegendEndUpdate()
        {
            // Only the call that brings the counter back to 0 ends the grid updates; an unmatched
            // extra call drives it negative and throws.
            m_LegendUpdateCounter--;
            if (m_LegendUpdateCounter == 0)
            {
                GridView.EndUpdate();
                Grid.EndUpdate();
            }
            if (m_LegendUpdateCounter < 0)
                throw new Exception("Legend.LegendEndUpdate - counter is less than zero");
        }

        public int GetRecordCount()
        {
            int Result = (int)m_LegendMatrixDS.GetRecordCountEx();
            return Result;
        }

        public void SetRecordSelected(int aRecordIndex)
        {
            m_LegendMatrixDS.SetRecordSelected(aRecordIndex);
        }

        public void DeleteSelection()
        {
            m_LegendMatrixDS.DeleteSelection();
        }

        public TLineInfo GetObject(int aRecordIndex)
        {
            TLineInfo Result = m_LegendMatrixDS.GetObject(aRecordIndex) as TLineInfo;
            return Result;
        }

        public int FindRecordWithTitle(string aTitle)
        {
            // Exact ordinal title match; returns the first matching record index, or -1 when none
            // matches.
            int i, i_0_, i_1_;
            TLineInfo LineInfo;
            for (i_0_ = 0, i_1_ = (int)m_LegendMatrixDS.GetRecordCountEx(), i = i_0_; i != i_1_; i++)
            {
                LineInfo = m_LegendMatrixDS.GetObject(i) as TLineInfo;
                if ((LineInfo != null) && string.CompareOrdinal(LineInfo.Title, aTitle) == 0)
                    return i;
            }
            return -1;
        }

        public void SetLegendColor(TColor aColor)
        {
        }

        /// <summary>
        /// Exposes m_SortDirection with the -1, 0, 1 convention used by GetCxSortDirection.
        /// </summary>
        [Browsable(false)]
        public int SortDirection
        {
            get
            {
                int Result = m_SortDirection;
                return Result;
            }
            set
            {
                m_SortDirection = value;
            }
        }

        public void ClearGridSettingsRestorationData()
        {
            // Clears the current document's state saver, if there is one.
            if (m_GridViewStateSaver != null)
                m_GridViewStateSaver.Clear();
        }

        #endregion public functions
    }
}
