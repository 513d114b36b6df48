using System.Drawing.Imaging;

namespace Lra_Colors
{
    /// <summary>Saves a bitmap as an image file of one kind (its Extension).</summary>
    public partial class TGraphicConstructor
    {
        public virtual string Extension { get { return ".bmp"; } }

        public virtual void SaveToFile(Borland.Vcl.TBitmap Bitmap, string FileName)
        {
            Bitmap.SaveToFile(FileName);
        }
    }

    /// <summary>Saves bitmaps as JPEG files.</summary>
    public partial class TJpegGraphicConstructor : TGraphicConstructor
    {
        public override string Extension { get { return ".jpg"; } }

        public override void SaveToFile(Borland.Vcl.TBitmap Bitmap, string FileName)
        {
            JPEGWorkarounds.TTypedImage J = Lra_ComFunctions.Units.Lra_ComFunctions.CreateJPEGFromBMP(Bitmap);
            try
            {
                J.img.Save(FileName, ImageFormat.Jpeg);
            }
            finally
            {
                J.Free();
            }
        }
    }
}
