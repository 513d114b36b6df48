// Replaces TeeChart VCL unit Chart (Steema): TCustomChart / TChart, titles, legend and walls.
// A chart keeps its series and tools and paints background, walls, grid, axes with labels and
// titles, series, marks, tools and legend with System.Drawing; mouse drag zooms and undoes zoom.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Borland.Vcl;
using TeCanvas;
using TeEngine;

namespace Chart
{
    public enum TLegendStyle { lsAuto, lsSeries, lsValues, lsLastValues, lsSeriesGroups }
    public enum TLegendAlignment { laLeft, laRight, laTop, laBottom }
    public enum TLegendSymbolSize { lcsPercent, lcsPixels }
    public enum TLegendSymbolPosition { spLeft, spRight }
    public enum TCheckBoxesStyle { cbsCheck, cbsRadio }

    public delegate void TChartClickSeries(TCustomChart Sender, TChartSeries Series, int ValueIndex, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TChartClick(TCustomChart Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TChartClickAxis(TCustomChart Sender, TChartAxis Axis, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TOnGetLegendPos(TCustomChart Sender, int Index, ref int X, ref int Y, ref int XColor);
    public delegate void TOnGetLegendRect(TCustomChart Sender, ref TRect Rect);
    public delegate void TOnGetLegendText(TCustomAxisPanel Sender, TLegendStyle LegendStyle, int Index, ref string LegendText);
    public delegate void TAxisOnGetLabel(TChartAxis Sender, TChartSeries Series, int ValueIndex, ref string LabelText);

    /// <summary>A chart title (title, subtitle, foot, subfoot): lines of text in a shape.</summary>
    public class TChartTitle : TeeProcs.TTeeCustomShape
    {
        public TStrings Text = new TStringList();
        public TAlignment Alignment = TAlignment.taCenter;
        public bool AdjustFrame = true;
        public TChartTitle() { Transparent = true; Pen.Visible = false; }
        public string Caption { get { return Text.Text.TrimEnd('\r', '\n'); } set { SetText(value); } }
        public void SetText(string Value) { Text.Clear(); if (!string.IsNullOrEmpty(Value)) Text.Add(Value); }
        public string GetText() { return Caption; }
        internal string[] LinesArr() { string[] r = new string[Text.Count]; for (int i = 0; i < r.Length; i++) r[i] = Text[i]; return r; }
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TChartTitle T = Source as TChartTitle;
            if (T != null) { Text.Assign(T.Text); Alignment = T.Alignment; AdjustFrame = T.AdjustFrame; }
        }
    }

    public class TLegendTitle : TChartTitle { public TAlignment TextAlignment = TAlignment.taCenter; }

    public class TLegendSymbol : TPersistent
    {
        public bool Continuous, Squared, Visible = true, DefaultPen = true;
        public TChartPen Pen = new TChartPen();
        public TTeeGradient Gradient = new TTeeGradient();
        public TLegendSymbolPosition Position;
        public int Width = 20;
        public TLegendSymbolSize WidthUnits = TLegendSymbolSize.lcsPercent;
        public override void Assign(TPersistent Source)
        {
            TLegendSymbol S = Source as TLegendSymbol;
            if (S != null) { Continuous = S.Continuous; Squared = S.Squared; Visible = S.Visible; DefaultPen = S.DefaultPen; Pen.Assign(S.Pen); Position = S.Position; Width = S.Width; WidthUnits = S.WidthUnits; }
            else base.Assign(Source);
        }
    }

    /// <summary>The chart legend: one line a series (or a point of the first series).</summary>
    public class TChartLegend : TeeProcs.TTeeCustomShape
    {
        public TLegendAlignment Alignment = TLegendAlignment.laRight;
        public bool CheckBoxes, FontSeriesColor, Inverted, ResizeChart = true, CustomPosition2;
        public TCheckBoxesStyle CheckBoxesStyle;
        public bool CurrentPage = true;
        public int ColorWidth = 12, FirstValue, HorizMargin, LeftPercent, TopPercent, TopPos = 10, MaxNumRows = 10, VertMargin, VertSpacing;
        public TChartPen DividingLines = new TChartPen();
        public TLegendStyle LegendStyle;
        public TeeProcs.TTeeUnits PositionUnits;
        public TLegendTextStyle TextStyle = TLegendTextStyle.ltsLeftValue;
        public TLegendSymbol Symbol = new TLegendSymbol();
        public TLegendTitle Title = new TLegendTitle();
        public TRect RectLegend;
        internal TCustomAxisPanel FChart;
        public TChartLegend() { DividingLines.Visible = false; Color = TColor.clWhite; }
        public int ShadowSize2 { get { return ShadowSize; } }
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TChartLegend L = Source as TChartLegend;
            if (L != null)
            {
                Alignment = L.Alignment; CheckBoxes = L.CheckBoxes; FontSeriesColor = L.FontSeriesColor; Inverted = L.Inverted; ResizeChart = L.ResizeChart;
                ColorWidth = L.ColorWidth; MaxNumRows = L.MaxNumRows; LegendStyle = L.LegendStyle; TextStyle = L.TextStyle; Symbol.Assign(L.Symbol); Title.Assign(L.Title);
                TopPos = L.TopPos; VertSpacing = L.VertSpacing; HorizMargin = L.HorizMargin; VertMargin = L.VertMargin;
            }
        }
        /// <summary>Index of the legend item at (X, Y), or -1.</summary>
        public int Clicked(int X, int Y)
        {
            if (!Visible || FChart == null || FChart.FLegendItemRects == null) return -1;
            for (int i = 0; i < FChart.FLegendItemRects.Count; i++) if (FChart.FLegendItemRects[i].Contains(X, Y)) return i;
            return -1;
        }
        public void AddItem(string Text) { }
    }

    public class TChartWall : TeeProcs.TTeeCustomShape
    {
        public bool AutoHide, Dark3D = true;
        public int Size;
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TChartWall W = Source as TChartWall;
            if (W != null) { AutoHide = W.AutoHide; Dark3D = W.Dark3D; Size = W.Size; }
        }
    }

