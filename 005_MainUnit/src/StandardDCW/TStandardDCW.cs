/*
 * A dock-content wrapper for a form that is hidden, not closed, when its pane is closed.
 */
namespace StandardDCW
{
    #region Interface

    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using DockContentWrapper;
    using WeifenLuo.WinFormsUI;
    #endregion Interface

    #region Implementation

    /// <summary>
    /// Implementation of Pascal unit StandardDCW in file StandardDCW.pas.
    /// </summary>
    [TUnitName("StandardDCW")]
    public partial class TStandardDCW : TDockContentWrapper
    {
        public TStandardDCW(TForm WrappedControl) : base(WrappedControl)
        {
            // Set after the base constructor has run, so it replaces whatever the base wrapper
            // set.
            HideOnClose = true;
        }
    }
    #endregion Implementation
}
