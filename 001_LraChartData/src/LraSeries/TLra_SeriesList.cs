namespace LraSeries
{
   using Borland.Delphi;
  using Borland.Vcl;

  /// <summary>
  /// Series list built on TObjectList, declared in the LraSeries unit.
  /// </summary>
  [Borland.Delphi.TUnitName("LraSeries")]
  public partial class TLra_SeriesList : Borland.Vcl.TObjectList
  {
  }

}
