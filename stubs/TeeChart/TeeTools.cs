// Replaces TeeChart VCL unit TeeTools (Steema): color line, color band, cursor, draw-line and
// annotation tools. Each draws itself after the series and handles the mouse (drag, draw, select).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using TeCanvas;
using TeEngine;

namespace TeeTools
{
    /// <summary>
    /// Imitates the TeeChart chart tools: each tool draws itself with GDI+ in ChartEvent, in axis
    /// or screen coordinates taken from its parent chart, and handles mouse events in
    /// ChartMouseEvent, which returns true when the tool used the event.
    /// </summary>
    public enum TDrawLineStyle { dlLine, dlHorizParallel, dlVertParallel }
    public enum TAnnotationPosition { ppLeftTop, ppLeftBottom, ppRightTop, ppRightBottom }
    public enum TCursorToolStyle { cssHorizontal, cssVertical, cssBoth }
    public enum TColorLineStyle { clCustom, clMaximum, clCenter, clMinimum }

    public delegate void TColorLineToolOnDrag(TColorLineTool Sender);

    /// <summary>A line across the chart at an axis value; the user can drag it.</summary>
    public class TColorLineTool : TTeeCustomToolAxis
    {
        public class __nd486f6f29ec837ef35e234ce : TTeeCustomTool.MetaTTeeCustomTool
        {
            public static readonly __nd486f6f29ec837ef35e234ce Instance = new __nd486f6f29ec837ef35e234ce(typeof(TColorLineTool));
            public __nd486f6f29ec837ef35e234ce(Type T) : base(T) { }
        }
        double FValue;
        bool FDragging;
        public bool AllowDrag = true, DragRepaint, Draw3D = true, DrawBehind, NoLimitDrag;
        public TColorLineStyle Style;
        public TColorLineToolOnDrag OnBeginDragLine, OnDragLine, OnEndDragLine;
        public TColorLineTool(Component AOwner) : base(AOwner) { Pen.Color = TColor.clRed; }
        protected internal override bool DrawBehindSeries { get { return DrawBehind; } }
        public double Value { get { return FValue; } set { FValue = value; Repaint(); } }

        internal int ScreenPos() { return Axis == null ? 0 : Axis.CalcPosValue(LineValue()); }
        /// <summary>The value the line is drawn at: its Value, or the axis maximum, center or minimum by Style.</summary>
        double LineValue() { switch (Style) { case TColorLineStyle.clMaximum: return Axis.Maximum; case TColorLineStyle.clMinimum: return Axis.Minimum; case TColorLineStyle.clCenter: return (Axis.Maximum + Axis.Minimum) / 2; default: return FValue; } }

        public bool Clicked(int X, int Y)
        {
            if (Axis == null || FParent == null) return false;
            return Axis.Horizontal ? Math.Abs(X - ScreenPos()) <= 3 : Math.Abs(Y - ScreenPos()) <= 3;
        }

        protected internal override void ChartEvent(Graphics g)
        {
            if (Axis == null || FParent == null) return;
            TRect R = FParent.ChartRect;
            int p = ScreenPos();
            using (Pen P = TeCanvas.Units.TeCanvas.MakePen(Pen))
                if (Axis.Horizontal) g.DrawLine(P, p, R.Top, p, R.Bottom); else g.DrawLine(P, R.Left, p, R.Right, p);
        }

        protected internal override bool ChartMouseEvent(TChartMouseEvent AEvent, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (!AllowDrag || Axis == null) return false;
            switch (AEvent)
            {
                case TChartMouseEvent.cmeDown:
                    if (Button == TMouseButton.mbLeft && Clicked(X, Y)) { FDragging = true; if (OnBeginDragLine != null) OnBeginDragLine(this); return true; }
                    return false;
                case TChartMouseEvent.cmeMove:
                    if (!FDragging) return false;
                    double v = Axis.CalcPosPoint(Axis.Horizontal ? X : Y);
                    if (!NoLimitDrag) v = Math.Max(Axis.Minimum, Math.Min(Axis.Maximum, v));
                    FValue = v;
                    if (OnDragLine != null) OnDragLine(this);
                    Repaint();
                    return true;
                default:
                    if (!FDragging) return false;
                    FDragging = false;
                    if (OnEndDragLine != null) OnEndDragLine(this);
                    return true;
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            base.Assign(Source);
            TColorLineTool T = Source as TColorLineTool;
            if (T != null) { FValue = T.FValue; AllowDrag = T.AllowDrag; DragRepaint = T.DragRepaint; Draw3D = T.Draw3D; DrawBehind = T.DrawBehind; NoLimitDrag = T.NoLimitDrag; Axis = T.Axis; }
        }
    }

