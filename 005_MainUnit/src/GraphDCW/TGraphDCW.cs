/*
 * Wraps a docked graph window, keeps a shared count of these wrappers, and hands closing over to
 * the main form. The constructor sets the allowed dock areas, then raises and logs the count.
 * OnClosing asks the main form to confirm the delete and cancels the close if it is refused, then
 * lowers and logs the count. OnClosed calls the main form's DoAfterDelete with this wrapper once
 * the base close has run.
 */
using Borland.Delphi;

namespace GraphDCW
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using DockContentWrapper;
    using LogUtils;
    using System;
    using System.ComponentModel;
    using WeifenLuo.WinFormsUI;

    public partial class TGraphDCW : TDockContentWrapper
    {
        protected override void OnClosing(CancelEventArgs e)
        {
            // Brings this window forward before the confirmation prompt is shown.
            Activate();

            if (!MainUnit.Units.MainUnit.MainForm.ConfirmDelete())
            {
                // Setting Cancel stops the close, so OnClosed and DoAfterDelete do not run for
                // this attempt.
                e.Cancel = true;
            }

            GraphDCW.Units.GraphDCW.TGraphDCW_Count--;
            TLog.Log(TLog.MetaTLog.Instance, "closing TGraphDCW, count = " + SysUtils.IntToStr(GraphDCW.Units.GraphDCW.TGraphDCW_Count));

            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // The base close runs first, so DoAfterDelete sees the tab already closed.
            base.OnClosed(e);
            MainUnit.Units.MainUnit.MainForm.DoAfterDelete(this);
        }

        public TGraphDCW(TForm WrappedControl)
            : base(WrappedControl)
        {
            // Lets the window float, dock to any of the four edges, or sit as a document tab.
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom | WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            GraphDCW.Units.GraphDCW.TGraphDCW_Count++;
            TLog.Log(TLog.MetaTLog.Instance, "create TGraphDCW, count = " + SysUtils.IntToStr(GraphDCW.Units.GraphDCW.TGraphDCW_Count));
        }
    }
}
