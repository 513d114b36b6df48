namespace BreakdownMgr
{
   using Borland.Delphi;

  [Borland.Delphi.TUnitName("BreakdownMgr")]
  public partial class TBreakdownMgr : System.IDisposable
  {

  }

}
