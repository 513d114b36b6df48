/*
 * Shows chart templates grouped into section nodes of a tree, lets the user pick one, and opens it
 * as a view on the main form or just confirms the pick. FormCreate reads the memory limit and the
 * active-only filter from the UI settings INI, then BuildTree fills NodeTree from m_TemplateTree.
 * Each template node carries its TLra_ChartTemplate in Data, while section nodes carry none. Nodes
 * whose events have result data are drawn in blue through NodeTreeCustomDrawItem, which
 * CheckMemoryUsage detaches once the process uses too much memory. Handlers check
 * m_ControlsDisabled so they do nothing while OpenGraph is creating a view.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using LraChart;
using Borland.Delphi.Units;
using LraConfigUtils;
using MyIniFiles;

namespace LRTreeForm
{
    [global::Borland.Delphi.TUnitName("LRTreeForm")]
    public class TTreeForm : global::LraBaseForm.TAForm
    {
        public TPanel panTree;
        public global::TreeViewFix.TTreeViewFix NodeTree;
        public TLabel labSelectGraph;
        public TButton BtnHelp;
        public TTimer RepinTimer;
        public TCheckBox CheckBoxDisplayOnlyActive;
        public TButton btnOpen;
        public TButton btnClose;
        public TMemo memoDescription;
        public TLabel labGraphDescription;
        public TButton btnFilterAndOpen;
        public TPanel panBottom;
        public TPanel panDescr;
        public TPanel panTreeHeader;
        /// <summary>
        /// Supplies the section names and the templates under each section. Created in FormCreate
        /// and freed in FormDestroy.
        /// </summary>
        internal TLra_ChartTemplateTree m_TemplateTree;
        /// <summary>
        /// Names of the sections that hold at least one template with data. BuildTree refills it,
        /// and the custom draw handler looks section nodes up here by their text.
        /// </summary>
        internal TStringList m_ExitsDataNodes;
        internal bool m_SAmode;
        internal bool m_ExtMode;
        /// <summary>
        /// Set only while OpenGraph is creating a view. While it is true the click, key, selection
        /// and help handlers return without acting, so the tree cannot be rebuilt or reopened
        /// during creation.
        /// </summary>
        internal bool m_ControlsDisabled;
        /// <summary>
        /// Memory limit in MB for the process working set plus paged memory. A value of zero or
        /// less turns off data highlighting at once.
        /// </summary>
        internal int m_maxMemory;
        /// <summary>
        /// Set only for the duration of btnFilterAndOpenClick. OpenGraph copies it to the main form
        /// so CreateView shows the chart filter dialog.
        /// </summary>
        internal bool m_ForceChartFilterDialog;

        public TTreeForm(global::System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        public void FormCreate(global::System.Object Sender)
        {
            m_ForceChartFilterDialog = false;
            m_ControlsDisabled = false;
            m_SAmode = false;
            m_ExtMode = false;
            // Defaults stay in force when the settings INI file does not exist. The INI read below
            // uses the same 1500 MB fallback.
            m_maxMemory = 1500;
            m_ExitsDataNodes = new TStringList();
            m_TemplateTree = new TLra_ChartTemplateTree();

            String szINIPath = TConstUtil.Get_Ini_FileName(TConstUtil.TDefDir.UI_SETTINGS);
            if (global::Borland.Vcl.Units.SysUtils.FileExists(szINIPath))
            {
                TMyMemIniFile memIni = new TMyMemIniFile(szINIPath, false);
                try
                {
                    m_maxMemory = memIni.ReadInteger("UI Settings", "TreeMaxMem", 1500);
                    CheckBoxDisplayOnlyActive.Checked = memIni.ReadBool("GraphTree", "DisplayOnlyActive", true);
                }
                finally
                {
                    memIni.Free();
                }
            }
            // The memory check has to run before BuildTree, because building and painting call
            // HasData for every node while the custom draw handler is still attached.
            CheckMemoryUsage();
            BuildTree(CheckBoxDisplayOnlyActive.Checked);
        }

        public void NodeTreeChange(global::System.Object Sender, global::Borland.Vcl.TTreeNode Node)
        {
            if (!m_ControlsDisabled)
            {
                // Section nodes have null Data, so selecting a section clears the description and
                // disables both open buttons.
                TLra_ChartTemplate tmpTempl = NodeTree.Selected != null ? NodeTree.Selected.Data as TLra_ChartTemplate : null;
                if (tmpTempl != null)
                {
                    memoDescription.Text = tmpTempl.GetDescription();
                    btnOpen.Enabled = true;
                    btnFilterAndOpen.Enabled = true;
                }
                else
                {
                    memoDescription.Text = "";
                    btnOpen.Enabled = false;
                    btnFilterAndOpen.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Works in three modes. In SA mode it only confirms with mrOk. In Ext mode it confirms
        /// only when a template is selected. Otherwise it creates a view for the selected template
        /// from result 0 of the main form's ResultManager, then reselects that template by name.
        /// </summary>
        public void OpenGraph(global::System.Object Sender)
        {
            string sLastCreateTempl = null;


            if (!m_ControlsDisabled)
            {
                if (m_SAmode)
                {
                    ModalResult = global::Borland.Vcl.TModalResult.mrOk;
                }
                else if (m_ExtMode)
                {
                    if (SelectedGraph() != null)
                    {
                        ModalResult = global::Borland.Vcl.TModalResult.mrOk;
                    }
                }
                else
                {
                    // Nothing happens while the main form is blocked by a thread or this form is
                    // disabled. ModalResult is reset first so the form stays open until the
                    // attempt finishes.
                    if (MainUnit.Units.MainUnit.MainForm.BlockedByThread || !this.Enabled) return;
                    ModalResult = global::Borland.Vcl.TModalResult.mrNone;

                    int MaxResIndex = 1;

                    if (SelectedGraph() != null)
                    {
                        try
                        {
                            TLra_ChartTemplate chartTemplate = null;

                            Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crHourGlass;
                            // From here until the finally block, every guarded handler ignores
                            // input. The cursor shows the hourglass for the same span.
                            m_ControlsDisabled = true;
                            // MaxResIndex is fixed at 1, so the array holds exactly one result,
                            // filled from index 0 of the result manager.
                            LraResult.TLra_Result[] CurInpResults = new LraResult.TLra_Result[MaxResIndex < 0 ? 0 : MaxResIndex];
                            CurInpResults[MaxResIndex - 1] = MainUnit.Units.MainUnit.MainForm.ResultManager.GetResult(0);
                            if (MaxResIndex == 0)
                                Lra_Functions.Units.Lra_Functions.MyMessageBox(
                                    global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants),"LraConstants:SELECT_RESULT"), 
                                    Borland.Vcl.Units.Forms.Application.Title, 48);
                            else
                            {
                                try
                                {
                                    chartTemplate = SelectedGraph();
                                    MainUnit.Units.MainUnit.MainForm.OpenWorkSpace_IsInProgress = true;
                                    // Both main form flags are restored in the inner finally, so a
                                    // failing CreateView does not leave them set for later views.
                                    MainUnit.Units.MainUnit.MainForm.ForceChartFilterDialog = this.m_ForceChartFilterDialog;
                                    try
                                    {
                                        MainUnit.Units.MainUnit.MainForm.CreateView(chartTemplate, CurInpResults);
                                    }
                                    finally
                                    {
                                        MainUnit.Units.MainUnit.MainForm.OpenWorkSpace_IsInProgress = false;
                                        MainUnit.Units.MainUnit.MainForm.ForceChartFilterDialog = false;
                                    }
                                    sLastCreateTempl = chartTemplate.GetTemplateName();
                                }
                                catch (LraChartData.ELra_NoDataException eNoData)
                                {
                                    // If there is no data for the chart, the template's AddInfoStr
                                    // is cleared and the exception text is shown. The form then
                                    // still reaches the finally block below.
                                    if (chartTemplate != null)
                                        chartTemplate.AddInfoStr = "";
                                    Lra_Functions.Units.Lra_Functions.MyMessageBox(
                                        eNoData.Message,
                                        Borland.Vcl.Units.Forms.Application.Title, 64);
                                }
                            }
                            // sLastCreateTempl stays null when creation failed, so this
                            // reselection only finds the template after a successful CreateView.
                            this.GetTemlateByName(sLastCreateTempl);

                        }
                        finally
                        {
                            m_ControlsDisabled = false;
                            Borland.Vcl.Units.Forms.Screen.Cursor = Borland.Vcl.TCursor.crDefault;
                            // ModalResult is set to mrOk whether the view was created or not, so a
                            // modal form closes after any attempt that got this far.
                            this.ModalResult = global::Borland.Vcl.TModalResult.mrOk;
                        }
                    }
                }
            }
        }

        public void NodeTreeKeyPress(global::System.Object Sender, ref global::System.Char Key)
        {
            if (!m_ControlsDisabled)
            {
                // Enter opens the selected graph. Key is then set to zero so the tree view does
                // not handle the keystroke itself.
                if (Key == '\r')
                {
                    OpenGraph(this);
                    Key = '\0';
                }
            }
        }

        public void CallHelp(global::System.Object Sender)
        {
            if (!m_ControlsDisabled)
            {
                // Only template nodes below the root level have a template in Data. Section nodes
                // and an empty selection use the fixed help context instead.
                if (NodeTree.Selected != null && NodeTree.Selected.Level > 0)
                {
                    TTreeNode selNode = (TTreeNode)NodeTree.Selected;
                    int HelpCtx;
                    HelpCtx = (selNode.Data as TLra_ChartTemplate).HelpContext;
                    global::Borland.Vcl.Units.Forms.Application.HelpCommand(1, (ushort)HelpCtx);
                }
                else
                {
                    Borland.Vcl.Units.Forms.Application.HelpCommand(1, 519);
                }
            }
        }

        public void TreeFormKeyUp(global::System.Object Sender,
            ref global::System.UInt16 Key, global::Borland.Vcl.TShiftState Shift)
        {
            if (!m_ControlsDisabled)
            {
                // For key code 112, CallHelp is invoked with no sender, so it works from the
                // current tree selection.
                if (Key == 112)
                {
                    CallHelp(null);
                }
            }
        }

        public void NodeTreeKeyUp(global::System.Object Sender,
            ref global::System.UInt16 Key, global::Borland.Vcl.TShiftState Shift)
        {
            if (!m_ControlsDisabled)
            {
                // Forwards tree key-ups to the form handler, so the help key works while the tree
                // has focus.
                TreeFormKeyUp(Sender, ref Key, Shift);
            }
        }

        public void NodeTreeCustomDrawItem(global::Borland.Vcl.TCustomTreeView Sender,
            global::Borland.Vcl.TTreeNode Node, global::Borland.Vcl.TCustomDrawState State, ref global::System.Boolean DefaultDraw)
        {

            bool bHasData;

            // Template nodes ask the result manager directly. Section nodes rely on the names that
            // BuildTree recorded in m_ExitsDataNodes.
            if (Node.Data != null)
            {
                TLra_ChartTemplate tmpTempl = Node.Data as TLra_ChartTemplate;
                bHasData = HasData(tmpTempl.EventType, tmpTempl.EventName);
            }
            else
                bHasData = ((m_ExitsDataNodes.IndexOf(Node.Text)) != -1);

            // Blue is applied unless the state equals exactly selected plus focused. This keeps
            // the highlight colour off the focused selection.
            if (bHasData && State != (TCustomDrawState.cdsSelected | TCustomDrawState.cdsFocused))
            {
                Sender.Canvas.Font.Color = TColor.clBlue;
            }

        }

        /// <summary>
        /// Acts as a one-shot timer: the tree is repainted once, then the timer disables itself
        /// until it is enabled again.
        /// </summary>
        public void RepinTimerTimer(global::System.Object Sender)
        {
            NodeTree.Repaint();
            RepinTimer.Enabled = false;
        }

        /// <summary>
        /// Toggling the filter rebuilds the whole tree, which clears the current selection.
        /// </summary>
        public void CheckBoxDisplayOnlyActiveClick(global::System.Object Sender)
        {
            if (!m_ControlsDisabled)
            {
                BuildTree(CheckBoxDisplayOnlyActive.Checked);
            }
        }

        public void FormClose(global::System.Object Sender, ref global::Borland.Vcl.TCloseAction Action)
        {

            String szINIPath = TConstUtil.Get_Ini_FileName(TConstUtil.TDefDir.UI_SETTINGS);

            // Any failure while saving the filter setting is swallowed, so closing the form never
            // fails because of the INI file.
            try
            {
                TMyMemIniFile memIni = new TMyMemIniFile(szINIPath, false);
                try
                {
                    memIni.WriteBool("GraphTree", "DisplayOnlyActive", CheckBoxDisplayOnlyActive.Checked);
                }
                finally
                {
                    // UpdateFile runs inside finally, so the INI is written even if WriteBool
                    // throws, and before the object is freed.
                    memIni.UpdateFile();
                    memIni.Free();
                }
            }
            catch (Exception)
            {
            }
        }

        public void FormShow(global::System.Object Sender)
        {
            CheckMemoryUsage();
        }

        public void btnFilterAndOpenClick(global::System.Object Sender)
        {
            // The flag lives only for this one call. The finally block clears it even if OpenGraph
            // throws, so a later plain Open does not show the filter dialog.
            m_ForceChartFilterDialog = true;
            try
            {
                OpenGraph(Sender);
            }
            finally
            {
                m_ForceChartFilterDialog = false;
            }
        }

        public void FormDestroy(global::System.Object Sender)
        {
            m_TemplateTree.Free();
            m_ExitsDataNodes.Free();
        }

        /// <summary>
        /// Rebuilds the tree from scratch, adding a section only when its first template passes the
        /// filter. For example, if a section has three templates and only the second has data, then
        /// with IncludeOnlyActive true the section gets one child and its name goes into
        /// m_ExitsDataNodes. With IncludeOnlyActive false it gets all three children.
        /// </summary>
        internal void BuildTree(bool IncludeOnlyActive = true)
        {
            NodeTree.Items.Clear();
            m_ExitsDataNodes.Clear();

            TStringList sections = m_TemplateTree.GetTreeSections();
            TTreeNode sectionNode = null;

            for (int sectionIndex = 0; sectionIndex < sections.Count; sectionIndex++)
            {
                TLra_ChartTemplate[] templates = m_TemplateTree.GetNodes(sectionIndex);
                bool bSectionAdded = false;
                bool bSectionHasData = false;
                int templateCount = templates != null ? templates.Length : 0;

                for (int templateIndex = 0; templateIndex < templateCount; templateIndex++)
                {
                    TLra_ChartTemplate tmpTempl = templates[templateIndex];
                    if (tmpTempl != null)
                    {
                        bool bHasData = HasData(tmpTempl.EventType, tmpTempl.EventName);
                        if (!IncludeOnlyActive || bHasData)
                        {
                            // Creating the section node lazily means sections with no qualifying
                            // templates never appear.
                            if (!bSectionAdded)
                            {
                                sectionNode = NodeTree.Items.Add((TTreeNode)null, sections[sectionIndex]);
                                bSectionAdded = true;
                            }
                            // Each section name is recorded at most once, however many of its
                            // templates have data.
                            if (bHasData && !bSectionHasData)
                            {
                                m_ExitsDataNodes.Add(sections[sectionIndex]);
                                bSectionHasData = true;
                            }
                            NodeTree.Items.AddChildObject(sectionNode, tmpTempl.ChartTitle, tmpTempl);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the main form's result manager. It is called for every template while
        /// building and for every node on each custom draw.
        /// </summary>
        internal bool HasData(string inEventType, string inEventName)
        {
            return MainUnit.Units.MainUnit.MainForm.ResultManager.CheckIfDataExistForEventEx(inEventType, inEventName);
        }

        /// <summary>
        /// When a disable message arrives, the handler re-enables the window right away, so this
        /// form keeps accepting input when it would otherwise be disabled.
        /// </summary>
        [global::Borland.Delphi.MessageMethod(10)]
        public virtual void WMEnable(ref TWMEnable Message)
        {
            if (!(bool)Message.Enabled)
            {
                global::Borland.Vcl.Units.Windows.EnableWindow(Handle, (global::Borland.Delphi.LongBool)true);
            }
        }

        /// <summary>
        /// Detaches the custom draw handler, and so the blue data highlighting, when memory is too
        /// high or the limit is zero or less. Failures here are ignored, and the handler is never
        /// reattached.
        /// </summary>
        internal void CheckMemoryUsage()
        {
            try
            {
                if (m_maxMemory > 0)
                {
                    global::System.Diagnostics.Process currentProcess = global::System.Diagnostics.Process.GetCurrentProcess();
                    try
                    {
                        long workingSet = currentProcess.WorkingSet64;
                        long pagedMemory = currentProcess.PagedMemorySize64;
                        // Adds the working set and paged memory and converts the sum from bytes to
                        // MB. For example, 900 MB plus 700 MB gives 1600, which exceeds the
                        // default 1500, so highlighting is turned off.
                        int usedMemoryMB = (int)((workingSet + pagedMemory) / 1048576L);
                        if (usedMemoryMB > m_maxMemory)
                        {
                            NodeTree.OnCustomDrawItem = null;
                        }
                    }
                    finally
                    {
                        currentProcess.Dispose();
                    }
                }
                else
                {
                    NodeTree.OnCustomDrawItem = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scans every tree item in order and skips section nodes. It selects the first template
        /// whose name matches ordinally and returns it, or returns null if none matches.
        /// </summary>
        public TLra_ChartTemplate GetTemlateByName(string TemplateName)
        {
            TLra_ChartTemplate Result = null;
            for (int i = 0; i < NodeTree.Items.Count; i++)
            {
                if (NodeTree.Items[i].Data != null)
                {
                    TLra_ChartTemplate tmpTempl = NodeTree.Items[i].Data as TLra_ChartTemplate;
                    if (String.CompareOrdinal(tmpTempl.GetTemplateName(), TemplateName) == 0)
                    {
                        NodeTree.Items[i].Selected = true;
                        Result = tmpTempl;
                        break;
                    }
                }
            }
            return Result;
        }

        public TLra_ChartTemplate GetSelectedTemplate()
        {
            TLra_ChartTemplate Result = null;
            if (NodeTree.Selected != null && NodeTree.Selected.Data != null)
            {
                Result = NodeTree.Selected.Data as TLra_ChartTemplate;
            }
            return Result;
        }

        /// <summary>
        /// Besides setting the flag, this replaces the Open button caption with the resource
        /// string.
        /// </summary>
        public void SetSAMode(bool bSA)
        {
            m_SAmode = bSA;
            btnOpen.Caption = global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:ADD_GRAPH");
        }

        public void SetExtMode(bool aIsExtModeActive)
        {
            m_ExtMode = aIsExtModeActive;
        }

        /// <summary>
        /// Returns the same value as GetSelectedTemplate: null for no selection or a section node.
        /// </summary>
        public TLra_ChartTemplate SelectedGraph()
        {
            TLra_ChartTemplate Result;
            if (NodeTree.Selected != null && NodeTree.Selected.Data != null)
                Result = NodeTree.Selected.Data as TLra_ChartTemplate;
            else
                Result = null;
            return Result;
        }
    }
}
