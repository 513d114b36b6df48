// Replaces TeeChart VCL units TeeStore (chart save/load), TeeConst (message texts), TeeJPEG (JPEG
// export), TeePageNumTool, TeeToolsGallery, TeeEdit (chart editor), TeeScroB (chart scroll bar),
// TeePenDlg and the other TeeChart units the program names only in uses clauses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using TeEngine;

namespace TeeStore.Units
{
    public delegate void TProcTeeCheckError(object Sender);

    /// <summary>Saves a chart (its simple settings, series and points) as text in the Delphi form
    /// layout ("object Name: TClass ... end") and loads it back.</summary>
    public static class TeeStore
    {
        /// <summary>
        /// Only these chart settings and the series settings below are saved and restored, unlike
        /// TeeChart, which streams every published property of the chart and of its series.
        /// </summary>
        static readonly string[] ChartProps = { "Title.Text.Text", "SubTitle.Text.Text", "Foot.Text.Text", "Legend.Visible", "Legend.Alignment", "View3D", "Chart3DPercent", "AxisVisible", "LeftAxis.Title.Caption", "BottomAxis.Title.Caption", "RightAxis.Title.Caption", "LeftAxis.Logarithmic", "BottomAxis.Inverted" };
        static readonly string[] SeriesProps = { "Title", "SeriesColor", "Active", "ShowInLegend", "ColorEachPoint", "VertAxis", "HorizAxis", "XValues.DateTime", "Marks.Visible" };
        static readonly Dictionary<string, Type> SeriesTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        static TeeStore()
        {
            foreach (Type T in typeof(TChartSeries).Assembly.GetTypes())
                if (typeof(TCustomChartElement).IsAssignableFrom(T) && !T.IsAbstract) SeriesTypes[T.Name] = T;
        }

        public static void SaveChartToFile(Chart.TCustomChart AChart, string AName, bool IncludeData)
        {
            using (FileStream S = File.Create(AName)) SaveChartToStream(AChart, S, IncludeData);
        }
        public static void SaveChartToFile(Chart.TCustomChart AChart, string AName) { SaveChartToFile(AChart, AName, true); }

        public static void SaveChartToStream(Chart.TCustomChart AChart, Stream AStream, bool IncludeData)
        {
            StringBuilder B = new StringBuilder();
            B.AppendLine("object " + (string.IsNullOrEmpty(AChart.Name) ? "Chart1" : AChart.Name) + ": " + AChart.GetType().Name);
            foreach (string P in ChartProps) B.AppendLine("  " + P + " = " + Quote(GetPath(AChart, P)));
            for (int i = 0; i < AChart.SeriesCount(); i++)
            {
                TChartSeries S = AChart.get_Series(i);
                B.AppendLine("  object Series" + (i + 1) + ": " + S.GetType().Name);
                foreach (string P in SeriesProps) B.AppendLine("    " + P + " = " + Quote(GetPath(S, P)));
                if (IncludeData)
                    for (int k = 0; k < S.Count(); k++)
                        B.AppendLine("    Point = " + S.XValues[k].ToString("R", CultureInfo.InvariantCulture) + " " + S.YValues[k].ToString("R", CultureInfo.InvariantCulture) + " " + ((int)S.get_ValueColor(k)).ToString(CultureInfo.InvariantCulture) + " " + Quote(S.Labels.get_Labels(k)));
                B.AppendLine("  end");
            }
            B.AppendLine("end");
            byte[] Data = Encoding.UTF8.GetBytes(B.ToString());
            AStream.Write(Data, 0, Data.Length);
        }

        public static void LoadChartFromFile(ref Chart.TCustomChart AChart, string AName)
        {
            using (FileStream S = File.OpenRead(AName)) LoadChartFromStreamCheck(ref AChart, S, null, true);
        }

