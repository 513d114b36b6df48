/*
 * A modal progress dialog that follows a thumbnail-generating analysis injector. SetData stores
 * the injector and subscribes three handlers to its events. FormShow resumes the injector, so work
 * starts only once the dialog is on screen. TaskUpdate events move the bar and task label, failure
 * events raise an error box, and TasksFinished sets ModalResult, which closes the modal form.
 * Cancel only raises the IsUserAborted flag, and that flag later selects mrCancel over mrOk.
 * UnregisterEventHandlers detaches the three handlers.
 */
using RG_AnalysisInterfaces;
namespace IndeterminateProgressForm
{
	using System;
	using PCLoggerFactory;
	using System.ComponentModel;
	using System.Drawing;
	using System.Collections;
	using Borland.Vcl;
	using AnalysisIconsForm.Units;
	using Borland.Delphi;
	using RG_AnalysisInjector;
	using RCW_PCLogger;
	using RG_Constants;
	using Lra_Functions.Units;
	
	[global::Borland.Delphi.TUnitNameAttribute("IndeterminateProgressForm")]
	public partial class TIndeterminateProgressForm : global::LraBaseForm.TAForm
	{
		
		/// <summary>
		/// Headline label, filled from a resource in FormCreate and replaceable through SetBigText.
		/// </summary>
		public global::Borland.Vcl.TLabel BigText;
		
		/// <summary>
		/// Shows the "please wait" text, which is swapped for the aborted text once the user
		/// confirms cancel.
		/// </summary>
		public global::Borland.Vcl.TLabel WaitNotificationLabel;
		
		public global::Borland.Vcl.TLabel StatusLabel;
		
		/// <summary>
		/// Disabled after a confirmed cancel, so the abort request can be made only once.
		/// </summary>
		public global::Borland.Vcl.TButton CancelBtn;
		
		/// <summary>
		/// Receives the Task text of each TaskUpdate event.
		/// </summary>
		public global::Borland.Vcl.TLabel CurTaskLabel;
		
		public global::Borland.Vcl.TImage AppIcon;
		
		/// <summary>
		/// Driven by the Percent of each TaskUpdate event and primed to 1 in FormShow.
		/// </summary>
		public global::Borland.Vcl.TProgressBar m_ProgressBar;
		
		/// <summary>
		/// Injector whose events drive this dialog; it may stay null if SetData was never called or
		/// was passed null.
		/// </summary>
		internal global::RG_AnalysisInjector.TRG_AnalysisInjector m_AnalysisThumbnailsInjector;
		
		/// <summary>
		/// Stored and exposed through ScriptsHash only; nothing in this form reads it.
		/// </summary>
		internal global::System.Collections.Hashtable m_ScriptsHash;
		
		/// <summary>
		/// Stored and exposed through OutputFile only; nothing in this form reads it.
		/// </summary>
		internal global::System.String m_OutputFile;
		
