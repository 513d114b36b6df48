/*
 * Mirrors a chart's breakdown data tree in a tree view and turns node selections into breakdown or
 * show-only operations on the active chart form. SetDocument stores the chart and calls GetData.
 * GetData clears the view, rebuilds it through the recursive FillUIBranchFromDoc, and reselects
 * the node that matches the chart's current path ID filter (and event name filter, for
 * non-breakdown data). m_LastSelected is the shared state: the popup-menu update methods read it
 * to set captions and visibility, and the action methods break the chart by its path ID and then
 * call GetData again, which replaces it. A hover hint is shown by MouseMove and hidden by the
 * timer-driven CheckLabel or by NodeDeleted.
 */
namespace ComponentsTreeView {
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using LraChartData;
using LraChart;
using LraChartForm;
using LRView;
using LogUtils;
using RCW_PCLogger;
using PCLoggerFactory;
using TreeViewFix;

	[Borland.Delphi.TUnitNameAttribute("ComponentsTreeView")]
	public partial class TBreakdownTreeControl : System.MarshalByRefObject, System.IDisposable, IPersistentVirtuals {
		/// <summary>
		/// Acts only while the hint is visible; clearing m_NodeLabel and disabling the timer stops
		/// CheckLabel until MouseMove shows a hint again.
		/// </summary>
		internal void HideLabel() {
			if (m_HintForm.Visible) {
				m_HintForm.ReleaseHandle();
				m_NodeLabel = null;
				m_CheckTimerLabel.Enabled = false;
			}
		}
		
		/// <summary>
		/// Timer handler that converts the screen cursor position to tree-client coordinates and
		/// hides the hint once the cursor leaves the hinted node's text rectangle.
		/// </summary>
		internal void CheckLabel(Object Sender) {
			int X, Y;
			TPoint MyPoint;
			TRect Rect, ClientRect;
			if (m_NodeLabel == null)
				HideLabel();
			else {
				MyPoint = Borland.Vcl.Units.Controls.Mouse.CursorPos;
				MyPoint = m_BreakdownTreeView.ScreenToClient(MyPoint);
				X = MyPoint.X;
				Y = MyPoint.Y;
				Rect = m_NodeLabel.DisplayRect(true);
				ClientRect = m_BreakdownTreeView.ClientRect;
				// The rectangle is clipped to the client area on the right, top and bottom, so a
				// partly scrolled-out node counts only its visible part; e.g. node right 300 and
				// client right 250 give 250, so a cursor at X=260 hides the hint.
				if (Rect.Right > ClientRect.Right) Rect.Right = ClientRect.Right;
				if (Rect.Top < ClientRect.Top) Rect.Top = ClientRect.Top;
				if (Rect.Bottom > ClientRect.Bottom) Rect.Bottom = ClientRect.Bottom;
				if ((X < Rect.Left) || (X > Rect.Right) || (Y < Rect.Top) || (Y >= Rect.Bottom))
					HideLabel();
			}
		}
		
