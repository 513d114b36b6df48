// Replaces TeeChart VCL unit Series (Steema): line, fast line, point, area, bar and pie series
// (and their horizontal forms). Each draws its points on the chart with System.Drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using TeCanvas;
using TeEngine;

namespace Series
{
    public enum TMultiArea { maNone, maStacked, maStacked100 }
    public enum TMultiBar { mbNone, mbSide, mbStacked, mbStacked100, mbSideAll, mbSelfStack }
    public enum TMultiPie { mpAutomatic, mpDisabled }
    public enum TBarStyle { bsRectangle, bsPyramid, bsInvPyramid, bsCilinder, bsEllipse, bsArrow, bsRectGradient, bsCone, bsBevel, bsSlantCube, bsDiamond }
    public enum TPieOtherStyle { poNone, poBelowPercent, poBelowValue }
    public enum TCustomSeriesStack { cssNone, cssOverlap, cssStack, cssStack100 }

    /// <summary>A line (pen) series base: the fast line series and the custom series.</summary>
    public class TCustomLineSeries : TChartSeries
    {
        public TChartPen LinePen { get { return Pen; } set { Pen.Assign(value); } }
        public TCustomLineSeries(Component AOwner) : base(AOwner) { }
        protected virtual bool Horizontal { get { return false; } }

