// Replaces the maker's Borland.Wrapper.* libraries (VCL controls that host .NET controls on VCL
// forms: TImpWebBrowserWrapper, TImpTreeListWrapper, TImpSQLSynEditWrapper, TImpOutputUIWrapperControl,
// TImpHelpAboutWrapper, TImpPropertiesPanel, TImpDockPanelOnForm, TImpTriStateTreeView,
// TImpRTSWrapper, TImpStiViewerControl) and the .NET wrapper controls they host
// (WebBrowserWrapperLib.Controls, TreeListWrapperLib.Controls, ...).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Vcl;

namespace WebBrowserWrapperLib.Controls
{
    /// <summary>The .NET control that holds the web browser.</summary>
    public class WebBrowserWrapper : UserControl
    {
        public readonly AxInterop.SHDocVw.AxWebBrowser WebBrowser = new AxInterop.SHDocVw.AxWebBrowser { Dock = DockStyle.Fill };
        public WebBrowserWrapper() { Controls.Add(WebBrowser); }
        public AxInterop.SHDocVw.AxWebBrowser GetWebBrowser() { return WebBrowser; }
    }
}

namespace TreeListWrapperLib.Controls
{
    /// <summary>The .NET control that holds the tree list.</summary>
    public class TreeListWrapper : UserControl
    {
        public readonly DevExpress.XtraTreeList.TreeList TreeList = new DevExpress.XtraTreeList.TreeList { Dock = DockStyle.Fill };
        public bool RowNavigationWithArrows;
        public TreeListWrapper() { Controls.Add(TreeList); TreeList.KeyDown += (s, e) => { if (!RowNavigationWithArrows && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)) e.Handled = true; }; }
        public DevExpress.XtraTreeList.TreeList GetTreeList() { return TreeList; }
    }
}

namespace SQLSynEditWrapperLib.Controls
{
    public class SQLSynEditWrapper : UserControl
    {
        public readonly AxInterop.SQLSynEditProj1.AxSQLSynEdit SQLSynEdit = new AxInterop.SQLSynEditProj1.AxSQLSynEdit { Dock = DockStyle.Fill };
        public SQLSynEditWrapper() { Controls.Add(SQLSynEdit); }
        public AxInterop.SQLSynEditProj1.AxSQLSynEdit GetSQLSynEdit() { return SQLSynEdit; }
    }
}

namespace OutputUIWrapperLib.Controls
{
    public class OutputUIWrapperControl : UserControl
    {
        public readonly AxInterop.OutputUIProj1.AxOutputUI OutputUI = new AxInterop.OutputUIProj1.AxOutputUI { Dock = DockStyle.Fill };
        public OutputUIWrapperControl() { Controls.Add(OutputUI); }
        public AxInterop.OutputUIProj1.AxOutputUI GetOutputUI() { return OutputUI; }
    }
}

namespace HelpAboutWrapperLib.Controls
{
    public class HelpAboutWrapper : UserControl
    {
        public readonly AxInterop.MIHelpAboutProj1.AxMIHelpAbout HelpAbout = new AxInterop.MIHelpAboutProj1.AxMIHelpAbout { Dock = DockStyle.Fill };
        public HelpAboutWrapper() { Controls.Add(HelpAbout); }
        public AxInterop.MIHelpAboutProj1.AxMIHelpAbout GetMIHelpAbout() { return HelpAbout; }
    }
}

namespace DockPanelWrapperLib.Controls
{
    public class DockPanelWrapper : UserControl
    {
        public readonly WeifenLuo.WinFormsUI.Docking.DockPanel DockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel { Dock = DockStyle.Fill };
        public DockPanelWrapper() { Controls.Add(DockPanel); }
    }
}

namespace IndeterminateProgressBarWrapperLib.Controls
{
    /// <summary>A progress bar that runs without a known end (marquee).</summary>
    public class IndeterminateProgressBarWrapper : UserControl
    {
        public readonly ProgressBar Bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
        public IndeterminateProgressBarWrapper() { Controls.Add(Bar); }
    }
}

namespace Borland.Wrapper
{
    /// <summary>A VCL control that shows a .NET control. Made with a VCL control as owner, it is
    /// placed on it (as the wrappers are).</summary>
    public class TImpNetControl : TNetControlContainer
    {
        public TImpNetControl(Component AOwner, Control AHosted) : base(AOwner) { HostedControl = AHosted; TWinControl P = AOwner as TWinControl; if (P != null) Parent = P; }
        /// <summary>Places the control on the window with this handle.</summary>
        public IntPtr ParentWindow
        {
            get { return FControl.Parent == null ? IntPtr.Zero : FControl.Parent.Handle; }
            // Control.FromHandle gives null for a window that is not a WinForms control, and this
            // stub then ignores the value. In the VCL, ParentWindow makes the control a child of
            // any window handle.
            set { Control P = Control.FromHandle(value); if (P != null) { FControl.Parent = P; FControl.BringToFront(); } }
        }
        /// <summary>
        /// A plain field that nothing in this stub reads; in the VCL, setting DoubleBuffered on a
        /// windowed control makes it paint through an off-screen bitmap to avoid flicker.
        /// </summary>
        public bool DoubleBuffered;
        /// <summary>The hosted .NET control.</summary>
        public Control Control { get { return HostedControl; } }
    }

