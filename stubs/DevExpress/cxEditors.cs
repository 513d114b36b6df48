// Replaces DevExpress VCL editors (units cxEdit, cxTextEdit, cxMaskEdit, cxCheckBox, cxDropDownEdit,
// cxSpinEdit, cxMemo, cxLabel, cxButtonEdit, cxGroupBox, cxPC, cxSplitter, cxListBox, cxImage,
// cxImageComboBox, cxColorComboBox, cxFontNameComboBox, cxButtons, cxHint, cxControls, cxGraphics,
// cxLookAndFeels, cxContainer): each editor is the matching VCL control and holds its value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Vcl;

namespace cxEdit
{
    public enum TcxEditButtonKind { bkEllipsis, bkDown, bkGlyph, bkText }
    public enum TcxEditCloseUpReason { crUnknown, crTab, crClose, crCancel, crEnter }
    public enum TcxEditHorzAlignment { taLeftJustify, taRightJustify, taCenter }
    public delegate void TcxEditButtonClickEvent(object Sender, int AButtonIndex);

    public class TcxEditAlignment : TPersistent
    {
        public TAlignment Horz = TAlignment.taLeftJustify;
        public TcxEditVertAlignment Vert;
    }
    public enum TcxEditVertAlignment { taTopJustify, taBottomJustify, taVCenter }

    /// <summary>The settings of an editor (also of a grid column's in-place editor).</summary>
    public class TcxCustomEditProperties : TPersistent
    {
        /// <summary>
        /// ReadOnly is only stored: none of the editors in this stub read it, so their text and
        /// value stay editable, unlike DevExpress, where a read-only editor refuses changes by the
        /// user.
        /// </summary>
        public bool ReadOnly;
        public TcxEditAlignment Alignment = new TcxEditAlignment();
        public TNotifyEvent OnChange, OnEditValueChanged;
        public TcxEditButtons Buttons = new TcxEditButtons();
        public TcxEditButtonClickEvent OnButtonClick;
        public TcxCustomEditProperties() { }
        public TcxCustomEditProperties(object AOwner) { }
    }

    public class TcxEditButton : TCollectionItem
    {
        public TcxEditButtonKind Kind = TcxEditButtonKind.bkEllipsis;
        public string Caption = "";
        public bool Visible = true, Enabled = true, Default;
        public TBitmap Glyph = new TBitmap();
        public TcxEditButton(TCollection Collection) : base(Collection) { }
    }

    public class TcxEditButtons : TCollection
    {
        public TcxEditButtons() : base(typeof(TcxEditButton)) { }
        public TcxEditButton get_Items(int Index) { return (TcxEditButton)base.get_Items(Index); }
        public new TcxEditButton Add() { return (TcxEditButton)base.Add(); }
        public TcxEditButton this[int Index] { get { return get_Items(Index); } }
    }

    public class TcxEditStyle : TPersistent
    {
        public TFont Font = new TFont();
        public TColor Color = TColor.clWindow;
        public TColor BorderColor = TColor.clWindowFrame;
        public TColor TextColor = TColor.clWindowText;
        public TColor FontColor { get { return Font.Color; } set { Font.Color = value; } }
    }

    /// <summary>Key events typed in an editor's inner text box go to the editor's OnKeyDown/OnKeyPress/OnKeyUp.</summary>
    public static class TcxEditHelper
    {
        public static void ForwardKeys(TWinControl AEdit, Control AInner)
        {
            AInner.KeyDown += (s, e) => { if (AEdit.OnKeyDown == null) return; ushort K = (ushort)e.KeyCode; AEdit.OnKeyDown(AEdit, ref K, TCursorHelper.Shift(e.Modifiers, 0)); if (K == 0) e.Handled = true; };
            AInner.KeyUp += (s, e) => { if (AEdit.OnKeyUp == null) return; ushort K = (ushort)e.KeyCode; AEdit.OnKeyUp(AEdit, ref K, TCursorHelper.Shift(e.Modifiers, 0)); if (K == 0) e.Handled = true; };
            AInner.KeyPress += (s, e) => { if (AEdit.OnKeyPress == null) return; char K = e.KeyChar; AEdit.OnKeyPress(AEdit, ref K); if (K == '\0') e.Handled = true; else e.KeyChar = K; };
        }
    }

    public class TcxEditRepositoryItem : TComponent
    {
        public TcxCustomEditProperties Properties = new TcxCustomEditProperties();
        public TcxEditRepositoryItem(Component AOwner) : base(AOwner) { }
    }
    public class TcxEditRepository : TComponent
    {
        public TcxEditRepository(Component AOwner) : base(AOwner) { }
    }
}
namespace cxEdit.Units { public static class cxEdit { } }

