/*
 * Static constructor calls the empty-bodied Initialize once before first use; UnitState holds one
 * private static field.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.Windows.Forms;

namespace EjbNoSrcDilaog.Units {
  using Borland.Vcl.Units;
  using LraBaseForm.Units;

  public sealed class EjbNoSrcDilaog
  {
    private static class UnitState
    {
      private static TNoEjbSrcDlg TNoEjbSrcDlg;
    }

    static EjbNoSrcDilaog() {
      Initialize();
    }

    public static void Initialize() {
    }
  }
}
