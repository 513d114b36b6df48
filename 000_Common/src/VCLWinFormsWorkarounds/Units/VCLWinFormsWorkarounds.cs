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

        /// <summary>The WinForms image list that shows the VCL image list's images.</summary>
        public static System.Windows.Forms.ImageList TImageListToImageList(TImageList AList)
        {
            return AList == null ? null : AList.List;
        }
    }
}
