// Stand-in for Delphi's Graphics and Types units (Borland.Vcl.Graphics / Borland.Vcl.Units.Graphics,
// Borland.Vcl.Types): TColor, TFont, TPen, TBrush, TCanvas, TBitmap, TPicture, TRect, TPoint, on System.Drawing.
using System;
using System.Drawing;
using System.IO;

namespace Borland.Vcl
{
    /// <summary>A Delphi color: $00BBGGRR, or a system color ($FF0000xx).</summary>
    public enum TColor : int
    {
        clBlack = 0x000000, clMaroon = 0x000080, clGreen = 0x008000, clOlive = 0x008080, clNavy = 0x800000,
        clPurple = 0x800080, clTeal = 0x808000, clGray = 0x808080, clSilver = 0xC0C0C0, clRed = 0x0000FF,
        clLime = 0x00FF00, clYellow = 0x00FFFF, clBlue = 0xFF0000, clFuchsia = 0xFF00FF, clAqua = 0xFFFF00,
        clWhite = 0xFFFFFF, clNone = 0x1FFFFFFF, clDefault = 0x20000000,
        clScrollBar = unchecked((int)0xFF000000), clBackground = unchecked((int)0xFF000001), clActiveCaption = unchecked((int)0xFF000002),
        clInactiveCaption = unchecked((int)0xFF000003), clMenu = unchecked((int)0xFF000004), clWindow = unchecked((int)0xFF000005),
        clWindowFrame = unchecked((int)0xFF000006), clMenuText = unchecked((int)0xFF000007), clWindowText = unchecked((int)0xFF000008),
        clCaptionText = unchecked((int)0xFF000009), clActiveBorder = unchecked((int)0xFF00000A), clInactiveBorder = unchecked((int)0xFF00000B),
        clAppWorkSpace = unchecked((int)0xFF00000C), clHighlight = unchecked((int)0xFF00000D), clHighlightText = unchecked((int)0xFF00000E),
        clBtnFace = unchecked((int)0xFF00000F), clBtnShadow = unchecked((int)0xFF000010), clGrayText = unchecked((int)0xFF000011),
        clBtnText = unchecked((int)0xFF000012), clInactiveCaptionText = unchecked((int)0xFF000013), clBtnHighlight = unchecked((int)0xFF000014),
        clInfoText = unchecked((int)0xFF000017), clInfoBk = unchecked((int)0xFF000018), clGradientInactiveCaption = unchecked((int)0xFF00001C)
    }

    public enum TFontCharset : byte { ANSI_CHARSET = 0, DEFAULT_CHARSET = 1, SYMBOL_CHARSET = 2, SHIFTJIS_CHARSET = 128 }
    [Flags] public enum TFontStyles { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
    public enum TPenStyle { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame }
    public enum TFontPitch { fpDefault, fpVariable, fpFixed }
    public enum TBitmap_transparentMode { tmAuto, tmFixed }
    public enum TPixelFormat { pfDevice, pf1bit, pf4bit, pf8bit, pf15bit, pf16bit, pf24bit, pf32bit, pfCustom }
    public enum TPenMode { pmBlack, pmWhite, pmNop, pmNot, pmCopy, pmNotCopy, pmMergePenNot, pmMaskPenNot, pmMergeNotPen, pmMaskNotPen, pmMerge, pmNotMerge, pmMask, pmNotMask, pmXor, pmNotXor }
    public enum TBrushStyle { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }

    public partial struct TPoint
    {
        public int X, Y;
        public TPoint(int AX, int AY) { X = AX; Y = AY; }
        public static TPoint Create(int AX, int AY) { return new TPoint(AX, AY); }
    }
    public partial struct TRect
    {
        public int Left, Top, Right, Bottom;
        public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }
        public static TRect Create(int ALeft, int ATop, int ARight, int ABottom) { return new TRect(ALeft, ATop, ARight, ABottom); }
        public int Width { get { return Right - Left; } }
        public int Height { get { return Bottom - Top; } }
        public static implicit operator Rectangle(TRect R) { return Rectangle.FromLTRB(R.Left, R.Top, R.Right, R.Bottom); }
    }

