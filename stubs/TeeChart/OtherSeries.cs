// Replaces TeeChart VCL units TeeShape, GanttCh, ArrowCha and BubbleCh (Steema): the shape,
// Gantt, arrow and bubble series, each keeping its extra value lists and drawing itself.
using System;
using System.ComponentModel;
using System.Drawing;
using Borland.Vcl;
using TeCanvas;
using TeEngine;

namespace TeeShape
{
    public enum TChartShapeStyle { chasRectangle, chasCircle, chasVertLine, chasHorizLine, chasTriangle, chasInvertTriangle, chasLine, chasDiamond, chasCube, chasCross, chasDiagCross, chasStar, chasPyramid, chasInvertPyramid }
    public enum TChartShapeXYStyle { xysPixels, xysAxis, xysAxisOrigin }
    public enum TTeeVertAlign { vaTop, vaCenter, vaBottom }

    /// <summary>A series that is one shape (rectangle, circle, line ...) between two points, with text.</summary>
    public class TChartShape : TChartSeries
    {
        public class MetaTChartShape : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly MetaTChartShape Instance = new MetaTChartShape(typeof(TChartShape));
            public MetaTChartShape(Type T) : base(T) { }
        }
        public TChartShapeStyle Style;
        public TChartShapeXYStyle XYStyle = TChartShapeXYStyle.xysAxis;
        public TTeeVertAlign VertAlign = TTeeVertAlign.vaCenter;
        public TAlignment Alignment = TAlignment.taCenter;
        public TStrings Text = new TStringList();
        public TTeeFont Font = new TTeeFont();
        public TTeeGradient Gradient = new TTeeGradient();
        public bool Transparent, RoundRectangle;
        public TChartShape(Component AOwner) : base(AOwner) { ShowInLegend = false; XValues.Order = TChartListOrder.loNone; AddXY(0, 0); AddXY(0, 0); }
        public double X0 { get { return XValues[0]; } set { XValues[0] = value; Repaint(); } }
        public double Y0 { get { return YValues[0]; } set { YValues[0] = value; Repaint(); } }
        public double X1 { get { return XValues[1]; } set { XValues[1] = value; Repaint(); } }
        public double Y1 { get { return YValues[1]; } set { YValues[1] = value; Repaint(); } }

        /// <summary>The shape's screen rectangle; setting it places the shape there.</summary>
        public TRect Bounds
        {
            set
            {
                if (XYStyle == TChartShapeXYStyle.xysPixels || FParent == null) { X0 = value.Left; Y0 = value.Top; X1 = value.Right; Y1 = value.Bottom; }
                else { X0 = XScreenToValue(value.Left); Y0 = YScreenToValue(value.Top); X1 = XScreenToValue(value.Right); Y1 = YScreenToValue(value.Bottom); }
            }
            get
            {
                if (FParent == null) return new TRect(0, 0, 0, 0);
                int a, b, c, d;
                if (XYStyle == TChartShapeXYStyle.xysPixels) { a = (int)X0; b = (int)Y0; c = (int)X1; d = (int)Y1; }
                else { a = CalcXPosValue(X0); b = CalcYPosValue(Y0); c = CalcXPosValue(X1); d = CalcYPosValue(Y1); }
                return new TRect(Math.Min(a, c), Math.Min(b, d), Math.Max(a, c), Math.Max(b, d));
            }
        }
        public override int Clicked(int X, int Y) { TRect R = Bounds; return X >= R.Left && X <= R.Right && Y >= R.Top && Y <= R.Bottom ? 0 : -1; }

