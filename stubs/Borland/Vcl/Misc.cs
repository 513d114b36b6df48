// Stand-in for smaller pieces of the VCL for .NET: Delphi's TDateTime (Borland.Delphi), Variants, Printers,
// Clipbrd, Grids (TStringGrid), Mask (TMaskEdit), Messages, THintWindow, TCoolBar, TNotebook, and the unit
// classes (Borland.Vcl.Units.StdCtrls, ExtCtrls, ...) that units name to run their initialization.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Borland.Delphi
{
    /// <summary>Delphi's TDateTime: days since 30 Dec 1899 (the OLE date), with the time as the fraction.</summary>
    [Serializable]
    public partial struct TDateTime : IComparable
    {
        public double Value;
        public TDateTime(double AValue) { Value = AValue; }
        public static explicit operator TDateTime(double D) { return new TDateTime(D); }
        public static implicit operator double(TDateTime D) { return D.Value; }
        public static implicit operator TDateTime(DateTime D) { return new TDateTime(D.ToOADate()); }
        public static implicit operator DateTime(TDateTime D) { return DateTime.FromOADate(D.Value); }
        public static TDateTime Now() { return new TDateTime(DateTime.Now.ToOADate()); }
        public static TDateTime operator +(TDateTime A, double Days) { return new TDateTime(A.Value + Days); }
        public static TDateTime operator -(TDateTime A, double Days) { return new TDateTime(A.Value - Days); }
        public static double operator -(TDateTime A, TDateTime B) { return A.Value - B.Value; }
        public int CompareTo(object obj) { return Value.CompareTo(obj is TDateTime ? ((TDateTime)obj).Value : Convert.ToDouble(obj)); }
        public override string ToString() { return DateTime.FromOADate(Value).ToString(); }
    }

    /// <summary>Marks the element type of a set type.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TSetElementTypeAttribute : Attribute
    {
        public readonly Type ElementType;
        public TSetElementTypeAttribute(Type AType) { ElementType = AType; }
    }
}

