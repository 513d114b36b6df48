namespace LoaderCallBacksImpl
{
   using Borland.Delphi;

  [Borland.Delphi.TUnitName("LoaderCallBacksImpl")]
  public partial class TLoaderCallBack : LoaderCallbacksInfs.ILoaderCallbacks
  {
  }

}
