// Stand-in for the VCL rich edit's lines (Borland.Vcl.ComCtrls TRichEdit.Lines): while PlainText is off, as in
// VCL, they load and save the text as RTF.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Borland.Vcl
{
    public partial class TRichEdit
    {
        TRichEditStrings FRichLines;
        public new TStrings Lines { get { return FRichLines ?? (FRichLines = new TRichEditStrings(this, (RichTextBox)FControl)); } set { Lines.Assign(value); } }
    }

    public class TRichEditStrings : TMemoStrings
    {
        readonly TRichEdit FEdit;
        readonly RichTextBox FBox;
        public TRichEditStrings(TRichEdit AEdit, RichTextBox ABox) : base(ABox) { FEdit = AEdit; FBox = ABox; }
        public override void LoadFromStream(Stream S)
        {
            string T;
            using (StreamReader R = new StreamReader(S, Encoding.Default, true)) T = R.ReadToEnd();
            if (!FEdit.PlainText && T.StartsWith("{\\rtf")) FBox.Rtf = T; else Text = T;
        }
        public override void SaveToStream(Stream S)
        {
            if (FEdit.PlainText) { base.SaveToStream(S); return; }
            byte[] B = Encoding.Default.GetBytes(FBox.Rtf);
            S.Write(B, 0, B.Length);
        }
    }
}
