/*
 * Keeps the dock panel's panes together: it holds one wrapper per pane, names each with a persist
 * string for saving and restoring layouts, gives tabs and Windows-menu entries their icons, and
 * brings a pane forward when its menu entry is picked. CreateInstance makes a single shared
 * instance bound to the dock panel, and Instance returns it. FormCreate must run before the icon
 * and layout work, since it creates the logger and the converted image list. The nine pane
 * wrappers must be assigned before InitPersistStrings and InitIcons, and InitIcons must run before
 * InitWindowsMenu. Layouts go through the panel's XML save and load, with DeserializeDockContent
 * mapping stored names back to the same wrapper objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Borland.Vcl;
using Lra_Functions.Units;
using Borland.Delphi.Units;

namespace DockContentImages
{
    [Borland.Delphi.TUnitName("DockContentImages")]
    public class TDockContentImagesForm : Borland.Vcl.TForm
    {
        /// <summary>
        /// Design-time image list; CreateMenuItem draws menu bitmaps from it by index, and
        /// FormCreate converts it into m_ImageList for the tab icons.
        /// </summary>
        public Borland.Vcl.TImageList ImageList1;
        internal WeifenLuo.WinFormsUI.Docking.DockPanel m_DockPanel;
        internal System.Windows.Forms.ImageList m_ImageList;
        /// <summary>
        /// Wrapper to persist-string map filled by InitPersistStrings; m_PersistStringToDCW is its
        /// exact inverse. Its keys are also the set of panes that LoadLayout detaches and
        /// reattaches.
        /// </summary>
        internal System.Collections.Hashtable m_DCWToPersistString;
        internal System.Collections.Hashtable m_PersistStringToDCW;
        /// <summary>
        /// Wrapper to image index, filled by InitIcons; it stays null until then, so CreateMenuItem
        /// throws if it is called first.
        /// </summary>
        internal System.Collections.Hashtable m_DCWToIcon;
        internal DockContentWrapper.TDockContentWrapper m_dcwBreakdownUITreeForm;
        internal DockContentWrapper.TDockContentWrapper m_dcwGraphsTreeViewForm;
        internal DockContentWrapper.TDockContentWrapper m_dcwLegendView;
        internal DockContentWrapper.TDockContentWrapper m_dcwAlertsView;
        internal DockContentWrapper.TDockContentWrapper m_dcwDescView;
        internal DockContentWrapper.TDockContentWrapper m_dcwNotesView;
        internal DockContentWrapper.TDockContentWrapper m_dcwGridView;
        internal DockContentWrapper.TDockContentWrapper m_dcwRawData;
        internal DockContentWrapper.TDockContentWrapper m_dcwErrorsView;
        internal DockContentWrapper.TDockContentWrapper m_dcwSummary;
        /// <summary>
        /// The start page has no persist string, so saved layouts never name it; LoadLayout shows
        /// it again itself after a load.
        /// </summary>
        internal DockContentWrapper.TDockContentWrapper m_dcwStartPage;
        internal PCLoggerFactory.TPCLoggerSingleton m_logger;

        public TDockContentImagesForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public void FormDestroy(System.Object Sender)
        {
            // m_ImageList is created in FormCreate, so this relies on FormCreate having run.
            m_ImageList.Dispose();
        }

        public void FormCreate(System.Object Sender)
        {
            m_logger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            // Tab icons need a WinForms image list, so the design-time list is converted once
            // here; SetIcon reads only this copy.
            m_ImageList = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.TImageListToImageList(ImageList1);
        }

        /// <summary>
        /// Builds one Windows-menu entry. The caption and help context come from the wrapper, and
        /// the wrapper itself is stored in Tag so MenuItemClicked can find the pane again. A pane
        /// with an index in m_DCWToIcon gets its bitmap drawn from ImageList1 at that index; any
        /// other pane gets its own Icon converted instead.
        /// </summary>
        internal Borland.Vcl.TMenuItem CreateMenuItem(DockContentWrapper.TDockContentWrapper dcwControl)
        {
            Borland.Vcl.TMenuItem result = new Borland.Vcl.TMenuItem(this);
            result.Caption = dcwControl.TabText;
            result.HelpContext = dcwControl.WrappedControl.HelpContext;
            result.OnClick = MenuItemClicked;
            result.Tag = dcwControl;
            if (m_DCWToIcon.ContainsKey(dcwControl))
            {
                ImageList1.GetBitmap((int) m_DCWToIcon[dcwControl], result.Bitmap);

            }
            else
            {
                result.Bitmap = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.IconToTBitmap(dcwControl.Icon);
            }
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public static TDockContentImagesForm Instance
        {
            get
            {
                // Null until CreateInstance has run.
                return DockContentImages.Units.DockContentImages.m_DockContentImagesFormInstance;
            }
        }

        public static TDockContentImagesForm CreateInstance(WeifenLuo.WinFormsUI.Docking.DockPanel ADockPanel)
        {
            // Each call replaces the shared instance with a new form that has no owner.
            DockContentImages.Units.DockContentImages.m_DockContentImagesFormInstance = new TDockContentImagesForm(null);
            DockContentImages.Units.DockContentImages.m_DockContentImagesFormInstance.m_DockPanel = ADockPanel;
            return DockContentImages.Units.DockContentImages.m_DockContentImagesFormInstance;
        }

        public void SaveLayout(string LayoutFileName)
        {
            // A layout file held open elsewhere is not written; the failure is only logged and the
            // method returns.
            if (Lra_Functions.Units.Lra_Functions.IsFileInUse(LayoutFileName))
            {
                m_logger.Log(RCW_PCLogger.LogLevel.LogError, "TDockContentImagesForm.SaveLayout: Unable to save layout to file: " + LayoutFileName + "; file in use.", "", -1);
                return;
            }
            m_DockPanel.SaveAsXml(LayoutFileName);
        }

        public void LoadLayout(string LayoutFileName)
        {
            // A missing file is logged, and the current layout stays unchanged.
            if (!Borland.Vcl.Units.SysUtils.FileExists(LayoutFileName))
            {
                m_logger.Log(RCW_PCLogger.LogLevel.LogError, "TDockContentImagesForm.LoadLayout: Unable to load layout from file: " + LayoutFileName + "; file not found.", "", -1);
                return;
            }

            // The current layout is saved to a temporary file first, so it can be read back if
            // loading the new file throws.
            string StoredLayoutDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
            string StoredLayoutFileName = Lra_Functions.Units.Lra_Functions.GetTempFileName(StoredLayoutDir, "templayout");

            // Layout stays suspended for the whole swap and is resumed in finally, so the panel
            // does not lay out again while panes are detached and redocked.
            DockPanel.SuspendLayout();
            try
            {

                try
                {
                    m_DockPanel.SaveAsXml(StoredLayoutFileName);
                    // Every registered pane and the start page are detached from the panel, so it
                    // holds none of them when the file is read. DeserializeDockContent then hands
                    // the same wrappers back by persist string.
                    IEnumerator enum2 = m_DCWToPersistString.Keys.GetEnumerator();
                    while (enum2.MoveNext())
                    {
                        (enum2.Current as DockContentWrapper.TDockContentWrapper).DockHandler.DockPanel = null;
                    }
                    if (dcwStartPage != null)
                    {
                        dcwStartPage.DockHandler.DockPanel = null;
                    }
                    m_DockPanel.LoadFromXml(LayoutFileName, DeserializeDockContent);
                    // After the load, each registered pane is bound to the panel again, including
                    // any pane the file did not name.
                    enum2 = m_DCWToPersistString.Keys.GetEnumerator();
                    while (enum2.MoveNext())
                    {
                        (enum2.Current as DockContentWrapper.TDockContentWrapper).DockHandler.DockPanel = m_DockPanel;
                    }
                    // The start page is never in the file, so it is shown and focused explicitly.
                    if (dcwStartPage != null)
                    {
                        dcwStartPage.Show(m_DockPanel);
                        dcwStartPage.Focus();
                    }
                }
                catch (System.Exception E)
                {
                    m_logger.Log(RCW_PCLogger.LogLevel.LogError, "TDockContentImagesForm.LoadLayout: Failed to load layout from filename: " + LayoutFileName, E);
                    m_logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TDockContentImagesForm.LoadLayout: Trying to load stored layout from file: " + LayoutFileName, "", -1);
                    // Falls back to the layout saved at the start of the method. If this read also
                    // throws, the exception leaves the method after the finally block has run.
                    m_DockPanel.LoadFromXml(StoredLayoutFileName, DeserializeDockContent);
                }
            }
            finally
            {
                // The temporary copy is deleted whether or not the load succeeded.
                Borland.Vcl.Units.SysUtils.DeleteFile(StoredLayoutFileName);
                DockPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Replaces a pane's tab icon with image Index from m_ImageList. For example, with 12
        /// images, index 11 sets the icon and index 16 returns at once.
        /// </summary>
        public void SetIcon(DockContentWrapper.TDockContentWrapper dcwObject, int Index)
        {
            // The image list's pictures are not in the .dfm: a missing index keeps the pane's own icon (as VCL's GetBitmap draws nothing).
            if (Index >= m_ImageList.Images.Count) return;
            dcwObject.Icon = ImageToIcon(m_ImageList.Images[Index]);
        }

        /// <summary>
        /// Builds an Icon from a bitmap through an icon handle; the image must be a Bitmap, since
        /// the result of the cast is used directly.
        /// </summary>
        public Icon ImageToIcon(Image Image)
        {
            Icon result = Icon.FromHandle((Image as Bitmap).GetHicon());
            return result;
        }

        /// <summary>
        /// Gives each of the nine panes the name used for it in saved layout files, and builds the
        /// reverse map used for loading. All nine wrapper fields must be set first, because a null
        /// key makes the Hashtable indexer throw.
        /// </summary>
        public void InitPersistStrings()
        {
            // Strings must be unigue
            m_DCWToPersistString = new System.Collections.Hashtable();
            m_DCWToPersistString[m_dcwBreakdownUITreeForm] = "BreakdownTree";
            m_DCWToPersistString[m_dcwGraphsTreeViewForm] = "GraphTree";
            m_DCWToPersistString[m_dcwLegendView] = "Legend";
            m_DCWToPersistString[m_dcwAlertsView] = "Alerts";
            m_DCWToPersistString[m_dcwDescView] = "Desc";
            m_DCWToPersistString[m_dcwNotesView] = "Notes";
            m_DCWToPersistString[m_dcwGridView] = "Grid";
            m_DCWToPersistString[m_dcwRawData] = "RawData";
            m_DCWToPersistString[m_dcwErrorsView] = "Errors";

            m_PersistStringToDCW = new System.Collections.Hashtable();
            IDictionaryEnumerator enum3 = m_DCWToPersistString.GetEnumerator();
            while (enum3.MoveNext())
            {
                // Add throws ArgumentException if two panes share a name, so a duplicate stops
                // here instead of one pane silently replacing another.
                m_PersistStringToDCW.Add(enum3.Value, enum3.Key);
            }
        }

        /// <summary>
        /// Removes the menu's last entry, then appends one entry per registered pane, built by
        /// CreateMenuItem; InitIcons must have run first.
        /// </summary>
        public void InitWindowsMenu(Borland.Vcl.TMenuItem mnuWindows)
        {
            mnuWindows.Delete(mnuWindows.Count - 1);
            // The captions order must correspond to the items order in m_DCWToIcon
            mnuWindows.Add(CreateMenuItem(m_dcwBreakdownUITreeForm));
            mnuWindows.Add(CreateMenuItem(m_dcwGraphsTreeViewForm));
            mnuWindows.Add(CreateMenuItem(m_dcwLegendView));
            mnuWindows.Add(CreateMenuItem(m_dcwAlertsView));
            mnuWindows.Add(CreateMenuItem(m_dcwDescView));
            mnuWindows.Add(CreateMenuItem(m_dcwNotesView));
            mnuWindows.Add(CreateMenuItem(m_dcwGridView));
            mnuWindows.Add(CreateMenuItem(m_dcwRawData));
            mnuWindows.Add(CreateMenuItem(m_dcwErrorsView));
        }

        /// <summary>
        /// Brings the pane stored in the item's Tag to the front. An auto-hidden pane is also made
        /// the panel's active auto-hide content, so it slides out of its strip.
        /// </summary>
        public void MenuItemClicked(System.Object Sender)
        {
            Borland.Vcl.TMenuItem MenuItem = Sender as Borland.Vcl.TMenuItem;
            DockContentWrapper.TDockContentWrapper DCWForm = MenuItem.Tag as DockContentWrapper.TDockContentWrapper;
            DCWForm.Activate();
            if (DCWForm.Pane.IsAutoHide)
            {
                DockPanel.ActiveAutoHideContent = DCWForm;
            }
        }

        /// <summary>
        /// Assigns each pane an index into the image lists and applies it to the tab through
        /// SetIcon; CreateMenuItem later uses the same indices against ImageList1. For example, the
        /// grid pane gets 10, so its tab takes image 10 of m_ImageList if that list holds at least
        /// 11 images. Requires FormCreate to have run and all nine wrappers to be set.
        /// </summary>
        public void InitIcons()
        {
            m_DCWToIcon = new System.Collections.Hashtable();
            m_DCWToIcon[dcwLegendView] = 11;
            m_DCWToIcon[dcwAlertsView] = 15;
            m_DCWToIcon[dcwDescView] = 12;
            m_DCWToIcon[dcwNotesView] = 14;
            m_DCWToIcon[dcwGridView] = 10;
            m_DCWToIcon[dcwRawData] = 16;
            m_DCWToIcon[dcwGraphsTreeViewForm] = 17;
            m_DCWToIcon[dcwBreakdownUITreeForm] = 13;
            m_DCWToIcon[m_dcwErrorsView] = 9;

            // set tabs icons

            IDictionaryEnumerator enumerator = m_DCWToIcon.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SetIcon(enumerator.Key as DockContentWrapper.TDockContentWrapper, (int) enumerator.Value);
            };
        }

        /// <summary>
        /// Looks up the name a pane is saved under; an unregistered wrapper, such as the start
        /// page, gives null.
        /// </summary>
        public string GetPersistString(DockContentWrapper.TDockContentWrapper dcwControl)
        {
            string result;
            string PersistString = m_DCWToPersistString[dcwControl] as string;
            result = PersistString;
            return result;
        }

        /// <summary>
        /// Callback for the panel's XML load: it maps a stored name back to its wrapper, or to null
        /// for a name not in m_PersistStringToDCW. InitPersistStrings must have run before any
        /// load.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.IDockContent DeserializeDockContent(string PersistString)
        {
            DockContentWrapper.TDockContentWrapper DCWControl = m_PersistStringToDCW[PersistString] as DockContentWrapper.TDockContentWrapper;

            WeifenLuo.WinFormsUI.Docking.IDockContent result = DCWControl;
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public WeifenLuo.WinFormsUI.Docking.DockPanel DockPanel
        {
            get
            {
                WeifenLuo.WinFormsUI.Docking.DockPanel result = m_DockPanel;
                return result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwBreakdownUITreeForm
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwBreakdownUITreeForm;
                return result;
            }
            set
            {
                m_dcwBreakdownUITreeForm = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwGraphsTreeViewForm
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwGraphsTreeViewForm;
                return result;
            }
            set
            {
                m_dcwGraphsTreeViewForm = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwLegendView
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwLegendView;
                return result;
            }
            set
            {
                m_dcwLegendView = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwAlertsView
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwAlertsView;
                return result;
            }
            set
            {
                m_dcwAlertsView = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwDescView
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwDescView;
                return result;
            }
            set
            {
                m_dcwDescView = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwNotesView
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwNotesView;
                return result;
            }
            set
            {
                m_dcwNotesView = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwGridView
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwGridView;
                return result;
            }
            set
            {
                m_dcwGridView = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwRawData
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwRawData;
                return result;
            }
            set
            {
                m_dcwRawData = value;
            }
        }

        /// <summary>
        /// Held here only; the summary pane is not in the persist-string, icon or menu maps.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwSummary
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwSummary;
                return result;
            }
            set
            {
                m_dcwSummary = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwErrorsView
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwErrorsView;
                return result;
            }
            set
            {
                m_dcwErrorsView = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DockContentWrapper.TDockContentWrapper dcwStartPage
        {
            get
            {
                DockContentWrapper.TDockContentWrapper result = m_dcwStartPage;
                return result;
            }
            set
            {
                m_dcwStartPage = value;
            }
        }
    }

}