    /// <summary>The chart: everything is on its axis panel.</summary>
    public class TCustomChart : TCustomAxisPanel
    {
        public TCustomChart(Component AOwner) : base(AOwner) { }
    }

    public class TChart : TCustomChart
    {
        public TChart(Component AOwner) : base(AOwner) { }
    }
}

namespace TeEngine
{
    using Chart;

    /// <summary>The panel with axes: series, tools, axes, titles, legend and walls, painted on it.</summary>
    public class TCustomAxisPanel : TeeProcs.TCustomTeePanel
    {
        static readonly TColor[] ColorPalette = { TColor.clRed, TColor.clGreen, (TColor)0x00FFFF, TColor.clBlue, TColor.clWhite, TColor.clGray, TColor.clFuchsia, TColor.clTeal, TColor.clNavy, TColor.clMaroon, TColor.clLime, TColor.clOlive, TColor.clPurple, TColor.clSilver, TColor.clAqua, TColor.clBlack };

        internal TCustomSeriesList FSeries = new TChartSeriesList();
        internal TChartTools FTools = new TChartTools();
        internal List<TChartAxis> FCustomAxes = new List<TChartAxis>();
        internal List<Rectangle> FLegendItemRects;
        List<object> FLegendItems = new List<object>();

        public TChartTitle Title = new TChartTitle(), SubTitle = new TChartTitle(), Foot = new TChartTitle(), SubFoot = new TChartTitle();
        public TChartLegend Legend = new TChartLegend();
        /// <summary>
        /// Only BackWall is painted in this stub. LeftWall, BottomWall and RightWall are kept and
        /// copied by Assign but never drawn, unlike TeeChart, which draws the side walls in its 3D
        /// view.
        /// </summary>
        public TChartWall BackWall = new TChartWall(), LeftWall = new TChartWall(), BottomWall = new TChartWall(), RightWall = new TChartWall();
        public TChartAxis LeftAxis, RightAxis, TopAxis, BottomAxis, DepthAxis, DepthTopAxis;
        public bool AxisVisible = true, AxisBehind = true, View3DWalls = true, ClipPoints = true, BackImageInside, BackImageTransp, ScaleLastPage = true, Zoomed;
        public TeeProcs.TTeeBackImageMode BackImageMode;
        public TeeProcs.TPanningMode AllowPanning = TeeProcs.TPanningMode.pmBoth;
        public TMouseButton ScrollMouseButton = TMouseButton.mbRight;
        /// <summary>
        /// MaxPointsPerPage and Page are only stored here: nothing splits the points into pages. In
        /// TeeChart, a MaxPointsPerPage above zero shows that many points per page, and Page
        /// selects which page is shown.
        /// </summary>
        public int MaxPointsPerPage, Page = 1;
        public TChartPen Frame = new TChartPen();

        public TNotifyEvent OnAfterDraw, OnBeforeDrawChart, OnBeforeDrawSeries, OnBeforeDrawAxes, OnZoom, OnUndoZoom, OnScroll, OnPageChange;
        public TChartClickSeries OnClickSeries;
        public TChartClick OnClickBackground;
        public TChartClickAxis OnClickAxis;
        public TNotifyEvent OnClickLegend2;
        public TOnGetLegendPos OnGetLegendPos;
        public TOnGetLegendRect OnGetLegendRect;
        public TOnGetLegendText OnGetLegendText;
        public TAxisOnGetLabel OnGetAxisLabel;

        public TCustomAxisPanel(Component AOwner) : base(AOwner)
        {
            LeftAxis = new TChartAxis(this, false, false); RightAxis = new TChartAxis(this, false, true);
            TopAxis = new TChartAxis(this, true, true); BottomAxis = new TChartAxis(this, true, false);
            DepthAxis = new TChartAxis(this, false, false) { Visible = false }; DepthTopAxis = new TChartAxis(this, false, false) { Visible = false };
            FTools.FChart = this; Legend.FChart = this;
            Title.Font.Color = TColor.clBlue;
            BackWall.Color = TColor.clWhite; Frame.Visible = true;
            Color = TColor.clBtnFace;
            Width = 400; Height = 250;
        }