    /// <summary>A colored band between two axis values, with draggable edge lines.</summary>
    public class TColorBandTool : TTeeCustomToolAxis
    {
        public TColorLineTool StartLine, EndLine;
        public bool DrawBehind = true, ResizeStart, ResizeEnd;
        public TTeeTransparency Transparency;
        /// <summary>
        /// Gradient is never used when drawing in this stub, which always fills the band with one
        /// solid color. TeeChart fills the band with this gradient when the gradient is visible.
        /// </summary>
        public TTeeGradient Gradient = new TTeeGradient();
        public TColorBandTool(Component AOwner) : base(AOwner)
        {
            StartLine = new TColorLineTool(null); EndLine = new TColorLineTool(null);
            StartLine.AllowDrag = false; EndLine.AllowDrag = false;
            Brush.Color = TColor.clWhite;
        }
        public TColor Color { get { return Brush.Color; } set { Brush.Color = value; Repaint(); } }
        protected internal override bool DrawBehindSeries { get { return DrawBehind; } }
        public double StartValue { get { return StartLine.Value; } set { StartLine.Value = value; Repaint(); } }
        public double EndValue { get { return EndLine.Value; } set { EndLine.Value = value; Repaint(); } }
        public TChartPen StartLinePen { get { return StartLine.Pen; } }
        public TChartPen EndLinePen { get { return EndLine.Pen; } }

        protected internal override void ChartEvent(Graphics g)
        {
            if (Axis == null || FParent == null) return;
            StartLine.Axis = Axis; EndLine.Axis = Axis;
            TRect R = FParent.ChartRect;
            int a = Axis.CalcPosValue(StartValue), b = Axis.CalcPosValue(EndValue);
            Rectangle B = Axis.Horizontal ? Rectangle.FromLTRB(Math.Min(a, b), R.Top, Math.Max(a, b), R.Bottom) : Rectangle.FromLTRB(R.Left, Math.Min(a, b), R.Right, Math.Max(a, b));
            int alpha = 255 - 255 * Math.Max(0, Math.Min(100, (int)Transparency)) / 100;
            using (SolidBrush br = new SolidBrush(System.Drawing.Color.FromArgb(alpha, TeCanvas.Units.TeCanvas.ToColor(Brush.Color)))) g.FillRectangle(br, B);
            if (Pen.Visible) using (Pen P = TeCanvas.Units.TeCanvas.MakePen(Pen)) g.DrawRectangle(P, B);
            if (StartLine.Active) { StartLine.FParentOverride(FParent); StartLine.ChartEvent(g); }
            if (EndLine.Active) { EndLine.FParentOverride(FParent); EndLine.ChartEvent(g); }
        }

        protected internal override bool ChartMouseEvent(TChartMouseEvent AEvent, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            StartLine.Axis = Axis; EndLine.Axis = Axis;
            StartLine.AllowDrag = ResizeStart; EndLine.AllowDrag = ResizeEnd;
            StartLine.FParentOverride(FParent); EndLine.FParentOverride(FParent);
            bool r = StartLine.ChartMouseEvent(AEvent, Button, Shift, X, Y) || EndLine.ChartMouseEvent(AEvent, Button, Shift, X, Y);
            if (r) Repaint();
            return r;
        }
    }

    public enum TCursorToolChangeKind { cckMove }

    /// <summary>A cursor that follows the mouse or a series.</summary>
    public class TCursorTool : TTeeCustomToolSeries
    {
        public TCursorToolStyle Style = TCursorToolStyle.cssBoth;
        /// <summary>
        /// Snap is never read in this stub, so the cursor stays exactly where the mouse puts it.
        /// TeeChart moves the cursor to the nearest series point when Snap is true.
        /// </summary>
        public bool FollowMouse, Snap;
        public double XValue, YValue;
        public TNotifyEvent OnChange;
        public TCursorTool(Component AOwner) : base(AOwner) { }
        protected internal override void ChartEvent(Graphics g)
        {
            if (FParent == null) return;
            TRect R = FParent.ChartRect;
            TChartAxis H = Series != null ? Series.GetHorizAxis : FParent.BottomAxis, V = Series != null ? Series.GetVertAxis : FParent.LeftAxis;
            using (Pen P = TeCanvas.Units.TeCanvas.MakePen(Pen))
            {
                if (Style != TCursorToolStyle.cssHorizontal) { int x = H.CalcPosValue(XValue); g.DrawLine(P, x, R.Top, x, R.Bottom); }
                if (Style != TCursorToolStyle.cssVertical) { int y = V.CalcPosValue(YValue); g.DrawLine(P, R.Left, y, R.Right, y); }
            }
        }
        protected internal override bool ChartMouseEvent(TChartMouseEvent AEvent, TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (!FollowMouse || AEvent != TChartMouseEvent.cmeMove || FParent == null) return false;
            TChartAxis H = Series != null ? Series.GetHorizAxis : FParent.BottomAxis, V = Series != null ? Series.GetVertAxis : FParent.LeftAxis;
            XValue = H.CalcPosPoint(X); YValue = V.CalcPosPoint(Y);
            if (OnChange != null) OnChange(this);
            Repaint();
            return false;
        }
    }