namespace cxEditRepositoryItems
{
    public class TcxEditRepositoryHyperLinkItem : cxEdit.TcxEditRepositoryItem
    {
        public TcxEditRepositoryHyperLinkItem(Component AOwner) : base(AOwner) { }
    }
}

namespace cxTextEdit
{
    public class TcxTextEditProperties : cxEdit.TcxCustomEditProperties
    {
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() : base(typeof(TcxTextEditProperties)) { }
        }
        /// <summary>
        /// MaxLength is only stored and never reaches the text box in this stub, so typing is not
        /// limited, unlike DevExpress, where a nonzero MaxLength caps the length of the text.
        /// </summary>
        public int MaxLength;
        public char EchoMode;
    }

    /// <summary>A one-line text editor.</summary>
    public class TcxTextEdit : TEdit
    {
        public TcxTextEditProperties Properties = new TcxTextEditProperties();
        public cxEdit.TcxEditStyle Style = new cxEdit.TcxEditStyle();
        public TcxTextEdit(Component AOwner) : base(AOwner) { OnChange = s => Properties.OnChange?.Invoke(this); }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public string EditText { get { return Text; } set { Text = value; } }
        /// <summary>
        /// Empty in this stub, because EditValue reads Text directly. In DevExpress, PostEditValue
        /// commits the text being typed to EditValue.
        /// </summary>
        public void PostEditValue() { }
    }
}
namespace cxTextEdit.Units { public static class cxTextEdit { } }

namespace cxMaskEdit
{
    /// <summary>
    /// EditMask is only stored: TcxMaskEdit accepts any typed text in this stub, unlike DevExpress,
    /// which restricts input to the mask.
    /// </summary>
    public class TcxMaskEditProperties : cxTextEdit.TcxTextEditProperties { public string EditMask = ""; }
    public class TcxMaskEdit : cxTextEdit.TcxTextEdit
    {
        public new TcxMaskEditProperties Properties = new TcxMaskEditProperties();
        public TcxMaskEdit(Component AOwner) : base(AOwner) { }
    }
}
namespace cxMaskEdit.Units { public static class cxMaskEdit { } }

namespace cxCheckBox
{
    public class TcxCheckBoxProperties : cxEdit.TcxCustomEditProperties
    {
        public string Caption = "";
        /// <summary>
        /// AllowGrayed is only stored, so the check box keeps two states here, unlike DevExpress,
        /// where it allows a third, grayed state.
        /// </summary>
        public bool AllowGrayed;
        public new TAlignment Alignment = TAlignment.taLeftJustify;
        public object ValueChecked = true, ValueUnchecked = false;
    }

    /// <summary>A check box.</summary>
    public class TcxCheckBox : TCheckBox
    {
        public TcxCheckBoxProperties Properties = new TcxCheckBoxProperties();
        public cxEdit.TcxEditStyle Style = new cxEdit.TcxEditStyle();
        public bool Transparent;
        public TcxCheckBox(Component AOwner) : base(AOwner) { ((CheckBox)FControl).CheckedChanged += (s, e) => { Properties.OnChange?.Invoke(this); Properties.OnEditValueChanged?.Invoke(this); }; }
        public object EditValue { get { return Checked ? Properties.ValueChecked : Properties.ValueUnchecked; } set { Checked = value != null && value.Equals(Properties.ValueChecked); } }
    }
}
namespace cxCheckBox.Units { public static class cxCheckBox { } }

namespace cxDropDownEdit
{
    public enum TcxEditDropDownListStyle { lsEditFixedList, lsEditList, lsFixedList }

    public class TcxCustomComboBoxProperties : cxEdit.TcxCustomEditProperties
    {
        public TStrings Items = new TStringList();
        /// <summary>
        /// TcxComboBox in this stub reads neither DropDownListStyle nor Sorted. In DevExpress,
        /// lsFixedList allows only values from the list and Sorted sorts the items.
        /// </summary>
        public TcxEditDropDownListStyle DropDownListStyle = TcxEditDropDownListStyle.lsEditList;
        public int DropDownRows = 8;
        public bool Sorted;
        public TNotifyEvent OnInitPopup, OnCloseUp, OnPopup;
    }
    public class TcxComboBoxProperties : TcxCustomComboBoxProperties { }

