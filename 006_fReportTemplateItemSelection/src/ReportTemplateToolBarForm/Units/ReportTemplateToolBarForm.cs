using System.Windows.Forms;
using System.Drawing;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxTEEGrid;
using RTSWrapperLib.Controls;
using Borland.Vcl.Design.DesignEditors;
using cxGrid;
using cxCustomData;
using cxData;
using RTSWrapperLib;
using cxDBData;
using cxGridCustomView;
using cxGridLevel;
using cxGraphics;
using cxVariants;
using cxDataStorage;
using cxEdit;
using cxDBLookupComboBox;
using cxStyles;
using cxCustomPivotGrid;
using cxTL;
using cxTLData;
using cxDropDownEdit;
using cxMaskEdit;
using cxCurrencyEdit;
using cxHyperLinkEdit;
using cxImageEdit;
using cxRadioGroup;
using cxCheckBox;
using cxCustomEdit;
using cxCheckListBox;
using cxButtonEdit;
using Analysis.Api;
using cxCalendar;
using cxLookAndFeels;
using cxExportUtils;
using System.ServiceModel.Diagnostics;
using Analysis.Trending.types;
using Analysis.ChartUI;
using Analysis.SLA.TargetLines;
using Analysis.LTErrors.Inf;
using Analysis.LTErrors.types;
using cxGridDBTableView;
using System.Data.SqlTypes;
using Analysis.Trending.forms;
using Analysis.Trending;
using Analysis.LTErrors;
using cxTiles;

namespace ReportTemplateToolBarForm.Units
{
  using System.Runtime.CompilerServices;
  using Analysis.Fase;
  using Analysis.Strict12;
  using Analysis.Strict7;
  using Analysis.Strict8;
  using Analysis.TimingUtils;
  using Stimulsoft.Report;
  using Borland.Vcl.Units;
  using cxGridTableView.Strict;
  using ListBox;
  using Loader.Loader;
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
  using Analysis.ReportGenerator;

  /// <summary>
  /// Holds the template toolbar form instance and helpers that convert colours between VCL TColor
  /// and System.Drawing.Color and that set colour pickers.
  /// </summary>
  public static class ReportTemplateToolBarForm
  {
    public static TFormReportTemplateToolBar FormReportTemplateToolBar;
    
    /// <summary>
    /// TColor keeps red in the low byte, green in the next byte and blue in the third byte. For
    /// example, 0x00FF8000 becomes R=0x00, G=0x80, B=0xFF. The top byte is masked off and alpha is
    /// always 255, so flag bits in that byte are dropped.
    /// </summary>
    public static System.Drawing.Color DelphiColorToNET(Borland.Vcl.TColor aColor)
    {
      System.Drawing.Color
      result = System.Drawing.Color.FromArgb(255, (int)(aColor) & 0x000000ff, ((int)(aColor) & 0x0000ff00) >> 8, ((int)(aColor) & 0x00ff0000) >> 16);
      return result;
    }
    
    /// <summary>
    /// Windows RGB packs red into the low byte, green into the next and blue into the third. For
    /// example, R=0x00, G=0x80, B=0xFF gives 0x00FF8000. Alpha is discarded.
    /// </summary>
    public static Borland.Vcl.TColor NETColorToDelphi(System.Drawing.Color aColor)
    {
      Borland.Vcl.TColor
      result = (Borland.Vcl.TColor)((int)(Borland.Vcl.Units.Windows.RGB(aColor.R, aColor.G, aColor.B)));
      return result;
    }
    
    /// <summary>
    /// Sets the combo to a colour that may not yet be in its list. A null combo is ignored.
    /// </summary>
    public static void SetColorForCombo(cxColorComboBox.TcxColorComboBox aCombo, Borland.Vcl.TColor aColor)
    {
      if (aCombo != null)
      {
        aCombo.ColorValue = aColor;
        // If the first assignment did not take, the colour is added to the combo's MRU colours
        // with an empty description and then set again, so that any colour can be shown.
        if (aCombo.ColorValue != aColor)
        {
          ((cxColorComboBox.TcxCustomColorComboBoxProperties)(aCombo.ActiveProperties)).MRUColors.AddColor(aColor, "");
          aCombo.ColorValue = aColor;
        }
      }
    }
  }
}