    /// <summary>TColor to and from System.Drawing.Color.</summary>
    public static partial class TColorHelper
    {
        public static Color ToColor(TColor C)
        {
            int V = (int)C;
            if (C == TColor.clNone) return Color.Transparent;
            if (C == TColor.clDefault) return SystemColors.Control;
            if ((V & 0xFF000000) == 0xFF000000)
            {
                switch (V & 0xFF)
                {
                    case 5: return SystemColors.Window;
                    case 8: return SystemColors.WindowText;
                    case 13: return SystemColors.Highlight;
                    case 14: return SystemColors.HighlightText;
                    case 15: return SystemColors.Control;
                    case 16: return SystemColors.ControlDark;
                    case 17: return SystemColors.GrayText;
                    case 18: return SystemColors.ControlText;
                    case 20: return SystemColors.ControlLightLight;
                    case 23: return SystemColors.InfoText;
                    case 24: return SystemColors.Info;
                    case 28: return SystemColors.GradientInactiveCaption;
                    // System colors not listed above, such as clMenu or clActiveCaption, give the
                    // control face color here, whereas VCL resolves each one to its own system
                    // color.
                    default: return SystemColors.Control;
                }
            }
            return Color.FromArgb(V & 0xFF, (V >> 8) & 0xFF, (V >> 16) & 0xFF);
        }
        public static TColor FromColor(Color C) { return (TColor)(C.R | (C.G << 8) | (C.B << 16)); }
    }

    public partial class TGraphicsObject : TPersistent
    {
        public TNotifyEvent OnChange;
        protected void Changed() { OnChange?.Invoke(this); }
    }

    public partial class TFont : TGraphicsObject
    {
        string FName = SystemFonts.DefaultFont.Name;
        float FSize = 8;
        TFontStyles FStyle;
        TColor FColor = TColor.clWindowText;
        TFontCharset FCharset = TFontCharset.DEFAULT_CHARSET;
        IntPtr FHandle;

        public string Name { get { return FName; } set { FName = value; Changed(); } }
        public int Size { get { return (int)Math.Round(FSize); } set { FSize = value; Changed(); } }
        /// <summary>
        /// Height assumes 96 pixels per inch, whereas VCL uses the screen's pixels per inch; here a
        /// positive Height also gives the same size as its negative.
        /// </summary>
        public int Height { get { return -(int)Math.Round(FSize * 96 / 72); } set { FSize = Math.Abs(value) * 72f / 96; Changed(); } }
        public TFontStyles Style { get { return FStyle; } set { FStyle = value; Changed(); } }
        public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
        public TFontCharset Charset { get { return FCharset; } set { FCharset = value; Changed(); } }
        /// <summary>
        /// Pitch and Orientation are plain fields that raise no OnChange and that Assign does not
        /// copy, unlike the VCL TFont properties.
        /// </summary>
        public TFontPitch Pitch;
        /// <summary>Text angle in tenths of a degree.</summary>
        public int Orientation;
        /// <summary>Setting a font handle takes that font's name, size, style and charset.</summary>
        public IntPtr Handle
        {
            get { return FHandle; }
            set
            {
                FHandle = value;
                Font F = null;
                try { F = Font.FromHfont(value); } catch (Exception) { }
                if (F == null) F = SystemFonts.DefaultFont;
                FName = F.Name; FSize = F.SizeInPoints; FCharset = (TFontCharset)F.GdiCharSet;
                FStyle = (F.Bold ? TFontStyles.fsBold : 0) | (F.Italic ? TFontStyles.fsItalic : 0) | (F.Underline ? TFontStyles.fsUnderline : 0);
                Changed();
            }
        }
        public override void Assign(TPersistent Source)
        {
            TFont S = Source as TFont;
            if (S == null) { base.Assign(Source); return; }
            FName = S.FName; FSize = S.FSize; FStyle = S.FStyle; FColor = S.FColor; FCharset = S.FCharset;
            Changed();
        }
        public Font ToFont()
        {
            FontStyle St = FontStyle.Regular;
            if ((FStyle & TFontStyles.fsBold) != 0) St |= FontStyle.Bold;
            if ((FStyle & TFontStyles.fsItalic) != 0) St |= FontStyle.Italic;
            if ((FStyle & TFontStyles.fsUnderline) != 0) St |= FontStyle.Underline;
            if ((FStyle & TFontStyles.fsStrikeOut) != 0) St |= FontStyle.Strikeout;
            return new Font(FName, FSize > 0 ? FSize : 8, St, GraphicsUnit.Point, (byte)FCharset);
        }
        static readonly System.Collections.Generic.Dictionary<string, Font> FControlFonts = new System.Collections.Generic.Dictionary<string, Font>();
        /// <summary>The font a control shows, one kept for each look: a replaced font is never left to the finalizer
        /// thread, whose delete races the window's font use in libgdiplus (a double free).</summary>
        public Font ToControlFont()
        {
            string Key = FName + "|" + FSize + "|" + (int)FStyle + "|" + (int)FCharset;
            Font F;
            lock (FControlFonts) if (!FControlFonts.TryGetValue(Key, out F)) FControlFonts[Key] = F = ToFont();
            return F;
        }
    }

