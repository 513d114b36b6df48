/*
 * Declares the resource keys for three dialog titles and, on first use of the type, initializes a
 * fixed list of dependent types in order. Each key's value is the unit name and the constant name
 * joined by a colon. The static constructor forces each listed type's class constructor to run,
 * then calls the empty InitializeUnit. Code that reads only the constants does not trigger it,
 * because const values are substituted where they are used.
 */
namespace ReportsDlg.Units
{
  public sealed class ReportsDlg
  {
    #region Fields...

    /// <summary>
    /// Being const, the string is copied into each assembly that references it at compile time.
    /// Changing it takes effect in another assembly only after that assembly is rebuilt. The value
    /// keeps the unit-name, colon, constant-name form, for example ReportsDlg plus
    /// SUMMARY_DLG_TITLE.
    /// </summary>
    [global::Borland.Delphi.TResourceKeyStringAttribute]
    public const global::System.String SUMMARY_DLG_TITLE = "ReportsDlg:SUMMARY_DLG_TITLE";
    /// <summary>
    /// Follows the same key form. Giving two constants the same value would make them refer to the
    /// same key.
    /// </summary>
    [global::Borland.Delphi.TResourceKeyStringAttribute]
    public const global::System.String NEW_CONF_NAME_DLG_TITLE = "ReportsDlg:NEW_CONF_NAME_DLG_TITLE";
    [global::Borland.Delphi.TResourceKeyStringAttribute]
    public const global::System.String RENAME_CONF_DLG_TITLE = "ReportsDlg:RENAME_CONF_DLG_TITLE";


    #endregion Fields...


    #region Methods...

    static
    ReportsDlg()
    {
      // This self call returns immediately because this constructor is already running on the
      // current thread. The remaining calls run in list order, and any type whose constructor has
      // already run in the process is skipped.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ReportsDlg.Units.ReportsDlg).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Windows).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Messages).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Graphics).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Forms).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Buttons).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.CheckLst).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ExtCtrls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ComCtrls).TypeHandle);
      // Types outside the Borland namespaces start here, after the Delphi and VCL types. Each is
      // still initialized only once per process, whichever unit touches it first.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LRView.Units.LRView).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LRTreeForm.Units.LRTreeForm).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraChart.Units.LraChart).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Lra_Functions.Units.Lra_Functions).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ExecSumDlg.Units.ExecSumDlg).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraHelpDefs.Units.LraHelpDefs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraBaseForm.Units.LraBaseForm).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::RG_AnalysisInjector.Units.RG_AnalysisInjector).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraResult.Units.LraResult).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraGlobals.Units.LraGlobals).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::GeneralClasses.Units.GeneralClasses).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraConstants.Units.LraConstants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::FindScripts.Units.FindScripts).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MainUnitInf.Units.MainUnitInf).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SessionMgr.Units.SessionMgr).TypeHandle);
      // Unlike the other entries, this name has no global qualifier, so it is resolved from the
      // enclosing ReportsDlg.Units and ReportsDlg namespaces outward before the global one. A
      // namespace of the same name added under ReportsDlg would change which type is initialized.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::RG_Wizard.Units.RG_Wizard).TypeHandle);
      // Types is initialized last, after everything above, unless one of their constructors
      // already triggered it.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Types).TypeHandle);
      // Reached only if none of the constructors above threw. An exception there surfaces as a
      // TypeInitializationException on the first use of ReportsDlg and leaves the type unusable
      // for the rest of the process.
      ReportsDlg.InitializeUnit();
    }

    public static void
    InitializeUnit()
    {
    }

    #endregion Methods...

    private static 
    class UnitTypes
    {
      #region Fields...

      /// <summary>
      /// Typed by TReportDlg, the only type named here. It holds null unless assigned.
      /// </summary>
      private static TReportDlg TReportDlg;

      #endregion Fields...
    }
  }
}
