/*
 * Holds process-wide state for the alerts configuration unit and makes sure the types it depends
 * on are initialized before that state is used. The static constructor runs the class constructor
 * of each listed type in order, then calls InitializeUnit, which does nothing. The three public
 * static fields are shared by any code that reads or writes them. Nothing here assigns them, so
 * they start as null, null and 0.
 */
namespace AlertsConfig.Units
{
  public sealed class AlertsConfig
  {
    #region Fields...

    /// <summary>
    /// Shared by every caller in the process. It stays null until some caller assigns it.
    /// </summary>
    public static global::Borland.Vcl.IXMLDocument xmlDocument;
    /// <summary>
    /// The array is null, not empty, until assigned, so reading its Length before assignment throws
    /// a NullReferenceException.
    /// </summary>
    public static TEditNodePair[] mapEditsAndNodes;
    /// <summary>
    /// Starts at 0 because nothing here assigns it. Any caller that writes it changes the value for
    /// all readers in the process.
    /// </summary>
    public static global::System.Int32 lastHorizontalSeparatorLineTop;
    #endregion Fields...


    #region Methods...

    static
    AlertsConfig()
    {
      // Calling RunClassConstructor on this same type while its constructor is already running on
      // this thread returns at once, without running it again. Each later call runs that type's
      // static constructor at most once, in list order. If any of them throws, the sequence stops,
      // this constructor fails with a TypeInitializationException, and InitializeUnit is never
      // reached.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::AlertsConfig.Units.AlertsConfig).TypeHandle);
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
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.XmlDoc).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::AlertsConstants.Units.AlertsConstants).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StrUtils).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraBaseForm.Units.LraBaseForm).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ExtCtrls).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SessionMgr.Units.SessionMgr).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Math).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraHelpDefs.Units.LraHelpDefs).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraResult.Units.LraResult).TypeHandle);
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DiagAlerts.Units.DiagAlerts).TypeHandle);
      // Reached only after every listed type has been initialized without an exception.
      AlertsConfig.InitializeUnit();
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
      /// Private static fields typed by this unit's own types. As reference fields they hold null
      /// unless assigned.
      /// </summary>
      private static TAlertsConfigDlg TAlertsConfigDlg;
      private static TEditNodePair TEditNodePair;

      #endregion Fields...
    }
  }
}