        protected internal override void DrawValues(Graphics g)
        {
            TRect B = Bounds;
            Rectangle R = Rectangle.FromLTRB(B.Left, B.Top, B.Right, B.Bottom);
            using (SolidBrush br = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(SeriesColor)))
            using (Pen P = TeCanvas.Units.TeCanvas.MakePen(Pen))
            {
                // Only the circle, vertical line, horizontal line and line styles are drawn as
                // themselves in this stub. Every other style, such as triangle, diamond or star,
                // falls through to the default rectangle, unlike TeeChart, which draws each
                // style's own outline. Gradient and RoundRectangle are never read here, while
                // TeeChart fills the shape with the gradient and rounds the corners.
                switch (Style)
                {
                    case TChartShapeStyle.chasCircle: if (!Transparent) g.FillEllipse(br, R); g.DrawEllipse(P, R); break;
                    case TChartShapeStyle.chasVertLine: g.DrawLine(P, R.Left + R.Width / 2, R.Top, R.Left + R.Width / 2, R.Bottom); break;
                    case TChartShapeStyle.chasHorizLine: g.DrawLine(P, R.Left, R.Top + R.Height / 2, R.Right, R.Top + R.Height / 2); break;
                    case TChartShapeStyle.chasLine: g.DrawLine(P, CalcXPosValue(X0), CalcYPosValue(Y0), CalcXPosValue(X1), CalcYPosValue(Y1)); break;
                    default: if (!Transparent) g.FillRectangle(br, R); g.DrawRectangle(P, R); break;
                }
            }
            if (Text.Count > 0)
                using (Font F = TeCanvas.Units.TeCanvas.MakeFont(Font))
                using (SolidBrush tb = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(Font.Color)))
                using (StringFormat sf = new StringFormat())
                {
                    sf.Alignment = Alignment == TAlignment.taLeftJustify ? StringAlignment.Near : Alignment == TAlignment.taRightJustify ? StringAlignment.Far : StringAlignment.Center;
                    sf.LineAlignment = VertAlign == TTeeVertAlign.vaTop ? StringAlignment.Near : VertAlign == TTeeVertAlign.vaBottom ? StringAlignment.Far : StringAlignment.Center;
                    g.DrawString(Text.Text.TrimEnd('\r', '\n'), F, tb, R, sf);
                }
        }
    }
}

namespace TeeShape.Units { public static class TeeShape { } }

namespace GanttCh
{
    /// <summary>A Gantt series: bars from a start to an end value at a Y position.</summary>
    public class TGanttSeries : Series.TPointSeries
    {
        public class __n3bbfb28aba96b3975fba9e12 : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n3bbfb28aba96b3975fba9e12 Instance = new __n3bbfb28aba96b3975fba9e12(typeof(TGanttSeries));
            public __n3bbfb28aba96b3975fba9e12(Type T) : base(T) { }
        }
        public TChartValueList EndValues, NextTask;
        public TChartPen ConnectingPen = new TChartPen();
        public TGanttSeries(Component AOwner) : base(AOwner)
        {
            EndValues = new TChartValueList(this, "End"); NextTask = new TChartValueList(this, "NextTask");
            XValues.Name = "Start"; XValues.DateTime = true; ColorEachPoint = true; Pointer.VertSize = 8;
        }
        public TChartValueList StartValues { get { return XValues; } }
        public int AddGantt(double AStart, double AEnd, double AY, string AXLabel) { return AddGanttColor(AStart, AEnd, AY, AXLabel, TeCanvas.Units.TeCanvas.clTeeColor); }
        public int AddGanttColor(double AStart, double AEnd, double AY, string AXLabel, TColor AColor)
        {
            int i = AddXY(AStart, AY, AXLabel, AColor);
            EndValues[i] = AEnd; NextTask[i] = -1;
            return i;
        }
        public override double MaxXValue() { return Math.Max(base.MaxXValue(), EndValues.MaxValue); }
        public override double MinYValue() { return base.MinYValue() - 0.5; }
        public override double MaxYValue() { return base.MaxYValue() + 0.5; }
        public override int Clicked(int X, int Y)
        {
            if (FParent == null) return -1;
            for (int i = 0; i < Count(); i++) { int y = CalcYPos(i); if (Math.Abs(Y - y) <= Pointer.VertSize && X >= CalcXPos(i) && X <= CalcXPosValue(EndValues[i])) return i; }
            return -1;
        }
        protected internal override void DrawValues(Graphics g)
        {
            for (int i = 0; i < Count(); i++)
            {
                int y = CalcYPos(i), x0 = CalcXPos(i), x1 = CalcXPosValue(EndValues[i]);
                // In this stub each task bar is a flat filled rectangle with a fixed black
                // outline, whereas TeeChart draws the bar with its pointer's own style and pen.
                Rectangle R = Rectangle.FromLTRB(Math.Min(x0, x1), y - Pointer.VertSize, Math.Max(x0, x1) + 1, y + Pointer.VertSize);
                using (SolidBrush b = new SolidBrush(DrawColor(i))) g.FillRectangle(b, R);
                g.DrawRectangle(Pens.Black, R);
                int n = (int)NextTask[i];
                if (ConnectingPen.Visible && n >= 0 && n < Count()) using (Pen P = TeCanvas.Units.TeCanvas.MakePen(ConnectingPen)) g.DrawLine(P, x1, y, CalcXPos(n), CalcYPos(n));
            }
        }
    }
}

