/*
 * Shows one chart's raw data as a grid, with copy, copy-all and save-to-Excel actions. The rows
 * come from an in-memory string-matrix data source, m_DS. FormCreate binds m_DS to GridView and
 * FormDestroy frees it, so m_DS is usable only between the two. The Notebook page records the
 * state: NoRawDataAvailable when there is no single-chart document, RawDataAvailable when the
 * source has no rows yet, and RawDataRetrieved once rows are loaded. GetData refills m_DS from the
 * chart's raw data object. From the RawDataAvailable page, PopulateRawData asks the active chart
 * form to fetch the data.
 */
using Borland.Delphi;

namespace RawDataFrm
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using cxGrid;
    using cxGridLevel;
    using cxGridTableView;
    using LraChart;
    using LraChartData;
    using LraChartForm;
    using ValdeRio;
    using LraSingleChartFrm;
    using LRView;
    using QGridMemoryDataSource;
    using System.ComponentModel;

    public partial class TRawDataForm : TLra_ChartView
    {
        public TPopupMenu PopupMenu;
        public TMenuItem mnuSaveAs;
        public TMenuItem Copy1;
        public TMenuItem pmnuCopy;
        public TNotebook Notebook;
        public TLabel lblNoRawData;
        public TLabel lblRetrieveRawData;
        public TToolBar ToolBar1;
        public TActionList ActionList;
        public TAction ActionCopy;
        public TToolButton btnCopy;
        public TAction ActionCopyAll;
        public TToolButton btnCopyAll;
        public TAction ActionSaveAs;
        public TToolButton btnSaveAs;
        public TcxGrid Grid;
        public TcxGridLevel GridLevel;
        public TcxGridTableView GridView;
        internal TQGMemDataSourceStr m_DS;

        public void lblRetrieveRawDataClick(object Sender)
        {
            PopulateRawData();
        }

        public void mnuSaveAsClick(object Sender)
        {
            // Without a chart document the chart's result object cannot be reached, so the dialog
            // is never shown.
            if (HasChartDocument() == false)
                return;
            TSaveDialog SaveDialog = new TSaveDialog(this);
            try
            {
                string FilePath = Chart.GetChartDataObject().GetResultObj().ResultDBPath;

                SaveDialog.DefaultExt = "xls";
                SaveDialog.FileName = "Raw Data - " + Lra_Functions.Units.Lra_Functions.MakeFileNameValid(Chart.ChartTitle);
                SaveDialog.Filter = "Excel files|*.xls";
                // The dialog opens in the folder given by the result database's path.
                SaveDialog.InitialDir = FilePath;
                SaveDialog.Title = LraConstants.Units.LraConstants.SELECT_RAW_DATA;
                SaveDialog.Options = TOpenOptions.ofOverwritePrompt | TOpenOptions.ofHideReadOnly;

                if (SaveDialog.Execute())
                {
                    // Exports what the grid shows, not m_DS directly, to the chosen file with
                    // progress shown. The exporter and the dialog are each freed in their own
                    // finally.
                    TGalratra_GridToExcel GridToExcel = new TGalratra_GridToExcel(Grid, true, 0);
                    try
                    {
                        GridToExcel.ShowProgress = true;
                        GridToExcel.ExportExcel(SaveDialog.FileName, true);
                    }
                    finally
                    {
                        GridToExcel.Free();
                    }
                }
            }
            finally
            {
                SaveDialog.Free();
            }
        }

        public void Copy1Click(object Sender)
        {
            // Over 10000 rows, the copy runs only if the prompt returns 6. At 10000 or fewer it
            // copies without asking. For example, 12000 rows with any other answer copies nothing.
            if (m_DS.GetRecordCountEx() > 10000 && Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.MSG_LARGE_CPY_CP, TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, -1) == 6)
            {
                CopyToClipBoard();
            }
            else if (m_DS.GetRecordCountEx() <= 10000)
            {
                CopyToClipBoard();
            }
        }

        public void CheckIfHasDoc(object Sender)
        {
            EnableDisableButtons();
        }

        public void FormCreate(object Sender)
        {
            // Creates the data source for GridView. It is freed in FormDestroy.
            m_DS = (TQGMemDataSourceStr)TQGMemDataSourceStr.__n5b3e2419adae53f3024c1aa6.Instance.CreateForView(GridView, true);
            // Starts with an empty matrix so the grid has nothing to show before GetData runs.
            m_DS.SetStrMatrix(null);

            Notebook.ActivePage = "NoRawDataAvailable";
            EnableDisableButtons();
        }

        public void pmnuCopyClick(object Sender)
        {
            // The rectangle gives column bounds in Left and Right and row bounds in Top and
            // Bottom. Both are passed as inclusive ranges.
            TRect Rect = m_DS.GetSelectedArea(GridView);
            CopyToClipBoardRange(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
        }

        public void FormDestroy(object Sender)
        {
            m_DS.Free();
        }

        internal void EnableDisableButtons()
        {
            bool hasChartArea = HasChartDocument();

            // All three actions follow whether a chart document exists, not whether rows are
            // loaded.
            ActionSaveAs.Enabled = hasChartArea;
            ActionCopyAll.Enabled = hasChartArea;
            ActionCopy.Enabled = hasChartArea;
        }

        internal bool GetGridDataLoaded()
        {
            bool result = (Notebook.ActivePage == "RawDataRetrieved");
            return result;
        }

        protected internal override void GetData()
        {
            // The finally block ends the update and refreshes the buttons even on the early return
            // below.
            GridBeginUpdate();
            try
            {
                // The old rows and grid columns are cleared first, so a failed or early exit
                // leaves the grid empty, not showing stale data.
                m_DS.Clear(false);
                ClearGrid();
                string[][] sarr = null;

                // Only single-chart data has a raw data object. Any other chart type shows the
                // no-data page.
                if (!HasChartDocument() || !(Chart.GetChartDataObject() is TLra_SingleChartData))
                {
                    Notebook.ActivePage = "NoRawDataAvailable";
                    return;
                }

                sarr = (Chart.GetChartDataObject() as TLra_SingleChartData).RawDataObj.GetRawData();

                m_DS.SetStrMatrix(sarr);
                // Columns are set up after the matrix is assigned, so they match its shape.
                m_DS.CustomizeColumns(GridView);
                if (m_DS.GetRecordCountEx() > 0)
                {
                    Notebook.ActivePage = "RawDataRetrieved";
                }
                else
                {
                    // An empty result leaves the page that offers to retrieve the raw data, which
                    // is what PopulateRawData checks for.
                    Notebook.ActivePage = "RawDataAvailable";
                }
            }
            finally
            {
                GridEndUpdate();
                EnableDisableButtons();
            }
        }

        protected internal void GridBeginUpdate()
        {
            // Begin and end updates are paired by GridBeginUpdate and GridEndUpdate, so calls must
            // stay balanced.
            Grid.BeginUpdate();
            GridView.BeginUpdate();
        }

        protected internal void GridEndUpdate()
        {
            Grid.EndUpdate();
            GridView.EndUpdate();
        }

        public void ClearGrid()
        {
            GridView.ClearItems();
        }

        public override void CopyToClipBoard()
        {
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
            {
                // Outside COM server mode, modes 4 and 5 bracket the copy on the main form, and
                // mode 5 is applied in the finally even if the copy fails.
                MainUnit.Units.MainUnit.MainForm.UpdateByMode(4);
            }
            try
            {
                // Copies the whole grid: columns 0 to count-1 and rows 0 to count-1. With no rows,
                // only the header line is copied.
                CopyToClipBoardRange(0, 0, m_DS.GetColumnCountEx() - 1, m_DS.GetRecordCountEx() - 1, true);
            }
            finally
            {
                if (!Lra_Functions.Units.Lra_Functions.COMServerMode)
                {
                    MainUnit.Units.MainUnit.MainForm.UpdateByMode(5);
                }
            }
        }

        /// <summary>
        /// Builds tab-separated text with a header line of column captions, then one line per row
        /// of display text, each ending in CRLF. All bounds are inclusive. For example, iLeft=1,
        /// iRight=2, iTop=0, iBottom=0 gives "Cap1\tCap2\r\nA\tB\r\n".
        /// </summary>
        public void CopyToClipBoardRange(int iLeft, int iTop, int iRight, int iBottom, bool bRefreshUI = false)
        {
            int To;
            int j;
            int LastRow;
            string S = "";

            To = iRight;
            j = iLeft;
            if (j <= To)
                do
                {
                    if (j == iLeft)
                    {
                        S = GridView.get_Columns(j).Caption;
                    }
                    else
                    {
                        S = S + "\t" + GridView.get_Columns(j).Caption;
                    }
                    j++;
                }
                while (j != To + 1);
            S = S + "\r\n";

            LastRow = iBottom;
            int k;
            for (k = iTop; k <= LastRow; k++)
            {
                string sSumOfRows = "";
                To = iRight;
                j = iLeft;
                // When iLeft is greater than iRight, each row adds only an empty line, matching
                // the empty header.
                if (j <= To)
                {
                    do
                    {
                        if (j == iLeft)
                        {
                            sSumOfRows = GridView.DataController.GetDisplayText(k, j);
                        }
                        else
                        {
                            sSumOfRows = sSumOfRows + "\t" + GridView.DataController.GetDisplayText(k, j);
                        }
                        j++;
                    }
                    while (j != To + 1);
                }

                S = S + sSumOfRows + "\r\n";
            }

            // Replaces the clipboard's text with the whole string at once.
            Clipbrd.Clipboard().AsText = S;
        }

        public bool IsEmptyGrid()
        {
            bool result = (m_DS.GetRecordCountEx() == 0);
            return result;
        }

        public void PopulateRawData()
        {
            // Acts only on the retrieve page. The fetch runs through the main form's active graph,
            // which must be a single-chart form for the cast to succeed.
            if (Notebook.ActivePage == "RawDataAvailable")
            {
                TLra_ChartForm Chart = MainUnit.Units.MainUnit.MainForm.ActiveGraph.Tag as TLra_ChartForm;
                ((TLra_SingleChartForm)Chart).ActionRawDataExecute(null);
            }
        }

        [Browsable(false)]
        public bool GridDataLoaded
        {
            get
            {
                bool result = GetGridDataLoaded();
                return result;
            }
        }

        public TRawDataForm(Component AOwner)
            : base(AOwner)
        {
        }

        public TRawDataForm(Component AOwner, TLra_Chart Document)
            : base(AOwner, Document)
        {
        }
    }
}
