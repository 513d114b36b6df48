// Stand-in for Delphi's ExtCtrls unit (Borland.Vcl.ExtCtrls): panels, images, bevels, shapes, timers,
// splitters and radio groups on Win Forms controls.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TBevelCut { bvNone, bvLowered, bvRaised, bvSpace }
    public enum TShapeType { stRectangle, stSquare, stRoundRect, stRoundSquare, stEllipse, stCircle }

    public partial class TCustomPanel : TCustomControl
    {
        /// <summary>
        /// The bevel and border fields are only stored, and the Panel draws none of them, unlike
        /// the VCL panel.
        /// </summary>
        public TBevelCut BevelOuter = TBevelCut.bvRaised, BevelInner = TBevelCut.bvNone;
        public int BevelWidth = 1, BorderWidth;
        public bool Locked;
        public TCustomPanel(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Panel(); }
    }

    public partial class TPanel : TCustomPanel
    {
        public TPanel(Component AOwner) : base(AOwner) { }
    }

    public partial class TImage : TGraphicControl
    {
        TPicture FPicture;
        public TImage(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new PictureBox(); }
        /// <summary>The picture; the view shows it as it changes.</summary>
        public TPicture Picture
        {
            get
            {
                if (FPicture == null) { FPicture = new TPicture(); FPicture.OnChange = s => ((PictureBox)FControl).Image = FPicture.Graphic?.ToImage(); }
                return FPicture;
            }
            set { Picture.Assign(value); }
        }
        public bool Stretch { get { return ((PictureBox)FControl).SizeMode == PictureBoxSizeMode.StretchImage; } set { ((PictureBox)FControl).SizeMode = value ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal; } }
        public bool Center { get { return ((PictureBox)FControl).SizeMode == PictureBoxSizeMode.CenterImage; } set { if (value) ((PictureBox)FControl).SizeMode = PictureBoxSizeMode.CenterImage; } }
        public bool Transparent, Proportional;
        public TCanvas Canvas { get { return Picture.Bitmap.Canvas; } }
    }

    public partial class TBevel : TGraphicControl
    {
        public TBevel(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Label { BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D, AutoSize = false }; }
    }

    public partial class TShape : TGraphicControl
    {
        public readonly TPen Pen = new TPen();
        public readonly TBrush Brush = new TBrush();
        /// <summary>
        /// Shape and Pen are ignored here, unlike the VCL, which draws the outlined shape. Only the
        /// brush color is used, and it fills the whole control.
        /// </summary>
        public TShapeType Shape;
        public TShape(Component AOwner) : base(AOwner)
        {
            Brush.OnChange = s => FControl.BackColor = TColorHelper.ToColor(Brush.Color);
        }
    }

    /// <summary>Runs OnTimer every Interval ms on the UI thread while Enabled.</summary>
    public partial class TTimer : TComponent
    {
        readonly Timer FTimer = new Timer { Interval = 1000 };
        bool FEnabled = true;
        public TNotifyEvent OnTimer;
        public TTimer(Component AOwner) : base(AOwner) { FTimer.Tick += (s, e) => OnTimer?.Invoke(this); }
        public bool Enabled { get { return FEnabled; } set { FEnabled = value; FTimer.Enabled = value && (FComponentState & TComponentState.csLoading) == 0; } }
        /// <summary>
        /// Interval is kept at 1 or more here, while in the VCL an interval of 0 stops the timer.
        /// </summary>
        public uint Interval { get { return (uint)FTimer.Interval; } set { FTimer.Interval = (int)Math.Max(1u, Math.Min(value, int.MaxValue)); } }
        protected internal override void Loaded() { base.Loaded(); FTimer.Enabled = FEnabled; }
        public override void Destroy() { FTimer.Dispose(); base.Destroy(); }
    }

    public partial class TSplitter : TGraphicControl
    {
        public TSplitter(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Splitter(); }
    }

    public partial class TRadioGroup : TWinControl
    {
        readonly TStringList FItems = new TStringList();
        int FItemIndex = -1;
        public TNotifyEvent OnChange;
        /// <summary>
        /// Columns is ignored here: Rebuild stacks every button in one column, unlike the VCL,
        /// which spreads them over Columns columns.
        /// </summary>
        public int Columns = 1;
        public TRadioGroup(Component AOwner) : base(AOwner) { FItems.OnChange = s => Rebuild(); }
        protected override Control CreateControl() { return new GroupBox(); }
        public TStrings Items { get { return FItems; } set { FItems.Assign(value); } }
        public int ItemIndex
        {
            get { return FItemIndex; }
            set { FItemIndex = value; for (int i = 0; i < FControl.Controls.Count; i++) ((RadioButton)FControl.Controls[i]).Checked = i == value; }
        }
        void Rebuild()
        {
            FControl.Controls.Clear();
            for (int i = 0; i < FItems.Count; i++)
            {
                int Idx = i;
                RadioButton R = new RadioButton { Text = FItems.get_Strings(i), Left = 8, Top = 16 + i * 20, AutoSize = true, Checked = i == FItemIndex };
                R.CheckedChanged += (s, e) => { if (R.Checked && FItemIndex != Idx) { FItemIndex = Idx; OnClick?.Invoke(this); OnChange?.Invoke(this); } };
                FControl.Controls.Add(R);
            }
        }
    }
}