namespace GanttCh.Units { public static class GanttCh { } }

namespace ArrowCha
{
    /// <summary>An arrow series: arrows from (X0, Y0) to (X1, Y1).</summary>
    public class TArrowSeries : Series.TPointSeries
    {
        public class __n2b761bb94212cb5b67f5cebb : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n2b761bb94212cb5b67f5cebb Instance = new __n2b761bb94212cb5b67f5cebb(typeof(TArrowSeries));
            public __n2b761bb94212cb5b67f5cebb(Type T) : base(T) { }
        }
        public TChartValueList EndXValues, EndYValues;
        public int ArrowPercent = 50;
        public TArrowSeries(Component AOwner) : base(AOwner) { EndXValues = new TChartValueList(this, "EndX"); EndYValues = new TChartValueList(this, "EndY"); XValues.Order = TChartListOrder.loNone; }
        public int ArrowWidth { get { return Pointer.HorizSize; } set { Pointer.HorizSize = value; } }
        public int ArrowHeight { get { return Pointer.VertSize; } set { Pointer.VertSize = value; } }
        public TChartValueList StartXValues { get { return XValues; } }
        public TChartValueList StartYValues { get { return YValues; } }
        public int AddArrow(double X0, double Y0, double X1, double Y1, string ALabel, TColor AColor)
        {
            int i = AddXY(X0, Y0, ALabel, AColor);
            EndXValues[i] = X1; EndYValues[i] = Y1;
            return i;
        }
        public override double MaxXValue() { return Math.Max(base.MaxXValue(), EndXValues.MaxValue); }
        public override double MinXValue() { return Math.Min(base.MinXValue(), EndXValues.MinValue); }
        public override double MaxYValue() { return Math.Max(base.MaxYValue(), EndYValues.MaxValue); }
        public override double MinYValue() { return Math.Min(base.MinYValue(), EndYValues.MinValue); }
        protected internal override void DrawValues(Graphics g)
        {
            for (int i = 0; i < Count(); i++)
                using (Pen P = new Pen(DrawColor(i), Math.Max(1, Pen.Width)))
                {
                    P.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(Math.Max(2, ArrowWidth / 2), Math.Max(2, ArrowHeight / 2));
                    g.DrawLine(P, CalcXPos(i), CalcYPos(i), CalcXPosValue(EndXValues[i]), CalcYPosValue(EndYValues[i]));
                }
        }
    }
}

namespace ArrowCha.Units { public static class ArrowCha { } }

namespace BubbleCh
{
    /// <summary>A bubble series: circles of a given radius at (X, Y).</summary>
    public class TBubbleSeries : Series.TPointSeries
    {
        public class __n16525fb200e77ce55fa33145 : TChartSeries.__n8493d6aaf2d6c82d452a31ac
        {
            public static readonly __n16525fb200e77ce55fa33145 Instance = new __n16525fb200e77ce55fa33145(typeof(TBubbleSeries));
            public __n16525fb200e77ce55fa33145(Type T) : base(T) { }
        }
        public TChartValueList RadiusValues;
        public bool Squared = true;
        public TBubbleSeries(Component AOwner) : base(AOwner) { RadiusValues = new TChartValueList(this, "Radius"); Pointer.Style = TSeriesPointerStyle.psCircle; ColorEachPoint = true; }
        public int AddBubble(double AX, double AY, double ARadius, string AXLabel, TColor AColor)
        {
            int i = AddXY(AX, AY, AXLabel, AColor);
            RadiusValues[i] = ARadius;
            return i;
        }
        protected internal override void DrawValues(Graphics g)
        {
            for (int i = 0; i < Count(); i++)
            {
                // Squared and Pointer.Style are not read in this stub. Each bubble is a filled
                // circle with no outline, and its radius is measured on the vertical axis alone,
                // whereas TeeChart draws every bubble with its pointer style and pen.
                int r = Math.Max(1, Math.Abs(GetVertAxis.CalcSizeValue(RadiusValues[i])));
                using (SolidBrush b = new SolidBrush(DrawColor(i))) g.FillEllipse(b, CalcXPos(i) - r, CalcYPos(i) - r, 2 * r, 2 * r);
            }
        }
    }
}

namespace BubbleCh.Units { public static class BubbleCh { } }
