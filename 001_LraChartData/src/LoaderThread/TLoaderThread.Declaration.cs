namespace LoaderThread
{
    using Borland.Delphi;
    using LraBaseClasses;
    using Borland.Vcl;

    /// <summary>
    /// Summary description for LoaderThread.
    /// </summary>
    [Borland.Delphi.TUnitName("LoaderThread")]
    public partial class TLoaderThread : TBaseSyncThread
    {

    }
}