    /// <summary>A combo box; its items are Properties.Items.</summary>
    public class TcxComboBox : TComboBox
    {
        public TcxComboBoxProperties Properties;
        public TcxComboBox(Component AOwner) : base(AOwner)
        {
            Properties = new TcxComboBoxProperties();
            Properties.Items = Items;
            ((ComboBox)FControl).DropDown += (s, e) => Properties.OnInitPopup?.Invoke(this);
            OnChange = s => { Properties.OnChange?.Invoke(this); Properties.OnEditValueChanged?.Invoke(this); };
        }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public string EditText { get { return Text; } set { Text = value; } }
        public bool DroppedDown { get { return ((ComboBox)FControl).DroppedDown; } set { ((ComboBox)FControl).DroppedDown = value; } }
        /// <summary>The object of the selected item.</summary>
        public object ItemObject { get { return ItemIndex >= 0 ? Items.get_Objects(ItemIndex) : null; } set { int i = Items.IndexOfObject(value); if (i >= 0) ItemIndex = i; } }
    }

    public class TcxPopupEditPopupWindow { public bool Active; }

    public class TcxPopupEditProperties : cxEdit.TcxCustomEditProperties
    {
        public TControl PopupControl;
        public int PopupWidth = 250, PopupHeight = 200;
        /// <summary>
        /// PopupAutoSize and PopupSizeable are not read in this stub: DroppedDown always sizes the
        /// popup control to PopupWidth by PopupHeight. In DevExpress these settings govern
        /// auto-sizing and whether the user can resize the popup.
        /// </summary>
        public bool PopupAutoSize = true, PopupSizeable = true;
        public TNotifyEvent OnInitPopup, OnPopup, OnCloseUp;
        /// <summary>A popup edit has its drop-down button from the start.</summary>
        public TcxPopupEditProperties() { Buttons.Add(); }
    }

    /// <summary>A text box with a drop-down button that shows Properties.PopupControl under it.</summary>
    public class TcxPopupEdit : TWinControl
    {
        public TcxPopupEditProperties Properties = new TcxPopupEditProperties();
        readonly TextBox FText = new TextBox { Dock = DockStyle.Fill };
        readonly Button FButton = new Button { Dock = DockStyle.Right, Width = 20, Text = "\u25BC" };
        ToolStripDropDown FDrop;
        public TNotifyEvent OnChange;
        public TcxPopupEdit(Component AOwner) : base(AOwner)
        {
            FControl.Height = 21;
            FControl.Controls.Add(FText); FControl.Controls.Add(FButton);
            FButton.Click += (s, e) => { if (DroppedDown) ClosePopup(); else DroppedDown = true; };
            FText.TextChanged += (s, e) => { OnChange?.Invoke(this); Properties.OnChange?.Invoke(this); };
            cxEdit.TcxEditHelper.ForwardKeys(this, FText);
        }
        protected override Control CreateControl() { return new Panel(); }
        public override string Text { get { return FText.Text; } set { FText.Text = value ?? ""; } }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
        public TcxPopupEditPopupWindow PopupWindow { get { return FDrop == null ? null : new TcxPopupEditPopupWindow { Active = FDrop.Visible }; } }
        public bool DroppedDown
        {
            get { return FDrop != null && FDrop.Visible; }
            set
            {
                if (!value) { ClosePopup(); return; }
                Properties.OnInitPopup?.Invoke(this);
                if (Properties.PopupControl == null) return;
                Control C = Properties.PopupControl.WinControl;
                C.Size = new Size(Properties.PopupWidth, Properties.PopupHeight);
                C.Visible = true;
                FDrop = new ToolStripDropDown { AutoSize = true };
                FDrop.Items.Add(new ToolStripControlHost(C) { AutoSize = false, Size = C.Size });
                FDrop.Closed += (s, e) => Properties.OnCloseUp?.Invoke(this);
                Properties.OnPopup?.Invoke(this);
                FDrop.Show(FControl, new Point(0, FControl.Height));
            }
        }
        public void ClosePopup() { if (FDrop != null) FDrop.Close(); }
    }
}
namespace cxDropDownEdit.Units { public static class cxDropDownEdit { } }

namespace cxSpinEdit
{
    public enum TcxSpinEditValueType { vtInt, vtFloat }
    public class TcxSpinEditProperties : cxEdit.TcxCustomEditProperties
    {
        internal TcxSpinEdit FEdit;
        double FMin, FMax;
        public double Increment = 1;
        public TcxSpinEditValueType ValueType;
        public bool AssignedValues_MinValue;
        public double MinValue { get { return FMin; } set { FMin = value; FEdit?.ApplyRange(); } }
        public double MaxValue { get { return FMax; } set { FMax = value; FEdit?.ApplyRange(); } }
    }