		/// <summary>
		/// For TLra_BreakdownData charts only a "Page" node qualifies. Otherwise, when the root is
		/// "Component Breakdown" and the selection is a non-Page node with children, at least one
		/// direct child must be "Page". Every other case returns true.
		/// </summary>
		internal bool CanBreakDown() {
			bool Result = false;
			if (m_Chart.GetChartDataObject() is TLra_BreakdownData) {
				if ((m_LastSelected.Data as TBreakdownComponent).Get_Type != "Page")
					return Result;
			} else if (((m_BreakdownTreeView.Items[0].Data as TBreakdownComponent).Get_Type == "Component Breakdown") &&
				((m_LastSelected.Data as TBreakdownComponent).Get_Type != "Page") && 
				m_LastSelected.HasChildren) {
				// Scans direct children only and stops at the first "Page"; reaching the end
				// without one rejects the node.
				TTreeNode Node = m_LastSelected.getFirstChild();
				if (Node == null)
					return Result;
				while ((Node != null) && ((Node.Data as TBreakdownComponent).Get_Type != "Page"))
					Node = m_LastSelected.GetNextChild(Node);
				if (Node == null) return Result;
			}
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// The hint window and timer are created here and freed in Dispose; the tree view and popup
		/// menu are only referenced. m_Chart stays null until SetDocument, so nothing that reads
		/// the chart may run before it.
		/// </summary>
		public TBreakdownTreeControl(TForm Form, TTreeViewFix UITTreeViewFix, TPopupMenu UIPopUpMenu) {
			Borland.Vcl.TPersistentHelper.Create((System.MarshalByRefObject)this);
			m_BreakdownTreeView = UITTreeViewFix;
			m_BreakdownTreeView.Items.Clear();
			m_PopUpMenu = UIPopUpMenu;
			m_Chart = null;
			m_LastSelected = null;
			m_Form = Form;
			m_HintForm = new THintWindow(null);
			m_CheckTimerLabel = new TTimer(null);
			m_CheckTimerLabel.Interval = 40;
			// CheckLabel polls every 40 ms, about 25 times a second, and only does work while the
			// hint is visible.
			m_CheckTimerLabel.OnTimer = new TNotifyEvent(CheckLabel);
		}
		
		public void Clear() {
			// BeginUpdate/EndUpdate in try/finally suppresses repainting during the clear and
			// restores the update count even if clearing throws.
			m_BreakdownTreeView.Items.BeginUpdate();
			try  {
				m_BreakdownTreeView.Items.Clear();
			}
			finally {
				m_BreakdownTreeView.Items.EndUpdate();
			}
		}
		
		public void ClearAll() {
			Clear();
		}
		
		/// <summary>
		/// Must be called before any method that reads m_Chart, because GetData and the menu
		/// updates dereference it.
		/// </summary>
		public void SetDocument(TLra_Chart inChart) {
			m_Chart = inChart;
			GetData();
		}
		
		/// <summary>
		/// Rebuilds the whole tree from the chart data, creating the breakdown tree on demand. If
		/// none can be created, it returns and leaves the tree empty. The log call in finally pairs
		/// with the start entry on every exit path.
		/// </summary>
		public void GetData() {
			LogUtils.TLog.Log(TLog.Debug_Level_3, "  Breakdown GetData - start");
			try {
				TBreakdownComponent DocNode;
				TTreeNode UINode;
				TTreeNode UINodeSel;
				TTreeNode UINodeToSel;
				TBreakdownComponent BDTreeToSel;
				int PathID = 0;
				string EventNameFilter;
				bool FullReconstWithoutFilters = false;
				Clear();
				if (m_Chart.GetChartDataObject().BDTree == null) {
					m_Chart.GetChartDataObject().CreateBreakdownTree();
				}
				if (m_Chart.GetChartDataObject().BDTree == null) {
					Borland.Delphi.Units.System.ExceptObject = null;
					return;
				}
				DocNode = m_Chart.GetChartDataObject().BDTree.Root;
				m_BreakdownTreeView.Items.BeginUpdate();
				try {
					// The root's Data is the document root, so every UI node carries a
					// TBreakdownComponent that later code casts back.
					UINode = m_BreakdownTreeView.Items.AddObject(null, DocNode.Name, DocNode);
					UINode.ImageIndex = 95;
					UINode.SelectedIndex = 95;
					LogUtils.TLog.Log(TLog.Debug_Level_3, "  Load Breakdown UI Tree items - start");
					FillUIBranchFromDoc(UINode, DocNode);
					LogUtils.TLog.Log(TLog.Debug_Level_3, "  Load Breakdown UI Tree items - end");
					// A recursive collapse leaves only the root level visible after each rebuild.
					UINode.Collapse(true);
					LogUtils.TLog.Log(TLog.Debug_Level_3, "  UI Tree items were collapsed");
				}
				finally {
					m_BreakdownTreeView.Items.EndUpdate();
				}
				UINodeToSel = null;
				// PathID starts at 0 and is passed by reference; whatever value the call leaves is
				// used for the lookup below.
				m_Chart.GetChartDataObject().GetPathIDFilterIfAny(ref PathID, ref FullReconstWithoutFilters);
				EventNameFilter = "";
				if (!(m_Chart.GetChartDataObject() is TLra_BreakdownData))
					EventNameFilter = m_Chart.GetChartDataObject().GetEventNameFilterIfAny();
				// With no event name, the target is looked up by path ID alone; otherwise it is
				// looked up by name under the parent with that path ID.
				if (string.IsNullOrEmpty(EventNameFilter))
					BDTreeToSel = DocNode.GetComponentByPathID(PathID);
				else
					BDTreeToSel = DocNode.GetComponentByNameAndParentPathID(EventNameFilter, PathID);
				if (BDTreeToSel != null) {
					// Walks every node depth-first (GetNext visits children before siblings) and
					// compares Data with object.Equals, stopping at the first match.
					UINodeSel = m_BreakdownTreeView.Items.GetFirstNode();
					if (UINodeSel != null) {
						do {
							if (object.Equals(UINodeSel.Data, BDTreeToSel)) {
								UINodeToSel = UINodeSel;
								break;
							}
							UINodeSel = UINodeSel.GetNext();
						} while (UINodeSel != null);
					}
				}
				if (UINodeToSel != null) {
					UINodeToSel.Selected = true;
					m_LastSelected = UINodeToSel;
				}
				else {
					// When no filter target is found, the root becomes the selection and
					// m_LastSelected.
					UINode.Selected = true;
					m_LastSelected = UINode;
				}
				m_BreakdownTreeView.Refresh();
				HandleGraphName();
			}
			finally {
				LogUtils.TLog.Log(TLog.Debug_Level_3, "  Breakdown GetData - end");
			}
		}
		
		/// <summary>
		/// Adds one UI child per son of DocNode, in son order, then recurses, so the depth matches
		/// the data tree. With NumOfSons 0 the upper bound is -1 and the loop does not run.
		/// </summary>
		public void FillUIBranchFromDoc(TTreeNode UINode, TBreakdownComponent DocNode) {
			int index = 0;
			TTreeNode NewUINode;
			int i, ImageType;
			int _para = DocNode.NumOfSons - 1;
			for (i = index; i <= _para; i++) {
				NewUINode = m_BreakdownTreeView.Items.AddChildObject(UINode, DocNode[i].Name, DocNode[i]);
				NewUINode.Data = DocNode[i];
				// 84 is the default, so a type that matches none of the names gets the same image
				// index as "Transaction".
				ImageType = 84;
				string temp_0 = (NewUINode.Data as TBreakdownComponent).Get_Type;
				if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Transaction")) ImageType = 84;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Page")) ImageType = 96;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Text")) ImageType = 98;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Image")) ImageType = 100;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Audio")) ImageType = 34;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Video")) ImageType = 101;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Application")) ImageType = 97;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Multipart")) ImageType = 30;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Message")) ImageType = 99;
				else if (VCLHack.Units.VCLHack.IsStringsEqu(temp_0, "Resource")) ImageType = 36;
				// Normal and selected images are equal, so the icon does not change when the node
				// is selected.
				NewUINode.ImageIndex = ImageType;
				NewUINode.SelectedIndex = ImageType;
				FillUIBranchFromDoc(NewUINode, DocNode[i]);
			}
		}

		public void WasDblClicked() {
			NodeSelected();
		}

		/// <summary>
		/// Breaks the active chart down by the selected node. An empty tree is logged and ignored.
		/// Root-type nodes keep PathID -1 and use the from-highest-level wait message. A failure
		/// during the breakdown shows the no-data graph and updates views instead of propagating,
		/// and the wait dialog is always closed.
		/// </summary>
		public void NodeSelected() {
			if (m_BreakdownTreeView.Items.Count <= 0){
				TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis").Log(LogLevel.LogError, "Tried to perform breakdown on an empty tree: Exiting", "", -1);
				return;
			}
			m_BreakdownTreeView.Repaint();
			m_LastSelected = m_BreakdownTreeView.Selected;
			// A hard cast: a null Tag gives null and skips the breakdown, while a Tag of another
			// type throws.
			TLra_ChartForm LRChartForm = (TLra_ChartForm)MainUnit.Units.MainUnit.MainForm.ActiveGraph.Tag;
			if (LRChartForm != null && CanBreakDown()) {
				TBreakdownComponent Node;
				int PathID;
				string NameStr;
				string ParentStr = LraConstants.Units.LraConstants.HIGHEST_LEVEL;
				string Str = "";
				PathID = -1;
				if (m_LastSelected.Data == null)
					throw new Exception("m_LastSelected.Data is nil");
				Node = (TBreakdownComponent)m_LastSelected.Data;
				string temp_0 = Node.Get_Type;
				if ((temp_0 != "Component Breakdown") && (temp_0 != "Transaction Breakdown")) {
					if (Node.Parent != null)
						ParentStr = Node.Parent.FullPath;
					PathID = Node.PathID;
					NameStr = Node.Name; 
					// Nodes with children get a "breaking" message, which includes the parent path
					// when PathID is non-negative. Leaves get a show-only message. HasChildren is
					// also passed to BreakByPathID below.
					if (m_LastSelected.HasChildren) {
						if (PathID < 0)
							Str = Borland.Vcl.Units.SysUtils.Format(ComponentsTreeView.Units.ComponentsTreeView.FORMAT_1, new Object[]{LraConstants.Units.LraConstants.BREAKING_1, NameStr});
						else
							Str = Borland.Vcl.Units.SysUtils.Format(ComponentsTreeView.Units.ComponentsTreeView.FORMAT_2, new Object[]{LraConstants.Units.LraConstants.BREAKING_1, NameStr, ParentStr} );
					}
					else
						Str = Borland.Vcl.Units.SysUtils.Format(ComponentsTreeView.Units.ComponentsTreeView.FORMAT_1, new Object[]{LraConstants.Units.LraConstants.SHOW_ONLY_1, NameStr});
				}
				else {
					Str = Borland.Vcl.Units.SysUtils.Format(ComponentsTreeView.Units.ComponentsTreeView.FORMAT_3, new Object[]{LraConstants.Units.LraConstants.BREAKING_1, LraConstants.Units.LraConstants.FROM_1, LraConstants.Units.LraConstants.HIGHEST_LEVEL_1});
				}
				try  {
					UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(Str, "", "");
					try  {
						LRChartForm.BreakByPathID(PathID, m_LastSelected.HasChildren);
						((TLra_ChartView)LRChartForm).Refresh();
						// Rebuilds the tree from the re-filtered chart data, so the selection and
						// m_LastSelected follow the new filter.
						GetData();
						LRChartForm.AddToActionList(3);
						MainUnit.Units.MainUnit.MainForm.UpdateViews(LRChartForm);
					}
					catch(Exception E_var) {
						// The caught exception is exposed as the runtime's current exception
						// object only while the recovery calls run, and then cleared.
						Borland.Delphi.Units.System.ExceptObject = E_var;
						LRChartForm.DisplayNoDataGraph();
						MainUnit.Units.MainUnit.MainForm.UpdateViews(LRChartForm);
						Borland.Delphi.Units.System.ExceptObject = null;
					}
				}
				finally {
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				}
			}
		}
		
		/// <summary>
		/// Starts hidden with the plain caption. Non-root nodes get the caption plus a space and
		/// the node text; root-type nodes get the from-highest-level caption. The item shows only
		/// when CanBreakDown holds and m_LastSelected has children.
		/// </summary>
		public void UpdateBreakdownMenuItem(TMenuItem menuBreakdown) {
			menuBreakdown.Caption = LraConstants.Units.LraConstants.BREAK_DOWN_STR;
			menuBreakdown.Visible = false;
			if (m_LastSelected != null) {
				if (((m_BreakdownTreeView.Selected.Data as TBreakdownComponent).Get_Type != "Component Breakdown") &&
					((m_BreakdownTreeView.Selected.Data as TBreakdownComponent).Get_Type != "Transaction Breakdown")) {
					menuBreakdown.Caption = Borland.Vcl.Units.SysUtils.Format(global::ComponentsTreeView.Units.ComponentsTreeView.UpdateBreakdownMenuItemFormat, new Object[]{LraConstants.Units.LraConstants.BREAK_DOWN_STR, ' ', m_BreakdownTreeView.Selected.Text});
				}
				else
					menuBreakdown.Caption = LraConstants.Units.LraConstants.BREAK_DOWN_FROM_HIGHEST_LEVEL_STR;
				if ((CanBreakDown()) && (m_LastSelected.HasChildren))
					menuBreakdown.Visible = true;
			}
		}
		
		/// <summary>
		/// Restores the node captured by OnPopupShow as the tree selection, because NodeSelected
		/// reads the tree's Selected.
		/// </summary>
		public void BreakDownFromPopUp() {
			m_BreakdownTreeView.Selected = m_LastSelected;
			NodeSelected();
		}
		
		/// <summary>
		/// Root-type nodes return early, leaving the item hidden with its default caption. Other
		/// nodes show it only for non-breakdown-data charts, and then when the root is not
		/// "Component Breakdown", the node is a "Page", or the node is a leaf.
		/// </summary>
		public void UpdateShowOnlySelectedMenuItem(TMenuItem menuShowOnlySelected) {
			menuShowOnlySelected.Visible = false;
			menuShowOnlySelected.Caption = LraConstants.Units.LraConstants.SHOW_ONLY_SELECTED_STR;
			if (m_LastSelected != null) {
				if (((m_BreakdownTreeView.Selected.Data as TBreakdownComponent).Get_Type != "Component Breakdown") &&
					((m_BreakdownTreeView.Selected.Data as TBreakdownComponent).Get_Type != "Transaction Breakdown")) {
					menuShowOnlySelected.Caption = Borland.Vcl.Units.SysUtils.Format(global::ComponentsTreeView.Units.ComponentsTreeView.UpdateShowOnlySelectedFormat, new Object[]{LraConstants.Units.LraConstants.SHOW_ONLY_STR, ' ', m_BreakdownTreeView.Selected.Text});
				}
				else return;
				if (!(m_Chart.GetChartDataObject() is TLra_BreakdownData)) {
					if (((m_BreakdownTreeView.Items[0].Data as TBreakdownComponent).Get_Type != "Component Breakdown") ||
						((m_LastSelected.Data as TBreakdownComponent).Get_Type == "Page") || !m_LastSelected.HasChildren)
						menuShowOnlySelected.Visible = true;
				}
			}
		}
		
		/// <summary>
		/// Applies only to non-breakdown-data charts. It breaks by the node's path ID (-1 for
		/// root-type nodes) with the children flag false. Unlike NodeSelected, exceptions propagate
		/// after the wait dialog closes. Here the action is recorded before GetData.
		/// </summary>
		public void ShowOnlySelectedWasClicked() {
			int PathID;
			m_BreakdownTreeView.Repaint();
			m_BreakdownTreeView.Selected = m_LastSelected;
			// An as cast gives null when the Tag is not a TLra_ChartForm.
			TLra_ChartForm LRChartForm = ((MainUnit.Units.MainUnit.MainForm).ActiveGraph.Tag as TLra_ChartForm);
			if (!(m_Chart.GetChartDataObject() is TLra_BreakdownData)) {
				PathID = -1;
				if (((m_LastSelected.Data as TBreakdownComponent).Get_Type != "Component Breakdown") &&
					((m_LastSelected.Data as TBreakdownComponent).Get_Type != "Transaction Breakdown")) {
					PathID = (m_LastSelected.Data as TBreakdownComponent).PathID;
				}
				try  {
					UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(LraConstants.Units.LraConstants.WAIT_STR, "", "");
					LRChartForm.BreakByPathID(PathID, false);
					((TLra_ChartView)LRChartForm).Refresh();
					LRChartForm.AddToActionList(3);
					GetData();
					MainUnit.Units.MainUnit.MainForm.UpdateViews(LRChartForm);
				}
				finally {
					UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
				}
			}
		}
		
		/// <summary>
		/// Shows the item only for transaction-breakdown graphs or breakdown data, and only when
		/// the node reports TrxWithPages. The caption puts the node text in double quotes.
		/// </summary>
		public void UpdateWebPagesBreakdownForTransactionMenuItem(TMenuItem menuGotoWebPageDownloadBreakdown) {
			menuGotoWebPageDownloadBreakdown.Visible = false;
			if (m_LastSelected != null) {
				if (m_Chart.GetChartDataObject().TransactionBreakdownGraph || (m_Chart.GetChartDataObject() is TLra_BreakdownData)) {
					menuGotoWebPageDownloadBreakdown.Caption = Borland.Vcl.Units.SysUtils.Format(global::ComponentsTreeView.Units.ComponentsTreeView.UpdateWebPagesBreakdownFormat, new Object[]{LraConstants.Units.LraConstants.WEB_PAGES_BREAKDOWN_FOR, ("\"" + m_LastSelected.Text) + "\""});
					TBreakdownComponent Node = m_LastSelected.Data as TBreakdownComponent;
					if (Node.TrxWithPages)
						menuGotoWebPageDownloadBreakdown.Visible = true;
				}
			}
		}
		
		/// <summary>
		/// Asks the main form for a new transaction breakdown graph filtered to the last selected
		/// node's path ID.
		/// </summary>
		public void WebPagesBreakdownForTransactionFromPopUp() {
			TBreakdownComponent Node = m_LastSelected.Data as TBreakdownComponent;
			int PathID = Node.PathID;
			MainUnit.Units.MainUnit.MainForm.CreateBreakDownTransactionGraph(PathID);
		}
		
		/// <summary>
		/// Visibility follows IsCurrentCompURL; senders that are not TAction are ignored.
		/// </summary>
		public void UpdateCopyToClipboardAction(Object Sender) {
			if (Sender is TAction) {
				TAction MyAction = (Sender as TAction);
				MyAction.Visible = IsCurrentCompURL();
			}
		}
		
		/// <summary>
		/// Copies the component's full name to the clipboard, or shows the no-URL message when
		/// GetComponentURL rejects the node.
		/// </summary>
		public void CopyToClipBoard() {
			string FullPath = null;
			if (GetComponentURL(ref FullPath))
				Borland.Vcl.Units.Clipbrd.Clipboard().AsText = FullPath;
			else
				Lra_Functions.Units.Lra_Functions.MyShowMessage(LraConstants.Units.LraConstants.COMPONENT_HAS_NO_URL);
		}
		
		/// <summary>
		/// Same visibility rule as the copy action, so both appear together.
		/// </summary>
		public void UpdateShowInBrowserAction(Object Sender) {
			if (Sender is TAction) {
				TAction MyAction = (Sender as TAction);
				MyAction.Visible = IsCurrentCompURL();
			}
		}
		
		public void OpenPageInBrowser() {
			string FullPath = null;
			if (GetComponentURL(ref FullPath))
				Lra_Functions.Units.Lra_Functions.LaunchBrowser(FullPath);
			else
				Lra_Functions.Units.Lra_Functions.MyShowMessage(LraConstants.Units.LraConstants.COMPONENT_HAS_NO_URL);
		}
		
		public void HandleGraphName() {}
		
		/// <summary>
		/// Appends names in pre-order, growing the array by one slot per node; a null input counts
		/// as empty. Array.Resize allocates a new array, so callers must use the return value.
		/// Example: root A with sons B (which has son C) and D, starting from null, yields [A, B,
		/// C, D].
		/// </summary>
		public string[] GetNodeNames(TBreakdownComponent DocNode, string[] NamesArray) {
			string[] Result = NamesArray;
			int i;
			Array.Resize(ref NamesArray, ((NamesArray != null) ? NamesArray.Length : 0) + 1);
			NamesArray[(NamesArray != null ? NamesArray.Length : 0) - 1] = DocNode.Name;
			var index = 0;
			var _para = DocNode.NumOfSons - 1;
			for (i = index; i <= _para; i++) {
				NamesArray = GetNodeNames(DocNode[i], NamesArray);
			}
			Result = NamesArray;
			return Result;
		}
		
		/// <summary>
		/// Shows a hint with the full name of the node under the cursor, wrapped by FitHint and
		/// placed over the node in screen coordinates. No node, or a cursor outside the text
		/// rectangle, hides it. Enabling the timer lets CheckLabel hide it once the cursor leaves.
		/// </summary>
		public void MouseMove(Object Sender, TShiftState Shift, int X, int Y) {
			TBreakdownComponent Breakdown;
			string CompText;
			TRect NodeRect, ClientRect, ResRect;
			TPoint ScrToClientPoint;
			if (object.Equals(Sender, m_BreakdownTreeView)) {
				m_NodeLabel = m_BreakdownTreeView.GetNodeAt(X, Y);
				if (m_NodeLabel == null) {
					HideLabel();
				}
				else {
					Breakdown = m_NodeLabel.Data as TBreakdownComponent;
					NodeRect = m_NodeLabel.DisplayRect(true);
					if ((X < NodeRect.Left) || (X >= NodeRect.Right) || (Y < NodeRect.Top) || (Y >= NodeRect.Bottom)) {
						HideLabel();
					}
					else {
						// Non-web components get a hint only when their text is clipped by the
						// client area. Web components always get one because their FullName
						// differs from the displayed text.
						if (!Breakdown.IsWebBreakDown()) {
							ClientRect = m_BreakdownTreeView.ClientRect;
							// The strict comparisons on the right and bottom mean a node touching
							// either edge counts as clipped.
							if ((NodeRect.Left >= ClientRect.Left) && (NodeRect.Right < ClientRect.Right) &&
								(NodeRect.Top >= ClientRect.Top) && (NodeRect.Bottom < ClientRect.Bottom)) {
								HideLabel();
								return;
							}
						}
						CompText = Breakdown.FullName;
						if (string.IsNullOrEmpty(CompText))
							CompText = Breakdown.Name;
						CompText = FitHint(CompText);
						ScrToClientPoint.X = NodeRect.Left;
						ScrToClientPoint.Y = NodeRect.Top;
						ScrToClientPoint = m_BreakdownTreeView.ClientToScreen(ScrToClientPoint);
						// The returned rectangle is measured against the screen width and then
						// offset to the node's top-left screen point.
						ResRect = m_HintForm.CalcHintRect(Borland.Vcl.Units.Forms.Screen.Width, CompText, null);
						ResRect.Left = ResRect.Left + ScrToClientPoint.X;
						ResRect.Right = ResRect.Right + ScrToClientPoint.X;
						ResRect.Top = ResRect.Top + ScrToClientPoint.Y;
						ResRect.Bottom = ResRect.Bottom + ScrToClientPoint.Y;
						// The hint is never smaller than the node; e.g. text 80 px wide over a 120
						// px node is widened to 120 px so it covers the node text.
						if (ResRect.Right - ResRect.Left < NodeRect.Right - NodeRect.Left)
							ResRect.Right = ResRect.Left + NodeRect.Right - NodeRect.Left;
						if (ResRect.Bottom - ResRect.Top < NodeRect.Bottom - NodeRect.Top)
							ResRect.Bottom = ResRect.Top + NodeRect.Bottom - NodeRect.Top;
						m_HintForm.Color = Borland.Vcl.Units.Graphics.clInfoBk;
						m_HintForm.ActivateHint(ResRect, CompText);
						m_CheckTimerLabel.Enabled = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Captures the selection when the popup opens, so the menu updates and popup actions all
		/// act on that node.
		/// </summary>
		public void OnPopupShow() {
			m_LastSelected = m_BreakdownTreeView.Selected;
		}
		
		/// <summary>
		/// True only when the selected node is a web-breakdown component with a non-empty FullName
		/// other than "concurrent group".
		/// </summary>
		public bool IsCurrentCompURL() {
			bool Result = false;
			TTreeNode tree_node;
			if (m_BreakdownTreeView.Items.Count > 0) {
				tree_node = m_BreakdownTreeView.Selected;
				if ((tree_node != null) && (tree_node.Data != null)
					&& (tree_node.Data as TBreakdownComponent).IsWebBreakDown()) {
					string LocalFullName = (tree_node.Data as TBreakdownComponent).FullName;
					if (!string.IsNullOrEmpty(LocalFullName) && (LocalFullName != "concurrent group"))
						Result = true;
				}
			}
			return Result;
		}

		/// <summary>
		/// Applies the same test as IsCurrentCompURL but uses m_LastSelected when RightClickSelect
		/// is on. FullPath is reset first, so it is empty whenever the result is false.
		/// </summary>
		public bool GetComponentURL(ref string FullPath) {
			bool Result = false;
			TTreeNode tree_node;
			FullPath = "";
			if (m_BreakdownTreeView.RightClickSelect)
				tree_node = m_LastSelected;
			else tree_node = m_BreakdownTreeView.Selected;
			if ((tree_node != null) && (tree_node.Data != null)
				&& (tree_node.Data as TBreakdownComponent).IsWebBreakDown()) {
				string LocalFullName = (tree_node.Data as TBreakdownComponent).FullName;
				if (!string.IsNullOrEmpty(LocalFullName) &&
					((tree_node.Data as TBreakdownComponent).FullName != "concurrent group")) {
					Result = true;
					FullPath = LocalFullName;
				}
			}
			return Result;
		}

		/// <summary>
		/// Hides the hint when the deleted node is the one it was shown for.
		/// </summary>
		public void NodeDeleted(Object Sender, TTreeNode Node) {
			if (object.Equals(m_NodeLabel, Node))
				HideLabel();
		}
		
		/// <summary>
		/// Wraps text that is wider than the screen width minus 20 px. It measures with the hint
		/// canvas one character at a time; when a chunk reaches the limit it becomes a line,
		/// including the character that crossed it, and lines are joined with CRLF. Example: limit
		/// 1000 px and 10 px characters give 100-character lines. Zero width returns the text
		/// unchanged.
		/// </summary>
		public string FitHint(string sHint) {
			int i, TempW, HintWidth;
			string Result = default, TempStr = default;
			HintWidth = m_HintForm.Canvas.TextWidth(sHint);
			int ScreenWidth = Borland.Vcl.Units.Forms.Screen.Width - 20;
			if ((HintWidth < ScreenWidth) || (HintWidth == 0))
				Result = sHint;
			else {
				int temp_0 = (((sHint != null) ? sHint.Length : 0)) + 1;
				for (i = 1; i < temp_0; i++) {
					TempStr = TempStr + sHint[i - 1];
					TempW = m_HintForm.Canvas.TextWidth(TempStr);
					if (TempW >= ScreenWidth) {
						if (string.IsNullOrEmpty(Result))
							Result = TempStr;
						else Result = Result + "\r\n" + TempStr;
						TempStr = "";
					}
				}
				// Any leftover characters shorter than the limit become the final line.
				if (!string.IsNullOrEmpty(TempStr)) {
					if (string.IsNullOrEmpty(Result))
						Result = TempStr;
					else Result = Result + "\r\n" + TempStr;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Guarded by Disposed_, so repeated calls are harmless. It frees the hint window and timer
		/// and drops the tree and chart references, so no tree or chart method may be called
		/// afterwards.
		/// </summary>
		public virtual void Dispose() {
			if (!(Disposed_)) {
				m_BreakdownTreeView = null;
				m_Chart = null;
				m_HintForm.Free();
				m_CheckTimerLabel.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// These TPersistent-style members delegate to TPersistentHelper. The explicit interface
		/// members forward to the virtual ones, so overrides are honoured through
		/// IPersistentVirtuals.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
			Borland.Vcl.TPersistentHelper.AssignTo((System.MarshalByRefObject)this, Dest);
		}
		void IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer) {
			Borland.Vcl.TPersistentHelper.DefineProperties((System.MarshalByRefObject)this, Filer);
		}
		void IPersistentVirtuals.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner() {
			return Borland.Vcl.TPersistentHelper.GetOwner((System.MarshalByRefObject)this);
		}
		System.MarshalByRefObject IPersistentVirtuals.GetOwner() {
			return this.GetOwner();
		}
		
		public virtual void Assign(System.MarshalByRefObject Source) {
			Borland.Vcl.TPersistentHelper.Assign((System.MarshalByRefObject)this, Source);
		}

		public virtual string GetNamePath() {
			return Borland.Vcl.TPersistentHelper.GetNamePath((System.MarshalByRefObject)this);
		}

		public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
			return Borland.Vcl.TPersistentHelper.GetRootDesigner((System.MarshalByRefObject)this);
		}

		/// <summary>
		/// Object-style helpers delegate to TObjectHelper; the static ones take the metaclass
		/// instance instead of this.
		/// </summary>
		public void Free() {
			Borland.Delphi.TObjectHelper.Free((System.Object)this);
		}

		public Borland.Delphi.TClass ClassType() {
			return Borland.Delphi.TObjectHelper.ClassType((System.Object)this);
		}
		
		public static string ClassName(TBreakdownTreeControl.ag Self) {
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TBreakdownTreeControl.ag Self, string Name) {
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		public static Borland.Delphi.TClass ClassParent(TBreakdownTreeControl.ag Self) {
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(TBreakdownTreeControl.ag Self) {
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TBreakdownTreeControl.ag Self, Borland.Delphi.TClass AClass) {
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TBreakdownTreeControl.ag Self, string AName) {
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TBreakdownTreeControl.ag Self, System.Reflection.MemberInfo ACode) {
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public System.Object FieldAddress(string AName) {
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref System.Object Message) {
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the ComponentsTreeView unit's static constructor to run before this class is
		/// used, so that unit's static state is initialized first.
		/// </summary>
		static TBreakdownTreeControl() {
			RuntimeHelpers.RunClassConstructor(typeof(ComponentsTreeView.Units.ComponentsTreeView).TypeHandle);
		}
		
		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class ag : Borland.Delphi.TClass {
			public static ag Instance;
			public ag() {
				FInstanceTypeHandle = typeof(TBreakdownTreeControl).TypeHandle;
			}
			static ag() {
				Instance = new TBreakdownTreeControl.ag();
				RuntimeHelpers.RunClassConstructor(typeof(TBreakdownTreeControl).TypeHandle);
			}
			
			public virtual System.Object Create(TForm Form, TTreeViewFix UITTreeViewFix, TPopupMenu UIPopUpMenu) {
				System.Object Result = new TBreakdownTreeControl(Form, UITTreeViewFix, UIPopUpMenu);
				return Result;
			}
		}
	}
}
