/*
 * Shows a scenario's items as a tree, with details and an embedded RTS settings dialog for the
 * script that is selected. SetDoc must come first: it loads the items into treeScripts, records
 * whether any exist, and passes the document to the schedule dialog. FormShow then selects the
 * first leaf. Each later selection goes through SetCurrScriptItem, which rebuilds the RTS panel
 * and walks up the item's parents to fill the group and result labels. UpdateResult hands the
 * result item to the schedule dialog, and btnSch is enabled only while that dialog holds result
 * info.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace ScenarioForm
{
	[Borland.Delphi.TUnitName("ScenarioForm")]
	public partial class TTScenarioForm : LraBaseForm.TAForm
	{
		public Borland.Vcl.TLabel Label1;
		public TreeViewFix.TTreeViewFix treeScripts;
		public Borland.Vcl.TLabel lblScriptCap;
		public Borland.Vcl.TLabel lblScriptPathCap;
		public Borland.Vcl.TLabel lblScript;
		public Borland.Vcl.TPanel pnlRTS;
		public Borland.Vcl.TImageList ImageList;
		public Borland.Vcl.TButton btnHelp;
		public Borland.Vcl.TButton btnClose;
		public Borland.Vcl.TLabel lblGroupCap;
		public Borland.Vcl.TLabel lblGroup;
		public Borland.Vcl.TActionList ActionList;
		public Borland.Vcl.TAction actViewScript;
		public Borland.Vcl.TBitBtn btnViewScript;
		public Borland.Vcl.TEdit edtScriptPath;
		public Borland.Vcl.TLabel lbResName;
		public Borland.Vcl.TLabel lbValResName;
		public Borland.Vcl.TBitBtn btnSch;
		/// <summary>
		/// Active RTS dialog taken from the wrapper; it is cancelled before a new one is built and
		/// when the form is destroyed.
		/// </summary>
		internal AxInterop.RTSXDLGLib.AxAltRtsDlg1 m_AltRtsDlg;
		internal Borland.Wrapper.RTSWrapperLib.TImpRTSWrapper ImpRTSWrapper;
		internal ScenarioDoc.TLra_ScenarioDoc m_ScnDoc;
		internal ScenarioDoc.TScenarioItem m_CurrScriptItem;
		internal bool m_DataExists;
		internal ScenarioSchDlg.TScenSchDlg m_ScenSchDlg;
		/// <summary>
		/// Tree change events are ignored until FormShow sets this, so changes reported before the
		/// form is shown do not load an item.
		/// </summary>
		internal bool m_FormShown;
		public void FormShow(System.Object Sender)
		{
			m_FormShown = true;
			// Runs on every show, before the tree is expanded and the first leaf is chosen.
			ChangeScenarioToStepIfNeeded();
			ExpandNodes(true);
			Borland.Vcl.TTreeNode vNode;
			if (treeScripts.Items.Count > 0)
			{
				vNode = treeScripts.Items[0];
			}
			else
			{
				vNode = null;
			}
			if (vNode != null)
			{
				// Follows first children down to the first leaf, so a script item rather than the
				// root group starts out selected.
				while (vNode.getFirstChild() != null)
				{
					vNode = vNode.getFirstChild();
				}
				vNode.Focused = true;
				vNode.Selected = true;
				// Any error while loading the selected item is swallowed, so the form still opens.
				try
				{
					SetCurrScriptItem(vNode.Data as ScenarioDoc.TScenarioItem);
				}
				catch (System.Exception)
				{
				}
			}
		}
		
		public void treeScriptsChange(System.Object Sender, Borland.Vcl.TTreeNode Node)
		{
			if (m_FormShown)
			{
				SetCurrScriptItem(((Node) == null) ? null : Node.Data as ScenarioDoc.TScenarioItem);
			}
		}
		
		public void FormDestroy(System.Object Sender)
		{
			if (m_AltRtsDlg != null)
			{
				m_AltRtsDlg.DoDlgCancel();
			}
			System.Object TempObj = m_ScenSchDlg;
			// FreeAndNil takes a ref object, so the field is passed through a temporary and then
			// cast back, which leaves it null.
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref TempObj);
			m_ScenSchDlg = (ScenarioSchDlg.TScenSchDlg)TempObj;
		}
		
		public void actViewScriptExecute(object Sender)
		{
			if ((CurrScriptItem != null) && CurrScriptItem.ScriptInfo)
			{
				UIGeneralClasses.Units.UIGeneralClasses.ShowWaitDialog(((string)(LraConstants.Units.LraConstants.VIEW_SCRIPT_IN_PROGRESS)), "", "");
				// The inner finally closes the wait dialog before the outer catch shows any launch
				// error in a message box.
				try
				{
					try
					{
						Lra_ComFunctions.Units.Lra_ComFunctions.LaunchRecorder(CurrScriptItem.PathToScript, CurrScriptItem.ScriptTypeStr, m_ScnDoc.QcSession, null, null);
					}
					finally
					{
						UIGeneralClasses.Units.UIGeneralClasses.CloseWaitDialog();
					}
				}
				catch (System.Exception E)
				{
					Lra_Functions.Units.Lra_Functions.MyMessageBox(E.Message, LraConstants.Units.LraConstants.VIEW_SCRIPT_MESSAGE_TITLE, 0);
				}
			}
		}
		
		public void FormCreate(System.Object Sender)
		{
			m_FormShown = false;
			m_DataExists = false;
			m_ScenSchDlg = new ScenarioSchDlg.TScenSchDlg(this);
		}

		public void btnHelpClick(System.Object Sender)
		{
			Borland.Vcl.Units.Forms.Application.HelpContext(this.HelpContext);
		}

		public void btnSchClick(System.Object Sender)
		{
			m_ScenSchDlg.ShowModal();
		}

		/// <summary>
		/// Prefixes the node text by item type and sets image index 0, 1 or 2; other types keep the
		/// text from AddChild and the current image.
		/// </summary>
		internal void UpdateNode(Borland.Vcl.TTreeNode Node, ScenarioDoc.TScenarioItem ScnItem)
		{
			switch (ScnItem.ItemType)
			{
				case ScenarioDoc.TScenarioItemType.SCN_ITEM_RESULT: 
					Node.Text = LraConstants.Units.LraConstants.RTS_RESULT + ScnItem.ItemName;
					Node.ImageIndex = 0;
					break;
				case ScenarioDoc.TScenarioItemType.SCN_ITEM_GROUP: 
					Node.Text = LraConstants.Units.LraConstants.RTS_GROUP + ScnItem.ItemName;
					Node.ImageIndex = 1;
					break;
				case ScenarioDoc.TScenarioItemType.SCN_ITEM_SCRIPT: 
					Node.Text = LraConstants.Units.LraConstants.RTS_SCRIPT + ScnItem.ItemName;
					Node.ImageIndex = 2;
					break;
			}
			// Uses the same image when the node is selected, so its icon does not change on
			// selection.
			Node.SelectedIndex = Node.ImageIndex;
		}

		internal void SetCurrScriptItem(ScenarioDoc.TScenarioItem ScnItem)
		{
			ScenarioDoc.TScenarioItem vScnItem;
			m_CurrScriptItem = ScnItem;
			// Viewing needs a current item that has script info and a script type that the
			// recorder can launch.
			actViewScript.Enabled = (CurrScriptItem != null) && (CurrScriptItem.ScriptInfo) && (Lra_ComFunctions.Units.Lra_ComFunctions.CanLaunchRecorder(CurrScriptItem.ScriptTypeStr));
			if ((ScnItem != null) && (ScnItem.ScriptInfo))
			{
				// The previous RTS dialog is cancelled before a new wrapper and dialog are created
				// on pnlRTS.
				if (m_AltRtsDlg != null)
				{
					m_AltRtsDlg.DoDlgCancel();
				}
				if (Lra_Functions.Units.Lra_Functions.ScriptHasRTS(ScnItem.ScriptTypeStr))
				{
					string vVugenDATPath;
					string vCFGFile;
					// The settings file is the document's RTS path for this item with ".cfg"
					// added.
					vCFGFile = m_ScnDoc.GetRTSFilePath(ScnItem) + ".cfg";
					ImpRTSWrapper = new Borland.Wrapper.RTSWrapperLib.TImpRTSWrapper(pnlRTS);
					m_AltRtsDlg = ImpRTSWrapper.GetRtsDlg1();
					ImpRTSWrapper.Align = Borland.Vcl.TAlign.alClient;
					ImpRTSWrapper.Show();
					m_AltRtsDlg.Show();
					vVugenDATPath = Lra_Functions.Units.Lra_Functions.GetProductDatDir() + "vugen.dat";
					LogUtils.TLog.Log(LogUtils.TLog.eLogType.ltDebug, "RTS: Vugen DAT path = \"" + vVugenDATPath + "\"" + "; Script type = \"" + ScnItem.ScriptTypeStr + "\"" + "; CFGFile = \"" + vCFGFile + "\"");
					try
					{
						// Initialisation failures are only logged, so the labels below still show
						// the script.
						m_AltRtsDlg.RtsInitDlg(vVugenDATPath, ScnItem.ScriptTypeStr, vCFGFile, (int)((Borland.Vcl.TWinControl)(ImpRTSWrapper)).Handle, true);
					}
					catch (System.Exception E)
					{
						LogUtils.TLog.Log(LogUtils.TLog.eLogType.ltDebug, "RTS Exception: " + E.Message);
					}
					ImpRTSWrapper.TabStop = true;
				}
				lblScript.Caption = ScnItem.ScriptName;
				edtScriptPath.Text = ScnItem.PathToScript;
			}
			else
			{
				if (m_AltRtsDlg != null)
				{
					m_AltRtsDlg.DoDlgCancel();
					m_AltRtsDlg.Visible = false;
				}
				lblScript.Caption = "";
				edtScriptPath.Text = "";
			}
			// Group and result are cleared first and then filled from the item and its parents.
			// Each match overwrites the last one, so the topmost group or result wins. Example:
			// script S under group G1 under group G2 leaves lblGroup showing G2.
			lblGroup.Caption = "";
			UpdateResult(null);
			vScnItem = ScnItem;
			while (vScnItem != null)
			{
				switch (vScnItem.ItemType)
				{
					case ScenarioDoc.TScenarioItemType.SCN_ITEM_RESULT: 
						UpdateResult(vScnItem);
						break;
					case ScenarioDoc.TScenarioItemType.SCN_ITEM_GROUP: 
						lblGroup.Caption = vScnItem.ItemName;
						break;
				}
				vScnItem = vScnItem.Parent;
			}
		}

		internal void UpdateResult(ScenarioDoc.TScenarioItem ScnItem)
		{
			// The dialog decides whether the item has result info; btnSch follows its IsResult.
			m_ScenSchDlg.UpdateResult(ScnItem);
			btnSch.Enabled = m_ScenSchDlg.IsResult;
			if (ScnItem != null)
			{
				lbValResName.Caption = m_ScnDoc.GetItemResultName(ScnItem);
			}
			else
			{
				lbValResName.Caption = "";
			}
		}

		internal ScenarioDoc.TScenarioItem CurrScriptItem
		{
			get
			{
				return m_CurrScriptItem;
			}
		}
		
		internal void ChangeScenarioToStepIfNeeded()
		{
			// Only when the product code is 2 are the scenario words in the captions replaced by
			// step words, matched case-insensitively and at every place.
			if (Lra_Functions.Units.Lra_Functions.g_ProductCode == 2)
			{
				this.Caption = Borland.Vcl.Units.SysUtils.StringReplace(this.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				Label1.Caption = Borland.Vcl.Units.SysUtils.StringReplace(Label1.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				btnSch.Caption = Borland.Vcl.Units.SysUtils.StringReplace(btnSch.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
			}
		}
		
		public void SetDoc(ScenarioDoc.TLra_ScenarioDoc InScnDoc)
		{
			m_ScnDoc = InScnDoc;
			// DataExists is true only when the root has at least one child.
			m_DataExists = BuildTree();
			m_ScenSchDlg.SetDoc(InScnDoc);
		}
		
		public bool BuildTree()
		{
			bool result;
			ScenarioDoc.TScenarioItem vItem;
			int vIndex;
			// One child counter for each depth, so the walk reaches at most index 10 below the
			// root.
			int[] vIdxArr = new int[11];
			Borland.Vcl.TTreeNode vLastNode;
			Borland.Vcl.TTreeNode vCurrNode;
			Borland.Vcl.TTreeNodes vTree;
			
			// Loads the document's items before the root is read.
			m_ScnDoc.GetScnItems(null);

			vItem = m_ScnDoc.ScenarioItems;
			vIndex = 0;
			vIdxArr[vIndex] = 0;
			vTree = treeScripts.Items;
			vLastNode = null;
			vCurrNode = null;

			// Depth-first walk without recursion. vIdxArr[vIndex] is the next child to visit at
			// the current depth. Example: root with children A and B, where A has child A1. Visit
			// A, then A1. A1 has no children, so go up to A and set counter 1 to 1. A is now done,
			// so go up to the root and set counter 0 to 1, then visit B.
			if (vItem != null)
			{
				while (vItem != null)
				{
					if (vIdxArr[vIndex] >= vItem.ItemsCount())
					{
						if (vIndex > 0)
						{
							// Only visible items own a tree node, so only they move vLastNode back
							// up. Children of hidden items are attached to the nearest visible
							// ancestor.
							if (vItem.NodeVisible)
							{
								vLastNode = vLastNode.Parent;
							}
							vItem = vItem.Parent;
							vIndex--;
							vIdxArr[vIndex]++;
						}
						else
						{
							// Reaching the end of the root's children ends the loop.
							vItem = null;
						}
					}
					else
					{
						vItem = vItem.GetItem(vIdxArr[vIndex]);
						
						// Starts the child counter for the new depth at zero before the item's
						// children are checked.
						vIdxArr[++vIndex] = 0;
						if (vItem.NodeVisible)
						{
							vCurrNode = vTree.AddChild(vLastNode,vItem.ItemName);
							vCurrNode.Data = vItem;
							UpdateNode(vCurrNode , vItem);
							vLastNode = vCurrNode;
						}
					}
				}

			}
			if ((m_ScnDoc.ScenarioItems != null) && ((m_ScnDoc.ScenarioItems.ItemsCount()) > 0))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		public void ExpandNodes(bool Recurse)
		{
			int vi;
			{
				int stop33 = treeScripts.Items.Count - 1;
				// Expands every node; with Recurse the children are expanded too.
				for (vi = 0; vi <= stop33; vi += 1)
				{
					treeScripts.Items[vi].Expand(Recurse);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool DataExists
		{
			get
			{
				return m_DataExists;
			}
		}
		public TTScenarioForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TTScenarioForm(System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 Reserved = 0) : base(AOwner, Dummy, Reserved)
		{
		}
		static TTScenarioForm()
		{
		}
	}
}
