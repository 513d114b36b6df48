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
                // Through a file stream: a path given to the native encoder is not mapped (MONO_IOMAP).
                using (System.IO.FileStream S = new System.IO.FileStream(FileName, System.IO.FileMode.Create)) J.img.Save(S, ImageFormat.Jpeg);
            }
            finally
            {
                J.Free();
            }
        }
    }
}