    public partial class TPen : TGraphicsObject
    {
        TColor FColor = TColor.clBlack; int FWidth = 1; TPenStyle FStyle;
        /// <summary>
        /// Mode is a plain field that Assign does not copy and MakePen ignores, as it ignores
        /// Style; VCL copies Mode and draws with both.
        /// </summary>
        public TPenMode Mode = TPenMode.pmCopy;
        public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
        public int Width { get { return FWidth; } set { FWidth = value; Changed(); } }
        public TPenStyle Style { get { return FStyle; } set { FStyle = value; Changed(); } }
        public override void Assign(TPersistent Source)
        {
            TPen S = Source as TPen;
            if (S == null) { base.Assign(Source); return; }
            FColor = S.FColor; FWidth = S.FWidth; FStyle = S.FStyle; Changed();
        }
    }

    public partial class TBrush : TGraphicsObject
    {
        TColor FColor = TColor.clWhite; TBrushStyle FStyle;
        public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
        public TBrushStyle Style { get { return FStyle; } set { FStyle = value; Changed(); } }
        public override void Assign(TPersistent Source)
        {
            TBrush S = Source as TBrush;
            if (S == null) { base.Assign(Source); return; }
            FColor = S.FColor; FStyle = S.FStyle; Changed();
        }
    }

    /// <summary>Draws on a System.Drawing.Graphics (a bitmap's or a control's).</summary>
    public partial class TCanvas : TPersistent
    {
        readonly TFont FFont = new TFont();
        readonly TPen FPen = new TPen();
        readonly TBrush FBrush = new TBrush();
        IntPtr FHandle;
        /// <summary>Setting copies the given font (VCL's Assign).</summary>
        public TFont Font { get { return FFont; } set { FFont.Assign(value); } }
        public TPen Pen { get { return FPen; } set { FPen.Assign(value); } }
        public TBrush Brush { get { return FBrush; } set { FBrush.Assign(value); } }
        /// <summary>A handle that stands for this canvas (a weak GC handle; one per canvas).</summary>
        public IntPtr Handle
        {
            // Gives a weak GC handle to this object rather than a device context, so unlike VCL's
            // Handle it can't be passed to GDI calls.
            get { if (FHandle == IntPtr.Zero) FHandle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(this, System.Runtime.InteropServices.GCHandleType.Weak)); return FHandle; }
        }
        protected internal Func<Graphics> FGetGraphics;
        TPoint FPenPos;
        public TCanvas() { }
        public TCanvas(Func<Graphics> AGetGraphics) { FGetGraphics = AGetGraphics; }
        /// <summary>Draws on a Graphics the caller owns (e.g. a paint event's); it is not disposed here.</summary>
        public TCanvas(Graphics AGraphics) { FGraphics = AGraphics; }
        protected internal Graphics FGraphics;
        public Graphics Graphics { get { return FGraphics; } set { FGraphics = value; } }
        public TRect ClipRect
        {
            get { Graphics Gr = FGraphics; if (Gr == null) return new TRect(); RectangleF R = Gr.VisibleClipBounds; return new TRect((int)R.Left, (int)R.Top, (int)R.Right, (int)R.Bottom); }
        }

