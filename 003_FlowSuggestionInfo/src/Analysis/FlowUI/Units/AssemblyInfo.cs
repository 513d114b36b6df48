namespace Analysis.FlowUI.Units {
  public sealed class AssemblyInfo {
    static AssemblyInfo() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AssemblyInfoConstants.Units.AssemblyInfoConstants).TypeHandle);
    }
  }
}
