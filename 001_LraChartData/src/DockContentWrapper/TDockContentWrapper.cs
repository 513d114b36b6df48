/*
 * Hosts a VCL TForm inside a dockable WeifenLuo DockContent pane. Each VCLShow overload first lets
 * the docking library place the pane, then re-hosts the form in the pane's window handle and shows
 * and focuses it. Resizes, moves, help requests and key-downs on the pane are passed on to the
 * wrapped form. Disposing the pane clears the main form's active-graph reference, and the layout
 * persist string comes from TDockContentImagesForm.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DockContentImages;
using WeifenLuo.WinFormsUI.Docking;
using static MainUnitInf.Units.MainUnitInf;
using static VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds;

namespace DockContentWrapper
{
	[TUnitName("DockContentWrapper")]
	public partial class TDockContentWrapper : DockContent, IDisposable
	{
		internal TForm m_WrappedControl;

		protected internal bool Disposed_;

		internal void DoAfterVCLShow()
		{
			// Parent is cleared before ParentWindow is set, so the form is attached by raw window
			// handle and not as a VCL child control.
			WrappedControl.Parent = null;
			WrappedControl.ParentWindow = this.Handle.ToInt32();
			WrappedControl.Show();
			WrappedControl.SetFocus();
		}

		protected override void Dispose(bool disposing)
		{
			// Clear the main form's active-graph reference so it never points at a disposed pane
			// (not from the finalizer, which must not reach other objects).
			if (disposing && object.Equals(MainFormObj.ActiveGraph, this))
			{
				MainFormObj.ActiveGraph = null;
			}
			base.Dispose(disposing);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The WrappedControl setter accepts null, so the resize and move handlers check for
			// it.
			if (m_WrappedControl != null)
			{
				m_WrappedControl.Width = base.Width;
				m_WrappedControl.Height = (base.Height);
			}
			base.OnSizeChanged(e);
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			// Handle is read again on every move, so a visible form stays attached to the pane's
			// current window; hidden forms are left alone.
			if (m_WrappedControl != null && m_WrappedControl.Visible)
			{
				m_WrappedControl.ParentWindow = this.Handle.ToInt32();
				m_WrappedControl.Width = base.Width;
				m_WrappedControl.Height = (base.Height);
			}
			base.OnLocationChanged(e);
		}

		protected override void OnHelpRequested(HelpEventArgs e)
		{
			// A HelpContext of 0 means no topic, so the event passes to the base handler unmarked.
			if (WrappedControl != null && WrappedControl.HelpContext != 0)
			{
				Borland.Vcl.Units.Forms.Application.HelpCommand(1, (int)WrappedControl.HelpContext);
				e.Handled = true;
			}
			base.OnHelpRequested(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// The base handler runs first, then the form's VCL handler gets the converted key;
			// changes it makes to Key are not written back to e.
			if (WrappedControl != null && WrappedControl.OnKeyDown != null)
			{
				TShiftState Shift;
				ushort Key;
				KeyEventArgsToTKeyEvent(e, out Key, out Shift);
				WrappedControl.OnKeyDown.Invoke(this, ref Key, Shift);
			}
		}

		protected override string GetPersistString()
		{
			string result = TDockContentImagesForm.Instance.GetPersistString(this);
			return result;
		}

		public TDockContentWrapper(TForm WrappedControl)
		{
			m_WrappedControl = WrappedControl;
			m_WrappedControl.Align = TAlign.alNone;
			DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
			base.TabText = (WrappedControl.GetText());
		}

		public virtual void Dispose()
		{
			// The flag turns repeated calls into no-ops; the cast reaches Component.Dispose, which
			// runs the Dispose(bool) override with disposing true.
			if (!Disposed_)
			{
				((Component)this).Dispose();
				Disposed_ = true;
			}
		}

		[Browsable(false)]
		public TForm WrappedControl
		{
			get
			{
				TForm result = m_WrappedControl;
				return result;
			}
			set { m_WrappedControl = value; }
		}

		public void VCLShow(DockPanel ADockPanel)
		{
			this.Show(ADockPanel);
			DoAfterVCLShow();
		}

		public void VCLShow(DockPanel ADockPanel, DockState ADockState)
		{
			this.Show(ADockPanel, ADockState);
			DoAfterVCLShow();
		}

		public void VCLShow(DockPane PrevPane, DockAlignment Alignment, double Proportion)
		{
			this.Show(PrevPane, Alignment, Proportion);
			DoAfterVCLShow();
		}

		static TDockContentWrapper()
		{
			// Forces the unit class's static constructor to run before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(DockContentWrapper.Units.DockContentWrapper).TypeHandle);
		}
	}
}
