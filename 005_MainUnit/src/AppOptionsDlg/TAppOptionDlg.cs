/*
 * Builds a modal options dialog that hosts five separate option forms, each on its own tab of a
 * page control. The constructor creates the forms and docks each into a new tab through AddTab,
 * which stores the tab's enum value in the sheet's Tag. TabChanged, CallHelp and btnUseDefClick
 * read that Tag to pick a help context or a page's defaults. Callers first push settings into the
 * pages with SetDataSource, then show the dialog, then read the edited values back with
 * UpdateMasterData. OK closes only after the database, result collection and general pages all
 * pass their CheckData.
 */
namespace AppOptionsDlg
{
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl;
	using HelpAbout100;
	using Lra_Functions.Units;
	using LraBaseForm;
	using LraConstants.Units;
	using AppOptionsGeneralDlg;
	using AppOptionsResultCollectionDlg;
	using AppOptionsDatabaseDlg;
	using AppOptionsWebPageBreakdownDlg;
	using LraResult.Units;
	using FlowSettings;
	using FlowAdvancedForm;
	
	[TUnitNameAttribute("AppOptionsDlg")]
	public partial class TAppOptionDlg : LraBaseForm.TAForm
	{
		/// <summary>
		/// Each sheet of this page control hosts one embedded form, and its Tag holds the
		/// LRTypes.TToolsOptionsTab value that the switch statements below use.
		/// </summary>
		public Borland.Vcl.TPageControl SubjectControl = null;
		public Borland.Vcl.TButton btnOk = null;
		public Borland.Vcl.TButton btnCancel = null;
		public Borland.Vcl.TButton btnHelp = null;
		public Borland.Vcl.TButton btnUseDef = null;
		/// <summary>
		/// The five page forms are created with a null owner in the constructor and are released
		/// explicitly in FormDestroy.
		/// </summary>
		internal AppOptionsGeneralDlg.TfrmAppOptionsGeneral m_AppOptionsGeneralDlg = null;
		internal AppOptionsResultCollectionDlg.TfrmAppOptionsResultCollection m_AppOptionsResultCollectionDlg = null;
		internal AppOptionsDatabaseDlg.TfrmAppOptionsDatabase m_AppOptionsDatabaseDlg = null;
		internal AppOptionsWebPageBreakdownDlg.TfrmAppOptionsWebPageBreakdown m_AppOptionsWebPageBreakdownDlg = null;
		internal FlowAdvancedForm.TFlowAdvancedForm m_AppOptionsFlowSettings = null;
		/// <summary>
		/// Set only by ApplayNowCalled, so after the dialog closes with OK a caller can tell an
		/// apply-now close from a plain OK.
		/// </summary>
		public bool bApplayNow;
		
		/// <summary>
		/// The page forms were created with no owner, so this handler frees them when the dialog is
		/// destroyed.
		/// </summary>
		public void FormDestroy(object Sender)
		{
			((Borland.Vcl.TControl) m_AppOptionsGeneralDlg).Free();
			((Borland.Vcl.TControl) m_AppOptionsResultCollectionDlg).Free();
			((Borland.Vcl.TControl) m_AppOptionsDatabaseDlg).Free();
			((Borland.Vcl.TControl) m_AppOptionsWebPageBreakdownDlg).Free();
			((Borland.Vcl.TControl) m_AppOptionsFlowSettings).Free();
		}
		
