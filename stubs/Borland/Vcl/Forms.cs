// Stand-in for Delphi's Forms unit (Borland.Vcl.Forms / Borland.Vcl.Units.Forms): TCustomForm and TForm on a
// System.Windows.Forms.Form, loading their .dfm view like VCL; TScrollBox, TFrame; Application and Screen.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TFormBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }
    public enum TPosition { poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter, poMainFormCenter, poOwnerFormCenter }
    public enum TFormStyle { fsNormal, fsMDIChild, fsMDIForm, fsStayOnTop }
    public enum TWindowState { wsNormal, wsMinimized, wsMaximized }
    [Flags] public enum TBorderIcons { biSystemMenu = 1, biMinimize = 2, biMaximize = 4, biHelp = 8 }
    public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
    public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);
    public delegate void TIdleEvent(object Sender, ref bool Done);

    public partial class TCustomForm : TWinControl
    {
        /// <summary>How a form is made (the CreateNew constructor's last parameter).</summary>
        public enum __n0be0df517a220723ab663310 { wpDefault = 0 }

        internal TModalResult FModalResult;
        bool FModal;
        TCloseAction FCloseAction;
        TPosition FPosition;
        public TNotifyEvent OnCreate, OnDestroy, OnShow, OnHide, OnActivate, OnDeactivate, OnPaint;
        public TCloseEvent OnClose;
        public TCloseQueryEvent OnCloseQuery;

        protected override Control CreateControl() { return new VclForm { StartPosition = FormStartPosition.Manual, ShowInTaskbar = false }; }
        /// <summary>
        /// A form placed in a control keeps one pixel a side at least, as a VCL form does: Mono's X11 driver maps a child
        /// form that grows back from no size again and again while it maps it (an endless recursion).
        /// </summary>
        class VclForm : Form
        {
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                if (!TopLevel) { width = Math.Max(width, 1); height = Math.Max(height, 1); }
                base.SetBoundsCore(x, y, width, height, specified);
            }
        }
        public Form Form { get { return (Form)FControl; } }

        /// <summary>Creates the form and loads its .dfm view.</summary>
        public TCustomForm(Component AOwner) : base(AOwner)
        {
            InitForm();
            FComponentState |= TComponentState.csLoading;
            TDfmLoader.Load(this);
            Loaded();
            if (OldCreateOrder) OnCreate?.Invoke(this); else AfterConstruction();
        }
        /// <summary>CreateNew: an empty form, no .dfm.</summary>
        [TIdentifier("CreateNew")]
        public TCustomForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(__n0be0df517a220723ab663310.wpDefault)] __n0be0df517a220723ab663310 e) : base(AOwner)
        {
            InitForm();
            AfterConstruction();
        }

        bool FCreatePending;
        /// <summary>
        /// VCL runs OnCreate after the whole constructor chain. When the derived constructors on
        /// the stack do nothing after their base call, that is now; otherwise OnCreate waits for
        /// the form's first use as a window (handle, Show, ShowModal).
        /// </summary>
        void AfterConstruction()
        {
            if (DerivedCtorsDone()) OnCreate?.Invoke(this);
            else FCreatePending = true;
        }
        void DoCreatePending()
        {
            if (!FCreatePending) return;
            FCreatePending = false;
            OnCreate?.Invoke(this);
        }
        bool DerivedCtorsDone()
        {
            foreach (System.Diagnostics.StackFrame Fr in new System.Diagnostics.StackTrace(false).GetFrames() ?? new System.Diagnostics.StackFrame[0])
            {
                System.Reflection.ConstructorInfo C = Fr.GetMethod() as System.Reflection.ConstructorInfo;
                if (C == null || C.IsStatic || C.DeclaringType == null || C.DeclaringType.IsAssignableFrom(typeof(TForm)) || !C.DeclaringType.IsAssignableFrom(GetType())) continue;
                if (!NothingAfterBaseCall(C)) return false;
            }
            return true;
        }
        /// <summary>True when the constructor's IL after its base (or this) constructor call is only nop/ret.</summary>
        static bool NothingAfterBaseCall(System.Reflection.ConstructorInfo C)
        {
            System.Reflection.MethodBody B = C.GetMethodBody();
            byte[] IL = B?.GetILAsByteArray();
            if (IL == null) return true;
            for (int i = IL.Length - 5; i >= 0; i--)
            {
                if (IL[i] != 0x28) continue;
                System.Reflection.MethodBase M = null;
                try { M = C.Module.ResolveMethod(BitConverter.ToInt32(IL, i + 1)); } catch (Exception) { }
                if (!(M is System.Reflection.ConstructorInfo) || (M.DeclaringType != C.DeclaringType.BaseType && M.DeclaringType != C.DeclaringType)) continue;
                for (int j = i + 5; j < IL.Length; j++)
                {
                    // A field set to null, false or 0 (ldarg.0; ldnull / ldc.i4.0; stfld) leaves a new object as it was.
                    if (IL[j] == 0x02 && j + 6 < IL.Length && (IL[j + 1] == 0x14 || IL[j + 1] == 0x16) && IL[j + 2] == 0x7D) { j += 6; continue; }
                    if (IL[j] != 0x00 && IL[j] != 0x2A) return false;
                }
                return true;
            }
            return false;
        }
        void InitForm()
        {
            Visible = false;
            Form F = Form;
            F.HandleCreated += (s, e) => DoCreatePending();
            F.VisibleChanged += (s, e) => { if (F.Visible) DoShow(); else OnHide?.Invoke(this); };
            F.Activated += (s, e) => OnActivate?.Invoke(this);
            F.Deactivate += (s, e) => OnDeactivate?.Invoke(this);
            F.Paint += (s, e) => OnPaint?.Invoke(this);
            F.FormClosing += (s, e) =>
            {
                bool CanClose = true;
                OnCloseQuery?.Invoke(this, ref CanClose);
                TCloseAction A = TCloseAction.caHide;
                if (CanClose) OnClose?.Invoke(this, ref A);
                if (!CanClose || A == TCloseAction.caNone) { e.Cancel = true; if (FModal) F.DialogResult = DialogResult.None; FModalResult = TModalResult.mrNone; return; }
                FCloseAction = A;
                if (FModal && FModalResult == TModalResult.mrNone) FModalResult = TModalResult.mrCancel;
                // Closing the main form ends the program; other forms only hide unless freed.
                if (!FModal && A != TCloseAction.caFree && Units.Forms.Application.MainForm != this) { e.Cancel = true; F.Hide(); }
            };
            F.FormClosed += (s, e) => { if (FCloseAction == TCloseAction.caFree && !FModal) Dispose(); };
            // A main form that is gone is no longer the application's main form (VCL clears it as the form is freed).
            F.Disposed += (s, e) => { if (Units.Forms.Application.MainForm == this) Units.Forms.Application.MainForm = null; };
        }
        /// <summary>Runs OnShow; called as the form becomes visible.</summary>
        protected virtual void DoShow() { OnShow?.Invoke(this); }

        public override string Caption { get { return FControl.Text; } set { FControl.Text = value ?? ""; } }
        public override bool Visible
        {
            get { return FControl.Visible; }
            set { if (value) { DoCreatePending(); if (!FControl.Visible) { ApplyPosition(); FControl.Show(); } } else FControl.Hide(); }
        }
        public TModalResult ModalResult
        {
            get { return FModalResult; }
            set { FModalResult = value; if (FModal) Form.DialogResult = value == TModalResult.mrNone ? DialogResult.None : (DialogResult)Math.Min((int)value, 7) == DialogResult.None ? DialogResult.OK : (DialogResult)Math.Min((int)value, 7); }
        }
        public TPosition Position { get { return FPosition; } set { FPosition = value; } }
        public TFormBorderStyle BorderStyle
        {
            get { return (TFormBorderStyle)(int)Form.FormBorderStyle; }
            set
            {
                Form.FormBorderStyle = value == TFormBorderStyle.bsNone ? FormBorderStyle.None : value == TFormBorderStyle.bsSingle ? FormBorderStyle.FixedSingle
                    : value == TFormBorderStyle.bsDialog ? FormBorderStyle.FixedDialog : value == TFormBorderStyle.bsToolWindow ? FormBorderStyle.FixedToolWindow
                    : value == TFormBorderStyle.bsSizeToolWin ? FormBorderStyle.SizableToolWindow : FormBorderStyle.Sizable;
            }
        }
        public TFormStyle FormStyle { get { return Form.TopMost ? TFormStyle.fsStayOnTop : TFormStyle.fsNormal; } set { Form.TopMost = value == TFormStyle.fsStayOnTop; } }
        public TWindowState WindowState
        {
            get { return (TWindowState)(int)Form.WindowState; }
            set { Form.WindowState = value == TWindowState.wsMaximized ? FormWindowState.Maximized : value == TWindowState.wsMinimized ? FormWindowState.Minimized : FormWindowState.Normal; }
        }
        public bool KeyPreview { get { return Form.KeyPreview; } set { Form.KeyPreview = value; } }
        /// <summary>Whether this is the active form.</summary>
        public bool Active { get { return Form.ActiveForm == Form; } }
        TCanvas FCanvas;
        /// <summary>Draws on (and measures text for) the form; its font starts as the form's.</summary>
        public TCanvas Canvas { get { if (FCanvas == null) { FCanvas = new TControlCanvas(() => FControl.CreateGraphics()); FCanvas.Font.Assign(Font); } return FCanvas; } }
        /// <summary>The blank border inside the form's frame, in pixels.</summary>
        public int BorderWidth { get { return Form.Padding.Left; } set { Form.Padding = new Padding(value); } }
        public TBorderIcons BorderIcons
        {
            get { return (Form.ControlBox ? TBorderIcons.biSystemMenu : 0) | (Form.MinimizeBox ? TBorderIcons.biMinimize : 0) | (Form.MaximizeBox ? TBorderIcons.biMaximize : 0) | (Form.HelpButton ? TBorderIcons.biHelp : 0); }
            set { Form.ControlBox = (value & TBorderIcons.biSystemMenu) != 0; Form.MinimizeBox = (value & TBorderIcons.biMinimize) != 0; Form.MaximizeBox = (value & TBorderIcons.biMaximize) != 0; Form.HelpButton = (value & TBorderIcons.biHelp) != 0; }
        }
        /// <summary>A picture of the form's client area.</summary>
        public TBitmap GetFormImage()
        {
            TBitmap B = new TBitmap(); B.Width = ClientWidth; B.Height = ClientHeight;
            using (System.Drawing.Bitmap Full = new System.Drawing.Bitmap(Form.Width, Form.Height))
            {
                Form.DrawToBitmap(Full, new System.Drawing.Rectangle(0, 0, Form.Width, Form.Height));
                System.Drawing.Point O = Form.PointToScreen(System.Drawing.Point.Empty);
                using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(B.ToImage())) G.DrawImage(Full, Form.Left - O.X, Form.Top - O.Y);
            }
            return B;
        }
        TMainMenu FMenu;
        public TMainMenu Menu
        {
            get { return FMenu; }
            set { FMenu = value; if (value != null) { Form.MainMenuStrip = value.Strip; if (!Form.Controls.Contains(value.Strip)) Form.Controls.Add(value.Strip); } }
        }
        public TWinControl ActiveControl
        {
            get { Control C = Form.ActiveControl; foreach (TComponent T in FComponents) if (T is TWinControl && ((TWinControl)T).FControl == C) return (TWinControl)T; return null; }
            set { if (value != null) Form.ActiveControl = value.FControl; }
        }
        /// <summary>Lets the form adjust its window parameters; a WndParent set here makes the form owned by that window's form.</summary>
        protected virtual void CreateParams(ref TCreateParams Params) { }
        void ApplyPosition()
        {
            TCreateParams P = new TCreateParams();
            CreateParams(ref P);
            if (P.WndParent != IntPtr.Zero && Form.TopLevel)
            {
                Form O = Control.FromHandle(P.WndParent)?.FindForm();
                if (O != null && O != Form) Form.Owner = O;
            }
            if (FPosition == TPosition.poScreenCenter || FPosition == TPosition.poDesktopCenter) Form.StartPosition = FormStartPosition.CenterScreen;
            else if (FPosition == TPosition.poMainFormCenter || FPosition == TPosition.poOwnerFormCenter) Form.StartPosition = FormStartPosition.CenterParent;
            else Form.StartPosition = FormStartPosition.Manual;
        }
        /// <summary>Shows the form modally; returns the modal result.</summary>
        public virtual int ShowModal()
        {
            DoCreatePending();
            FModal = true;
            FModalResult = TModalResult.mrNone;
            try
            {
                ApplyPosition();
                // Mono's modal loop disables every other form, the forms parented into this one (option pages, wizard
                // pages) too; in the VCL they stay usable.
                EventHandler Pages = (s, e) => { if (Form.Visible) foreach (Form F in new List<Form>(System.Linq.Enumerable.Cast<Form>(System.Windows.Forms.Application.OpenForms))) if (!F.TopLevel && Form.Contains(F)) F.Enabled = true; };
                Form.VisibleChanged += Pages;
                try { Form.ShowDialog(); } finally { Form.VisibleChanged -= Pages; }
                if (FModalResult == TModalResult.mrNone) FModalResult = (TModalResult)(int)Form.DialogResult;
            }
            finally { FModal = false; }
            return (int)FModalResult;
        }
        public new void Show() { Visible = true; Form.BringToFront(); }
        public void Close()
        {
            if (FModal) { if (FModalResult == TModalResult.mrNone) ModalResult = TModalResult.mrCancel; Form.Close(); }
            else Form.Close();
        }
        /// <summary>Frees the form from the message queue; VCL's Release posts to the form's handle, making it if needed.</summary>
        public void Release() { if (!Form.IsHandleCreated) { IntPtr H = Form.Handle; } Form.BeginInvoke(new Action(Dispose)); }
        public override void Destroy()
        {
            OnDestroy?.Invoke(this);
            base.Destroy();
        }
    }

    public partial class TForm : TCustomForm
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n5b1e0a34e8ae09a62a0eb5a3 : TClass
        {
            public static readonly __n5b1e0a34e8ae09a62a0eb5a3 Instance = new __n5b1e0a34e8ae09a62a0eb5a3();
            public __n5b1e0a34e8ae09a62a0eb5a3() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }
        }
        public TForm(Component AOwner) : base(AOwner) { }
        [TIdentifier("CreateNew")]
        public TForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(__n0be0df517a220723ab663310.wpDefault)] __n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e) { }
    }

    /// <summary>A scrolling control's horizontal or vertical scroll bar.</summary>
    public partial class TControlScrollBar
    {
        readonly ScrollableControl FBox; readonly bool FHorz;
        internal TControlScrollBar(ScrollableControl ABox, bool AHorz) { FBox = ABox; FHorz = AHorz; }
        ScrollProperties P { get { return FHorz ? (ScrollProperties)FBox.HorizontalScroll : FBox.VerticalScroll; } }
        public bool Visible { get { return P.Visible; } set { P.Visible = value; } }
        public int Position { get { return P.Value; } set { P.Value = Math.Max(P.Minimum, Math.Min(P.Maximum, value)); } }
        /// <summary>The scrolled extent (0 = the children's).</summary>
        public int Range
        {
            get { return FHorz ? FBox.AutoScrollMinSize.Width : FBox.AutoScrollMinSize.Height; }
            set { FBox.AutoScrollMinSize = FHorz ? new System.Drawing.Size(value, FBox.AutoScrollMinSize.Height) : new System.Drawing.Size(FBox.AutoScrollMinSize.Width, value); }
        }
    }

    public partial class TScrollBox : TWinControl
    {
        public TScrollBox(Component AOwner) : base(AOwner) { }
        public TControlScrollBar HorzScrollBar { get { return new TControlScrollBar((ScrollableControl)FControl, true); } }
        public TControlScrollBar VertScrollBar { get { return new TControlScrollBar((ScrollableControl)FControl, false); } }
        protected override Control CreateControl() { return new ScrollPanel { AutoScroll = true, BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D }; }
        /// <summary>Mono sizes the scrolled area before docked children take their new places (one shown as another is
        /// hidden counts both); a second pass sizes it to where they are, as VCL's scroll range follows the shown controls.</summary>
        sealed class ScrollPanel : Panel
        {
            bool FAgain;
            protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); if (FAgain) return; FAgain = true; try { base.OnLayout(e); } finally { FAgain = false; } }
        }
    }

    public partial class TFrame : TWinControl
    {
        public TFrame(Component AOwner) : base(AOwner) { TDfmLoader.Load(this); Loaded(); }
        protected override Control CreateControl() { return new UserControl(); }
    }

    /// <summary>The application: title, message boxes, help, the message loop, forms.</summary>
    public partial class TApplication : TComponent
    {
        public string Title = "";
        public string HelpFile = "";
        public TCustomForm MainForm;
        public bool ShowMainForm = true;
        public int HintHidePause = 2500;
        public TColor HintColor = TColor.clInfoBk;
        public TIdleEvent OnIdle;
        /// <summary>Set by Terminate: the run loop ends and no further idle events are handled, as in the VCL.</summary>
        public bool Terminated;
        public TApplication() : base(null) { Application.Idle += (s, e) => { bool Done = true; if (!Terminated) OnIdle?.Invoke(this, ref Done); }; }
        public string ExeName { get { return Application.ExecutablePath; } }
        public void Initialize() { Application.EnableVisualStyles(); }
        /// <summary>Creates a form of the given class; the first becomes the main form.</summary>
        public void CreateForm(Type InstanceClass, ref object Reference)
        {
            object F = Activator.CreateInstance(InstanceClass, new object[] { this });
            Reference = F;
            if (MainForm == null) MainForm = F as TCustomForm;
        }
        public void Run()
        {
            if (MainForm == null) return;
            Terminated = false;
            if (ShowMainForm) MainForm.Visible = true;
            Application.Run(MainForm.Form);
        }
        /// <summary>
        /// Ends the run: VCL only posts WM_QUIT, so no form is closed here (Win Forms' Exit would close and free the
        /// docked panes before the main form's OnClose and destructor are through). Run ends as the main form closes.
        /// </summary>
        public void Terminate() { Terminated = true; }
        public void ProcessMessages() { Application.DoEvents(); }
        /// <summary>A Win32 MessageBox: Flags are MB_* values; returns the ID* of the button pressed.</summary>
        public int MessageBox(string Text, string Caption, int Flags)
        {
            MessageBoxButtons B = (MessageBoxButtons)(Flags & 0x7);
            MessageBoxIcon I = (MessageBoxIcon)(Flags & 0x70);
            MessageBoxDefaultButton D = (MessageBoxDefaultButton)(Flags & 0x300);
            return (int)System.Windows.Forms.MessageBox.Show(Text, Caption, B, I, D);
        }
        /// <summary>WinHelp commands: shows the help file (a .chm beside the program) when there is one.</summary>
        public bool HelpCommand(int Command, int Data)
        {
            if (string.IsNullOrEmpty(HelpFile) || !System.IO.File.Exists(HelpFile)) return false;
            Help.ShowHelp(null, HelpFile);
            return true;
        }
        public bool HelpContext(int Context)
        {
            if (string.IsNullOrEmpty(HelpFile) || !System.IO.File.Exists(HelpFile)) return false;
            Help.ShowHelp(null, HelpFile, HelpNavigator.TopicId, Context.ToString());
            return true;
        }
        IntPtr FHandle;
        /// <summary>The application's window: the one set (a host's window), else the main form's.</summary>
        public IntPtr Handle { get { return FHandle != IntPtr.Zero || MainForm == null || MainForm.WinControl.IsDisposed ? FHandle : MainForm.Handle; } set { FHandle = value; } }
    }

    /// <summary>The screen: the global cursor and the forms.</summary>
    public partial class TScreen : TComponent
    {
        TCursor FCursor;
        public TScreen() : base(null) { }
        public TCursor Cursor
        {
            get { return FCursor; }
            set
            {
                FCursor = value;
                System.Windows.Forms.Cursor.Current = TCursorHelper.ToCursor(value);
                Application.UseWaitCursor = value == TCursor.crHourGlass || value == TCursor.crSQLWait;
            }
        }
        public int Width { get { return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width; } }
        public int Height { get { return System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height; } }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Forms
    {
        public static readonly TApplication Application = new TApplication();
        public static readonly TScreen Screen = new TScreen();
        static readonly List<Form> FDisabled = new List<Form>();
        /// <summary>Disables the other visible top-level windows while a modal window runs (a form living in another window
        /// goes with that window: asking a hidden one for its handle would make it a window of its own); returns nothing to pass back.</summary>
        public static object DisableTaskWindows(IntPtr ActiveWindow)
        {
            foreach (Form F in System.Windows.Forms.Application.OpenForms)
                if (F.TopLevel && F.Visible && F.Enabled && F.Handle != ActiveWindow) { F.Enabled = false; FDisabled.Add(F); }
            return null;
        }
        public static void EnableTaskWindows(object WindowList)
        {
            foreach (Form F in FDisabled) if (!F.IsDisposed) F.Enabled = true;
            FDisabled.Clear();
        }
    }
}
