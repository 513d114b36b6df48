/*
 * Shows a progress window for a long analysis, with a gauge and labels for the current result,
 * group and vuser names, plus a large-text mode that hides those labels. Calling code moves the
 * gauge with SetPosition or with a posted message that SetProgressFrmMsg handles. It can also
 * block on ShowAndWaitForModalResult, which pumps messages until ModalResult is set, the form
 * hides, Stop becomes true or WaitingForModalResult turns false. Setting Stop or
 * WaitingForModalResult posts a message so that the blocked pump wakes and rechecks. Smessage
 * handles cancel confirmation: it raises StopProgress and sets ModalResult to mrCancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace LRProgressForm
{
	[Borland.Delphi.TUnitName("LRProgressForm")]
	public class TPRogressForm : LraBaseForm.TAForm
	{
		public Borland.Vcl.TGauge ProgressGauge;
		public Borland.Vcl.TPanel Panel1;
		public Borland.Vcl.TLabel CurAna;
		public Borland.Vcl.TLabel ResultT;
		public Borland.Vcl.TLabel GroupT;
		public Borland.Vcl.TLabel VuserT;
		public Borland.Vcl.TLabel ResNam;
		public Borland.Vcl.TLabel GroupNam;
		public Borland.Vcl.TLabel VuserNam;
		public Borland.Vcl.TLabel BigText;
		public Borland.Vcl.TImage AppIcon;
		public Borland.Vcl.TButton btnCancel;
		/// <summary>
		/// Highest position recorded by SetPosition; it is raised only when a new position exceeds
		/// it by more than one.
		/// </summary>
		internal int m_PrevPostion;
		/// <summary>
		/// Stop flag read by Stop and by the wait loop; it is reset to false at creation and at the
		/// start of ShowAndWaitForModalResult.
		/// </summary>
		internal bool m_StopProcsses;
		/// <summary>
		/// Result name as shortened to 40 characters by SetResultName; when it is empty, Smessage
		/// takes its Yes/No branch.
		/// </summary>
		internal string m_ResultName;
		internal string m_StopMsg;
		/// <summary>
		/// True while ShowAndWaitForModalResult is pumping messages; clearing it from outside ends
		/// that loop.
		/// </summary>
		internal bool FWaitingForModalResult;
		internal System.EventHandler FStopProgress;
		public void FormCreate(object Sender)
		{
			m_PrevPostion = 0;
			m_StopProcsses = false;
			ProgressGauge.MinValue = 0;
			ProgressGauge.MaxValue = 100;
			// The icon form has no owner and is freed in finally, so only its picture, copied by
			// Assign, outlives this method.
			AnalysisIconsForm.TAnalysisIconsFrm vAnalysisIconsFrm = new AnalysisIconsForm.TAnalysisIconsFrm(((System.ComponentModel.Component) null));
			try
			{
				AppIcon.Picture.Assign(vAnalysisIconsFrm.AnalysisIconLarge.Picture);
			}
			finally
			{
				vAnalysisIconsFrm.Free();
			}
			// Confirmation text from the resource string table; Smessage appends the result folder
			// to it when a result name is set.
			StopMsg = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:STOP_ANALYSIS");
		}
		
		public void Smessage(object Sender)
		{
			// With no result name, ask Yes/No. On Yes, set the stop flag, raise StopProgress and
			// set ModalResult to mrCancel, which ends both a real modal loop and
			// ShowAndWaitForModalResult.
			if (Borland.Delphi.Units.System.CompareStr(m_ResultName, SysUtils.EmptyStr) == 0)
			{
				if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(StopMsg, TMsgDlgType.mtConfirmation, (TMsgDlgButtons) ((1 << (int) TMsgDlgBtn.mbYes) | (1 << (int) TMsgDlgBtn.mbNo)), -1) == (int) (TModalResult.mrYes))
				{
					m_StopProcsses = true;
					if (FStopProgress != null)
					{
						FStopProgress(this, null);
					}
					ModalResult = TModalResult.mrCancel;
				}
			}
			else
			{
				// ExtractFilePath keeps the trailing separator, which is cut off here. For
				// C:\Res\run.lrr the path C:\Res\ has length 7, so index is 6 and the result is
				// C:\Res. A path of length 0 or 1 becomes empty.
				System.String vpath = SysUtils.ExtractFilePath(m_ResultName);
				int index = ((vpath == null) ? 0 : vpath.Length) - 1;
				if (index <= 0)
					vpath = String.Empty;
				else
					vpath = vpath.Substring(0, index);
				// Same outcome as the empty-name branch, but with OK/Cancel buttons and the folder
				// appended to the message.
				if (Lra_Functions.Units.Lra_Functions.MyMessageDlg((StopMsg + vpath), TMsgDlgType.mtConfirmation, (TMsgDlgButtons) ((1 << (int) TMsgDlgBtn.mbOK) | (1 << (int) TMsgDlgBtn.mbCancel)), -1) == (int) (TModalResult.mrOk))
				{
					m_StopProcsses = true;
					if (FStopProgress != null)
					{
						FStopProgress(this, null);
					}
					ModalResult = TModalResult.mrCancel;
				}
			}
		}
		
		public void FormClose(object Sender, ref TCloseAction Action)
		{
		}
		/// <summary>
		/// Handles the message that TUIProgress.SetPosition posts with the position in WParam. A
		/// zero position is ignored, so this path never sets the gauge to 0.
		/// </summary>
		[Borland.Delphi.MessageMethod(0x0400 + 1)]
		public virtual void SetProgressFrmMsg(ref TMessage Msg)
		{
			int vPos = (int) Msg.WParam;
			if (vPos != 0)
			{
				SetPosition(vPos);
			}
		}
		
		public void SetStop(bool Value)
		{
			m_StopProcsses = Value;
			NotifyWaitForModalResulyCycle();
		}
		
		public void SetWaitingForModalResult(bool Value)
		{
			FWaitingForModalResult = Value;
			NotifyWaitForModalResulyCycle();
		}
		
		/// <summary>
		/// GetMessage in ShowAndWaitForModalResult blocks until a message arrives, so a changed
		/// flag goes unnoticed until then. Posting to the Cancel button's window hands the loop a
		/// message, which makes it recheck its condition.
		/// </summary>
		public void NotifyWaitForModalResulyCycle()
		{
			Windows.PostMessage(btnCancel.Handle, 0x000F, IntPtr.Zero, IntPtr.Zero);
		}
		
		public void UpdateMaxProgressBar(int iMax)
		{
			ProgressGauge.MaxValue = iMax;
		}
		
		public void AdvancProgressBar()
		{
		}
		
		public void SetPosition(int Pos)
		{
			// Example: with a previous value of 10, Pos 11 leaves it at 10 and Pos 12 raises it to
			// 12. The gauge itself is written only when its value differs.
			if (m_PrevPostion + 1 < Pos)
			{
				m_PrevPostion = Pos;
			}
			if (ProgressGauge.Progress != Pos)
			{
				ProgressGauge.Progress = Pos;
			}
		}
		
		public int GetPosition()
		{
			int result = ProgressGauge.Progress;
			return result;
		}
		
		public void SetResultName(string Resname)
		{
			string FullName = Resname;
			// The hint keeps the 200-character form of the full name, while the label and
			// m_ResultName use the 40-character form.
			string hints = Lra_ComFunctions.Units.Lra_ComFunctions.GetShortFilePath(Resname, 200);
			Resname = Lra_ComFunctions.Units.Lra_ComFunctions.GetShortFilePath(Resname, 40);
			m_ResultName = Resname;
			// If the short form is still wider than the label, start from the last 60 characters
			// of the full name; a 100-character name yields characters 40 to 99. Leading
			// characters are then dropped until the text fits, and three dots are prefixed.
			if (ResNam.Canvas.TextWidth(Resname) > ResNam.Width)
			{
				Resname = FullName.Substring(System.Math.Max(FullName.Length - 60, 0));
				while (ResNam.Canvas.TextWidth(Resname) > ResNam.Width)
				{
					Resname = Resname.Substring(1);
				}
				Resname = Resname.Insert(0, ".");
				Resname = Resname.Insert(1, ".");
				Resname = Resname.Insert(2, ".");
			}
			ResNam.Caption = Resname;
			ResNam.Hint = hints;
		}
		
		public void SetCaption(string Cap)
		{
			Caption = Cap;
		}
		
		public void SetGroupAndVuser(string GrpName, string VusrName)
		{
			GroupNam.Caption = GrpName;
			VuserNam.Caption = VusrName;
		}
		
		/// <summary>
		/// Big-text mode hides the result, group and vuser labels; ClearBigText makes all of them
		/// visible again.
		/// </summary>
		public void SetBigText(string sText)
		{
			HideLabels();
			BigText.Visible = true;
			BigText.Caption = sText;
		}
		
		public void HideLabels()
		{
			SetEnaResult(false);
			SetEnaGroupAndVuser(false);
		}
		
		public void SetEnaGroupAndVuser(bool bEnabled)
		{
			GroupT.Visible = bEnabled;
			VuserT.Visible = bEnabled;
			GroupNam.Visible = bEnabled;
			VuserNam.Visible = bEnabled;
		}
		
		public void SetEnaResult(bool bEnabled)
		{
			ResultT.Visible = bEnabled;
			ResNam.Visible = bEnabled;
			CurAna.Visible = bEnabled;
		}
		
		public void ClearBigText()
		{
			BigText.Visible = false;
			BigText.Caption = "";
			SetEnaResult(true);
			SetEnaGroupAndVuser(true);
		}
		
		public void SelectivRepaint()
		{
			Panel1.Repaint();
		}
		[Browsable(false)]
		public bool Stop
		{
			get
			{
				bool result = m_StopProcsses;
				return result;
			}
			[param: In]
			set
			{
				SetStop(value);
			}
		}
		[Browsable(false)]
		public string StopMsg
		{
			get
			{
				string result = m_StopMsg;
				return result;
			}
			set
			{
				m_StopMsg = value;
			}
		}
		[Browsable(false)]
		public bool WaitingForModalResult
		{
			get
			{
				bool result = FWaitingForModalResult;
				return result;
			}
			[param: In]
			set
			{
				SetWaitingForModalResult(value);
			}
		}
		
		/// <summary>
		/// Close runs first; setting ModalResult to mrOk then ends ShowAndWaitForModalResult or a
		/// ShowModal call.
		/// </summary>
		public void CloseModal()
		{
			Close();
			ModalResult = TModalResult.mrOk;
		}
		
		/// <summary>
		/// Shows the form modeless and runs its own message loop, so the caller blocks while other
		/// windows stay usable. The condition is checked after GetMessage returns, so the message
		/// fetched on the final pass is not dispatched. The result is whatever ModalResult holds on
		/// exit. It stays mrNone when the loop ends only through Stop, hiding,
		/// WaitingForModalResult or GetMessage returning zero.
		/// </summary>
		public TModalResult ShowAndWaitForModalResult()
		{
			TModalResult result = TModalResult.mrNone;
			m_StopProcsses = false;
			ModalResult = TModalResult.mrNone;
			Show();
			// Set after Show so the loop condition starts true. The field is written directly
			// rather than through the property, so no wake-up message is posted.
			FWaitingForModalResult = true;
			try
			{
				tagMSG vMSG;
				while ((Windows.GetMessage(out vMSG, IntPtr.Zero, 0, 0) != default(LongBool)) && ((ModalResult == TModalResult.mrNone) && (Visible && (!m_StopProcsses && FWaitingForModalResult))))
				{
					Windows.TranslateMessage(ref vMSG);
					Windows.DispatchMessage(ref vMSG);
				}
			}
			finally
			{
				FWaitingForModalResult = false;
			}
			result = ModalResult;
			return result;
		}
		[Browsable(false)]
		public event System.EventHandler StopProgress
		{
			
			// Add and remove lock on the form instance, so concurrent calls combine or remove
			// delegates one at a time.
			add
			{
				lock(this)
				{
					FStopProgress = ((System.EventHandler) (System.Delegate.Combine(FStopProgress, value)));
				}
			}
			
			remove
			{
				lock(this)
				{
					FStopProgress = ((System.EventHandler) (System.Delegate.Remove(FStopProgress, value)));
				}
			}
		}
		static TPRogressForm()
		{
			// Forces the unit's class constructor to run before this form type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRProgressForm.Units.LRProgressForm).TypeHandle);
		}
		public TPRogressForm(System.ComponentModel.Component AOwner) : 
			base((System.ComponentModel.Component) AOwner)
		{
		}
		/// <summary>
		/// Exposed under the identifier CreateNew; forwards all of its arguments unchanged to the
		/// base form constructor.
		/// </summary>
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TPRogressForm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 e) : 
			base((System.ComponentModel.Component) AOwner, (int) Dummy, (TCustomForm.__n0be0df517a220723ab663310) e)
		{
		}
	}
		
	//TPRogressForm		
}
