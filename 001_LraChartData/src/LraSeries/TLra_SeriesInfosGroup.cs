namespace LraSeries
{
   using Borland.Delphi;

  /// <summary>
  /// Summary description for LraSeries.
  /// </summary>
  [Borland.Delphi.TUnitName("LraSeries")]
  public partial class TLra_SeriesInfosGroup : System.IDisposable
  {

  }

}
