// Replaces TeeChart VCL unit TeCanvas (Steema): chart pens, brushes, fonts, gradients, shadows,
// 3D options and the chart canvas, drawn with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Borland.Vcl;

namespace TeCanvas
{
    public enum TGradientDirection { gdTopBottom, gdBottomTop, gdLeftRight, gdRightLeft, gdFromCenter, gdFromTopLeft, gdFromBottomLeft, gdRadial, gdDiagonalUp, gdDiagonalDown }
    public enum TPenEndStyle { esRound, esSquare, esFlat }
    public enum TTeeTransparency : int { }

    /// <summary>A point in axis values.</summary>
    public struct TFloatPoint
    {
        public double X, Y;
        public TFloatPoint(double AX, double AY) { X = AX; Y = AY; }
    }

    public class TChartPen : TPen
    {
        public bool Visible = true;
        public bool SmallDots;
        public int SmallSpace;
        public TPenEndStyle EndStyle;
        public TChartPen() : base() { }
        public TChartPen(TNotifyEvent OnChangeEvent) : base() { OnChange = OnChangeEvent; }
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TChartPen p = Source as TChartPen;
            if (p != null) { Visible = p.Visible; SmallDots = p.SmallDots; SmallSpace = p.SmallSpace; EndStyle = p.EndStyle; }
        }
        public void Show() { Visible = true; }
        public void Hide() { Visible = false; }
    }

    public class TDottedGrayPen : TChartPen
    {
        public TDottedGrayPen() : base() { Color = TColor.clGray; Style = TPenStyle.psDot; }
        public TDottedGrayPen(TNotifyEvent OnChangeEvent) : this() { OnChange = OnChangeEvent; }
    }

    public class TDarkGrayPen : TChartPen
    {
        public TDarkGrayPen() : base() { Color = TColor.clGray; }
        public TDarkGrayPen(TNotifyEvent OnChangeEvent) : this() { OnChange = OnChangeEvent; }
    }

    public class TChartBrush : TBrush
    {
        public TChartBrush() : base() { }
        public TChartBrush(TNotifyEvent OnChangeEvent) : base() { OnChange = OnChangeEvent; }
    }

    public class TTeeShadow : TPersistent
    {
        public TColor Color = TColor.clGray;
        public int HorizSize, VertSize;
        public TTeeTransparency Transparency;
        public bool Smooth;
        public int Size { get { return HorizSize; } set { HorizSize = value; VertSize = value; } }
        public bool Visible { get { return HorizSize != 0 || VertSize != 0; } set { if (!value) Size = 0; else if (Size == 0) Size = 3; } }
        public override void Assign(TPersistent Source)
        {
            TTeeShadow s = Source as TTeeShadow;
            if (s != null) { Color = s.Color; HorizSize = s.HorizSize; VertSize = s.VertSize; Transparency = s.Transparency; Smooth = s.Smooth; }
            else base.Assign(Source);
        }
    }

    public class TCustomTeeGradient : TPersistent
    {
        public bool Visible;
        public TColor StartColor = TColor.clWhite, EndColor = TColor.clYellow, MidColor = TColor.clNone;
        public TGradientDirection Direction;
        public int Balance = 50, RadialX, RadialY;
        public TCustomTeeGradient() { }
        /// <summary>
        /// ChangedEvent is ignored in this stub, so changing the gradient raises no notification,
        /// unlike TeeChart's gradient, which calls that event when a property changes.
        /// </summary>
        public TCustomTeeGradient(TNotifyEvent ChangedEvent) { }
        public override void Assign(TPersistent Source)
        {
            TCustomTeeGradient g = Source as TCustomTeeGradient;
            if (g != null) { Visible = g.Visible; StartColor = g.StartColor; EndColor = g.EndColor; MidColor = g.MidColor; Direction = g.Direction; Balance = g.Balance; RadialX = g.RadialX; RadialY = g.RadialY; }
            else base.Assign(Source);
        }
        /// <summary>Fills R with the gradient.</summary>
        public void Draw(Graphics g, Rectangle R)
        {
            if (R.Width <= 0 || R.Height <= 0) return;
            // This stub draws only a two-color linear fill at four angles. Every direction other
            // than left-right, right-left and bottom-top is drawn top to bottom, including the
            // radial and diagonal ones. MidColor, Balance, RadialX and RadialY are not used.
            // TeeChart draws each direction and the middle color.
            float angle = Direction == TGradientDirection.gdLeftRight ? 0f : Direction == TGradientDirection.gdRightLeft ? 180f : Direction == TGradientDirection.gdBottomTop ? 270f : 90f;
            using (LinearGradientBrush b = new LinearGradientBrush(R, Units.TeCanvas.ToColor(StartColor), Units.TeCanvas.ToColor(EndColor), angle))
                g.FillRectangle(b, R);
        }
    }

    public class TTeeGradient : TCustomTeeGradient
    {
        public TTeeGradient() { }
        public TTeeGradient(TNotifyEvent ChangedEvent) : base(ChangedEvent) { }
    }

    public class TTeeFontGradient : TTeeGradient
    {
        public bool Outline;
        public TTeeFontGradient() { }
        public TTeeFontGradient(TNotifyEvent ChangedEvent) : base(ChangedEvent) { }
    }

    public class TTeeFont : TFont
    {
        public int InterCharSize;
        public TChartPen OutLine = new TChartPen();
        public TTeeShadow Shadow = new TTeeShadow();
        public TTeeFontGradient Gradient = new TTeeFontGradient();
        public TTeeFont() : base() { OutLine.Visible = false; }
        public TTeeFont(TNotifyEvent ChangedEvent) : this() { OnChange = ChangedEvent; }
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TTeeFont f = Source as TTeeFont;
            if (f != null) { InterCharSize = f.InterCharSize; OutLine.Assign(f.OutLine); Shadow.Assign(f.Shadow); Gradient.Assign(f.Gradient); }
        }
    }

    public class TView3DOptions : TPersistent
    {
        public int Elevation = 345, HorizOffset, VertOffset, Perspective = 15, Rotation = 345, Tilt, Zoom = 100, FontZoom = 100, OrthoAngle = 45;
        public bool Orthogonal = true, ZoomText = true;
        public TView3DOptions() { }
        public TView3DOptions(object AParent) { }
        public override void Assign(TPersistent Source)
        {
            TView3DOptions v = Source as TView3DOptions;
            if (v != null) { Elevation = v.Elevation; HorizOffset = v.HorizOffset; VertOffset = v.VertOffset; Perspective = v.Perspective; Rotation = v.Rotation; Tilt = v.Tilt; Zoom = v.Zoom; FontZoom = v.FontZoom; OrthoAngle = v.OrthoAngle; Orthogonal = v.Orthogonal; ZoomText = v.ZoomText; }
            else base.Assign(Source);
        }
    }

    /// <summary>The chart's drawing surface: a VCL canvas on the Graphics the chart paints with.</summary>
    public class TCanvas3D : TCanvas
    {
        public TCanvas3D() : base() { }
        public void SetGraphics(Graphics g) { Graphics = g; }
        /// <summary>Fills and frames the polygon with the canvas brush and pen.</summary>
        public void Polygon(TPoint[] Points)
        {
            if (Graphics == null || Points == null || Points.Length < 2) return;
            Point[] P = Array.ConvertAll(Points, x => new Point(x.X, x.Y));
            // Any brush style other than bsClear fills solid in this stub, so hatch styles lose
            // their pattern, unlike a VCL canvas, which draws the hatch.
            if (Brush.Style != TBrushStyle.bsClear) using (SolidBrush b = new SolidBrush(Units.TeCanvas.ToColor(Brush.Color))) Graphics.FillPolygon(b, P);
            if (Pen.Style != TPenStyle.psClear) using (Pen p = Units.TeCanvas.MakePen(Pen)) Graphics.DrawPolygon(p, P);
        }
        /// <summary>The polygon at depth Z: charts here are drawn flat, so as Polygon.</summary>
        public void PolygonWithZ(TPoint[] Points, int Z) { Polygon(Points); }
    }

    /// <summary>A button that shows and edits the Color property of a linked object.</summary>
    public class TButtonColor : TButton
    {
        object FLinked; string FProp;
        public TButtonColor(System.ComponentModel.Component AOwner) : base(AOwner) { }
        /// <summary>Clicking picks a new color for the linked property.</summary>
        public override void Click()
        {
            if (FLinked != null)
                using (System.Windows.Forms.ColorDialog D = new System.Windows.Forms.ColorDialog { Color = Units.TeCanvas.ToColor(SymbolColor) })
                    if (D.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        TColor C = TColorHelper.FromColor(D.Color);
                        var f = FLinked.GetType().GetField(FProp); if (f != null) f.SetValue(FLinked, C);
                        var p = FLinked.GetType().GetProperty(FProp); if (p != null && p.CanWrite) p.SetValue(FLinked, C, null);
                    }
            base.Click();
        }
        public void LinkProperty(object Instance, string PropName) { FLinked = Instance; FProp = PropName; }
        public TColor SymbolColor
        {
            get
            {
                if (FLinked == null) return TColor.clNone;
                var f = FLinked.GetType().GetField(FProp); if (f != null) return (TColor)f.GetValue(FLinked);
                var p = FLinked.GetType().GetProperty(FProp); return p != null ? (TColor)p.GetValue(FLinked, null) : TColor.clNone;
            }
        }
    }
}

