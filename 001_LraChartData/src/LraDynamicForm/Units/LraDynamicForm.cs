/*
 * Publishes two constants: a Windows user message id and a default ratio. Its static constructor
 * calls the empty-bodied Initialize once before first use. UnitState keeps a single private static
 * field that no outside code can reach.
 */
using System;
using Borland.Delphi;
using System.Windows.Forms;
using Borland.Vcl;

namespace LraDynamicForm.Units
{
  using LraChartForm.Units;
  using Borland.Vcl.Units;
  using TeeEdit.Units;
  using TeEngine.Units;
  using Series.Units;
  using Chart.Units;
  using LraSeries.Units;
  using LRTypes.Units;
  using TeeScroB.Units;
  using Lra_Functions.Units;
  using groupbydata.Units;
  using dimension.Units;
  using LraTime.Units;
  using LRView.Units;
  using LraResult.Units;
  using JPEGWorkarounds.Units;
  using Workarounds.Units;
  using LraBaseForm.Units;
  using filterdata.Units;
  using Lra_Colors.Units;
  using TeeTools.Units;
  using FrameMsrNameProps.Units;
  using UIGeneralClasses.Units;
  using LraChart.Units;
  using LraChartData.Units;
  using TaskPaneDataSupplierInterface.Units;
  using TaskPane.Units;
  using SecLegendForm.Units;
  using cxControls.Units;
  using cxContainer.Units;
  using cxEdit.Units;
  using cxTextEdit.Units;
  using cxMaskEdit.Units;
  using cxDropDownEdit.Units;
  using Borland.Vcl.Units;
  using UIInfoMsr.Units;
  using MainUnitInf.Units;
  using TeCanvas.Units;
  using selectstring.Units;

  public sealed class LraDynamicForm
  {
    /// <summary>
    /// 0x400 is WM_USER, so this id is 1725. SecLegendForm's message uses 702, one above, so the
    /// two ids stay distinct.
    /// </summary>
    public const ushort MY_MSG_AFTER_SHOW = /* WM_USER */ 0x400 + 701;
    public const Double DEF_PANEL_UP_RATIO = 0.618;

    private static class UnitState
    {
      private static TLra_DynamicForm TLra_DynamicForm;
    }

    /// <summary>
    /// The runtime calls this once, before the first access to any static member of the class.
    /// </summary>
    static LraDynamicForm() {
      Initialize();
    }

    public static void Initialize() {
    }
  }
}
