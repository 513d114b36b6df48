using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Borland.Vcl;

namespace Lra_Colors
{
    /// <summary>
    /// The colors given to the series of a graph: each new series name gets the next palette color
    /// not yet used in the graph (a name seen before keeps its color). Also the color helpers of
    /// the reports (legend color images, HTML color values).
    /// </summary>
    public partial class TColorTable
    {
        public enum TColorSetType { Default }

        /// <summary>The class reference of TColorTable.</summary>
        public class __n7471db263d9098139017c28f : Borland.Delphi.TClass
        {
            public static readonly __n7471db263d9098139017c28f Instance = new __n7471db263d9098139017c28f();

            public __n7471db263d9098139017c28f()
            {
                this.FInstanceTypeHandle = typeof(TColorTable).TypeHandle;
            }
        }

        /// <summary>The palette (TColor values, $BBGGRR): strong colors first, then lighter and darker ones.</summary>
        private static readonly int[] Palette =
        {
            0x0000FF, 0x00FF00, 0xFF0000, 0x00FFFF, 0xFF00FF, 0xFFFF00, 0x000080, 0x008000, 0x800000, 0x008080,
            0x800080, 0x808000, 0x0080FF, 0xFF8000, 0x8000FF, 0x00FF80, 0xFF0080, 0x80FF00, 0x4080FF, 0xFF8040,
            0x404080, 0x408040, 0x804040, 0x808080, 0x000040, 0x004000, 0x400000, 0x8080FF, 0x80FF80, 0xFF8080
        };

        private readonly HashSet<int> FUsed = new HashSet<int>();
        private readonly Dictionary<string, TColor> FByName = new Dictionary<string, TColor>();

        public void Init()
        {
            FUsed.Clear();
            FByName.Clear();
        }

        public void ResetUsedColors()
        {
            FUsed.Clear();
        }

        public void UpdateUsedColor(TColor Color)
        {
            FUsed.Add((int)Color);
        }

        public TColor GetNextColorBySeriesName(string SeriesName)
        {
            TColor C;
            string Key = SeriesName ?? "";
            if (FByName.TryGetValue(Key, out C) && !FUsed.Contains((int)C))
            {
                FUsed.Add((int)C);
                return C;
            }
            int Index = 0;
            while (Index < Palette.Length && FUsed.Contains(Palette[Index])) Index++;
            C = (TColor)Palette[Index < Palette.Length ? Index : FUsed.Count % Palette.Length];
            FUsed.Add((int)C);
            FByName[Key] = C;
            return C;
        }

        public static TColor GetColorByInd(TColorSetType SetType, int Index)
        {
            return (TColor)Palette[((Index % Palette.Length) + Palette.Length) % Palette.Length];
        }

        /// <summary>The color with its RGB parts inverted.</summary>
        public static int ReverseVideo(TColorSetType SetType, int Color)
        {
            return (Color & 0xFFFFFF) ^ 0xFFFFFF;
        }

        /// <summary>$BBGGRR to $RRGGBB (the HTML order) and back.</summary>
        public static int ReverseRGB(__n7471db263d9098139017c28f Self, int Color)
        {
            return ((Color & 0xFF) << 16) | (Color & 0xFF00) | ((Color >> 16) & 0xFF);
        }

        /// <summary>A Width x Height bitmap filled with Color.</summary>
        public static TBitmap CreateBitmap(TBitmap_transparentMode Mode, TColor Color, int Width, int Height)
        {
            TBitmap Result = new TBitmap();
            using (Bitmap B = new Bitmap(System.Math.Max(Width, 1), System.Math.Max(Height, 1)))
            using (MemoryStream S = new MemoryStream())
            {
                using (Graphics G = Graphics.FromImage(B))
                using (SolidBrush Br = new SolidBrush(TColorHelper.ToColor(Color)))
                    G.FillRectangle(Br, 0, 0, B.Width, B.Height);
                B.Save(S, System.Drawing.Imaging.ImageFormat.Png);
                S.Position = 0;
                Result.LoadFromStream(S);
            }
            return Result;
        }

        /// <summary>Writes a Width x Height image of Color into Dir (once a color and size) and returns its file name.</summary>
        public static string CreateGraphic(__n7471db263d9098139017c28f Self, TGraphicConstructor Constructor, string Dir, TColor Color, int Width, int Height)
        {
            string Name = string.Format("color_{0:X6}_{1}x{2}{3}", ReverseRGB(Self, (int)Color & 0xFFFFFF), Width, Height, Constructor.Extension);
            string Full = Path.Combine(Dir, Name);
            if (!File.Exists(Full))
            {
                TBitmap B = CreateBitmap(TBitmap_transparentMode.tmAuto, Color, Width, Height);
                Constructor.SaveToFile(B, Full);
            }
            return Name;
        }

        public void Free()
        {
            Init();
        }
    }
}
