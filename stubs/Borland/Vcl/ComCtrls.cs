// Stand-in for Delphi's ComCtrls and Gauges units (Borland.Vcl.ComCtrls, Borland.Vcl.Samples.Gauges): progress bars,
// gauges, status bars, page controls and tab sheets, tool bars, up-downs, on Win Forms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TProgressBar : TWinControl
    {
        public TProgressBar(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new ProgressBar(); }
        ProgressBar Bar { get { return (ProgressBar)FControl; } }
        public int Min { get { return Bar.Minimum; } set { Bar.Minimum = value; } }
        public int Max { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
        /// <summary>Clamped to Min..Max.</summary>
        public int Position { get { return Bar.Value; } set { Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, value)); } }
        public int Step { get { return Bar.Step; } set { Bar.Step = value; } }
        /// <summary>A continuous bar instead of blocks.</summary>
        public bool Smooth { get { return Bar.Style == ProgressBarStyle.Continuous; } set { Bar.Style = value ? ProgressBarStyle.Continuous : ProgressBarStyle.Blocks; } }
        public void StepIt() { Bar.PerformStep(); }
        public void StepBy(int Delta) { Position = Position + Delta; }
    }

    /// <summary>Borland's sample gauge: a progress bar with MinValue/MaxValue/Progress.</summary>
    public partial class TGauge : TGraphicControl
    {
        public TGauge(Component AOwner) : base(AOwner) { }
        /// <summary>
        /// Unlike Borland's sample TGauge, which paints itself and can show the percentage as text,
        /// the gauge here is a plain Win Forms progress bar: it draws no percentage text and has no
        /// Kind.
        /// </summary>
        protected override Control CreateControl() { return new ProgressBar(); }
        ProgressBar Bar { get { return (ProgressBar)FControl; } }
        public int MinValue { get { return Bar.Minimum; } set { Bar.Minimum = value; } }
        public int MaxValue { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
        public int Progress { get { return Bar.Value; } set { Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, value)); } }
        public void AddProgress(int Value) { Progress = Progress + Value; }
        public int PercentDone { get { return Bar.Maximum == Bar.Minimum ? 0 : (int)((long)(Bar.Value - Bar.Minimum) * 100 / (Bar.Maximum - Bar.Minimum)); } }
    }

    public partial class TStatusPanel
    {
        internal readonly ToolStripStatusLabel FLabel = new ToolStripStatusLabel { BorderSides = ToolStripStatusLabelBorderSides.Right, AutoSize = false, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        public string Text { get { return FLabel.Text; } set { FLabel.Text = value ?? ""; } }
        public int Width { get { return FLabel.Width; } set { FLabel.Width = value; } }
    }

    public partial class TStatusPanels
    {
        readonly TStatusBar FBar;
        readonly List<TStatusPanel> FList = new List<TStatusPanel>();
        internal TStatusPanels(TStatusBar ABar) { FBar = ABar; }
        public int Count { get { return FList.Count; } }
        public TStatusPanel this[int Index] { get { return FList[Index]; } }
        public TStatusPanel get_Items(int Index) { return FList[Index]; }
        public TStatusPanel Add() { TStatusPanel P = new TStatusPanel(); FList.Add(P); FBar.Strip.Items.Add(P.FLabel); return P; }
        public void Clear() { FList.Clear(); FBar.Strip.Items.Clear(); }
    }

    public partial class TStatusBar : TWinControl
    {
        public readonly TStatusPanels Panels;
        public TStatusBar(Component AOwner) : base(AOwner) { Panels = new TStatusPanels(this); }
        protected override Control CreateControl() { return new StatusStrip(); }
        internal StatusStrip Strip { get { return (StatusStrip)FControl; } }
        /// <summary>
        /// SimplePanel is a plain field that changes nothing here. SimpleText always writes into
        /// the strip's first item, which is the first panel's label when panels exist. In the VCL,
        /// SimplePanel switches the bar to a single panel showing SimpleText while the panels are
        /// kept.
        /// </summary>
        public bool SimplePanel;
        public string SimpleText { get { return Strip.Items.Count > 0 ? Strip.Items[0].Text : ""; } set { if (Strip.Items.Count == 0) Strip.Items.Add(new ToolStripStatusLabel()); Strip.Items[0].Text = value ?? ""; } }
    }

    public partial class TTabSheet : TWinControl
    {
        TPageControl FPageControl;
        public TTabSheet(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new TabPage(); }
        /// <summary>
        /// Setting nil does nothing here, while in the VCL it takes the sheet out of its page
        /// control.
        /// </summary>
        public TPageControl PageControl { get { return FPageControl; } set { if (value != null) Parent = value; } }
        public int PageIndex { get { return FPageControl == null ? -1 : FPageControl.FPages.IndexOf(this); } }
        bool FTabVisible = true;
        /// <summary>A hidden sheet's tab leaves the tab row, the sheet stays in the page control's Pages; shown again, the tab goes back to its place, as in the VCL.</summary>
        public bool TabVisible
        {
            get { return FTabVisible; }
            set
            {
                if (FTabVisible == value) return;
                FTabVisible = value;
                TabControl T = FParent?.FControl as TabControl;
                if (T == null) return;
                if (!value) T.TabPages.Remove((TabPage)FControl);
                else T.TabPages.Insert(FParent.FControls.GetRange(0, FParent.FControls.IndexOf(this)).FindAll(c => c is TTabSheet && c.FControl.Parent == T).Count, (TabPage)FControl);
            }
        }
        internal void SetPageControl(TPageControl P) { FPageControl = P; }
    }

    public partial class TPageControl : TWinControl
    {
        internal readonly List<TTabSheet> FPages = new List<TTabSheet>();
        public TNotifyEvent OnChange;
        public TPageControl(Component AOwner) : base(AOwner)
        {
            // No OnChange while the page control or its form is being destroyed (pages going away), as in the VCL.
            ((TabControl)FControl).SelectedIndexChanged += (s, e) => { if (((ComponentState | (Owner?.ComponentState ?? 0)) & TComponentState.csDestroying) == 0) OnChange?.Invoke(this); };
            ((TabControl)FControl).ControlAdded += (s, e) => Sync();
            ((TabControl)FControl).ControlRemoved += (s, e) => { if (FControl.IsHandleCreated) FControl.BeginInvoke(new Action(Sync)); };
        }
        protected override Control CreateControl() { return new TabControl(); }
        void Sync()
        {
            FPages.Clear();
            for (int i = 0; i < ControlCount; i++) { TTabSheet T = get_Controls(i) as TTabSheet; if (T != null && (T.FControl.Parent == FControl || !T.TabVisible)) { FPages.Add(T); T.SetPageControl(this); } }
        }
        public int PageCount { get { Sync(); return FPages.Count; } }
        public TTabSheet get_Pages(int Index) { Sync(); return FPages[Index]; }
        public TTabSheet ActivePage
        {
            get { Sync(); int I = ((TabControl)FControl).SelectedIndex; return I < 0 || I >= FPages.Count ? null : FPages.Find(p => p.FControl == ((TabControl)FControl).SelectedTab); }
            set { if (value != null) ((TabControl)FControl).SelectedTab = (TabPage)value.FControl; }
        }
        public int ActivePageIndex { get { return ((TabControl)FControl).SelectedIndex; } set { ((TabControl)FControl).SelectedIndex = value; } }
    }

    public partial class TToolBar : TWinControl
    {
        public TToolBar(Component AOwner) : base(AOwner) { }
        /// <summary>Buttons that don't fit in a row wrap to the next one (VCL's Wrapable, true by default); with AutoSize the bar is as high as its rows.</summary>
        protected override Control CreateControl() { return new FlowLayoutPanel { Height = 29, AutoSizeMode = AutoSizeMode.GrowAndShrink }; }
        /// <summary>
        /// Images, ShowCaptions and Flat are plain fields that change nothing on screen here. In
        /// the VCL they set the buttons' images, whether captions show, and the flat look.
        /// </summary>
        public TImageList Images;
        public bool ShowCaptions, Flat;
        public int ButtonCount { get { int N = 0; for (int i = 0; i < ControlCount; i++) if (get_Controls(i) is TToolButton) N++; return N; } }
        public TToolButton get_Buttons(int Index) { int N = 0; for (int i = 0; i < ControlCount; i++) if (get_Controls(i) is TToolButton && N++ == Index) return (TToolButton)get_Controls(i); return null; }
    }

    public enum TToolButtonStyle { tbsButton, tbsCheck, tbsDropDown, tbsSeparator, tbsDivider }

    public partial class TToolButton : TGraphicControl
    {
        public TToolButton(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new CheckBox { Appearance = Appearance.Button, AutoCheck = false, FlatStyle = FlatStyle.Flat, AutoSize = true }; }
        public int ImageIndex = -1;
        TToolButtonStyle FStyle;
        /// <summary>A separator or divider is a gap of 8 px between buttons, with nothing to read or click, as in VCL.</summary>
        public TToolButtonStyle Style
        {
            get { return FStyle; }
            // Only separators and dividers change the button here. A tbsCheck button does not
            // toggle Down when clicked, because the check box has AutoCheck off, unlike the VCL,
            // where a check-style tool button toggles on each click.
            set { FStyle = value; if (value == TToolButtonStyle.tbsSeparator || value == TToolButtonStyle.tbsDivider) { CheckBox B = (CheckBox)FControl; B.AutoSize = false; B.Size = new System.Drawing.Size(8, 1); B.FlatAppearance.BorderSize = 0; B.Enabled = false; } }
        }
        /// <summary>The button's position among its tool bar's buttons.</summary>
        public int Index { get { TToolBar B = Parent as TToolBar; if (B == null) return -1; for (int i = 0; i < B.ButtonCount; i++) if (B.get_Buttons(i) == this) return i; return -1; } }
        public TPopupMenu DropdownMenu;
        public bool Down { get { return ((CheckBox)FControl).Checked; } set { ((CheckBox)FControl).Checked = value; } }
        public int Grouped, Indeterminate;
        TBasicAction FAction;
        /// <summary>The action: its caption, enabled state and OnExecute.</summary>
        public TBasicAction Action
        {
            get { return FAction; }
            set
            {
                if (FAction is TCustomAction) ((TCustomAction)FAction).Changed -= ActionChanged;
                FAction = value;
                if (value is TCustomAction) { ((TCustomAction)value).Changed += ActionChanged; ActionChanged(); }
            }
        }
        void ActionChanged() { TCustomAction A = (TCustomAction)FAction; Caption = A.Caption; Hint = A.Hint; Enabled = A.Enabled; Visible = A.Visible; Down = A.Checked; }
        /// <summary>Runs the action, or OnClick; a button with neither shows its DropdownMenu under itself.</summary>
        public override void Click()
        {
            if (FAction != null) FAction.Execute();
            else if (OnClick == null && DropdownMenu != null && DropdownMenu.AutoPopup) { System.Drawing.Point P = FControl.PointToScreen(new System.Drawing.Point(0, FControl.Height)); DropdownMenu.Popup(P.X, P.Y); }
            else base.Click();
        }
    }

    public partial class TUpDown : TWinControl
    {
        public TUpDown(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new NumericUpDown { Minimum = 0, Maximum = 100 }; }
        NumericUpDown Box { get { return (NumericUpDown)FControl; } }
        public int Min { get { return (int)Box.Minimum; } set { Box.Minimum = value; } }
        public int Max { get { return (int)Box.Maximum; } set { Box.Maximum = value; } }
        public int Position { get { return (int)Box.Value; } set { Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, value)); } }
        public int Increment { get { return (int)Box.Increment; } set { Box.Increment = value; } }
        /// <summary>
        /// A plain field here: the up-down is not attached to the associated control, which neither
        /// moves beside it nor shows its Position, unlike the VCL.
        /// </summary>
        public TWinControl Associate;
    }

    /// <summary>A list of images (held by a Win Forms ImageList).</summary>
    public partial class TImageList : TComponent
    {
        public readonly ImageList List = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        public TImageList(Component AOwner) : base(AOwner) { }
        public int Count { get { return List.Images.Count; } }
        public int Width { get { return List.ImageSize.Width; } set { List.ImageSize = new System.Drawing.Size(value, List.ImageSize.Height); } }
        public int Height { get { return List.ImageSize.Height; } set { List.ImageSize = new System.Drawing.Size(List.ImageSize.Width, value); } }
        /// <summary>
        /// Mask is ignored, so no transparency is taken from it, unlike the VCL, where the mask
        /// marks the image's transparent pixels.
        /// </summary>
        public int Add(TBitmap Image, TBitmap Mask) { if (Image?.ToImage() == null) return -1; List.Images.Add(Image.ToImage()); return List.Images.Count - 1; }
        public void GetBitmap(int Index, TBitmap Image)
        {
            if (Index < 0 || Index >= List.Images.Count) return;
            Image.Width = List.ImageSize.Width; Image.Height = List.ImageSize.Height;
            using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Image.ToImage())) G.DrawImage(List.Images[Index], 0, 0);
        }
        public void Clear() { List.Images.Clear(); }
        public void AddImages(TImageList Value) { if (Value != null) foreach (System.Drawing.Image I in Value.List.Images) List.Images.Add(I); }
    }
}
