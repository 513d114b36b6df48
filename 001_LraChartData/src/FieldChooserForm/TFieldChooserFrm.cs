/*
 * Form that takes a full set and a selected set of measurement properties and goes through the
 * properties of the full set that are not selected. It relays its own close and destroy to single
 * handlers held in fields, passing the close action by reference so a handler can change it. A
 * destination tree list and another component are exposed as plain settable properties. When
 * closed, it hands focus back to its owner form before the handler runs; when its window is
 * created, it uses the owner control's handle as its parent window.
 */
using Analysis.Logger;
using Analysis.Services;
using Borland.Delphi;
using Borland.Vcl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ExportdxTreeList.Units;
using LraBaseForm;
using MsrInfo;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WeifenLuo.WinFormsUI.Docking;


namespace FieldChooserForm
{
	[TUnitName("FieldChooserForm")]
	public class TFieldChooserFrm : TAForm
	{
		internal IMsrProps m_AllMsrProps;
		internal IMsrProps m_SelectedMsrProps;
		internal TreeList m_DstTreeList;
		internal TCloseEvent m_NotifyClose;
		internal TNotifyEvent m_NotifyDestroy;
		internal Component m_DirtyMsrsTree;

		/// <summary>
		/// Clears the handler fields and the dirty-tree reference when the form is created.
		/// </summary>
		public void FormCreate(object Sender)
		{
			this.m_DirtyMsrsTree = null;
			this.m_NotifyClose = null;
			this.m_NotifyDestroy = null;
		}

		public void FormClose(object Sender, ref TCloseAction Action)
		{
			if (TComponentHelper.get_Owner(this) is TCustomForm) {
				(TComponentHelper.get_Owner(this) as TCustomForm).SetFocus();
			}
			// The close handler is read through the synchronized getter; Action is passed by ref,
			// so a change made by the handler reaches the caller of FormClose.
			if (this.get_NotifyClose() != null) {
				this.get_NotifyClose()(this, ref Action);
			}
		}

		public void FormDestroy(object Sender)
		{
			if (this.get_NotifyDestroy() != null) {
				this.get_NotifyDestroy()(this);
			}
		}

		protected override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// Only an owner that is a windowed control supplies the parent handle; otherwise the
			// value set by the base class is kept.
			if (TComponentHelper.get_Owner(this) is TWinControl) {
				Params.WndParent = (TComponentHelper.get_Owner(this) as TWinControl).Handle;
			}
		}

		public void SetMsrProps([In] IMsrProps All, [In] IMsrProps Selected)
		{
			this.m_AllMsrProps = All;
			this.m_SelectedMsrProps = Selected;
			// Loops over every index of the full set; a property id that FindPropIdIndex does not
			// find in the selected set (negative result) is passed to AddProp. An empty full set
			// skips the loop.
			int tempVar = this.m_AllMsrProps.Count - 1;
			int i = 0;
			if (tempVar >= i) {
				tempVar = tempVar + 1;
				do {
					if (this.m_SelectedMsrProps.FindPropIdIndex(this.m_AllMsrProps.GetPropId(i)) < 0) {
						this.AddProp(this.m_AllMsrProps.GetPropId(i));
					}
					i = i + 1;
				} while (i != tempVar);
			}
		}

		public void AddProp(int PropId)
		{
			int nPropIndex = this.m_AllMsrProps.FindPropIdIndex(PropId);
		}

		[Browsable(false)]
		public IMsrProps AllMsrProps
		{
			get
			{
				IMsrProps ret = this.m_AllMsrProps;
				return ret;
			}
		}

		[Browsable(false)]
		public IMsrProps SelectedMsrProps
		{
			get
			{
				IMsrProps ret = this.m_SelectedMsrProps;
				return ret;
			}
		}

		[Browsable(false)]
		public TreeList DstTreeList
		{
			get
			{
				TreeList ret = this.m_DstTreeList;
				return ret;
			}
			set
			{
				this.m_DstTreeList = value;
			}
		}

		/// <summary>
		/// The handler accessors are synchronized, so each read or write of a handler locks on the
		/// form instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCloseEvent get_NotifyClose()
		{
			TCloseEvent ret = this.m_NotifyClose;
			return ret;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_NotifyClose(TCloseEvent Value)
		{
			this.m_NotifyClose = Value;
		}

		[Browsable(false)]
		public event TCloseEvent NotifyClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_NotifyClose(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.set_NotifyClose(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_NotifyDestroy()
		{
			TNotifyEvent ret = this.m_NotifyDestroy;
			return ret;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_NotifyDestroy(TNotifyEvent Value)
		{
			this.m_NotifyDestroy = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent NotifyDestroy
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_NotifyDestroy(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.set_NotifyDestroy(null);
			}
		}

		[Browsable(false)]
		public Component DirtyMsrsTree
		{
			get
			{
				Component ret = this.m_DirtyMsrsTree;
				return ret;
			}
			set
			{
				this.m_DirtyMsrsTree = value;
			}
		}
		static TFieldChooserFrm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.FieldChooserForm).TypeHandle);
		}

		public TFieldChooserFrm(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Constructor exposed under the identifier CreateNew; passes the owner and both extra
		/// arguments straight to the base form.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TFieldChooserFrm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 AFlag) : base(AOwner, Dummy, AFlag)
		{
		}
	}
}