    /// <summary>One line of a draw-line tool, in axis values.</summary>
    public class TDrawLine : TCollectionItem
    {
        public TChartPen Pen = new TChartPen();
        public TDrawLineStyle Style;
        public double X0, Y0, X1, Y1;
        public TDrawLine(TCollection Collection) : base(Collection) { TDrawLines L = Collection as TDrawLines; if (L != null && L.Tool != null) Pen.Assign(L.Tool.Pen); }
        public TFloatPoint StartPos { get { return new TFloatPoint(X0, Y0); } set { X0 = value.X; Y0 = value.Y; } }
        public TFloatPoint EndPos { get { return new TFloatPoint(X1, Y1); } set { X1 = value.X; Y1 = value.Y; } }
        public TDrawLineTool Parent { get { TDrawLines L = Collection as TDrawLines; return L != null ? L.Tool : null; } }
        public override void Assign(TPersistent Source)
        {
            TDrawLine L = Source as TDrawLine;
            if (L != null) { Pen.Assign(L.Pen); Style = L.Style; X0 = L.X0; Y0 = L.Y0; X1 = L.X1; Y1 = L.Y1; }
            else base.Assign(Source);
        }
    }

    /// <summary>The lines of a draw-line tool.</summary>
    public class TDrawLines : TCollection
    {
        public TDrawLineTool Tool;
        public TDrawLines(TDrawLineTool ATool) : base(typeof(TDrawLine)) { Tool = ATool; }
        public TDrawLine this[int Index] { get { return get_Line(Index); } }
        public TDrawLine get_Line(int Index) { return (TDrawLine)get_Items(Index); }
        public void set_Line(int Index, TDrawLine Value) { if (get_Items(Index) != Value) get_Items(Index).Assign(Value); }
        public TDrawLine Last() { return Count > 0 ? get_Line(Count - 1) : null; }
        public TDrawLine AddLine(double X0, double Y0, double X1, double Y1) { TDrawLine L = new TDrawLine(this); L.X0 = X0; L.Y0 = Y0; L.X1 = X1; L.Y1 = Y1; return L; }
    }

    /// <summary>Lets the user draw, select, drag and delete lines on the chart.</summary>
    public class TDrawLineTool : TTeeCustomToolSeries
    {
        public class MetaTDrawLineTool : TTeeCustomTool.MetaTTeeCustomTool
        {
            public static readonly new MetaTDrawLineTool Instance = new MetaTDrawLineTool(typeof(TDrawLineTool));
            public MetaTDrawLineTool(Type T) : base(T) { }
        }
        public TDrawLines Lines;
        public TMouseButton Button = TMouseButton.mbLeft;
        public bool EnableDraw = true, EnableSelect = true, SelectNewLines = true;
        public int ClickTolerance = 3;
        public TDrawLine Selected;
        public TNotifyEvent OnNewLine, OnDraggedLine, OnSelect, OnDragLine;
        TDrawLine FNew;
        int FDragPart = -1; Point FDragFrom; TFloatPoint FS0, FE0;

        public TDrawLineTool(Component AOwner) : base(AOwner) { Lines = new TDrawLines(this); }

        TChartAxis HAxis { get { return Series != null ? Series.GetHorizAxis : FParent.BottomAxis; } }
        TChartAxis VAxis { get { return Series != null ? Series.GetVertAxis : FParent.LeftAxis; } }

        /// <summary>The screen point of an axis-value point.</summary>
        public TPoint AxisPoint(TFloatPoint P) { return new TPoint(HAxis.CalcPosValue(P.X), VAxis.CalcPosValue(P.Y)); }
        /// <summary>The axis-value point of a screen point.</summary>
        public TFloatPoint ScreenPoint(TPoint P) { return new TFloatPoint(HAxis.CalcPosPoint(P.X), VAxis.CalcPosPoint(P.Y)); }

