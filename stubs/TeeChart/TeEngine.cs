// Replaces TeeChart VCL unit TeEngine (Steema): chart elements, value lists, the series base class,
// axes, marks, pointers and the tool base class. Series keep their points (X, Y, label, color),
// compute their own min/max values and draw themselves with System.Drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using TeCanvas;

namespace TeEngine
{
    public enum TChartListOrder { loNone, loAscending, loDescending }
    public enum TSeriesPointerStyle { psRectangle, psCircle, psTriangle, psDownTriangle, psCross, psDiagCross, psStar, psDiamond, psSmallDot, psNothing, psLeftTriangle, psRightTriangle }
    public enum TSeriesMarksStyle { smsValue, smsPercent, smsLabel, smsLabelPercent, smsLabelValue, smsLegend, smsPercentTotal, smsLabelPercentTotal, smsXValue, smsXY }
    public enum TChartClickedPartStyle { cpNone, cpLegend, cpAxis, cpSeries, cpTitle, cpFoot, cpChartRect, cpSeriesMarks, cpSubTitle, cpSubFoot }
    public enum TAxisLabelStyle { talAuto, talNone, talValue, talMark, talText, talPointValue }
    public enum TAxisLabelAlign { alDefault, alOpposite }
    public enum TArrowHeadStyle { ahNone, ahLine, ahSolid }
    public enum TPenLineMode { plmRegular, plmBisector }
    public enum TLegendTextStyle { ltsPlain, ltsLeftValue, ltsRightValue, ltsLeftPercent, ltsRightPercent, ltsXValue, ltsValue, ltsPercent, ltsXAndValue, ltsXAndPercent }
    public enum TChartAxisPositionUnits { muPercent, muPixels }

    public delegate void TSeriesClick(TChartSeries Sender, int ValueIndex, TMouseButton Button, TShiftState Shift, int X, int Y);

    /// <summary>The base of every chart object: series and tools.</summary>
    public class TCustomChartElement : TComponent
    {
        public class __ne7ed39f4e19742600fd9a204 : TClass
        {
            public static readonly __ne7ed39f4e19742600fd9a204 Instance = new __ne7ed39f4e19742600fd9a204(typeof(TCustomChartElement));
            public __ne7ed39f4e19742600fd9a204(Type T) : base(T) { }
        }

        protected TCustomAxisPanel FParent;
        bool FActive = true;
        /// <summary>Shown or not; a change repaints the chart, as TeeChart's does.</summary>
        public bool Active { get { return FActive; } set { if (FActive != value) { FActive = value; Repaint(); } } }
        public TChartBrush Brush = new TChartBrush();
        public TChartPen Pen = new TChartPen();
        public bool ShowInEditor = true;

        public TCustomChartElement(Component AOwner) : base(AOwner) { }

        public virtual TCustomAxisPanel ParentChart
        {
            get { return FParent; }
            set { if (FParent != value) { if (FParent != null) FParent.RemoveElement(this); FParent = value; if (value != null) value.AddElement(this); } }
        }

        public void Repaint() { if (FParent != null) FParent.Invalidate(); }
        /// <summary>A series or tool read from a form inside its chart goes onto that chart.</summary>
        protected internal override void SetParentComponent(TComponent AParent) { TCustomAxisPanel C = AParent as TCustomAxisPanel; if (C != null) ParentChart = C; }
        internal void FParentOverride(TCustomAxisPanel C) { FParent = C; }