    /// <summary>A number editor with up/down buttons.</summary>
    public class TcxSpinEdit : TWinControl
    {
        public TcxSpinEditProperties Properties = new TcxSpinEditProperties();
        public TNotifyEvent OnChange;
        public TcxSpinEdit(Component AOwner) : base(AOwner)
        {
            Properties.FEdit = this;
            Box.Minimum = decimal.MinValue / 2; Box.Maximum = decimal.MaxValue / 2;
            Box.ValueChanged += (s, e) => { OnChange?.Invoke(this); Properties.OnChange?.Invoke(this); Properties.OnEditValueChanged?.Invoke(this); };
        }
        protected override Control CreateControl() { return new NumericUpDown(); }
        NumericUpDown Box { get { return (NumericUpDown)FControl; } }
        internal void ApplyRange()
        {
            if (Properties.MaxValue > Properties.MinValue) { Box.Minimum = (decimal)Properties.MinValue; Box.Maximum = (decimal)Properties.MaxValue; }
            Box.DecimalPlaces = Properties.ValueType == TcxSpinEditValueType.vtFloat ? 2 : 0;
        }
        /// <summary>The value (a variant: an integer for vtInt, else a double).</summary>
        public object Value
        {
            get { return Properties.ValueType == TcxSpinEditValueType.vtInt ? (object)(int)Box.Value : (double)Box.Value; }
            set { decimal d = Convert.ToDecimal(value); Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, d)); }
        }
        public object EditValue { get { return Value; } set { Value = value; } }
        public override string Text { get { return Box.Text; } set { double d; if (double.TryParse(value, out d)) Value = d; } }
    }
}
namespace cxSpinEdit.Units { public static class cxSpinEdit { } }

namespace cxMemo
{
    public class TcxMemoProperties : cxEdit.TcxCustomEditProperties
    {
        internal TcxMemo FMemo;
        TAlignment FAlignment = TAlignment.taLeftJustify;
        public TScrollStyle ScrollBars; public bool WordWrap = true;
        /// <summary>The text alignment of the memo.</summary>
        public new TAlignment Alignment
        {
            get { return FAlignment; }
            set { FAlignment = value; if (FMemo != null) ((TextBox)FMemo.WinControl).TextAlign = value == TAlignment.taRightJustify ? HorizontalAlignment.Right : value == TAlignment.taCenter ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
        }
    }
    /// <summary>A multi-line text editor.</summary>
    public class TcxMemo : TMemo
    {
        public TcxMemoProperties Properties = new TcxMemoProperties();
        public cxEdit.TcxEditStyle Style = new cxEdit.TcxEditStyle();
        public TcxMemo(Component AOwner) : base(AOwner) { Properties.FMemo = this; OnChange = s => Properties.OnChange?.Invoke(this); }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
    }
}
namespace cxMemo.Units { public static class cxMemo { } }

namespace cxLabel
{
    public class TcxLabelProperties : cxEdit.TcxCustomEditProperties { public bool WordWrap; }
    /// <summary>A text label.</summary>
    public class TcxLabel : TLabel
    {
        public TcxLabelProperties Properties = new TcxLabelProperties();
        public cxEdit.TcxEditStyle Style = new cxEdit.TcxEditStyle();
        public TcxLabel(Component AOwner) : base(AOwner) { }
    }
}
namespace cxLabel.Units { public static class cxLabel { } }

namespace cxButtonEdit
{
    public class TcxButtonEditProperties : cxEdit.TcxCustomEditProperties
    {
        public cxEdit.TcxEditButtons Buttons = new cxEdit.TcxEditButtons();
        public cxEdit.TcxEditButtonClickEvent OnButtonClick;
        public TcxButtonEditProperties() { Buttons.Add(); }
    }
    /// <summary>A text box with buttons; a click runs Properties.OnButtonClick with the button's index.</summary>
    public class TcxButtonEdit : TWinControl
    {
        public TcxButtonEditProperties Properties = new TcxButtonEditProperties();
        readonly TextBox FText = new TextBox { Dock = DockStyle.Fill };
        readonly Button FButton = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };
        public TNotifyEvent OnChange;
        public TcxButtonEdit(Component AOwner) : base(AOwner)
        {
            FControl.Height = 21;
            FControl.Controls.Add(FText); FControl.Controls.Add(FButton);
            // Only one button is shown, and a click always reports index 0 whatever
            // Properties.Buttons holds. DevExpress shows a button for each visible item of Buttons
            // and passes the index of the clicked one.
            FButton.Click += (s, e) => Properties.OnButtonClick?.Invoke(this, 0);
            FText.TextChanged += (s, e) => { OnChange?.Invoke(this); Properties.OnChange?.Invoke(this); };
            cxEdit.TcxEditHelper.ForwardKeys(this, FText);
        }
        protected override Control CreateControl() { return new Panel(); }
        public override string Text { get { return FText.Text; } set { FText.Text = value ?? ""; } }
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
    }
}
namespace cxButtonEdit.Units { public static class cxButtonEdit { } }

