/*
 * Exposes one Windows user message id; the static constructor calls the empty-bodied Initialize
 * once before first use.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.Windows.Forms;

namespace SecLegendForm.Units {
  using LraBaseForm.Units;
  using Borland.Vcl.Units;
  using LRTypes.Units;
  using LraConstants.Units;
  using LegendColorsMgr.Units;

  public sealed class SecLegendForm
  {
    /// <summary>
    /// 0x400 + 702 = 1726, one above MY_MSG_AFTER_SHOW in LraDynamicForm.
    /// </summary>
    public const ushort MY_MSG_REALIGN_VIEW = /* WM_USER */ 0x400 + 702;

    private static class UnitState
    {
      private static TfrmSmallLegend TfrmSmallLegend;
    }

    static SecLegendForm() {
      Initialize();
    }

    public static void Initialize() {
    }
  }
}