        /// <summary>The screen point of value i (horizontal series swap the axes).</summary>
        protected Point ScreenPoint(int i)
        {
            return Horizontal ? new Point(GetHorizAxis.CalcPosValue(YValues[i]), GetVertAxis.CalcPosValue(XValues[i])) : new Point(CalcXPos(i), CalcYPos(i));
        }
        public override int Clicked(int X, int Y)
        {
            if (FParent == null) return -1;
            for (int i = 0; i < Count(); i++)
            {
                Point p = ScreenPoint(i);
                if (Math.Abs(p.X - X) <= 3 && Math.Abs(p.Y - Y) <= 3) return i;
                if (i > 0 && NearSegment(ScreenPoint(i - 1), p, X, Y)) return i - 1;
            }
            return -1;
        }
        static bool NearSegment(Point a, Point b, int X, int Y)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, L = dx * dx + dy * dy;
            double t = L == 0 ? 0 : Math.Max(0, Math.Min(1, ((X - a.X) * dx + (Y - a.Y) * dy) / L));
            double px = a.X + t * dx - X, py = a.Y + t * dy - Y;
            return px * px + py * py <= 9;
        }
        protected void DrawLines(Graphics g, bool Stairs, bool Inverted)
        {
            if (!Pen.Visible) return;
            using (Pen P = TeCanvas.Units.TeCanvas.MakePen(Pen))
            {
                Point Prev = Point.Empty; bool Has = false;
                for (int i = 0; i < Count(); i++)
                {
                    if (IsNull(i)) { Has = false; continue; }
                    Point p = ScreenPoint(i);
                    P.Color = ColorEachPoint ? DrawColor(i) : TeCanvas.Units.TeCanvas.ToColor(SeriesColor);
                    if (Has)
                    {
                        if (Stairs)
                        {
                            Point m = Inverted ? new Point(Prev.X, p.Y) : new Point(p.X, Prev.Y);
                            g.DrawLine(P, Prev, m); g.DrawLine(P, m, p);
                        }
                        else g.DrawLine(P, Prev, p);
                    }
                    Prev = p; Has = true;
                }
            }
        }
    }

    /// <summary>Line, point and area series: lines, stairs and point symbols.</summary>
    public class TCustomSeries : TCustomLineSeries
    {
        public TSeriesPointer Pointer = new TSeriesPointer();
        public bool Stairs, InvertedStairs, Dark3D = true, DrawArea, ClickableLine = true, ColorEachLine = true;
        public TChartPen AreaLinesPen = new TChartPen(), OutLine = new TChartPen();
        public TChartBrush AreaChartBrush = new TChartBrush();
        public TBrushStyle LineBrush;
        public TCustomSeriesStack Stacked;
        public TTeeShadow Shadow = new TTeeShadow();
        public TTeeGradient Gradient = new TTeeGradient();
        public TTeeTransparency Transparency;
        public int LineHeight;
        public TCustomSeries(Component AOwner) : base(AOwner) { OutLine.Visible = false; }
        public TBrushStyle AreaBrush { get { return AreaChartBrush.Style; } set { AreaChartBrush.Style = value; } }
        public TColor AreaColor { get { return AreaChartBrush.Color; } set { AreaChartBrush.Color = value; } }
        public bool AreaLinesPenVisible { get { return AreaLinesPen.Visible; } set { AreaLinesPen.Visible = value; } }

        public override void Assign(MarshalByRefObject Source)
        {
            base.Assign(Source);
            TCustomSeries S = Source as TCustomSeries;
            if (S != null) { Pointer.Assign(S.Pointer); Stairs = S.Stairs; InvertedStairs = S.InvertedStairs; Dark3D = S.Dark3D; DrawArea = S.DrawArea; ClickableLine = S.ClickableLine; AreaLinesPen.Assign(S.AreaLinesPen); AreaChartBrush.Assign(S.AreaChartBrush); LineBrush = S.LineBrush; Stacked = S.Stacked; Transparency = S.Transparency; }
        }

        protected internal override void DrawValues(Graphics g)
        {
            DrawLines(g, Stairs, InvertedStairs);
            for (int i = 0; i < Count(); i++) if (!IsNull(i)) { Point p = ScreenPoint(i); Pointer.Draw(g, DrawColor(i), p.X, p.Y); }
        }
    }

    public class TLineSeries : TCustomSeries
    {
        public class __ndfb1072fa2fd437686d75a17 : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __ndfb1072fa2fd437686d75a17 Instance = new __ndfb1072fa2fd437686d75a17(typeof(TLineSeries));
            public __ndfb1072fa2fd437686d75a17(Type T) : base(T) { }
        }
        public TLineSeries(Component AOwner) : base(AOwner) { }
    }

    public class THorizLineSeries : TLineSeries
    {
        public class __n72cf77947b5ee7251662fc7e : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n72cf77947b5ee7251662fc7e Instance = new __n72cf77947b5ee7251662fc7e(typeof(THorizLineSeries));
            public __n72cf77947b5ee7251662fc7e(Type T) : base(T) { }
        }
        public THorizLineSeries(Component AOwner) : base(AOwner) { YValues.Order = TChartListOrder.loAscending; XValues.Order = TChartListOrder.loNone; }
        protected override bool Horizontal { get { return true; } }
        public override bool YMandatory { get { return false; } }
    }

    public class TPointSeries : TCustomSeries
    {
        public class __n5f0b34e94db629e874a06be9 : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n5f0b34e94db629e874a06be9 Instance = new __n5f0b34e94db629e874a06be9(typeof(TPointSeries));
            public __n5f0b34e94db629e874a06be9(Type T) : base(T) { }
        }
        public TPointSeries(Component AOwner) : base(AOwner) { Pointer.Visible = true; Pen.Visible = false; }
    }

    /// <summary>An area series: the region between its line and the origin (or the series below when stacked).</summary>
    public class TAreaSeries : TCustomSeries
    {
        public class __nf155177d69e88f2a8c347533 : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __nf155177d69e88f2a8c347533 Instance = new __nf155177d69e88f2a8c347533(typeof(TAreaSeries));
            public __nf155177d69e88f2a8c347533(Type T) : base(T) { }
        }
        public TMultiArea MultiArea;
        public bool UseYOrigin;
        public double YOrigin;
        public TAreaSeries(Component AOwner) : base(AOwner) { DrawArea = true; }

        /// <summary>The value under point i: the sum of the stacked area series before this one.</summary>
        double Below(int i)
        {
            double r = 0;
            if (MultiArea == TMultiArea.maNone || FParent == null) return r;
            foreach (TChartSeries S in FParent.SeriesList)
            {
                if (S == this) break;
                TAreaSeries A = S as TAreaSeries;
                if (A != null && A.Active && A.MultiArea == MultiArea && i < A.Count()) r += A.YValues[i];
            }
            return r;
        }
        public override double MaxYValue()
        {
            if (MultiArea == TMultiArea.maNone) return base.MaxYValue();
            double m = 0; for (int i = 0; i < Count(); i++) m = Math.Max(m, Below(i) + YValues[i]); return m;
        }
        public override double MinYValue() { double m = base.MinYValue(); return UseYOrigin ? Math.Min(m, YOrigin) : m; }

        protected internal override void DrawValues(Graphics g)
        {
            if (Count() == 0) return;
            List<Point> Top = new List<Point>(), Bottom = new List<Point>();
            TChartAxis V = Horizontal ? GetHorizAxis : GetVertAxis;
            for (int i = 0; i < Count(); i++)
            {
                // In this stub maStacked100 stacks the same way as maStacked. TeeChart also scales
                // each column so that the stacked series fill 100 percent, and that scaling does
                // not happen here.
                double b = MultiArea != TMultiArea.maNone ? Below(i) : UseYOrigin ? YOrigin : V.Minimum;
                int pos = Horizontal ? GetVertAxis.CalcPosValue(XValues[i]) : CalcXPos(i);
                int top = V.CalcPosValue(b + YValues[i]), bot = V.CalcPosValue(b);
                Point pt = Horizontal ? new Point(top, pos) : new Point(pos, top), pb = Horizontal ? new Point(bot, pos) : new Point(pos, bot);
                if (Stairs && Top.Count > 0) { Point last = Top[Top.Count - 1]; Top.Add(Horizontal ? new Point(last.X, pos) : new Point(pos, last.Y)); Bottom.Insert(0, Horizontal ? new Point(Bottom[0].X, pos) : new Point(pos, Bottom[0].Y)); }
                Top.Add(pt); Bottom.Insert(0, pb);
            }
            List<Point> Poly = new List<Point>(Top); Poly.AddRange(Bottom);
            System.Drawing.Color c = TeCanvas.Units.TeCanvas.ToColor(SeriesColor);
            int alpha = 255 - 255 * Math.Max(0, Math.Min(100, (int)Transparency)) / 100;
            if (Poly.Count >= 3) using (SolidBrush b = new SolidBrush(System.Drawing.Color.FromArgb(alpha, c))) g.FillPolygon(b, Poly.ToArray());
            if (AreaLinesPen.Visible) using (Pen p = TeCanvas.Units.TeCanvas.MakePen(AreaLinesPen)) foreach (Point t in Top) g.DrawLine(p, t, Horizontal ? new Point(V.CalcPosValue(0), t.Y) : new Point(t.X, V.IEndPos));
            if (Pen.Visible && Top.Count > 1) using (Pen p = TeCanvas.Units.TeCanvas.MakePen(Pen)) g.DrawLines(p, Top.ToArray());
            for (int i = 0; i < Count(); i++) if (!IsNull(i)) Pointer.Draw(g, DrawColor(i), Top[Stairs ? Math.Min(Top.Count - 1, 2 * i) : i].X, Top[Stairs ? Math.Min(Top.Count - 1, 2 * i) : i].Y);
        }
    }

    public class THorizAreaSeries : TAreaSeries
    {
        public class __n84880dba66aa193513a97ebe : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n84880dba66aa193513a97ebe Instance = new __n84880dba66aa193513a97ebe(typeof(THorizAreaSeries));
            public __n84880dba66aa193513a97ebe(Type T) : base(T) { }
        }
        public THorizAreaSeries(Component AOwner) : base(AOwner) { YValues.Order = TChartListOrder.loAscending; XValues.Order = TChartListOrder.loNone; }
        protected override bool Horizontal { get { return true; } }
        public override bool YMandatory { get { return false; } }
    }

    /// <summary>A fast line series: a plain line through its points.</summary>
    public class TFastLineSeries : TCustomLineSeries
    {
        public class __na3b86b78cefc219027cd37c0 : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __na3b86b78cefc219027cd37c0 Instance = new __na3b86b78cefc219027cd37c0(typeof(TFastLineSeries));
            public __na3b86b78cefc219027cd37c0(Type T) : base(T) { }
        }
        public bool DrawAllPoints = true, IgnoreNulls = true, Stairs, InvertedStairs, AutoRepaint = true;
        public TFastLineSeries(Component AOwner) : base(AOwner) { }
        protected internal override void DrawValues(Graphics g) { DrawLines(g, Stairs, InvertedStairs); }
    }

    public class TBarSeriesGradient : TTeeGradient { public bool Relative; }

    /// <summary>Bar series: one bar a point, side by side or stacked with the other bar series.</summary>
    public class TCustomBarSeries : TChartSeries
    {
        public TChartBrush BarBrush = new TChartBrush();
        public TBarStyle BarStyle;
        public TMultiBar MultiBar = TMultiBar.mbSide;
        public int BarWidthPercent = 70, OffsetPercent, StackGroup, BevelSize = 2, DepthPercent = 100;
        public bool SideMargins = true, UseYOrigin = true, AutoBarSize, AutoMarkPosition = true, Dark3D = true;
        public double YOrigin;
        public TBarSeriesGradient Gradient = new TBarSeriesGradient();
        public TTeeShadow Shadow = new TTeeShadow();
        public TChartPen ConnectingPen = new TChartPen(), TickLines = new TChartPen();
        public TTeeTransparency Transparency;
        public TCustomBarSeries(Component AOwner) : base(AOwner) { ColorEachPoint = false; Marks.Visible = false; ConnectingPen.Visible = false; TickLines.Visible = false; }
        /// <summary>Adds a bar: its value, label and color.</summary>
        public virtual int AddBar(double AValue, string ALabel, TColor AColor) { return Add(AValue, ALabel, AColor); }
        public TChartPen BarPen { get { return Pen; } set { Pen.Assign(value); } }
        protected virtual bool Horizontal { get { return false; } }

        List<TCustomBarSeries> Group()
        {
            List<TCustomBarSeries> r = new List<TCustomBarSeries>();
            if (FParent != null) foreach (TChartSeries S in FParent.SeriesList) { TCustomBarSeries B = S as TCustomBarSeries; if (B != null && B.Active && B.GetType() == GetType()) r.Add(B); }
            return r;
        }
        bool Stacked { get { return MultiBar == TMultiBar.mbStacked || MultiBar == TMultiBar.mbStacked100; } }
        double Below(int i)
        {
            double r = 0;
            // mbStacked100 stacks the same way as mbStacked here, without the scaling to 100
            // percent that TeeChart applies.
            if (!Stacked) return UseYOrigin ? YOrigin : 0;
            foreach (TCustomBarSeries B in Group()) { if (B == this) break; if (i < B.Count() && B.StackGroup == StackGroup) r += B.MandatoryValueList[i]; }
            return r;
        }
        public override double MaxYValue() { if (Horizontal) return base.MaxYValue() + 0.5; double m = UseYOrigin ? YOrigin : 0; for (int i = 0; i < Count(); i++) m = Math.Max(m, Below(i) + YValues[i]); return m; }
        public override double MinYValue() { if (Horizontal) return base.MinYValue() - 0.5; double m = UseYOrigin ? YOrigin : 0; for (int i = 0; i < Count(); i++) m = Math.Min(m, Below(i) + YValues[i]); return m; }
        public override double MaxXValue() { if (!Horizontal) return base.MaxXValue() + (SideMargins ? Step() / 2 : 0); double m = 0; for (int i = 0; i < Count(); i++) m = Math.Max(m, Below(i) + XValues[i]); return m; }
        public override double MinXValue() { if (!Horizontal) return base.MinXValue() - (SideMargins ? Step() / 2 : 0); double m = 0; for (int i = 0; i < Count(); i++) m = Math.Min(m, Below(i) + XValues[i]); return m; }
        /// <summary>The spacing of the bars along their position axis (1 for one bar).</summary>
        double Step()
        {
            double step = Count() > 1 ? Math.Abs(NotMandatoryValueList[Count() - 1] - NotMandatoryValueList[0]) / (Count() - 1) : 1;
            return step == 0 ? 1 : step;
        }

        Rectangle BarRect(int i)
        {
            List<TCustomBarSeries> G = Group();
            // Only mbSide splits a slot among the group. Here mbSideAll and mbSelfStack get one
            // full-width bar per slot, unlike TeeChart, which lines mbSideAll bars up one after
            // another and stacks all points of one series under mbSelfStack.
            int n = MultiBar == TMultiBar.mbSide ? Math.Max(1, G.Count) : 1, k = MultiBar == TMultiBar.mbSide ? Math.Max(0, G.IndexOf(this)) : 0;
            TChartAxis Pos = Horizontal ? GetVertAxis : GetHorizAxis, Val = Horizontal ? GetHorizAxis : GetVertAxis;
            double p = NotMandatoryValueList[i];
            double step = Step();
            int full = Math.Max(2, Math.Abs(Pos.CalcPosValue(p + step) - Pos.CalcPosValue(p)) * BarWidthPercent / 100);
            int w = Math.Max(1, full / n);
            int c = Pos.CalcPosValue(p) - full / 2 + k * w + w * OffsetPercent / 100;
            double b = Below(i);
            int v0 = Val.CalcPosValue(b), v1 = Val.CalcPosValue(b + MandatoryValueList[i]);
            return Horizontal ? Rectangle.FromLTRB(Math.Min(v0, v1), c, Math.Max(v0, v1), c + w) : Rectangle.FromLTRB(c, Math.Min(v0, v1), c + w, Math.Max(v0, v1));
        }

        public override int Clicked(int X, int Y)
        {
            if (FParent == null) return -1;
            for (int i = 0; i < Count(); i++) { Rectangle R = BarRect(i); R.Inflate(1, 1); if (R.Contains(X, Y)) return i; }
            return -1;
        }

        protected internal override void DrawValues(Graphics g)
        {
            for (int i = 0; i < Count(); i++)
            {
                if (IsNull(i)) continue;
                Rectangle R = BarRect(i);
                // BarStyle, Gradient, Shadow and Transparency are not read in this stub, so every
                // bar is a flat rectangle. TeeChart instead draws the chosen style, such as a
                // pyramid or cylinder, along with its gradient and shadow.
                using (SolidBrush b = new SolidBrush(DrawColor(i))) g.FillRectangle(b, R);
                if (Pen.Visible) using (Pen p = TeCanvas.Units.TeCanvas.MakePen(Pen)) g.DrawRectangle(p, R);
            }
        }
    }

    public class TBarSeries : TCustomBarSeries
    {
        public class __ne8f550c14513d257ab6afa3e : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __ne8f550c14513d257ab6afa3e Instance = new __ne8f550c14513d257ab6afa3e(typeof(TBarSeries));
            public __ne8f550c14513d257ab6afa3e(Type T) : base(T) { }
        }
        public int CustomBarWidth;
        public TBarSeries(Component AOwner) : base(AOwner) { }
    }

    public class THorizBarSeries : TCustomBarSeries
    {
        public class __n4e73517d2cf06058fce90fea : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n4e73517d2cf06058fce90fea Instance = new __n4e73517d2cf06058fce90fea(typeof(THorizBarSeries));
            public __n4e73517d2cf06058fce90fea(Type T) : base(T) { }
        }
        public int CustomBarHeight;
        public THorizBarSeries(Component AOwner) : base(AOwner) { YValues.Order = TChartListOrder.loAscending; XValues.Order = TChartListOrder.loNone; }
        protected override bool Horizontal { get { return true; } }
        public override bool YMandatory { get { return false; } }
        /// <summary>Horizontal bars take the value as X and the position as Y.</summary>
        public override int AddBar(double AValue, string ALabel, TColor AColor) { return AddXY(AValue, Count(), ALabel, AColor); }
    }

    /// <summary>Series drawn in a circle (pie).</summary>
    public class TCircledSeries : TChartSeries
    {
        public bool Circled;
        public int CustomXRadius, CustomYRadius, RotationAngle;
        public TCircledSeries(Component AOwner) : base(AOwner) { }
        public override bool UseAxis() { return false; }
    }

    public class TPieOtherSlice : TPersistent
    {
        public TColor Color = TColor.clGray;
        public string Text = "Other";
        public TPieOtherStyle Style;
        public double Value;
        public Chart.TChartLegend Legend = new Chart.TChartLegend();
        public override void Assign(TPersistent Source)
        {
            TPieOtherSlice O = Source as TPieOtherSlice;
            if (O != null) { Color = O.Color; Text = O.Text; Style = O.Style; Value = O.Value; } else base.Assign(Source);
        }
    }

    public class TPieSeries : TCircledSeries
    {
        public class __nb064e506c2619616907155ed : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __nb064e506c2619616907155ed Instance = new __nb064e506c2619616907155ed(typeof(TPieSeries));
            public __nb064e506c2619616907155ed(Type T) : base(T) { }
        }
        public bool Dark3D = true, UsePatterns, AutoMarkPosition = true;
        public int ExplodeBiggest, AngleSize = 360, BevelPercent, DarkPen;
        public TPieOtherSlice OtherSlice = new TPieOtherSlice();
        public TMultiPie MultiPie;
        public TTeeGradient Gradient = new TTeeGradient();
        public TTeeShadow Shadow = new TTeeShadow();
        public TPieSeries(Component AOwner) : base(AOwner) { ColorEachPoint = true; XValues.Order = TChartListOrder.loNone; Marks.Visible = true; }
        public TChartValueList PieValues { get { return YValues; } }
        public TChartPen PiePen { get { return Pen; } set { Pen.Assign(value); } }
        public int AddPie(double AValue, string ALabel, TColor AColor) { return Add(AValue, ALabel, AColor); }

        Rectangle PieRect()
        {
            TRect C = FParent.ChartRect;
            int s = Math.Max(1, Math.Min(C.Right - C.Left, C.Bottom - C.Top) - 20);
            return new Rectangle(C.Left + (C.Right - C.Left - s) / 2, C.Top + (C.Bottom - C.Top - s) / 2, s, s);
        }
        public override int Clicked(int X, int Y)
        {
            if (FParent == null || Count() == 0) return -1;
            Rectangle R = PieRect();
            double cx = R.Left + R.Width / 2.0, cy = R.Top + R.Height / 2.0, dx = X - cx, dy = Y - cy;
            if (dx * dx + dy * dy > R.Width * R.Width / 4.0) return -1;
            double a = (Math.Atan2(dy, dx) * 180 / Math.PI - RotationAngle + 720) % 360, tot = YValues.Total, acc = 0;
            for (int i = 0; i < Count(); i++) { acc += tot != 0 ? Math.Abs(YValues[i]) * AngleSize / tot : 0; if (a <= acc) return i; }
            return -1;
        }
        protected internal override void DrawValues(Graphics g)
        {
            if (Count() == 0) return;
            Rectangle R = PieRect();
            double tot = 0; for (int i = 0; i < Count(); i++) tot += Math.Abs(YValues[i]);
            if (tot == 0) return;
            float a = RotationAngle;
            for (int i = 0; i < Count(); i++)
            {
                float sw = (float)(Math.Abs(YValues[i]) * AngleSize / tot);
                // OtherSlice and ExplodeBiggest are ignored in this stub. Small slices are never
                // grouped into an "Other" slice and no slice is pulled out, unlike TeeChart. A
                // visible Pen outlines every slice in fixed black rather than in the pen's own
                // color and width.
                using (SolidBrush b = new SolidBrush(DrawColor(i))) g.FillPie(b, R, a, sw);
                if (Pen.Visible) g.DrawPie(Pens.Black, R, a, sw);
                a += sw;
            }
        }
    }

}

namespace Series.Units
{
    public static class Series { }
}
