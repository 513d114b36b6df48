namespace Analysis.Services.Units {
  public sealed class AssemblyInfo {
    static AssemblyInfo() {
      #region initializations
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfoConstants.Units.AssemblyInfoConstants).TypeHandle);
      diagRunClassConstructor();
      #endregion
    }

    public static void diagRunClassConstructor() {
      return;
    }
  }
}