        public TChartSeriesList SeriesList { get { return (TChartSeriesList)FSeries; } }
        public TChartTools Tools { get { return FTools; } }
        public TColor BackColor { get { return BackWall.Color; } set { BackWall.Color = value; } }
        public bool AllowZoom { get { return Zoom.Allow; } set { Zoom.Allow = value; } }
        public TChartSeries get_Series(int Index) { return FSeries[Index]; }
        public TChartSeries this[int Index] { get { return FSeries[Index]; } }
        public int SeriesCount() { return FSeries.Count; }
        public int CountActiveSeries() { int n = 0; foreach (TChartSeries S in FSeries.FList) if (S.Active) n++; return n; }
        public TChartAxis get_Axes(int Index) { switch (Index) { case 0: return LeftAxis; case 1: return TopAxis; case 2: return RightAxis; case 3: return BottomAxis; case 4: return DepthAxis; default: return FCustomAxes[Index - 5]; } }

        internal void AddElement(TCustomChartElement E)
        {
            if (E is TChartSeries) { if (!FSeries.FList.Contains(E)) { FSeries.FList.Add((TChartSeries)E); if (((TChartSeries)E).SeriesColor == TColor.clRed && FSeries.Count > 1) ((TChartSeries)E).SeriesColor = GetFreeSeriesColor(); } }
            else if (E is TTeeCustomTool) { if (!FTools.FList.Contains((TTeeCustomTool)E)) FTools.FList.Add((TTeeCustomTool)E); }
            Invalidate();
        }
        internal void RemoveElement(TCustomChartElement E)
        {
            if (E is TChartSeries) FSeries.FList.Remove((TChartSeries)E);
            else if (E is TTeeCustomTool) FTools.FList.Remove((TTeeCustomTool)E);
            Invalidate();
        }

        public void AddSeries(TChartSeries ASeries) { ASeries.ParentChart = this; }
        public TChartSeries AddSeries(Borland.Delphi.TClass ASeriesClass) { TChartSeries S = (TChartSeries)Activator.CreateInstance(ASeriesClass.InstanceType(), (Component)Owner); AddSeries(S); return S; }
        public void RemoveSeries(TChartSeries ASeries) { if (ASeries != null && ASeries.ParentChart == this) ASeries.ParentChart = null; }
        public void RemoveSeries(int Index) { RemoveSeries(FSeries[Index]); }
        public void RemoveAllSeries() { while (FSeries.Count > 0) RemoveSeries(FSeries[FSeries.Count - 1]); }
        /// <summary>Frees the chart's series (of ASeriesClass and its subclasses only, when given).</summary>
        public void FreeAllSeries(Borland.Delphi.TClass ASeriesClass = null)
        {
            for (int i = FSeries.Count - 1; i >= 0; i--)
            {
                TChartSeries S = FSeries[i];
                if (ASeriesClass != null && !ASeriesClass.InstanceType().IsInstanceOfType(S)) continue;
                S.ParentChart = null; S.Dispose();
            }
        }
        public void ExchangeSeries(int A, int B) { FSeries.Exchange(A, B); Invalidate(); }
        public int SeriesIndexOf(TChartSeries S) { return FSeries.IndexOf(S); }

        public TColor GetDefaultColor(int Index) { return ColorPalette[Math.Abs(Index) % ColorPalette.Length]; }
        public TColor GetFreeSeriesColor()
        {
            foreach (TColor c in ColorPalette) { bool used = false; foreach (TChartSeries S in FSeries.FList) if (S.SeriesColor == c) used = true; if (!used) return c; }
            return GetDefaultColor(FSeries.Count);
        }

        public void UndoZoom()
        {
            foreach (TChartAxis A in AllAxes()) { A.Automatic = true; A.AutomaticMinimum = true; A.AutomaticMaximum = true; }
            Zoomed = false;
            Invalidate();
            if (OnUndoZoom != null) OnUndoZoom(this);
        }