        /// <summary>Loads a chart saved by SaveChartToStream into AChart: its series are replaced.</summary>
        public static void LoadChartFromStreamCheck(ref Chart.TCustomChart AChart, Stream AStream, TProcTeeCheckError CheckError, bool TryReadData)
        {
            string Text = new StreamReader(AStream, Encoding.UTF8).ReadToEnd();
            string[] Lines = Text.Replace("\r", "").Split('\n');
            if (Lines.Length == 0 || !Lines[0].TrimStart().StartsWith("object ", StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Invalid chart stream format");
            AChart.FreeAllSeries();
            object Target = AChart;
            TChartSeries Cur = null;
            for (int i = 1; i < Lines.Length; i++)
            {
                string L = Lines[i].Trim();
                if (L == "") continue;
                if (L.StartsWith("object ", StringComparison.OrdinalIgnoreCase))
                {
                    string Cls = L.Substring(L.IndexOf(':') + 1).Trim();
                    Type T;
                    if (!SeriesTypes.TryGetValue(Cls, out T)) throw new InvalidDataException("Class " + Cls + " not found");
                    Cur = (TChartSeries)Activator.CreateInstance(T, (Component)AChart.Owner);
                    Target = Cur;
                    continue;
                }
                if (L == "end") { if (Cur != null) { Cur.ParentChart = AChart; Cur = null; } Target = AChart; continue; }
                int Eq = L.IndexOf(" = ");
                if (Eq < 0) continue;
                string Name = L.Substring(0, Eq), Value = Unquote(L.Substring(Eq + 3));
                if (Name == "Point" && Cur != null)
                {
                    if (!TryReadData) continue;
                    string[] P = L.Substring(Eq + 3).Split(new[] { ' ' }, 4);
                    Cur.AddXY(double.Parse(P[0], CultureInfo.InvariantCulture), double.Parse(P[1], CultureInfo.InvariantCulture), P.Length > 3 ? Unquote(P[3]) : "", (TColor)int.Parse(P[2], CultureInfo.InvariantCulture));
                }
                else SetPath(Target, Name, Value);
            }
            AChart.Invalidate();
        }

        static string Quote(object V) { return "'" + Convert.ToString(V, CultureInfo.InvariantCulture).Replace("'", "''").Replace("\r", "#13").Replace("\n", "#10") + "'"; }
        static string Unquote(string S) { S = S.Trim(); if (S.Length >= 2 && S[0] == '\'') S = S.Substring(1, S.Length - 2).Replace("''", "'"); return S.Replace("#13", "\r").Replace("#10", "\n"); }

        static object GetPath(object O, string Path)
        {
            foreach (string N in Path.Split('.'))
            {
                if (O == null) return "";
                MemberInfo[] M = O.GetType().GetMember(N, BindingFlags.Public | BindingFlags.Instance);
                if (M.Length == 0) return "";
                O = M[0] is FieldInfo ? ((FieldInfo)M[0]).GetValue(O) : M[0] is PropertyInfo ? ((PropertyInfo)M[0]).GetValue(O, null) : null;
            }
            return O is Enum ? (object)Convert.ToInt32(O) : O;
        }

        static void SetPath(object O, string Path, string Value)
        {
            string[] N = Path.Split('.');
            for (int i = 0; i < N.Length - 1 && O != null; i++) O = GetPath(O, N[i]);
            if (O == null) return;
            MemberInfo[] M = O.GetType().GetMember(N[N.Length - 1], BindingFlags.Public | BindingFlags.Instance);
            if (M.Length == 0) return;
            Type T = M[0] is FieldInfo ? ((FieldInfo)M[0]).FieldType : ((PropertyInfo)M[0]).PropertyType;
            object V = T.IsEnum ? Enum.ToObject(T, int.Parse(Value, CultureInfo.InvariantCulture)) : T == typeof(string) ? Value : Convert.ChangeType(Value, T, CultureInfo.InvariantCulture);
            if (M[0] is FieldInfo) ((FieldInfo)M[0]).SetValue(O, V); else if (((PropertyInfo)M[0]).CanWrite) ((PropertyInfo)M[0]).SetValue(O, V, null);
        }
    }
}

namespace TeeConst.Units
{
    /// <summary>TeeChart's message resource strings: each lookup gives its key.</summary>
    public static class TeeConst
    {
        /// <summary>
        /// Each property returns its own name instead of the message text that TeeChart's TeeConst
        /// gives, so any message or format string built from these reads as the key.
        /// </summary>
        public static string TeeMsg_SmallDotsPen { get { return "TeeMsg_SmallDotsPen"; } }
        public static string TeeMsg_SureToDelete { get { return "TeeMsg_SureToDelete"; } }
        public static string TeeMsg_DefValueFormat { get { return "TeeMsg_DefValueFormat"; } }
    }
}

namespace TeeJPEG
{
    /// <summary>Exports a chart panel as a JPEG picture.</summary>
    public class TJPEGExportFormat
    {
        public TeeProcs.TCustomTeePanel Panel;
        public int Quality = 95, Width, Height;
        /// <summary>
        /// GrayScale is ignored by this stub, whereas TeeChart's JPEG export writes a grayscale
        /// picture when it is set.
        /// </summary>
        public bool GrayScale;
        public void SaveToStream(Stream AStream)
        {
            using (Bitmap B = Panel.DrawBitmap(Width, Height))
            {
                ImageCodecInfo Codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters P = new EncoderParameters(1))
                {
                    P.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Quality);
                    if (Codec != null) B.Save(AStream, Codec, P); else B.Save(AStream, ImageFormat.Jpeg);
                }
            }
        }
        public void SaveToFile(string FileName) { using (FileStream S = File.Create(FileName)) SaveToStream(S); }
    }
}
namespace TeeJPEG.Units { public static class TeeJPEG { } }