namespace cxGroupBox
{
    /// <summary>A framed group of controls.</summary>
    public class TcxGroupBox : TGroupBox
    {
        public cxEdit.TcxEditStyle Style = new cxEdit.TcxEditStyle();
        public bool Transparent;
        public TcxGroupBox(Component AOwner) : base(AOwner) { }
    }
}
namespace cxGroupBox.Units { public static class cxGroupBox { } }

namespace cxPC
{
    /// <summary>A tab page.</summary>
    public class TcxTabSheet : TTabSheet
    {
        public int ImageIndex = -1;
        public TcxTabSheet(Component AOwner) : base(AOwner) { }
    }
    /// <summary>A page control of tab sheets.</summary>
    public class TcxPageControl : TPageControl
    {
        bool FHideTabs;
        public TcxPageControl(Component AOwner) : base(AOwner) { }
        /// <summary>Hides the tab row: the pages show without tabs.</summary>
        public bool HideTabs
        {
            get { return FHideTabs; }
            set { FHideTabs = value; TabControl T = (TabControl)FControl; if (value) { T.Appearance = TabAppearance.FlatButtons; T.ItemSize = new Size(0, 1); T.SizeMode = TabSizeMode.Fixed; } else { T.Appearance = TabAppearance.Normal; T.SizeMode = TabSizeMode.Normal; } }
        }
    }
}
namespace cxPC.Units { public static class cxPC { } }

namespace cxSplitter
{
    public enum TcxSplitterAlignSplitter { salBottom, salLeft, salRight, salTop }
    /// <summary>A splitter between two aligned controls.</summary>
    public class TcxSplitter : TSplitter
    {
        public TcxSplitterAlignSplitter AlignSplitter;
        public TControl Control;
        public bool AllowHotZoneDrag = true;
        public TcxSplitter(Component AOwner) : base(AOwner) { }
    }
}
namespace cxSplitter.Units { public static class cxSplitter { } }

namespace cxListBox
{
    public class TcxListBox : TListBox
    {
        public TcxListBox(Component AOwner) : base(AOwner) { }
        /// <summary>The inner VCL list box: the list box itself.</summary>
        public TListBox InnerListBox { get { return this; } }
        public void AddItem(string Item, object AObject) { Items.AddObject(Item, AObject); }
        /// <summary>The index of the item at Pos; -1 below the last item when Existing.</summary>
        public int ItemAtPos(TPoint Pos, bool Existing)
        {
            ListBox B = (ListBox)FControl;
            int i = B.IndexFromPoint(Pos.X, Pos.Y);
            return i == ListBox.NoMatches ? (Existing ? -1 : B.Items.Count) : i;
        }
    }
}
namespace cxListBox.Units { public static class cxListBox { } }

namespace cxImage
{
    public delegate void TcxEditClosePopupEvent(cxControls.TcxControl Sender, cxEdit.TcxEditCloseUpReason AReason);
    public class TcxImageProperties : cxEdit.TcxCustomEditProperties { public bool Stretch, Center = true; public TcxEditClosePopupEvent OnClosePopup; }
    public class TcxImage : TImage
    {
        public TcxImageProperties Properties = new TcxImageProperties();
        public TcxImage(Component AOwner) : base(AOwner) { }
        public void Clear() { Picture.Graphic = null; }
    }
}
namespace cxImage.Units { public static class cxImage { } }