		/// <summary>
		/// Obtained in FormCreate; every other method logs through it, so they all depend on
		/// FormCreate having run first.
		/// </summary>
		internal global::PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		
		public void FormCreate(object Sender)
		{
			// A temporary icon form is created only to borrow its large analysis icon, then freed
			// right after the icon is read.
			global::AnalysisIconsForm.TAnalysisIconsFrm f = ( new global::AnalysisIconsForm.TAnalysisIconsFrm((global::System.ComponentModel.Component) null));
			AppIcon.Picture.Icon = f.AnalysisIconLarge.Picture.Icon;
			f.Free();
			Caption = ((string) ( global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Constants.Units.RG_Constants), "RG_Constants:rgProgressCaption")) );
			BigText.Caption = ((string) ( global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Constants.Units.RG_Constants), "RG_Constants:rgWordReportThumbnails")) );
			BigText.Visible = ((bool) ( true) );
			WaitNotificationLabel.Caption = ((string) ( global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Constants.Units.RG_Constants), "RG_Constants:rgProcessingThumbnailsWait")) );
			WaitNotificationLabel.Alignment = ((global::Borland.Vcl.TAlignment) ( global::Borland.Vcl.TAlignment.taCenter) );
			// The logger must be set last-safe before any handler fires, since all later methods
			// use it without a null check.
			m_pLogger = global::PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}
		
		public void FormShow(object Sender)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.FormShow has started.", "", ((int) ( -1) ));
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.FormShow calling to the inherited user control.", "", ((int) ( -1) ));
			// Position 1 makes the bar show movement before the first TaskUpdate arrives.
			m_ProgressBar.Position = 1;
			// Guards against a dialog shown without an injector; in that case nothing resumes and
			// no event will close the form.
			if (( (object) (m_AnalysisThumbnailsInjector) != (object) (null) ))
			{
				m_AnalysisThumbnailsInjector.Resume();
			}
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.FormShow has ended.", "", ((int) ( -1) ));
		}
		
		public void FormDestroy(object Sender)
		{
		}
		
		public void CancelBtnClick(object Sender)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.CancelBtnClick has started.", "", ((int) ( -1) ));
			// Only an mrYes answer counts as confirmation; mrNo leaves the work running and the
			// dialog unchanged.
			if (( (int) (global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(((string) ( global::Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces.Units.RG_AnalysisInterfaces), "RG_AnalysisInterfaces:rgCancelMsg")) ), ((global::Borland.Vcl.TMsgDlgType) ( global::Borland.Vcl.TMsgDlgType.mtConfirmation) ), ((global::Borland.Vcl.TMsgDlgButtons) ( global::Borland.Vcl.TMsgDlgButtons.mbYes | global::Borland.Vcl.TMsgDlgButtons.mbNo) ), ((global::System.Int32) ( -1) ))) == (int) (global::Borland.Vcl.TModalResult.mrYes) )) 
			{
				m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.CancelBtnClick: User confirmed cancelation.", "", ((int) ( -1) ));
				// Cancelling does not close the dialog; the injector is expected to raise
				// TasksFinished, where this flag turns into mrCancel.
				m_AnalysisThumbnailsInjector.IsUserAborted = ((bool) ( true) );
				WaitNotificationLabel.Caption = ((string) ( global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Constants.Units.RG_Constants), "RG_Constants:rgProcessingThumbnailsAborted")) );
				WaitNotificationLabel.Alignment = ((global::Borland.Vcl.TAlignment) ( global::Borland.Vcl.TAlignment.taCenter) );
				CancelBtn.Enabled = ((bool) ( false) );
			}
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.CancelBtnClick has ended.", "", ((int) ( -1) ));
		}
		
		public void SetCaption(global::System.String Cap)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetCaption has entered with Cap=" + ((string) ( Cap) ), "", ((int) ( -1) ));
			Caption = ((string) ( Cap) );
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetCaption has ended.", "", ((int) ( -1) ));
		}
		
		public void SetBigText(global::System.String sText)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetBigText has entered with sText=" + ((string) ( sText) ), "", ((int) ( -1) ));
			BigText.Visible = ((bool) ( true) );
			BigText.Caption = ((string) ( sText) );
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetBigText has ended.", "", ((int) ( -1) ));
		}
		
		/// <summary>
		/// Handler for TaskUpdate; e.g. Task "Page 3" with Percent 42 shows "Page 3" and sets the
		/// bar to 42.
		/// </summary>
		public void SetTaskProgress(global::RG_AnalysisInjector.TaskEventArgs taskEventArgs)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetTaskProgress has entered.", "", ((int) ( -1) ));
			CurTaskLabel.Caption = ((string) ( taskEventArgs.Task) );
			m_ProgressBar.Position = ((int) ( taskEventArgs.Percent) );
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetTaskProgress has ended.", "", ((int) ( -1) ));
		}
		
		/// <summary>
		/// Handler for TasksFinished; assigning ModalResult ends the modal loop, so the caller
		/// reads mrCancel after a confirmed abort and mrOk otherwise.
		/// </summary>
		public void SetTasksFinished()
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetTasksFinished has entered.", "", ((int) ( -1) ));
			// Reads the flag set in CancelBtnClick; it is the only path from the Cancel button to
			// an mrCancel result.
			if (m_AnalysisThumbnailsInjector.IsUserAborted)
			{
				m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetTasksFinished: m_AnalysisThumbnailsInjector.IsUserAborted = True. Assigning (ModalResult := mrCancel)", "", ((int) ( -1) ));
				ModalResult = ((global::Borland.Vcl.TModalResult) ( global::Borland.Vcl.TModalResult.mrCancel) );
			}
			else
			{
				m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetTasksFinished: m_AnalysisThumbnailsInjector.IsUserAborted = False. Assigning (ModalResult := mrOK)", "", ((int) ( -1) ));
				ModalResult = ((global::Borland.Vcl.TModalResult) ( global::Borland.Vcl.TModalResult.mrOk) );
			}
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetTasksFinished has ended.", "", ((int) ( -1) ));
		}
		
		/// <summary>
		/// Handler for NotifyTaskFailure; it informs the user but leaves ModalResult untouched, so
		/// the dialog stays open until TasksFinished.
		/// </summary>
		public void SetNotifyTaskFailure(global::System.String str)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetNotifyTaskFailure has started with str = " + ((string) ( str) ), "", ((int) ( -1) ));
			// The message is two resource strings with the failure text between them, each part on
			// its own line, shown with a single OK button.
			global::Lra_Functions.Units.Lra_Functions.MyMessageDlg(((string) ( global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Constants.Units.RG_Constants), "RG_Constants:rgThumbnailsGenerationFailure1") + "\r\n" + str + "\r\n" + global::Borland.Delphi.Units.System.LoadResString(typeof(global::RG_Constants.Units.RG_Constants), "RG_Constants:rgThumbnailsGenerationFailure2") ) ), ((global::Borland.Vcl.TMsgDlgType) ( global::Borland.Vcl.TMsgDlgType.mtError) ), ((global::Borland.Vcl.TMsgDlgButtons) ( global::Borland.Vcl.TMsgDlgButtons.mbOK) ), ((global::System.Int32) ( -1) ));
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetNotifyTaskFailure has ended", "", ((int) ( -1) ));
		}
		
		/// <summary>
		/// Must run before the form is shown, because FormShow resumes only an injector that is
		/// already stored here.
		/// </summary>
		public void SetData(global::RG_AnalysisInjector.TRG_AnalysisInjector analysisInjectorObj)
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetData has entered.", "", ((int) ( -1) ));
			// The reference is stored even when null, replacing any earlier injector without
			// detaching handlers from it.
			m_AnalysisThumbnailsInjector = ((global::RG_AnalysisInjector.TRG_AnalysisInjector) ( analysisInjectorObj) );
			if (( (object) (m_AnalysisThumbnailsInjector) != (object) (null) ))
			{
				m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetData: m_AnalysisThumbnailsInjector <> nil. Performing events registration.", "", ((int) ( -1) ));
				// Each call adds another set of three subscriptions, so calling SetData twice with
				// the same injector makes every event fire its handler twice.
				m_AnalysisThumbnailsInjector.TaskUpdate += new global::RG_AnalysisInjector.TaskUpdateEventHandler(SetTaskProgress);
				m_AnalysisThumbnailsInjector.TasksFinished += new global::RG_AnalysisInjector.TasksFinishedEventHandler(SetTasksFinished);
				m_AnalysisThumbnailsInjector.NotifyTaskFailure += new global::RG_AnalysisInjector.TaskNotifyFailureEventHandler(SetNotifyTaskFailure);
			}
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.SetData has ended.", "", ((int) ( -1) ));
		}
		
		/// <summary>
		/// Detaches the three handlers from the stored injector; it is not called from FormDestroy,
		/// so the owner has to call it.
		/// </summary>
		public void UnregisterEventHandlers()
		{
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.UnregisterEventHandlers has started.", "", ((int) ( -1) ));
			if (( (object) (m_AnalysisThumbnailsInjector) != (object) (null) ))
			{
				// Each removal is skipped when the event has no subscribers; removal matches by
				// delegate target and method, so a new delegate built from the same method removes
				// the one added in SetData.
				if (( (object) (m_AnalysisThumbnailsInjector.get_TaskUpdate()) != (object) (null) ))
				{
					m_AnalysisThumbnailsInjector.TaskUpdate -= new global::RG_AnalysisInjector.TaskUpdateEventHandler(SetTaskProgress);
				}
				if (( (object) (m_AnalysisThumbnailsInjector.get_TasksFinished()) != (object) (null) ))
				{
					m_AnalysisThumbnailsInjector.TasksFinished -= new global::RG_AnalysisInjector.TasksFinishedEventHandler(SetTasksFinished);
				}
				if (( (object) (m_AnalysisThumbnailsInjector.get_NotifyTaskFailure()) != (object) (null) ))
				{
					m_AnalysisThumbnailsInjector.NotifyTaskFailure -= new global::RG_AnalysisInjector.TaskNotifyFailureEventHandler(SetNotifyTaskFailure);
				}
			}
			m_pLogger.Log(global::RCW_PCLogger.LogLevel.LogDebug, "TIndeterminateProgressForm.UnregisterEventHandlers has ended.", "", ((int) ( -1) ));
		}
		/// <summary>
		/// The setter only replaces the field, so an injector set here gets no event handlers,
		/// unlike one passed through SetData.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public global::RG_AnalysisInjector.TRG_AnalysisInjector AnalysisThumbnailsInjector
		{
			get
			{
				global::RG_AnalysisInjector.TRG_AnalysisInjector result = m_AnalysisThumbnailsInjector;
				return result;
			}
			set
			{
				m_AnalysisThumbnailsInjector = value;
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public global::System.Collections.Hashtable ScriptsHash
		{
			get
			{
				global::System.Collections.Hashtable result = m_ScriptsHash;
				return result;
			}
			set
			{
				m_ScriptsHash = value;
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public global::System.String OutputFile
		{
			get
			{
				global::System.String result = m_OutputFile;
				return result;
			}
			set
			{
				m_OutputFile = value;
			}
		}
		/// <summary>
		/// Forces the class constructor of the unit type to run before this form type is first
		/// used.
		/// </summary>
		static TIndeterminateProgressForm()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IndeterminateProgressForm.Units.IndeterminateProgressForm).TypeHandle);
		}
		public TIndeterminateProgressForm(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		/// <summary>
		/// Passes its arguments straight to the base CreateNew constructor, with Dummy defaulting
		/// to 0.
		/// </summary>
		[global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TIndeterminateProgressForm(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue((System.Int32)0)] System.Int32 Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue(default(global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 ATmpl) : base(AOwner, Dummy, ATmpl)
		{
		}
	}
}
