/*
 * Holds the shared toolbar form reference and converts colors between Delphi TColor and .NET
 * Color, plus a helper that forces a given color into a color combo box.
 */
using System.Windows.Forms;
using System.Drawing;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace ReportTemplateToolBarForm.Units
{
  using System.Runtime.CompilerServices;
  using Stimulsoft.Report;
  using Borland.Vcl.Units;
  using RIForm.Units;
  using RIUFunctions.Units;
  using ReportItemFilterForm.Units;
  using ReportTabHandler;
  using Stimulsoft.Report.Components;
  using Stimulsoft.Report.Export;
  using Styles;
  using System.Drawing;
  using System.Windows.Forms;
  using ButtonHandler.Units;

  public static class ReportTemplateToolBarForm
  {
    public static TFormReportTemplateToolBar FormReportTemplateToolBar;
    
    /// <summary>
    /// TColor keeps red in the low byte, then green, then blue; the masks drop the top byte and
    /// alpha is fixed at 255, so 0x00FF0000 gives R 0, G 0, B 255.
    /// </summary>
    public static System.Drawing.Color DelphiColorToNET(Borland.Vcl.TColor aColor)
    {
      System.Drawing.Color
      result = System.Drawing.Color.FromArgb(255, (int)(aColor) & 0x000000ff, ((int)(aColor) & 0x0000ff00) >> 8, ((int)(aColor) & 0x00ff0000) >> 16);
      return result;
    }
    
    /// <summary>
    /// Windows.RGB packs R, G and B back into that low-to-high byte order; the .NET alpha is
    /// dropped.
    /// </summary>
    public static Borland.Vcl.TColor NETColorToDelphi(System.Drawing.Color aColor)
    {
      Borland.Vcl.TColor
      result = (Borland.Vcl.TColor)((int)(Borland.Vcl.Units.Windows.RGB(aColor.R, aColor.G, aColor.B)));
      return result;
    }
    
    /// <summary>
    /// A null combo is ignored.
    /// </summary>
    public static void SetColorForCombo(cxColorComboBox.TcxColorComboBox aCombo, Borland.Vcl.TColor aColor)
    {
      if (aCombo != null)
      {
        aCombo.ColorValue = aColor;
        // If the combo did not keep the value, the color is added to its MRU list and assigned
        // again.
        if (aCombo.ColorValue != aColor)
        {
          ((cxColorComboBox.TcxCustomColorComboBoxProperties)(aCombo.ActiveProperties)).MRUColors.AddColor(aColor, "");
          aCombo.ColorValue = aColor;
        }
      }
    }
  }
}
