using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace MainUnit
{
	/// <summary>
	/// The main window's dock panel theme. DockPanelSuite 3.1 ships no public theme (its themes
	/// are separate packages) and its built-in default draws neither document tabs nor pane
	/// captions; this theme takes the built-in parts and adds plain tabs and captions, so the
	/// docked views can be picked. Panes are moved through the Windows menu and the layouts,
	/// not by dragging.
	/// </summary>
	public class TMainDockTheme : ThemeBase
	{
		/// <summary>Raised with the content whose tab the user picked: DockPanelSuite's focus tracking, which
		/// raises the dock panel's ActiveDocumentChanged, does not run under Mono.</summary>
		public event System.EventHandler TabPicked;

		public TMainDockTheme()
		{
			DockPanelExtender Default = new DockPanel().Theme.Extender;
			Extender.AutoHideStripFactory = Default.AutoHideStripFactory;
			Extender.AutoHideWindowFactory = Default.AutoHideWindowFactory;
			Extender.WindowSplitterControlFactory = Default.WindowSplitterControlFactory;
			Extender.DockWindowFactory = Default.DockWindowFactory;
			Extender.DockPaneSplitterControlFactory = Default.DockPaneSplitterControlFactory;
			Extender.DockIndicatorFactory = Default.DockIndicatorFactory;
			Extender.DockOutlineFactory = Default.DockOutlineFactory;
			Extender.PaneIndicatorFactory = Default.PaneIndicatorFactory;
			Extender.PanelIndicatorFactory = Default.PanelIndicatorFactory;
			Extender.DockPaneStripFactory = new TStripFactory(this);
			Extender.DockPaneCaptionFactory = new TCaptionFactory();
		}

		class TStripFactory : DockPanelExtender.IDockPaneStripFactory
		{
			readonly TMainDockTheme Theme;
			public TStripFactory(TMainDockTheme ATheme) { Theme = ATheme; }
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new TStrip(pane, Theme); }
		}

		class TCaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
		{
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new TCaption(pane); }
		}

		/// <summary>One tab a content, side by side, each as wide as its text.</summary>
		class TStrip : DockPaneStripBase
		{
			readonly TMainDockTheme Theme;
			public TStrip(DockPane pane, TMainDockTheme ATheme) : base(pane) { Theme = ATheme; ResizeRedraw = true; }

			protected override int MeasureHeight() { return Font.Height + 8; }

			protected override void EnsureTabVisible(IDockContent content) { }

			Rectangle TabRect(int Index)
			{
				int X = 0;
				using (Graphics G = CreateGraphics())
					for (int I = 0; I <= Index && I < Tabs.Count; I++)
					{
						int W = (int)G.MeasureString(Tabs[I].Content.DockHandler.TabText ?? "", Font).Width + 16;
						if (I == Index) return new Rectangle(X, 0, W, Height);
						X += W;
					}
				return Rectangle.Empty;
			}

			protected override Rectangle GetTabBounds(Tab tab) { return TabRect(Tabs.IndexOf(tab)); }

			protected override int HitTest(Point point)
			{
				for (int I = 0; I < Tabs.Count; I++)
					if (TabRect(I).Contains(point)) return I;
				return -1;
			}

			public override GraphicsPath GetOutline(int index)
			{
				GraphicsPath Path = new GraphicsPath();
				Path.AddRectangle(RectangleToScreen(TabRect(index)));
				return Path;
			}

			protected override void OnRefreshChanges() { Invalidate(); }

			protected override void OnMouseDown(MouseEventArgs e)
			{
				int I = HitTest(e.Location);
				if (I >= 0 && e.Button == MouseButtons.Left)
				{
					DockPane.ActiveContent = Tabs[I].Content;
					Theme.TabPicked?.Invoke(Tabs[I].Content, System.EventArgs.Empty);
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.Control);
				for (int I = 0; I < Tabs.Count; I++)
				{
					Rectangle R = TabRect(I);
					bool Active = Tabs[I].Content == DockPane.ActiveContent;
					e.Graphics.FillRectangle(Active ? SystemBrushes.Window : SystemBrushes.Control, R);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, R.X, R.Y, R.Width - 1, R.Height - 1);
					TextRenderer.DrawText(e.Graphics, Tabs[I].Content.DockHandler.TabText, Font, R, SystemColors.ControlText);
				}
			}
		}

		/// <summary>The pane's active content's text on a title bar; a click activates the pane.</summary>
		class TCaption : DockPaneCaptionBase
		{
			public TCaption(DockPane pane) : base(pane) { ResizeRedraw = true; }

			protected override int MeasureHeight() { return Font.Height + 6; }

			protected override void OnRefreshChanges() { Invalidate(); }

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (DockPane.ActiveContent != null)
					DockPane.ActiveContent.DockHandler.Activate();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.FillRectangle(DockPane.IsActivated ? SystemBrushes.ActiveCaption : SystemBrushes.InactiveCaption, ClientRectangle);
				string Text = DockPane.CaptionText;
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, DockPane.IsActivated ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			}
		}
	}
}