namespace TeePageNumTool
{
    /// <summary>An annotation that shows the chart's page number.</summary>
    public class TPageNumTool : TeeTools.TAnnotationTool
    {
        public class MetaTPageNumTool : TTeeCustomTool.MetaTTeeCustomTool
        {
            public static readonly new MetaTPageNumTool Instance = new MetaTPageNumTool(typeof(TPageNumTool));
            public MetaTPageNumTool(Type T) : base(T) { }
        }
        public string Format = "Page %d of %d";
        public TPageNumTool(Component AOwner) : base(AOwner) { }
        protected override string GetText()
        {
            int Pages = 1;
            if (FParent != null && FParent.MaxPointsPerPage > 0)
            {
                int n = 0; foreach (TChartSeries S in FParent.SeriesList) n = Math.Max(n, S.Count());
                Pages = Math.Max(1, (n + FParent.MaxPointsPerPage - 1) / FParent.MaxPointsPerPage);
            }
            int Page = FParent != null ? FParent.Page : 1;
            int k = Format.IndexOf("%d");
            string R = k >= 0 ? Format.Substring(0, k) + Page + Format.Substring(k + 2) : Format;
            k = R.IndexOf("%d");
            return k >= 0 ? R.Substring(0, k) + Pages + R.Substring(k + 2) : R;
        }
        public override void Assign(MarshalByRefObject Source) { base.Assign(Source); TPageNumTool T = Source as TPageNumTool; if (T != null) Format = T.Format; }
    }
}
namespace TeePageNumTool.Units { public static class TeePageNumTool { } }

