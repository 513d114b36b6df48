/*
 * Shows a chart document's data as a table in a grid view that users can copy to the clipboard or
 * export to an Excel file. GetDataInternal picks series-info objects from the document's chart
 * data object according to the chart type and gathers their series into m_SeriesList. One of four
 * Add*DataToGrid methods then creates the columns and fills m_Matrix through the GMatrix indexer,
 * whose row numbers start at 1. The memory data source m_DS is bound to GridView and linked to
 * m_Matrix, and it supplies the row and column counts that the code reads back. Copy and save
 * actions are enabled from GridDataLoaded, which depends on the grid being visible. The auto-load
 * option is read from a settings file when the form is created and written back when it is
 * destroyed.
 */
using System.ComponentModel;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
namespace GridViewFrm
{
    [Borland.Delphi.TUnitNameAttribute("GridViewFrm")]
    public partial class TGridViewForm : LRView.TLra_ChartView
	{
        public TPopupMenu GridPopupMenu;
        public TMenuItem mnuSaveAs;
        public TMenuItem CopyMenu;
        public TMenuItem pmnuCopy;
        public TToolBar ToolBar;
        public TActionList ActionList;
        public TAction ActionCopy;
        public TToolButton btnCopy;
        public TAction ActionCopyAll;
        public TToolButton btnCopyAll;
        public TAction ActionSaveAs;
        public TToolButton btnSaveAs;
        public cxGridLevel.TcxGridLevel GridLevel;
        public cxGrid.TcxGrid Grid;
        public cxGridTableView.TcxGridTableView GridView;
        public TToolButton btnNull1;
        public TToolButton btnAutoLoad;
        /// <summary>
        /// Its Visible and Checked states come from the settings file in LoadAutoUpdateState, and
        /// together they decide whether GetData loads data automatically.
        /// </summary>
        public TAction Action_AutoLoadData;
        public TLabel labRetrieveGraphData;
        public TMenuItem mnuN1;
        public TMenuItem mnuLoadDataAutomatically;
        /// <summary>
        /// Series-info objects picked for the current load; null means nothing has been loaded
        /// since the last reset, and GetDataInternal clears it before each reload.
        /// </summary>
        internal LraSeries.TLra_SeriesInfo[] m_SeriesInfoArray;
        /// <summary>
        /// Data source created in FormCreate on GridView and linked to m_Matrix; row and column
        /// counts and record deletion go through it, and FormDestroy frees it.
        /// </summary>
        internal QGridMemoryDataSource.TQGMemDataSourceLegend m_DS;
        /// <summary>
        /// Cell storage behind the grid; its rows are 0-based, while the GMatrix indexer shifts
        /// every row by one.
        /// </summary>
        internal LegendMatrix.TCustomLegendMatrix m_Matrix;

        public void FormCreate(System.Object Sender)
        {
            // The matrix must exist before the data source is created and linked to it on the next
            // two lines.
            m_Matrix = new LegendMatrix.TCustomLegendMatrix();
            m_DS = new QGridMemoryDataSource.TQGMemDataSourceLegend(GridView, true);
            m_DS.SetLegendMatrix(m_Matrix);
            m_DS.HasCheckBoxes = false;
            // The saved auto-load state is applied before the buttons are first enabled or
            // disabled.
            LoadAutoUpdateState();
            EnableDisableButtons();
        }

        /// <summary>
        /// Asks for a target file, starting in the result database folder with a file name built
        /// from the chart title, then exports the whole grid to Excel; the finally blocks free the
        /// exporter and the dialog even if the export throws.
        /// </summary>
        public void mnuSaveAsClick(System.Object Sender)
        {
            ValdeRio.TGalratra_GridToExcel Grid_ = null;
            TSaveDialog SaveDialog1 = new TSaveDialog(this);
            try
            {
                // Read inside the try so that the dialog is still freed if the document or result
                // object lookup throws.
                string ReportPath = m_Document.GetChartDataObject().GetResultObj().ResultDBPath;
                SaveDialog1.DefaultExt = "xls";
                SaveDialog1.FileName = Lra_Functions.Units.Lra_Functions.MakeFileNameValid(((LraChart.TLra_Document)Chart).ChartTitle);
                SaveDialog1.Filter = "Excel files|*.xls";
                SaveDialog1.InitialDir = ReportPath;
                SaveDialog1.Title = (LraConstants.Units.LraConstants.SELECT_REPORT_FILENAME_AND_PATH_STR);
                // Asks before overwriting an existing file and hides the read-only checkbox.
                SaveDialog1.Options = TOpenOptions.ofOverwritePrompt | TOpenOptions.ofHideReadOnly;
                if (SaveDialog1.Execute())
                {
                    Grid_ = new ValdeRio.TGalratra_GridToExcel(Grid, false, ValdeRio.TGalratra_GridToExcel.TBackUpMethod.bmNone);
                    try
                    {
                        Grid_.ExportExcel(SaveDialog1.FileName, true);
                    }
                    finally
                    {
                        Grid_.Free();
                    }
                }
            }
            finally
            {
                SaveDialog1.Free();
            }
        }

