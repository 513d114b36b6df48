/*
 * A dock-content wrapper for a form that can float, dock to any edge or sit in the document area,
 * and has no close button.
 */
namespace SummaryDCW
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
    /// Implementation of Pascal unit SummaryDCW in file SummaryDCW.pas.
    /// </summary>
    [TUnitName("SummaryDCW")]
    public class TSummaryDCW : TDockContentWrapper
    {
        public TSummaryDCW(TForm WrappedControl) : base(WrappedControl)
        {
            // Combines all six listed placements, so none is excluded. It is assigned after the
            // base constructor, so it replaces the base setting.
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight |
                WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom | WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            // Removes the pane's close button, so the pane offers no close control of its own.
            CloseButton = false;
        }
    }
    #endregion Implementation
}
