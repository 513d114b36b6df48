// Replaces TeeChart VCL unit TeeProcs (Steema): the chart panel base class (a VCL control that
// shows a double-buffered WinForms control and paints the chart on it), zoom settings, shapes,
// and the unit's helper functions.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Borland.Vcl;
using TeCanvas;

namespace TeeProcs
{
    public enum TPanningMode { pmNone, pmHorizontal, pmVertical, pmBoth }
    public enum TTeeZoomDirection { tzdHorizontal, tzdVertical, tzdBoth }
    public enum TTextFormat { ttfNormal, ttfHtml }
    public enum TChartObjectShapeStyle { fosRectangle, fosRoundRectangle, fosEllipse }
    public enum TTeeUnits { muPercent, muPixels }
    public enum TTeeBackImageMode { pbmStretch, pbmTile, pbmCenter, pbmCustom }

    /// <summary>A brush, a pen and a frame: the base of chart shapes.</summary>
    public class TTeeCustomShapeBrushPen : TPersistent
    {
        public TChartBrush Brush = new TChartBrush();
        public TChartPen Pen = new TChartPen();
        public bool Visible = true;
        public TCustomTeePanel ParentChart;
        public TChartPen Frame { get { return Pen; } set { Pen.Assign(value); } }
        public override void Assign(TPersistent Source)
        {
            TTeeCustomShapeBrushPen S = Source as TTeeCustomShapeBrushPen;
            if (S != null) { Brush.Assign(S.Brush); Pen.Assign(S.Pen); Visible = S.Visible; }
            else base.Assign(Source);
        }
    }

    /// <summary>A framed, filled box with text: titles, legends, marks, annotations.</summary>
    public class TTeeCustomShape : TTeeCustomShapeBrushPen
    {
        public TBevelCut Bevel;
        public int BevelWidth = 2, ShadowSize = 3, Left, Top, Width, Height;
        public TColor ShadowColor = TColor.clBlack;
        public TTeeFont Font = new TTeeFont();
        public TTeeGradient Gradient = new TTeeGradient();
        public TTeeShadow Shadow = new TTeeShadow();
        public TChartObjectShapeStyle ShapeStyle;
        public TTextFormat TextFormat;
        public bool Transparent, CustomPosition;
        public TTeeTransparency Transparency;
        public TTeeCustomShape() { }
        /// <summary>
        /// The owner is ignored in this stub, so ParentChart stays null, whereas TeeChart's
        /// constructor takes the owning chart panel and stores it as ParentChart.
        /// </summary>
        public TTeeCustomShape(object AOwner) { }
        public TColor Color { get { return Brush.Color; } set { Brush.Color = value; } }
        public Rectangle ShapeBounds;
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TTeeCustomShape S = Source as TTeeCustomShape;
            if (S != null)
            {
                Bevel = S.Bevel; BevelWidth = S.BevelWidth; ShadowSize = S.ShadowSize; ShadowColor = S.ShadowColor; Font.Assign(S.Font); Gradient.Assign(S.Gradient);
                Shadow.Assign(S.Shadow); ShapeStyle = S.ShapeStyle; TextFormat = S.TextFormat; Transparent = S.Transparent; Transparency = S.Transparency;
                CustomPosition = S.CustomPosition; Left = S.Left; Top = S.Top; Width = S.Width; Height = S.Height;
            }
        }