    /// <summary>Hosts a TriStateTreeView.</summary>
    public class TImpTriStateTreeView : TImpNetControl
    {
        public TImpTriStateTreeView(Component AOwner) : base(AOwner, new SIL.FieldWorks.Common.Controls.TriStateTreeView()) { }
    }
}

namespace Borland.Wrapper.WebBrowserWrapperLib
{
    public class TImpWebBrowserWrapper : Borland.Wrapper.TImpNetControl
    {
        public TImpWebBrowserWrapper(Component AOwner) : base(AOwner, new global::WebBrowserWrapperLib.Controls.WebBrowserWrapper()) { }
        public global::WebBrowserWrapperLib.Controls.WebBrowserWrapper WebBrowserWrapper { get { return (global::WebBrowserWrapperLib.Controls.WebBrowserWrapper)HostedControl; } }
        public AxInterop.SHDocVw.AxWebBrowser GetWebBrowser() { return WebBrowserWrapper.WebBrowser; }
    }
}
namespace Borland.Wrapper.WebBrowserWrapperLib.Units { public static class WebBrowserWrapper { } }

namespace Borland.Wrapper.TreeListWrapperLib
{
    public class TImpTreeListWrapper : Borland.Wrapper.TImpNetControl
    {
        public TImpTreeListWrapper(Component AOwner) : base(AOwner, new global::TreeListWrapperLib.Controls.TreeListWrapper()) { }
        public global::TreeListWrapperLib.Controls.TreeListWrapper TreeListWrapper { get { return (global::TreeListWrapperLib.Controls.TreeListWrapper)HostedControl; } }
        public DevExpress.XtraTreeList.TreeList GetTreeList() { return TreeListWrapper.TreeList; }
    }
}
namespace Borland.Wrapper.TreeListWrapperLib.Units { public static class TreeListWrapper { } }

namespace Borland.Wrapper.SQLSynEditWrapperLib
{
    public class TImpSQLSynEditWrapper : Borland.Wrapper.TImpNetControl
    {
        public TImpSQLSynEditWrapper(Component AOwner) : base(AOwner, new global::SQLSynEditWrapperLib.Controls.SQLSynEditWrapper()) { }
        public AxInterop.SQLSynEditProj1.AxSQLSynEdit GetSQLSynEdit() { return ((global::SQLSynEditWrapperLib.Controls.SQLSynEditWrapper)HostedControl).SQLSynEdit; }
    }
}
namespace Borland.Wrapper.SQLSynEditWrapperLib.Units { public static class SQLSynEditWrapper { } }

namespace Borland.Wrapper.OutputUIWrapperLib
{
    public class TImpOutputUIWrapperControl : Borland.Wrapper.TImpNetControl
    {
        public TImpOutputUIWrapperControl(Component AOwner) : base(AOwner, new global::OutputUIWrapperLib.Controls.OutputUIWrapperControl()) { }
        public global::OutputUIWrapperLib.Controls.OutputUIWrapperControl OutputUIWrapperControl { get { return (global::OutputUIWrapperLib.Controls.OutputUIWrapperControl)HostedControl; } }
        public AxInterop.OutputUIProj1.AxOutputUI GetOutputUI() { return OutputUIWrapperControl.OutputUI; }
    }
}
namespace Borland.Wrapper.OutputUIWrapperLib.Units { public static class OutputUIWrapperControl { } }

namespace Borland.Wrapper.HelpAboutWrapperLib
{
    public class TImpHelpAboutWrapper : Borland.Wrapper.TImpNetControl
    {
        public TImpHelpAboutWrapper(Component AOwner) : base(AOwner, new global::HelpAboutWrapperLib.Controls.HelpAboutWrapper()) { Align = TAlign.alClient; }
        public AxInterop.MIHelpAboutProj1.AxMIHelpAbout GetMIHelpAbout() { return ((global::HelpAboutWrapperLib.Controls.HelpAboutWrapper)HostedControl).HelpAbout; }
    }
}
namespace Borland.Wrapper.HelpAboutWrapperLib.Units { public static class HelpAboutWrapper { } }