        public void CopyMenuClick(System.Object Sender)
        {
            CopyToClipBoard();
        }

        public void CheckIfHasDoc(System.Object Sender)
        {
            EnableDisableButtons();
        }

        public void pmnuCopyClick(System.Object Sender)
        {
            // The selection rectangle's Left and Right are 0-based column indexes and Top and
            // Bottom are 0-based row indexes, as CopyToClipBoardRange expects.
            TRect SelectedArea = m_DS.GetSelectedArea(GridView);
            CopyToClipBoardRange(SelectedArea.Left, SelectedArea.Top, SelectedArea.Right, SelectedArea.Bottom);
        }

        public void FormDestroy(System.Object Sender)
        {
            // The data source refers to the matrix, so it is freed first; only the AutoLoad flag
            // is saved, and ShowAutoLoad is never written back.
            m_DS.Free();
            m_Matrix.Free();
            SaveAutoUpdateState();
        }

        public void labRetrieveGraphDataClick(System.Object Sender)
        {
            // The retrieve label is the manual way to load when automatic loading is off, because
            // it bypasses the flag checks in GetData.
            GetDataInternal();
        }
        /// <summary>
        /// Copy and save actions need a visible grid, but the retrieve label only needs a document,
        /// so the user can start a load whenever a chart is attached.
        /// </summary>
        internal void EnableDisableButtons()
        {
            bool GridDataLoaded;
            GridDataLoaded = this.GridDataLoaded;
            ActionSaveAs.Enabled = GridDataLoaded;
            ActionCopyAll.Enabled = GridDataLoaded;
            ActionCopy.Enabled = GridDataLoaded;
            labRetrieveGraphData.Enabled = HasChartDocument();
        }
        internal bool GetGridDataLoaded()
        {
            bool Result;
            // Visibility stands in for "loaded": GetDataInternal shows the grid in its finally
            // block even after an early return, so this can be true while the grid is empty.
            Result = HasChartDocument() && Grid.Visible;
            return Result;
        }
        protected internal override void GetData()
        {
            // Loads when the constructor flag is set, or when the auto-load action is both visible
            // and checked; otherwise it hides the grid, shows the retrieve label and clears the
            // grid within its own update bracket.
            if (m_LoadDataAlways || (Action_AutoLoadData.Visible && Action_AutoLoadData.Checked))
            {
                GetDataInternal();
            }
            else
            {
                ShowDataGrid(false);
                ClearGrid(true);
            }
        }
        /// <summary>
        /// The whole load runs inside one grid update bracket; every early return still reaches the
        /// finally block, which refreshes the buttons, ends the update and shows the grid.
        /// </summary>
        protected internal void GetDataInternal()
        {
            LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, "GRAPH DATA load info - start");
            GridBeginUpdate();
            try
            {
                int I, J;
                LRTypes.TLra_ChartType myType;
                LraSeries.TLra_SeriesInfo[] TempArray = null;
                // Earlier results are discarded only if a previous load filled the array;
                // ClearGrid gets false because the update bracket is already open.
                if (m_SeriesInfoArray != null)
                {
                    m_SeriesInfoArray = null;
                    m_SeriesList.Clear();
                    ClearGrid(false);
                }
                if (!(HasChartDocument()) || m_Document.GetChartDataObject().NoData)
                    return;
                myType = m_Document.GetChartType();
                // Custom-data charts get no table, and the grid is still shown with no columns.
                if (myType == LRTypes.TLra_ChartType.ctCustomData)
                    return;
                TempArray = m_Document.GetChartDataObject().SeriesInfoArray;
                if (TempArray == null || TempArray.Length == 0)
                    return;
                // A null first entry would break the dispatch below, which always reads
                // m_SeriesInfoArray[0].
                if (m_Document.GetChartDataObject().SeriesInfoArray[0] == null)
                    return;
                // Relies on the order of the chart-type enum: types before ctHistogram, types from
                // ctPareto up to but not including ctMultiDisp, and ctPolar show only the first
                // series-info object of the chart data.
                if ((myType < LRTypes.TLra_ChartType.ctHistogram) || ((myType >= LRTypes.TLra_ChartType.ctPareto) && (myType < LRTypes.TLra_ChartType.ctMultiDisp)) || (myType == LRTypes.TLra_ChartType.ctPolar))
                {
                    // Resizing from null creates a one-element array; if the indexed read throws,
                    // that array keeps a null element, and the next load clears it because the
                    // array is non-null.
                    Array.Resize(ref m_SeriesInfoArray, 1);
                    try
                    {
                        m_SeriesInfoArray[0] = m_Document.GetChartDataObject()[0];
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    for (I = 0; I <= m_SeriesInfoArray[0].GetSeriesCount() - 1; I++)
                    {
                        m_SeriesList.Add(m_SeriesInfoArray[0].GetSeries(I));
                    }
                }
                else if (myType == LRTypes.TLra_ChartType.ctMultiDisp)
                {
                    // Multi-display charts take their series from the chart data object's index 1
                    // rather than index 0.
                    Array.Resize(ref m_SeriesInfoArray, 1);
                    try
                    {
                        m_SeriesInfoArray[0] = m_Document.GetChartDataObject()[1];
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    for (I = 0; I <= m_SeriesInfoArray[0].GetSeriesCount() - 1; I++)
                    {
                        m_SeriesList.Add(m_SeriesInfoArray[0].GetSeries(I));
                    }
                }
                else
                {
                    try
                    {
                        // All other types copy every series-info object, and their series are
                        // appended in array order; the column builders depend on that order to
                        // match series with their owners.
                        TempArray = m_Document.GetChartDataObject().SeriesInfoArray;
                        Array.Resize(ref m_SeriesInfoArray, TempArray != null ? TempArray.Length : 0);
                        for (I = 0; I < m_SeriesInfoArray.Length; I++)
                        {
                            m_SeriesInfoArray[I] = TempArray[I];
                        }
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    for (I = 0; I < m_SeriesInfoArray.Length; I++)
                    {
                        for (J = 0; J <= m_SeriesInfoArray[I].GetSeriesCount() - 1; J++)
                        {
                            m_SeriesList.Add(m_SeriesInfoArray[I].GetSeries(J));
                        }
                    }
                }
                // Correlation and multi-display charts have their own layouts; otherwise the first
                // series-info object alone decides whether the X axis is continuous.
                if (myType == LRTypes.TLra_ChartType.ctCorrelation)
                    AddCorrelationDataToGrid();
                else if (myType == LRTypes.TLra_ChartType.ctMultiDisp)
                    AddMultiDispDataToGrid();
                else if (m_SeriesInfoArray[0].HasContinuousAxis)
                    AddContinuousDataToGrid(true);
                else
                    AddNonContinuousDataToGrid();
            }
            finally
            {
                EnableDisableButtons();
                GridEndUpdate();
                ShowDataGrid(true);
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, "GRAPH DATA load info - end");
            }
        }
        protected internal void ShowDataGrid([In] bool DoShow)
        {
            // The grid and the retrieve label are never visible together, and buttons are
            // refreshed because GridDataLoaded reads Grid.Visible.
            Grid.Visible = DoShow;
            labRetrieveGraphData.Visible = !DoShow;
            EnableDisableButtons();
        }
        /// <summary>
        /// Pass true when no update bracket is open yet, and false when the caller has already
        /// opened one.
        /// </summary>
        protected internal void ClearGrid([In] bool DoUpdate)
        {
            if (DoUpdate)
            {
                GridBeginUpdate();
            }
            try
            {
                m_DS.Clear(true);
                // Re-links the matrix after the data source is cleared, then removes all columns
                // so the next builder starts at column 0.
                m_DS.SetLegendMatrix(m_Matrix);
                GridView.ClearItems();
            }
            finally
            {
                if (DoUpdate)
                {
                    GridEndUpdate();
                }
            }
        }
        /// <summary>
        /// Column 0 holds measurement titles as row labels and each series gets column I+1; for
        /// example, two series of five points give a 5 x 3 matrix, filled through indexer rows 1 to
        /// 5.
        /// </summary>
        protected internal void AddNonContinuousDataToGrid()
        {
            int I, J;
            LraSeries.TLra_Series V;
            int II, K, P;
            LraChartData.TLra_ChartData Q;
            LraSeries.TLra_SeriesInfo W;
            int X, Z;
            string Y;
            string U;
            Q = m_Document.GetChartDataObject();
            AddGridColumn(Q.FirstGraphDataColumnName);
            P = 0;
            II = 0;
            if (m_SeriesInfoArray != null && m_SeriesInfoArray.Length > 0)
                W = m_SeriesInfoArray[0];
            else
                W = null;
            // The row count comes from the first series only; longer series write past it and
            // shorter ones leave gaps.
            X = ((LraSeries.TLra_Series)m_SeriesList.get_Items(0)).Count;
            K = m_SeriesList.Count;
            Z = K + 1;
            m_Matrix.SetSize(X, Z);
            for (I = 0; I <= K - 1; I++)
            {
                V = ((LraSeries.TLra_Series)m_SeriesList.get_Items(I));
                // The axis title always comes from the first series-info object, and it replaces
                // the series title only when there is exactly one series.
                U = m_SeriesInfoArray[0].GetAxisTitle(LRTypes.TAxes.axTime);
                if (K == 1 && !string.IsNullOrEmpty(U))
                    Y = U;
                else
                    Y = V.Title;
                AddGridColumn(Y);
                for (J = 0; J <= V.Count - 1; J++)
                {
                    // Column 0 is rewritten for each series with titles from the series-info
                    // object that owns it, so the last owner's titles remain.
                    this[J + 1, 0] = W.GetMeasurementTitle(V, J);
                    this[J + 1, I + 1] = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(V.YValues[J], 6, 3);
                }
                // II counts the series taken from the current owner W; after W.GetSeriesCount()
                // series, P moves on to the next owner, and the loop stops when none is left.
                II = II + 1;
                if (II >= W.GetSeriesCount())
                {
                    II = 0;
                    P = P + 1;
                    if (P < m_SeriesInfoArray.Length)
                        W = m_SeriesInfoArray[P];
                    else
                        break;
                }
            }
        }
        /// <summary>
        /// Fills nothing unless the data is multi-display with at least two data objects, at least
        /// one series, and a first series with at least one X label.
        /// </summary>
        protected internal void AddMultiDispDataToGrid()
        {
            int I, N;
            TStringList Strings = null;
            int J, K, L;
            LraChartData.TLra_ChartData P;
            P = m_Document.GetChartDataObject();
            if (P is LraChartData.TLra_MultiDispData)
            {
                LraChartData.TLra_MultiDispData MultiDispData = P as LraChartData.TLra_MultiDispData;
                LraChartData.TLra_SingleChartData ChartData;
                int K1, N1;
                if (MultiDispData.DataObjects != null && MultiDispData.DataObjects.Length >= 2)
                {
                    if (m_SeriesList.Count >= 1)
                    {
                        if (((LraSeries.TLra_Series)m_SeriesList.get_Items(0)).XLabel.Count >= 1)
                        {
                            ChartData = MultiDispData.DataObjects[1] as LraChartData.TLra_SingleChartData;
                            Strings = new TStringList();
                            try
                            {
                                // The name=value list of the first point defines the leading
                                // dimension columns, which are added from the last name to the
                                // first.
                                ChartData.GetDimensionValueList(((LraSeries.TLra_Series)m_SeriesList.get_Items(0)), 0, Strings, false, true);
                                N1 = Strings.Count;
                                K1 = N1 - 1;
                                K = ((LraSeries.TLra_Series)m_SeriesList.get_Items(0)).XLabel.Count + 1;
                                L = N1 + m_SeriesList.Count;
                                // Allocates the label count plus one rows, and dimension columns
                                // plus one column per series; two dimensions, three series and
                                // four labels give a 5 x 5 matrix.
                                m_Matrix.SetSize(K, L);
                                for (I = 0; I <= K1; I++)
                                {
                                    AddGridColumn(Strings.get_Names(K1 - I));
                                }
                                for (I = 0; I <= m_SeriesList.Count - 1; I++)
                                {
                                    AddGridColumn(((LraSeries.TLra_Series)m_SeriesList.get_Items(I)).Title);
                                }
                                N = ((LraSeries.TLra_Series)m_SeriesList.get_Items(0)).XLabel.Count;
                                for (I = 0; I <= N - 1; I++)
                                {
                                    Strings.Clear();
                                    ChartData.GetDimensionValueList(((LraSeries.TLra_Series)m_SeriesList.get_Items(0)), I, Strings, false, true);
                                    N1 = Strings.Count;
                                    K1 = N1 - 1;
                                    for (J = 0; J <= K1; J++)
                                    {
                                        this[I + 1, J] = Strings.get_Values(Strings.get_Names(K1 - J));
                                    }
                                    for (J = 0; J <= m_SeriesList.Count - 1; J++)
                                    {
                                        this[I + 1, N1 + J] = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(((LraSeries.TLra_Series)m_SeriesList.get_Items(J)).YValues[I], 6, 3);
                                    }
                                }
                            }
                            finally
                            {
                                Strings.Free();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Column 0 holds formatted X values and each series writes its Y values in column J+1;
        /// rows are shared by X text, so series A with X {1,2} and series B with X {2,3} produce
        /// three rows, with the middle row filled in both columns.
        /// </summary>
        protected internal void AddCorrelationDataToGrid()
        {
            m_Matrix.Clear();
            int I, J, K, L;
            LraSeries.TLra_Series V;
            int M;
            string S;
            string T;
            M = m_SeriesList.Count;
            L = M + 1;
            // Starts with one empty row, which GetCurrentRow reuses for the first X value because
            // its column 0 is empty.
            m_Matrix.SetSize(1, L);
            AddGridColumn(m_SeriesInfoArray[0].GetAxisTitle(LRTypes.TAxes.axLeftChart));
            for (J = 0; J <= M - 1; J++)
            {
                V = ((LraSeries.TLra_Series)m_SeriesList.get_Items(J));
                S = V.Title;
                if (m_Document.GetChartDataObject().StandardizedBool)
                    S = S + " (" + LraConstants.Units.LraConstants.STANDARDIZED_VALUES_STR + ")";
                AddGridColumn(S);
                for (I = 0; I <= V.Count - 1; I++)
                {
                    T = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(V.XValues[I], 6, 3);
                    // Rows are keyed by the formatted text, so two X values that format
                    // identically land in the same row, and the later value overwrites the earlier
                    // one.
                    K = GetCurrentRow(T, L);
                    this[K, 0] = T;
                    this[K, J + 1] = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(V.YValues[I], 6, 3);
                }
            }
            // delete latest empty row
            K = m_Matrix.GetRowCount() - 1;
            if (K >= 0)
            {
                if (string.IsNullOrEmpty(m_Matrix.GetValue(K, 0)))
                    m_Matrix.DeleteRow(K);
            }
        }
        /// <summary>
        /// Builds a regular X axis from the smallest to the largest origin X across all series-info
        /// objects in steps of the granularity, then places each point in the row whose label
        /// matches its X.
        /// </summary>
        protected internal void AddContinuousDataToGrid(bool TimeBasedXAxis)
        {
            int I, N;
            LraSeries.TLra_Series V;
            int J, K, L, O, P;
            LraSeries.TLra_SeriesInfo X;
            bool Y;
            float XGran = 0, XMin, XMax;
            LraChartData.TLra_ChartData ChartData;
            int AbsTimeInSeconds;
            string TimeStr;
            string CaptionStr;
            AbsTimeInSeconds = 0;
            ChartData = m_Document.GetChartDataObject();
            ChartData.GetGranularity(ref XGran);
            XMin = m_SeriesInfoArray[0].MinOriginXVal;
            XMax = m_SeriesInfoArray[0].MaxOriginXVal;
            for (J = 1; J <= m_SeriesInfoArray.Length - 1; J++)
            {
                XMin = Math.Min(XMin, m_SeriesInfoArray[J].MinOriginXVal);
                XMax = Math.Max(XMax, m_SeriesInfoArray[J].MaxOriginXVal);
            }
            if (ChartData.AbsoluteTime)
            {
                AbsTimeInSeconds = ChartData.GetResultObj().StartTime.AbsoluteTime;
            }
            TimeStr = ChartData.GetTimeFormatString();
            // AbsTimeInSeconds is still 0 here because it is set only for absolute time, which
            // this condition excludes, so the axis starts at zero.
            if ((ChartData is LraChartData.TLra_SingleChartData) && (XMin != 0) && ((LraChartData.TLra_SingleChartData)ChartData).AddZeroes && !ChartData.GetFilterObject().IsTimeFilterd() && !ChartData.AbsoluteTime)
            {
                XMin = AbsTimeInSeconds;
            }
            // With XMin 0, XMax 10 and granularity 2, K is 5 + 2 = 7 and P is 8; a zero
            // granularity makes the checked conversion throw OverflowException.
            K = checked((int)Math.Round((XMax - XMin) / XGran)) + 2;
            O = m_SeriesList.Count + 1;
            P = K + 1;
            m_Matrix.SetSize(P, O);
            // Picks the first column caption: absolute time; relative time when the X axis title
            // contains the elapsed-scenario-time text; otherwise the axis title itself; and the
            // percentage caption when IsPrecintile is set.
            if (ChartData.AbsoluteTime)
                AddGridColumn(LraConstants.Units.LraConstants.ABS_TIME);
            else if (!(ChartData.IsPrecintile))
            {
                if (!string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(ChartData.GetXAxisTitle(), LraConstants.Units.LraConstants.ELAPSED_SCENARIO_TIME)))
                    AddGridColumn(LraConstants.Units.LraConstants.REL_TIME);
                else
                    AddGridColumn(ChartData.GetXAxisTitle());
            }
            else
                AddGridColumn(LraConstants.Units.LraConstants.PER_OF_TIME);
            // With more than one series-info object, each caption is prefixed with its owner's
            // graph name so that identical measurement titles can be told apart.
            Y = m_SeriesInfoArray.Length > 1;
            L = 0;
            N = 0;
            if (L < m_SeriesInfoArray.Length)
                X = m_SeriesInfoArray[L];
            else
                X = null;
            // Uses the same owner-advancing walk as AddNonContinuousDataToGrid: N counts series
            // per owner X, and L moves to the next owner.
            for (J = 0; J <= O - 2; J++)
            {
                if (Y)
                    CaptionStr = X.GraphName + ":" + X.GetMeasurementTitle(((LraSeries.TLra_Series)m_SeriesList.get_Items(J)), -1);
                else
                    CaptionStr = X.GetMeasurementTitle(((LraSeries.TLra_Series)m_SeriesList.get_Items(J)), -1);
                if (ChartData.StandardizedBool)
                    CaptionStr = CaptionStr + " (" + LraConstants.Units.LraConstants.STANDARDIZED_VALUES_STR + ")";
                AddGridColumn(CaptionStr);
                N = N + 1;
                if (N >= X.GetSeriesCount())
                {
                    N = 0;
                    L = L + 1;
                    if (L < m_SeriesInfoArray.Length)
                        X = m_SeriesInfoArray[L];
                    else
                        break;
                }
            }
            // Labels rows 1 to P-1 with J times XGran plus XMin, so the example above gives 0, 2,
            // ... 12, and the last matrix row is left unlabeled.
            for (J = 0; J <= P - 2; J++)
            {
                if (m_SeriesInfoArray[0].HasTimeBasedXAxis)
                    this[J + 1, 0] = Workarounds.Units.Workarounds.FormatDateTimeInterop(TimeStr, LraTime.Units.LraTime.GetTimeStructure(((double)J) * XGran + XMin, AbsTimeInSeconds, false));
                else if (XGran < 1)
                    this[J + 1, 0] = Borland.Vcl.Units.SysUtils.FloatToStrF(((double)J) * XGran + XMin, TFloatFormat.ffFixed, 15, 2);
                else
                    this[J + 1, 0] = Borland.Vcl.Units.SysUtils.FloatToStr(((double)J) * XGran + XMin);
            }
            for (J = 0; J <= m_SeriesList.Count - 1; J++)
            {
                N = 0;
                V = ((LraSeries.TLra_Series)m_SeriesList.get_Items(J));
                for (I = 0; I <= V.Count - 1; I++)
                {
                    if (!(m_SeriesInfoArray[0].HasTimeBasedXAxis))
                    {
                        // N is a row offset that only grows. A point moves down until its X,
                        // truncated to hundredths, is no larger than the label parsed back from
                        // text. For example, with granularity 1 and X values {0, 3}, the second
                        // point lands in row 4.
                        while (Borland.Delphi.Units.System.Int(V.XValues[I] * 100) > Borland.Delphi.Units.System.Int(Borland.Vcl.Units.SysUtils.StrToFloat(this[N + I + 1, 0]) * 100))
                        {
                            N = N + 1;
                        }
                    }
                    else
                    {
                        // For time axes the candidate row's X is recomputed from XMin and the
                        // granularity instead of being parsed from the label text.
                        while (V.XValues[I] > LraTime.Units.LraTime.GetTimeStructure(XMin + (XGran * (double)(I + N)), AbsTimeInSeconds, false))
                        {
                            N = N + 1;
                        }
                    }
                    // Writes only when the target row exists in the data source, so points beyond
                    // the last row are dropped.
                    if (GetMatrixRowCount() > N + I + 1)
                    {
                        this[N + I + 1, J + 1] = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(V.YValues[I], 6, 3);
                    }
                }
            }
            // delete latest empty rows
            J = GetMatrixLatestEmptyRowIndex(-1);
            if (J >= 0)
            {
                do
                {
                    m_DS.DeleteRecordEx(J, false);
                    J = GetMatrixLatestEmptyRowIndex(J);
                }
                while (J >= 0);
            }
        }
        /// <summary>
        /// Returns an indexer row (1-based) whose column 0 equals aValue. When there is no match,
        /// it reuses row 1 if its label is empty, or appends a row at count + 1 and grows the
        /// matrix to aColCount columns.
        /// </summary>
        protected internal int GetCurrentRow([In] string aValue, [In] int aColCount)
        {
            int Result;
            int I;
            int RowCount;
            Result = 0;
            RowCount = GMatrixRowCount;
            for (I = 1; I <= RowCount; I++)
            {
                if (VCLHack.Units.VCLHack.IsStringsEqu(this[I, 0], aValue))
                {
                    Result = I;
                    break;
                }
            }
            if (Result == 0)
            {
                if (String.IsNullOrEmpty(this[1, 0]))
                    Result = 1;
                else
                {
                    Result = GMatrixRowCount + 1;
                    m_Matrix.AddRowsIfNeeded(Result, aColCount);
                }
            }
            return Result;
        }
        protected internal void LoadAutoUpdateState()
        {
            MyIniFiles.TMyMemIniFile Inifile;
            try
            {
                // Reads the GraphDataWindow section of GeneralSettings.txt in the data directory;
                // both flags default to false when a key is missing.
                Inifile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "GeneralSettings.txt", false);
                try
                {
                    Action_AutoLoadData.Visible = Inifile.ReadBool("GraphDataWindow", "ShowAutoLoad", false);
                    Action_AutoLoadData.Checked = Inifile.ReadBool("GraphDataWindow", "AutoLoad", false);
                    // The toolbar button next to the auto-load button is shown and hidden together
                    // with the auto-load action.
                    btnNull1.Visible = Action_AutoLoadData.Visible;
                }
                finally
                {
                    Inifile.Free();
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the form keeps the action's existing
                // state when the file cannot be read.
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, "TGridViewForm.LoadAutoUpdateState :: " + e.Message);
            }
        }
        protected internal void SaveAutoUpdateState()
        {
            MyIniFiles.TMyMemIniFile Inifile;
            try
            {
                Inifile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "GeneralSettings.txt", false);
                try
                {
                    // Only the checked state is persisted, and a failure to write is logged
                    // instead of stopping the form's destruction.
                    Inifile.WriteBool("GraphDataWindow", "AutoLoad", Action_AutoLoadData.Checked);
                }
                finally
                {
                    Inifile.Free();
                }
            }
            catch (Exception e)
            {
                LogUtils.TLog.Log(LogUtils.TLog.TLogLevel.llInfo, "TGridViewForm.SaveAutoUpdateState :: " + e.Message);
            }
        }
        /// <summary>
        /// Must be paired with GridEndUpdate; GetDataInternal and ClearGrid(true) each open one
        /// bracket, and ClearGrid(false) avoids opening a second one inside a load.
        /// </summary>
        protected internal void GridBeginUpdate()
        {
            Grid.BeginUpdate();
            GridView.BeginUpdate();
        }

        protected internal void GridEndUpdate()
        {
            Grid.EndUpdate();
            GridView.EndUpdate();
        }

        /// <summary>
        /// Columns are appended in call order, so the order of calls fixes each matrix column
        /// index; every column starts 100 pixels wide.
        /// </summary>
        protected internal void AddGridColumn([In] string aCaption)
        {
            cxGridTableView.TcxGridColumn Column = default(cxGridTableView.TcxGridColumn);
            Column = GridView.CreateColumn();
            Column.Caption = aCaption;
            Column.Width = 100;
        }

        protected internal string GetMatrix(int aRow, int aCol)
        {
            string Result;
            // Converts the 1-based indexer row to the matrix's 0-based row; reads do not check the
            // row, so row 0 is passed on as -1.
            Result = m_Matrix.GetValue(aRow - 1, aCol);
            return Result;
        }

        protected internal void SetMatrix(int aRow, int aCol, [In] string Value)
        {
            // Writes to row 0 or below are rejected with an exception, because indexer rows start
            // at 1.
            if (aRow > 0)
            {
                m_Matrix.SetValue(aRow - 1, aCol, Value);
            }
            else
            {
                throw new Exception(string.Format("TGridViewForm.SetMatrix - wrong Row index ({0})", aRow));
            }
        }

        protected internal int GetMatrixRowCount()
        {
            int Result;
            // Row and column counts come from the data source, not from the matrix sizes set by
            // the builders.
            Result = m_DS.GetRecordCountEx();
            return Result;
        }

        protected internal int GetMatrixColCount()
        {
            int Result;
            Result = m_DS.GetColumnCountEx();
            return Result;
        }

        /// <summary>
        /// Returns the 0-based index of the lowest-placed row, at or above StartIndex, whose
        /// columns 1 and up are all empty, or -1 if there is none; column 0 is ignored. With five
        /// rows of which rows 3 and 4 are empty, it returns 4.
        /// </summary>
        protected internal int GetMatrixLatestEmptyRowIndex([In, DefaultParameterValue(-1)] int aLastIndex)
        {
            int Result;
            int I;
            int LastColumn;
            int StartIndex;
            bool AllEmpty;
            int J;
            StartIndex = GMatrixRowCount - 1;
            // aLastIndex can only move the start of the scan upward; a negative value or one past
            // the end scans from the last row.
            if ((aLastIndex >= 0) && (aLastIndex < StartIndex))
                StartIndex = aLastIndex;
            LastColumn = m_DS.GetColumnCountEx() - 1;
            Result = -1;
            for (J = StartIndex; J >= 0; J--)
            {
                AllEmpty = true;
                for (I = 1; I <= LastColumn; I++)
                {
                    if (!(String.IsNullOrEmpty(this[J + 1, I])))
                    {
                        AllEmpty = false;
                        break;
                    }
                }
                if (AllEmpty)
                {
                    Result = J;
                    break;
                }
            }
            return Result;
        }
        /// <summary>
        /// Indexer rows are 1-based (row 1 is matrix row 0), while columns are 0-based, with column
        /// 0 holding the row labels.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("GMatrix")]
        protected internal string this[int aRow, int aCol]
        {
            get
            {
                string Result;
                Result = GetMatrix(aRow, aCol);
                return Result;
            }
            [param: In]
            set
            {
                SetMatrix(aRow, aCol, value);
            }
        }
        protected internal int GMatrixRowCount
        {
            get
            {
                int Result;
                Result = GetMatrixRowCount();
                return Result;
            }
        }
        protected internal int GMatrixColCount
        {
            get
            {
                int Result;
                Result = GetMatrixColCount();
                return Result;
            }
        }

        /// <summary>
        /// Collects the series gathered by GetDataInternal, is cleared at the start of each reload,
        /// and is freed in Destroy.
        /// </summary>
        internal LraSeries.TLra_SeriesList m_SeriesList = new LraSeries.TLra_SeriesList(false);
        /// <summary>
        /// When true, GetData always loads, ignoring the auto-load action.
        /// </summary>
        internal bool m_LoadDataAlways = false;
        public TGridViewForm(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }
        public TGridViewForm(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document)
            : base(AOwner, Document)
        {
        }
        public TGridViewForm(System.ComponentModel.Component AOwner, LraChart.TLra_Chart Document, bool aLoadDataAlways)
            : base(AOwner, Document)
        {
            m_SeriesList = new LraSeries.TLra_SeriesList(false);
            m_LoadDataAlways = aLoadDataAlways;
            // Delphi set the flag before the inherited constructor, whose SetDocument loads the data.
            if (m_LoadDataAlways) GetData();
        }
        /// <summary>
        /// Disposed_ makes a second call do nothing; the series list is freed before the base class
        /// is destroyed.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                m_SeriesInfoArray = null;
                m_SeriesList.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        public override void CopyToClipBoard()
        {
            // Covers the whole grid; for example, 3 columns and 4 rows give the range 0,0 to 2,3,
            // and negative bounds are raised to 0.
            int iRight = GMatrixColCount - 1;
            int iBottom = GMatrixRowCount - 1;
            if (iRight < 0)
            {
                iRight = 0;
            }
            if (iBottom < 0)
            {
                iBottom = 0;
            }
            CopyToClipBoardRange(0, 0, iRight, iBottom);
        }

        /// <summary>
        /// Bounds are 0-based and inclusive. The header line is built from the column captions, and
        /// each row's cells are read through the indexer, which adds 1 to the row. Columns "X","A"
        /// with one row "1","2.5" give "X\tA\r\n1\t2.5\r\n".
        /// </summary>
        public void CopyToClipBoardRange(int iLeft, int iTop, int iRight, int iBottom)
        {
            int I, K;
            string S = "";
            string T;
            for (K = iLeft; K <= iRight; K++)
            {
                S = S + GridView.get_Columns(K).Caption + "\t";
            }
            // Trim removes the trailing tab left after the last caption, and also any whitespace
            // at the edges of the first and last captions.
            S = Borland.Vcl.Units.SysUtils.Trim(S) + "\r\n";
            for (K = iTop; K <= iBottom; K++)
            {
                T = "";
                for (I = iLeft; I <= iRight; I++)
                {
                    if (I == iLeft)
                    {
                        T = this[K + 1, I];
                    }
                    else
                    {
                        T = T + "\t" + this[K + 1, I];
                    }
                }
                S = S + T + "\r\n";
            }
            Borland.Vcl.Units.Clipbrd.Clipboard().AsText = S;
        }
        [System.ComponentModel.Browsable(false)]
        public bool LoadDataAlways
        {
            get
            {
                bool Result;
                Result = m_LoadDataAlways;
                return Result;
            }
            // Setting the value does not trigger a load; it takes effect on the next GetData call.
            set
            {
                m_LoadDataAlways = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool GridDataLoaded
        {
            get
            {
                bool Result;
                Result = GetGridDataLoaded();
                return Result;
            }
        }
        static TGridViewForm()
        {
            // Runs the unit class's static constructor before this form type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(GridViewFrm.Units.GridViewFrm).TypeHandle);
        }

        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TGridViewForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode)
        {
        }

    }
}
