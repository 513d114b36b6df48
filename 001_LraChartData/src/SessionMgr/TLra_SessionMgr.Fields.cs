namespace SessionMgr
{
    using Borland.Delphi;
    using System;

    /// <summary>
    /// Summary description for SessionMgr.
    /// </summary>
    [Borland.Delphi.TUnitName("SessionMgr")]
    public partial class TLra_SessionMgr : System.IDisposable
    {
        internal LraResult.TLra_ResultMgr FResultMgr = null;
    }
}
