/*
 * Shows the state of the errors view for the current analysis session on one of three notebook
 * pages. A reason page shows a message in a memo, a prompt page shows a clickable label, and a
 * retrieved page hosts an output UI control. FormCreate calls AnalysisStateRefresh, which frees
 * any earlier output control and picks the page from the global session manager's result count.
 * Clicking the label runs GetErrors, which finds the error database, builds the control, applies
 * the time filter through RefreshFilter and starts a background load. Each method logs through the
 * "Analysis" logger and, on an exception, logs it and falls back to the reason page.
 */
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using ErrorsHelper.Units;
using ErrorsOcxHelper;
using LraBaseForm;
using Microsoft.Win32;
using PCLoggerFactory;
using RCW_PCLogger;
using SessionMgr.Units;
namespace ErrorsViewForm {
	[global::Borland.Delphi.TUnitNameAttribute("ErrorsViewForm")]
	public partial class TErrorsViewForm : TAForm {
		
		/// <summary>
		/// Pages are chosen by name: "NoErrorsAvailable", "ErrorsAvailable" and "ErrorsRetrieved".
		/// </summary>
		public global::Borland.Vcl.TNotebook Notebook1;
		
		public global::Borland.Vcl.TLabel lblNoErrors;
		
		public global::Borland.Vcl.TLabel lblRetrieveErrors;
		
		/// <summary>
		/// Holds the reason text shown on the "NoErrorsAvailable" page.
		/// </summary>
		public global::Borland.Vcl.TMemo mmoReason;
		
		/// <summary>
		/// Created on the "ErrorsRetrieved" page by GetErrors and freed and set to null by
		/// AnalysisStateRefresh, so it is null before the first retrieval and after each refresh.
		/// </summary>
		internal global::Borland.Wrapper.OutputUIWrapperLib.TImpOutputUIWrapperControl ImpOutputUIWrapperControl1;
		
		/// <summary>
		/// Taken from the wrapper control in GetErrors; RefreshFilter does nothing while it is
		/// null.
		/// </summary>
		internal global::AxInterop.OutputUIProj1.AxOutputUI m_axOutputUI1;
		
		/// <summary>
		/// Replaced with a new instance on every GetErrors call; it sets the time filter and loads
		/// the database.
		/// </summary>
		internal global::ErrorsOcxHelper.TErrorsOcxHelper m_Helper;
		
		/// <summary>
		/// Set in FormCreate; the other methods fetch their own "Analysis" logger instance instead
		/// of using this field.
		/// </summary>
		internal global::PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		
		/// <summary>
		/// Handler for the prompt label on the "ErrorsAvailable" page; it starts retrieval of the
		/// error list.
		/// </summary>
		public void lblRetrieveErrorsClick(object Sender) {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.lblRetrieveErrorsClick was entered.", "", -1);
			
			try {
				this.GetErrors();
				pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.lblRetrieveErrorsClick ended.", "", -1);
			}
			catch (System.Exception e) {
				// Records the exception as the current one while it is handled; it is cleared
				// again before the handler ends.
				Borland.Delphi.Units.System.ExceptObject = e;
				global::System.Exception eMessage = e;
				pIRLogger.Log(RCW_PCLogger.LogLevel.LogError, global::Borland.Vcl.Units.SysUtils.Format("%s: Exception occurred while trying to get the Controller output messages view for this session. Inner message: %s", new object[] {
							"TErrorsViewForm.lblRetrieveErrorsClick", 
							eMessage.Message}), "", -1);
				// Any failure leaves the user on the reason page with the generic retrieval error
				// text.
				this.SetPageNoErrorDBToShow(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsViewForm.Units.ErrorsViewForm), "ErrorsViewForm:ERROR_WHILE_TRYING_TO_GET_ERRORS"));
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.lblRetrieveErrorsClick ended.", "", -1);
		}
		
		/// <summary>
		/// Decides which page the form shows first.
		/// </summary>
		public void FormCreate(object Sender) {
			this.m_pLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			this.AnalysisStateRefresh();
		}
		