		/// <summary>
		/// Gives the page control and the OK, Cancel and Help buttons the same help context, chosen
		/// by the active sheet's Tag. For example, Tag 1 sets 546 on all four. Tags 3 and 4, and
		/// any value not listed, leave the current contexts in place. The case numbers must match
		/// the enum values passed to AddTab.
		/// </summary>
		public void TabChanged(object Sender)
		{
			int e = (int) Borland.Vcl.VariantHelper.op_Implicit(this.SubjectControl.ActivePage.Tag);
			switch (e)
			{
				case 0:
					this.SubjectControl.HelpContext = (Borland.Vcl.THelpContext) 556;
					this.btnOk.HelpContext = (Borland.Vcl.THelpContext) 556;
					this.btnCancel.HelpContext = (Borland.Vcl.THelpContext) 556;
					this.btnHelp.HelpContext = (Borland.Vcl.THelpContext) 556;
					break;
				case 1:
					this.SubjectControl.HelpContext = (Borland.Vcl.THelpContext) 546;
					this.btnOk.HelpContext = (Borland.Vcl.THelpContext) 546;
					this.btnCancel.HelpContext = (Borland.Vcl.THelpContext) 546;
					this.btnHelp.HelpContext = (Borland.Vcl.THelpContext) 546;
					break;
				case 2:
					this.SubjectControl.HelpContext = (Borland.Vcl.THelpContext) 557;
					this.btnOk.HelpContext = (Borland.Vcl.THelpContext) 557;
					this.btnCancel.HelpContext = (Borland.Vcl.THelpContext) 557;
					this.btnHelp.HelpContext = (Borland.Vcl.THelpContext) 557;
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					this.SubjectControl.HelpContext = (Borland.Vcl.THelpContext) 1183;
					this.btnOk.HelpContext = (Borland.Vcl.THelpContext) 1183;
					this.btnCancel.HelpContext = (Borland.Vcl.THelpContext) 1183;
					this.btnHelp.HelpContext = (Borland.Vcl.THelpContext) 1183;
					break;
				case 6:
					this.SubjectControl.HelpContext = (Borland.Vcl.THelpContext) 1029;
					this.btnOk.HelpContext = (Borland.Vcl.THelpContext) 1029;
					this.btnCancel.HelpContext = (Borland.Vcl.THelpContext) 1029;
					this.btnHelp.HelpContext = (Borland.Vcl.THelpContext) 1029;
					break;
			}
		}
		
		/// <summary>
		/// Checks the pages in a fixed order: database, then result collection, then general. The
		/// first non-empty CheckData message is shown as an error and stops the chain. ModalResult
		/// 0 keeps the modal dialog open, and only when all three return empty does ModalResult 1
		/// close it as OK. The web page breakdown and flow settings pages are not checked here.
		/// </summary>
		public void OkClick(object Sender)
		{
			string S = this.m_AppOptionsDatabaseDlg.CheckData();
			if (!string.IsNullOrEmpty(S))
			{
				global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(S, Borland.Vcl.TMsgDlgType.mtError, (Borland.Vcl.TMsgDlgButtons) 4, -1);
				base.ModalResult = (Borland.Vcl.TModalResult) 0;
			}
			else
			{
				S = this.m_AppOptionsResultCollectionDlg.CheckData();
				if (!string.IsNullOrEmpty(S))
				{
					global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(S, Borland.Vcl.TMsgDlgType.mtError, (Borland.Vcl.TMsgDlgButtons) 4, -1);
					base.ModalResult = (Borland.Vcl.TModalResult) 0;
				}
				else
				{
					S = this.m_AppOptionsGeneralDlg.CheckData();
					if (!string.IsNullOrEmpty(S))
					{
						global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(S, Borland.Vcl.TMsgDlgType.mtError, (Borland.Vcl.TMsgDlgButtons) 4, -1);
						base.ModalResult = (Borland.Vcl.TModalResult) 0;
					}
					else
					{
						base.ModalResult = (Borland.Vcl.TModalResult) 1;
					}
				}
			}
		}
		
		/// <summary>
		/// ModalResult 2 closes the modal dialog as Cancel without reading any page back.
		/// </summary>
		public void CancelClick(object Sender)
		{
			base.ModalResult = (Borland.Vcl.TModalResult) 2;
		}
		
		/// <summary>
		/// Opens help directly, using the same Tag-to-context mapping as TabChanged, so the two
		/// switches must be changed together. Tags 3 and 4 open nothing.
		/// </summary>
		public void CallHelp(object Sender)
		{
			int e = (int) Borland.Vcl.VariantHelper.op_Implicit(this.SubjectControl.ActivePage.Tag);
			switch (e)
			{
				case 0:
					Borland.Vcl.Units.Forms.Application.HelpContext((Borland.Vcl.THelpContext) 556);
					break;
				case 1:
					Borland.Vcl.Units.Forms.Application.HelpContext((Borland.Vcl.THelpContext) 546);
					break;
				case 2:
					Borland.Vcl.Units.Forms.Application.HelpContext((Borland.Vcl.THelpContext) 557);
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					Borland.Vcl.Units.Forms.Application.HelpContext((Borland.Vcl.THelpContext) 1183);
					break;
				case 6:
					Borland.Vcl.Units.Forms.Application.HelpContext((Borland.Vcl.THelpContext) 1029);
					break;
			}
		}
		
