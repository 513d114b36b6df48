// Stand-in for Delphi's Samples.Spin, ComCtrls' TRichEdit and ExtDlgs' TOpenPictureDialog
// (Borland.Vcl.Samples.Spin, Borland.Vcl.ComCtrls, Borland.Vcl.ExtDlgs) on Win Forms controls and dialogs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Borland.Vcl
{
    /// <summary>An edit box with up/down arrows for whole numbers.</summary>
    public partial class TSpinEdit : TWinControl
    {
        public TNotifyEvent OnChange;
        public TSpinEdit(Component AOwner) : base(AOwner) { Box.ValueChanged += (s, e) => OnChange?.Invoke(this); }
        protected override Control CreateControl() { return new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue }; }
        NumericUpDown Box { get { return (NumericUpDown)FControl; } }
        /// <summary>MinValue = MaxValue = 0 means no limits, as in Delphi.</summary>
        public int MinValue { get { return Box.Minimum == int.MinValue ? 0 : (int)Box.Minimum; } set { SetLimits(value, MaxValue); } }
        public int MaxValue { get { return Box.Maximum == int.MaxValue ? 0 : (int)Box.Maximum; } set { SetLimits(MinValue, value); } }
        void SetLimits(int Min, int Max)
        {
            if (Min == 0 && Max == 0) { Box.Minimum = int.MinValue; Box.Maximum = int.MaxValue; return; }
            Box.Minimum = Min; Box.Maximum = Math.Max(Min, Max);
        }
        public int Value { get { return (int)Box.Value; } set { Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, value)); } }
        public int Increment { get { return (int)Box.Increment; } set { Box.Increment = value; } }
    }

    [Flags] public enum TConsistentAttributes { caBold = 1, caColor = 2, caFace = 4, caItalic = 8, caSize = 16, caStrikeOut = 32, caUnderline = 64, caProtected = 128 }

    /// <summary>The selected text's font in a rich edit.</summary>
    public partial class TTextAttributes
    {
        readonly RichTextBox FBox;
        internal TTextAttributes(RichTextBox ABox) { FBox = ABox; }
        Font F { get { return FBox.SelectionFont ?? FBox.Font; } }
        void SetF(string Name, float Size, FontStyle St) { FBox.SelectionFont = new Font(Name, Size, St); }
        public string Name { get { return F.Name; } set { SetF(value, F.Size, F.Style); } }
        public int Size { get { return (int)Math.Round(F.SizeInPoints); } set { SetF(F.Name, value, F.Style); } }
        public TColor Color { get { return TColorHelper.FromColor(FBox.SelectionColor); } set { FBox.SelectionColor = TColorHelper.ToColor(value); } }
        public TFontStyles Style
        {
            get { FontStyle S = F.Style; return (S.HasFlag(FontStyle.Bold) ? TFontStyles.fsBold : 0) | (S.HasFlag(FontStyle.Italic) ? TFontStyles.fsItalic : 0) | (S.HasFlag(FontStyle.Underline) ? TFontStyles.fsUnderline : 0) | (S.HasFlag(FontStyle.Strikeout) ? TFontStyles.fsStrikeOut : 0); }
            set { FontStyle S = 0; if ((value & TFontStyles.fsBold) != 0) S |= FontStyle.Bold; if ((value & TFontStyles.fsItalic) != 0) S |= FontStyle.Italic; if ((value & TFontStyles.fsUnderline) != 0) S |= FontStyle.Underline; if ((value & TFontStyles.fsStrikeOut) != 0) S |= FontStyle.Strikeout; SetF(F.Name, F.Size, S); }
        }
        /// <summary>Which attributes are the same over the whole selection (a mixed font gives none of the font ones).</summary>
        public TConsistentAttributes ConsistentAttributes { get { return FBox.SelectionFont == null ? TConsistentAttributes.caColor : (TConsistentAttributes)0xFF; } }
    }

    public partial class TParaAttributes
    {
        readonly RichTextBox FBox;
        internal TParaAttributes(RichTextBox ABox) { FBox = ABox; }
        public TAlignment Alignment
        {
            get { return FBox.SelectionAlignment == HorizontalAlignment.Right ? TAlignment.taRightJustify : FBox.SelectionAlignment == HorizontalAlignment.Center ? TAlignment.taCenter : TAlignment.taLeftJustify; }
            set { FBox.SelectionAlignment = value == TAlignment.taRightJustify ? HorizontalAlignment.Right : value == TAlignment.taCenter ? HorizontalAlignment.Center : HorizontalAlignment.Left; }
        }
    }

    public partial class TRichEdit : TMemo
    {
        public TNotifyEvent OnSelectionChange;
        public TRichEdit(Component AOwner) : base(AOwner) { ((RichTextBox)FControl).SelectionChanged += (s, e) => OnSelectionChange?.Invoke(this); }
        protected override Control CreateControl() { return new RichTextBox(); }
        public TTextAttributes SelAttributes { get { return new TTextAttributes((RichTextBox)FControl); } }
        /// <summary>The font of text typed where nothing is selected.</summary>
        public TTextAttributes DefAttributes { get { return new TTextAttributes((RichTextBox)FControl); } }
        /// <summary>Lines load and save as plain text instead of RTF.</summary>
        public bool PlainText = true;
        public TParaAttributes Paragraph { get { return new TParaAttributes((RichTextBox)FControl); } }
    }

    /// <summary>An open dialog for pictures; OnCanClose may refuse the chosen file.</summary>
    public partial class TOpenPictureDialog : TOpenDialog
    {
        public TCloseQueryEvent OnCanClose;
        public TOpenPictureDialog(Component AOwner) : base(AOwner) { }
        protected override FileDialog Make()
        {
            // This is a plain open dialog with no picture preview, unlike the VCL's
            // TOpenPictureDialog, which shows the chosen picture beside the file list.
            OpenFileDialog D = new OpenFileDialog { CheckFileExists = true };
            D.FileOk += (s, e) => { bool Can = true; FileName = D.FileName; OnCanClose?.Invoke(this, ref Can); e.Cancel = !Can; };
            return D;
        }
    }
}
