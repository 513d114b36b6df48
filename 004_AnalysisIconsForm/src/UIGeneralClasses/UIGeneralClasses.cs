/*
 * Wraps progress reporting in one object that either drives a TPRogressForm window (type 0) or,
 * for other types, keeps a stop flag and an optional status bar set through StatusBar. The Safe
 * methods forward to the form only when the type is 0 and a form exists, so they do nothing after
 * Close has freed it. A cancel in the form raises its StopProgress event, which this object relays
 * as its own StopProgress once Show has subscribed. The constructor initializes the unit-wide
 * critical section CrSec and Dispose deletes it, so creation and disposal are paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace UIGeneralClasses
{
	[Borland.Delphi.TUnitName("UIGeneralClasses")]
	public class TUIProgress : System.IDisposable
	{
		/// <summary>
		/// Created in the constructor only for type 0; Close and Dispose free it and set it to
		/// null.
		/// </summary>
		internal LRProgressForm.TPRogressForm m_ProgressForm;
		internal TDStBar.TTDStatusBar m_StatusBar;
		/// <summary>
		/// 0 means form-based, and 1 uses m_StopImport directly; any other value also has no form.
		/// </summary>
		internal int m_Type;
		internal bool m_StopImport;
		internal System.EventHandler FStopProgress;
		protected internal bool Disposed_;
		/// <summary>
		/// For type 0, a missing form reports stop as true; otherwise the form's Stop property is
		/// returned. All other types return m_StopImport.
		/// </summary>
		internal bool GetStopInport()
		{
			bool result;
			if (m_Type == 0)
			{
				if (m_ProgressForm == null)
				{
					result = true;
				}
				else
				{
					result = m_ProgressForm.Stop;
				}
			}
			else
			{
				result = m_StopImport;
			}
			return result;
		}
		
		internal void SetStopImport(bool stpImport)
		{
			// Type 1 stores the argument. For any other type with no form, the flag becomes true
			// whatever the argument. With a form, the value goes to the form's Stop, which also
			// wakes its wait loop.
			if (m_Type == 1)
			{
				m_StopImport = stpImport;
			}
			else if (m_ProgressForm == null)
			{
				m_StopImport = true;
			}
			else
			{
				m_ProgressForm.Stop = stpImport;
			}
		}
		
		internal void OnStopProgress(object sender, System.EventArgs e)
		{
			// Relays the form's cancel with this object as sender, so subscribers see the wrapper
			// rather than the form.
			if (FStopProgress != null)
			{
				FStopProgress(this, null);
			}
		}
		public TUIProgress(int ProgressType, System.ComponentModel.Component AOwner)
		{
			if (ProgressType == 0)
			{
				m_ProgressForm = new LRProgressForm.TPRogressForm(AOwner);
			}
			else
			{
				m_ProgressForm = null;
			}
			m_StatusBar = null;
			m_Type = ProgressType;
			// CrSec is a unit-wide variable, initialized here for each instance and deleted again
			// in Dispose.
			Windows.InitializeCriticalSection(out UIGeneralClasses.Units.UIGeneralClasses.CrSec);
		}
		
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		
		public virtual void Dispose()
		{
			// Disposed_ turns a second Dispose into a no-op; the form is freed here only if Close
			// has not already done so.
			if (!Disposed_)
			{
				if (m_ProgressForm != null)
				{
					object __scopedref0 = (object) m_ProgressForm;
					SysUtils.FreeAndNil(ref __scopedref0);
					m_ProgressForm = __scopedref0 as LRProgressForm.TPRogressForm;
				}
				m_StatusBar = null;
				Windows.DeleteCriticalSection(ref UIGeneralClasses.Units.UIGeneralClasses.CrSec);
				Disposed_ = true;
			}
		}
		
		public void SetPosition(int iPos)
		{
			if (IsProgressFormAvailableSafe())
			{
				// The position is posted, not set directly, so the form applies it later through
				// SetProgressFrmMsg; a position of 0 is ignored there.
				Windows.PostMessage(m_ProgressForm.Handle, 0x0400 + 1, (IntPtr) iPos, IntPtr.Zero);
			}
			else if (m_StatusBar != null)
			{
				// The status bar is rewritten when the position changed, or when its first panel
				// is empty or still shows either data-mode message, so the same position can
				// replace those texts. Example: iPos 42 sets the bar to 42, shows it, and writes
				// StsBarPrefix followed by 42%.
				if ((m_StatusBar.ProgressBar.Position != iPos) || (Borland.Delphi.Units.System.CompareStr(m_StatusBar.Panels[0].Text, "") == 0) || (Borland.Delphi.Units.System.CompareStr(m_StatusBar.Panels[0].Text, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SUMMARY_DATA_MODE_MSG")) == 0) || (Borland.Delphi.Units.System.CompareStr(m_StatusBar.Panels[0].Text, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:FULL_DATA_MODE_MSG")) == 0))
				{
					m_StatusBar.ProgressBar.Position = iPos;
					m_StatusBar.ProgressBar.Visible = true;
					m_StatusBar.Panels[0].Text = UIGeneralClasses.Units.UIGeneralClasses.StsBarPrefix + SysUtils.IntToStr(iPos) + "%";
				}
			}
		}
		
		public void SetBtnCancel(bool Enabled)
		{
			if ((m_Type == 0) && (m_ProgressForm != null))
			{
				m_ProgressForm.btnCancel.Enabled = Enabled;
			}
		}
		
		public void UpdateMaxProgressBarSafe(int iMax)
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.UpdateMaxProgressBar(iMax);
			}
		}
		
		public void SetResultNameSafe(string Resname)
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.SetResultName(Resname);
			}
		}
		
		public void SetCaptionSafe(string Cap)
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.SetCaption(Cap);
			}
		}
		
		public void SetGroupAndVuserSafe(string GrpName, string VusrName)
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.SetGroupAndVuser(GrpName, VusrName);
			}
		}
		
		public void SetEnaGroupAndVuserSafe(bool bEnabled)
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.SetEnaGroupAndVuser(bEnabled);
			}
		}
		
		public void SetBigTextSafe(string sText)
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.SetBigText(sText);
			}
		}
		
		public void HideLabelsSafe()
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.HideLabels();
			}
		}
		
		public void SelectivRepaintSafe()
		{
			if (IsProgressFormAvailableSafe())
			{
				m_ProgressForm.SelectivRepaint();
			}
		}
		
		/// <summary>
		/// Subscribes the relay before showing, so a cancel confirmed in the form reaches this
		/// object's StopProgress; the form is shown modeless.
		/// </summary>
		public void Show()
		{
			if ((m_Type == 0) && (m_ProgressForm != null))
			{
				m_ProgressForm.StopProgress += new System.EventHandler(OnStopProgress);
				m_ProgressForm.Show();
			}
		}
		
		/// <summary>
		/// Types other than 0 return 0 without showing anything; type 0 runs a real modal loop on
		/// the form.
		/// </summary>
		public int ShowModal()
		{
			int result;
			if (m_Type == 0)
			{
				result = m_ProgressForm.ShowModal();
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		public bool IsProgressFormAvailableSafe()
		{
			bool result = NotNil() && (m_Type == 0) && (m_ProgressForm != null);
			return result;
		}
		
		public bool NotNil()
		{
			bool result = this != null;
			return result;
		}
		
		/// <summary>
		/// Returns the form's ModalResult as an integer, or 0 when no form is available.
		/// </summary>
		public int ShowAndWaitForModalResultSafe()
		{
			int result;
			if (IsProgressFormAvailableSafe())
			{
				result = (int) (m_ProgressForm.ShowAndWaitForModalResult());
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		public void StopWaitForModalResultSafe()
		{
			if (IsProgressFormAvailableSafe())
			{
				// Goes through the property setter, which posts a wake-up message so that the
				// form's message loop ends promptly.
				m_ProgressForm.WaitingForModalResult = false;
			}
		}
		
		public void Hide()
		{
			if ((m_Type == 0) && (m_ProgressForm != null))
			{
				// Closes the form and sets ModalResult to mrOk but keeps the form object; Close
				// below also frees it.
				m_ProgressForm.CloseModal();
			}
		}
		
		public void Repaint()
		{
			if ((m_Type == 0) && (m_ProgressForm != null))
			{
				m_ProgressForm.Repaint();
			}
		}
		
		public void Close()
		{
			if ((m_Type == 0) && (m_ProgressForm != null))
			{
				// After FreeAndNil, m_ProgressForm is null, so every Safe method and Show, Hide,
				// Repaint and ClearBigText do nothing from then on.
				m_ProgressForm.CloseModal();
				object __scopedref0 = (object) m_ProgressForm;
				SysUtils.FreeAndNil(ref __scopedref0);
				m_ProgressForm = __scopedref0 as LRProgressForm.TPRogressForm;
			}
		}
		
		public void ClearBigText()
		{
			if ((m_Type == 0) && (m_ProgressForm != null))
			{
				m_ProgressForm.ClearBigText();
			}
		}
		[Browsable(false)]
		public LRProgressForm.TPRogressForm ProgressForm
		{
			get
			{
				LRProgressForm.TPRogressForm result = m_ProgressForm;
				return result;
			}
		}
		[Browsable(false)]
		public TDStBar.TTDStatusBar StatusBar
		{
			get
			{
				TDStBar.TTDStatusBar result = m_StatusBar;
				return result;
			}
			set
			{
				m_StatusBar = value;
			}
		}
		[Browsable(false)]
		public bool StopImport
		{
			get
			{
				bool result = GetStopInport();
				return result;
			}
			[param: In]
			set
			{
				SetStopImport(value);
			}
		}
		[Browsable(false)]
		public int PRogressType
		{
			get
			{
				int result = m_Type;
				return result;
			}
			// Changing the type neither creates nor frees the form; it only changes which branch
			// the other methods take.
			set
			{
				m_Type = value;
			}
		}
		[Browsable(false)]
		public event System.EventHandler StopProgress
		{
			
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
		static TUIProgress()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
		}
	}
		
	//TUIProgress
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitName("UIGeneralClasses")]
	public struct TProgCommRec
	{
		public int cCode;
		public string ExtraData1;
		public string ExtraData2;
		public int ExtraData3;
		public bool bBool;
		/// <summary>
		/// Forces the unit's class constructor to run before this record type is first used.
		/// </summary>
		static TProgCommRec()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
		}
	}
	
	//TProgCommRec
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitName("UIGeneralClasses")]
	public struct TEmulateModalRec
	{
		public object WindowList;
		public System.IntPtr ActiveWindow;
		static TEmulateModalRec()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
		}
	}
	
	//TEmulateModalRec	
}
