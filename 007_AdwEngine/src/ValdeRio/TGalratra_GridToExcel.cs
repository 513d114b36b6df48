/*
 * Exports the cells of either a string grid or a cxGrid to an Excel file by one of two routes.
 * ExportExcel first tries Excel automation, which writes every cell to a temporary UTF-8 CSV file,
 * has Excel open it and saves it as a workbook. If that cannot run or fails, ExportExcel falls
 * back to building an in-memory client dataset and a DBGrid over the grid, then writing them
 * through Jet OLE DB and ADOX. GridColCount, GridRowCount and GridCells hide which grid type is
 * set. In the fallback, field text is fetched lazily through dxMemDataFieldGetText, using offsets
 * that ExportExcelUsingDevExp sets before the dataset is read.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
namespace ValdeRio
{
    /// <summary>
    /// Each constructor sets one source grid and nulls the other, so the Grid* helpers check m_Grid
    /// first, then m_cxGrid, and return 0 or an empty string when neither is set.
    /// </summary>
    [TUnitNameAttribute("ValdeRio")]
    public class TGalratra_GridToExcel
    {
        internal TStringGrid m_Grid;
        internal cxGrid.TcxGrid m_cxGrid;
        /// <summary>
        /// Only UseExcelOleAutomation consults this flag; the fallback route shows no progress.
        /// </summary>
        internal bool m_ShowProgress;
        internal bool m_bIsRawData;
        /// <summary>
        /// Only ExportExcelUsingDevExp reads this flag; the automation route writes grid row 0 like
        /// any other row.
        /// </summary>
        internal bool m_GridFirstLineIsColumnHeaders;
        /// <summary>
        /// Set at the start of every ExportExcelUsingDevExp call and subtracted in
        /// dxMemDataFieldGetText to turn a field index into a grid column.
        /// </summary>
        internal int m_GridColOffset;
        /// <summary>
        /// 0 when grid row 0 holds headers and 1 when it does not, so dataset record numbers map
        /// onto the right grid rows.
        /// </summary>
        internal int m_GridRowOffset;
        /// <summary>
        /// Receives the errors of the fallback route, which are logged there instead of being
        /// thrown.
        /// </summary>
        internal PCLoggerFactory.TPCLoggerSingleton m_pLogger;
        /// <summary>
        /// ExportExcel calls this to decide whether the automation route is attempted at all.
        /// </summary>
        protected internal bool ExcelIsInstalled()
        {
            bool result = Lra_Functions.Units.Lra_Functions.CheckIFAppIsInstalled("excel.exe");
            return result;
        }
        /// <summary>
        /// Field values are never stored; every DisplayText read in DBGridToExcelADO lands here and
        /// reads the grid. For example, with headers on (offsets 1 and 0), field index 2 of record
        /// number 3 reads GridCells(2, 3). With headers off (row offset 1), the same record reads
        /// grid row 2.
        /// </summary>
        protected internal void dxMemDataFieldGetText(TField Sender, ref string Text, bool DisplayText)
        {
            Text = GridCells(Sender.Index + 1 - m_GridColOffset, Sender.DataSet.RecNo - m_GridRowOffset);
        }
        /// <summary>
        /// Creates a sheet in a new Jet workbook through ADOX, then reopens it as a query and
        /// copies the grid's titles and rows into it by field position. The connection is opened
        /// twice: once for the catalog and once for the query.
        /// </summary>
        protected internal void DBGridToExcelADO(TDBGrid DBGrid, string FileName, string SheetName)
        {
            if (DBGrid == null || DBGrid.DataSource == null)
            {
                throw new Exception("DBGrid or DBGrid.DataSource is null");
            }
            int i = 0;
            TDataSet Dataset = default(TDataSet);
            int ColumnCount = 0;
            Interop.ADOX.Catalog iCat = default(Interop.ADOX.Catalog);
            Interop.ADOX.Table iTable = default(Interop.ADOX.Table);
            Interop.ADOX.Column iCol = default(Interop.ADOX.Column);
            string ConnStr = "";
            TADOConnection Conn = default(TADOConnection);
            TADOQuery Qry = default(TADOQuery);
            Qry = null;
            Conn = null;
            try
            {
                Conn = new TADOConnection(null);
                Conn.LoginPrompt = false;
                // Hdr=NO makes Jet treat the first sheet row as data, so query fields are
                // addressed by position and a title row can be written as an ordinary record.
                ConnStr = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"" + FileName + "\";Extended Properties=\"Excel 8.0;Hdr=NO\"";
                Conn.ConnectionString = ConnStr;
                Conn.Open();
                iCat = new Interop.ADOX.CatalogClass();
                iCat.ActiveConnection = Conn.ConnectionObject;
                iTable = new Interop.ADOX.TableClass();
                iTable.Name = SheetName;
                DBGrid.DataSource.DataSet.First();
                var Columns = DBGrid.Columns;
                ColumnCount = ((TCollection) DBGrid.Columns).Count;
                // Only visible columns get a sheet column, each a wide-char text column of
                // declared size 20. Names use the grid column index, so a hidden column leaves a
                // gap, as in Column0, Column2.
                for (i = 0; i <= ColumnCount - 1; i++)
                {
                    if (Columns[i].Visible)
                    {
                        iCol = new Interop.ADOX.ColumnClass();
                        iCol.Name = "Column" + Borland.Vcl.Units.SysUtils.IntToStr(i);
                        iCol.Type = global::Interop.ADOX.DataTypeEnum.adVarWChar;
                        iTable.Columns.Append(iCol, global::Interop.ADOX.DataTypeEnum.adVarWChar, 20);
                    }
                }
                // Appending the table to the catalog creates the sheet; the connection and catalog
                // are then released before the query reopens the file with the same connection
                // string.
                iCat.Tables.Append(iTable);
                Conn.Close();
                object tempRefParam = iCat;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam);
                iCat = tempRefParam as Interop.ADOX.Catalog;
                Qry = new TADOQuery(null);
                Qry.CursorLocation = global::Borland.Vcl.TCursorLocation.clUseServer;
                // Jet addresses a worksheet as its name followed by a dollar sign inside brackets.
                Qry.SQL.Text = "Select * from [" + SheetName + "$]";
                Qry.ConnectionString = ConnStr;
                Qry.Open();
                // The first write edits the record the query opens on instead of appending one;
                // once a title row has used it, every data row is appended.
                bool first = true;
                Dataset = DBGrid.DataSource.DataSet;
                Dataset.First();
                // Bit 4 of Options is the flag ExportExcelUsingDevExp clears when the grid has no
                // header row; when it is set, the column captions become the first sheet row.
                if ((((int) DBGrid.Options) & 4) != 0)
                {
                    Qry.Edit();
                    var TitleColumns = DBGrid.Columns;
                    for (i = 0; i <= ColumnCount - 1; i++)
                    {
                        Qry.Fields[i].AsString = TitleColumns[i].Title.Caption;
                    }
                    Qry.Post();
                    first = false;
                }
                // Reading DisplayText here triggers the field's OnGetText handler, so in the
                // fallback route the grid cells are only read at this point, one record at a time.
                while (!Dataset.Eof)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        Qry.Append();
                    }
                    Qry.Edit();
                    for (i = 0; i <= ColumnCount - 1; i++)
                    {
                        // Source field i and query field i are matched purely by position.
                        Qry.Fields[i].AsString = Dataset.Fields[i].DisplayText;
                    }
                    Qry.Post();
                    Dataset.Next();
                }
            }
            finally
            {
                // Cleanup closes the recordset's connection, then the query, then the outer
                // connection. It runs whether or not writing failed, so an exception still reaches
                // the caller afterwards.
                if (Qry != null)
                {
                    if (Qry.Recordset != null)
                    {
                        ((Borland.Vcl._Command)(object) Qry.Recordset.ActiveCommand).ActiveConnection.Close();
                    }
                    Qry.Close();
                    object tempRefParam2 = Qry;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam2);
                    Qry = tempRefParam2 as TADOQuery;
                }
                if (Conn != null)
                {
                    Conn.Close();
                    object tempRefParam3 = Conn;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref tempRefParam3);
                    Conn = tempRefParam3 as TADOConnection;
                }
            }
        }
        /// <summary>
        /// Doubles embedded quotes so the value can be wrapped in quotes in a CSV line: a"b becomes
        /// a""b and is written as "a""b".
        /// </summary>
        protected internal string PrepareStringForCsv(string Str)
        {
            string result = Str.Replace("\"", "\"\"");
            return result;
        }
        /// <summary>
        /// For a cxGrid, counts the items of its first view, cast to a table view.
        /// </summary>
        protected internal int GridColCount()
        {
            int result = (m_Grid != null) ? m_Grid.ColCount : ((m_cxGrid != null) ? ((cxGridCustomTableView.TcxCustomGridTableView)(m_cxGrid.get_Views(0) as cxGridTableView.TcxGridTableView)).ItemCount : 0);
            return result;
        }
        /// <summary>
        /// A cxGrid gets one extra row for the header captions, so 10 records give 11 rows and row
        /// 0 lines up with a string grid's title row.
        /// </summary>
        protected internal int GridRowCount()
        {
            int result = (m_Grid != null) ? m_Grid.RowCount : ((m_cxGrid != null) ? m_cxGrid.get_Views(0).DataController.RecordCount + 1 : 0);
            return result;
        }
        /// <summary>
        /// For a cxGrid, row 0 gives the item caption, and row n gives record n-1's value for that
        /// item converted from a variant. For example, GridCells(2, 1) reads record 0, item 2.
        /// </summary>
        protected internal string GridCells(int aCol, int aRow)
        {
            string result = (m_Grid != null) ? m_Grid.get_Cells(aCol, aRow) : ((m_cxGrid != null) ? ((aRow <= 0) ? ((cxGridCustomTableView.TcxCustomGridTableView)(m_cxGrid.get_Views(0) as cxGridTableView.TcxGridTableView)).get_Items(aCol).Caption : VariantHelper.op_Implicit(m_cxGrid.get_Views(0).DataController.GetValue(aRow - 1, aCol))) : "");
            return result;
        }
        /// <summary>
        /// Defaults: headers expected in row 0, no progress display, and the logger instance for
        /// "Analysis".
        /// </summary>
        public TGalratra_GridToExcel(TStringGrid Grid, [Optional, DefaultParameterValue(false)] bool bIsRawData)
        {
            m_Grid = Grid;
            m_cxGrid = null;
            m_ShowProgress = false;
            m_bIsRawData = bIsRawData;
            m_GridFirstLineIsColumnHeaders = true;
            m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }
        /// <summary>
        /// Takes the same defaults as the string-grid constructor, with the cxGrid as the source.
        /// </summary>
        [TIdentifier("CreateEx")]
        public TGalratra_GridToExcel(cxGrid.TcxGrid Grid, [Optional, DefaultParameterValue(false)] bool bIsRawData, [Optional, DefaultParameterValue(TGalratra_GridToExcel.TBackUpMethod.bmNone)] [In] TGalratra_GridToExcel.TBackUpMethod i)
        {
            m_cxGrid = Grid;
            m_Grid = null;
            m_ShowProgress = false;
            m_bIsRawData = bIsRawData;
            m_GridFirstLineIsColumnHeaders = true;
            m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }
        /// <summary>
        /// bmNone, the only value, is the default argument of the cxGrid constructor.
        /// </summary>
        public enum TBackUpMethod : byte
        {
            bmNone = 0
        };
        /// <summary>
        /// Automation is skipped in COM server mode or when Excel is not found. Any exception it
        /// throws, including the one raised when Excel cannot be started, switches to
        /// ExportExcelUsingDevExp, which starts over with the same file name.
        /// </summary>
        public void ExportExcel([In] string FileName, [Optional, DefaultParameterValue(true)] bool DisplayApp)
        {
            if (!Lra_Functions.Units.Lra_Functions.COMServerMode && ExcelIsInstalled())
            {
                try
                {
                    UseExcelOleAutomation(FileName, DisplayApp);
                }
                catch (Exception)
                {
                    ExportExcelUsingDevExp(FileName, DisplayApp);
                }
            }
            else
            {
                ExportExcelUsingDevExp(FileName, DisplayApp);
            }
        }
        public void ExportExcelUsingDevExp([In] string FileName, [Optional, DefaultParameterValue(true)] bool DisplayApp)
        {
            // Caps the export at 255 columns and asks only when columns would be cut and
            // DisplayApp is set. Otherwise it proceeds, or proceeds after the box returns 1. For
            // example, 300 columns with DisplayApp false silently export the first 255.
            int Count = global::System.Math.Min(GridColCount(), 255);
            if (Count >= GridColCount() || !DisplayApp || Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.EXCEL_256_LIMIT, Borland.Vcl.Units.Forms.Application.Title, 65) == 1)
            {
                // Removes any existing target before Jet creates a new workbook at that path.
                Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(FileName);
                TClientDataSet DataSet = new TClientDataSet(null);
                try
                {
                    TDBGrid Grid = new TDBGrid(null);
                    try
                    {
                        TDataSource DataSource = new TDataSource(null);
                        try
                        {
                            // Offsets are reset on every call so a changed
                            // GridFirstLineIsColumnHeaders setting takes effect.
                            m_GridColOffset = 1;
                            m_GridRowOffset = 0;
                            if (!m_GridFirstLineIsColumnHeaders)
                            {
                                m_GridRowOffset = 1;
                            }
                            try
                            {
                                if (!m_GridFirstLineIsColumnHeaders)
                                {
                                    // Clearing bit 4 tells DBGridToExcelADO not to write a title
                                    // row.
                                    Grid.Options = (TDBGridOptions) ((int) Grid.Options & ~4);
                                }
                                // Every grid column is exported from column 0, raw data or not, as
                                // UseExcelOleAutomation does. Field names carry the grid column
                                // number.
                                for (int L = 1 - m_GridColOffset; L <= Count - 1; L++)
                                {
                                    // Fields are owned by DataSet, so they are freed along with
                                    // it.
                                    TStringField Field = new TStringField(DataSet);
                                    Field.FieldName = "F" + Borland.Vcl.Units.SysUtils.IntToStr(L);
                                    if (m_GridFirstLineIsColumnHeaders)
                                    {
                                        // This label later becomes the DBGrid column title, and so
                                        // the sheet's title row.
                                        Field.DisplayLabel = GridCells(L, 0);
                                    }
                                    Field.OnGetText = dxMemDataFieldGetText;
                                    Field.DataSet = DataSet;
                                }
                                DataSet.CreateDataSet();
                                // One empty record per grid data row, excluding row 0 when it holds
                                // headers. Example: RowCount 11 gives 10 records.
                                for (int Row = 1 - m_GridRowOffset, LastRow = GridRowCount() - 1; Row <= LastRow; Row++)
                                {
                                    // Records stay empty; only their count and record numbers
                                    // matter, since dxMemDataFieldGetText supplies the text.
                                    DataSet.Append();
                                    DataSet.Post();
                                }
                                DataSource.DataSet = DataSet;
                                Grid.DataSource = DataSource;
                                // DBGrid columns mirror the fields one to one, so
                                // DBGridToExcelADO's index i points at the same field in both.
                                for (int I = 0; I <= DataSet.FieldCount - 1; I++)
                                {
                                    Borland.Vcl.TColumn Column = Grid.Columns.Add();
                                    Column.FieldName = DataSet.Fields[I].FieldName;
                                    Column.Title.Caption = DataSet.Fields[I].DisplayLabel;
                                    Column.Visible = DataSet.Fields[I].Visible;
                                }
                                DBGridToExcelADO(Grid, FileName, "Sheet1");
                            }
                            catch (Exception E)
                            {
                                // Errors are logged and not rethrown, so ExportExcel receives no
                                // exception from this route.
                                m_pLogger.Log(0, "Error of exporting data to Excel (Perhaps too many columns): " + E.Message, "", -1);
                            }
                        }
                        finally
                        {
                            // Objects are freed in reverse order of creation, each inside its own
                            // finally block.
                            DataSource.Free();
                        }
                    }
                    finally
                    {
                        Grid.Free();
                    }
                }
                finally
                {
                    DataSet.Free();
                }
                // Opens the file with the shell's default handler using show command 5 (SW_SHOW).
                if (DisplayApp)
                {
                    Borland.Vcl.Units.ShellAPI.ShellExecute(IntPtr.Zero, IntPtr.Zero, FileName, "", "", 5);
                }
            }
        }
        /// <summary>
        /// Writes all rows and up to 256 columns to a temporary CSV file, has Excel open it with
        /// matching encoding and separator, saves the first sheet to FileName, then deletes the CSV
        /// and either shows Excel or quits it.
        /// </summary>
        public void UseExcelOleAutomation([In] string FileName, [Optional, DefaultParameterValue(true)] bool DisplayApp)
        {
            // A file in use only produces a message; nothing is exported and no exception reaches
            // ExportExcel.
            if (Lra_Functions.Units.Lra_Functions.IsFileInUse(FileName))
            {
                Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.MSG_FILE_IN_USE, Borland.Vcl.Units.Forms.Application.Title, 48);
            }
            else
            {
                // The cap here is 256, not 255 as in the fallback; the prompt appears only when
                // columns would be cut and DisplayApp is set.
                int Count = global::System.Math.Min(GridColCount(), 256);
                if (!(Count < GridColCount() & DisplayApp) || Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.EXCEL_256_LIMIT, Borland.Vcl.Units.Forms.Application.Title, 65) == 1)
                {
                    Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(FileName);
                    OfficeWorkarounds.TExcelAppWrapper TExcelAppWrapperVar = null;
                    RCW_Excel9.ApplicationClass ExcelApp = null;
                    RCW_Excel9.Workbook Book = null;
                    RCW_Excel9.Worksheet Sheet = null;
                    int RangeSizeRows = 0;
                    string Tmp = Lra_Functions.Units.Lra_Functions.GetTempDir();
                    string TmpFile = Lra_Functions.Units.Lra_Functions.GetTempFileName(Tmp, "tmp");
                    TmpFile = TmpFile + ".csv";
                    // Without write permission for the temporary file, the method returns without
                    // exporting and without an error.
                    if (Lra_Functions.Units.Lra_Functions.CheckWritePermissonInLocation(TmpFile))
                    {
                        TExcelAppWrapperVar = null;
                        ExcelApp = null;
                        try
                        {
                            TExcelAppWrapperVar = new OfficeWorkarounds.TExcelAppWrapper();
                            ExcelApp = TExcelAppWrapperVar.GetExcelApplication();
                        }
                        catch (Exception)
                        {
                            ExcelApp = null;
                            TExcelAppWrapperVar.Free();
                            // ExportExcel catches this exception to switch to the fallback route.
                            throw new Exception("Excel not insalled");
                        }
                        try
                        {
                            // The temporary name is fresh, so append mode starts an empty file;
                            // UTF-8 matches the code page later passed to OpenText.
                            StreamWriter Stream = new StreamWriter(TmpFile, true, Encoding.UTF8);
                            try
                            {
                                if (m_ShowProgress)
                                {
                                    UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.WD_EXP_EXCEL, "", "");
                                }
                                // Lets pending window messages run, such as painting the wait
                                // dialog, before the long write loop.
                                Borland.Vcl.Units.Forms.Application.ProcessMessages();
                                if (m_ShowProgress)
                                {
                                    UIGeneralClasses.Units.UIGeneralClasses.SetProgressObjectType(1);
                                    UIGeneralClasses.Units.UIGeneralClasses.StsBarPrefix = LraConstants.Units.LraConstants.EXPORT_TO_EXCEL;
                                }
                                RangeSizeRows = 0;
                                // Every grid row is written, including row 0, whatever
                                // GridFirstLineIsColumnHeaders says.
                                for (int I = 0, LastRow = GridRowCount() - 1; I <= LastRow; I++)
                                {
                                    if (m_ShowProgress)
                                    {
                                        // The percentage is the row index over the row count,
                                        // rounded. For example, row 5 of 11 gives round(500 / 11)
                                        // = 45.
                                        UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress((int)(long) System.Math.Round((double)(I * 100) / (double)(GridRowCount())));
                                    }
                                    string line = "";
                                    // RangeSizeRows stays 0, so columns 0 to Count-1 are written,
                                    // with a separator between cells but none after the last.
                                    for (int j = RangeSizeRows; j <= Count - 1; j++)
                                    {
                                        line = line + "\"" + PrepareStringForCsv(GridCells(j, I)) + "\"";
                                        if (j < Count - 1)
                                        {
                                            line = line + Borland.Vcl.Units.SysUtils.ListSeparator;
                                        }
                                    }
                                    Stream.WriteLine(line);
                                }
                                if (m_ShowProgress)
                                {
                                    UIGeneralClasses.Units.UIGeneralClasses.UpdateProgress(100);
                                }
                            }
                            finally
                            {
                                Stream.Close();
                            }
                            // 65001 is the UTF-8 code page, matching the writer. Parsing starts at
                            // row 1, is delimited with double-quote qualifiers, and the only
                            // delimiter enabled is the same ListSeparator used when writing.
                            ExcelApp.Workbooks.OpenText(TmpFile, (ushort)65001, (byte)1, RCW_Excel9.XlTextParsingType.xlDelimited, RCW_Excel9.XlTextQualifier.xlTextQualifierDoubleQuote, false, false, false, false, false, true, Borland.Vcl.Units.SysUtils.ListSeparator, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam);
                            // Takes the first open workbook and its first sheet as the ones
                            // OpenText produced.
                            Book = ExcelApp.Workbooks[(byte) 1];
                            Sheet = Book.Worksheets[(byte) 1] as RCW_Excel9.Worksheet;
                            ((RCW_Excel9._Worksheet) Sheet).Activate();
                            Sheet.SaveAs(FileName, RCW_Excel9.XlFileFormat.xlExcel9795, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam, Borland.Vcl.Units.ADODB.EmptyParam);
                        }
                        finally
                        {
                            // Cleanup is nested so each step runs even if the one before throws:
                            // deleting the temporary file and closing progress, then resetting the
                            // wait dialog and status bar, then showing or quitting Excel, and
                            // finally freeing the wrapper.
                            try
                            {
                                Lra_Functions.Units.Lra_Functions.LRASafeDeleteFile(TmpFile);
                                if (m_ShowProgress)
                                {
                                    UIGeneralClasses.Units.UIGeneralClasses.CloseProgress();
                                }
                            }
                            finally
                            {
                                try
                                {
                                    if (ExcelApp != null)
                                    {
                                        try
                                        {
                                            if (m_ShowProgress)
                                            {
                                                UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
                                                UIGeneralClasses.Units.UIGeneralClasses.StsBarPrefix = LraConstants.Units.LraConstants.FD_IMPORT;
                                                UIGeneralClasses.Units.UIGeneralClasses.SetProgressObjectType(0);
                                                UIGeneralClasses.Units.UIGeneralClasses.ClearStsBar();
                                            }
                                        }
                                        finally
                                        {
                                            // With DisplayApp, Excel is left running and visible
                                            // with the saved workbook open. Otherwise alerts are
                                            // turned off so Quit does not stop to prompt.
                                            if (DisplayApp)
                                            {
                                                ExcelApp.Visible = true;
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    ExcelApp.DisplayAlerts = false;
                                                }
                                                finally
                                                {
                                                    ExcelApp.Quit();
                                                }
                                            }
                                        }
                                        ExcelApp = null;
                                    }
                                }
                                finally
                                {
                                    TExcelAppWrapperVar.Free();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Frees this instance through TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        /// <summary>
        /// Write-only; only the automation route reads the stored value.
        /// </summary>
        [Browsable(false)]
        public bool ShowProgress
        {
            set
            {
                m_ShowProgress = value;
            }
        }
        /// <summary>
        /// Only the fallback route reads this setting: it drives the row offset, the field labels
        /// and the title row.
        /// </summary>
        [Browsable(false)]
        public bool GridFirstLineIsColumnHeaders
        {
            get
            {
                bool result = m_GridFirstLineIsColumnHeaders;
                return result;
            }
            set
            {
                m_GridFirstLineIsColumnHeaders = value;
            }
        }
    }
}
