namespace UIInfoMsr
{
   using Borland.Delphi;

  /// <summary>
  /// Monitoring UI info type; it declares no members here.
  /// </summary>
  [Borland.Delphi.TUnitName("UIInfoMsr")]
  public partial class TUIInfo
  {

  }

}
