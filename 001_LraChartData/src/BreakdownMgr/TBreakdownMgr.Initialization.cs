namespace BreakdownMgr
{
   using Borland.Delphi;

  [Borland.Delphi.TUnitName("BreakdownMgr")]
  public partial class TBreakdownMgr : System.IDisposable
  {
    /// <summary>
    /// The measurement units this one uses register their kinds' data creators when initialized
    /// (as Delphi initializes a unit's used units first), so the session tree loads its items' data.
    /// </summary>
    static TBreakdownMgr()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EEMsrInfo.Units.J2EEMsrInfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SARMMsrInfo.Units.SARMMsrInfo).TypeHandle);
    }
  }

}
