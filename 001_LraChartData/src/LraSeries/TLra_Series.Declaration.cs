namespace LraSeries
{
   using Borland.Delphi;

  /// <summary>
  /// A single series, inheriting its value storage from TLra_ValuesData.
  /// </summary>
  [Borland.Delphi.TUnitName("LraSeries")]
  public partial class TLra_Series : ValuesData.TLra_ValuesData
  {
  }

}
