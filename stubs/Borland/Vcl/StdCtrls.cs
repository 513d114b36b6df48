// Stand-in for Delphi's StdCtrls, Buttons and CheckLst units (Borland.Vcl.StdCtrls / Buttons): labels, edits,
// memos, buttons, check boxes, radio buttons, group boxes, combo and list boxes, each on its Win Forms control.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;

namespace Borland.Vcl
{
    public enum TScrollStyle { ssNone, ssHorizontal, ssVertical, ssBoth }
    public enum TCheckBoxState { cbUnchecked, cbChecked, cbGrayed }
    public enum TComboBoxStyle { csDropDown, csSimple, csDropDownList, csOwnerDrawFixed, csOwnerDrawVariable }

    /// <summary>A TStrings whose lines live in a Win Forms control's item list.</summary>
    public partial class TListStrings : TStrings
    {
        readonly System.Collections.IList FItems;
        internal readonly System.Collections.Generic.List<object> FObjects = new System.Collections.Generic.List<object>();
        public TListStrings(System.Collections.IList AItems) { FItems = AItems; }
        public override int Count { get { return FItems.Count; } }
        public override string get_Strings(int Index) { return Convert.ToString(FItems[Index]); }
        public override void set_Strings(int Index, string S) { FItems[Index] = S ?? ""; }
        public override object get_Objects(int Index) { return FObjects[Index]; }
        public override void set_Objects(int Index, object AObject) { FObjects[Index] = AObject; }
        public override void Insert(int Index, string S) { FItems.Insert(Index, S ?? ""); FObjects.Insert(Index, null); }
        /// <summary>Adds at the end, or in order when the control sorts its items; returns the index.</summary>
        public override int Add(string S) { int I = FItems.Add(S ?? ""); FObjects.Insert(I, null); return I; }
        public override void Delete(int Index) { FItems.RemoveAt(Index); FObjects.RemoveAt(Index); }
        public override void Clear() { FItems.Clear(); FObjects.Clear(); }
    }

    /// <summary>A TStrings over a text box's lines.</summary>
    public partial class TMemoStrings : TStrings
    {
        readonly TextBoxBase FBox;
        readonly System.Collections.Generic.List<string> FLines = new System.Collections.Generic.List<string>();
        public TMemoStrings(TextBoxBase ABox) { FBox = ABox; }
        void Pull() { FLines.Clear(); if (FBox.Text.Length > 0) FLines.AddRange(FBox.Lines); }
        void Push() { if (!Updating) FBox.Lines = FLines.ToArray(); }
        protected override void SetUpdateState(bool Updating) { if (!Updating) FBox.Lines = FLines.ToArray(); else Pull(); }
        public override int Count { get { if (!Updating) Pull(); return FLines.Count; } }
        public override string get_Strings(int Index) { if (!Updating) Pull(); return FLines[Index]; }
        public override void set_Strings(int Index, string S) { if (!Updating) Pull(); FLines[Index] = S ?? ""; Push(); }
        public override object get_Objects(int Index) { return null; }
        public override void set_Objects(int Index, object AObject) { }
        public override void Insert(int Index, string S) { if (!Updating) Pull(); FLines.Insert(Index, S ?? ""); Push(); }
        public override void Delete(int Index) { if (!Updating) Pull(); FLines.RemoveAt(Index); Push(); }
        public override void Clear() { FLines.Clear(); Push(); }
        public override string Text { get { return FBox.Text; } set { FBox.Text = value ?? ""; } }
    }