		/// <summary>
		/// Shared fallback for every failure and for each session state that cannot show errors;
		/// the message goes into the memo.
		/// </summary>
		public void SetPageNoErrorDBToShow(string ErrorMessage) {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, ("TErrorsViewForm.SetPageNoErrorDBToShow was entered with message = " + ErrorMessage), "", -1);
			this.Notebook1.ActivePage = "NoErrorsAvailable";
			this.mmoReason.Text = ErrorMessage;
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.SetPageNoErrorDBToShow was ended.", "", -1);
		}
		
		/// <summary>
		/// Shows the prompt page; Mssg becomes the caption of the label the user clicks to start
		/// GetErrors.
		/// </summary>
		public void SetPageRetrieveErrors(string Mssg) {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, ("TErrorsViewForm.SetPageRetrieveErrors was entered with message = " + Mssg), "", -1);
			this.Notebook1.ActivePage = "ErrorsAvailable";
			this.lblRetrieveErrors.Caption = Mssg;
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.SetPageRetrieveErrors ended .", "", -1);
		}
		
		/// <summary>
		/// Used when the session holds more than one result; only a "not supported" message is
		/// shown.
		/// </summary>
		internal void DoCrossResult() {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.DoCrossResult was entered.", "", -1);
			this.SetPageNoErrorDBToShow(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsHelper.Units.ErrorsHelper), "ErrorsHelper:CROSS_RESULT_NOT_SUPPORTED"));
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.DoCrossResult ended.", "", -1);
		}
		
		/// <summary>
		/// Finds the error database for the session and loads it into a new output control on the
		/// "ErrorsRetrieved" page.
		/// </summary>
		internal void GetErrors() {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.GetErrors was entered.", "", -1);
			
			try {
				// A new helper is created on every call, so no filter or load state carries over
				// from an earlier retrieval.
				this.m_Helper = new global::ErrorsOcxHelper.TErrorsOcxHelper();
				string strMdbFilePath;
				string strError = default(string);
				// When no path is found, an empty string is returned and strError holds the reason
				// shown to the user.
				strMdbFilePath = ErrorsHelper.TErrorsHelper.GetErrorMdbFilePath(ErrorsHelper.TErrorsHelper.jc.Instance, ref strError);
				
				// An empty path means there is no database to load, so the reason page is shown
				// and nothing is created.
				if (Borland.Delphi.Units.System.CompareStr(strMdbFilePath, "") == 0) {
					this.SetPageNoErrorDBToShow(strError);
					pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, ("TErrorsViewForm.AnalysisStateRefresh ended - " + strError), "", -1);
					Borland.Delphi.Units.System.ExceptObject = null;
					return;
				}
				
				// The page is activated first so that PageIndex points at "ErrorsRetrieved"; that
				// page's object then becomes the parent of the new control.
				this.Notebook1.ActivePage = "ErrorsRetrieved";
				global::Borland.Vcl.TPage pPage = this.Notebook1.Pages.get_Objects(this.Notebook1.PageIndex) as global::Borland.Vcl.TPage;
				this.ImpOutputUIWrapperControl1 = new global::Borland.Wrapper.OutputUIWrapperLib.TImpOutputUIWrapperControl(((global::Borland.Vcl.TWinControl)(pPage)));
				// Makes the control fill the whole page.
				this.ImpOutputUIWrapperControl1.Align = global::Borland.Vcl.TAlign.alClient;
				this.ImpOutputUIWrapperControl1.Parent = ((global::Borland.Vcl.TWinControl)(pPage));
				this.ImpOutputUIWrapperControl1.Show();
				// Cached here so that RefreshFilter, called next, finds all three objects assigned
				// and applies the filter.
				this.m_axOutputUI1 = this.ImpOutputUIWrapperControl1.GetOutputUI();
				// Runs before the background load starts, so the time filter is already set on the
				// output UI when data arrives.
				this.RefreshFilter();
				// The output UI is taken again through the inner OutputUIWrapperControl and passed
				// with the path to the helper.
				this.m_Helper.LoadDatabaseInBackground(this.ImpOutputUIWrapperControl1.OutputUIWrapperControl.GetOutputUI(), strMdbFilePath);
			}
			catch (System.Exception e) {
				Borland.Delphi.Units.System.ExceptObject = e;
				global::System.Exception eMessage = e;
				pIRLogger.Log(RCW_PCLogger.LogLevel.LogError, global::Borland.Vcl.Units.SysUtils.Format("%s: Exception occurred while trying to get the Controller output messages view for this session. Inner message: %s", new object[] {
							"TErrorsViewForm.GetErrors", 
							eMessage.Message}), "", -1);
				this.SetPageNoErrorDBToShow(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsViewForm.Units.ErrorsViewForm), "ErrorsViewForm:ERROR_WHILE_TRYING_TO_GET_ERRORS"));
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.GetErrors was entered.", "", -1);
		}
		
		/// <summary>
		/// Brings the form back to its starting state for the current session and chooses the page
		/// from the number of results.
		/// </summary>
		public void AnalysisStateRefresh() {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.AnalysisStateRefresh was entered.", "", -1);
			
			try {
				// FreeAndNil works on an object reference, so the control is passed through a
				// local and cast back. The field ends up null, and RefreshFilter then skips until
				// GetErrors runs again.
				if (this.ImpOutputUIWrapperControl1 != null) {
					object obj = ImpOutputUIWrapperControl1;
					Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj);
					this.ImpOutputUIWrapperControl1 = obj as global::Borland.Wrapper.OutputUIWrapperLib.TImpOutputUIWrapperControl;
				}
				
				// The checks run in order and stop at the first true one: no session manager, no
				// result manager, or zero results. Each of these counts as no open session.
				if (((SessionMgr.Units.SessionMgr.GSessionMgr == null) 
							|| ((SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr == null) 
							|| (SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResultCount() == 0)))) {
					this.SetPageNoErrorDBToShow(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsViewForm.Units.ErrorsViewForm), "ErrorsViewForm:NO_SESSION_IS_OPENED"));
					pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.AnalysisStateRefresh ended - No Analysis session is currently open.", "", -1);
					Borland.Delphi.Units.System.ExceptObject = null;
					return;
				}
				
				// Only a count of exactly 1 can show errors; for example, 2 results lead to the
				// cross-result message.
				if (SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GetResultCount() != 1) {
					this.DoCrossResult();
					pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.AnalysisStateRefresh ended - Cross result.", "", -1);
					Borland.Delphi.Units.System.ExceptObject = null;
					return;
				}
				
				this.SetPageRetrieveErrors(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsViewForm.Units.ErrorsViewForm), "ErrorsViewForm:CLICK_TO_GET_ERRORS"));
				// Handles pending window messages so the page switch and new caption are painted
				// before the method returns.
				global::Borland.Vcl.Units.Forms.Application.ProcessMessages();
			}
			catch (System.Exception e) {
				Borland.Delphi.Units.System.ExceptObject = e;
				global::System.Exception eMessage = e;
				pIRLogger.Log(RCW_PCLogger.LogLevel.LogError, global::Borland.Vcl.Units.SysUtils.Format("%s: Exception occurred while trying to get the Controller output messages view for this session. Inner message: %s", new object[] {
							"TErrorsViewForm.AnalysisStateRefresh", 
							eMessage.Message}), "", -1);
				this.SetPageNoErrorDBToShow(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsViewForm.Units.ErrorsViewForm), "ErrorsViewForm:ERROR_WHILE_TRYING_TO_GET_ERRORS"));
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.AnalysisStateRefresh ended.", "", -1);
		}
		
		/// <summary>
		/// Applies the helper's time filter to the output UI only when the wrapper, the output UI
		/// and the helper are all set. Otherwise it only logs, for example before the first
		/// GetErrors call or after AnalysisStateRefresh freed the wrapper.
		/// </summary>
		public void RefreshFilter() {
			global::PCLoggerFactory.TPCLoggerSingleton pIRLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.RefreshFilter was entered.", "", -1);
			
			try {
				if ((this.ImpOutputUIWrapperControl1 != null) 
						&& ((this.m_axOutputUI1 != null) 
						&& (this.m_Helper != null))) {
					this.m_Helper.SetTimeFilter(this.m_axOutputUI1);
				}
				else {
					pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.RefreshFilter : not all objects are assigned. Not updating filter.", "", -1);
				}
			}
			
			catch (System.Exception e) {
				Borland.Delphi.Units.System.ExceptObject = e;
				global::System.Exception eMessage = e;
				pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, global::Borland.Vcl.Units.SysUtils.Format("%s: Exception occurred while trying to set time filter. Inner message: %s", new object[] {
							"TErrorsOcxHelper.RefreshFilter", 
							eMessage.Message}), "", -1);
				this.SetPageNoErrorDBToShow(Borland.Delphi.Units.System.LoadResString(typeof(ErrorsViewForm.Units.ErrorsViewForm), "ErrorsViewForm:ERROR_WHILE_TRYING_TO_GET_ERRORS"));
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			
			pIRLogger.Log(RCW_PCLogger.LogLevel.LogDebug, "TErrorsViewForm.RefreshFilter ended.", "", -1);
		}
		
		/// <summary>
		/// Makes sure the type initializer of the ErrorsViewForm unit class runs before this form
		/// type is first used.
		/// </summary>
		static TErrorsViewForm() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ErrorsViewForm.Units.ErrorsViewForm).TypeHandle);
		}
		
		public TErrorsViewForm(global::System.ComponentModel.Component AOwner) : 
				base(AOwner) {
		}
		
		/// <summary>
		/// Passes AOwner, Dummy and e unchanged to the matching base constructor, marked with the
		/// identifier CreateNew.
		/// </summary>
		[global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TErrorsViewForm(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [global::System.Runtime.InteropServices.InAttribute()] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : 
				base(AOwner, Dummy, e) {
		}
	}
}