        /// <summary>Zooms the axes to the screen rectangle R.</summary>
        public void ZoomRect(TRect R)
        {
            Layout(new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height)));
            foreach (TChartAxis A in new[] { LeftAxis, RightAxis, TopAxis, BottomAxis })
            {
                double a = A.Horizontal ? A.CalcPosPoint(R.Left) : A.CalcPosPoint(R.Bottom);
                double b = A.Horizontal ? A.CalcPosPoint(R.Right) : A.CalcPosPoint(R.Top);
                if (Zoom.Direction == TeeProcs.TTeeZoomDirection.tzdHorizontal && !A.Horizontal) continue;
                if (Zoom.Direction == TeeProcs.TTeeZoomDirection.tzdVertical && A.Horizontal) continue;
                A.SetMinMax(Math.Min(a, b), Math.Max(a, b));
            }
            Zoomed = true;
            Invalidate();
            if (OnZoom != null) OnZoom(this);
        }
        /// <summary>
        /// The empty body leaves the axes unchanged, unlike TeeChart, where ZoomPercent zooms the
        /// axes in or out by the given percentage.
        /// </summary>
        public void ZoomPercent(double Percent) { }

        /// <summary>A click on a legend check box: the series (or point) is shown or hidden.</summary>
        void ToggleLegendItem(int Index)
        {
            int i = 0;
            foreach (TChartSeries S in FSeries.FList)
            {
                if (!S.ShowInLegend) continue;
                if (i++ == Index) { S.Active = !S.Active; Invalidate(); return; }
            }
        }

        IEnumerable<TChartAxis> AllAxes() { yield return LeftAxis; yield return RightAxis; yield return TopAxis; yield return BottomAxis; foreach (TChartAxis A in FCustomAxes) yield return A; }

        /// <summary>What is at (X, Y): a series point, the legend, an axis or the chart area.</summary>
        public void CalcClickedPart(TPoint Pos, ref TChartClickedPart Part)
        {
            if (Part == null) Part = new TChartClickedPart();
            Part.Part = TChartClickedPartStyle.cpNone; Part.ASeries = null; Part.AAxis = null; Part.PointIndex = -1;
            int i = Legend.Clicked(Pos.X, Pos.Y);
            if (i >= 0) { Part.Part = TChartClickedPartStyle.cpLegend; Part.PointIndex = i; return; }
            for (int k = FSeries.Count - 1; k >= 0; k--)
            {
                TChartSeries S = FSeries[k];
                if (!S.Active) continue;
                int p = S.Clicked(Pos.X, Pos.Y);
                if (p >= 0) { Part.Part = TChartClickedPartStyle.cpSeries; Part.ASeries = S; Part.PointIndex = p; return; }
            }
            foreach (TChartAxis A in AllAxes()) if (A.Visible && A.Clicked(Pos.X, Pos.Y)) { Part.Part = TChartClickedPartStyle.cpAxis; Part.AAxis = A; return; }
            if (ChartRect.Left <= Pos.X && Pos.X <= ChartRect.Right && ChartRect.Top <= Pos.Y && Pos.Y <= ChartRect.Bottom) Part.Part = TChartClickedPartStyle.cpChartRect;
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TCustomAxisPanel C = Source as TCustomAxisPanel;
            if (C == null) { TPersistentHelper.Assign(this, Source); return; }
            Title.Assign(C.Title); SubTitle.Assign(C.SubTitle); Foot.Assign(C.Foot); SubFoot.Assign(C.SubFoot); Legend.Assign(C.Legend);
            BackWall.Assign(C.BackWall); LeftWall.Assign(C.LeftWall); BottomWall.Assign(C.BottomWall); RightWall.Assign(C.RightWall);
            LeftAxis.Assign(C.LeftAxis); RightAxis.Assign(C.RightAxis); TopAxis.Assign(C.TopAxis); BottomAxis.Assign(C.BottomAxis);
            AxisVisible = C.AxisVisible; View3D = C.View3D; Chart3DPercent = C.Chart3DPercent; View3DOptions.Assign(C.View3DOptions);
            Color = C.Color; Gradient.Assign(C.Gradient); Zoom.Assign(C.Zoom); AllowPanning = C.AllowPanning; ClipPoints = C.ClipPoints;
            MarginLeft = C.MarginLeft; MarginRight = C.MarginRight; MarginTop = C.MarginTop; MarginBottom = C.MarginBottom; Monochrome = C.Monochrome;
        }

        // ---------------------------------------------------------------- painting

        int Margin(int Value, int Size) { return MarginUnits == TeeProcs.TTeeUnits.muPercent ? Value * Size / 100 : Value; }

        /// <summary>Lays out titles, legend and axes in R; sets ChartRect and the axes' positions.</summary>
        Rectangle Layout(Rectangle R) { using (Bitmap B = new Bitmap(1, 1)) using (Graphics g = Graphics.FromImage(B)) return Layout(g, R, false); }

        Rectangle Layout(Graphics g, Rectangle R, bool Paint)
        {
            Rectangle Rest = new Rectangle(R.Left + Margin(MarginLeft, R.Width), R.Top + Margin(MarginTop, R.Height), 0, 0);
            Rest.Width = R.Width - Margin(MarginLeft, R.Width) - Margin(MarginRight, R.Width);
            Rest.Height = R.Height - Margin(MarginTop, R.Height) - Margin(MarginBottom, R.Height);
            foreach (TChartTitle T in new[] { Title, SubTitle }) Rest = PlaceTitle(g, T, Rest, true, Paint);
            foreach (TChartTitle T in new[] { Foot, SubFoot }) Rest = PlaceTitle(g, T, Rest, false, Paint);
            if (Legend.Visible) Rest = PlaceLegend(g, Rest, Paint);
            foreach (TChartAxis A in AllAxes()) A.AdjustMaxMin();
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(LeftAxis.LabelsFont))
            {
                int lh = (int)F.GetHeight(g) + 2;
                int lw = AxisVisible && LeftAxis.Visible && UsedAxis(LeftAxis) ? LabelWidth(g, F, LeftAxis) + 6 + TitleSpace(LeftAxis, lh) : 0;
                int rw = AxisVisible && RightAxis.Visible && UsedAxis(RightAxis) ? LabelWidth(g, F, RightAxis) + 6 + TitleSpace(RightAxis, lh) : 0;
                int bh = AxisVisible && BottomAxis.Visible && UsedAxis(BottomAxis) ? lh + 4 + TitleSpace(BottomAxis, lh) : 0;
                int th = AxisVisible && TopAxis.Visible && UsedAxis(TopAxis) ? lh + 4 + TitleSpace(TopAxis, lh) : 0;
                if (BottomAxis.LabelsAngle == 90 || BottomAxis.LabelsAngle == 270) bh = LabelWidth(g, F, BottomAxis) + 6 + TitleSpace(BottomAxis, lh);
                Rest = new Rectangle(Rest.Left + lw, Rest.Top + th, Math.Max(1, Rest.Width - lw - rw), Math.Max(1, Rest.Height - th - bh));
            }
            ChartRect = new TRect(Rest.Left, Rest.Top, Rest.Right, Rest.Bottom);
            ChartWidth = Rest.Width; ChartHeight = Rest.Height;
            foreach (TChartAxis A in AllAxes())
            {
                int Size = A.Horizontal ? Rest.Width : Rest.Height, Start = A.Horizontal ? Rest.Left : Rest.Top;
                A.IStartPos = Start + (int)Math.Round(Size * A.StartPosition / 100);
                A.IEndPos = Start + (int)Math.Round(Size * A.EndPosition / 100);
                A.IAxisSize = A.IEndPos - A.IStartPos;
                A.PosAxis = A.Horizontal ? (A.OtherSide ? Rest.Top : Rest.Bottom) : (A.OtherSide ? Rest.Right : Rest.Left);
            }
            return Rest;
        }

        int TitleSpace(TChartAxis A, int lh) { return A.Title.Caption != "" && A.Title.Visible ? lh + 2 : 0; }
        bool UsedAxis(TChartAxis A) { if (FSeries.Count == 0) return A == LeftAxis || A == BottomAxis; foreach (TChartSeries S in FSeries.FList) if (S.Active && S.UseAxis() && S.AssociatedToAxis(A)) return true; return false; }

        int LabelWidth(Graphics g, Font F, TChartAxis A)
        {
            if (!A.Labels) return 0;
            if (A.LabelsSize > 0) return A.LabelsSize;
            float w = 0;
            foreach (double v in AxisValues(A)) w = Math.Max(w, g.MeasureString(A.LabelText(v), F).Width);
            return (int)w;
        }

        List<double> AxisValues(TChartAxis A)
        {
            List<double> r = new List<double>();
            double inc = A.CalcIncrement();
            if (inc <= 0 || A.Maximum <= A.Minimum) { r.Add(A.Minimum); return r; }
            double v = Math.Ceiling(A.Minimum / inc) * inc;
            for (int n = 0; v <= A.Maximum + inc * 1e-9 && n < 200; v += inc, n++) r.Add(Math.Abs(v) < inc * 1e-9 ? 0 : v);
            return r;
        }

        Rectangle PlaceTitle(Graphics g, TChartTitle T, Rectangle Rest, bool Top, bool Paint)
        {
            if (!T.Visible || T.Text.Count == 0) return Rest;
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(T.Font))
            {
                int h = (int)(F.GetHeight(g) * T.Text.Count) + 4;
                Rectangle TR = new Rectangle(Rest.Left, Top ? Rest.Top : Rest.Bottom - h, Rest.Width, h);
                if (Paint) T.DrawText(g, TR, T.LinesArr(), T.Alignment == TAlignment.taLeftJustify ? StringAlignment.Near : T.Alignment == TAlignment.taRightJustify ? StringAlignment.Far : StringAlignment.Center);
                return Top ? new Rectangle(Rest.Left, Rest.Top + h, Rest.Width, Math.Max(1, Rest.Height - h)) : new Rectangle(Rest.Left, Rest.Top, Rest.Width, Math.Max(1, Rest.Height - h));
            }
        }

        /// <summary>The legend's items: the points of the first active series (one series with
        /// ColorEachPoint, or style lsValues), else the series.</summary>
        List<KeyValuePair<string, Color>> LegendLines()
        {
            List<KeyValuePair<string, Color>> r = new List<KeyValuePair<string, Color>>();
            TChartSeries First = null; int Active = 0;
            foreach (TChartSeries S in FSeries.FList) if (S.Active || Legend.CheckBoxes) { if (First == null) First = S; Active++; }
            bool Values = Legend.LegendStyle == TLegendStyle.lsValues || (Legend.LegendStyle == TLegendStyle.lsAuto && Active == 1 && First.ColorEachPoint);
            if (Values && First != null)
                for (int i = 0; i < First.Count(); i++)
                {
                    string t = First.LegendString(i, Legend.TextStyle);
                    if (OnGetLegendText != null) OnGetLegendText(this, TLegendStyle.lsValues, i, ref t);
                    r.Add(new KeyValuePair<string, Color>(t, First.DrawColor(i)));
                }
            else
            {
                int i = 0;
                // Items keep the order of the series list even when Legend.Inverted is set, unlike
                // TeeChart, which lists the legend items in reverse order then.
                foreach (TChartSeries S in FSeries.FList)
                {
                    if (!S.ShowInLegend || (!S.Active && !Legend.CheckBoxes)) continue;
                    string t = S.Title;
                    if (Legend.LegendStyle == TLegendStyle.lsLastValues && S.Count() > 0) t = S.FormatValue(S.YValues.Last) + " " + t;
                    if (OnGetLegendText != null) OnGetLegendText(this, TLegendStyle.lsSeries, i, ref t);
                    r.Add(new KeyValuePair<string, Color>(t, TeCanvas.Units.TeCanvas.ToColor(S.SeriesColor)));
                    i++;
                }
            }
            return r;
        }

        Rectangle PlaceLegend(Graphics g, Rectangle Rest, bool Paint)
        {
            List<KeyValuePair<string, Color>> Lines = LegendLines();
            FLegendItemRects = new List<Rectangle>();
            if (Lines.Count == 0) return Rest;
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(Legend.Font))
            {
                int lh = (int)F.GetHeight(g) + 2 + Legend.VertSpacing, sw = Legend.ColorWidth + 6;
                float tw = 0; foreach (var L in Lines) tw = Math.Max(tw, g.MeasureString(L.Key, F).Width);
                bool Vert = Legend.Alignment == TLegendAlignment.laLeft || Legend.Alignment == TLegendAlignment.laRight;
                int itemW = (int)tw + sw + 6;
                int cols = Vert ? 1 : Math.Max(1, Math.Min(Lines.Count, Math.Max(1, Rest.Width - 8) / Math.Max(1, itemW)));
                int rows = (Lines.Count + cols - 1) / cols;
                if (Vert && Legend.MaxNumRows > 0 && !Legend.CheckBoxes) rows = Math.Min(rows, Math.Max(rows, 1));
                int w = Math.Min(Rest.Width / 2, cols * itemW + 8), h = Math.Min(Rest.Height, rows * lh + 6);
                Rectangle LR;
                switch (Legend.Alignment)
                {
                    case TLegendAlignment.laLeft: LR = new Rectangle(Rest.Left, Rest.Top + Legend.TopPos * Rest.Height / 100, w, h); break;
                    case TLegendAlignment.laTop: LR = new Rectangle(Rest.Left + (Rest.Width - w) / 2, Rest.Top, w, h); break;
                    case TLegendAlignment.laBottom: LR = new Rectangle(Rest.Left + (Rest.Width - w) / 2, Rest.Bottom - h, w, h); break;
                    default: LR = new Rectangle(Rest.Right - w, Rest.Top + Legend.TopPos * Rest.Height / 100, w, h); break;
                }
                if (Legend.CustomPosition) LR.Location = new Point(Legend.Left, Legend.Top);
                TRect TR = new TRect(LR.Left, LR.Top, LR.Right, LR.Bottom);
                if (OnGetLegendRect != null) { OnGetLegendRect((TCustomChart)this, ref TR); LR = Rectangle.FromLTRB(TR.Left, TR.Top, TR.Right, TR.Bottom); }
                Legend.RectLegend = TR;
                for (int i = 0; i < Lines.Count; i++)
                    FLegendItemRects.Add(new Rectangle(LR.Left + 4 + (i % cols) * itemW, LR.Top + 3 + (i / cols) * lh, itemW, lh));
                if (Paint)
                {
                    Legend.DrawText(g, LR, new string[0], StringAlignment.Near);
                    using (SolidBrush tb = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(Legend.Font.Color)))
                        for (int i = 0; i < Lines.Count; i++)
                        {
                            int x = FLegendItemRects[i].Left, y = FLegendItemRects[i].Top, xc = x + sw;
                            if (OnGetLegendPos != null) OnGetLegendPos((TCustomChart)this, i, ref xc, ref y, ref x);
                            if (y > LR.Bottom - lh + 2) break;
                            // Each item gets only a colour box even when Legend.CheckBoxes is set,
                            // unlike TeeChart, which draws a check box beside each legend item.
                            using (SolidBrush cb = new SolidBrush(Lines[i].Value)) g.FillRectangle(cb, x, y + 2, Legend.ColorWidth, lh - 6);
                            g.DrawRectangle(Pens.Black, x, y + 2, Legend.ColorWidth, lh - 6);
                            using (SolidBrush fb = Legend.FontSeriesColor ? new SolidBrush(Lines[i].Value) : null) g.DrawString(Lines[i].Key, F, fb ?? tb, xc, y);
                        }
                }
                if (!Legend.ResizeChart || Legend.CustomPosition) return Rest;
                switch (Legend.Alignment)
                {
                    case TLegendAlignment.laLeft: return new Rectangle(Rest.Left + w + 4, Rest.Top, Math.Max(1, Rest.Width - w - 4), Rest.Height);
                    case TLegendAlignment.laTop: return new Rectangle(Rest.Left, Rest.Top + h + 4, Rest.Width, Math.Max(1, Rest.Height - h - 4));
                    case TLegendAlignment.laBottom: return new Rectangle(Rest.Left, Rest.Top, Rest.Width, Math.Max(1, Rest.Height - h - 4));
                    default: return new Rectangle(Rest.Left, Rest.Top, Math.Max(1, Rest.Width - w - 4), Rest.Height);
                }
            }
        }

        void DrawAxis(Graphics g, Rectangle CR, TChartAxis A)
        {
            if (!AxisVisible || !A.Visible || !UsedAxis(A)) return;
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(A.LabelsFont))
            using (SolidBrush tb = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(A.LabelsFont.Color)))
            using (Pen GP = TeCanvas.Units.TeCanvas.MakePen(A.Grid))
            using (Pen AP = TeCanvas.Units.TeCanvas.MakePen(A.Axis))
            {
                foreach (double v in AxisValues(A))
                {
                    int p = A.CalcPosValue(v);
                    string t = A.LabelText(v);
                    if (A.Horizontal)
                    {
                        if (A.Grid.Visible && A == BottomAxis) g.DrawLine(GP, p, CR.Top, p, CR.Bottom);
                        g.DrawLine(AP, p, A.PosAxis, p, A.PosAxis + (A.OtherSide ? -A.TickLength : A.TickLength));
                        if (A.Labels)
                        {
                            SizeF S = g.MeasureString(t, F);
                            if (A.LabelsAngle == 90 || A.LabelsAngle == 270)
                            {
                                var st = g.Save(); g.TranslateTransform(p - S.Height / 2, A.PosAxis + 4 + S.Width); g.RotateTransform(-90); g.DrawString(t, F, tb, 0, 0); g.Restore(st);
                            }
                            else g.DrawString(t, F, tb, p - S.Width / 2, A.OtherSide ? A.PosAxis - S.Height - 4 : A.PosAxis + 4);
                        }
                    }
                    else
                    {
                        if (A.Grid.Visible && A == LeftAxis) g.DrawLine(GP, CR.Left, p, CR.Right, p);
                        g.DrawLine(AP, A.PosAxis, p, A.PosAxis + (A.OtherSide ? A.TickLength : -A.TickLength), p);
                        if (A.Labels)
                        {
                            SizeF S = g.MeasureString(t, F);
                            g.DrawString(t, F, tb, A.OtherSide ? A.PosAxis + 4 : A.PosAxis - S.Width - 4, p - S.Height / 2);
                        }
                    }
                }
                if (A.Axis.Visible) { if (A.Horizontal) g.DrawLine(AP, CR.Left, A.PosAxis, CR.Right, A.PosAxis); else g.DrawLine(AP, A.PosAxis, CR.Top, A.PosAxis, CR.Bottom); }
                if (A.Title.Visible && A.Title.Caption != "")
                    using (Font TF = TeCanvas.Units.TeCanvas.MakeFont(A.Title.Font))
                    using (SolidBrush ttb = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(A.Title.Font.Color)))
                    {
                        SizeF S = g.MeasureString(A.Title.Caption, TF);
                        if (A.Horizontal) g.DrawString(A.Title.Caption, TF, ttb, CR.Left + (CR.Width - S.Width) / 2, A.OtherSide ? A.PosAxis - 2 * S.Height - 6 : A.PosAxis + S.Height + 6);
                        else
                        {
                            var st = g.Save();
                            float x = A.OtherSide ? A.PosAxis + LabelWidth(g, TF, A) + 8 : A.PosAxis - LabelWidth(g, TF, A) - S.Height - 10;
                            g.TranslateTransform(Math.Max(0, x), CR.Top + (CR.Height + S.Width) / 2); g.RotateTransform(A.OtherSide ? 90 : -90); g.DrawString(A.Title.Caption, TF, ttb, 0, 0); g.Restore(st);
                        }
                    }
            }
        }

        /// <summary>Paints the chart on g in R.</summary>
        protected internal override void PaintTo(Graphics g, Rectangle R)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            base.PaintTo(g, R);
            Canvas.SetGraphics(g);
            if (OnBeforeDrawChart != null) OnBeforeDrawChart(this);
            Rectangle CR = Layout(g, R, true);
            if (!BackWall.Transparent && BackWall.Visible)
            {
                if (BackWall.Gradient.Visible) BackWall.Gradient.Draw(g, CR);
                else using (SolidBrush b = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(BackWall.Color))) g.FillRectangle(b, CR);
            }
            if (OnBeforeDrawAxes != null) OnBeforeDrawAxes(this);
            foreach (TChartAxis A in AllAxes()) DrawAxis(g, CR, A);
            if (BackWall.Visible && BackWall.Pen.Visible) using (Pen p = TeCanvas.Units.TeCanvas.MakePen(BackWall.Pen)) g.DrawRectangle(p, CR);
            if (OnBeforeDrawSeries != null) OnBeforeDrawSeries(this);
            var State = g.Save();
            if (ClipPoints) g.SetClip(new Rectangle(CR.Left, CR.Top, CR.Width + 1, CR.Height + 1));
            foreach (TTeeCustomTool T in FTools.FList) if (T.Active && T.DrawBehindSeries) T.ChartEvent(g);
            foreach (TChartSeries S in FSeries.FList) if (S.Active) S.DrawValues(g);
            g.Restore(State);
            foreach (TChartSeries S in FSeries.FList) if (S.Active) S.DrawMarks(g);
            foreach (TTeeCustomTool T in FTools.FList) if (T.Active && !T.DrawBehindSeries) T.ChartEvent(g);
            if (OnAfterDraw != null) OnAfterDraw(this);
            Canvas.SetGraphics(null);
        }

        // ---------------------------------------------------------------- mouse

        Point FZoomStart, FPanLast; bool FZooming, FPanning;

        protected internal override void NativeMouse(int Kind, System.Windows.Forms.MouseEventArgs e)
        {
            TMouseButton Btn = e.Button == System.Windows.Forms.MouseButtons.Right ? TMouseButton.mbRight : e.Button == System.Windows.Forms.MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft;
            TShiftState Shift = TCursorHelper.Shift(System.Windows.Forms.Control.ModifierKeys, e.Button);
            TChartMouseEvent Ev = Kind == 0 ? TChartMouseEvent.cmeDown : Kind == 1 ? TChartMouseEvent.cmeMove : TChartMouseEvent.cmeUp;
            for (int i = FTools.Count - 1; i >= 0; i--) if (FTools[i].Active && FTools[i].ChartMouseEvent(Ev, Btn, Shift, e.X, e.Y)) { Invalidate(); return; }
            if (Kind == 0)
            {
                TChartClickedPart P = null;
                CalcClickedPart(new TPoint(e.X, e.Y), ref P);
                if (P.Part == TChartClickedPartStyle.cpSeries)
                {
                    if (P.ASeries.OnClick != null) P.ASeries.OnClick(P.ASeries, P.PointIndex, Btn, Shift, e.X, e.Y);
                    if (OnClickSeries != null) OnClickSeries((TCustomChart)this, P.ASeries, P.PointIndex, Btn, Shift, e.X, e.Y);
                }
                else if (P.Part == TChartClickedPartStyle.cpAxis) { if (OnClickAxis != null) OnClickAxis((TCustomChart)this, P.AAxis, Btn, Shift, e.X, e.Y); }
                else if (P.Part == TChartClickedPartStyle.cpLegend) { if (Legend.CheckBoxes) ToggleLegendItem(P.PointIndex); }
                else if (OnClickBackground != null) OnClickBackground((TCustomChart)this, Btn, Shift, e.X, e.Y);
                if (!CancelMouse && Zoom.Allow && Btn == Zoom.MouseButton) { FZooming = true; FZoomStart = e.Location; }
                else if (!CancelMouse && AllowPanning != TeeProcs.TPanningMode.pmNone && Btn == ScrollMouseButton) { FPanning = true; FPanLast = e.Location; }
            }
            else if (Kind == 1 && FZooming) Invalidate();
            else if (Kind == 1 && FPanning)
            {
                // Panning moves the axes by the mouse's travel (in axis values).
                foreach (TChartAxis A in new[] { LeftAxis, RightAxis, TopAxis, BottomAxis })
                {
                    if (A.Horizontal ? AllowPanning == TeeProcs.TPanningMode.pmVertical : AllowPanning == TeeProcs.TPanningMode.pmHorizontal) continue;
                    double d = A.Horizontal ? A.CalcPosPoint(FPanLast.X) - A.CalcPosPoint(e.X) : A.CalcPosPoint(FPanLast.Y) - A.CalcPosPoint(e.Y);
                    if (d != 0) A.SetMinMax(A.Minimum + d, A.Maximum + d);
                }
                FPanLast = e.Location;
                Invalidate();
                if (OnScroll != null) OnScroll(this);
            }
            else if (Kind == 2 && FPanning) FPanning = false;
            else if (Kind == 2 && FZooming)
            {
                FZooming = false;
                int dx = e.X - FZoomStart.X, dy = e.Y - FZoomStart.Y;
                if (Math.Abs(dx) < Zoom.MinimumPixels && Math.Abs(dy) < Zoom.MinimumPixels) return;
                if (dx < 0 || dy < 0) { if (!Zoom.UpLeftZooms) { UndoZoom(); return; } }
                ZoomRect(new TRect(Math.Min(e.X, FZoomStart.X), Math.Min(e.Y, FZoomStart.Y), Math.Max(e.X, FZoomStart.X), Math.Max(e.Y, FZoomStart.Y)));
            }
        }
    }

}

namespace Chart.Units
{
    public static class Chart
    {
        public static bool TeeUseMouseWheel = true;
    }
}
