/*
 * Initializes, in a fixed order, the Delphi, VCL and cx types this unit depends on the first time
 * SiebelSQLCfg is used; the class exposes no fields or constants of its own. The static
 * constructor calls RunClassConstructor once per listed type, then the empty InitializeUnit. The
 * runtime runs each static constructor at most once, so types already initialized by other code
 * are skipped. The order here therefore matters only for types not yet initialized.
 */
namespace SiebelSQLCfg.Units
{
  /// <summary>
  /// Has no instance members. Its work happens in the static constructor when the type is first
  /// touched.
  /// </summary>
  public sealed class SiebelSQLCfg
  {
    #region Methods...

    /// <summary>
    /// The runtime runs this at most once, on first access to the type. Other threads that touch
    /// the type wait until it finishes.
    /// </summary>
    static
    SiebelSQLCfg()
    {
      // This self call finds its own initialization already in progress on this thread and returns
      // without recursing.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SiebelSQLCfg.Units.SiebelSQLCfg).TypeHandle);
      // System comes first among the dependencies, so later constructors find it already
      // initialized, unless they reached it themselves earlier.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Messages).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Graphics).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Forms).TypeHandle);
      // LraBaseForm runs before Dialogs and StdCtrls. Moving it changes which of these
      // constructors runs first, unless one of them triggers the other itself.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraBaseForm.Units.LraBaseForm).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ComCtrls).TypeHandle);
      // The cx types run in this listed sequence. If one throws, the rest of the list is not run,
      // including FileCtrl and the ini-file types below, and SiebelSQLCfg fails to initialize.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxStyles.Units.cxStyles).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxCustomData.Units.cxCustomData).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGraphics.Units.cxGraphics).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxFilter.Units.cxFilter).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxData.Units.cxData).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxDataStorage.Units.cxDataStorage).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxEdit.Units.cxEdit).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxDBData.Units.cxDBData).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxDropDownEdit.Units.cxDropDownEdit).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxSpinEdit.Units.cxSpinEdit).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridLevel.Units.cxGridLevel).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridCustomTableView.Units.cxGridCustomTableView).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridTableView.Units.cxGridTableView).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridDBTableView.Units.cxGridDBTableView).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxClasses.Units.cxClasses).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxControls.Units.cxControls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridCustomView.Units.cxGridCustomView).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGrid.Units.cxGrid).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxCheckBox.Units.cxCheckBox).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridStrs.Units.cxGridStrs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxCalendar.Units.cxCalendar).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxGridDBDataDefinitions.Units.cxGridDBDataDefinitions).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::cxTextEdit.Units.cxTextEdit).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.FileCtrl).TypeHandle);
      // MyIniFiles is initialized before Borland IniFiles, which comes last in the list. If a
      // constructor in MyIniFiles needs IniFiles, it triggers IniFiles itself at that point, ahead
      // of this list.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MyIniFiles.Units.MyIniFiles).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Math).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraConstants.Units.LraConstants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Lra_Functions.Units.Lra_Functions).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraHelpDefs.Units.LraHelpDefs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.IniFiles).TypeHandle);
      // Runs only after the whole list has completed without an exception.
      SiebelSQLCfg.InitializeUnit();
    }

    public static void
    InitializeUnit()
    {
    }

    #endregion Methods...

    /// <summary>
    /// A nested private static class with no static constructor. Initializing SiebelSQLCfg does not
    /// initialize it.
    /// </summary>
    private static 
    class UnitTypes
    {
      #region Fields...

      /// <summary>
      /// Typed by TSiebelSQLDlg, the only type named here. It holds null unless assigned.
      /// </summary>
      private static TSiebelSQLDlg TSiebelSQLDlg;

      #endregion Fields...
    }
  }
}
