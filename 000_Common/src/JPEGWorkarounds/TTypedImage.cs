using System.Drawing;
using System.Drawing.Imaging;

namespace JPEGWorkarounds
{
    /// <summary>An image with the format it is meant to be saved in (JPEG or PNG), and the encoder settings for it.</summary>
    public partial class TTypedImage
    {
        public Image img;
        public readonly ImageFormat Format;
        private Bitmap FTempBMP;

        /// <summary>Encodes Source in AFormat; the result is held in img.</summary>
        public TTypedImage(Image Source, ImageFormat AFormat)
        {
            Format = AFormat;
            // The encoded copy is kept in memory so img really is a JPEG / PNG image.
            FTempBMP = new Bitmap(Source);
            System.IO.MemoryStream S = new System.IO.MemoryStream();
            if (AFormat.Guid == ImageFormat.Jpeg.Guid) FTempBMP.Save(S, GetEncoderInfo("image/jpeg"), GetEncoderParameters());
            else FTempBMP.Save(S, AFormat);
            S.Position = 0;
            img = Image.FromStream(S);
        }

        public ImageCodecInfo GetEncoderInfo(string MimeType)
        {
            foreach (ImageCodecInfo C in ImageCodecInfo.GetImageEncoders())
                if (C.MimeType == MimeType) return C;
            return null;
        }

        /// <summary>JPEG quality 90.</summary>
        public EncoderParameters GetEncoderParameters()
        {
            EncoderParameters P = new EncoderParameters(1);
            P.Param[0] = new EncoderParameter(Encoder.Quality, 90L);
            return P;
        }

        /// <summary>Frees the bitmap the image was made from.</summary>
        public void ClearTempBMP()
        {
            if (FTempBMP != null) { FTempBMP.Dispose(); FTempBMP = null; }
        }

        public void Free()
        {
            ClearTempBMP();
            if (img != null) { img.Dispose(); img = null; }
        }
    }
}
