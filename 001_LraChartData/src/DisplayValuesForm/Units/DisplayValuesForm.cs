/*
 * Static constructor runs the empty-bodied Initialize once, before first use; the nested UnitState
 * keeps two private static fields no outside code can reach.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.Windows.Forms;

namespace DisplayValuesForm.Units {
  using Borland.Vcl.Units;
  using LRTypes.Units;
  using LraConstants.Units;
  using GeneralClasses.Units;

  public sealed class DisplayValuesForm
  {
    private static class UnitState
    {
      /// <summary>
      /// Each field is named after its own type.
      /// </summary>
      private static TDisplayValuesFrmStates TDisplayValuesFrmStates;
      private static TDisplayValuesFrm TDisplayValuesFrm;
    }

    static DisplayValuesForm() {
      Initialize();
    }

    public static void Initialize() {
    }
  }
}