namespace cxImageComboBox
{
    public class TcxImageComboBoxItem : TCollectionItem
    {
        public string Description = "";
        public object Value;
        public int ImageIndex = -1;
        public TcxImageComboBoxItem(TCollection Collection) : base(Collection) { }
    }
    public class TcxImageComboBoxItems : TCollection
    {
        public TcxImageComboBoxItems() : base(typeof(TcxImageComboBoxItem)) { }
        public new TcxImageComboBoxItem Add() { return (TcxImageComboBoxItem)base.Add(); }
        public new TcxImageComboBoxItem get_Items(int Index) { return (TcxImageComboBoxItem)base.get_Items(Index); }
    }
    public class TcxImageComboBoxProperties : cxEdit.TcxCustomEditProperties
    {
        public TcxImageComboBoxItems Items = new TcxImageComboBoxItems();
        /// <summary>
        /// Images is not read: the drop-down lists only each item's Description, unlike DevExpress,
        /// which draws the image at the item's ImageIndex beside it.
        /// </summary>
        public TImageList Images;
    }
    /// <summary>A combo box of described values; EditValue is the picked item's Value.</summary>
    public class TcxImageComboBox : TComboBox
    {
        public TcxImageComboBoxProperties Properties = new TcxImageComboBoxProperties();
        public TcxImageComboBox(Component AOwner) : base(AOwner) { ((ComboBox)FControl).DropDown += (s, e) => Fill(); OnChange = s => { Properties.OnChange?.Invoke(this); Properties.OnEditValueChanged?.Invoke(this); }; }
        void Fill()
        {
            if (Items.Count == Properties.Items.Count) return;
            Items.Clear();
            for (int i = 0; i < Properties.Items.Count; i++) Items.Add(Properties.Items.get_Items(i).Description);
        }
        public object EditValue
        {
            get { Fill(); return ItemIndex >= 0 && ItemIndex < Properties.Items.Count ? Properties.Items.get_Items(ItemIndex).Value : null; }
            set { Fill(); ItemIndex = -1; for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items.get_Items(i).Value, value)) { ItemIndex = i; break; } }
        }
    }
}
namespace cxImageComboBox.Units { public static class cxImageComboBox { } }

namespace cxColorComboBox
{
    /// <summary>The most recently used colors.</summary>
    public class TcxMRUColors
    {
        public readonly List<KeyValuePair<TColor, string>> Items = new List<KeyValuePair<TColor, string>>();
        public int MaxCount = 10;
        public void AddColor(TColor AColor, string ADescription)
        {
            Items.RemoveAll(x => x.Key == AColor);
            Items.Insert(0, new KeyValuePair<TColor, string>(AColor, ADescription ?? ""));
            if (Items.Count > MaxCount) Items.RemoveAt(Items.Count - 1);
        }
    }
    public class TcxCustomColorComboBoxProperties : cxEdit.TcxCustomEditProperties
    {
        public TcxMRUColors MRUColors = new TcxMRUColors();
        public bool AllowSelectColor = true;
        public TColor DefaultColor = TColor.clWindow;
    }
    public class TcxColorComboBoxProperties : TcxCustomColorComboBoxProperties { }
    /// <summary>A color picker: shows the color; a click opens the color dialog.</summary>
    public class TcxColorComboBox : TWinControl
    {
        public TcxColorComboBoxProperties Properties = new TcxColorComboBoxProperties();
        TColor FColor = TColor.clBlack;
        public TNotifyEvent OnChange;
        public TcxColorComboBox(Component AOwner) : base(AOwner)
        {
            FControl.Height = 21;
            FControl.Paint += (s, e) => { using (SolidBrush B = new SolidBrush(TColorHelper.ToColor(FColor))) e.Graphics.FillRectangle(B, 2, 2, Math.Max(1, FControl.Width - 5), Math.Max(1, FControl.Height - 5)); };
            FControl.Click += (s, e) =>
            {
                if (!Properties.AllowSelectColor) return;
                using (ColorDialog D = new ColorDialog { Color = TColorHelper.ToColor(FColor) })
                    if (D.ShowDialog() == DialogResult.OK) ColorValue = TColorHelper.FromColor(D.Color);
            };
        }
        protected override Control CreateControl() { return new Panel { BorderStyle = BorderStyle.FixedSingle }; }
        /// <summary>
        /// Always -1, and the setter does nothing in this stub, unlike DevExpress, where ItemIndex
        /// selects a color item of the list.
        /// </summary>
        public int ItemIndex { get { return -1; } set { } }
        public TcxColorComboBoxProperties ActiveProperties { get { return Properties; } }
        public TColor ColorValue { get { return FColor; } set { FColor = value; FControl.Invalidate(); OnChange?.Invoke(this); Properties.OnChange?.Invoke(this); } }
        public object EditValue { get { return (int)FColor; } set { ColorValue = (TColor)Convert.ToInt32(value); } }
    }
}
namespace cxColorComboBox.Units { public static class cxColorComboBox { } }

namespace cxFontNameComboBox
{
    /// <summary>A combo box of the installed font names.</summary>
    public class TcxFontNameComboBoxProperties : cxDropDownEdit.TcxCustomComboBoxProperties { }
    public class TcxFontNameComboBox : TComboBox
    {
        public TcxFontNameComboBoxProperties Properties = new TcxFontNameComboBoxProperties();
        public TcxFontNameComboBox(Component AOwner) : base(AOwner)
        {
            Properties.Items = Items;
            OnChange = s => { Properties.OnChange?.Invoke(this); Properties.OnEditValueChanged?.Invoke(this); };
            foreach (FontFamily F in FontFamily.Families) Items.Add(F.Name);
        }
        public string FontName { get { return Text; } set { int i = Items.IndexOf(value); if (i >= 0) ItemIndex = i; else Text = value; } }
        public object EditValue { get { return FontName; } set { FontName = Convert.ToString(value); } }
    }
}
namespace cxFontNameComboBox.Units { public static class cxFontNameComboBox { } }

