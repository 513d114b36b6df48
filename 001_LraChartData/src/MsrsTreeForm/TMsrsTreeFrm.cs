/*
 * Hosts the online measurement tree, with a page control below it for item properties and an
 * SQL/RFC text page. FormCreate attaches the tree's events. When a configuration is set, it is
 * pushed into both property frames. On each node change the item frame and the SQL page are
 * refreshed. Tree-level properties can be shown in a lazily created floating window. FormShow
 * posts a private message so that a one-time "range moved" dialog appears only after the form is
 * visible. State shared across these handlers: m_FrmFloat, m_LastActivePageProps and the global
 * GMsrsTreeShowRangeMoved flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Wrapper.SQLSynEditWrapperLib;
using AxInterop.SQLSynEditProj1;
using DevExpress.XtraTreeList;
using LraBaseForm;
using MsrsTreeFrame;
using FormFloat;
using J2EEMsrInfo;
using J2EE_SR_MsrInfo;
using MsrInfo;
using MsrsTreeItemProps;
using MsrsTreeProps;

namespace MsrsTreeForm
{
	public class TMsrsTreeFrm : TAForm
	{
		/// <summary>
		/// WM_USER + 1 is the private message that FormShow posts and ShowMsgAfterShow handles.
		/// </summary>
		private const int WM_USER = 0x0400;
		private const int IDI_INFORMATION = 32516;

		public TPanel PanelMain;
		public TOnlineMsrsTree OnlineMsrsTree;
		public TButton BtnClose;
		public TActionList ActionList;
		public TAction ActionShowItemProps;
		public TPageControl PagesProps;
		public TTabSheet PageProps;
		public TFrameMsrsTreeItemProps FrameMsrsTreeItemProps;
		public TTabSheet PageSQL;
		public TPanel PanelMsrsTreeProps;
		public TFrmMsrsTreeProps FrmMsrsTreeProps;
		public TButton BtnCloseMsrsTreeProps;
		public TPanel PanelRangeMoved;
		public TLabel lblRangeMoved;
		public TButton BtnRangeMovedClose;
		public TCheckBox CheckBoxRangeMoved;
		public TImage Image1;
		public TToolBar ToolBar1;
		public TToolButton SwitchCallType;
		public TToolButton WhoItemCalled;
		public TToolButton WhoCalledItem;
		public TToolButton ShowItemProps;
		public TToolButton ToolButton6;
		public TToolButton ChooseFields;
		public TToolButton ExpandAll;
		public TToolButton CollapseAll;
		public TToolButton ExpandOnlyRed;
		public TToolButton SaveToXML;
		public TCoolBar CoolBar1;
		public TToolBar ToolBar2;
		public TToolBar ToolBar3;
		public TToolBar ToolBar4;
		public TEdit edtTreeInfoText;
		public TButton edtTreeInfo;
		internal IntPtr m_OwnerWnd;
		/// <summary>
		/// Created on the first edtTreeInfoButtonClick and reused after that; null until then.
		/// </summary>
		internal TFrmFloat m_FrmFloat;
		/// <summary>
		/// The tab the user last chose. It is restored after node changes; null until the user
		/// switches tabs.
		/// </summary>
		internal TTabSheet m_LastActivePageProps;
		internal TImpSQLSynEditWrapper ImpSQLSynEditWrapper;
		internal AxSQLSynEdit EditSQL;

		public TMsrsTreeFrm(Component AOwner) : base(AOwner)
		{
		}

		public void FormCreate(object Sender)
		{
			m_OwnerWnd = IntPtr.Zero;
			m_FrmFloat = null;
			// A null instance handle with IDI_INFORMATION loads the standard Windows information
			// icon.
			Image1.Picture.Icon.Handle = Windows.LoadIcon(IntPtr.Zero, IDI_INFORMATION);
			m_LastActivePageProps = null;
			OnlineMsrsTree.NewFormOwnerWnd = m_OwnerWnd;
			OnlineMsrsTree.OnMsrInfosCfgSet += OnlineMsrsTreeMsrInfosCfgSet;
			OnlineMsrsTree.OnChangeNode += OnlineMsrsTreedxTreeListChangeNode;
			// Starts with the properties pages shown, and the tree shrunk to end just above them.
			SetVisibleItemProps(true);
			// The SQL editor wrapper is created on PageSQL and aligned to fill it. EditSQL is the
			// editor control that HandleSQLProp writes into.
			ImpSQLSynEditWrapper = new TImpSQLSynEditWrapper(PageSQL);
			ImpSQLSynEditWrapper.Tag = (sbyte)(-13);
			ImpSQLSynEditWrapper.Align = TAlign.alClient;
			EditSQL = ImpSQLSynEditWrapper.GetSQLSynEdit();
		}

		public void BtnCloseClick(object Sender)
		{
			Close();
		}

		public void ActionShowItemPropsExecute(object Sender)
		{
			SetVisibleItemProps(!PagesProps.Visible);
		}

		public void FormDestroy(object Sender)
		{
			{
				// FreeAndNil needs an object variable by reference, so each field goes through a
				// temporary and then gets the cast result back, which leaves the field null.
				object Temp1 = ((m_FrmFloat));
				SysUtils.FreeAndNil(ref Temp1);
				m_FrmFloat = (Temp1 as FormFloat.TFrmFloat);
			}
			{
				object Temp3 = ((EditSQL));
				SysUtils.FreeAndNil(ref Temp3);
				EditSQL = (Temp3 as AxSQLSynEdit);
			}
			{
				object Temp5 = ((ImpSQLSynEditWrapper));
				SysUtils.FreeAndNil(ref Temp5);
				ImpSQLSynEditWrapper = (Temp5 as TImpSQLSynEditWrapper);
			}
		}

		public void edtTreeInfoButtonClick(object Sender)
		{
			if (((m_FrmFloat) == null))
			{
				// Each click moves PanelMsrsTreeProps into the floating window and sizes the
				// window's client area to exactly fit the panel.
				m_FrmFloat = new FormFloat.TFrmFloat(this);
			}
			m_FrmFloat.OwnerWnd = Handle;
			m_FrmFloat.HasCaption = true;
			m_FrmFloat.BorderStyle = TFormBorderStyle.bsToolWindow;
			m_FrmFloat.BorderIcons = TBorderIcons.biSystemMenu | TBorderIcons.biHelp;
			m_FrmFloat.AutoClose = true;
			// The window caption is a resource format string filled with this form's caption.
			m_FrmFloat.Caption = SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeForm.Units.MsrsTreeForm), "MsrsTreeForm:VALS_TREE_INFO_CAPTION"), new object[]{Caption});
			PanelMsrsTreeProps.BevelOuter = TBevelCut.bvNone;
			PanelMsrsTreeProps.Parent = m_FrmFloat;
			PanelMsrsTreeProps.Left = 0;
			PanelMsrsTreeProps.Top = 0;
			m_FrmFloat.ClientWidth = PanelMsrsTreeProps.Width;
			m_FrmFloat.ClientHeight = PanelMsrsTreeProps.Height;
			PanelMsrsTreeProps.Show();
			m_FrmFloat.Show();
		}

		public void PagesPropsChange(object Sender)
		{
			// Records only changes the user makes. OnlineMsrsTreedxTreeListChangeNode detaches
			// this handler while it changes pages itself.
			m_LastActivePageProps = PagesProps.ActivePage;
		}

		public void OnlineMsrsTreeActionWhoItemCalledExecute(object Sender)
		{
			OnlineMsrsTree.ActionWhoItemCalledExecute(Sender);
		}

		public void BtnCloseMsrsTreePropsClick(object Sender)
		{
			// Closing is skipped when the floating window was never created.
			if (((m_FrmFloat) != null))
			{
				m_FrmFloat.Close();
			}
		}

		public void FormDeactivate(object Sender)
		{
			OnlineMsrsTree.PanelTimeWasMoved.Hide();
		}

		public void FormShow(object Sender)
		{
			if (OnlineMsrsTree.PanelTimeWasMoved.Visible)
			{
				OnlineMsrsTree.PanelTimeWasMoved.SetFocus();
			}
			// Posting defers the dialog until the message queue is processed, after showing has
			// finished. Conditions: not yet shown, ForX differs from ForXOrgSelected, and not
			// suppressed.
			if (!(OnlineMsrsTree.MessageShown) && OnlineMsrsTree.MsrInfosCfg.GetTreeProps().ForX != OnlineMsrsTree.MsrInfosCfg.GetTreeProps().ForXOrgSelected && !(OnlineMsrsTree.DontShowMessage))
			{
				Windows.PostMessage(Handle, (uint)(WM_USER + 1), IntPtr.Zero, IntPtr.Zero);
			}
		}

		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
		{
			if (OnlineMsrsTree.PanelTimeWasMoved.Visible)
			{
				OnlineMsrsTree.PanelTimeWasMoved.SetFocus();
			}
		}

		public void BtnRangeMovedCloseClick(object Sender)
		{
			(BtnRangeMovedClose.Tag as TForm).Close();
		}

		public override void Destroy()
		{
			// Disposed_ guards against running the cleanup and base.Destroy twice.
			if (!(Disposed_))
			{
				object Temp1 = ((EditSQL));
				SysUtils.FreeAndNil(ref Temp1);
				EditSQL = (Temp1 as AxSQLSynEdit);
				object Temp3 = ((ImpSQLSynEditWrapper));
				SysUtils.FreeAndNil(ref Temp3);
				ImpSQLSynEditWrapper = (Temp3 as TImpSQLSynEditWrapper);
				base.Destroy();
				Disposed_ = true;
			}
		}

		internal void SetOwnerWnd([In] IntPtr Value)
		{
			m_OwnerWnd = Value;
			// The tree receives the same owner window, which it uses for the forms it opens.
			OnlineMsrsTree.NewFormOwnerWnd = m_OwnerWnd;
			// Reading Handle makes the VCL create the page control's window if it does not exist
			// yet.
			IntPtr LHandle = PagesProps.Handle;
		}

		internal void OnlineMsrsTreeMsrInfosCfgSet(object Sender)
		{
			FrameMsrsTreeItemProps.MsrInfosCfg = OnlineMsrsTree.MsrInfosCfg;
			FrameMsrsTreeItemProps.IsTrans = OnlineMsrsTree.IsTrans();
			// The page control is moved up by diff and grown by diff, so its bottom edge stays
			// fixed. E.g. frame height 120 and page height 100 give diff 20. Top drops by 20 and
			// height rises by 20.
			int diff = FrameMsrsTreeItemProps.FrameShowing.Height - PageProps.Height;
			PagesProps.SetBounds(PagesProps.Left, PagesProps.Top - diff, PagesProps.Width, PagesProps.Height + diff);
			// Re-applies the current visibility so the tree's height fits the page control's new
			// top.
			SetVisibleItemProps(VisibleItemProps);
			this.FrmMsrsTreeProps.MsrInfosCfg = null;
			FrmMsrsTreeProps.DateTimeFormat = OnlineMsrsTree.DateTimeFormat;
			FrmMsrsTreeProps.IsTrans = OnlineMsrsTree.IsTrans();
			FrmMsrsTreeProps.MsrInfosCfg = OnlineMsrsTree.MsrInfosCfg;
			edtTreeInfoText.Text = FrmMsrsTreeProps.TreePropsOneStr;
			Caption = FrmMsrsTreeProps.TreeTypeStr;
		}

		internal void SetVisibleItemProps(bool Value)
		{
			if (Value)
			{
				ActionShowItemProps.Checked = true;
				PagesProps.Show();
				// Leaves a 3-pixel gap, e.g. PagesProps.Top 300 and tree Top 40 give a height of
				// 257.
				OnlineMsrsTree.Height = PagesProps.Top - 3 - OnlineMsrsTree.Top;
			}
			else
			{
				ActionShowItemProps.Checked = false;
				PagesProps.Hide();
				// With the pages hidden, the tree reaches the pages' bottom edge, e.g. Top 300,
				// Height 150, tree Top 40 give 410.
				OnlineMsrsTree.Height = PagesProps.Top + PagesProps.Height - OnlineMsrsTree.Top;
			}
		}

		internal bool GetVisibleItemProps()
		{
			bool Result = PagesProps.Visible;
			return Result;
		}

		internal void OnlineMsrsTreedxTreeListChangeNode(object Sender, NodeEventArgs TypedArgs)
		{
			IMsrInfo LMsrInfo;
			// HandleSQLProp can hide PageSQL, which may change the active page. Detaching OnChange
			// keeps that change from overwriting m_LastActivePageProps, and finally restores the
			// handler even on an exception.
			PagesProps.OnChange = null;
			try
			{
				LMsrInfo = OnlineMsrsTree.GetItemMsrInfo(TypedArgs.Node);
				if (LMsrInfo != null)
				{
					FrameMsrsTreeItemProps.SetMsr(LMsrInfo);
				}
				else
				{
					FrameMsrsTreeItemProps.SetMsr(null);
				}
				this.HandleSQLProp(LMsrInfo);
			}
			finally
			{
				PagesProps.OnChange = PagesPropsChange;
			}
			// The user's last tab is restored only if it is still visible. With no remembered tab,
			// the SQL page is preferred when it is shown.
			if (m_LastActivePageProps != null)
			{
				if (m_LastActivePageProps.TabVisible && !object.Equals(PagesProps.ActivePage, (m_LastActivePageProps)))
				{
					PagesProps.ActivePage = m_LastActivePageProps;
				}
			}
			else
			{
				if (PageSQL.TabVisible)
				{
					PagesProps.ActivePage = PageSQL;
				}
			}
		}

		internal void HandleSQLProp(IMsrInfo Msr)
		{
			string LSQL;
			string Inst;
			IJ2EEMsrData Data = null;
			IJ2EE_SR_MsrData Data1 = null;
			LSQL = "";
			Inst = "";
			if (Msr != null && Msr.GetMsrData() != null)
			{
				// Only JVM and synchronous RFC measurements carry Arguments and LayerName. Each
				// type is read through its own data interface. All other types leave LSQL empty,
				// which hides the tab.
				if (Msr.GetMsrData().GetMsrType() == TMsrType.mtJVM || Msr.GetMsrData().GetMsrType() == TMsrType.mtSyncRFC)
				{
					if (Msr.GetMsrData().GetMsrType() == TMsrType.mtSyncRFC)
					{
						Data1 = (Msr.GetMsrData() as IJ2EE_SR_MsrData);
						LSQL = Data1.Arguments;
						Inst = Data1.LayerName;
					}
					else
					{
						Data = (Msr.GetMsrData() as IJ2EEMsrData);
						LSQL = Data.Arguments;
						Inst = Data.LayerName;
					}
				}
			}
			if (!string.IsNullOrEmpty(LSQL))
			{
				EditSQL.SetText(LSQL);
				PageSQL.TabVisible = true;
				// The layer name picks the tab caption: this exact literal gives the RFC name
				// caption, and anything else gives the SQL query caption.
				if (string.CompareOrdinal(Inst, "SAP.R3") == 0)
				{
					PageSQL.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeForm.Units.MsrsTreeForm), "MsrsTreeForm:RFC_NAME");
				}
				else
				{
					PageSQL.Caption = Borland.Delphi.Units.System.LoadResString(typeof(MsrsTreeForm.Units.MsrsTreeForm), "MsrsTreeForm:SQL_QUERY");
				}
			}
			else
			{
				EditSQL.SetText("");
				PageSQL.TabVisible = false;
			}
		}

		[MessageMethodAttribute(WM_USER + 1)]
		public virtual void ShowMsgAfterShow(ref TMessage Msg)
		{
			TAForm LForm = null;
			// The conditions are checked again because the message was queued. MessageShown stops
			// a second posted message from opening the dialog again.
			if (!(OnlineMsrsTree.MessageShown) && OnlineMsrsTree.MsrInfosCfg.GetTreeProps().ForX != OnlineMsrsTree.MsrInfosCfg.GetTreeProps().ForXOrgSelected && !(OnlineMsrsTree.DontShowMessage))
			{
				if (MsrsTreeForm.Units.MsrsTreeForm.GMsrsTreeShowRangeMoved)
				{
					LForm = new LraBaseForm.TAForm(this);
					try
					{
						PanelRangeMoved.BevelOuter = TBevelCut.bvNone;
						LForm.ClientHeight = PanelRangeMoved.Height;
						LForm.ClientWidth = PanelRangeMoved.Width;
						// PanelRangeMoved is moved into a temporary dialog sized to fit it, and
						// shown modally centred on this form.
						PanelRangeMoved.Parent = LForm;
						PanelRangeMoved.Left = 0;
						PanelRangeMoved.Top = 0;
						PanelRangeMoved.Show();
						// The checkbox means "don't show again", so it holds the inverse of the
						// global flag. After the dialog closes, the global flag is written back
						// from it.
						CheckBoxRangeMoved.Checked = !(MsrsTreeForm.Units.MsrsTreeForm.GMsrsTreeShowRangeMoved);
						BtnRangeMovedClose.Tag = LForm;
						LForm.Caption = Caption;
						LForm.BorderStyle = TFormBorderStyle.bsDialog;
						LForm.Position = TPosition.poOwnerFormCenter;
						LForm.ShowModal();
						MsrsTreeForm.Units.MsrsTreeForm.GMsrsTreeShowRangeMoved = !(CheckBoxRangeMoved.Checked);
					}
					finally
					{
						LForm.Free();
					}
				}
				// Set even when the global flag suppressed the dialog, so the check counts as done
				// for this tree.
				OnlineMsrsTree.MessageShown = true;
			}
		}

		[Browsable(false)]
		public IntPtr OwnerWnd
		{
			get
			{
				IntPtr Result = m_OwnerWnd;
				return Result;
			}
			[param: In]
			set
			{
				// Routed through SetOwnerWnd so the tree receives the same owner window.
				SetOwnerWnd(value);
			}
		}

		[Browsable(false)]
		public bool VisibleItemProps
		{
			get
			{
				// Reflects whether PagesProps is currently visible.
				bool Result = GetVisibleItemProps();
				return Result;
			}
			set
			{
				SetVisibleItemProps(value);
			}
		}
	}
}