        /// <summary>The index of the line at (X, Y), or -1.</summary>
        public int Clicked(int X, int Y)
        {
            if (FParent == null) return -1;
            for (int i = Lines.Count - 1; i >= 0; i--)
            {
                TPoint a = AxisPoint(Lines.get_Line(i).StartPos), b = AxisPoint(Lines.get_Line(i).EndPos);
                double dx = b.X - a.X, dy = b.Y - a.Y, L = dx * dx + dy * dy;
                double t = L == 0 ? 0 : Math.Max(0, Math.Min(1, ((X - a.X) * dx + (Y - a.Y) * dy) / L));
                double px = a.X + t * dx - X, py = a.Y + t * dy - Y;
                if (px * px + py * py <= (ClickTolerance + 1) * (ClickTolerance + 1)) return i;
            }
            return -1;
        }

        public void DeleteSelected() { if (Selected != null) { Lines.Delete(Selected.Index); Selected = null; Repaint(); } }

        protected internal override void ChartEvent(Graphics g)
        {
            if (FParent == null) return;
            for (int i = 0; i < Lines.Count; i++)
            {
                TDrawLine L = Lines.get_Line(i);
                TPoint a = AxisPoint(L.StartPos), b = AxisPoint(L.EndPos);
                using (Pen P = TeCanvas.Units.TeCanvas.MakePen(L.Pen))
                {
                    if (L.Style == TDrawLineStyle.dlHorizParallel) { g.DrawLine(P, a.X, a.Y, b.X, a.Y); g.DrawLine(P, a.X, b.Y, b.X, b.Y); }
                    else if (L.Style == TDrawLineStyle.dlVertParallel) { g.DrawLine(P, a.X, a.Y, a.X, b.Y); g.DrawLine(P, b.X, a.Y, b.X, b.Y); }
                    else g.DrawLine(P, a.X, a.Y, b.X, b.Y);
                }
                if (L == Selected) { g.FillRectangle(Brushes.Black, a.X - 2, a.Y - 2, 5, 5); g.FillRectangle(Brushes.Black, b.X - 2, b.Y - 2, 5, 5); }
            }
        }

        protected internal override bool ChartMouseEvent(TChartMouseEvent AEvent, TMouseButton Btn, TShiftState Shift, int X, int Y)
        {
            if (FParent == null) return false;
            switch (AEvent)
            {
                case TChartMouseEvent.cmeDown:
                    if (Btn != Button) return false;
                    int i = EnableSelect ? Clicked(X, Y) : -1;
                    if (i >= 0)
                    {
                        Selected = Lines.get_Line(i);
                        TPoint a = AxisPoint(Selected.StartPos), b = AxisPoint(Selected.EndPos);
                        FDragPart = Math.Abs(a.X - X) <= 4 && Math.Abs(a.Y - Y) <= 4 ? 0 : Math.Abs(b.X - X) <= 4 && Math.Abs(b.Y - Y) <= 4 ? 1 : 2;
                        FDragFrom = new Point(X, Y); FS0 = Selected.StartPos; FE0 = Selected.EndPos;
                        if (OnSelect != null) OnSelect(this);
                        Repaint();
                        return true;
                    }
                    Selected = null;
                    if (!EnableDraw) return false;
                    FNew = new TDrawLine(Lines);
                    FNew.StartPos = ScreenPoint(new TPoint(X, Y)); FNew.EndPos = FNew.StartPos;
                    return true;
                case TChartMouseEvent.cmeMove:
                    if (FNew != null) { FNew.EndPos = ScreenPoint(new TPoint(X, Y)); Repaint(); return true; }
                    if (FDragPart >= 0 && Selected != null)
                    {
                        TFloatPoint p0 = ScreenPoint(new TPoint(FDragFrom.X, FDragFrom.Y)), p1 = ScreenPoint(new TPoint(X, Y));
                        double dx = p1.X - p0.X, dy = p1.Y - p0.Y;
                        if (FDragPart != 1) Selected.StartPos = new TFloatPoint(FS0.X + dx, FS0.Y + dy);
                        if (FDragPart != 0) Selected.EndPos = new TFloatPoint(FE0.X + dx, FE0.Y + dy);
                        if (OnDragLine != null) OnDragLine(this);
                        Repaint();
                        return true;
                    }
                    return false;
                default:
                    if (FNew != null)
                    {
                        TDrawLine N = FNew; FNew = null;
                        TPoint a = AxisPoint(N.StartPos), b = AxisPoint(N.EndPos);
                        if (Math.Abs(a.X - b.X) < 3 && Math.Abs(a.Y - b.Y) < 3) { Lines.Delete(N.Index); Repaint(); return true; }
                        if (SelectNewLines) Selected = N;
                        if (OnNewLine != null) OnNewLine(this);
                        Repaint();
                        return true;
                    }
                    if (FDragPart >= 0) { FDragPart = -1; if (OnDraggedLine != null) OnDraggedLine(this); return true; }
                    return false;
            }
        }
    }