namespace cxButtons
{
    public class TcxButton : TButton
    {
        public TcxButton(Component AOwner) : base(AOwner) { }
    }
}

namespace cxHint
{
    public class TcxCustomHintStyleController : TComponent
    {
        public int HintPause = 500, HintHidePause = 2500;
        System.Windows.Forms.ToolTip FTip;
        IWin32Window FOn;
        public TcxCustomHintStyleController(Component AOwner) : base(AOwner) { }
        /// <summary>Shows the hint text at screen point (X, Y) over the active form.</summary>
        public void ShowHint(int X, int Y, string ACaption, string AHint)
        {
            HideHint();
            Form F = Form.ActiveForm;
            if (F == null) return;
            FTip = new System.Windows.Forms.ToolTip { ToolTipTitle = ACaption ?? "" };
            FOn = F;
            Point P = F.PointToClient(new Point(X, Y));
            FTip.Show(AHint ?? "", F, P.X + 16, P.Y + 16, HintHidePause);
        }
        public void HideHint() { if (FTip != null) { if (FOn != null) FTip.Hide(FOn); FTip.Dispose(); FTip = null; } }
    }
    public class TcxHintStyleController : TcxCustomHintStyleController
    {
        public TcxHintStyleController(Component AOwner) : base(AOwner) { }
    }
}

namespace cxControls
{
    /// <summary>The base of DevExpress controls.</summary>
    public class TcxControl : TCustomControl
    {
        public cxLookAndFeels.TcxLookAndFeel LookAndFeel = new cxLookAndFeels.TcxLookAndFeel();
        public TcxControl(Component AOwner) : base(AOwner) { }
    }
}
namespace cxControls.Units { public static class cxControls { } }

namespace cxGraphics
{
    /// <summary>A canvas (DevExpress wraps the VCL canvas).</summary>
    public class TcxCanvas : TCanvas
    {
        public TcxCanvas() : base() { }
        public TcxCanvas(TCanvas ACanvas) : base(ACanvas.Graphics) { }
        public TCanvas Canvas { get { return this; } }
        /// <summary>
        /// The bitmap and AExcludeRect are ignored, and R is filled just as FillRect(R) fills it.
        /// In DevExpress a bitmap given here is used as the fill pattern, and AExcludeRect takes R
        /// out of the area painted afterwards.
        /// </summary>
        public void FillRect(TRect R, TBitmap ABitmap, bool AExcludeRect) { FillRect(R); }
    }
}
namespace cxGraphics.Units { public static class cxGraphics { } }

namespace cxLookAndFeels
{
    public enum TcxLookAndFeelKind { lfFlat, lfStandard, lfUltraFlat, lfOffice11 }
    public class TcxLookAndFeel : TPersistent
    {
        public TcxLookAndFeelKind Kind = TcxLookAndFeelKind.lfStandard;
        public bool NativeStyle;
        public string SkinName = "";
    }
}
namespace cxLookAndFeels.Units { public static class cxLookAndFeels { } }

namespace cxContainer.Units { public static class cxContainer { } }
namespace cxClasses.Units
{
    public static class cxClasses
    {
        internal static readonly Dictionary<string, string> FStrings = new Dictionary<string, string>();
        /// <summary>Sets the text shown for a DevExpress resource string.</summary>
        public static void cxSetResourceStringNet(string AResString, string Value) { FStrings[AResString ?? ""] = Value; }
        /// <summary>A DevExpress resource string: the text set for it, else its key.</summary>
        public static string cxGetResourceString(string AResString) { string V; return FStrings.TryGetValue(AResString ?? "", out V) ? V : AResString; }
    }
}
namespace cxStyles.Units { public static class cxStyles { } }
namespace cxFilter.Units { public static class cxFilter { } }
namespace cxData.Units { public static class cxData { } }
namespace cxDataStorage.Units { public static class cxDataStorage { } }
namespace cxDBData.Units { public static class cxDBData { } }
namespace cxGridStrs.Units
{
    /// <summary>The grid's resource strings: each gives its key.</summary>
    public static class cxGridStrs { public static string scxGridNoDataInfoText { get { return "scxGridNoDataInfoText"; } } }
}
namespace cxListView.Units { public static class cxListView { } }
namespace cxProgressBar.Units { public static class cxProgressBar { } }
namespace cxMRUEdit.Units { public static class cxMRUEdit { } }
namespace cxRichEdit.Units { public static class cxRichEdit { } }
namespace cxCheckComboBox.Units { public static class cxCheckComboBox { } }