		/// <summary>
		/// Resets only the active page to its defaults. The flow settings form uses
		/// SetDefaultValues, while the other forms use SetDefault.
		/// </summary>
		public void btnUseDefClick(object Sender)
		{
			int e = (int) Borland.Vcl.VariantHelper.op_Implicit(this.SubjectControl.ActivePage.Tag);
			switch (e)
			{
				case 0:
					this.m_AppOptionsGeneralDlg.SetDefault();
					break;
				case 1:
					this.m_AppOptionsResultCollectionDlg.SetDefault();
					break;
				case 2:
					this.m_AppOptionsDatabaseDlg.SetDefault();
					break;
				case 3:
					break;
				case 4:
					break;
				case 5:
					this.m_AppOptionsWebPageBreakdownDlg.SetDefault();
					break;
				case 6:
					this.m_AppOptionsFlowSettings.SetDefaultValues();
					break;
			}
		}
		
		/// <summary>
		/// Docks SubjectForm, aligned to the client area, into a new sheet of SubjectControl. The
		/// sheet's Tag is set to the enum value cast to sbyte. Each call makes its new sheet the
		/// active page, so the last tab added ends up active.
		/// </summary>
		internal void AddTab(Borland.Vcl.TForm SubjectForm, string Title, LRTypes.TToolsOptionsTab ToolsOptionsTab)
		{
			Borland.Vcl.TTabSheet newTab = new Borland.Vcl.TTabSheet(this);
			newTab.Tag = (object) Borland.Vcl.VariantHelper.op_Implicit((sbyte) ToolsOptionsTab);
			((Borland.Vcl.TControl) SubjectForm).Parent = (Borland.Vcl.TWinControl) newTab;
			newTab.Caption = Title;
			SubjectForm.Align = Borland.Vcl.TAlign.alClient;
			newTab.PageControl = this.SubjectControl;
			this.SubjectControl.ActivePage = newTab;
			((Borland.Vcl.TCustomForm) SubjectForm).Show();
		}
		
