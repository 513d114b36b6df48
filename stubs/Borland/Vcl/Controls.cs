// Stand-in for Delphi's Controls unit (Borland.Vcl.Controls / Borland.Vcl.Units.Controls): TControl shows a
// System.Windows.Forms.Control of its own, TWinControl parents child controls; alignment, cursors, modal results.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
    [Flags] public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }
    public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
    public enum TMouseButton { mbLeft, mbRight, mbMiddle }
    public enum TCursor : short { crDefault = 0, crNone = -1, crArrow = -2, crCross = -3, crIBeam = -4, crSizeAll = -22, crSizeNESW = -6, crSizeNS = -7, crSizeNWSE = -8, crSizeWE = -9, crUpArrow = -10, crHourGlass = -11, crDrag = -12, crNoDrop = -13, crHSplit = -14, crVSplit = -15, crMultiDrag = -16, crSQLWait = -17, crNo = -18, crAppStart = -19, crHelp = -20, crHandPoint = -21 }
    public enum TModalResult { mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7, mrAll = 8, mrNoToAll = 9, mrYesToAll = 10 }
    public enum TCloseAction { caNone, caHide, caFree, caMinimize }
    public enum TDragMode { dmManual, dmAutomatic }
    public enum TDragKind { dkDrag, dkDock }

    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

    /// <summary>A window handle given as an int or an IntPtr.</summary>
    public partial struct TWindowHandle
    {
        readonly IntPtr FValue;
        public TWindowHandle(IntPtr V) { FValue = V; }
        public static implicit operator TWindowHandle(int V) { return new TWindowHandle(new IntPtr(V)); }
        public static implicit operator TWindowHandle(IntPtr V) { return new TWindowHandle(V); }
        public static implicit operator IntPtr(TWindowHandle V) { return V.FValue; }
        public static implicit operator int(TWindowHandle V) { return V.FValue.ToInt32(); }
    }

    public enum TAnchorKind { akLeft, akTop, akRight, akBottom }

    /// <summary>A help topic number.</summary>
    public partial struct THelpContext
    {
        public readonly int Value;
        public THelpContext(int AValue) { Value = AValue; }
        public static implicit operator THelpContext(int V) { return new THelpContext(V); }
        public static implicit operator int(THelpContext V) { return V.Value; }
    }

    /// <summary>Delphi's integer subrange types of control properties, as ints.</summary>
    public partial struct TBevelWidth { public readonly int Value; public TBevelWidth(int V) { Value = V; } public static implicit operator TBevelWidth(int V) { return new TBevelWidth(V); } public static implicit operator int(TBevelWidth V) { return V.Value; } }
    public partial struct TBorderWidth { public readonly int Value; public TBorderWidth(int V) { Value = V; } public static implicit operator TBorderWidth(int V) { return new TBorderWidth(V); } public static implicit operator int(TBorderWidth V) { return V.Value; } }
    public partial struct TTabOrder { public readonly int Value; public TTabOrder(int V) { Value = V; } public static implicit operator TTabOrder(int V) { return new TTabOrder(V); } public static implicit operator int(TTabOrder V) { return V.Value; } }

    /// <summary>Minimum and maximum size of a control (0 = no limit).</summary>
    public partial class TSizeConstraints : TPersistent
    {
        readonly Control FControl;
        internal TSizeConstraints(Control AControl) { FControl = AControl; }
        public int MinWidth { get { return FControl.MinimumSize.Width; } set { FControl.MinimumSize = new System.Drawing.Size(value, FControl.MinimumSize.Height); } }
        public int MinHeight { get { return FControl.MinimumSize.Height; } set { FControl.MinimumSize = new System.Drawing.Size(FControl.MinimumSize.Width, value); } }
        public int MaxWidth { get { return FControl.MaximumSize.Width; } set { FControl.MaximumSize = new System.Drawing.Size(value, FControl.MaximumSize.Height); } }
        public int MaxHeight { get { return FControl.MaximumSize.Height; } set { FControl.MaximumSize = new System.Drawing.Size(FControl.MaximumSize.Width, value); } }
    }

    /// <summary>A Windows message (Msg, WParam, LParam, Result).</summary>
    public partial struct TMessage
    {
        public int Msg;
        public IntPtr WParam, LParam, Result;
    }

    /// <summary>Cursor values and Win Forms cursors.</summary>
    public static partial class TCursorHelper
    {
        public static Cursor ToCursor(TCursor C)
        {
            switch (C)
            {
                case TCursor.crHourGlass: case TCursor.crSQLWait: return Cursors.WaitCursor;
                case TCursor.crAppStart: return Cursors.AppStarting;
                case TCursor.crCross: return Cursors.Cross;
                case TCursor.crIBeam: return Cursors.IBeam;
                case TCursor.crHandPoint: return Cursors.Hand;
                case TCursor.crSizeWE: case TCursor.crHSplit: return Cursors.SizeWE;
                case TCursor.crSizeNS: case TCursor.crVSplit: return Cursors.SizeNS;
                case TCursor.crSizeAll: return Cursors.SizeAll;
                case TCursor.crNo: case TCursor.crNoDrop: return Cursors.No;
                case TCursor.crHelp: return Cursors.Help;
                case TCursor.crDrag: case TCursor.crMultiDrag: return Cursors.Hand;
                // Every value not listed shows the default cursor here, including crNone,
                // crUpArrow, crSizeNESW and crSizeNWSE. In the VCL, crNone hides the cursor and
                // the others have cursors of their own.
                default: return Cursors.Default;
            }
        }
        public static TShiftState Shift(Keys Modifiers, MouseButtons Buttons)
        {
            TShiftState S = 0;
            if ((Modifiers & Keys.Shift) != 0) S |= TShiftState.ssShift;
            if ((Modifiers & Keys.Control) != 0) S |= TShiftState.ssCtrl;
            if ((Modifiers & Keys.Alt) != 0) S |= TShiftState.ssAlt;
            if ((Buttons & MouseButtons.Left) != 0) S |= TShiftState.ssLeft;
            if ((Buttons & MouseButtons.Right) != 0) S |= TShiftState.ssRight;
            if ((Buttons & MouseButtons.Middle) != 0) S |= TShiftState.ssMiddle;
            return S;
        }
        public static TMouseButton Button(MouseButtons B) { return B == MouseButtons.Right ? TMouseButton.mbRight : B == MouseButtons.Middle ? TMouseButton.mbMiddle : TMouseButton.mbLeft; }
    }

    /// <summary>A visual control; its view is the Win Forms control FControl.</summary>
    public partial class TControl : TComponent
    {
        protected internal readonly Control FControl;
        internal TWinControl FParent;
        bool FVisible = true, FEnabled = true;
        TFont FFont;
        TColor FColor = TColor.clBtnFace;
        TAlign FAlign;
        TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
        TCursor FCursor;
        /// <summary>
        /// Hint and ShowHint are plain fields here, so no tooltip is shown, unlike the VCL, which
        /// shows the hint while the mouse rests on a control with ShowHint set.
        /// </summary>
        public string Hint = "";
        public bool ShowHint, ParentFont = true, ParentColor, ParentShowHint = true;
        public TPopupMenu PopupMenu;
        /// <summary>
        /// Stored only: dmAutomatic starts no drag here, while in the VCL it begins dragging on a
        /// left mouse press.
        /// </summary>
        public TDragMode DragMode;
        public TDragKind DragKind;
        public TCursor DragCursor = TCursor.crDrag;
        public int HelpContext;
        public virtual bool AutoSize { get { return FControl.AutoSize; } set { FControl.AutoSize = value; } }
        public TNotifyEvent OnClick, OnDblClick, OnResize;
        public TMouseEvent OnMouseDown, OnMouseUp;
        public TMouseMoveEvent OnMouseMove;
        public TNotifyEvent OnMouseEnter, OnMouseLeave;
        public TContextPopupEvent OnContextPopup;

        public TControl(Component AOwner) : base(AOwner)
        {
            FControl = CreateControl();
            FControl.Tag = this;
            FControl.Click += (s, e) => Click();
            FControl.DoubleClick += (s, e) => OnDblClick?.Invoke(this);
            FControl.Resize += (s, e) => OnResize?.Invoke(this);
            FControl.MouseDown += (s, e) => OnMouseDown?.Invoke(this, TCursorHelper.Button(e.Button), TCursorHelper.Shift(Control.ModifierKeys, e.Button), e.X, e.Y);
            FControl.MouseUp += (s, e) => OnMouseUp?.Invoke(this, TCursorHelper.Button(e.Button), TCursorHelper.Shift(Control.ModifierKeys, e.Button), e.X, e.Y);
            FControl.MouseMove += (s, e) => OnMouseMove?.Invoke(this, TCursorHelper.Shift(Control.ModifierKeys, e.Button), e.X, e.Y);
            FControl.MouseEnter += (s, e) => OnMouseEnter?.Invoke(this);
            FControl.MouseLeave += (s, e) => OnMouseLeave?.Invoke(this);
            FControl.MouseClick += (s, e) => { if (e.Button == MouseButtons.Right) ContextPopup(e.Location); };
        }
        /// <summary>A right click at the client point P: OnContextPopup, then the PopupMenu unless the handler took it; false when neither did.</summary>
        internal bool ContextPopup(System.Drawing.Point P)
        {
            bool Handled = false;
            OnContextPopup?.Invoke(this, new TPoint(P.X, P.Y), ref Handled);
            if (!Handled && PopupMenu != null) PopupMenu.Popup(FControl.PointToScreen(P).X, FControl.PointToScreen(P).Y);
            return Handled || PopupMenu != null;
        }
        /// <summary>Makes the Win Forms control this VCL control shows.</summary>
        protected virtual Control CreateControl() { return new Control(); }
        public virtual void Click() { OnClick?.Invoke(this); }

        public override string Name { get { return base.Name; } set { base.Name = value; FControl.Name = value ?? ""; } }
        public virtual string Caption { get { return FControl.Text; } set { FControl.Text = value ?? ""; } }
        public virtual string Text { get { return FControl.Text; } set { FControl.Text = value ?? ""; } }
        public string GetText() { return Caption; }
        public void SetText(string Value) { Caption = Value; }
        public int Left { get { return FControl.Left; } set { FControl.Left = value; } }
        public int Top { get { return FControl.Top; } set { FControl.Top = value; } }
        public virtual int Width { get { return FControl.Width; } set { FControl.Width = value; } }
        public virtual int Height { get { return FControl.Height; } set { FControl.Height = value; } }
        public virtual int ClientWidth { get { return FControl.ClientSize.Width; } set { FControl.ClientSize = new System.Drawing.Size(value, FControl.ClientSize.Height); } }
        public virtual int ClientHeight { get { return FControl.ClientSize.Height; } set { FControl.ClientSize = new System.Drawing.Size(FControl.ClientSize.Width, value); } }
        public TRect BoundsRect { get { return new TRect(Left, Top, Left + Width, Top + Height); } set { SetBounds(value.Left, value.Top, value.Width, value.Height); } }
        public TRect ClientRect { get { return new TRect(0, 0, ClientWidth, ClientHeight); } }
        public TRect GetClientRect() { return ClientRect; }
        /// <summary>Whether the Font is saved with the control: when it is not the parent's.</summary>
        public virtual bool stored_Font() { return !ParentFont; }
        public void SetBounds(int ALeft, int ATop, int AWidth, int AHeight) { FControl.SetBounds(ALeft, ATop, AWidth, AHeight); }
        /// <summary>The control's own visibility (true even while its parent is hidden). A child control that is shown keeps
        /// its place, as in the VCL: Mono takes a hidden window's bounds back from the native window as it last showed it.</summary>
        public virtual bool Visible
        {
            get { return FVisible; }
            set
            {
                FVisible = value;
                System.Drawing.Rectangle B = FControl.Bounds;
                FControl.Visible = value;
                if (value && FControl.Parent != null && FControl.Dock == DockStyle.None && !FControl.AutoSize && FControl.Bounds != B) FControl.Bounds = B;
            }
        }
        /// <summary>The control's own enabled state (true even while its parent is disabled); a window with no parent answers for itself.</summary>
        public virtual bool Enabled { get { return FControl.Parent == null ? FControl.Enabled : FEnabled; } set { FEnabled = value; FControl.Enabled = value; } }
        public TAlign Align
        {
            get { return FAlign; }
            set
            {
                FAlign = value;
                // alCustom gets no dock and no custom placement here, so it acts like alNone,
                // unlike the VCL, where alCustom controls are placed through the parent's custom
                // alignment.
                FControl.Dock = value == TAlign.alTop ? DockStyle.Top : value == TAlign.alBottom ? DockStyle.Bottom : value == TAlign.alLeft ? DockStyle.Left
                    : value == TAlign.alRight ? DockStyle.Right : value == TAlign.alClient ? DockStyle.Fill : DockStyle.None;
                FixDockOrder();
            }
        }
        /// <summary>
        /// VCL stacks alTop/alBottom/alLeft/alRight controls in creation order (the first is outermost)
        /// and fills what is left with alClient; Win Forms docks from the back of the z-order, so each
        /// docked control goes to the front, with the fill controls kept in front of it.
        /// </summary>
        void FixDockOrder()
        {
            Control P = FControl.Parent;
            if (P == null || FAlign == TAlign.alNone || FAlign == TAlign.alCustom) return;
            FControl.BringToFront();
            if (FAlign != TAlign.alClient)
                foreach (Control C in new System.Collections.ArrayList(P.Controls)) if (C.Dock == DockStyle.Fill) C.BringToFront();
        }
        public TAnchors Anchors
        {
            get { return FAnchors; }
            set
            {
                FAnchors = value;
                AnchorStyles A = AnchorStyles.None;
                if ((value & TAnchors.akLeft) != 0) A |= AnchorStyles.Left;
                if ((value & TAnchors.akTop) != 0) A |= AnchorStyles.Top;
                if ((value & TAnchors.akRight) != 0) A |= AnchorStyles.Right;
                if ((value & TAnchors.akBottom) != 0) A |= AnchorStyles.Bottom;
                FControl.Anchor = A;
            }
        }
        public TFont Font
        {
            get
            {
                if (FFont == null) { FFont = new TFont(); FFont.OnChange = s => { FControl.Font = FFont.ToControlFont(); FControl.ForeColor = TColorHelper.ToColor(FFont.Color); }; }
                return FFont;
            }
            set { Font.Assign(value); }
        }
        public TColor Color { get { return FColor; } set { FColor = value; FControl.BackColor = TColorHelper.ToColor(value); } }
        public TCursor Cursor { get { return FCursor; } set { FCursor = value; FControl.Cursor = TCursorHelper.ToCursor(value); } }
        public TWinControl Parent
        {
            get { return FParent; }
            set
            {
                if (FParent == value) return;
                if (FParent != null) { FParent.FControls.Remove(this); FControl.Parent = null; }
                FParent = value;
                // A parented form becomes a child window, as VCL allows.
                if (value != null && FControl is Form && ((Form)FControl).TopLevel) { ((Form)FControl).TopLevel = false; ((Form)FControl).FormBorderStyle = FormBorderStyle.None; }
                if (value != null) { value.FControls.Add(this); FControl.Parent = value.ClientControl; FixDockOrder(); }
            }
        }
        TSizeConstraints FConstraints;
        public TSizeConstraints Constraints { get { return FConstraints ?? (FConstraints = new TSizeConstraints(FControl)); } }
        /// <summary>Sends a message to the control itself: its message method for Msg runs (Dispatch); returns the message's Result.</summary>
        public int Perform(uint Msg, IntPtr WParam, IntPtr LParam) { return Perform((int)Msg, WParam, LParam); }
        /// <summary>
        /// Runs only the control's own message method through Dispatch and never reaches the Win
        /// Forms window. A message with no such method returns 0. In the VCL, Perform goes through
        /// WindowProc, so messages fall through to the window's default handling.
        /// </summary>
        public int Perform(int Msg, IntPtr WParam, IntPtr LParam)
        {
            object M = new TMessage { Msg = Msg, WParam = WParam, LParam = LParam };
            return TObjectHelper.Dispatch(this, ref M) ? ((TMessage)M).Result.ToInt32() : 0;
        }
        public void Show() { Visible = true; }
        public void Hide() { Visible = false; }
        public void BringToFront() { FControl.BringToFront(); }
        public void SendToBack() { FControl.SendToBack(); }
        public void Repaint() { FControl.Refresh(); }
        public void Refresh() { FControl.Refresh(); }
        public void Invalidate() { FControl.Invalidate(); }
        public virtual void Update() { FControl.Update(); }
        public TPoint ClientToScreen(TPoint P) { System.Drawing.Point R = FControl.PointToScreen(new System.Drawing.Point(P.X, P.Y)); return new TPoint(R.X, R.Y); }
        public TPoint ScreenToClient(TPoint P) { System.Drawing.Point R = FControl.PointToClient(new System.Drawing.Point(P.X, P.Y)); return new TPoint(R.X, R.Y); }
        /// <summary>The Win Forms control this VCL control shows.</summary>
        public Control WinControl { get { return FControl; } }
        public override void Destroy()
        {
            base.Destroy();
            Parent = null;
            FControl.Dispose();
        }
    }

    /// <summary>A control that can hold other controls and take the focus.</summary>
    public partial class TWinControl : TControl
    {
        internal readonly List<TControl> FControls = new List<TControl>();
        public TNotifyEvent OnEnter, OnExit;
        public TKeyEvent OnKeyDown, OnKeyUp;
        public TKeyPressEvent OnKeyPress;
        /// <summary>
        /// A plain field here: setting it makes the control no dock site, unlike the VCL.
        /// </summary>
        public bool DockSite;
        TWindowHandle FParentWindow;
        /// <summary>A native window to live in (VCL's ParentWindow): the control becomes a child of the window with that handle.</summary>
        public TWindowHandle ParentWindow
        {
            get { return FParentWindow; }
            set
            {
                FParentWindow = value;
                Control P = Control.FromHandle(value);
                // A control already destroyed has no window to put anywhere.
                if (P == null || FControl.IsDisposed) return;
                if (FControl is Form) { ((Form)FControl).TopLevel = false; ((Form)FControl).FormBorderStyle = FormBorderStyle.None; }
                FControl.Parent = P;
                FControl.Dock = DockStyle.Fill;
                FControl.Show();
            }
        }
        public void Realign() { FControl.PerformLayout(); }
        /// <summary>Makes the control's window anew.</summary>
        public void RecreateWnd() { typeof(Control).GetMethod("RecreateHandle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(FControl, null); }
        bool FDoubleBuffered;
        /// <summary>Paints through an off-screen buffer (no flicker).</summary>
        public bool DoubleBuffered
        {
            get { return FDoubleBuffered; }
            set { FDoubleBuffered = value; typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(FControl, value, null); }
        }
        public TWinControl(Component AOwner) : base(AOwner)
        {
            FControl.Enter += (s, e) => OnEnter?.Invoke(this);
            FControl.Leave += (s, e) => OnExit?.Invoke(this);
            FControl.KeyDown += (s, e) => { if (OnKeyDown == null) return; ushort K = (ushort)e.KeyCode; OnKeyDown(this, ref K, TCursorHelper.Shift(e.Modifiers, 0)); if (K == 0) e.Handled = true; };
            FControl.KeyUp += (s, e) => { if (OnKeyUp == null) return; ushort K = (ushort)e.KeyCode; OnKeyUp(this, ref K, TCursorHelper.Shift(e.Modifiers, 0)); if (K == 0) e.Handled = true; };
            FControl.KeyPress += (s, e) => { if (OnKeyPress == null) return; char K = e.KeyChar; OnKeyPress(this, ref K); if (K == '\0') e.Handled = true; else e.KeyChar = K; };
        }
        /// <summary>The Win Forms control children go into.</summary>
        protected internal virtual Control ClientControl { get { return FControl; } }
        public int ControlCount { get { return FControls.Count; } }
        public TControl get_Controls(int Index) { return FControls[Index]; }
        public void InsertControl(TControl AControl) { AControl.Parent = this; }
        public void RemoveControl(TControl AControl) { if (AControl.Parent == this) AControl.Parent = null; }
        public virtual void SetFocus() { FControl.Focus(); }
        /// <summary>Focuses the next (or previous) control after CurControl in tab order.</summary>
        public void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop)
        {
            FControl.SelectNextControl(CurControl?.FControl, GoForward, CheckTabStop, true, true);
        }
        public bool Focused() { return FControl.Focused; }
        public virtual bool CanFocus() { return FControl.CanFocus; }
        public int TabOrder { get { return FControl.TabIndex; } set { FControl.TabIndex = value; } }
        public bool TabStop { get { return FControl.TabStop; } set { FControl.TabStop = value; } }
        public IntPtr Handle { get { return FControl.Handle; } }
        public bool HandleAllocated() { return FControl.IsHandleCreated; }
        public void DisableAlign() { FControl.SuspendLayout(); }
        public void EnableAlign() { FControl.ResumeLayout(); }
    }

    public partial class TCustomControl : TWinControl
    {
        TCanvas FCanvas;
        public TCustomControl(Component AOwner) : base(AOwner) { }
        /// <summary>Draws on (and measures text for) the control; its font starts as the control's.</summary>
        public TCanvas Canvas { get { if (FCanvas == null) { FCanvas = new TControlCanvas(() => FControl.CreateGraphics()); FCanvas.Font.Assign(Font); } return FCanvas; } }
    }
    public partial class TGraphicControl : TControl
    {
        TCanvas FCanvas;
        /// <summary>
        /// Unlike the VCL, where a graphic control has no window of its own and paints on its
        /// parent, each graphic control here is a Win Forms control with a window of its own. It is
        /// stacked and clipped among its siblings as a window is.
        /// </summary>
        public TGraphicControl(Component AOwner) : base(AOwner)
        {
            FControl.Paint += (s, e) => { TCanvas C = Canvas; C.Graphics = e.Graphics; try { Paint(); } finally { C.Graphics = null; } };
        }
        /// <summary>Draws the control on Canvas; runs on each repaint.</summary>
        protected virtual void Paint() { }
        /// <summary>Draws on (and measures text for) the control; its font starts as the control's.</summary>
        public TCanvas Canvas { get { if (FCanvas == null) { FCanvas = new TControlCanvas(() => FControl.CreateGraphics()); FCanvas.Font.Assign(Font); } return FCanvas; } }
    }

    /// <summary>The mouse (cursor position).</summary>
    public partial class TMouse
    {
        public TPoint CursorPos
        {
            get { return new TPoint(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y); }
            set { System.Windows.Forms.Cursor.Position = new System.Drawing.Point(value.X, value.Y); }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Controls
    {
        public const TCursor crDefault = TCursor.crDefault, crHourGlass = TCursor.crHourGlass, crAppStart = TCursor.crAppStart, crCross = TCursor.crCross, crDrag = TCursor.crDrag;
        /// <summary>Modal results as integers (what ShowModal and MessageDlg return).</summary>
        public const int mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5, mrYes = 6, mrNo = 7;
        public static readonly TMouse Mouse = new TMouse();
    }
}
