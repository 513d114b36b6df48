using Borland.Vcl;

namespace LegendColorsMgr
{
    /// <summary>
    /// The colour squares of a legend: one 16x16 image per colour in ColorList, the colours (as the
    /// legend gives them: a Delphi colour number, decimal or $hex) in UsedColors at the same index.
    /// </summary>
    public class TLegendColors
    {
        public TImageList ColorList;
        public TStringList UsedColors = new TStringList();

        public TLegendColors(System.ComponentModel.Component AOwner)
        {
            ColorList = new TImageList(AOwner);
            ColorList.Width = 16;
            ColorList.Height = 16;
        }

        private static TColor ParseColor(string ColorStr)
        {
            string S = (ColorStr ?? "").Trim();
            int Value;
            if (S.StartsWith("$") && int.TryParse(S.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out Value)) return (TColor)Value;
            if (S.StartsWith("0x") && int.TryParse(S.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out Value)) return (TColor)Value;
            return int.TryParse(S, out Value) ? (TColor)Value : TColor.clBlack;
        }

        /// <summary>Adds the colour's square and returns its image index.</summary>
        public int AddNewColorAndGetIndex(string ColorStr)
        {
            TBitmap Square = Lra_Colors.TColorTable.CreateBitmap(TBitmap_transparentMode.tmFixed, ParseColor(ColorStr), ColorList.Width, ColorList.Height);
            int Result = ColorList.Add(Square, null);
            UsedColors.Add(ColorStr);
            return Result;
        }

        public void Free()
        {
            UsedColors.Free();
            ColorList.Free();
        }
    }
}

namespace LegendColorsMgr.Units
{
    [Borland.Delphi.TUnitName("LegendColorsMgr")]
    public sealed class LegendColorsMgr
    {
    }
}