        /// <summary>Draws the shape in R (fill, frame) with its text lines.</summary>
        public void DrawText(Graphics g, Rectangle R, string[] Lines, StringAlignment Align)
        {
            ShapeBounds = R;
            if (!Transparent)
            {
                if (Gradient.Visible) Gradient.Draw(g, R);
                else using (SolidBrush b = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(Brush.Color))) g.FillRectangle(b, R);
                if (Pen.Visible) using (Pen p = TeCanvas.Units.TeCanvas.MakePen(Pen)) g.DrawRectangle(p, R);
            }
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(Font))
            using (SolidBrush tb = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(Font.Color)))
            using (StringFormat sf = new StringFormat { Alignment = Align })
            {
                float y = R.Top + 2;
                foreach (string L in Lines) { g.DrawString(L, F, tb, new RectangleF(R.Left + 2, y, Math.Max(1, R.Width - 4), F.GetHeight(g) + 2), sf); y += F.GetHeight(g); }
            }
        }
    }

    /// <summary>How the user zooms the chart with the mouse.</summary>
    public class TTeeZoom : TPersistent
    {
        public bool Allow = true, Animated, UpLeftZooms;
        public int AnimatedSteps = 8, MinimumPixels = 16;
        public TTeeZoomDirection Direction = TTeeZoomDirection.tzdBoth;
        public TShiftState KeyShift;
        public TMouseButton MouseButton = TMouseButton.mbLeft;
        public TChartPen Pen = new TChartPen();
        public TChartBrush Brush = new TChartBrush();
        public override void Assign(TPersistent Source)
        {
            TTeeZoom Z = Source as TTeeZoom;
            if (Z != null) { Allow = Z.Allow; Animated = Z.Animated; UpLeftZooms = Z.UpLeftZooms; AnimatedSteps = Z.AnimatedSteps; MinimumPixels = Z.MinimumPixels; Direction = Z.Direction; KeyShift = Z.KeyShift; MouseButton = Z.MouseButton; Pen.Assign(Z.Pen); Brush.Assign(Z.Brush); }
            else base.Assign(Source);
        }
    }

    /// <summary>The double-buffered WinForms control a chart panel paints on.</summary>
    public class TTeePanelControl : System.Windows.Forms.Panel
    {
        readonly TCustomTeePanel FPanel;
        public TTeePanelControl(TCustomTeePanel APanel) { FPanel = APanel; DoubleBuffered = true; ResizeRedraw = true; BackColor = Color.White; }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            FPanel.PaintTo(e.Graphics, new Rectangle(0, 0, Width, Height));
        }
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) { FPanel.CancelMouse = false; base.OnMouseDown(e); FPanel.NativeMouse(0, e); }
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) { base.OnMouseMove(e); FPanel.NativeMouse(1, e); }
        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) { base.OnMouseUp(e); FPanel.NativeMouse(2, e); }
    }

    /// <summary>The chart panel: margins, 3D options, zoom, and its output as bitmap or metafile.</summary>
    public class TCustomTeePanel : TCustomPanel
    {
        public bool AutoRepaint = true, Monochrome, PrintProportional = true, View3D = true, CancelMouse;
        public int MarginLeft = 3, MarginRight = 3, MarginTop = 4, MarginBottom = 4, Chart3DPercent = 15;
        public TTeeUnits MarginUnits = TTeeUnits.muPercent;
        public TTeeZoom Zoom = new TTeeZoom();
        public TView3DOptions View3DOptions = new TView3DOptions();
        public TTeeGradient Gradient = new TTeeGradient();
        public TTeeShadow Shadow = new TTeeShadow();
        public TChartPen Border = new TChartPen();
        public int BorderRound;
        public TRect ChartRect;
        public TCursor OriginalCursor;
        public int ChartWidth, ChartHeight;
        internal TTeePanelControl FNative;
        TCanvas3D FCanvas;

        public TCustomTeePanel(Component AOwner) : base(AOwner) { Border.Visible = false; FNative = (TTeePanelControl)FControl; }
        protected override System.Windows.Forms.Control CreateControl() { return new TTeePanelControl(this); }

        public int Chart3dPercent { get { return Chart3DPercent; } set { Chart3DPercent = value; } }
        public TCanvas3D Canvas { get { if (FCanvas == null) FCanvas = new TCanvas3D(); return FCanvas; } }

        /// <summary>The screen position of the mouse relative to the chart.</summary>
        public TPoint GetCursorPos()
        {
            Point P = FNative.PointToClient(System.Windows.Forms.Control.MousePosition);
            return new TPoint(P.X, P.Y);
        }
        public TRect GetRectangle() { return new TRect(0, 0, Width, Height); }

        /// <summary>Paints the whole panel on g in R; the chart draws axes, series, legend and tools.</summary>
        protected internal virtual void PaintTo(Graphics g, Rectangle R)
        {
            using (SolidBrush b = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(Color))) g.FillRectangle(b, R);
            if (Gradient.Visible) Gradient.Draw(g, R);
        }

        protected internal virtual void NativeMouse(int Kind, System.Windows.Forms.MouseEventArgs e) { }

        /// <summary>Paints the chart on the given canvas in Rect (printing, images).</summary>
        public void Draw(TCanvas UserCanvas, TRect Rect)
        {
            // The chart is drawn into a bitmap and stretched onto UserCanvas, so the result on
            // that canvas is raster, whereas TeeChart draws the chart directly on the given
            // canvas.
            using (Bitmap B = DrawBitmap(Rect.Right - Rect.Left, Rect.Bottom - Rect.Top))
            using (TBitmap TB = new TBitmap())
            {
                TB.FImage = (Bitmap)B.Clone();
                UserCanvas.StretchDraw(Rect, TB);
            }
        }

        internal Bitmap DrawBitmap(int W, int H)
        {
            if (W <= 0) W = Math.Max(1, Width); if (H <= 0) H = Math.Max(1, Height);
            Bitmap B = new Bitmap(W, H);
            using (Graphics g = Graphics.FromImage(B)) PaintTo(g, new Rectangle(0, 0, W, H));
            return B;
        }

        /// <summary>
        /// ABackColor is ignored in this stub and the background comes from the panel's own
        /// painting, whereas TeeChart fills the bitmap with the given back color.
        /// </summary>
        public TBitmap TeeCreateBitmap(TColor ABackColor, TRect Rect)
        {
            TBitmap R = new TBitmap();
            R.FImage = DrawBitmap(Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
            return R;
        }
        public TBitmap TeeCreateBitmap() { return TeeCreateBitmap(Color, GetRectangle()); }
        /// <summary>The chart as a bitmap (the pixel format is the screen's: 32 bits).</summary>
        public TBitmap TeeCreateBitmap(TColor ABackColor, TRect Rect, TPixelFormat APixelFormat) { return TeeCreateBitmap(ABackColor, Rect); }

        /// <summary>The chart as an enhanced metafile.</summary>
        public TMetafile TeeCreateMetafile(bool Enhanced, TRect Rect)
        {
            TMetafile M = new TMetafile();
            using (MemoryStream S = new MemoryStream()) { SaveMetafileTo(S, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top); S.Position = 0; M.LoadFromStream(S); }
            return M;
        }

        void SaveMetafileTo(Stream S, int W, int H)
        {
            if (W <= 0) W = Math.Max(1, Width); if (H <= 0) H = Math.Max(1, Height);
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono's GDI+ cannot record metafiles: the picture is written as PNG.
                using (Bitmap B = DrawBitmap(W, H)) B.Save(S, ImageFormat.Png);
                return;
            }
            try
            {
                using (Bitmap Ref = new Bitmap(1, 1))
                using (Graphics rg = Graphics.FromImage(Ref))
                {
                    IntPtr hdc = rg.GetHdc();
                    using (Metafile MF = new Metafile(S, hdc, new Rectangle(0, 0, W, H), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual))
                    {
                        rg.ReleaseHdc(hdc);
                        using (Graphics g = Graphics.FromImage(MF)) PaintTo(g, new Rectangle(0, 0, W, H));
                    }
                }
            }
            catch (Exception)
            {
                // Where metafiles cannot be recorded (Mono without libgdiplus EMF support), write the picture as PNG.
                S.SetLength(0);
                using (Bitmap B = DrawBitmap(W, H)) B.Save(S, ImageFormat.Png);
            }
        }

        /// <summary>
        /// SaveToMetafile and SaveToMetafileEnh give the same file here, an EMF+ dual record or a
        /// PNG when recording fails, whereas TeeChart writes a plain Windows metafile from
        /// SaveToMetafile and an enhanced one from SaveToMetafileEnh.
        /// </summary>
        public void SaveToMetafile(string FileName) { using (FileStream S = File.Create(FileName)) SaveMetafileTo(S, Width, Height); }
        public void SaveToMetafileEnh(string FileName) { SaveToMetafile(FileName); }
        /// <summary>
        /// The Enhanced argument is ignored, unlike TeeChart, which chooses between a plain and an
        /// enhanced metafile with it.
        /// </summary>
        public void SaveToMetafileRect(bool Enhanced, string FileName, TRect Rect) { using (FileStream S = File.Create(FileName)) SaveMetafileTo(S, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top); }
        public void SaveToBitmapFile(string FileName) { using (Bitmap B = DrawBitmap(Width, Height)) B.Save(FileName, ImageFormat.Bmp); }
        public void SaveToBitmapFile(string FileName, TRect R) { using (Bitmap B = DrawBitmap(R.Right - R.Left, R.Bottom - R.Top)) B.Save(FileName, ImageFormat.Bmp); }
        /// <summary>The clipboard keeps the bitmap (Mono reads it when it is asked for), so it is not disposed here.</summary>
        public void CopyToClipboardBitmap() { System.Windows.Forms.Clipboard.SetImage(DrawBitmap(Width, Height)); }
        public void CopyToClipboardBitmap(TRect R) { System.Windows.Forms.Clipboard.SetImage(DrawBitmap(R.Right - R.Left, R.Bottom - R.Top)); }
        /// <summary>
        /// The Enhanced argument is ignored and a bitmap goes on the clipboard, whereas TeeChart
        /// puts a metafile there.
        /// </summary>
        public void CopyToClipboardMetafile(bool Enhanced) { CopyToClipboardBitmap(); }

        /// <summary>Prints the chart on the default printer, one page.</summary>
        public void Print()
        {
            using (System.Drawing.Printing.PrintDocument D = new System.Drawing.Printing.PrintDocument())
            {
                D.PrintPage += (s, e) => { PaintTo(e.Graphics, e.MarginBounds); e.HasMorePages = false; };
                // The printer is a device: with none installed nothing is sent.
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0) D.Print();
            }
        }
        /// <summary>
        /// Both calls print with the printer's current orientation, unlike TeeChart, which first
        /// switches the printer to landscape or portrait.
        /// </summary>
        public void PrintLandscape() { Print(); }
        public void PrintPortrait() { Print(); }
    }
}

namespace TeeProcs.Units
{
    public static partial class TeeProcs
    {
        /// <summary>Translates the control's texts to the chart's language: the texts are English already.</summary>
        public static void TeeTranslateControl(object AControl) { }
        /// <summary>Loads a bitmap resource by name into ABitmap when the program holds it.</summary>
        public static void TeeLoadBitmap(TBitmap ABitmap, string Name1, string Name2)
        {
            foreach (System.Reflection.Assembly A in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (A.IsDynamic) continue;
                foreach (string N in new[] { Name1, Name2 })
                {
                    if (string.IsNullOrEmpty(N)) continue;
                    string R = Array.Find(A.GetManifestResourceNames(), x => x.EndsWith(N + ".bmp", StringComparison.OrdinalIgnoreCase));
                    if (R != null) using (Stream S = A.GetManifestResourceStream(R)) { ABitmap.LoadFromStream(S); return; }
                }
            }
        }
        /// <summary>
        /// Every font counts as TrueType in this stub, whereas TeeChart checks the font.
        /// </summary>
        public static bool TeeIsTrueType(Borland.Vcl.TFont AFont) { return true; }
    }
}