namespace TeeToolsGallery
{
    /// <summary>The dialog that lists the chart tool classes for the user to pick one.</summary>
    public class TTeeToolsGallery : TForm
    {
        /// <summary>
        /// The gallery offers only these four tool classes, unlike TeeChart's, which lists every
        /// registered tool class.
        /// </summary>
        static readonly TTeeCustomTool.MetaTTeeCustomTool[] Tools =
        {
            TeeTools.TAnnotationTool.MetaTAnnotationTool.Instance, TeeTools.TColorLineTool.__nd486f6f29ec837ef35e234ce.Instance,
            TeeTools.TDrawLineTool.MetaTDrawLineTool.Instance, TeePageNumTool.TPageNumTool.MetaTPageNumTool.Instance
        };
        readonly TListBox FList;
        public TTeeToolsGallery(Component AOwner) : base(AOwner)
        {
            Caption = "Tools Gallery"; Width = 300; Height = 260;
            FList = new TListBox(this); FList.Parent = this; FList.Align = TAlign.alClient;
            foreach (TTeeCustomTool.MetaTTeeCustomTool T in Tools) FList.Items.Add(TCustomChartElement.Description(T));
            FList.ItemIndex = 0;
            TPanel P = new TPanel(this); P.Parent = this; P.Align = TAlign.alBottom; P.Height = 36;
            TButton Ok = new TButton(this); Ok.Parent = P; Ok.Caption = "OK"; Ok.ModalResult = TModalResult.mrOk; Ok.Left = 120; Ok.Top = 6;
            TButton Cancel = new TButton(this); Cancel.Parent = P; Cancel.Caption = "Cancel"; Cancel.ModalResult = TModalResult.mrCancel; Cancel.Left = 205; Cancel.Top = 6;
        }
        /// <summary>The class of the tool the user picked.</summary>
        public TTeeCustomTool.MetaTTeeCustomTool SelectedTool() { return FList.ItemIndex >= 0 ? Tools[FList.ItemIndex] : null; }
    }
}
namespace TeeToolsGallery.Units { public static partial class TeeToolsGallery { } }

namespace TeeEdit
{
    /// <summary>The chart editor dialog: titles, legend, 3D and each series' title, color and visibility.</summary>
    public class TChartEditor : TComponent
    {
        public Chart.TCustomChart Chart;
        public string Title = "";
        public TChartEditor(Component AOwner) : base(AOwner) { }
        public void Execute()
        {
            if (Chart == null) return;
            using (System.Windows.Forms.Form F = new System.Windows.Forms.Form())
            {
                F.Text = Title != "" ? Title : "Editing " + Chart.Name; F.Width = 420; F.Height = 380; F.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                System.Windows.Forms.TextBox T = new System.Windows.Forms.TextBox { Left = 10, Top = 10, Width = 380, Text = Chart.Title.Caption };
                System.Windows.Forms.CheckBox Lg = new System.Windows.Forms.CheckBox { Left = 10, Top = 40, Width = 120, Text = "Legend", Checked = Chart.Legend.Visible };
                System.Windows.Forms.CheckBox V3 = new System.Windows.Forms.CheckBox { Left = 140, Top = 40, Width = 120, Text = "3D", Checked = Chart.View3D };
                System.Windows.Forms.CheckedListBox L = new System.Windows.Forms.CheckedListBox { Left = 10, Top = 70, Width = 380, Height = 220 };
                for (int i = 0; i < Chart.SeriesCount(); i++) L.Items.Add(Chart.get_Series(i).Title, Chart.get_Series(i).Active);
                System.Windows.Forms.Button Color = new System.Windows.Forms.Button { Left = 10, Top = 300, Width = 100, Text = "Color..." };
                Color.Click += (s, e) =>
                {
                    if (L.SelectedIndex < 0) return;
                    using (System.Windows.Forms.ColorDialog D = new System.Windows.Forms.ColorDialog { Color = TeCanvas.Units.TeCanvas.ToColor(Chart.get_Series(L.SelectedIndex).SeriesColor) })
                        if (D.ShowDialog() == System.Windows.Forms.DialogResult.OK) Chart.get_Series(L.SelectedIndex).SeriesColor = TeCanvas.Units.TeCanvas.FromColor(D.Color);
                };
                System.Windows.Forms.Button Ok = new System.Windows.Forms.Button { Left = 300, Top = 300, Width = 90, Text = "Close", DialogResult = System.Windows.Forms.DialogResult.OK };
                F.Controls.AddRange(new System.Windows.Forms.Control[] { T, Lg, V3, L, Color, Ok });
                F.AcceptButton = Ok;
                F.ShowDialog();
                Chart.Title.Caption = T.Text; Chart.Legend.Visible = Lg.Checked; Chart.View3D = V3.Checked;
                for (int i = 0; i < L.Items.Count && i < Chart.SeriesCount(); i++) Chart.get_Series(i).Active = L.GetItemChecked(i);
                Chart.Invalidate();
            }
        }
    }
}
namespace TeeEdit.Units { public static class TeeEdit { } }