		/// <summary>
		/// Tabs are added in the order General, Result collection, Database, Web page breakdown,
		/// Flow settings, and that order fixes their page indexes.
		/// </summary>
		public TAppOptionDlg(global::System.ComponentModel.Component aOwner) : base(aOwner)
		{
			this.bApplayNow = false;
			this.m_AppOptionsGeneralDlg = new AppOptionsGeneralDlg.TfrmAppOptionsGeneral((global::System.ComponentModel.Component) null);
			this.m_AppOptionsResultCollectionDlg = new AppOptionsResultCollectionDlg.TfrmAppOptionsResultCollection((global::System.ComponentModel.Component) null);
			this.m_AppOptionsDatabaseDlg = new AppOptionsDatabaseDlg.TfrmAppOptionsDatabase((global::System.ComponentModel.Component) null);
			this.m_AppOptionsWebPageBreakdownDlg = new AppOptionsWebPageBreakdownDlg.TfrmAppOptionsWebPageBreakdown((global::System.ComponentModel.Component) null);
			this.m_AppOptionsFlowSettings = new FlowAdvancedForm.TFlowAdvancedForm((global::System.ComponentModel.Component) null);
			// Called with false before the flow form is docked into its tab.
			this.m_AppOptionsFlowSettings.ShowHideButtons(false);
			AddTab(m_AppOptionsGeneralDlg, Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:TOOLS_OPTIONS_GENERAL_TAB_TITLE"), LRTypes.TToolsOptionsTab.tobGeneral);
			AddTab(m_AppOptionsResultCollectionDlg, Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:TOOLS_OPTIONS_RESULT_COLLECTION_TAB_TITLE"), LRTypes.TToolsOptionsTab.tobResultCollection);
			AddTab(m_AppOptionsDatabaseDlg, Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:TOOLS_OPTIONS_DATABASE_TAB_TITLE"), LRTypes.TToolsOptionsTab.tobDataBases);
			AddTab(m_AppOptionsWebPageBreakdownDlg, Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:TOOLS_OPTIONS_TBD_TAB_TITLE"), LRTypes.TToolsOptionsTab.ftbTrafficBrakown);
			AddTab(m_AppOptionsFlowSettings, Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:TOOLS_OPTIONS_FLOW_SETTINGS_TITLE"), LRTypes.TToolsOptionsTab.tobFlowSettings);
			// AddTab left the last tab active, so this resets the selection to the General tab.
			this.SubjectControl.ActivePageIndex = 0;
		}
		
		/// <summary>
		/// Loads each page from the caller's records. InResultMgr must not be null, because its
		/// result count is read. That count is reduced to a single flag, true only when it equals
		/// 1.
		/// </summary>
		public void SetDataSource(global::LraResult.TLra_ResultMgr InResultMgr, LRTypes.DataCollectionCfgRec DataCollCfg, LRTypes.DBConfigRec DBCfgData, LRTypes.TGenTabAppDataRec GenTabAppDataRec, LRTypes.TTBDCfgInfo BDCfgInfo, FlowSettings.TFlowSettings FlowSettings, bool bIsConnToTD)
		{
			this.m_AppOptionsGeneralDlg.SetData(GenTabAppDataRec);
			this.m_AppOptionsResultCollectionDlg.SetData(DataCollCfg);
			this.m_AppOptionsDatabaseDlg.SetData(DBCfgData, InResultMgr, bIsConnToTD);
			this.m_AppOptionsWebPageBreakdownDlg.SetData(BDCfgInfo);
			// Gives the result collection page this dialog, the same object that offers
			// ApplayNowCalled and DisableApplayNow.
			this.m_AppOptionsResultCollectionDlg.SetMyParentInfo(this, InResultMgr.GetResultCount() == 1);
			this.m_AppOptionsFlowSettings.FlowSettings = FlowSettings;
			// Sender is not used by TabChanged, so null is passed to sync the help contexts with
			// whatever tab is active now.
			TabChanged(null);
		}
		
		/// <summary>
		/// Copies the edited values back into the caller's records through ref. Flow settings are
		/// not returned; that form saves them itself.
		/// </summary>
		public void UpdateMasterData(ref LRTypes.DBConfigRec DBCfgData, ref LRTypes.DataCollectionCfgRec DataCollCfg, ref LRTypes.TGenTabAppDataRec GenTabAppDataRec, ref LRTypes.TTBDCfgInfo BDCfgInfo)
		{
			this.m_AppOptionsDatabaseDlg.GetData(ref DBCfgData);
			this.m_AppOptionsResultCollectionDlg.GetData(ref DataCollCfg);
			this.m_AppOptionsGeneralDlg.GetData(ref GenTabAppDataRec);
			this.m_AppOptionsWebPageBreakdownDlg.GetData(ref BDCfgInfo);
			m_AppOptionsFlowSettings.SaveSettings();
		}
		
		/// <summary>
		/// Closes the modal dialog as OK (ModalResult 1) with bApplayNow set, without running the
		/// checks that OkClick performs.
		/// </summary>
		public void ApplayNowCalled()
		{
			bApplayNow = true;
			base.ModalResult = (Borland.Vcl.TModalResult) 1;
		}
		
		public void DisableApplayNow()
		{
			this.m_AppOptionsResultCollectionDlg.btnApplayNow.Enabled = false;
		}
		/// <summary>
		/// Forces the type initializer of AppOptionsDlg.Units.AppOptionsDlg to run before this
		/// class is first used.
		/// </summary>
		static TAppOptionDlg()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AppOptionsDlg.Units.AppOptionsDlg).TypeHandle);
		}
		
		/// <summary>
		/// Passes straight to the base constructor. It neither creates nor docks the page forms, so
		/// their fields stay null.
		/// </summary>
		[TIdentifierAttribute("CreateNew")]
		public TAppOptionDlg(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
	}
}
