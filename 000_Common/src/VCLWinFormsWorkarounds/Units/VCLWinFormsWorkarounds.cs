using System.Drawing;
using System.IO;
using Borland.Vcl;

namespace VCLWinFormsWorkarounds.Units
{
    /// <summary>Conversions between VCL and WinForms types.</summary>
    public sealed partial class VCLWinFormsWorkarounds
    {
        public static Color TColorToColor(TColor AColor)
        {
            return TColorHelper.ToColor(AColor);
        }

        public static TColor ColorToTColor(Color AColor)
        {
            return TColorHelper.FromColor(AColor);
        }

        public static TBitmap IconToTBitmap(Icon AIcon)
        {
            TBitmap Result = new TBitmap();
            if (AIcon == null) return Result;
            using (Bitmap B = AIcon.ToBitmap())
            using (MemoryStream S = new MemoryStream())
            {
                B.Save(S, System.Drawing.Imaging.ImageFormat.Png);
                S.Position = 0;
                Result.LoadFromStream(S);
            }
            return Result;
        }

        /// <summary>A WinForms key event as the VCL gives it: the virtual key code and the shift state.</summary>
        public static void KeyEventArgsToTKeyEvent(System.Windows.Forms.KeyEventArgs e, out ushort Key, out TShiftState Shift)
        {
            Key = (ushort)e.KeyCode;
            Shift = TShiftState.Empty;
            if (e.Shift) Shift |= TShiftState.ssShift;
            if (e.Alt) Shift |= TShiftState.ssAlt;
            if (e.Control) Shift |= TShiftState.ssCtrl;
        }

        /// <summary>The WinForms image list that shows the VCL image list's images.</summary>
        public static System.Windows.Forms.ImageList TImageListToImageList(TImageList AList)
        {
            return AList == null ? null : AList.List;
        }
    }
}
