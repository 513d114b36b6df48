/*
 * Displays a collection of measurements as a multi-column tree, where each node's Data holds an
 * IMsrInfo. Assigning MsrInfosCfg takes the measurement collection from that configuration and
 * registers a notify object with it. The frame then rebuilds the column captions and replays every
 * existing measurement through that notify object's OnAdd. Column order and widths are written to
 * the shared GSavedColumns array whenever the tree's columns or state change, and SetMsrProps
 * reads that array back. Further actions open new floating tree forms rooted at the focused
 * measurement, reverse the current call direction, expand nodes, and export to XML. Init must run
 * after construction and before MsrInfosCfg is assigned, because Init obtains the tree control and
 * wires its events.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ExportdxTreeList;
using FieldChooserForm;
using J2EEMsrInfo;
using J2EE_SR_MsrInfo;
using MsrInfo;
using SARMMsrInfo;
using MsrsTreeForm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SessionMgr.Units;
using VCLWinFormsWorkarounds.Units;

namespace MsrsTreeFrame
{
	///<summary>
	///Contains the TreeList control with the measurements, the popup menu and the actions.
	/// Each TreeListNode contains an object of type IMsrInfo.
	///</summary>
	[TUnitNameAttribute("MsrsTreeFrame")]
    public partial class TOnlineMsrsTree : TFrame
	{
		public TPopupMenu PopupMenu;
		public TMenuItem menuChooseFields;
		public TMenuItem menuShowWhoICalled;
		public TMenuItem menuShowWhoCalledMe;
		public TActionList ActionList;
		public TAction ActionWhoItemCalled;
		public TAction ActionWhoCalledItem;
		public TImageList IconsMsrs;
		public TAction ActionChooseFields;
		public TAction ActionExpandAll;
		public TAction ActionCollapseAll;
		public TAction ActionExpandOnlyRed;
		public TAction ActionSwitchCallType;
		public TImageList IconsActions;
		public TAction ActionSaveToXML;
		public TSaveDialog SaveDialogXML;
		public TPanel PanelTimeWasMoved;
		public Borland.Wrapper.TreeListWrapperLib.TImpTreeListWrapper ImpTreeListWrapper1;
		internal TreeList dxTreeList;
		/// <summary>
		/// Configuration that produces m_Msrs; the who-called actions clone it, so opening a new
		/// form never changes this tree's settings.
		/// </summary>
		internal IMsrInfosCfg m_MsrInfosCfg;
		internal IMsrInfos m_Msrs;
		/// <summary>
		/// Created anew on each SetMsrInfosCfg and registered on m_Msrs; it must be removed from
		/// the old collection before m_Msrs is replaced or destroyed.
		/// </summary>
		internal IMsrInfosNotify m_MsrsNotify;
		/// <summary>
		/// Property list kept in the same order as dxTreeList.Columns, so that entry Index fills
		/// cell Node[Index] in FillNodeData.
		/// </summary>
		internal IMsrProps m_MsrProps;
		/// <summary>
		/// Every property the configuration offers; SetMsrProps creates one column per entry, shown
		/// or hidden.
		/// </summary>
		internal IMsrProps m_AllMsrProps;
		/// <summary>
		/// Null after Init; when set, UpdateColumnCaptions passes it both property lists, and
		/// Destroy frees it.
		/// </summary>
		internal TFieldChooserFrm m_FieldChooserFrm;
		internal IntPtr m_NewFormOwnerWnd;
		internal string m_DateTimeFormat;
		/// <summary>
		/// The single handler called by dxTreeListClick with the focused node.
		/// </summary>
		internal NodeEventHandler m_OnChangeNode;

		public void ActionWhoItemCalledExecute(Object Sender)
		{
			// With no focused node, or a node whose Data is not an IMsrInfo, the action does
			// nothing.
			IMsrInfo ItemMsrInfo = GetItemMsrInfo(dxTreeList.FocusedNode);
			if(ItemMsrInfo!= null)
			{
				// The clone records the current ForX as ForXOrgSelected, sets the direction to
				// TREECT_TO and roots the tree at this measurement, then refreshes before a new
				// form receives it. In the new form, Init has to run before the configuration is
				// assigned, and ExpandOnlyRed only has effect once the nodes have been filled.
				IMsrInfosCfg MsrInfosCfg = m_MsrInfosCfg.Clone();
				MsrInfosCfg.GetTreeProps().ForXOrgSelected = m_MsrInfosCfg.GetTreeProps().ForX;
				MsrInfosCfg.GetTreeProps().CallType = TTreeCallType.TREECT_TO;
				MsrInfosCfg.GetTreeProps().RootMethodID = ItemMsrInfo.GetMsrId();
				MsrInfosCfg.Refresh();
				var NewForm = new TMsrsTreeFrm(GetFirstOwner());
				NewForm.OnlineMsrsTree.Init();
				NewForm.OwnerWnd = m_NewFormOwnerWnd;
				SessionMgr.Units.SessionMgr.GSessionMgr.AddFloatingForm(NewForm);
				NewForm.OnlineMsrsTree.MsrInfosCfg = MsrInfosCfg;
				NewForm.OnlineMsrsTree.ExpandOnlyRed();
				AdjustNewWndPos(NewForm);
				NewForm.Show();
			}
		}
		
		/// <summary>
		/// Same sequence as ActionWhoItemCalledExecute, except that the clone uses TREECT_FROM.
		/// </summary>
		public void ActionWhoCalledItemExecute(Object Sender)
		{
			IMsrInfo ItemMsrInfo = GetItemMsrInfo(dxTreeList.FocusedNode);
			if(ItemMsrInfo!= null)
			{
				IMsrInfosCfg MsrInfosCfg = m_MsrInfosCfg.Clone();
				MsrInfosCfg.GetTreeProps().ForXOrgSelected = m_MsrInfosCfg.GetTreeProps().ForX;
				MsrInfosCfg.GetTreeProps().CallType = TTreeCallType.TREECT_FROM;
				MsrInfosCfg.GetTreeProps().RootMethodID = ItemMsrInfo.GetMsrId();
				MsrInfosCfg.Refresh();
				var NewForm = new TMsrsTreeFrm(GetFirstOwner());
				NewForm.OnlineMsrsTree.Init();
				NewForm.OwnerWnd = m_NewFormOwnerWnd;
				SessionMgr.Units.SessionMgr.GSessionMgr.AddFloatingForm(NewForm);
				NewForm.OnlineMsrsTree.MsrInfosCfg = MsrInfosCfg;
				NewForm.OnlineMsrsTree.ExpandOnlyRed();
				AdjustNewWndPos(NewForm);
				NewForm.Show();
			}
		}
		
		///<summary>
		///When the user clicks on "Choose Fields..." in the popup menu, a form is shown in which he can select the properties that are shown in the tree.
		///</summary>
		public void ActionChooseFieldsExecute(Object Sender)
		{
			// The Checked flag follows whether the customization window is open. The Closed
			// handler clears the flag when the user closes that window directly, so the next click
			// opens it again instead of trying to destroy it.
			if(!ActionChooseFields.Checked)
			{
				Point MainPt = new Point(334, 258);
				dxTreeList.ColumnsCustomization(MainPt);
				dxTreeList.CustomizationForm.TopMost = true;
				dxTreeList.CustomizationForm.Text = "Available Fields";
				dxTreeList.CustomizationForm.Closed += FieldChooserFrmClose;
			}
			else
			{
				dxTreeList.DestroyCustomization();
			}
			// Toggled after both branches, so opening sets the flag and destroying clears it.
			ActionChooseFields.Checked = !ActionChooseFields.Checked;
		}
		
		public void ActionExpandAllExecute(Object Sender)
		{
			ExpandAll();
		}
		
		public void ActionCollapseAllExecute(Object Sender)
		{
			CollapseAll();
		}
		
		public void ActionExpandOnlyRedExecute(Object Sender)
		{
			ExpandOnlyRed();
		}
		
		public void ActionSwitchCallTypeExecute(Object Sender)
		{
			SwitchCallType();
		}
		
		public void dxTreeListClick(Object Sender, EventArgs Args)
		{
			// The focused node may be null; UpdateActionsNodeChange then disables both who-called
			// actions. SetMsrInfosCfg also calls this method with null Args, which are not read.
			TreeListNode Node = dxTreeList.FocusedNode;
			NodeEventArgs NewArgs = new NodeEventArgs(Node);
			UpdateActionsNodeChange(Node);
			if(get_OnChangeNode() != null)
			{
				get_OnChangeNode()(this, NewArgs);
			}
		}
		
		public void dxTreeListCustomDrawNodeCell(Object Sender, CustomDrawNodeCellEventArgs Args)
		{
			// Only nodes whose measurement has property 12 true are recoloured: clRed when the
			// node is neither selected nor focused, and one of two other colours for a selected or
			// focused node, depending on whether the tree itself has focus.
			if(VariantHelper.op_Implicit(GetItemMsrInfo(Args.Node).GetProp(12)))
			{
				if(!Args.Node.Selected && !Args.Node.Focused)
				{
					Args.Appearance.ForeColor = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.TColorToColor(TColor.clRed);
				}
				else if(dxTreeList.Focused)
				{
					Args.Appearance.ForeColor = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.TColorToColor((TColor)0xB0B0FF);
				}
				else
				{
					Args.Appearance.ForeColor = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.TColorToColor((TColor)0x4040FF);
				}
			}
			// Left unhandled so the default painting still runs with the changed ForeColor.
			Args.Handled = false;
		}
		
		public void dxTreeListColumnChanged(Object Sender, ColumnChangedEventArgs Args)
		{
			// SaveColumns does nothing until the first configuration has loaded, so column
			// rebuilds during setup do not overwrite the shared layout.
			SaveColumns(ref MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns);
		}
		
		public void dxTreeListStateChanged(Object Sender, EventArgs Args)
		{
			SaveColumns(ref MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns);
		}
		
		public void ActionSaveToXMLExecute(Object Sender)
		{
			var MyExportToXML = new TExportToXML();
			// The exporter is freed in finally even if the dialog or the save throws; when the
			// dialog is cancelled, nothing is written.
			try
			{
				MyExportToXML.dxTreeList = dxTreeList;
				if(SaveDialogXML.Execute())
				{
					MyExportToXML.SaveToFile(SaveDialogXML.FileName);
				}
			}
			finally
			{
				MyExportToXML.Free();
			}
		}
		
		public void PanelTimeWasMovedExit(Object Sender)
		{
			// The moved-time panel disappears when it loses focus or receives any mouse click.
			PanelTimeWasMoved.Hide();
		}
		
		public void PanelTimeWasMovedMouseDown(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			PanelTimeWasMoved.Hide();
		}

		#region Implementation
		
		///<summary>
		///Never confuse m_MsrInfosCfg with m_Msrs (these are not the same): m_MsrInfosCfg
		/// is used to configure m_Msrs (which is the data for this TreeList).
		/// Fills all tree Nodes.
		///</summary>
		internal void SetMsrInfosCfg([In] IMsrInfosCfg Value)
		{
			// Ensures the icon list is attached before FillNodeData assigns ImageIndex values.
			InitImageLists();
			if(m_Msrs != null)
			{
				// Unregisters from the previous collection first so it no longer calls into this
				// frame once it is replaced.
				m_Msrs.DeleteNotifyDest(m_MsrsNotify);
			}
			ClearMsrs();
			m_MsrInfosCfg = Value;
			// With a null configuration the tree stays empty, and neither the click refresh nor
			// OnMsrInfosCfgSet runs.
			if(m_MsrInfosCfg != null)
			{
				m_Msrs = m_MsrInfosCfg.GetMsrInfos();
			}
			else
			{
				m_Msrs = null;
			}
			m_MsrsNotify = null;
			if(m_Msrs != null)
			{
				int Index;
				var MsrsNotify = new TOnlineMsrsTreeMsrsNotify();
				MsrsNotify.m_OnlineMsrsTree = this;
				m_MsrsNotify = MsrsNotify;
				m_Msrs.AddNotifyDest(m_MsrsNotify);
				// Direction flag used by FillNodeData for icons and by UpdateActionNames for
				// captions.
				m_WhoItemCalled = m_MsrInfosCfg.GetTreeProps().CallType == TTreeCallType.TREECT_TO;
				dxTreeList.BeginUpdate();
				try
				{
					// Only the first configuration installs its default properties through the
					// MsrProps setter, which rebuilds the columns; later configurations keep the
					// user's current columns.
					if(!m_PropsLoaded)
					{
						MsrProps = m_MsrInfosCfg.CreateDefaultMsrProps();
					}
					// Must run before the replay below, because it rebuilds m_MsrProps to match
					// the columns that FillNodeData fills.
					UpdateColumnCaptions();
					// Replays each measurement already in the collection through the same OnAdd
					// path that later additions take.
					for(Index = 0; Index <= Msrs.GetCount() - 1; Index++)
					{
						m_MsrsNotify.OnAdd(Msrs.GetMsr(Index));
					}
					if(!m_PropsLoaded)
					{
						// Best-fits column widths only when there is no saved layout, so saved
						// widths are never overwritten.
						if((MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns != null ? MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns.Length : 0) == 0)
						{
							dxTreeList.BestFitColumns(false);
						}
						// From here on SaveColumns records layout changes.
						m_PropsLoaded = true;
					}
				}
				finally
				{
					dxTreeList.EndUpdate();
				}
				ActionSwitchCallType.Visible = CanSwitchCallType();
				UpdateActionNames();
				// When ForX differs from the originally selected value, the panel caption is set
				// and m_MessageShown is reset. The panel fills the frame only when
				// m_DontShowMessage is true.
				if(m_MsrInfosCfg.GetTreeProps().ForX != m_MsrInfosCfg.GetTreeProps().ForXOrgSelected)
				{
					m_MessageShown = false;
					PanelTimeWasMoved.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:TREE_PROPS_FOR_X_WAS_MOVED");
					if(m_DontShowMessage)
					{
						PanelTimeWasMoved.Align = TAlign.alClient;
						PanelTimeWasMoved.BevelOuter =TBevelCut.bvNone;
						PanelTimeWasMoved.Show();
					}
				}
				if(m_OnMsrInfosCfgSet != null)
				{
					m_OnMsrInfosCfgSet(this);
				}
				// A synthetic click refreshes the enabled state of the actions and reports the
				// focused node to the OnChangeNode handler.
				dxTreeListClick(this, null);
			}
		}
		
		///<summary>
		///This just clears the TreeList
		///</summary>
		internal void ClearMsrs()
		{
			dxTreeList.Nodes.Clear();
		}
		
		///<summary>
		///Which columns shall be displayed in the TreeList
		///</summary>
		internal void SetMsrProps([In] IMsrProps Value)
		{
			m_MsrProps = Value;
			// A null value is replaced by the single default property built by
			// CreateDefaultMsrProps.
			if(m_MsrProps == null)
			{
				m_MsrProps = CreateDefaultMsrProps();
			}
			dxTreeList.BeginUpdate();
			dxTreeList.Columns.Clear();
			// Without a configuration, the previous m_AllMsrProps is kept, which after Init is the
			// default single-property list.
			if(m_MsrInfosCfg != null)
			{
				m_AllMsrProps = m_MsrInfosCfg.CreateDefaultAllMsrProps();
			}
			int Index;
			for(Index = 0; Index <= m_AllMsrProps.Count - 1; Index++)
			{
				TreeListColumn TreeListColumn = dxTreeList.Columns.Add();
				// The Tag holds the property id. FindColumnOfProp, SaveColumns and
				// UpdateColumnCaptions locate columns by it.
				TreeListColumn.Name = "C" + SysUtils.IntToStr(m_AllMsrProps.GetPropId(Index));
				TreeListColumn.Tag = m_AllMsrProps.GetPropId(Index);
				TreeListColumn.Caption = m_AllMsrProps.GetPropCaption(Index);
				// Every column starts hidden; the checks below decide which ones are shown.
				TreeListColumn.VisibleIndex = -1;
				// Without a saved layout, a column is shown when its id is in m_MsrProps.
				// Columns.Count is passed as the new visible index, so it is not below any index
				// assigned before it.
				if((MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns == null ? 0 : MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns.Length) == 0 && m_MsrProps.FindPropIdIndex(m_AllMsrProps.GetPropId(Index)) >= 0)
				{
					TreeListColumn.VisibleIndex = dxTreeList.Columns.Count;
				}
				TSavedColumn SavedColumn = FindSaveColumnOfPropId(MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns, m_AllMsrProps.GetPropId(Index));
				// With a saved layout, only the saved array decides visibility and m_MsrProps is
				// ignored.
				if((MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns == null ? 0 : MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns.Length) > 0 && SavedColumn.PropId != -1)
				{
					TreeListColumn.VisibleIndex = dxTreeList.Columns.Count;
				}
			}
			// The second pass re-assigns visible indexes in the saved array's order, so the shown
			// order follows that order. For saved ids [5, 2], column C5 comes first and C2 second.
			// Saved ids that the current configuration does not offer are skipped.
			for(Index = 0; Index <= (MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns == null ? 0 : MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns.Length) - 1; Index++)
			{
				TreeListColumn TreeListColumn = FindColumnOfProp(MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns[Index].PropId);
				if(TreeListColumn != null)
				{
					TreeListColumn.VisibleIndex = dxTreeList.Columns.Count;
				}
			}
			// Widths are restored last, after the column order has been set.
			for(Index = 0; Index <= (MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns == null ? 0 : MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns.Length) - 1; Index++)
			{
				TreeListColumn TreeListColumn = FindColumnOfProp(MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns[Index].PropId);
				if(TreeListColumn != null)
				{
					TreeListColumn.Width = MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns[Index].Width;
				}
			}
			dxTreeList.EndUpdate();
		}
		
		///<summary>
		///Stores PropId and Width of the visible columns in SavedColumns
		///</summary>
		internal void SaveColumns(ref TSavedColumn[] SavedColumns)
		{
			// Before the first configuration has loaded, the shared array stays untouched.
			if(m_PropsLoaded)
			{
                // Resize SavedColumns to VisibleColumnCount
                {
                    // The array is resized to the visible column count, and every entry is then
                    // overwritten in visible order. For example, three visible columns give a
                    // length of 3. Zero visible columns give an empty array, which SetMsrProps
                    // later treats as having no saved layout.
                    TSavedColumn[] NewColumns = new TSavedColumn[global::System.Math.Max(dxTreeList.VisibleColumnCount, 0)];
                    if(SavedColumns != null)
                    {
                        int CopyCount = global::System.Math.Min(SavedColumns.Length, NewColumns.Length);
                        if(CopyCount > 0)
                        {
                            Array.Copy(SavedColumns, NewColumns, CopyCount);
                        }
                    }
                    SavedColumns = NewColumns;
                }
                for(int Index = 0; Index <= dxTreeList.VisibleColumnCount - 1; Index++)
                {
                    TreeListColumn TreeListColumn = dxTreeList.GetColumnByVisibleIndex(Index);
                    // The cast relies on SetMsrProps having stored an int property id in each Tag.
                    SavedColumns[Index].PropId = (int)TreeListColumn.Tag;
                    SavedColumns[Index].Width = TreeListColumn.Width;
                }
            }
        }
        #endregion
        #region Protected / Private
		
		///<summary>
		///Synchronizes MsrProps.Caption with dxTreeList's Columns.Caption.
		/// Never confuse m_MsrInfosCfg with m_Msrs
		/// (these are not the same). m_MsrInfosCfg
		/// is used to configure m_Msrs (which is the data shown in the TreeList).
		///</summary>
		internal void UpdateColumnCaptions()
		{
			// Rebuilds m_MsrProps with one entry per column, in Columns collection order rather
			// than visible order, so index Index in MsrProps stays aligned with Node[Index].
			m_AllMsrProps = m_MsrInfosCfg.CreateDefaultAllMsrProps();
			m_MsrProps.Clear();
			for(int Index = 0; Index <= dxTreeList.Columns.Count - 1; Index++)
			{
				TreeListColumn TreeListColumn = dxTreeList.Columns[Index];
				var PropIdIndex = m_AllMsrProps.FindPropIdIndex((int)TreeListColumn.Tag);
				if(PropIdIndex >= 0)
				{
					m_MsrProps.Add(m_AllMsrProps.GetPropId(PropIdIndex), m_AllMsrProps.GetPropCaption(PropIdIndex));
					TreeListColumn.Caption = m_AllMsrProps.GetPropCaption(PropIdIndex);
				}
				else
				{
					// A column whose id the configuration no longer offers gets id -1 and a blank
					// caption, which keeps the positions aligned.
					m_MsrProps.Add(-1, "");
					TreeListColumn.Caption = "";
				}
			}
			if(m_FieldChooserFrm != null)
			{
				m_FieldChooserFrm.SetMsrProps(m_AllMsrProps, MsrProps);
			}
		}
		
		internal void UpdateActionNames()
		{
			// The switch caption names the direction the tree would change to, opposite to
			// m_WhoItemCalled. J2EE and J2EE_SR use the same resource strings. For any other type
			// the captions are left as they are, but the hints are still copied below.
			switch(m_MsrInfosCfg.GetTreeProps().MsrType)
			{
				case TMsrType.MSR_TYPE_J2EE:
					if(m_WhoItemCalled)
					{
						ActionSwitchCallType.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SWITCH_TO_METHOD_STACK_STAT");
					}
					else
					{
						ActionSwitchCallType.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SWITCH_TO_METHOD_CHAIN_OF_CALLS");
					}
					ActionWhoItemCalled.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SHOW_METHOD_CHAIN_OF_CALLS");
					ActionWhoCalledItem.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SHOW_METHOD_STACK_STAT");
					break;
				
				case TMsrType.MSR_TYPE_J2EE_SR:
					if(m_WhoItemCalled)
					{
						ActionSwitchCallType.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SWITCH_TO_METHOD_STACK_STAT");
					}
					else
					{
						ActionSwitchCallType.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SWITCH_TO_METHOD_CHAIN_OF_CALLS");
					}
					ActionWhoItemCalled.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SHOW_METHOD_CHAIN_OF_CALLS");
					ActionWhoCalledItem.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:J2EE_SHOW_METHOD_STACK_STAT");
					break;
				
				case TMsrType.MSR_TYPE_SARM:
					if(m_WhoItemCalled)
					{
						ActionSwitchCallType.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:SARM_SWITCH_TO_METHOD_STACK_STAT");
					}
					else
					{
						ActionSwitchCallType.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:SARM_SWITCH_TO_METHOD_CHAIN_OF_CALLS");
					}
					ActionWhoItemCalled.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:SARM_SHOW_METHOD_CHAIN_OF_CALLS");
					ActionWhoCalledItem.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:SARM_SHOW_METHOD_STACK_STAT");
					break;
			}
			// Hints always mirror the captions set just above.
			ActionWhoItemCalled.Hint = ActionWhoItemCalled.Caption;
			ActionWhoCalledItem.Hint = ActionWhoCalledItem.Caption;
			ActionSwitchCallType.Hint = ActionSwitchCallType.Caption;
		}
		
		///<summary>
		///For example, enable / disable the "Who calls..." / "Whom is called..." actions the moment the user changes the node.
		///</summary>
		internal void UpdateActionsNodeChange(TreeListNode Node)
		{
			bool IsCouldCallEach;
			IMsrInfo ItemMsrInfo = GetItemMsrInfo(Node);
			// A missing node, a node without an IMsrInfo, or a measurement without data disables
			// both actions.
			if(ItemMsrInfo == null || ItemMsrInfo.GetMsrData() == null)
			{
				ActionWhoItemCalled.Enabled = false;
				ActionWhoCalledItem.Enabled = false;
			}
			else
			{
				switch(ItemMsrInfo.GetMsrData().GetMsrType())
				{
					case TMsrType.MSR_TYPE_J2EE:
						var MsrDataJ2EE = ItemMsrInfo.GetMsrData() as IJ2EEMsrData;
						// Both actions are enabled together, and only for the COMPONENT, METHOD,
						// SQL, ENTITY and OTHER meanings; any other meaning disables them.
						switch(MsrDataJ2EE.Meaning)
						{
							case TJ2EEValMeaning.COMPONENT:
							case TJ2EEValMeaning.METHOD:
							case TJ2EEValMeaning.SQL:
							case TJ2EEValMeaning.ENTITY:
							case TJ2EEValMeaning.OTHER:
								IsCouldCallEach = true;
								break;
							
							default:
								IsCouldCallEach = false;
								break;
						}
						ActionWhoItemCalled.Enabled = IsCouldCallEach;
						ActionWhoCalledItem.Enabled = IsCouldCallEach;
						break;
					
					case TMsrType.MSR_TYPE_J2EE_SR:
						var MsrDataJ2EESR = ItemMsrInfo.GetMsrData() as IJ2EE_SR_MsrData;
						switch(MsrDataJ2EESR.Meaning)
						{
							case TJ2EEValMeaning.COMPONENT:
							case TJ2EEValMeaning.METHOD:
							case TJ2EEValMeaning.SQL:
							case TJ2EEValMeaning.ENTITY:
							case TJ2EEValMeaning.OTHER:
								IsCouldCallEach = true;
								break;
							
							default:
								IsCouldCallEach = false;
								break;
						}
						ActionWhoItemCalled.Enabled = IsCouldCallEach;
						ActionWhoCalledItem.Enabled = IsCouldCallEach;
						break;
					
					case TMsrType.MSR_TYPE_SARM:
						var MsrDataSARM = ItemMsrInfo.GetMsrData() as ISARMMsrData;
						switch(MsrDataSARM.Meaning)
						{
							case TSARMValMeaning.COMPONENT:
							case TSARMValMeaning.METHOD:
							case TSARMValMeaning.SQL:
							case TSARMValMeaning.ENTITY:
							case TSARMValMeaning.OTHER:
								IsCouldCallEach = true;
								break;
							
							default:
								IsCouldCallEach = false;
								break;
						}
						ActionWhoItemCalled.Enabled = IsCouldCallEach;
						ActionWhoCalledItem.Enabled = IsCouldCallEach;
						break;
					
					// Measurement types not handled above disable both actions.
					default:
						ActionWhoItemCalled.Enabled = false;
						ActionWhoCalledItem.Enabled = false;
						break;
				}
			}
		}
		
		internal void FieldChooserFrmClose(Object Sender, EventArgs Args)
		{
			ActionChooseFields.Checked = false;
		}
		
		///<summary>
		///For each configured property, it copies the properties into the correct Node[ID].
		///</summary>
		internal void FillNodeData(TreeListNode Node)
		{
			int Index;
			IMsrInfo MsrInfo = GetItemMsrInfo(Node);
			if(MsrInfo.GetMsrData() != null)
			{
				// The icon depends on the data's meaning and on the current direction. Unknown
				// types and measurements without data get the COMPONENT icon.
				switch(MsrInfo.GetMsrData().GetMsrType())
				{
					case TMsrType.MSR_TYPE_J2EE:
						Node.ImageIndex = MsrsTreeFrame.Units.MsrsTreeFrame.GetIconIndexByMeaning((MsrInfo.GetMsrData() as IJ2EEMsrData).Meaning, m_WhoItemCalled);
						break;
					
					case TMsrType.MSR_TYPE_J2EE_SR:
						Node.ImageIndex = MsrsTreeFrame.Units.MsrsTreeFrame.GetIconIndexByMeaning((MsrInfo.GetMsrData() as IJ2EE_SR_MsrData).Meaning, m_WhoItemCalled);
						break;
					
					case TMsrType.MSR_TYPE_SARM:
						Node.ImageIndex = MsrsTreeFrame.Units.MsrsTreeFrame.GetIconIndexByMeaning((MsrInfo.GetMsrData() as ISARMMsrData).Meaning, m_WhoItemCalled);
						break;
					
					default:
						Node.ImageIndex = MsrsTreeFrame.Units.MsrsTreeFrame.GetIconIndexByMeaning(TJ2EEValMeaning.COMPONENT, m_WhoItemCalled);
						break;
				}
			}
			else
			{
				Node.ImageIndex = MsrsTreeFrame.Units.MsrsTreeFrame.GetIconIndexByMeaning(TJ2EEValMeaning.COMPONENT, m_WhoItemCalled);
			}
			// Using the same index for the selected state keeps the icon unchanged when the node
			// is selected.
			Node.SelectImageIndex = Node.ImageIndex;
			// Cell Index receives the formatted value of property Index in MsrProps, which is why
			// UpdateColumnCaptions keeps that list aligned with the columns.
			for(Index = 0; Index <= MsrProps.Count - 1; Index++)
			{
				Node[Index] = MsrInfo.GetPropFmt(MsrProps.GetPropId(Index));
			}
		}
		
		internal void AdjustNewWndPos(TForm NewForm)
		{
			// Offsets the new form 20 pixels from this frame's Top and Left. A value past the
			// screen edge is pulled back to 20 pixels inside it: with a screen height of 1080 and
			// Top 1070, the result 1090 becomes 1060.
			NewForm.Top = this.Top + 20;
			if(NewForm.Top >= Forms.Screen.Height)
			{
				NewForm.Top = Forms.Screen.Height - 20;
			}
			NewForm.Left = this.Left + 20;
			if(NewForm.Left >= Forms.Screen.Width)
			{
				NewForm.Left = Forms.Screen.Width - 20;
			}
		}
		
		internal Component GetFirstOwner()
		{
			// Follows the owner chain to its top component, so new forms are owned by that
			// component; it returns null when this frame has no owner.
			Component TempOwner = (Component)TComponentHelper.get_Owner(this);
			while(TempOwner != null && TComponentHelper.get_Owner(TempOwner) != null)
			{
				TempOwner = (Component)TComponentHelper.get_Owner(TempOwner);
			}
			return TempOwner;
		}
		
		///<summary>
		///Returns NIL if (Tag = <PropId>) is not found
		///</summary>
		protected internal TreeListColumn FindColumnOfProp(int PropId)
		{
			
			TreeListColumn Result=null;
			for(int Index = 0; Index <= dxTreeList.Columns.Count - 1; Index++)
			{
				// Object.Equals compares the boxed Tag with the boxed id, so only a Tag holding an
				// int of that value matches. The first match wins.
				if(Object.Equals(dxTreeList.Columns[Index].Tag, PropId))
				{
					Result = dxTreeList.Columns[Index];
					break;
				}
			}
			return Result;
		}
		
		protected internal TSavedColumn FindSaveColumnOfPropId(TSavedColumn[] SavedColumns, int PropId)
		{
			
			TSavedColumn Result = default;
			// PropId -1 marks "not found"; callers test for it instead of testing for null. A null
			// array also yields -1.
			Result.PropId = -1;
			for(int Index = 0; Index <= (SavedColumns != null ? SavedColumns.Length : 0) - 1; Index++)
			{
				if(SavedColumns[Index].PropId == PropId)
				{
					Result = SavedColumns[Index];
					break;
				}
			}
			return Result;
		}
		#endregion

		#region DotNet
		public TOnlineMsrsTree(Component AOwner) : base(AOwner)
		{
		}
        public void Init()
        {
            // False so that the first configuration installs its default properties in
            // SetMsrInfosCfg.
            m_PropsLoaded = false;
            ImpTreeListWrapper1.DoubleBuffered = true;
            ImpTreeListWrapper1.TreeListWrapper.RowNavigationWithArrows= true;
            dxTreeList = ImpTreeListWrapper1.GetTreeList();
            dxTreeList.ColumnChanged += dxTreeListColumnChanged;
            dxTreeList.StateChanged += dxTreeListStateChanged;
            dxTreeList.CustomDrawNodeCell += dxTreeListCustomDrawNodeCell;
            dxTreeList.Click += dxTreeListClick;
            dxTreeList.BestFitVisibleOnly = true;
            dxTreeList.OptionsBehavior.Editable = false;
            dxTreeList.OptionsMenu.EnableColumnMenu = false;
            dxTreeList.OptionsView.AutoWidth = false;
            dxTreeList.OptionsView.ShowIndicator = false;
            dxTreeList.OptionsView.ShowHorzLines = false;
            dxTreeList.OptionsView.ShowVertLines = false;
            dxTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			// m_AllMsrProps has to exist before the MsrProps setter runs, because that setter
			// builds one column per entry and no configuration is assigned yet.
			m_AllMsrProps = CreateDefaultMsrProps();
            MsrProps = CreateDefaultMsrProps();
			m_FieldChooserFrm = null;
			m_NewFormOwnerWnd = IntPtr.Zero;
			m_DateTimeFormat = SysUtils.LongTimeFormat;
			m_SeparateItemForNetTime = false;
        }


		public override void Destroy()
		{
			// The Disposed_ flag makes a second call a no-op.
			if(!Disposed_)
			{
				if(m_Msrs != null)
				{
					// Unregisters before clearing, so the collection stops calling into a frame
					// that is being destroyed.
					m_Msrs.DeleteNotifyDest(m_MsrsNotify);
				}
				ClearMsrs();
				dxTreeList.DestroyCustomization();
				TObjectHelper.Free(m_FieldChooserFrm);
				base.Destroy();
				Disposed_ = true;
			}
		}
		
        public void NotifyColumnAdded(int ColIndex)
        {
            // ColIndex is not used; the whole visible layout is saved again.
            SaveColumns(ref MsrsTreeFrame.Units.MsrsTreeFrame.GSavedColumns);
        }
		
		public bool IsTrans()
		{
			// Decided from the first top-level node only. An empty tree, a node without data, or a
			// type not listed below leaves the result true, and J2EE_SR always gives false.
			bool Result = true;
			IMsrInfo ItemMsrInfo = null;
			if(dxTreeList.Nodes.Count > 0)
			{
				ItemMsrInfo = GetItemMsrInfo(dxTreeList.Nodes[0]);
			}
			if(ItemMsrInfo == null || ItemMsrInfo.GetMsrData() == null)
			{
				
			}
			else
			{
				switch(ItemMsrInfo.GetMsrData().GetMsrType())
				{
					case TMsrType.MSR_TYPE_J2EE:
						Result = (ItemMsrInfo.GetMsrData() as IJ2EEMsrData).Meaning == TJ2EEValMeaning.TRANSACTION;
						break;
					
					case TMsrType.MSR_TYPE_J2EE_SR:
						Result = false;
						break;
					
					case TMsrType.MSR_TYPE_SARM:
						Result = (ItemMsrInfo.GetMsrData() as ISARMMsrData).Meaning == TSARMValMeaning.TRANSACTION;
						break;
				}
			}
			return Result;
		}
		
        public void ExpandAll()
        {
            dxTreeList.ExpandAll();
        }
		
		public void CollapseAll()
		{
			dxTreeList.CollapseAll();
		}
		
		///<summary>
		///Expands the red nodes and all their ancestors
		///</summary>
		public void ExpandOnlyRed()
		{
			TreeListNode Node, ChildNode;
			bool Expand;
			// The first pass only locates the last node the iterator yields, which is where the
			// backward walk starts.
			TTreeListDeepIterator DeepIterator = new TTreeListDeepIterator(dxTreeList);
			Node = DeepIterator.GetNext();
			TreeListNode LastNode = null;
			if(Node != null)
			{
				do
				{
					LastNode = Node;
					Node = DeepIterator.GetNext();
				}while(Node != null);
			}
			// Walking backwards settles a node's children before the node itself when the iterator
			// yields parents before children. A node stays expanded if its property 12 is true or
			// any direct child is expanded. For root A, child B and grandchild C where only C's
			// property 12 is true, C, then B, then A end up expanded, while a sibling of B with no
			// such descendant is collapsed.
			Node = LastNode;
			if(Node != null)
			{
				do
				{
					IMsrInfo NodeMsrInfo = GetItemMsrInfo(Node);
					if(NodeMsrInfo != null)
					{
						Expand = VariantHelper.op_Implicit(NodeMsrInfo.GetProp(12));
					}
					else
					{
						Expand = false;
					}
					if(!Expand)
					{
						ChildNode = Node.FirstNode;
						if(ChildNode != null)
						{
							do
							{
								Expand = ChildNode.Expanded;
								if(Expand)
								{
									break;
								}
								
								ChildNode = ChildNode.NextNode;
							}while(ChildNode != null);
						}
					}
					Node.Expanded = Expand;
					Node = DeepIterator.GetPrev();
				}while(Node != null);
			}
		}
		
		///<summary>
		///If CallType was "Method chain" then it changes to "Method stack" and vice versa.
		///</summary>
		public void SwitchCallType()
		{
			TTreeProps TreeProps;
			IMsrInfosCfg CurMsrInfosCfg = m_MsrInfosCfg;
			// Setting null runs SetMsrInfosCfg(null), which unregisters the notify object and
			// clears the tree before the configuration is refreshed.
			MsrInfosCfg = null;
			TreeProps = CurMsrInfosCfg.GetTreeProps();
			if(TreeProps.CallType == TTreeCallType.TREECT_TO)
			{
				TreeProps.CallType = TTreeCallType.TREECT_FROM;
			}
			else
			{
				TreeProps.CallType = TTreeCallType.TREECT_TO;
			}
			CurMsrInfosCfg.Refresh();
			// Reassigning rebuilds the nodes and recomputes m_WhoItemCalled, the captions and the
			// switch action's visibility.
			MsrInfosCfg = CurMsrInfosCfg;
			ExpandOnlyRed();
		}
		
		public bool CanSwitchCallType()
		{
			// Switching is offered only when IsTrans is false, so an empty tree or a tree whose
			// first root is a transaction hides the switch action.
			bool Result = ! IsTrans();
			return Result;
		}
		
		public IMsrProps CreateDefaultMsrProps()
		{
			// The default list has a single property with id 0.
			IMsrProps Result = new TMsrProps();
			Result.Add(0, Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeFrame.Units.MsrsTreeFrame), "MsrsTreeFrame:MSR_PROP_MSR"));
			return Result;
		}

		#region Protected / Private impl.
		
		///<summary>
		///Assigns IconsMsrs to both SelectImageList and StateImageList of the tree
		///</summary>
		public void InitImageLists()
		{
			// Runs only once; after that the assigned list is kept, and the same list serves for
			// both selection and state images.
			if(dxTreeList.SelectImageList == null)
			{
				dxTreeList.SelectImageList = VCLWinFormsWorkarounds.Units.VCLWinFormsWorkarounds.TImageListToImageList(IconsMsrs);
				dxTreeList.StateImageList = dxTreeList.SelectImageList;
			}
		}

		public IMsrInfo GetItemMsrInfo(TreeListNode Node)
		{
			IMsrInfo Result;
			if(Node == null)
			{
				Result = null;
			}
			else
			{
				// Data that is not an IMsrInfo yields null, as does a null node.
				Result = Node.Data as IMsrInfo;
			}
			return Result;
		}
		#endregion

		#endregion
		
		#region Properties
		[Browsable(false)]
		public IMsrInfos Msrs
		{
			get
			{
				IMsrInfos result = m_Msrs;return result;
			}
		}

		[Browsable(false)]
		public IMsrInfosCfg MsrInfosCfg
		{
			get
			{
				IMsrInfosCfg result = m_MsrInfosCfg;return result;
			}
			
			[param: In]
			set
			{
				// Assigning performs the full reload in SetMsrInfosCfg, including unregistering
				// from the previous collection.
				SetMsrInfosCfg(value);
			}
		}

		///<summary>
		///Sets the MsrProps = the fields that are shown in the TreeList.
		///</summary>
		[Browsable(false)]
		public IMsrProps MsrProps
		{
			get
			{
				IMsrProps result = m_MsrProps;return result;
			}
			
			[param: In]
			set
			{
				// Assigning rebuilds every column, including a null value, which becomes the
				// default property list.
				SetMsrProps(value);
			}
		}

		[Browsable(false), THandle]
		public IntPtr NewFormOwnerWnd
		{
			[return: THandle]
			get
			{
				IntPtr result = m_NewFormOwnerWnd;return result;
			}
			
			[param: THandle]
			set
			{
				// Handed to each form opened by the who-called actions as its OwnerWnd.
				m_NewFormOwnerWnd = value;
			}
		}

        [MethodImpl(MethodImplOptions.Synchronized)]
        public NodeEventHandler get_OnChangeNode()
        {
            NodeEventHandler result = m_OnChangeNode;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChangeNode(NodeEventHandler Value)
        {
            m_OnChangeNode = Value;
        }

        [Browsable(false)]
        public event NodeEventHandler OnChangeNode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Adding stores the handler as the only one, replacing any handler added earlier.
                set_OnChangeNode(value);
            }

            remove
            {
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMsrInfosCfgSet()
        {
            TNotifyEvent result = m_OnMsrInfosCfgSet;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMsrInfosCfgSet(TNotifyEvent Value)
        {
            m_OnMsrInfosCfgSet = Value;
        }

        [Browsable(false)]
        public event TNotifyEvent OnMsrInfosCfgSet
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Stores a single handler. SetMsrInfosCfg calls it last, and only when the
                // configuration yields a non-null collection.
                set_OnMsrInfosCfgSet(value);
            }

            remove
            {
            }
        }

        [Browsable(false)]
        public string DateTimeFormat
        {
            get
            {
                string result = m_DateTimeFormat;
                return result;
            }

            set
            {
                m_DateTimeFormat = value;
            }
        }

        [Browsable(false)]
        public bool DontShowMessage
        {
            get
            {
                bool result = m_DontShowMessage;
                return result;
            }
        }

        [Browsable(false)]
        public bool MessageShown
        {
            get
            {
                bool result = m_MessageShown;
                return result;
            }

            // SetMsrInfosCfg resets this to false whenever ForX differs from ForXOrgSelected.
            set
            {
                m_MessageShown = value;
            }
        }
        #endregion



        internal bool m_SeparateItemForNetTime;
        /// <summary>
        /// Set true after the first configuration loads; it gates SaveColumns and the loading of
        /// the default properties.
        /// </summary>
        internal bool m_PropsLoaded;
        internal TNotifyEvent m_OnMsrInfosCfgSet;
        /// <summary>
        /// True when the configuration's CallType is TREECT_TO.
        /// </summary>
        internal bool m_WhoItemCalled;
        /// <summary>
        /// When true, SetMsrInfosCfg shows the moved-time panel filling the frame.
        /// </summary>
        internal bool m_DontShowMessage; 
        internal bool m_MessageShown;
    }
}
