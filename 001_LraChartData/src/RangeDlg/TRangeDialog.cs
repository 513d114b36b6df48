/*
 * Modal dialog for entering a From/To range, either as plain numbers or as time strings. The
 * caller sets bounds with SetMinMax, or lets SetStartEnd take them from the start and end values.
 * SetStartEnd also picks the mode, and GetTimeBasedData or GetRegularData then fills the edits.
 * While typing, numeric edits are checked on each change, and time edits have minutes and seconds
 * clamped to 59 on exit. OK runs CheckInput, which converts both edits, enforces the bounds and
 * ordering, and keeps the dialog open on failure; in grid mode the OK click does neither.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using LraTime;
using Lra_Functions;
using LraConstants;
using Borland.Vcl.Units;
using Workarounds;
using LraBaseForm;
using System.Runtime.InteropServices;

namespace RangeDlg
{
	public class TRangeDialog : TAForm
	{
		/// <summary>
		/// Range bounds; FormCreate sets both to -1, and SetStartEnd treats a negative minimum as
		/// unset.
		/// </summary>
		internal float m_MinValue;
		internal float m_MaxValue;
		internal float m_StartVal;
		internal float m_EndVal;
		internal bool m_TimeDisplay;
		/// <summary>
		/// Set by the Cancel button and exposed through Caneceld.
		/// </summary>
		internal bool m_Caneceld;
		/// <summary>
		/// Set by SetInGridMode; when true, the OK click skips validation and leaves ModalResult
		/// alone.
		/// </summary>
		internal bool m_InGrid;

		public TRangeDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public void btnOkClick(System.Object Sender)
		{
			if (!(m_InGrid))
			{
				if (CheckInput(true))
				{
					// mrOk closes the modal dialog; mrNone on failed input keeps it open so the
					// user can correct the edit that CheckInput focused.
					this.ModalResult = TModalResult.mrOk;
				}
				else
				{
					this.ModalResult = TModalResult.mrNone;
				}
			}
		}

		public void ToEditExit(System.Object Sender)
		{
			CheckTimeBiggerThan59(ToEdit);
		}

		public void FromEditExit(System.Object Sender)
		{
			CheckTimeBiggerThan59(FromEdit);
		}

		public void FromEditChange(System.Object Sender)
		{
			if (!(m_TimeDisplay))
			{
				// Numeric mode only: each change is validated, so an invalid keystroke shows the
				// message at once and focus returns to this edit.
				string RetVal = ValidateAsDouble(FromEdit.Text);
				if ((String)(RetVal) != Borland.Vcl.Units.SysUtils.EmptyStr)
				{
					Lra_Functions.Units.Lra_Functions.MyMessageBox(RetVal, Borland.Vcl.Units.Forms.Application.Title, 48);
					this.ActiveControl = (Borland.Vcl.TWinControl)(FromEdit);
				}
			}
		}

		public void ToEditChange(System.Object Sender)
		{
			if (!(m_TimeDisplay))
			{
				string RetVal = ValidateAsDouble(ToEdit.Text);
				if ((String)(RetVal) != Borland.Vcl.Units.SysUtils.EmptyStr)
				{
					Lra_Functions.Units.Lra_Functions.MyMessageBox(RetVal, Borland.Vcl.Units.Forms.Application.Title, 48);
					this.ActiveControl = (Borland.Vcl.TWinControl)(ToEdit);
				}
			}
		}

		public void FormCreate(System.Object Sender)
		{
			m_MinValue = -1;
			m_MaxValue = -1;
			m_Caneceld = false;
			m_InGrid = false;
		}

		public void btnCancelClick(System.Object Sender)
		{
			m_Caneceld = true;
		}

		internal string ValidateAsDouble(string Val)
		{
			string result;
			string RetVal = Borland.Vcl.Units.SysUtils.EmptyStr;
			// Empty text and a lone "-" pass, since they are incomplete numbers while typing;
			// anything else must parse as a float. An empty result means valid, otherwise it is
			// the message text.
			if (!string.IsNullOrEmpty(Val) && Val != "-")
			{
				try
				{
					Borland.Vcl.Units.SysUtils.StrToFloat(Val);
				}
				catch (Exception)
				{
					RetVal = LraConstants.Units.LraConstants.NUMRIC_FIELD;
					return RetVal;
				}
			}
			result = RetVal;
			return result;
		}

		/// <summary>
		/// Strict variant used by CheckInput: empty text and "-" fail too.
		/// </summary>
		internal string ValidateAsDouble2(string Val)
		{
			string result;
			string RetVal = Borland.Vcl.Units.SysUtils.EmptyStr;
			try
			{
				Borland.Vcl.Units.SysUtils.StrToFloat(Val);
			}
			catch (Exception)
			{
				RetVal = LraConstants.Units.LraConstants.NUMRIC_FIELD;
				return RetVal;
			}
			result = RetVal;
			return result;
		}

		/// <summary>
		/// Returns the string without its first character, or "" when it has fewer than two
		/// characters.
		/// </summary>
		private static string CopyFromSecondChar(string S)
		{
			if (S == null || S.Length < 2)
			{
				return "";
			}
			return S.Substring(1);
		}

		protected internal void CheckTimeBiggerThan59(TMaskEdit MaskEdit)
		{
			int vM, vS;
			string ST;
			string ST2;
			// Works only in time mode on non-empty text, and only when the text after its first
			// character holds no space.
			if (m_TimeDisplay && !string.IsNullOrEmpty(MaskEdit.Text))
			{
				ST = CopyFromSecondChar(MaskEdit.Text);
				if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrRScan(ST, ' ')))
				{
					// Any parse failure below is swallowed and leaves the text as it was.
					try
					{
						ST = MaskEdit.Text;
						ST = CopyFromSecondChar(Workarounds.Units.Workarounds.AnsiStrScan(ST, ':'));
						// Minutes are the text between the first ':' and the last three characters
						// (":SS"). For 012:75:80 this gives 75, clamped to 59; seconds after the
						// last ':' give 80, also clamped, so the edit becomes 012:59:59.
						vM = Borland.Vcl.Units.SysUtils.StrToInt(ST.Substring(0, ST.Length - 3));
						if (vM > 59)
						{
							vM = 59;
						}
						ST = MaskEdit.Text;
						ST = CopyFromSecondChar(Workarounds.Units.Workarounds.AnsiStrRScan(ST, ':'));
						vS = Borland.Vcl.Units.SysUtils.StrToInt(ST);
						if (vS > 59)
						{
							vS = 59;
						}
						ST = CopyFromSecondChar(Workarounds.Units.Workarounds.AnsiStrScan(MaskEdit.Text, ':'));
						ST2 = MaskEdit.Text;
						// ST2 keeps everything up to and including the first ':', so the hour part
						// is carried over unchanged.
						ST2 = ST2.Substring(0, ST2.Length - ST.Length);
						if (vM >= 10)
						{
							ST = Borland.Vcl.Units.SysUtils.IntToStr(vM);
						}
						else
						{
							// Minutes and seconds below 10 are zero-padded to two digits.
							ST = '0' + Borland.Vcl.Units.SysUtils.IntToStr(vM);
						}
						if (vS >= 10)
						{
							MaskEdit.Text = ST2 + ST + ':' + Borland.Vcl.Units.SysUtils.IntToStr(vS);
						}
						else
						{
							MaskEdit.Text = ST2 + ST + ':' + '0' + Borland.Vcl.Units.SysUtils.IntToStr(vS);
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		public void SetMinMax(float MinValue, float MaxValue)
		{
			m_MinValue = MinValue;
			m_MaxValue = MaxValue;
		}

		public void SetStartEnd(float vStart, float vEnd, bool TimeDisplay)
		{
			// A negative minimum counts as unset, so the start and end become the bounds; once
			// bounds are set, later calls keep them.
			if (m_MinValue < 0)
			{
				SetMinMax(vStart, vEnd);
			}
			m_StartVal = vStart;
			m_EndVal = vEnd;
			m_TimeDisplay = TimeDisplay;
			// The format hint labels are shown only in time mode.
			lbTimeFormat1.Caption = LraConstants.Units.LraConstants.DEF_TIME_FORMT_UI;
			lbTimeFormat1.Visible = m_TimeDisplay;
			lbTimeFormat2.Caption = LraConstants.Units.LraConstants.DEF_TIME_FORMT_UI;
			lbTimeFormat2.Visible = m_TimeDisplay;
		}

		public void SetHelpContexes(int HContext)
		{
			this.HelpContext = HContext;
			btnOk.HelpContext = HContext;
			btnCancel.HelpContext = HContext;
			GroupBox1.HelpContext = HContext;
			FromEdit.HelpContext = HContext;
			ToEdit.HelpContext = HContext;
		}

		public void GetTimeBasedData()
		{
			// Does nothing in numeric mode.
			if (m_TimeDisplay)
			{
				FromEdit.Text = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(m_StartVal);
				ToEdit.Text = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(m_EndVal);
			}
		}

		public void GetRegularData()
		{
			lbTimeFormat1.Visible = false;
			lbTimeFormat2.Visible = false;
			FromEdit.Width = 55;
			ToEdit.Width = 55;
			FromEdit.Text = "";
			ToEdit.Text = "";
			// Clearing the EditMask lets the edits take free numeric text instead of the time
			// mask.
			FromEdit.EditMask = "";
			ToEdit.EditMask = "";
			FromEdit.Text = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(m_StartVal, 7, 4);
			ToEdit.Text = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(m_EndVal, 7, 4);
		}

		public void SetInGridMode()
		{
			m_InGrid = true;
		}

		public bool CheckInput([DefaultParameterValue(true)] bool bShowMsg)
		{
			string ST = default(string);
			float Start;
			float End;
			const bool TryIt = true;

			bool result = true;

			try
			{
				if (m_TimeDisplay == TryIt)
				{
					// Time mode converts both edits to seconds; conversion errors are not caught
					// here and leave the method.
					Start = LraTime.Units.LraTime.TimeStrToSeconds(FromEdit.Text);
					End = LraTime.Units.LraTime.TimeStrToSeconds(ToEdit.Text);
				}
				else
				{
					{
						string ST2 = Borland.Vcl.Units.SysUtils.EmptyStr;
						ST2 = ValidateAsDouble2(FromEdit.Text);

						// A bad From edit gets focus and the method returns false; ST is set, so
						// the finally block still shows the message.
						if ((String)(ST2) != Borland.Vcl.Units.SysUtils.EmptyStr)
						{
							ST = ST2;
							this.ActiveControl = (Borland.Vcl.TWinControl)(FromEdit);
							result = false;
							return result;
						}
						double Temp1 = Borland.Vcl.Units.SysUtils.StrToFloat(FromEdit.Text);
						// A value too large for float becomes infinity and raises
						// OverflowException, which is not caught here.
						if (float.IsInfinity((float)Temp1) || float.IsNaN((float)Temp1)) throw new System.OverflowException();
						Start = (float)Temp1;
					}

					{
						string ST2 = Borland.Vcl.Units.SysUtils.EmptyStr;
						ST2 = ValidateAsDouble2(ToEdit.Text);

						if ((String)(ST2) != Borland.Vcl.Units.SysUtils.EmptyStr)
						{
							result = false;
							ST = ST2;
							this.ActiveControl = (Borland.Vcl.TWinControl)(ToEdit);
							return result;
						}
						double Temp2 = Borland.Vcl.Units.SysUtils.StrToFloat(ToEdit.Text);
						if (float.IsInfinity((float)Temp2) || float.IsNaN((float)Temp2)) throw new System.OverflowException();
						End = (float)Temp2;
					}

				}
				// A start below the minimum by at most 0.0001 counts as rounding, so it is snapped
				// to the minimum and written back. With minimum 1.5, a start of 1.49995 gives a
				// gap of 0.00005 and is accepted; a start of 1.4 gives 0.1 and fails with
				// MIN_NOT_VAL.
				if (Start < m_MinValue)
				{
					double Temp3 = m_MinValue - Start;
					if (float.IsInfinity((float)Temp3)) throw new System.OverflowException();
					float Temp4 = (float)Temp3; if (float.IsInfinity(Temp4)) throw new System.OverflowException();
					if ((double)(Temp4) > 0.0001)
					{
						result = false;
						ST = LraConstants.Units.LraConstants.MIN_NOT_VAL;
					}
					else
					{
						FromEdit.Text = Borland.Vcl.Units.SysUtils.FloatToStrF((double)(m_MinValue), TFloatFormat.ffGeneral, 6, 2);
						Start = m_MinValue;
					}
				}
				// Later checks run only if the minimum check passed, in this order: end above
				// maximum, end before start, end equal to start. At most one message results.
				if (!result)
				{
				}
				else if (End > m_MaxValue)
				{
					result = false;
					ST = LraConstants.Units.LraConstants.MAX_NOT_VAL;
				}
				else if (End < Start)
				{
					result = false;
					ST = LraConstants.Units.LraConstants.MIN_LARGER_THEN_MAX;
				}
				else if (End == Start)
				{
					result = false;
					ST = LraConstants.Units.LraConstants.MIN_EQUAL_TO_MAX;
				}

				return result;
			}
			finally
			{
				// The message is shown here, once, for every failure that set ST, including the
				// early returns; with bShowMsg false the check is silent.
				if (bShowMsg && !string.IsNullOrEmpty(ST))
				{
					Lra_Functions.Units.Lra_Functions.MyMessageBox(ST, Borland.Vcl.Units.Forms.Application.Title, 48);
				}
			}
		}

		/// <summary>
		/// Whether the dialog was cancelled
		/// </summary>
		[Browsable(false)]
		public bool Caneceld
		{
			set
			{
				m_Caneceld = value;
			}
			get
			{
				bool result = m_Caneceld;
				return result;
			}
		}

		public Borland.Vcl.TBitBtn btnOk;
		public Borland.Vcl.TBitBtn btnCancel;
		public Borland.Vcl.TGroupBox GroupBox1;
		public Borland.Vcl.TLabel Label1;
		public Borland.Vcl.TLabel Label2;
		public Borland.Vcl.TMaskEdit FromEdit;
		public Borland.Vcl.TMaskEdit ToEdit;
		public Borland.Vcl.TLabel lbTimeFormat2;
		public Borland.Vcl.TLabel lbTimeFormat1;
	}
}