namespace TeCanvas.Units
{
    public static class TeCanvas
    {
        public const Borland.Vcl.TColor clTeeColor = Borland.Vcl.TColor.clDefault;
        /// <summary>
        /// This is always true in this stub, whatever system runs it, unlike TeeChart, which checks
        /// the Windows platform.
        /// </summary>
        public static bool IsWindowsNT { get { return true; } }

        public static void SwapDouble(ref double a, ref double b) { double t = a; a = b; b = t; }
        public static void SwapInteger(ref int a, ref int b) { int t = a; a = b; b = t; }
        public static TRect TeeRect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }

        /// <summary>A VCL color (BGR, or a system color index with the high bit set) as a System.Drawing color.</summary>
        public static Color ToColor(TColor c)
        {
            if (c == TColor.clNone || c == clTeeColor) return Color.Transparent;
            return TColorHelper.ToColor(c);
        }

        public static TColor FromColor(Color c) { return TColorHelper.FromColor(c); }

        public static Pen MakePen(TPen p)
        {
            Pen r = new Pen(ToColor(p.Color), Math.Max(1, p.Width));
            switch (p.Style)
            {
                case TPenStyle.psDash: r.DashStyle = DashStyle.Dash; break;
                case TPenStyle.psDot: r.DashStyle = DashStyle.Dot; break;
                case TPenStyle.psDashDot: r.DashStyle = DashStyle.DashDot; break;
                case TPenStyle.psDashDotDot: r.DashStyle = DashStyle.DashDotDot; break;
            }
            return r;
        }

        public static Font MakeFont(TFont f)
        {
            return f.ToFont();
        }
    }
}