namespace Borland.Vcl
{
    public enum TPrinterOrientation { poPortrait, poLandscape }
    [Flags] public enum TOwnerDrawState { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32 }
    public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }
    [Flags] public enum TGridDrawState { gdSelected = 1, gdFocused = 2, gdFixed = 4 }
    [Flags] public enum TCustomDrawState { cdsSelected = 1, cdsGrayed = 2, cdsDisabled = 4, cdsChecked = 8, cdsFocused = 16, cdsDefault = 32, cdsHot = 64, cdsMarked = 128, cdsIndeterminate = 256 }
    /// <summary>The IOleCommandTarget interface of an ActiveX document (QueryStatus/Exec are not called here).</summary>
    [ComImport, Guid("b722bccb-4e68-101b-a2bc-00aa00404770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public partial interface IOleCommandTarget { }
    [Flags] public enum TGridOptions { goFixedVertLine = 1, goFixedHorzLine = 2, goVertLine = 4, goHorzLine = 8, goRangeSelect = 16, goDrawFocusSelected = 32, goRowSizing = 64, goColSizing = 128, goRowMoving = 256, goColMoving = 512, goEditing = 1024, goTabs = 2048, goRowSelect = 4096, goAlwaysShowEditor = 8192, goThumbTracking = 16384 }

    public partial class TDragObject : TPersistent { }

    /// <summary>The window parameters a control is created with.</summary>
    public partial struct TCreateParams
    {
        public string Caption;
        public int Style, ExStyle, X, Y, Width, Height;
        public IntPtr WndParent;
    }

    /// <summary>The printer: BeginDoc, draw each page on Canvas (NewPage between pages), EndDoc prints them.</summary>
    public partial class TPrinter
    {
        readonly List<Bitmap> FPages = new List<Bitmap>();
        Bitmap FPage;
        TCanvas FCanvas;
        public string Title = "";
        public TPrinterOrientation Orientation;
        public bool Printing { get; private set; }
        PageSettings Settings { get { return new PrinterSettings().DefaultPageSettings; } }
        /// <summary>
        /// The page size is three times the bounds of .NET's default page settings, which are in
        /// hundredths of an inch. It does not come from the selected printer's device, as the VCL's
        /// PageWidth and PageHeight do.
        /// </summary>
        public int PageWidth { get { Rectangle R = Settings.Bounds; return (Orientation == TPrinterOrientation.poLandscape ? R.Height : R.Width) * 3; } }
        public int PageHeight { get { Rectangle R = Settings.Bounds; return (Orientation == TPrinterOrientation.poLandscape ? R.Width : R.Height) * 3; } }
        public TCanvas Canvas { get { if (FCanvas == null) FCanvas = new TCanvas(() => FPage == null ? null : Graphics.FromImage(FPage)); return FCanvas; } }
        void StartPage() { FPage = new Bitmap(PageWidth, PageHeight); using (Graphics G = Graphics.FromImage(FPage)) G.Clear(Color.White); }
        public void BeginDoc() { FPages.Clear(); Printing = true; StartPage(); }
        public void NewPage() { FPages.Add(FPage); StartPage(); }
        public void Abort() { Printing = false; FPages.Clear(); FPage = null; }
        public void EndDoc()
        {
            FPages.Add(FPage); FPage = null;
            int I = 0;
            using (PrintDocument D = new PrintDocument { DocumentName = Title })
            {
                D.DefaultPageSettings.Landscape = Orientation == TPrinterOrientation.poLandscape;
                // Each page bitmap is scaled into the margin bounds of the .NET page. The VCL
                // printer canvas draws straight onto the device page instead.
                D.PrintPage += (s, e) => { e.Graphics.DrawImage(FPages[I], e.MarginBounds); e.HasMorePages = ++I < FPages.Count; };
                // The printer is a device: with none installed the drawn pages are not sent.
                try { if (PrinterSettings.InstalledPrinters.Count > 0) D.Print(); } finally { Printing = false; FPages.Clear(); }
            }
        }
    }

    public partial class TClipboard
    {
        public string AsText
        {
            get { return Clipboard.ContainsText() ? Clipboard.GetText() : ""; }
            set { if (string.IsNullOrEmpty(value)) Clipboard.Clear(); else Clipboard.SetText(value); }
        }
        public void Clear() { Clipboard.Clear(); }
        /// <summary>Puts data made by TBitmap.SaveToClipboardFormat on the clipboard.</summary>
        public void SetAsHandle(ushort Format, int Handle)
        {
            Image I;
            // The Format argument is not used: a handle found in TBitmap's table always goes onto
            // the clipboard as an image, while the VCL places the data under the clipboard format
            // it is given. A handle that is not in the table does nothing.
            lock (TBitmap.FClipData) { if (!TBitmap.FClipData.TryGetValue(Handle, out I)) return; TBitmap.FClipData.Remove(Handle); }
            if (I != null) Clipboard.SetImage(I);
        }
    }

    /// <summary>A grid drawn cell by cell (the base of TStringGrid).</summary>
    public abstract partial class TCustomDrawGrid : TCustomControl
    {
        protected TCustomDrawGrid(Component AOwner) : base(AOwner) { }
        public abstract int get_ColWidths(int Index);
        public abstract void set_ColWidths(int Index, int Value);
    }

    /// <summary>A grid of strings (each cell with an object) on a DataGridView; fixed rows and columns are headers.</summary>
    public partial class TStringGrid : TCustomDrawGrid
    {
        readonly List<string[]> FCells = new List<string[]>();
        readonly List<object[]> FObjects = new List<object[]>();
        int FColCount = 5, FRowCount = 5, FDefaultColWidth = 64;
        public int FixedCols = 1, FixedRows = 1, DefaultRowHeight = 24;
        /// <summary>
        /// Options is only stored here. The DataGridView is created read-only whatever goEditing
        /// says, while in the VCL grid goEditing lets the user edit cells.
        /// </summary>
        public TGridOptions Options = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
        public TNotifyEvent OnSelectCell_;
        public TStringGrid(Component AOwner) : base(AOwner) { Resize_(); }
        protected override Control CreateControl() { return new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect, ReadOnly = true }; }
        DataGridView View { get { return (DataGridView)FControl; } }
        void Resize_()
        {
            while (FCells.Count < FRowCount) { FCells.Add(new string[FColCount]); FObjects.Add(new object[FColCount]); }
            if (FCells.Count > FRowCount) { FCells.RemoveRange(FRowCount, FCells.Count - FRowCount); FObjects.RemoveRange(FRowCount, FObjects.Count - FRowCount); }
            for (int r = 0; r < FRowCount; r++) { string[] C = FCells[r]; object[] O = FObjects[r]; Array.Resize(ref C, FColCount); Array.Resize(ref O, FColCount); FCells[r] = C; FObjects[r] = O; }
            View.ColumnCount = FColCount;
            View.RowCount = FRowCount;
            for (int c = 0; c < FColCount; c++) { if (View.Columns[c].Width == 100) View.Columns[c].Width = FDefaultColWidth; View.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable; }
            for (int r = 0; r < FRowCount; r++) for (int c = 0; c < FColCount; c++) View[c, r].Value = FCells[r][c];
        }
        public int ColCount { get { return FColCount; } set { FColCount = Math.Max(1, value); Resize_(); } }
        public int RowCount { get { return FRowCount; } set { FRowCount = Math.Max(1, value); Resize_(); } }
        public int DefaultColWidth { get { return FDefaultColWidth; } set { FDefaultColWidth = value; foreach (DataGridViewColumn C in View.Columns) C.Width = value; } }
        /// <summary>A cell outside the grid reads as empty (nil object), as VCL's sparse cell lists answer.</summary>
        public string get_Cells(int ACol, int ARow) { return ARow >= 0 && ARow < FCells.Count && ACol >= 0 && ACol < FColCount ? FCells[ARow][ACol] ?? "" : ""; }
        public void set_Cells(int ACol, int ARow, string Value) { FCells[ARow][ACol] = Value; View[ACol, ARow].Value = Value; }
        public object get_Objects(int ACol, int ARow) { return ARow >= 0 && ARow < FObjects.Count && ACol >= 0 && ACol < FColCount ? FObjects[ARow][ACol] : null; }
        public void set_Objects(int ACol, int ARow, object Value) { FObjects[ARow][ACol] = Value; }
        public override int get_ColWidths(int Index) { return View.Columns[Index].Width; }
        public override void set_ColWidths(int Index, int Value) { View.Columns[Index].Width = Math.Max(1, Value); }
        public TScrollStyle ScrollBars { get { return (TScrollStyle)(int)View.ScrollBars; } set { View.ScrollBars = (System.Windows.Forms.ScrollBars)(int)value; } }
        public int get_RowHeights(int Index) { return View.Rows[Index].Height; }
        public void set_RowHeights(int Index, int Value) { View.Rows[Index].Height = Math.Max(2, Value); }
        /// <summary>The current row; setting it selects that row's cell in the current column.</summary>
        public int Row
        {
            get { return View.CurrentCell == null ? FixedRows : View.CurrentCell.RowIndex; }
            set { if (value >= 0 && value < FRowCount) View.CurrentCell = View[Math.Max(Col, 0), value]; }
        }
        public int Col
        {
            get { return View.CurrentCell == null ? FixedCols : View.CurrentCell.ColumnIndex; }
            set { if (value >= 0 && value < FColCount) View.CurrentCell = View[value, Math.Max(View.CurrentCell == null ? FixedRows : View.CurrentCell.RowIndex, 0)]; }
        }
    }

    public partial class TMaskEdit : TCustomEdit
    {
        public TMaskEdit(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new MaskedTextBox(); }
        /// <summary>Delphi's edit mask (mask;save-literals;blank); the mask part goes to the Win Forms box.</summary>
        public string EditMask
        {
            // Reading gives back only the mask part. The save-literals and blank fields after the
            // first semicolon are dropped when the mask is set, while the VCL keeps the whole
            // string in EditMask.
            get { return ((MaskedTextBox)FControl).Mask; }
            set { string M = value ?? ""; int P = M.IndexOf(';'); ((MaskedTextBox)FControl).Mask = P >= 0 ? M.Substring(0, P) : M; }
        }
    }

    /// <summary>A small window that shows a hint text at a screen rectangle.</summary>
    public partial class THintWindow : TCustomControl
    {
        public THintWindow(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, BackColor = SystemColors.Info, TopMost = true }; }
        public TRect CalcHintRect(int MaxWidth, string AHint, object AData)
        {
            Size S = TextRenderer.MeasureText(AHint ?? "", FControl.Font, new Size(MaxWidth, 0), TextFormatFlags.WordBreak);
            return new TRect(0, 0, S.Width + 6, S.Height + 4);
        }
        public void ActivateHint(TRect Rect, string AHint)
        {
            Form F = (Form)FControl;
            F.Controls.Clear();
            F.Controls.Add(new Label { Text = AHint ?? "", Dock = DockStyle.Fill, BackColor = SystemColors.Info, ForeColor = SystemColors.InfoText });
            F.Bounds = Rect;
            if (!F.Visible) F.Show();
        }
        public void ReleaseHandle() { FControl.Hide(); }
    }

    /// <summary>A band of a TCoolBar: it shows one control; Break starts a new row.</summary>
    public partial class TCoolBand
    {
        internal TCoolBands FOwner;
        internal TControl FControl_;
        bool FBreak, FVisible = true;
        public int MinHeight;
        /// <summary>
        /// Text and MinHeight are only held here and take no part in the layout. A VCL cool band
        /// draws its Text and keeps its MinHeight.
        /// </summary>
        public string Text = "";
        public TControl Control { get { return FControl_; } set { FControl_ = value; FOwner?.Layout(); } }
        public bool Visible { get { return FVisible; } set { FVisible = value; if (FControl_ != null) FControl_.Visible = value; } }
        public bool Break { get { return FBreak; } set { FBreak = value; FOwner?.Layout(); } }
        public int Width { get { return FControl_ == null ? 0 : FControl_.Width; } set { if (FControl_ != null) FControl_.Width = value; } }
        /// <summary>The band's position; setting it moves the band (and its control).</summary>
        public int Index { get { return FOwner.FList.IndexOf(this); } set { FOwner.FList.Remove(this); FOwner.FList.Insert(Math.Max(0, Math.Min(value, FOwner.FList.Count)), this); FOwner.Layout(); } }
    }

    /// <summary>The bands of a TCoolBar: one per child control, in child order.</summary>
    public partial class TCoolBands
    {
        readonly TCoolBar FBar;
        internal readonly List<TCoolBand> FList = new List<TCoolBand>();
        internal TCoolBands(TCoolBar ABar) { FBar = ABar; }
        /// <summary>Gives each child control without a band a band of its own.</summary>
        internal void Sync()
        {
            for (int i = 0; i < FBar.ControlCount; i++)
            {
                TControl C = FBar.get_Controls(i);
                if (FList.Find(b => b.FControl_ == C) == null) FList.Add(new TCoolBand { FOwner = this, FControl_ = C });
            }
        }
        /// <summary>Orders the controls as the bands and sets the row breaks.</summary>
        internal void Layout()
        {
            FlowLayoutPanel P = (FlowLayoutPanel)FBar.WinControl;
            TControl Prev = null;
            for (int i = 0; i < FList.Count; i++)
            {
                TControl C = FList[i].FControl_;
                if (C == null || C.WinControl.Parent != P) continue;
                P.Controls.SetChildIndex(C.WinControl, i);
                if (Prev != null) P.SetFlowBreak(Prev.WinControl, FList[i].Break);
                Prev = C;
            }
        }
        public int Count { get { Sync(); return FList.Count; } }
        public TCoolBand get_Items(int Index) { Sync(); return FList[Index]; }
        [System.Runtime.CompilerServices.IndexerName("BandAt")]
        public TCoolBand this[int Index] { get { return get_Items(Index); } }
        public TCoolBand Add() { TCoolBand B = new TCoolBand { FOwner = this }; FList.Add(B); return B; }
        /// <summary>The band holding the control, null when none does.</summary>
        public TCoolBand FindBand(TControl AControl) { Sync(); return FList.Find(b => b.Control == AControl); }
    }

    /// <summary>A bar of bands; each band holds a control (usually a tool bar).</summary>
    public partial class TCoolBar : TWinControl
    {
        public readonly TCoolBands Bands;
        public TCoolBar(Component AOwner) : base(AOwner) { Bands = new TCoolBands(this); }
        protected override Control CreateControl() { return new FlowLayoutPanel { AutoSize = true, WrapContents = true }; }
    }

    /// <summary>A page of a TNotebook, named by its Caption.</summary>
    public partial class TPage : TCustomControl
    {
        string FCaption = "";
        public TPage(Component AOwner) : base(AOwner) { Align = TAlign.alClient; }
        protected override Control CreateControl() { return new Panel(); }
        public override string Caption { get { return FCaption; } set { FCaption = value ?? ""; } }
    }

    /// <summary>Pages (TPage children) of which one shows at a time.</summary>
    public partial class TNotebook : TWinControl
    {
        public TNotebook(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Panel(); }
        public int PageIndex
        {
            get { for (int i = 0; i < ControlCount; i++) if (get_Controls(i).Visible) return i; return -1; }
            // An index outside the pages hides every page here, whereas the VCL notebook leaves
            // the shown page as it is for such an index.
            set { for (int i = 0; i < ControlCount; i++) get_Controls(i).Visible = i == value; }
        }
        /// <summary>The page names, each with its page as the object.</summary>
        public TStrings Pages { get { TStringList L = new TStringList(); for (int i = 0; i < ControlCount; i++) L.AddObject(get_Controls(i).Caption, get_Controls(i)); return L; } }
        /// <summary>The shown page's name; setting it shows the page of that name.</summary>
        public string ActivePage
        {
            get { int I = PageIndex; return I < 0 ? "" : get_Controls(I).Caption; }
            set { for (int i = 0; i < ControlCount; i++) if (string.Equals(get_Controls(i).Caption, value, StringComparison.OrdinalIgnoreCase)) { PageIndex = i; return; } }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class StdCtrls { }
    public sealed partial class ExtCtrls { }
    public sealed partial class ComCtrls { }
    public sealed partial class Contnrs { }
    public sealed partial class Buttons { }
    public sealed partial class Menus { }
    public sealed partial class ImgList { }
    public sealed partial class CheckLst { }
    public sealed partial class ActnList { }
    public sealed partial class Mask { }
    public sealed partial class Grids { }
    public sealed partial class ComObj { }

    public sealed partial class Printers
    {
        static TPrinter FPrinter;
        public static TPrinter Printer() { return FPrinter ?? (FPrinter = new TPrinter()); }
    }

    public sealed partial class Clipbrd
    {
        static readonly TClipboard FClipboard = new TClipboard();
        public static TClipboard Clipboard() { return FClipboard; }
    }

    /// <summary>Delphi's Variants unit for values held as object (null = Unassigned, DBNull = Null).</summary>
    public sealed partial class Variants
    {
        public static readonly object Null = DBNull.Value;
        public const int varEmpty = 0, varNull = 1, varSmallint = 2, varInteger = 3, varSingle = 4, varDouble = 5, varCurrency = 6, varDate = 7, varOleStr = 8, varBoolean = 11, varVariant = 12, varShortInt = 16, varByte = 17, varWord = 18, varLongWord = 19, varInt64 = 20, varString = 0x100, varArray = 0x2000;
        public static bool VarIsNull(object V) { return V is DBNull; }
        public static string VarToStr(object V) { return V == null || V is DBNull ? "" : Convert.ToString(V, System.Globalization.CultureInfo.CurrentCulture); }
        public static bool VarIsOrdinal(object V) { return V is int || V is short || V is long || V is byte || V is sbyte || V is ushort || V is uint || V is ulong || V is bool || V is char; }
        public static int VarArrayHighBound(object A, int Dim) { return ((Array)A).GetUpperBound(Dim - 1); }
        public static int VarType(object V)
        {
            if (V == null) return varEmpty;
            if (V is DBNull) return varNull;
            if (V is Array) return varArray | varVariant;
            switch (Type.GetTypeCode(V.GetType()))
            {
                case TypeCode.Int16: return varSmallint;
                case TypeCode.Int32: return varInteger;
                case TypeCode.Single: return varSingle;
                case TypeCode.Double: return varDouble;
                case TypeCode.Decimal: return varCurrency;
                case TypeCode.DateTime: return varDate;
                case TypeCode.String: return varOleStr;
                case TypeCode.Boolean: return varBoolean;
                case TypeCode.SByte: return varShortInt;
                case TypeCode.Byte: return varByte;
                case TypeCode.UInt16: return varWord;
                case TypeCode.UInt32: return varLongWord;
                case TypeCode.Int64: return varInt64;
                default: return varVariant;
            }
        }
    }

    /// <summary>Window messages sent with a structure; without user32 the call returns 0 (not handled).</summary>
    public sealed partial class Messages
    {
        public const int LB_SETCURSEL = 0x0186;
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage_(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        public static IntPtr SendStructMessage(IntPtr hWnd, int Msg, IntPtr wParam, object Data)
        {
            IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf(Data));
            try
            {
                Marshal.StructureToPtr(Data, P, false);
                try { return SendMessage_(hWnd, Msg, wParam, P); }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { return IntPtr.Zero; }
            }
            finally { Marshal.FreeHGlobal(P); }
        }
    }
}

namespace Borland.Delphi
{
    /// <summary>Marks a parameter that holds an interface reference.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class IInterfaceAttribute : Attribute { }
}

namespace Borland.Vcl
{
    public enum TOperation { opInsert, opRemove }
    public enum TUDBtnType { btNext, btPrev }
    public enum TWaitResult { wrSignaled, wrTimeout, wrAbandoned, wrError }
    public delegate void TGetChildProc(System.ComponentModel.Component Child);

    /// <summary>Reads a component's published state from a stream (not streamed here).</summary>
    public partial class TReader : TFiler { }
    /// <summary>Writes a component's published state to a stream (not streamed here).</summary>
    public partial class TWriter : TFiler { }

    /// <summary>The WM_ENABLE message.</summary>
    public partial struct TWMEnable
    {
        public int Msg;
        public Delphi.LongBool Enabled;
        public IntPtr Result;
    }

    /// <summary>A manual-reset event (SyncObjs.TEvent).</summary>
    public partial class TEvent : IDisposable
    {
        readonly System.Threading.ManualResetEvent FEvent;
        public TEvent(bool InitialState) { FEvent = new System.Threading.ManualResetEvent(InitialState); }
        public void SetEvent() { FEvent.Set(); }
        public void ResetEvent() { FEvent.Reset(); }
        /// <summary>Waits up to Timeout ms (-1 or uint.MaxValue = forever).</summary>
        public TWaitResult WaitFor(long Timeout) { return FEvent.WaitOne(Timeout < 0 || Timeout >= uint.MaxValue ? -1 : (int)Timeout) ? TWaitResult.wrSignaled : TWaitResult.wrTimeout; }
        public void Dispose() { FEvent.Dispose(); }
        public void Free() { Dispose(); }
    }
}

namespace Borland.Vcl
{
    /// <summary>A row's settings in a TValueListEditor.</summary>
    public partial class TItemProp
    {
        public bool ReadOnly;
    }

    /// <summary>A two-column grid of Key=Value lines (ValEdit.TValueListEditor); Strings holds the lines.</summary>
    public partial class TValueListEditor : TStringGrid
    {
        readonly TStringList FStrings = new TStringList();
        readonly List<TItemProp> FProps = new List<TItemProp>();
        public TValueListEditor(Component AOwner) : base(AOwner)
        {
            ColCount = 2; RowCount = 1; FixedCols = 0;
            set_Cells(0, 0, "Key"); set_Cells(1, 0, "Value");
            FStrings.OnChange = s => Sync();
        }
        public TStrings Strings { get { return FStrings; } set { FStrings.Assign(value); } }
        void Sync()
        {
            RowCount = FStrings.Count + 1;
            while (FProps.Count < FStrings.Count) FProps.Add(new TItemProp());
            if (FProps.Count > FStrings.Count) FProps.RemoveRange(FStrings.Count, FProps.Count - FStrings.Count);
            for (int i = 0; i < FStrings.Count; i++) { set_Cells(0, i + 1, FStrings.get_Names(i)); set_Cells(1, i + 1, FStrings.get_ValueFromIndex(i)); }
        }
        /// <summary>Adds (Append) or inserts a Key=Value line; returns its row.</summary>
        public int InsertRow(string KeyName, string Value, bool Append)
        {
            if (Append) FStrings.Add(KeyName + "=" + Value); else FStrings.Insert(Math.Max(0, Row - 1), KeyName + "=" + Value);
            return Append ? FStrings.Count : Row;
        }
        public TItemProp get_ItemProps(int ARow) { return FProps[ARow - 1]; }
    }

    public partial class TPrintDialog : TCommonDialog
    {
        public TPrintDialog(Component AOwner) : base(AOwner) { }
        /// <summary>
        /// Only whether OK was pressed is returned. The printer and settings chosen in the dialog
        /// are not passed to TPrinter, which goes on using the default printer settings, unlike the
        /// VCL, where the chosen printer becomes the one Printer uses.
        /// </summary>
        public bool Execute() { using (PrintDialog D = new PrintDialog { UseEXDialog = true }) return D.ShowDialog() == DialogResult.OK; }
    }
}

namespace Borland.Vcl
{
    /// <summary>A VCL control that shows a Win Forms control (NetControlContainer): set HostedControl.</summary>
    public partial class TNetControlContainer : TWinControl
    {
        Control FHosted;
        /// <summary>Controls placed on it lie over the hosted control, as a child window put in is on top.</summary>
        public TNetControlContainer(Component AOwner) : base(AOwner) { FControl.ControlAdded += (s, e) => e.Control.BringToFront(); }
        protected override Control CreateControl() { return new THostPanel(); }
        /// <summary>A right click in the hosted control that shows no menu of its own comes up to here as WM_CONTEXTMENU
        /// (a window hands it to its parent), and the container's PopupMenu shows, as in the VCL.</summary>
        sealed class THostPanel : Panel
        {
            protected override void WndProc(ref Message m)
            {
                TNetControlContainer C = Tag as TNetControlContainer;
                Control From = m.Msg == 0x7B ? Control.FromChildHandle(m.WParam) : null;
                if (From == null || C?.FHosted == null || !(From == C.FHosted || C.FHosted.Contains(From))
                    || !C.ContextPopup(PointToClient(new Point((short)m.LParam.ToInt32(), m.LParam.ToInt32() >> 16)))) base.WndProc(ref m);
            }
        }
        /// <summary>The Win Forms control shown, filling this control.</summary>
        public Control HostedControl
        {
            get { return FHosted; }
            set { if (FHosted != null) FControl.Controls.Remove(FHosted); FHosted = value; if (value != null) { value.Dock = DockStyle.Fill; FControl.Controls.Add(value); } }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class NetControl { }
    public sealed partial class NetControlContainer { }
    public sealed partial class ToolWin { }
    public sealed partial class SyncObjs { }
}

namespace Borland.Vcl.Units
{
    /// <summary>VCL for .NET's WinUtils unit: structures to and from their bytes (as marshalled).</summary>
    public sealed partial class WinUtils
    {
        public static byte[] StructureToBytes(object Struct)
        {
            int N = Marshal.SizeOf(Struct);
            byte[] B = new byte[N];
            IntPtr P = Marshal.AllocHGlobal(N);
            try { Marshal.StructureToPtr(Struct, P, false); Marshal.Copy(P, B, 0, N); }
            finally { Marshal.FreeHGlobal(P); }
            return B;
        }
        public static object BytesToStructure(byte[] Bytes, Type StructType)
        {
            IntPtr P = Marshal.AllocHGlobal(Math.Max(Bytes.Length, Marshal.SizeOf(StructType)));
            try { Marshal.Copy(Bytes, 0, P, Bytes.Length); return Marshal.PtrToStructure(P, StructType); }
            finally { Marshal.FreeHGlobal(P); }
        }
    }
}
