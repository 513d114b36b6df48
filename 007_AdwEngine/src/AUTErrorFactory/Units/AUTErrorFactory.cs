/*
 * Runs the static initializers of the listed units and error types, in list order, the first time
 * any static member of AUTErrorFactory is used, such as diagRunClassConstructor.
 */
namespace AUTErrorFactory.Units {
  public sealed class AUTErrorFactory {
    static AUTErrorFactory() {
      #region initializations
      // RunClassConstructor runs a type's static constructor only if it has not run yet; if one
      // throws, a TypeInitializationException ends this constructor and the remaining entries are
      // not run.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AUTErrors.Units.AUTErrors).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AUTError.Units.AUTError).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AUTSummaryError.Units.AUTSummaryError).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSettings.Units.FlowSettings).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AUTSummaryErrors.Units.AUTSummaryErrors).TypeHandle);
      diagRunClassConstructor();
      #endregion
    }
    /// <summary>
    /// The body is empty, so a call from outside only triggers the static constructor above on
    /// first use.
    /// </summary>
    public static void diagRunClassConstructor() {
      return;
    }
    private static class IAUTErrorFactory {
      private static TAUTErrorFactory TAUTErrorFactory;
    }
  }
}