namespace TeeScroB
{
    /// <summary>A scroll bar that pages the chart's bottom axis through its series' X range.</summary>
    public class TChartScrollBar : TWinControl
    {
        public Chart.TCustomChart Chart;
        public TNotifyEvent OnChange;
        public TChartScrollBar(Component AOwner) : base(AOwner) { Bar.Minimum = 0; Bar.Maximum = 1000; Bar.ValueChanged += (s, e) => { ScrollChanged(); OnChange?.Invoke(this); }; }
        protected override System.Windows.Forms.Control CreateControl() { return new System.Windows.Forms.HScrollBar(); }
        System.Windows.Forms.HScrollBar Bar { get { return (System.Windows.Forms.HScrollBar)FControl; } }
        public int Position { get { return Bar.Value; } set { Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, value)); } }
        void ScrollChanged()
        {
            if (Chart == null) return;
            TChartAxis A = Chart.BottomAxis;
            double lo = 0, hi = 0;
            A.CalcMinMax(ref lo, ref hi);
            double w = A.Maximum - A.Minimum;
            if (hi - lo <= w || w <= 0) return;
            double start = lo + (hi - lo - w) * Position / Math.Max(1, Bar.Maximum - Bar.Minimum);
            A.SetMinMax(start, start + w);
        }
    }
}
namespace TeeScroB.Units { public static class TeeScroB { } }

namespace TeePenDlg.Units
{
    public static class TeePenDlg
    {
        /// <summary>Lets the user pick the pen's color; true when changed.</summary>
        public static bool EditChartPen(Component AOwner, TeCanvas.TChartPen ChartPen)
        {
            using (System.Windows.Forms.ColorDialog D = new System.Windows.Forms.ColorDialog { Color = TeCanvas.Units.TeCanvas.ToColor(ChartPen.Color) })
            {
                if (D.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
                ChartPen.Color = TeCanvas.Units.TeCanvas.FromColor(D.Color);
                return true;
            }
        }
    }
}

namespace TeeAnnToolEdit
{
    /// <summary>The editor of an annotation tool (the tool is the form's Tag): its text in a memo.</summary>
    public class TAnnotationToolEdit : TForm
    {
        public TMemo MemoText;
        public TAnnotationToolEdit(Component AOwner) : base(AOwner)
        {
            MemoText = new TMemo(this); MemoText.Parent = this; MemoText.Align = TAlign.alClient;
            MemoText.OnChange = s => { TeeTools.TAnnotationTool T = Tool; if (T != null && MemoText.Text != T.Text) { T.Text = MemoText.Text; T.Repaint(); } };
            OnShow = s => { if (Tool != null) MemoText.Text = Tool.Text; };
        }
        public TeeTools.TAnnotationTool Tool { get { return Tag as TeeTools.TAnnotationTool; } }
    }
}
namespace TeeAnnToolEdit.Units
{
    public static class TeeAnnToolEdit
    {
        /// <summary>The unit registers its editor form class, as TeeChart's does.</summary>
        static TeeAnnToolEdit() { Borland.Vcl.Units.Classes.RegisterClasses(typeof(global::TeeAnnToolEdit.TAnnotationToolEdit)); }
    }
}

// Units the program names in its uses clauses only: their unit classes.
namespace TeeTranslate.Units { public static class TeeTranslate { } }
namespace TeeComma.Units { public static class TeeComma { } }
namespace TeeLisB.Units { public static class TeeLisB { } }
namespace TeeEngine.Units { public static class TeeEngine { } }
namespace TeeBaseControl.Units { public static class TeeBaseControl { } }
namespace TeeCanvas.Units { public static class TeeCanvas { } }
namespace TeeDisplay.Units { public static class TeeDisplay { } }
namespace TeeDraw3D.Units { public static class TeeDraw3D { } }
namespace TeeEvenToo.Units { public static class TeeEvenToo { } }
namespace TeeFilters.Units { public static class TeeFilters { } }
namespace TeeFormLayout.Units { public static class TeeFormLayout { } }
namespace TeeSeriesTypes.Units { public static class TeeSeriesTypes { } }