// DevExpress units the program names in uses clauses only: their unit classes.
namespace cxBlobEdit.Units { public static class cxBlobEdit { } }
namespace cxCalendar.Units { public static class cxCalendar { } }
namespace cxClassesStyleSheet.Units { public static class cxClassesStyleSheet { } }
namespace cxCurrencyEdit.Units { public static class cxCurrencyEdit { } }
namespace cxDBEdit.Units { public static class cxDBEdit { } }
namespace cxDataControllerConditionalFormattingRulesManagerDialog.Units { public static class cxDataControllerConditionalFormattingRulesManagerDialog { } }
namespace cxEditConsts.Units { public static class cxEditConsts { } }
namespace cxEditsStyleSheet.Units { public static class cxEditsStyleSheet { } }
namespace cxExportPivotGridLink.Units { public static class cxExportPivotGridLink { } }
namespace cxFilterControlUtils.Units { public static class cxFilterControlUtils { } }
namespace cxGridBandedTableView.Units { public static class cxGridBandedTableView { } }
namespace cxGridCardView.Units { public static class cxGridCardView { } }
namespace cxGridChartView.Units { public static class cxGridChartView { } }
namespace cxGridCommon.Units { public static class cxGridCommon { } }
namespace cxGridDBBandedTableView.Units { public static class cxGridDBBandedTableView { } }
namespace cxGridDBCardView.Units { public static class cxGridDBCardView { } }
namespace cxGridDBChartView.Units { public static class cxGridDBChartView { } }
namespace cxGridDBData.Units { public static class cxGridDBData { } }
namespace cxGridDBDataDefinitions.Units { public static class cxGridDBDataDefinitions { } }
namespace cxGridExportLink.Units { public static class cxGridExportLink { } }
namespace cxGridStyleSheet.Units { public static class cxGridStyleSheet { } }
namespace cxHyperLinkEdit.Units { public static class cxHyperLinkEdit { } }
namespace cxLookAndFeelPainters.Units { public static class cxLookAndFeelPainters { } }
namespace cxPivotGrid.Units { public static class cxPivotGrid { } }
namespace cxPivotGridChartConnection.Units { public static class cxPivotGridChartConnection { } }
namespace cxPivotGridCrossDataDefinitions.Units { public static class cxPivotGridCrossDataDefinitions { } }
namespace cxPivotGridCustomDataDefinitions.Units { public static class cxPivotGridCustomDataDefinitions { } }
namespace cxPivotGridDataDefinitions.Units { public static class cxPivotGridDataDefinitions { } }
namespace cxPivotGridStorageHelpers.Units { public static class cxPivotGridStorageHelpers { } }
namespace cxPivotGridStoreData.Units { public static class cxPivotGridStoreData { } }
namespace cxPivotGridSummaryDataSet.Units { public static class cxPivotGridSummaryDataSet { } }
namespace cxRadioGroup.Units { public static class cxRadioGroup { } }
namespace cxTrackBar.Units { public static class cxTrackBar { } }
namespace cxHint.Units { public static class cxHint { } }
namespace cxVariants.Units { public static class cxVariants { } }
namespace cxTiles.Units { public static class cxTiles { } }
namespace cxTLData.Units { public static class cxTLData { } }
namespace cxTL.Units { public static class cxTL { } }
namespace cxTEEGrid.Units { public static class cxTEEGrid { } }
namespace cxImageEdit.Units { public static class cxImageEdit { } }
namespace cxExportUtils.Units { public static class cxExportUtils { } }
namespace cxDBLookupComboBox.Units { public static class cxDBLookupComboBox { } }
namespace cxCustomPivotGrid.Units { public static class cxCustomPivotGrid { } }
namespace cxCustomEdit.Units { public static class cxCustomEdit { } }
namespace cxCheckListBox.Units { public static class cxCheckListBox { } }
namespace cxNavigator.Units { public static class cxNavigator { } }
namespace cxGridBIDSView.Units { public static class cxGridBIDSView { } }
namespace cxGridGCOView.Units { public static class cxGridGCOView { } }
namespace cxGridCustomPopupMenu.Units { public static class cxGridCustomPopupMenu { } }
namespace cxGridCustomLayoutView.Units { public static class cxGridCustomLayoutView { } }
namespace cxButtons.Units { public static class cxButtons { } }
namespace cxEditRepositoryItems.Units { public static class cxEditRepositoryItems { } }