    public class TAnnotationCallout : TCallout
    {
        public int XPosition, YPosition, ZPosition;
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TAnnotationCallout C = Source as TAnnotationCallout;
            if (C != null) { XPosition = C.XPosition; YPosition = C.YPosition; ZPosition = C.ZPosition; }
        }
    }

    /// <summary>A shape with its own position (annotations).</summary>
    public class TTeeShapePosition : TeeProcs.TTeeCustomShape { }

    /// <summary>A text box on the chart at a corner or a custom position.</summary>
    public class TAnnotationTool : TTeeCustomTool
    {
        public class MetaTAnnotationTool : TTeeCustomTool.MetaTTeeCustomTool
        {
            public static readonly new MetaTAnnotationTool Instance = new MetaTAnnotationTool(typeof(TAnnotationTool));
            public MetaTAnnotationTool(Type T) : base(T) { }
        }
        public string Text = "";
        public bool AutoSize = true;
        public TAnnotationPosition Position;
        /// <summary>
        /// PositionUnits is copied by Assign but never used when placing the box in this stub, so
        /// Left and Top always count as pixels. TeeChart can instead read them as percentages of
        /// the chart size.
        /// </summary>
        public TeeProcs.TTeeUnits PositionUnits = TeeProcs.TTeeUnits.muPixels;
        public TAnnotationCallout Callout = new TAnnotationCallout();
        public TTeeShapePosition Shape = new TTeeShapePosition();
        public TAlignment TextAlignment = TAlignment.taCenter;
        public TCursor Cursor;
        public TAnnotationTool(Component AOwner) : base(AOwner) { Shape.Color = TColor.clInfoBk; }

        public int Left { get { return Shape.Left; } set { Shape.Left = value; Shape.CustomPosition = true; } }
        public int Top { get { return Shape.Top; } set { Shape.Top = value; Shape.CustomPosition = true; } }
        public int Width { get { return Shape.Width; } set { Shape.Width = value; } }
        public int Height { get { return Shape.Height; } set { Shape.Height = value; } }

        protected virtual string GetText() { return Text; }

        public bool Clicked(int X, int Y) { return Shape.ShapeBounds.Contains(X, Y); }

        protected internal override void ChartEvent(Graphics g)
        {
            if (FParent == null || !Shape.Visible) return;
            string[] L = GetText().Replace("\r\n", "\n").Split('\n');
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(Shape.Font))
            {
                float w = 0; foreach (string s in L) w = Math.Max(w, g.MeasureString(s, F).Width);
                int W = AutoSize || Shape.Width <= 0 ? (int)w + 8 : Shape.Width, H = AutoSize || Shape.Height <= 0 ? (int)(F.GetHeight(g) * L.Length) + 6 : Shape.Height;
                int X, Y;
                TRect R = FParent.ChartRect;
                if (Shape.CustomPosition) { X = Shape.Left; Y = Shape.Top; }
                else switch (Position)
                    {
                        case TAnnotationPosition.ppLeftBottom: X = 10; Y = FParent.Height - H - 10; break;
                        case TAnnotationPosition.ppRightTop: X = FParent.Width - W - 10; Y = 10; break;
                        case TAnnotationPosition.ppRightBottom: X = FParent.Width - W - 10; Y = FParent.Height - H - 10; break;
                        default: X = 10; Y = 10; break;
                    }
                if (Callout.Visible) using (Pen P = TeCanvas.Units.TeCanvas.MakePen(Callout.Arrow)) g.DrawLine(P, X + W / 2, Y + H / 2, Callout.XPosition, Callout.YPosition);
                Shape.DrawText(g, new Rectangle(X, Y, W, H), L, TextAlignment == TAlignment.taLeftJustify ? StringAlignment.Near : TextAlignment == TAlignment.taRightJustify ? StringAlignment.Far : StringAlignment.Center);
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            base.Assign(Source);
            TAnnotationTool T = Source as TAnnotationTool;
            if (T != null) { Text = T.Text; AutoSize = T.AutoSize; Position = T.Position; PositionUnits = T.PositionUnits; Callout.Assign(T.Callout); Shape.Assign(T.Shape); TextAlignment = T.TextAlignment; Cursor = T.Cursor; }
        }
    }
}

namespace TeeTools.Units
{
    public static class TeeTools { }
}
