/*
 * Runs the static initializers of the scenario error types, ADO units and shared helpers it lists,
 * in list order, before ScenarioErrorFactory is first used. Calling diagRunClassConstructor is
 * enough to start that chain.
 */
namespace ScenarioErrorFactory.Units {
  public sealed class ScenarioErrorFactory {
    static ScenarioErrorFactory() {
      #region initializations
      // A type that is already initialized, for example by an earlier entry's own constructor, is
      // not run again, so each listed position is the latest point at which that type gets
      // initialized.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioSummaryErrors.Units.ScenarioSummaryErrors).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioSummaryError.Units.ScenarioSummaryError).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioErrors.Units.ScenarioErrors).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioError.Units.ScenarioError).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADOInt).TypeHandle);
      diagRunClassConstructor();
      #endregion
    }

    public static void diagRunClassConstructor() {
      return;
    }
    /// <summary>
    /// Refers to TScenarioErrorFactory through a private static field.
    /// </summary>
    private static class IScenarioErrorFactory {
      private static TScenarioErrorFactory TScenarioErrorFactory;
    }
  }
}
