/*
 * Converts VCL bitmaps into typed JPEG or PNG images or 24-bit RGB bitmaps, shortens file paths to
 * a length limit, and opens scripts in the recorder. Both image makers go through ImageOf. Both
 * recorder methods first check, through Lra_Functions, that vugen.exe is installed.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Borland.Vcl;

namespace Lra_ComFunctions.Units
{
    /// <summary>Images from bitmaps, short paths, and the script recorder (VuGen).</summary>
    public sealed partial class Lra_ComFunctions
    {
        private const string RECORDER_EXE = "vugen.exe";

        /// <summary>
        /// A null bitmap, or one whose ToImage gives null, yields a blank 1x1 bitmap, so the result
        /// is never null.
        /// </summary>
        private static Image ImageOf(TBitmap Bitmap)
        {
            Image I = Bitmap == null ? null : Bitmap.ToImage();
            return I ?? new Bitmap(1, 1);
        }

        public static JPEGWorkarounds.TTypedImage CreateJPEGFromBMP(TBitmap Bitmap)
        {
            return new JPEGWorkarounds.TTypedImage(ImageOf(Bitmap), ImageFormat.Jpeg);
        }

        public static JPEGWorkarounds.TTypedImage CreatePNGFromBMP(TBitmap Bitmap)
        {
            return new JPEGWorkarounds.TTypedImage(ImageOf(Bitmap), ImageFormat.Png);
        }

        /// <summary>Makes the bitmap 24-bit RGB (no alpha), as the report images need; an empty one stays as it is.</summary>
        public static void InitBitMap(ref TBitmap Bitmap)
        {
            // A null reference is replaced through ref by a new empty TBitmap.
            if (Bitmap == null) { Bitmap = new TBitmap(); return; }
            Image I = Bitmap.ToImage();
            if (I == null || I.PixelFormat == PixelFormat.Format24bppRgb) return;
            using (Bitmap B = new Bitmap(I.Width, I.Height, PixelFormat.Format24bppRgb))
            using (MemoryStream S = new MemoryStream())
            {
                using (Graphics G = Graphics.FromImage(B))
                {
                    // Transparent pixels come out white, since the 24-bit format has no alpha.
                    G.Clear(Color.White);
                    G.DrawImage(I, 0, 0, I.Width, I.Height);
                }
                // The converted copy is loaded back into the caller's own TBitmap through a BMP
                // stream.
                B.Save(S, ImageFormat.Bmp);
                S.Position = 0;
                Bitmap.LoadFromStream(S);
            }
        }

        /// <summary>The path cut to MaxLen characters by replacing middle folders with "...".</summary>
        public static string GetShortFilePath(string FilePath, int MaxLen)
        {
            if (FilePath == null || FilePath.Length <= MaxLen) return FilePath;
            char Sep = FilePath.IndexOf('\\') >= 0 ? '\\' : '/';
            string[] Parts = FilePath.Split(Sep);
            if (Parts.Length > 2)
            {
                string Head = Parts[0], Tail = Parts[Parts.Length - 1];
                // Keeps as many folders nearest the file as fit: C:\a\b\c\file.txt with MaxLen 15
                // tries C:\...\a\b\c\file.txt, C:\...\b\c\file.txt (19) and C:\...\c\file.txt
                // (17), then returns C:\...\file.txt (15).
                for (int Keep = Parts.Length - 2; Keep >= 1; Keep--)
                {
                    string Mid = string.Join(Sep.ToString(), Parts, Parts.Length - 1 - Keep, Keep);
                    string S = Head + Sep + "..." + Sep + Mid + Sep + Tail;
                    if (S.Length <= MaxLen) return S;
                }
                string Short = Head + Sep + "..." + Sep + Tail;
                if (Short.Length <= MaxLen) return Short;
            }
            // Also used for paths of one or two parts: the last MaxLen-3 characters after "..."; a
            // MaxLen of 3 or less gives "..." alone.
            return "..." + FilePath.Substring(FilePath.Length - System.Math.Max(0, MaxLen - 3));
        }

        /// <summary>The recorder that opens scripts is installed.</summary>
        public static bool CanLaunchRecorder(string ScriptType)
        {
            string P = "";
            return Lra_Functions.Units.Lra_Functions.CheckIFAppIsInstalled(RECORDER_EXE, ref P);
        }

        /// <summary>Opens the script in the recorder.</summary>
        public static bool LaunchRecorder(string ScriptPath, string ScriptType, object QcSession, object Arg1, object Arg2)
        {
            // P is passed by reference to the install check and then started as the program.
            string P = "";
            if (!Lra_Functions.Units.Lra_Functions.CheckIFAppIsInstalled(RECORDER_EXE, ref P)) return false;
            return Lra_Functions.Units.Lra_Functions.WinExecAndDoNotWait(P, "\"" + ScriptPath + "\"", System.Diagnostics.ProcessWindowStyle.Normal);
        }
    }
}