        public static string ClassName(TClass AClass) { return TObjectHelper.ClassName(AClass); }
        public string ClassName() { return GetType().Name; }
        /// <summary>The class name of the element's editor form (annotations: TAnnotationToolEdit).</summary>
        public static string EditorClass(TClass AClass)
        {
            if (AClass == null) return "";
            if (typeof(TeeTools.TAnnotationTool).IsAssignableFrom(AClass.InstanceType()))
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeAnnToolEdit.Units.TeeAnnToolEdit).TypeHandle);
                return "TAnnotationToolEdit";
            }
            return AClass.InstanceType().Name + "Editor";
        }
        public static string Description(TClass AClass) { return AClass == null ? "" : AClass.InstanceType().Name.Substring(1); }

        /// <summary>The element's class reference: the static instance of its nested metaclass.</summary>
        public TClass ClassType()
        {
            for (Type T = GetType(); T != null && T != typeof(object); T = T.BaseType)
                foreach (Type N in T.GetNestedTypes())
                    if (typeof(TClass).IsAssignableFrom(N))
                        foreach (System.Reflection.FieldInfo F in N.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly))
                        {
                            TClass C = F.GetValue(null) as TClass;
                            if (C != null && C.InstanceType() == GetType()) return C;
                        }
            return TClass.Of(GetType());
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TCustomChartElement E = Source as TCustomChartElement;
            if (E != null) { Active = E.Active; Brush.Assign(E.Brush); Pen.Assign(E.Pen); ShowInEditor = E.ShowInEditor; }
            else TPersistentHelper.Assign(this, Source);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ParentChart = null;
            base.Dispose(disposing);
        }
    }

    /// <summary>A list of the values of one dimension of a series (X, Y, ...).</summary>
    public class TChartValueList : TPersistent
    {
        internal List<double> FList = new List<double>();
        public TChartSeries Owner;
        public string Name = "";
        public bool DateTime;
        public TChartListOrder Order = TChartListOrder.loNone;
        public double Multiplier = 1;
        public string ValueSource = "";

        public TChartValueList(TChartSeries AOwner, string AName) { Owner = AOwner; Name = AName; if (AOwner != null) AOwner.FValueLists.Add(this); }

        public int Count { get { return FList.Count; } }
        public double this[int Index] { get { return FList[Index]; } set { FList[Index] = value; } }
        public double get_Items(int Index) { return FList[Index]; }
        public void set_Items(int Index, double Value) { FList[Index] = Value; }
        public double get_Value(int Index) { return FList[Index]; }
        public void set_Value(int Index, double Value) { FList[Index] = Value; }
        /// <summary>The values, indexable and settable in place.</summary>
        public TChartValues Value { get { return new TChartValues(FList); } }

        public double MaxValue { get { double r = 0; for (int i = 0; i < FList.Count; i++) if (i == 0 || FList[i] > r) r = FList[i]; return r; } }
        public double MinValue { get { double r = 0; for (int i = 0; i < FList.Count; i++) if (i == 0 || FList[i] < r) r = FList[i]; return r; } }
        public double Total { get { double r = 0; foreach (double v in FList) r += v; return r; } }
        public double First { get { return FList.Count > 0 ? FList[0] : 0; } }
        public double Last { get { return FList.Count > 0 ? FList[FList.Count - 1] : 0; } }

        public int Locate(double Value) { return FList.IndexOf(Value); }
        public void Delete(int Index) { FList.RemoveAt(Index); }
        public void Clear() { FList.Clear(); }
        internal void Insert(int Index, double Value) { FList.Insert(Index, Value); }

        /// <summary>Sorts the series' points by this list's values, by the list's order.</summary>
        public void Sort() { if (Order != TChartListOrder.loNone && Owner != null) Owner.SortBy(this); }

        public override void Assign(TPersistent Source)
        {
            TChartValueList L = Source as TChartValueList;
            if (L != null) { Name = L.Name; DateTime = L.DateTime; Order = L.Order; Multiplier = L.Multiplier; ValueSource = L.ValueSource; }
            else base.Assign(Source);
        }
    }

    /// <summary>The values of a value list (an indexable view of it).</summary>
    public struct TChartValues
    {
        readonly List<double> FList;
        internal TChartValues(List<double> L) { FList = L; }
        public double this[int Index] { get { return FList[Index]; } set { FList[Index] = value; } }
        public int Length { get { return FList.Count; } }
    }

    /// <summary>The point labels of a series.</summary>
    public class TLabelsList
    {
        internal List<string> FList = new List<string>();
        public int Count { get { return FList.Count; } }
        public string this[int Index] { get { return get_Labels(Index); } set { set_Labels(Index, value); } }
        public string get_Labels(int Index) { return Index >= 0 && Index < FList.Count ? (FList[Index] ?? "") : ""; }
        public void set_Labels(int Index, string Value) { while (FList.Count <= Index) FList.Add(""); FList[Index] = Value; }
        public void Clear() { FList.Clear(); }
    }

    /// <summary>The line (with an arrow head and a pointer) from a mark or annotation to its point.</summary>
    public class TCallout : TSeriesPointer
    {
        public TChartPen Arrow = new TChartPen();
        public TArrowHeadStyle ArrowHead;
        public int ArrowHeadSize = 8, Distance, Length;
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TCallout C = Source as TCallout;
            if (C != null) { Arrow.Assign(C.Arrow); ArrowHead = C.ArrowHead; ArrowHeadSize = C.ArrowHeadSize; Distance = C.Distance; Length = C.Length; }
        }
    }

    public class TMarksCallout : TCallout { }

    public class TSeriesMarksSymbol : TeeProcs.TTeeCustomShape { }

    /// <summary>The marks (value texts) a series shows beside its points.</summary>
    public class TSeriesMarks : TeeProcs.TTeeCustomShape
    {
        public int Angle, ArrowLength = 8, DrawEvery = 1;
        public TChartPen Arrow = new TChartPen();
        public TColor BackColor = TColor.clInfoBk;
        public bool Clip, MultiLine;
        public TSeriesMarksStyle Style = TSeriesMarksStyle.smsLabel;
        public TMarksCallout Callout = new TMarksCallout();
        public TSeriesMarksSymbol Symbol = new TSeriesMarksSymbol();
        public TSeriesMarks() { Visible = false; }
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TSeriesMarks M = Source as TSeriesMarks;
            if (M != null) { Angle = M.Angle; ArrowLength = M.ArrowLength; DrawEvery = M.DrawEvery; Arrow.Assign(M.Arrow); BackColor = M.BackColor; Clip = M.Clip; MultiLine = M.MultiLine; Style = M.Style; Callout.Assign(M.Callout); }
        }
    }

    /// <summary>The point symbol of line, point and area series.</summary>
    public class TSeriesPointer : TeeProcs.TTeeCustomShapeBrushPen
    {
        public bool Dark3D = true, Draw3D = true, InflateMargins = true;
        public TSeriesPointerStyle Style = TSeriesPointerStyle.psRectangle;
        public int HorizSize = 4, VertSize = 4;
        public TTeeGradient Gradient = new TTeeGradient();
        public TTeeTransparency Transparency;
        public TColor Color = TeCanvas.Units.TeCanvas.clTeeColor;
        public TSeriesPointer() { Visible = false; }
        public TSeriesPointer(TChartSeries AOwner) : this() { }
        public int Size { get { return HorizSize; } set { HorizSize = value; VertSize = value; } }
        public override void Assign(TPersistent Source)
        {
            TSeriesPointer P = Source as TSeriesPointer;
            base.Assign(Source);
            if (P != null) { Dark3D = P.Dark3D; Draw3D = P.Draw3D; InflateMargins = P.InflateMargins; Style = P.Style; HorizSize = P.HorizSize; VertSize = P.VertSize; Transparency = P.Transparency; }
        }

        public void Draw(Graphics g, Color c, int X, int Y)
        {
            if (!Visible || Style == TSeriesPointerStyle.psNothing) return;
            Rectangle R = new Rectangle(X - HorizSize, Y - VertSize, 2 * HorizSize, 2 * VertSize);
            using (SolidBrush b = new SolidBrush(c))
            using (Pen p = new Pen(Pen.Visible ? TeCanvas.Units.TeCanvas.ToColor(Pen.Color) : c))
            {
                // Only some styles get their own shape here. psStar, psLeftTriangle and
                // psRightTriangle fall to the default rectangle, and the filled triangles and the
                // diamond get no outline. Draw3D, Gradient and Transparency are not used. TeeChart
                // draws each style as its own shape.
                switch (Style)
                {
                    case TSeriesPointerStyle.psCircle: g.FillEllipse(b, R); g.DrawEllipse(p, R); break;
                    case TSeriesPointerStyle.psTriangle: g.FillPolygon(b, new[] { new Point(X, R.Top), new Point(R.Right, R.Bottom), new Point(R.Left, R.Bottom) }); break;
                    case TSeriesPointerStyle.psDownTriangle: g.FillPolygon(b, new[] { new Point(X, R.Bottom), new Point(R.Right, R.Top), new Point(R.Left, R.Top) }); break;
                    case TSeriesPointerStyle.psDiamond: g.FillPolygon(b, new[] { new Point(X, R.Top), new Point(R.Right, Y), new Point(X, R.Bottom), new Point(R.Left, Y) }); break;
                    case TSeriesPointerStyle.psCross: g.DrawLine(p, R.Left, Y, R.Right, Y); g.DrawLine(p, X, R.Top, X, R.Bottom); break;
                    case TSeriesPointerStyle.psDiagCross: g.DrawLine(p, R.Left, R.Top, R.Right, R.Bottom); g.DrawLine(p, R.Left, R.Bottom, R.Right, R.Top); break;
                    case TSeriesPointerStyle.psSmallDot: g.FillRectangle(b, X, Y, 2, 2); break;
                    default: g.FillRectangle(b, R); g.DrawRectangle(p, R); break;
                }
            }
        }
    }

    /// <summary>The base of all series: its points (X, Y, label, color) and how it maps them to its axes.</summary>
    public class TChartSeries : TCustomChartElement
    {
        public class __n8493d6aaf2d6c82d452a31ac : TCustomChartElement.__ne7ed39f4e19742600fd9a204
        {
            public static readonly __n8493d6aaf2d6c82d452a31ac Instance = new __n8493d6aaf2d6c82d452a31ac(typeof(TChartSeries));
            public __n8493d6aaf2d6c82d452a31ac(Type T) : base(T) { }
        }

        internal List<TChartValueList> FValueLists = new List<TChartValueList>();
        internal List<TColor> FColors = new List<TColor>();
        TChartValueList FX, FY;
        int FUpdating;

        public TLabelsList Labels = new TLabelsList();
        public TSeriesMarks Marks = new TSeriesMarks();
        public string Title = "";
        public TColor SeriesColor = TColor.clRed;
        public bool ColorEachPoint, ShowInLegend = true;
        public string ValueFormat = "#,##0.###", PercentFormat = "##0.## %";
        public string ColorSource = "", XLabelsSource = "";
        public int Depth = -1;
        public TCursor Cursor;
        public THorizAxis HorizAxis = THorizAxis.aBottomAxis;
        public TVertAxis VertAxis = TVertAxis.aLeftAxis;
        public TChartAxis CustomHorizAxis, CustomVertAxis;
        public object DataSource;
        public TNotifyEvent OnAfterAdd;
        public TSeriesClick OnClick;

        public TChartSeries(Component AOwner) : base(AOwner)
        {
            FX = new TChartValueList(this, "X");
            FY = new TChartValueList(this, "Y");
            FX.Order = TChartListOrder.loAscending;
        }

        public TColor Color { get { return SeriesColor; } set { SeriesColor = value; } }
        /// <summary>The index of the point under the mouse, or -1.</summary>
        public int GetCursorValueIndex() { if (FParent == null) return -1; TPoint P = FParent.GetCursorPos(); return Clicked(P.X, P.Y); }
        public TChartValueList XValues { get { return FX; } set { FX.Assign(value); } }
        public TChartValueList YValues { get { return FY; } set { FY.Assign(value); } }
        public TChartValueList MandatoryValueList { get { return YMandatory ? FY : FX; } }
        public TChartValueList NotMandatoryValueList { get { return YMandatory ? FX : FY; } }
        public virtual bool YMandatory { get { return true; } }
        public int ValuesListCount { get { return FValueLists.Count; } }
        public TChartValueList get_ValuesList(int Index) { return FValueLists[Index]; }

        public int Count() { return FX.Count; }
        /// <summary>
        /// This stub counts all points, whereas TeeChart counts only the points between the first
        /// and last visible indexes, which follow the axis range.
        /// </summary>
        public int VisibleCount() { return Count(); }
        /// <summary>
        /// These two give 0 (or -1 when empty) and the last index, with no regard to the axis
        /// range. TeeChart sets them to the first and last points in view.
        /// </summary>
        public int FirstValueIndex { get { return Count() > 0 ? 0 : -1; } }
        public int LastValueIndex { get { return Count() - 1; } }

        public double get_XValue(int Index) { return FX[Index]; }
        public void set_XValue(int Index, double Value) { FX[Index] = Value; Repaint(); }
        public double get_YValue(int Index) { return FY[Index]; }
        public void set_YValue(int Index, double Value) { FY[Index] = Value; Repaint(); }
        public string get_XLabel(int Index) { return Labels.get_Labels(Index); }
        public void set_XLabel(int Index, string Value) { Labels.set_Labels(Index, Value); }
        public TColor get_ValueColor(int Index)
        {
            TColor c = Index >= 0 && Index < FColors.Count ? FColors[Index] : TeCanvas.Units.TeCanvas.clTeeColor;
            if (c == TeCanvas.Units.TeCanvas.clTeeColor) c = ColorEachPoint && FParent != null ? FParent.GetDefaultColor(Index) : SeriesColor;
            return c;
        }
        public void set_ValueColor(int Index, TColor Value) { while (FColors.Count <= Index) FColors.Add(TeCanvas.Units.TeCanvas.clTeeColor); FColors[Index] = Value; }
        public string get_ValueMarkText(int Index) { return FormatValue(MandatoryValueList[Index]); }
        public string FormatValue(double Value) { return Value.ToString(ValueFormat.Replace(" ", "")); }

        public TChartAxis GetHorizAxis
        {
            get
            {
                if (FParent == null) return null;
                if (CustomHorizAxis != null) return CustomHorizAxis;
                return HorizAxis == THorizAxis.aTopAxis ? FParent.TopAxis : FParent.BottomAxis;
            }
        }
        public TChartAxis GetVertAxis
        {
            get
            {
                if (FParent == null) return null;
                if (CustomVertAxis != null) return CustomVertAxis;
                return VertAxis == TVertAxis.aRightAxis ? FParent.RightAxis : FParent.LeftAxis;
            }
        }
        public bool AssociatedToAxis(TChartAxis Axis) { return Axis != null && (Axis == GetHorizAxis || Axis == GetVertAxis); }
        public virtual bool UseAxis() { return true; }

        /// <summary>Adds a point: X, Y, its label and its color (clTeeColor: the series' color).</summary>
        public virtual int AddXY(double AXValue, double AYValue, string ALabel, TColor AColor)
        {
            int Index = FX.Count;
            if (FX.Order == TChartListOrder.loAscending) { while (Index > 0 && FX[Index - 1] > AXValue) Index--; }
            else if (FX.Order == TChartListOrder.loDescending) { while (Index > 0 && FX[Index - 1] < AXValue) Index--; }
            InsertPoint(Index, AXValue, AYValue, ALabel, AColor);
            return Index;
        }
        public int AddXY(double AXValue, double AYValue, string ALabel) { return AddXY(AXValue, AYValue, ALabel, TeCanvas.Units.TeCanvas.clTeeColor); }
        public int AddXY(double AXValue, double AYValue) { return AddXY(AXValue, AYValue, "", TeCanvas.Units.TeCanvas.clTeeColor); }
        public int Add(double AValue, string ALabel, TColor AColor) { return AddXY(Count(), AValue, ALabel, AColor); }
        public int Add(double AValue, string ALabel) { return Add(AValue, ALabel, TeCanvas.Units.TeCanvas.clTeeColor); }
        public int Add(double AValue) { return Add(AValue, "", TeCanvas.Units.TeCanvas.clTeeColor); }
        public int AddY(double AYValue, string ALabel, TColor AColor) { return Add(AYValue, ALabel, AColor); }
        public int AddY(double AYValue) { return Add(AYValue, "", TeCanvas.Units.TeCanvas.clTeeColor); }
        public int AddX(double AXValue, string ALabel, TColor AColor) { return AddXY(AXValue, 0, ALabel, AColor); }
        public int AddNull(string ALabel) { int i = Add(0, ALabel, TColor.clNone); return i; }
        public int AddNull(double Value) { return Add(Value, "", TColor.clNone); }
        public int AddNullXY(double X, double Y, string ALabel) { return AddXY(X, Y, ALabel, TColor.clNone); }
        public bool IsNull(int Index) { return Index < FColors.Count && FColors[Index] == TColor.clNone; }
        public void SetNull(int Index) { set_ValueColor(Index, TColor.clNone); }

        protected internal void InsertPoint(int Index, double X, double Y, string ALabel, TColor AColor)
        {
            FX.Insert(Index, X);
            FY.Insert(Index, Y);
            foreach (TChartValueList L in FValueLists) if (L != FX && L != FY) L.Insert(Index, 0);
            while (Labels.FList.Count < Index) Labels.FList.Add("");
            Labels.FList.Insert(Index, ALabel ?? "");
            while (FColors.Count < Index) FColors.Add(TeCanvas.Units.TeCanvas.clTeeColor);
            FColors.Insert(Index, AColor);
            if (OnAfterAdd != null) OnAfterAdd(this);
            if (FUpdating == 0) Repaint();
        }

        public virtual void Delete(int ValueIndex)
        {
            foreach (TChartValueList L in FValueLists) if (ValueIndex < L.Count) L.Delete(ValueIndex);
            if (ValueIndex < Labels.FList.Count) Labels.FList.RemoveAt(ValueIndex);
            if (ValueIndex < FColors.Count) FColors.RemoveAt(ValueIndex);
            Repaint();
        }
        public void Delete(int Start, int Quantity) { for (int i = 0; i < Quantity; i++) Delete(Start); }

        public virtual void Clear()
        {
            foreach (TChartValueList L in FValueLists) L.Clear();
            Labels.Clear(); FColors.Clear();
            Repaint();
        }

        internal void SortBy(TChartValueList List)
        {
            int n = List.Count;
            int[] idx = new int[n];
            for (int i = 0; i < n; i++) idx[i] = i;
            double[] keys = List.FList.ToArray();
            Array.Sort(keys, idx);
            if (List.Order == TChartListOrder.loDescending) Array.Reverse(idx);
            foreach (TChartValueList L in FValueLists) { double[] old = L.FList.ToArray(); for (int i = 0; i < n && i < old.Length; i++) L.FList[i] = old[idx[i]]; }
            List<string> ol = new List<string>(Labels.FList); for (int i = 0; i < n && i < ol.Count; i++) Labels.FList[i] = idx[i] < ol.Count ? ol[idx[i]] : "";
            List<TColor> oc = new List<TColor>(FColors); for (int i = 0; i < n && i < oc.Count; i++) FColors[i] = idx[i] < oc.Count ? oc[idx[i]] : TeCanvas.Units.TeCanvas.clTeeColor;
        }

        public void BeginUpdate() { FUpdating++; }
        public void EndUpdate() { if (FUpdating > 0) FUpdating--; if (FUpdating == 0) RefreshSeries(); }
        public void RefreshSeries() { Repaint(); }
        /// <summary>
        /// This is empty in this stub, so nothing is read from DataSource, unlike TeeChart, which
        /// reloads the points from their data source.
        /// </summary>
        public void CheckDataSource() { }

        public virtual double MaxXValue() { return FX.MaxValue; }
        public virtual double MinXValue() { return FX.MinValue; }
        public virtual double MaxYValue() { return FY.MaxValue; }
        public virtual double MinYValue() { return FY.MinValue; }
        public virtual double MaxZValue() { return 0; }
        public virtual double MinZValue() { return 0; }

        public int CalcXPos(int ValueIndex) { return GetHorizAxis.CalcXPosValue(FX[ValueIndex]); }
        public int CalcYPos(int ValueIndex) { return GetVertAxis.CalcYPosValue(FY[ValueIndex]); }
        public int CalcXPosValue(double Value) { return GetHorizAxis.CalcXPosValue(Value); }
        public int CalcYPosValue(double Value) { return GetVertAxis.CalcYPosValue(Value); }
        public double XScreenToValue(int ScreenPos) { return GetHorizAxis.CalcPosPoint(ScreenPos); }
        public double YScreenToValue(int ScreenPos) { return GetVertAxis.CalcPosPoint(ScreenPos); }

        /// <summary>The index of the point at (X, Y), or -1.</summary>
        public virtual int Clicked(int X, int Y)
        {
            if (FParent == null) return -1;
            int Prev = -1;
            for (int i = 0; i < Count(); i++)
            {
                int px = CalcXPos(i), py = CalcYPos(i);
                if (Math.Abs(px - X) <= 3 && Math.Abs(py - Y) <= 3) return i;
                if (Prev >= 0 && OnSegment(CalcXPos(Prev), CalcYPos(Prev), px, py, X, Y)) return Prev;
                Prev = i;
            }
            return -1;
        }
        public int Clicked(TPoint P) { return Clicked(P.X, P.Y); }
        protected virtual bool OnSegment(int x1, int y1, int x2, int y2, int X, int Y) { return false; }

        public override void Assign(MarshalByRefObject Source)
        {
            base.Assign(Source);
            TChartSeries S = Source as TChartSeries;
            if (S != null)
            {
                Title = S.Title; SeriesColor = S.SeriesColor; ColorEachPoint = S.ColorEachPoint; ShowInLegend = S.ShowInLegend;
                ValueFormat = S.ValueFormat; PercentFormat = S.PercentFormat; HorizAxis = S.HorizAxis; VertAxis = S.VertAxis;
                Marks.Assign(S.Marks); FX.Assign(S.FX); FY.Assign(S.FY); Cursor = S.Cursor; Depth = S.Depth;
            }
        }
        public void AssignValues(TChartSeries Source)
        {
            Clear();
            for (int i = 0; i < Source.Count(); i++)
            {
                FX.FList.Add(Source.FX[i]); FY.FList.Add(Source.FY[i]);
                for (int k = 2; k < FValueLists.Count && k < Source.FValueLists.Count; k++) FValueLists[k].FList.Add(Source.FValueLists[k][i]);
                for (int k = Math.Min(FValueLists.Count, Source.FValueLists.Count); k < FValueLists.Count; k++) if (k >= 2) FValueLists[k].FList.Add(0);
                Labels.FList.Add(Source.Labels.get_Labels(i));
                FColors.Add(i < Source.FColors.Count ? Source.FColors[i] : TeCanvas.Units.TeCanvas.clTeeColor);
            }
            Repaint();
        }

        /// <summary>The text the legend shows for point ValueIndex.</summary>
        public string LegendString(int ValueIndex, TLegendTextStyle Style)
        {
            string L = Labels.get_Labels(ValueIndex);
            string V = FormatValue(MandatoryValueList[ValueIndex]);
            // Only ltsPlain, ltsRightValue and ltsValue are handled here. Every other style gives
            // the value then the label, including the percent and X styles, where TeeChart shows
            // percents or X values. Example: label "Jan" with value 5 gives "Jan" for ltsPlain and
            // "5 Jan" for ltsLeftPercent.
            switch (Style)
            {
                case TLegendTextStyle.ltsPlain: return L != "" ? L : V;
                case TLegendTextStyle.ltsRightValue: return L + " " + V;
                case TLegendTextStyle.ltsValue: return V;
                default: return V + " " + L;
            }
        }

        public Color DrawColor(int Index) { return TeCanvas.Units.TeCanvas.ToColor(get_ValueColor(Index)); }

        /// <summary>Draws the series inside the chart rectangle.</summary>
        protected internal virtual void DrawValues(Graphics g) { }

        /// <summary>Draws the series' marks.</summary>
        protected internal void DrawMarks(Graphics g)
        {
            if (!Marks.Visible || FParent == null) return;
            using (Font F = TeCanvas.Units.TeCanvas.MakeFont(Marks.Font))
                for (int i = 0; i < Count(); i += Math.Max(1, Marks.DrawEvery))
                {
                    if (IsNull(i)) continue;
                    string T = MarkText(i);
                    SizeF S = g.MeasureString(T, F);
                    // Each mark is centered above its point, raised by ArrowLength, with a fixed
                    // gray frame and black text. No arrow line is drawn, and Angle, Callout, Clip
                    // and MultiLine are not used, whereas TeeChart draws the arrow from the mark
                    // to its point.
                    int x = CalcXPos(i), y = CalcYPos(i) - Marks.ArrowLength;
                    RectangleF R = new RectangleF(x - S.Width / 2, y - S.Height, S.Width, S.Height);
                    using (SolidBrush b = new SolidBrush(TeCanvas.Units.TeCanvas.ToColor(Marks.BackColor))) g.FillRectangle(b, R);
                    g.DrawRectangle(Pens.Gray, R.X, R.Y, R.Width, R.Height);
                    g.DrawString(T, F, Brushes.Black, R.X, R.Y);
                }
        }

        public string MarkText(int i)
        {
            double v = MandatoryValueList[i];
            double tot = MandatoryValueList.Total;
            // Percent text uses the fixed format P1 here, not PercentFormat as in TeeChart.
            // Example: value 1 of a total of 3 gives 0.333…, shown with one decimal as about 33.3
            // in the current culture's percent pattern. A zero total gives empty text.
            string pct = tot != 0 ? (v / tot).ToString("P1") : "";
            string lbl = Labels.get_Labels(i);
            switch (Marks.Style)
            {
                case TSeriesMarksStyle.smsValue: return FormatValue(v);
                // Here smsPercentTotal gives the same text as smsPercent, and smsLegend falls to
                // the default label-or-value. TeeChart adds the total to the first and uses the
                // legend text for the second.
                case TSeriesMarksStyle.smsPercent: case TSeriesMarksStyle.smsPercentTotal: return pct;
                case TSeriesMarksStyle.smsLabelPercent: case TSeriesMarksStyle.smsLabelPercentTotal: return lbl + " " + pct;
                case TSeriesMarksStyle.smsLabelValue: return lbl + " " + FormatValue(v);
                case TSeriesMarksStyle.smsXValue: return FormatValue(FX[i]);
                case TSeriesMarksStyle.smsXY: return FormatValue(FX[i]) + " " + FormatValue(v);
                default: return lbl != "" ? lbl : FormatValue(v);
            }
        }
    }

    /// <summary>The series of a chart, in drawing order (a TList of series).</summary>
    public class TCustomSeriesList : TList
    {
        public new TChartSeries this[int Index] { get { return (TChartSeries)FList[Index]; } set { FList[Index] = value; } }
        public new TChartSeries get_Items(int Index) { return (TChartSeries)FList[Index]; }
        public void set_Items(int Index, TChartSeries Value) { FList[Index] = Value; }
    }
    public class TChartSeriesList : TCustomSeriesList { }

    /// <summary>The base of chart tools (lines, bands, annotations ...).</summary>
    public class TTeeCustomTool : TCustomChartElement
    {
        public class MetaTTeeCustomTool : TCustomChartElement.__ne7ed39f4e19742600fd9a204
        {
            public static readonly MetaTTeeCustomTool Instance = new MetaTTeeCustomTool(typeof(TTeeCustomTool));
            public MetaTTeeCustomTool(Type T) : base(T) { }
        }

        public TTeeCustomTool(Component AOwner) : base(AOwner) { }
        /// <summary>True for tools drawn under the series (DrawBehind).</summary>
        protected internal virtual bool DrawBehindSeries { get { return false; } }

        /// <summary>Draws the tool; called after the series are drawn.</summary>
        protected internal virtual void ChartEvent(Graphics g) { }
        /// <summary>Handles a mouse event on the chart; true when the tool took it.</summary>
        protected internal virtual bool ChartMouseEvent(TChartMouseEvent AEvent, TMouseButton Button, TShiftState Shift, int X, int Y) { return false; }
    }

    public enum TChartMouseEvent { cmeDown, cmeMove, cmeUp }

    /// <summary>A tool bound to one axis.</summary>
    public class TTeeCustomToolAxis : TTeeCustomTool
    {
        public TChartAxis Axis;
        /// <summary>The axis by its place in the chart's axes (0 left, 1 top, 2 right, 3 bottom), as a form's view names it.</summary>
        public int AxisID { get { for (int i = 0; ParentChart != null && i < 5; i++) if (ParentChart.get_Axes(i) == Axis) return i; return -1; } set { Axis = ParentChart?.get_Axes(value); } }
        public TTeeCustomToolAxis(Component AOwner) : base(AOwner) { }
    }

    /// <summary>A tool bound to one series.</summary>
    public class TTeeCustomToolSeries : TTeeCustomTool
    {
        public TChartSeries Series;
        public TTeeCustomToolSeries(Component AOwner) : base(AOwner) { }
    }

    /// <summary>The tools of a chart (a TList of tools).</summary>
    public class TChartTools : TList
    {
        internal TCustomAxisPanel FChart;
        public new TTeeCustomTool this[int Index] { get { return (TTeeCustomTool)FList[Index]; } }
        public new TTeeCustomTool get_Items(int Index) { return (TTeeCustomTool)FList[Index]; }
        public TTeeCustomTool Add(TTeeCustomTool Tool) { Tool.ParentChart = FChart; return Tool; }
        public override void Clear() { while (FList.Count > 0) this[FList.Count - 1].ParentChart = null; }
        public override void Delete(int Index) { this[Index].ParentChart = null; }
    }

    public class TChartAxisTitle : TeeProcs.TTeeCustomShape
    {
        public int Angle;
        public string Caption = "";
        public TChartAxisTitle() { Transparent = true; }
        public override void Assign(TPersistent Source)
        {
            base.Assign(Source);
            TChartAxisTitle T = Source as TChartAxisTitle;
            if (T != null) { Angle = T.Angle; Caption = T.Caption; }
        }
    }

    public class TChartAxisPen : TChartPen { public TPenLineMode LineMode; }
    public class TAxisGridPen : TDottedGrayPen { public double ZPosition; public bool Centered; }
    public class TAxisItems { public void Clear() { FList.Clear(); } internal List<KeyValuePair<double, string>> FList = new List<KeyValuePair<double, string>>(); public void Add(double Value, string Text) { FList.Add(new KeyValuePair<double, string>(Value, Text)); } public int Count { get { return FList.Count; } } }

    /// <summary>A chart axis: its range (automatic or set), its labels, grid and title, and the
    /// mapping between values and screen positions.</summary>
    public class TChartAxis : TPersistent
    {
        internal TCustomAxisPanel FChart;
        internal bool FHorizontal, FOtherSide, FIsDepth;
        double FMin, FMax;
        public bool Automatic = true, AutomaticMaximum = true, AutomaticMinimum = true;
        public bool Visible = true, Inverted, Logarithmic, Labels = true, LabelsOnAxis = true, LabelsMultiLine, LabelsExponent, LabelsAlternate;
        public bool ExactDateTime = true, GridCentered, RoundFirstLabel = true, TickOnLabelsOnly = true, MinorGridVisible;
        public double Increment, LogarithmicBase = 10, ZPosition, PositionPercent, StartPosition, EndPosition = 100;
        public int LabelsAngle, LabelsSeparation = 10, LabelsSize, TitleSize, MinorTickCount = 3, MinorTickLength = 2, TickLength = 4, TickInnerLength;
        public int MaximumOffset, MinimumOffset;
        public string AxisValuesFormat = "#,##0.###", DateTimeFormat = "";
        public TAxisLabelStyle LabelStyle;
        public TAxisLabelAlign LabelsAlign;
        public TeeProcs.TTeeUnits PositionUnits;
        public TTeeFont LabelsFont = new TTeeFont();
        public TChartAxisPen Axis = new TChartAxisPen();
        public TAxisGridPen Grid = new TAxisGridPen();
        public TDottedGrayPen MinorGrid = new TDottedGrayPen();
        public TDarkGrayPen MinorTicks = new TDarkGrayPen(), Ticks = new TDarkGrayPen(), TicksInner = new TDarkGrayPen();
        public TChartAxisTitle Title = new TChartAxisTitle();
        public TAxisItems Items = new TAxisItems();
        /// <summary>Screen positions of the axis: start, end and size (set at each paint).</summary>
        public int IStartPos, IEndPos, IAxisSize, PosAxis;

        public TChartAxis(TCustomAxisPanel AChart) { FChart = AChart; MinorGrid.Visible = false; if (AChart != null) AChart.FCustomAxes.Add(this); }
        internal TChartAxis(TCustomAxisPanel AChart, bool Horizontal, bool OtherSide) { FChart = AChart; FHorizontal = Horizontal; FOtherSide = OtherSide; MinorGrid.Visible = false; }
        public TChartAxis(object Collection) : this(Collection as TCustomAxisPanel) { }

        public bool Horizontal { get { return FHorizontal; } set { FHorizontal = value; } }
        public bool OtherSide { get { return FOtherSide; } set { FOtherSide = value; } }
        public bool IsDepthAxis { get { return FIsDepth; } }
        public TCustomAxisPanel ParentChart { get { return FChart; } }
        public double Minimum { get { return FMin; } set { FMin = value; AutomaticMinimum = false; if (!AutomaticMaximum) Automatic = false; Changed(); } }
        public double Maximum { get { return FMax; } set { FMax = value; AutomaticMaximum = false; if (!AutomaticMinimum) Automatic = false; Changed(); } }
        public double Range { get { return FMax - FMin; } }
        void Changed() { if (FChart != null) FChart.Invalidate(); }

        public void SetMinMax(double AMin, double AMax)
        {
            Automatic = false; AutomaticMinimum = false; AutomaticMaximum = false;
            if (AMin > AMax) { double t = AMin; AMin = AMax; AMax = t; }
            FMin = AMin; FMax = AMax; Changed();
        }

        /// <summary>The min and max of the active series that use this axis.</summary>
        public void CalcMinMax(ref double AMin, ref double AMax)
        {
            bool First = true;
            if (FChart != null)
                foreach (TChartSeries S in FChart.SeriesList.FList)
                    if (S.Active && S.Count() > 0 && S.AssociatedToAxis(this))
                    {
                        double a = FHorizontal ? S.MinXValue() : S.MinYValue(), b = FHorizontal ? S.MaxXValue() : S.MaxYValue();
                        if (First || a < AMin) AMin = a;
                        if (First || b > AMax) AMax = b;
                        First = false;
                    }
            if (First) { AMin = 0; AMax = 0; }
        }

        /// <summary>Recomputes the automatic parts of the range from the series.</summary>
        public void AdjustMaxMin()
        {
            if (!Automatic && !AutomaticMinimum && !AutomaticMaximum) return;
            double a = 0, b = 0;
            CalcMinMax(ref a, ref b);
            if (Automatic || AutomaticMinimum) FMin = a;
            if (Automatic || AutomaticMaximum) FMax = b;
            if (FMin == FMax && (Automatic || AutomaticMaximum)) FMax = FMin + 1;
        }
        public void AdjustMaxMinRect(TRect Rect) { AdjustMaxMin(); }

        public int CalcXPosValue(double Value) { return CalcPosValue(Value); }
        public int CalcYPosValue(double Value) { return CalcPosValue(Value); }
        public int CalcSizeValue(double Value) { return FMax == FMin ? 0 : (int)Math.Round(Value * IAxisSize / (FMax - FMin)); }

        /// <summary>The screen position of Value on this axis.</summary>
        public int CalcPosValue(double Value)
        {
            if (FMax == FMin) return FHorizontal ? IStartPos : IEndPos;
            double f;
            if (Logarithmic && Value > 0 && FMin > 0) f = (Math.Log(Value) - Math.Log(FMin)) / (Math.Log(FMax) - Math.Log(FMin));
            else f = (Value - FMin) / (FMax - FMin);
            if (Inverted) f = 1 - f;
            double p = FHorizontal ? IStartPos + f * IAxisSize : IEndPos - f * IAxisSize;
            if (p > 1e6) p = 1e6; if (p < -1e6) p = -1e6;
            return (int)Math.Round(p);
        }

        /// <summary>The value at screen position Pos on this axis.</summary>
        public double CalcPosPoint(int Pos)
        {
            // This inverse ignores Logarithmic, unlike CalcPosValue above and TeeChart's, so on a
            // logarithmic axis a screen position maps back linearly between the minimum and the
            // maximum.
            if (IAxisSize == 0) return FMin;
            double f = FHorizontal ? (double)(Pos - IStartPos) / IAxisSize : (double)(IEndPos - Pos) / IAxisSize;
            if (Inverted) f = 1 - f;
            return FMin + f * (FMax - FMin);
        }

        public bool Clicked(int X, int Y) { return FHorizontal ? Math.Abs(Y - PosAxis) <= 3 && X >= IStartPos && X <= IEndPos : Math.Abs(X - PosAxis) <= 3 && Y >= IStartPos && Y <= IEndPos; }

        /// <summary>True when the axis shows date-time values (its first series' values are date-times).</summary>
        public bool IsDateTime
        {
            get
            {
                if (FChart != null) foreach (TChartSeries S in FChart.SeriesList) if (S.AssociatedToAxis(this)) return FHorizontal ? S.XValues.DateTime : S.YValues.DateTime;
                return false;
            }
        }

        static readonly double[] TimeSteps = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400, 172800, 604800, 2592000 };

        /// <summary>
        /// This stub aims at about eight labels and looks only at the range, not at
        /// LabelsSeparation or the label font size, which TeeChart uses to fit its labels. Example:
        /// a range of 37 gives a base step of 1 (10 to the floor of log10 of 7.4). Multipliers 1
        /// and 2 still leave more than eight steps, so the step becomes 5.
        /// </summary>
        public double CalcIncrement()
        {
            double R = FMax - FMin;
            if (R <= 0) return Increment > 0 ? Increment : 1;
            if (IsDateTime)
            {
                // Date-time axes step by whole seconds, minutes, hours or days.
                foreach (double Sec in TimeSteps) if (R * 86400 / Sec <= 8) return Math.Max(Sec / 86400, Increment);
                return Math.Max(Math.Ceiling(R / 8), Increment);
            }
            double step = Math.Pow(10, Math.Floor(Math.Log10(R / 5)));
            foreach (double m in new[] { 1.0, 2.0, 5.0, 10.0 }) if (R / (step * m) <= 8) { step *= m; break; }
            return Math.Max(step, Increment);
        }

        public string LabelText(double Value)
        {
            if (IsDateTime) return System.DateTime.FromOADate(Value).ToString(string.IsNullOrEmpty(DateTimeFormat) ? "T" : DateTimeFormat.Replace("nn", "mm").Replace("hh", "HH"));
            return Value.ToString(string.IsNullOrEmpty(AxisValuesFormat) ? "G" : AxisValuesFormat);
        }

        public override void Assign(TPersistent Source)
        {
            TChartAxis A = Source as TChartAxis;
            if (A == null) { base.Assign(Source); return; }
            FMin = A.FMin; FMax = A.FMax; Automatic = A.Automatic; AutomaticMaximum = A.AutomaticMaximum; AutomaticMinimum = A.AutomaticMinimum;
            Visible = A.Visible; Inverted = A.Inverted; Logarithmic = A.Logarithmic; Labels = A.Labels; Increment = A.Increment;
            LabelsAngle = A.LabelsAngle; LabelsSize = A.LabelsSize; MinorTickCount = A.MinorTickCount; AxisValuesFormat = A.AxisValuesFormat;
            DateTimeFormat = A.DateTimeFormat; LabelStyle = A.LabelStyle; StartPosition = A.StartPosition; EndPosition = A.EndPosition;
            LabelsFont.Assign(A.LabelsFont); Axis.Assign(A.Axis); Grid.Assign(A.Grid); Title.Assign(A.Title); TitleSize = A.TitleSize;
        }
    }

    public enum TVertAxis { aLeftAxis, aRightAxis, aBothVertAxis, aCustomVertAxis }
    public enum THorizAxis { aTopAxis, aBottomAxis, aBothHorizAxis, aCustomHorizAxis }

    /// <summary>What part of a chart is under a point.</summary>
    public class TChartClickedPart
    {
        public TChartClickedPartStyle Part;
        public int PointIndex = -1;
        public TChartSeries ASeries;
        public TChartAxis AAxis;
    }

}

namespace TeEngine.Units
{
    public static class TeEngine
    {
        public static int TeeDefaultCapacity = 1000;
        public const Borland.Vcl.TColor clTeeColor = global::TeCanvas.Units.TeCanvas.clTeeColor;
        public static char TeeLineSeparator = '\r';
        public static char TeeColumnSeparator = '\t';
    }
}