namespace Borland.Wrapper.PropertiesLib
{
    /// <summary>A properties panel: shows the properties of the selected object.</summary>
    public class TImpPropertiesPanel : Borland.Wrapper.TImpNetControl
    {
        public TImpPropertiesPanel(Component AOwner) : base(AOwner, new PropertyGrid { ToolbarVisible = false, HelpVisible = true }) { }
        PropertyGrid Grid { get { return (PropertyGrid)HostedControl; } }
        public void SetSelectedObject(object AObject) { Grid.SelectedObject = AObject; }
        public object GetSelectedObject() { return Grid.SelectedObject; }
        /// <summary>The selected property as "Name: value", or "" when none is selected.</summary>
        public string GetSelectedText()
        {
            GridItem I = Grid.SelectedGridItem;
            if (I == null || I.PropertyDescriptor == null) return "";
            return I.Label + ": " + Convert.ToString(I.Value);
        }
    }
}
namespace Borland.Wrapper.PropertiesLib.Units { public static class PropertiesPanel { } }

namespace Borland.Wrapper.DockPanelWrapperLib
{
    /// <summary>A docking panel (DockPanelSuite) on a VCL form.</summary>
    public class TImpDockPanelOnForm : Borland.Wrapper.TImpNetControl
    {
        public TImpDockPanelOnForm(Component AOwner) : base(AOwner, new global::DockPanelWrapperLib.Controls.DockPanelWrapper()) { }
        public WeifenLuo.WinFormsUI.Docking.DockPanel DockPanel { get { return ((global::DockPanelWrapperLib.Controls.DockPanelWrapper)HostedControl).DockPanel; } }
        public WeifenLuo.WinFormsUI.Docking.DockPanel GetDockPanel() { return DockPanel; }
    }
}

namespace Borland.Wrapper.IndeterminateProgressBarWrapperLib
{
    public class TImpIndeterminateProgressBarWrapper : Borland.Wrapper.TImpNetControl
    {
        public TImpIndeterminateProgressBarWrapper(Component AOwner) : base(AOwner, new global::IndeterminateProgressBarWrapperLib.Controls.IndeterminateProgressBarWrapper()) { }
    }
}
namespace Borland.Wrapper.IndeterminateProgressBarWrapperLib.Units { public static class IndeterminateProgressBarWrapper { } }

namespace Borland.Wrapper.RTSWrapperLib
{
    /// <summary>Hosts the run-time-settings dialog control.</summary>
    public class TImpRTSWrapper : Borland.Wrapper.TImpNetControl
    {
        public TImpRTSWrapper(Component AOwner) : base(AOwner, new AxInterop.RTSXDLGLib.AxAltRtsDlg1()) { }
        public AxInterop.RTSXDLGLib.AxAltRtsDlg1 GetRtsDlg1() { return (AxInterop.RTSXDLGLib.AxAltRtsDlg1)HostedControl; }
    }
}
namespace Borland.Wrapper.RTSWrapperLib.Units { public static class RTSWrapper { } }

namespace Borland.Wrapper.Stimulsoft.Report.Viewer
{
    /// <summary>Hosts the report viewer; the viewer's toolbar settings are kept.</summary>
    public class TImpStiViewerControl : Borland.Wrapper.TImpNetControl
    {
        public bool ShowOpen = true, ShowCloseButton = true, ShowSaveDocumentFile = true, ShowSendEMail = true, ShowPageNew = true, ShowPageDelete = true,
            ShowPageDesign = true, ShowBookmarksPanel = true, ThumbsPanelEnabled = true, ShowDotMatrixModeButton = true, ShowViewModeContinuous = true;
        bool FBookmarks, FThumbs;
        public TImpStiViewerControl(Component AOwner) : base(AOwner, new global::Stimulsoft.Report.Viewer.StiViewerControl()) { }
        public global::Stimulsoft.Report.Viewer.StiViewerControl StiViewerControl { get { return (global::Stimulsoft.Report.Viewer.StiViewerControl)HostedControl; } }
        public global::Stimulsoft.Report.StiReport Report { get { return StiViewerControl.Report; } set { StiViewerControl.Report = value; } }
        public global::Stimulsoft.Report.Viewer.StiPageViewMode PageViewMode { get { return StiViewerControl.PageViewMode; } set { StiViewerControl.PageViewMode = value; } }
        public global::Stimulsoft.Report.StiGuiStyle Style;
        public void ApplyStyle(global::Stimulsoft.Report.StiGuiStyle AStyle) { Style = AStyle; }
        /// <summary>The viewer's texts are English already.</summary>
        public void Localize() { }
        public void SetBookmarksButtonChecked(bool Value) { FBookmarks = Value; }
        public void SetThumbsButtonChecked(bool Value) { FThumbs = Value; }
        public void SetZoomPageWidth() { }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The unit class of Borland.Vcl.NetControlWrapper (the VCL host of .NET controls; see Borland.Wrapper.TImpNetControl).</summary>
    public static class NetControlWrapper { }
}