    public partial class TLabel : TGraphicControl
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n29524f62e61f484d5a4c28e4 : TClass
        {
            public static readonly __n29524f62e61f484d5a4c28e4 Instance = new __n29524f62e61f484d5a4c28e4();
            public __n29524f62e61f484d5a4c28e4() { FInstanceTypeHandle = typeof(TLabel).TypeHandle; }
        }
        public TLabel(Component AOwner) : base(AOwner) { AutoSize = true; }
        protected override Control CreateControl() { return new Label(); }
        public override bool AutoSize { get { return ((Label)FControl).AutoSize; } set { ((Label)FControl).AutoSize = value; } }
        /// <summary>
        /// Setting WordWrap to false is ignored here, and the value read back is just the inverse
        /// of AutoSize, unlike VCL, where WordWrap is a separate stored property.
        /// </summary>
        public bool WordWrap { get { return !((Label)FControl).AutoSize; } set { if (value) { ((Label)FControl).AutoSize = false; } } }
        /// <summary>
        /// Setting Transparent to false is ignored here, unlike VCL, where it makes the label
        /// opaque again.
        /// </summary>
        public bool Transparent { get { return FControl.BackColor == System.Drawing.Color.Transparent; } set { if (value) FControl.BackColor = System.Drawing.Color.Transparent; } }
        public TAlignment Alignment
        {
            get { var A = ((Label)FControl).TextAlign; return A == System.Drawing.ContentAlignment.TopRight ? TAlignment.taRightJustify : A == System.Drawing.ContentAlignment.TopCenter ? TAlignment.taCenter : TAlignment.taLeftJustify; }
            set { ((Label)FControl).TextAlign = value == TAlignment.taRightJustify ? System.Drawing.ContentAlignment.TopRight : value == TAlignment.taCenter ? System.Drawing.ContentAlignment.TopCenter : System.Drawing.ContentAlignment.TopLeft; }
        }
        public TWinControl FocusControl;
    }

    public partial class TCustomEdit : TWinControl
    {
        public TNotifyEvent OnChange;
        public TCustomEdit(Component AOwner) : base(AOwner) { FControl.TextChanged += (s, e) => OnChange?.Invoke(this); }
        protected override Control CreateControl() { return new TextBox(); }
        TextBoxBase Box { get { return (TextBoxBase)FControl; } }
        public bool ReadOnly { get { return Box.ReadOnly; } set { Box.ReadOnly = value; } }
        /// <summary>
        /// A MaxLength of 0 gives a 32767-character limit here, whereas in VCL 0 means no set
        /// limit.
        /// </summary>
        public int MaxLength { get { return Box.MaxLength; } set { Box.MaxLength = value == 0 ? 32767 : value; } }
        // As EM_SETSEL: a start of -1 deselects (it is no error).
        public int SelStart { get { return Box.SelectionStart; } set { if (value < 0) Box.SelectionLength = 0; else Box.SelectionStart = value; } }
        public int SelLength { get { return Box.SelectionLength; } set { Box.SelectionLength = value; } }
        // As EM_REPLACESEL: the caret ends after the inserted text (Mono's box loses it when the text wraps).
        public string SelText { get { return Box.SelectedText; } set { int Start = Box.SelectionStart; Box.SelectedText = value ?? ""; Box.Select(Start + (value ?? "").Length, 0); } }
        public void SelectAll() { Box.SelectAll(); }
        public void Clear() { Box.Clear(); }
        public void CopyToClipboard() { Box.Copy(); }
        public char PasswordChar { get { return FControl is TextBox ? ((TextBox)FControl).PasswordChar : '\0'; } set { if (FControl is TextBox) ((TextBox)FControl).PasswordChar = value; } }
    }

    public partial class TEdit : TCustomEdit
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __nf879fcaef5ed11a2535ec8ac : TClass
        {
            public static readonly __nf879fcaef5ed11a2535ec8ac Instance = new __nf879fcaef5ed11a2535ec8ac();
            public __nf879fcaef5ed11a2535ec8ac() { FInstanceTypeHandle = typeof(TEdit).TypeHandle; }
        }
        public TEdit(Component AOwner) : base(AOwner) { }
    }

    public partial class TMemo : TCustomEdit
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n89bab51e7b029a15624f0e55 : TClass
        {
            public static readonly __n89bab51e7b029a15624f0e55 Instance = new __n89bab51e7b029a15624f0e55();
            public __n89bab51e7b029a15624f0e55() { FInstanceTypeHandle = typeof(TMemo).TypeHandle; }
        }
        TStrings FLines;
        public TMemo(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new TextBox { Multiline = true, AcceptsReturn = true, WordWrap = true }; }
        TextBoxBase MemoBox { get { return (TextBoxBase)FControl; } }
        public TStrings Lines { get { return FLines ?? (FLines = new TMemoStrings((TextBoxBase)FControl)); } set { Lines.Assign(value); } }
        public TScrollStyle ScrollBars
        {
            get { return FControl is TextBox ? (TScrollStyle)(int)((TextBox)FControl).ScrollBars : (TScrollStyle)(int)((RichTextBox)FControl).ScrollBars; }
            set { if (FControl is TextBox) ((TextBox)FControl).ScrollBars = (ScrollBars)(int)value; else ((RichTextBox)FControl).ScrollBars = (RichTextBoxScrollBars)(int)value; }
        }
        public bool WordWrap { get { return MemoBox.WordWrap; } set { MemoBox.WordWrap = value; } }
    }

    public partial class TButtonControl : TWinControl
    {
        public TButtonControl(Component AOwner) : base(AOwner) { }
    }

    public partial class TButton : TButtonControl
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n83d918592905676aaf8a239e : TClass
        {
            public static readonly __n83d918592905676aaf8a239e Instance = new __n83d918592905676aaf8a239e();
            public __n83d918592905676aaf8a239e() { FInstanceTypeHandle = typeof(TButton).TypeHandle; }
        }
        TModalResult FModalResult;
        bool FDefault, FCancel;
        public TButton(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Button(); }
        /// <summary>Pressing the button sets its form's modal result.</summary>
        public TModalResult ModalResult { get { return FModalResult; } set { FModalResult = value; } }
        /// <summary>
        /// Setting Default or Cancel to false does not clear the form's AcceptButton or
        /// CancelButton here, unlike VCL, where the button then stops answering Enter or Esc.
        /// </summary>
        public bool Default { get { return FDefault; } set { FDefault = value; Form F = FControl.FindForm(); if (F != null && value) F.AcceptButton = (Button)FControl; } }
        public bool Cancel { get { return FCancel; } set { FCancel = value; Form F = FControl.FindForm(); if (F != null && value) F.CancelButton = (Button)FControl; } }
        TBasicAction FAction;
        /// <summary>The action: the button shows its caption and enabled state (kept up to date); a click runs it.</summary>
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
        void ActionChanged() { TCustomAction A = (TCustomAction)FAction; Caption = A.Caption; Enabled = A.Enabled; Visible = A.Visible; if (A.Hint != "") Hint = A.Hint; }
        public override void Click()
        {
            // As the VCL: the form's modal result is set before OnClick, which may take it back (ModalResult := 0). The
            // modal form is handed it after OnClick: Mono closes a modal form that holds a result when a message box
            // that OnClick shows closes.
            TCustomForm Form = null;
            if (FModalResult != TModalResult.mrNone)
                for (TWinControl P = Parent; P != null; P = P.Parent)
                    if (P is TCustomForm) { Form = (TCustomForm)P; Form.FModalResult = FModalResult; break; }
            if (FAction != null) FAction.Execute(); else base.Click();
            if (Form != null) Form.ModalResult = Form.ModalResult;
        }
        internal void HookForm()
        {
            Form F = FControl.FindForm();
            if (F == null) return;
            if (FDefault) F.AcceptButton = (Button)FControl;
            if (FCancel) F.CancelButton = (Button)FControl;
        }
        protected internal override void Loaded() { base.Loaded(); HookForm(); }
    }

    public partial class TBitBtn : TButton
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n1b5a4640948e13a4e780c698 : TClass
        {
            public static readonly __n1b5a4640948e13a4e780c698 Instance = new __n1b5a4640948e13a4e780c698();
            public __n1b5a4640948e13a4e780c698() { FInstanceTypeHandle = typeof(TBitBtn).TypeHandle; }
        }
        public TBitBtn(Component AOwner) : base(AOwner) { }
        TBitmap FGlyph;
        public TBitmap Glyph { get { return FGlyph ?? (FGlyph = new TBitmap()); } set { Glyph.Assign(value); ((Button)FControl).Image = FGlyph.ToImage(); } }
    }

    public partial class TSpeedButton : TGraphicControl
    {
        public TSpeedButton(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new Button { FlatStyle = FlatStyle.Flat }; }
        /// <summary>
        /// Down, AllowAllUp and GroupIndex are plain fields here that change nothing on screen,
        /// unlike VCL, where Down draws the button pressed and GroupIndex makes grouped buttons
        /// exclude each other.
        /// </summary>
        public bool Down, AllowAllUp;
        public int GroupIndex;
    }

    public partial class TCheckBox : TButtonControl
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __n0f88f974a697c0c66d749be4 : TClass
        {
            public static readonly __n0f88f974a697c0c66d749be4 Instance = new __n0f88f974a697c0c66d749be4();
            public __n0f88f974a697c0c66d749be4() { FInstanceTypeHandle = typeof(TCheckBox).TypeHandle; }
        }
        public TCheckBox(Component AOwner) : base(AOwner) { ((CheckBox)FControl).CheckedChanged += (s, e) => base.Click(); }
        protected override Control CreateControl() { return new CheckBox(); }
        /// <summary>OnClick runs when Checked changes (by the user or from code), as in VCL.</summary>
        public override void Click() { }
        /// <summary>Setting Checked from code also runs OnClick, as in VCL.</summary>
        public bool Checked { get { return ((CheckBox)FControl).Checked; } set { ((CheckBox)FControl).Checked = value; } }
        public TCheckBoxState State { get { return (TCheckBoxState)(int)((CheckBox)FControl).CheckState; } set { ((CheckBox)FControl).CheckState = (CheckState)(int)value; } }
        public bool AllowGrayed { get { return ((CheckBox)FControl).ThreeState; } set { ((CheckBox)FControl).ThreeState = value; } }
    }

    public partial class TRadioButton : TButtonControl
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __neeb37b7ea3ee471d7c232c20 : TClass
        {
            public static readonly __neeb37b7ea3ee471d7c232c20 Instance = new __neeb37b7ea3ee471d7c232c20();
            public __neeb37b7ea3ee471d7c232c20() { FInstanceTypeHandle = typeof(TRadioButton).TypeHandle; }
        }
        public TRadioButton(Component AOwner) : base(AOwner) { ((RadioButton)FControl).CheckedChanged += (s, e) => { if (Checked) base.Click(); }; }
        protected override Control CreateControl() { return new FocusRadioButton(); }
        /// <summary>Focus alone does not check a VCL radio button (WinForms checks one it enters).</summary>
        sealed class FocusRadioButton : RadioButton
        {
            protected override void OnEnter(EventArgs e) { bool A = AutoCheck; AutoCheck = false; try { base.OnEnter(e); } finally { AutoCheck = A; } }
        }
        public override void Click() { }
        public bool Checked { get { return ((RadioButton)FControl).Checked; } set { ((RadioButton)FControl).Checked = value; } }
    }

    public partial class TGroupBox : TWinControl
    {
        public TGroupBox(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new GroupBox(); }
    }

    public partial class TComboBox : TWinControl
    {
        TStrings FItems;
        public TNotifyEvent OnChange, OnSelect;
        public TComboBox(Component AOwner) : base(AOwner)
        {
            ComboBox C = (ComboBox)FControl;
            // SelectedIndexChanged also fires when ItemIndex is set from code, so OnSelect and
            // OnChange run then too, unlike VCL, where setting ItemIndex in code runs neither.
            C.SelectedIndexChanged += (s, e) => { OnSelect?.Invoke(this); OnChange?.Invoke(this); };
            C.TextUpdate += (s, e) => OnChange?.Invoke(this);
        }
        protected override Control CreateControl() { return new ComboBox(); }
        public TStrings Items { get { return FItems ?? (FItems = new TListStrings(((ComboBox)FControl).Items)); } set { Items.Assign(value); } }
        /// <summary>As CB_SETCURSEL: an index out of range selects nothing.</summary>
        public int ItemIndex { get { return ((ComboBox)FControl).SelectedIndex; } set { ComboBox C = (ComboBox)FControl; C.SelectedIndex = value >= 0 && value < C.Items.Count ? value : -1; } }
        public TComboBoxStyle Style
        {
            get { return ((ComboBox)FControl).DropDownStyle == ComboBoxStyle.DropDownList ? TComboBoxStyle.csDropDownList : ((ComboBox)FControl).DropDownStyle == ComboBoxStyle.Simple ? TComboBoxStyle.csSimple : TComboBoxStyle.csDropDown; }
            set { ((ComboBox)FControl).DropDownStyle = value == TComboBoxStyle.csDropDownList ? ComboBoxStyle.DropDownList : value == TComboBoxStyle.csSimple ? ComboBoxStyle.Simple : ComboBoxStyle.DropDown; }
        }
        public bool Sorted { get { return ((ComboBox)FControl).Sorted; } set { ((ComboBox)FControl).Sorted = value; } }
        public void AddItem(string Item, object AObject) { Items.AddObject(Item, AObject); }
        TCanvas FCanvas;
        public TCanvas Canvas { get { if (FCanvas == null) { FCanvas = new TControlCanvas(() => FControl.CreateGraphics()); FCanvas.Font.Assign(Font); } return FCanvas; } }
        public int DropDownCount { get { return ((ComboBox)FControl).MaxDropDownItems; } set { ((ComboBox)FControl).MaxDropDownItems = Math.Max(1, value); } }
        public void Clear() { Items.Clear(); FControl.Text = ""; }
    }

    public partial class TCustomListControl : TWinControl
    {
        public TCustomListControl(Component AOwner) : base(AOwner) { }
    }

    public partial class TCustomListBox : TCustomListControl
    {
        TStrings FItems;
        public TCustomListBox(Component AOwner) : base(AOwner) { }
        protected override Control CreateControl() { return new ListBox { IntegralHeight = false }; }
        protected ListBox Box { get { return (ListBox)FControl; } }
        public TStrings Items { get { return FItems ?? (FItems = new TListStrings(Box.Items)); } set { Items.Assign(value); } }
        public int ItemIndex { get { return Box.SelectedIndex; } set { Box.SelectedIndex = value; } }
        public int Count { get { return Box.Items.Count; } }
        public bool MultiSelect { get { return Box.SelectionMode == SelectionMode.MultiExtended; } set { if (!(Box is CheckedListBox)) Box.SelectionMode = value ? SelectionMode.MultiExtended : SelectionMode.One; } } // a WinForms check list selects one item only
        public int SelCount { get { return Box.SelectedIndices.Count; } }
        public bool get_Selected(int Index) { return Box.GetSelected(Index); }
        public void set_Selected(int Index, bool Value) { Box.SetSelected(Index, Value); }
        public bool Sorted { get { return Box.Sorted; } set { Box.Sorted = value; } }
        public void Clear() { Items.Clear(); }
        public int ItemHeight { get { return Box.ItemHeight; } set { Box.ItemHeight = Math.Max(1, value); } }
        public int TopIndex { get { return Box.TopIndex; } set { Box.TopIndex = value; } }
        /// <summary>The item at a point, -1 (or Count when not Existing) when there is none.</summary>
        public int ItemAtPos(TPoint Pos, bool Existing) { int I = Box.IndexFromPoint(Pos.X, Pos.Y); return I == ListBox.NoMatches ? (Existing ? -1 : Box.Items.Count) : I; }
        public int ScrollWidth { get { return Box.HorizontalExtent; } set { Box.HorizontalScrollbar = value > 0; Box.HorizontalExtent = value; } }
        public void AddItem(string Item, object AObject) { Items.AddObject(Item, AObject); }
        TCanvas FCanvas;
        public TCanvas Canvas { get { if (FCanvas == null) { FCanvas = new TControlCanvas(() => FControl.CreateGraphics()); FCanvas.Font.Assign(Font); } return FCanvas; } }
    }

    public partial class TListBox : TCustomListBox
    {
        public TListBox(Component AOwner) : base(AOwner) { }
    }

    public partial class TCheckListBox : TListBox
    {
        public TNotifyEvent OnClickCheck;
        /// <summary>
        /// ItemCheck fires before the new state is stored, so OnClickCheck is posted to run
        /// afterwards. Nothing runs before the handle exists. It also runs when set_Checked changes
        /// an item from code, unlike VCL, where only a user click raises OnClickCheck.
        /// </summary>
        public TCheckListBox(Component AOwner) : base(AOwner) { ((CheckedListBox)FControl).ItemCheck += (s, e) => { if (FControl.IsHandleCreated) FControl.BeginInvoke(new Action(() => OnClickCheck?.Invoke(this))); }; }
        protected override Control CreateControl() { return new CheckedListBox { IntegralHeight = false, CheckOnClick = true }; }
        public bool get_Checked(int Index) { return ((CheckedListBox)FControl).GetItemChecked(Index); }
        public void set_Checked(int Index, bool Value) { ((CheckedListBox)FControl).SetItemChecked(Index, Value); }
    }
}