        Graphics G() { return FGraphics ?? FGetGraphics?.Invoke(); }
        void With(Action<Graphics> A) { Graphics Gr = G(); if (Gr == null) return; try { A(Gr); } finally { if (Gr != FGraphics) Gr.Dispose(); } }
        Pen MakePen() { return new Pen(TColorHelper.ToColor(Pen.Color), Pen.Width); }
        public int TextWidth(string S) { int W = 0; using (Font F = Font.ToFont()) W = System.Windows.Forms.TextRenderer.MeasureText(S ?? "", F).Width; return W; }
        public int TextHeight(string S) { int H = 0; using (Font F = Font.ToFont()) H = System.Windows.Forms.TextRenderer.MeasureText(string.IsNullOrEmpty(S) ? "Wg" : S, F).Height; return H; }
        /// <summary>
        /// Text is drawn with no background and PenPos stays where it was, whereas VCL fills behind
        /// the text with the brush unless it is bsClear and moves PenPos to the end of the text.
        /// </summary>
        public void TextOut(int X, int Y, string S)
        {
            With(Gr => { using (Font F = Font.ToFont()) using (SolidBrush B = new SolidBrush(TColorHelper.ToColor(Font.Color))) Gr.DrawString(S ?? "", F, B, X, Y); });
        }
        public void FillRect(TRect R)
        {
            // Only bsClear is honored; every other brush style fills solid here, whereas VCL draws
            // the hatch patterns.
            if (Brush.Style == TBrushStyle.bsClear) return;
            With(Gr => { using (SolidBrush B = new SolidBrush(TColorHelper.ToColor(Brush.Color))) Gr.FillRectangle(B, (Rectangle)R); });
        }
        public void Rectangle(int X1, int Y1, int X2, int Y2)
        {
            FillRect(new TRect(X1, Y1, X2, Y2));
            With(Gr => { using (Pen P = MakePen()) Gr.DrawRectangle(P, X1, Y1, X2 - X1 - 1, Y2 - Y1 - 1); });
        }
        public void MoveTo(int X, int Y) { FPenPos = new TPoint(X, Y); }
        public TPoint PenPos { get { return FPenPos; } set { FPenPos = value; } }
        public void LineTo(int X, int Y)
        {
            TPoint From = FPenPos;
            With(Gr => { using (Pen P = MakePen()) Gr.DrawLine(P, From.X, From.Y, X, Y); });
            FPenPos = new TPoint(X, Y);
        }
        public void Draw(int X, int Y, TGraphic Graphic)
        {
            Image I = Graphic?.FImage; if (I == null) return;
            With(Gr => Gr.DrawImage(I, X, Y, I.Width, I.Height));
        }
        public void StretchDraw(TRect R, TGraphic Graphic)
        {
            Image I = Graphic?.FImage; if (I == null) return;
            With(Gr => Gr.DrawImage(I, (Rectangle)R));
        }
    }

    /// <summary>The canvas of a control.</summary>
    public partial class TControlCanvas : TCanvas
    {
        public TControlCanvas(Func<Graphics> AGetGraphics) : base(AGetGraphics) { }
    }

    /// <summary>An image held as a System.Drawing.Image.</summary>
    public partial class TGraphic : TPersistent
    {
        protected internal Image FImage;
        public TNotifyEvent OnChange;
        public virtual int Width { get { return FImage == null ? 0 : FImage.Width; } set { } }
        public virtual int Height { get { return FImage == null ? 0 : FImage.Height; } set { } }
        public bool Empty { get { return FImage == null; } }
        public bool Transparent;
        public virtual void LoadFromFile(string FileName)
        {
            using (FileStream S = File.OpenRead(FileName)) LoadFromStream(S);
        }
        public virtual void LoadFromStream(Stream S)
        {
            MemoryStream M = new MemoryStream(); S.CopyTo(M); M.Position = 0;
            FImage = Image.FromStream(M);
            OnChange?.Invoke(this);
        }
        public virtual void SaveToFile(string FileName) { if (FImage != null) FImage.Save(FileName); }
        public virtual void SaveToStream(Stream S) { if (FImage != null) FImage.Save(S, System.Drawing.Imaging.ImageFormat.Png); }
        public override void Assign(TPersistent Source)
        {
            TGraphic G = Source as TGraphic;
            if (G != null) { FImage = G.FImage == null ? null : (Image)G.FImage.Clone(); OnChange?.Invoke(this); return; }
            TPicture P = Source as TPicture;
            if (P != null) { Assign(P.Graphic); return; }
            base.Assign(Source);
        }
        public Image ToImage() { return FImage; }
        public override void Dispose() { FImage?.Dispose(); FImage = null; }
    }

    public partial class TBitmap : TGraphic
    {
        TCanvas FCanvas;
        public TBitmap_transparentMode TransparentMode;
        public TColor TransparentColor;
        public TBitmap() { }
        internal static readonly System.Collections.Generic.Dictionary<int, Image> FClipData = new System.Collections.Generic.Dictionary<int, Image>();
        /// <summary>Makes clipboard data of the bitmap (format CF_BITMAP); TClipboard.SetAsHandle puts it on the clipboard.</summary>
        public void SaveToClipboardFormat(ref ushort AFormat, ref int AData, ref int APalette)
        {
            // Makes no real bitmap handle: a copy of the picture is kept in FClipData, and AData
            // is only its key there.
            AFormat = 2; APalette = 0;
            lock (FClipData) { AData = FClipData.Count + 1; FClipData[AData] = FImage == null ? null : (Image)FImage.Clone(); }
        }
        /// <summary>Drops the picture (the bitmap becomes empty).</summary>
        public void FreeImage() { FImage?.Dispose(); FImage = null; }
        /// <summary>Copies the picture of a Win Forms bitmap.</summary>
        public void LoadFromBitmap(Bitmap ABitmap) { FImage = ABitmap == null ? null : new Bitmap(ABitmap); OnChange?.Invoke(this); }
        /// <summary>Writes the bitmap as a .bmp file's bytes.</summary>
        public override void SaveToStream(Stream S) { if (FImage != null) FImage.Save(S, System.Drawing.Imaging.ImageFormat.Bmp); }
        public void SaveToStream(TStream S) { SaveToStream(S.FStream); }
        public override void SaveToFile(string FileName) { using (FileStream F = File.Create(FileName)) SaveToStream(F); }
        public override int Width { get { return base.Width; } set { Resize(value, Height); } }
        public override int Height { get { return base.Height; } set { Resize(Width, value); } }
        void Resize(int W, int H)
        {
            // A width or height below 1 still gives a 1-pixel side here, whereas VCL lets a bitmap
            // be zero-sized and empty.
            Bitmap B = new Bitmap(Math.Max(W, 1), Math.Max(H, 1));
            if (FImage != null) using (Graphics G = Graphics.FromImage(B)) G.DrawImage(FImage, 0, 0);
            FImage = B;
        }
        /// <summary>Draws on the bitmap (made 1x1 when it is empty).</summary>
        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null) FCanvas = new TCanvas(() => { if (FImage == null) Resize(1, 1); return Graphics.FromImage(FImage); });
                return FCanvas;
            }
        }
    }

    public partial class TIcon : TGraphic
    {
        /// <summary>The icon's Win32 handle (HICON).</summary>
        public IntPtr Handle
        {
            // Each read makes a new HICON from the bitmap, whereas VCL returns the one handle the
            // icon keeps.
            get { return FImage == null ? IntPtr.Zero : ((Bitmap)FImage).GetHicon(); }
            set { FImage = value == IntPtr.Zero ? null : Icon.FromHandle(value).ToBitmap(); OnChange?.Invoke(this); }
        }
    }
    public partial class TMetafile : TGraphic { }

    public partial class TPicture : TPersistent
    {
        TGraphic FGraphic;
        public TNotifyEvent OnChange;
        /// <summary>
        /// Keeps the given object itself, whereas VCL assigns a copy into a new graphic of the same
        /// class.
        /// </summary>
        public TGraphic Graphic { get { return FGraphic; } set { FGraphic = value; Changed(); } }
        public TBitmap Bitmap
        {
            // An existing graphic's picture is copied into the new bitmap, whereas VCL drops the
            // old graphic and starts an empty bitmap.
            get { if (!(FGraphic is TBitmap)) { TBitmap B = new TBitmap(); if (FGraphic != null) B.Assign(FGraphic); FGraphic = B; } return (TBitmap)FGraphic; }
            set { Graphic = value; }
        }
        public TIcon Icon { get { if (!(FGraphic is TIcon)) FGraphic = new TIcon(); return (TIcon)FGraphic; } set { TIcon I = new TIcon(); if (value != null) I.Assign(value); Graphic = I; } }
        public int Width { get { return FGraphic == null ? 0 : FGraphic.Width; } }
        public int Height { get { return FGraphic == null ? 0 : FGraphic.Height; } }
        void Changed() { OnChange?.Invoke(this); }
        public void LoadFromFile(string FileName)
        {
            // Any extension but .ico is read as a TBitmap through Image.FromStream, which also
            // takes formats such as PNG or JPEG, whereas VCL picks the class by registered
            // extension and rejects unknown ones.
            TGraphic G = string.Equals(Path.GetExtension(FileName), ".ico", StringComparison.OrdinalIgnoreCase) ? (TGraphic)new TIcon() : new TBitmap();
            G.LoadFromFile(FileName);
            Graphic = G;
        }
        public void SaveToFile(string FileName) { FGraphic?.SaveToFile(FileName); }
        public override void Assign(TPersistent Source)
        {
            if (Source == null) { Graphic = null; return; }
            TPicture P = Source as TPicture;
            TGraphic S = P != null ? P.FGraphic : Source as TGraphic;
            if (P == null && S == null) { base.Assign(Source); return; }
            if (S == null) { Graphic = null; return; }
            TGraphic G = (TGraphic)Activator.CreateInstance(S.GetType());
            G.Assign(S);
            Graphic = G;
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Graphics
    {
        public const TColor clBlue = TColor.clBlue, clBtnFace = TColor.clBtnFace, clBtnText = TColor.clBtnText, clGray = TColor.clGray,
            clGreen = TColor.clGreen, clInfoBk = TColor.clInfoBk, clRed = TColor.clRed, clWhite = TColor.clWhite,
            clWindow = TColor.clWindow, clWindowText = TColor.clWindowText;
        /// <summary>The RGB value of a color (system colors resolved).</summary>
        public static int ColorToRGB(TColor Color) { return (int)TColorHelper.FromColor(TColorHelper.ToColor(Color)); }
    }
    public sealed partial class Types
    {
        public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }
    }
}
