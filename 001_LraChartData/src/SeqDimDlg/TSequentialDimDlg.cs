/*
 * Dialog that picks vuser IDs either as a comma-separated list or as a From/To range, with two
 * radio handlers switching which edits are enabled. On OK, btnOkClick validates the active mode
 * with CheckValueString or CheckFormTo. Both return OK for empty input and, when VUsersArr is set,
 * classify the IDs against that flag array with a small state machine: all present, none present,
 * or mixed. Errors keep the dialog open by resetting ModalResult to mrNone. A mixed result only
 * warns, and the user's Cancel keeps the dialog open. btnExistVuClick opens at most one non-modal
 * memo form listing sVuserRangeString, and its close handler clears MemoMsgForm so the memo form
 * can be opened again.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace SeqDimDlg
{
	[TUnitName("SeqDimDlg")]
	public class TSequentialDimDlg : LraBaseForm.TAForm
	{
		public Borland.Vcl.TButton btnOk;
		public Borland.Vcl.TButton btnCancel;
		public Borland.Vcl.TGroupBox gbValues;
		public Borland.Vcl.TLabel lbFrom;
		public Borland.Vcl.TLabel lbTo;
		public Borland.Vcl.TLabel lbExplVal;
		public Borland.Vcl.TLabel lbExampl;
		public Borland.Vcl.TButton btnExistVu;
		public Borland.Vcl.TButton btnHelp;
		public Borland.Vcl.TLabel lbExplVal2;
		public Borland.Vcl.TRadioButton rbVlaues;
		public Borland.Vcl.TEdit edValue;
		public Borland.Vcl.TRadioButton rbRange;
		public Borland.Vcl.TEdit edFrom;
		public Borland.Vcl.TEdit edTo;
		/// <summary>
		/// Holds the open memo form or null; it is set by btnExistVuClick, cleared by
		/// MemoMsgFormClosed, and freed in FormDestroy.
		/// </summary>
		internal MemoMsg.TMemoMsgForm MemoMsgForm = default;
		/// <summary>
		/// Indexed by vuser ID, where true marks an existing vuser; backs VUsersArr.
		/// </summary>
		internal bool[] m_vusersArr = default;
		/// <summary>
		/// Comma-delimited text listed by btnExistVuClick; when it is empty, that button does
		/// nothing.
		/// </summary>
		public string sVuserRangeString = default;
		public void rbVlauesClick(System.Object Sender)
		{
			edFrom.Enabled = false;
			edTo.Enabled = false;
			lbFrom.Enabled = false;
			lbTo.Enabled = false;
			edValue.Enabled = true;
			edValue.Color = Borland.Vcl.Units.Graphics.clWindow;
			edFrom.Color = Borland.Vcl.Units.Graphics.clBtnFace;
			edTo.Color = Borland.Vcl.Units.Graphics.clBtnFace;
			lbExplVal.Enabled = true;
			lbExampl.Enabled = true;
			lbExplVal2.Enabled = true;
		}
		
		public void rbRangeClick(System.Object Sender)
		{
			edFrom.Enabled = true;
			edTo.Enabled = true;
			lbFrom.Enabled = true;
			lbTo.Enabled = true;
			edValue.Enabled = false;
			edFrom.Color = Borland.Vcl.Units.Graphics.clWindow;
			edTo.Color = Borland.Vcl.Units.Graphics.clWindow;
			edValue.Color = Borland.Vcl.Units.Graphics.clBtnFace;
			lbExplVal.Enabled = false;
			lbExampl.Enabled = false;
			lbExplVal2.Enabled = false;
		}
		
		public void FormCreate(System.Object Sender)
		{
			rbVlaues.Checked = true;
			// Called directly so the list-mode enable states and colors are applied when the form
			// is created.
			rbVlauesClick(null);
			MemoMsgForm = null;
		}
		
		public void btnOkClick(System.Object Sender)
		{
			bool isMissingVu = false;
			string aMessage = "";
			ushort chosenBtn = 0;
			if (this.rbVlaues.Checked)
			{
				switch (this.CheckValueString())
				{
					case ReturnVals.SEQDIMDLG_BAD_SYNTAX:
						aMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_MUST_ENTER_COMMA_SEP_NUM");
						break;
					case ReturnVals.SEQDIMDLG_NO_VUSER:
						aMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_NO_VUSER");
						break;
					case ReturnVals.SEQDIMDLG_MISSING_VUSER:
						aMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_MISSING_VUSER");
						isMissingVu = true;
						break;
				}
				// Focus moves to the edit being validated, whatever the outcome.
				this.ActiveControl = this.edValue;
			}
			else
			{
				switch (this.CheckFormTo())
				{
					case ReturnVals.SEQDIMDLG_BAD_SYNTAX:
						aMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_MUST_ENTER_FROM_AND_TO");
						break;
					case ReturnVals.SEQDIMDLG_NO_VUSER:
						aMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_NO_VUSER");
						break;
					case ReturnVals.SEQDIMDLG_MISSING_VUSER:
						aMessage = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:MSG_MISSING_VUSER");
						isMissingVu = true;
						break;
				}
				this.ActiveControl = this.edFrom;
			}
			// SEQDIMDLG_OK matches no case above, so an empty message means the input passed.
			if (Borland.Delphi.Units.System.CompareStr(aMessage, Borland.Vcl.Units.SysUtils.EmptyStr) != 0)
			{
				if (isMissingVu)
				{
					chosenBtn = Lra_Functions.Units.Lra_Functions.MyMessageDlg(aMessage, Borland.Vcl.TMsgDlgType.mtWarning, (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbCancel)), -1);
					// Only Cancel keeps the dialog open; OK leaves ModalResult as set and lets the
					// dialog close with the mixed set.
					if (chosenBtn == (int)Borland.Vcl.TModalResult.mrCancel)
					{
						this.ModalResult = Borland.Vcl.TModalResult.mrNone;
					}
				}
				else
				{
					this.ModalResult = Borland.Vcl.TModalResult.mrNone;
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(aMessage, Borland.Vcl.TMsgDlgType.mtError, (Borland.Vcl.TMsgDlgButtons)(1 << (int)Borland.Vcl.TMsgDlgBtn.mbOK), -1);
				}
			}
		}
		
		public void btnExistVuClick(System.Object Sender)
		{
			if (Borland.Delphi.Units.System.CompareStr(this.sVuserRangeString, "") != 0)
			{
				// A second click while the memo form is open does nothing.
				if (this.MemoMsgForm == null)
				{
					this.MemoMsgForm = new MemoMsg.TMemoMsgForm(this);
					Borland.Vcl.TStringList sl = new Borland.Vcl.TStringList();
					try
					{
						Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(this.sVuserRangeString, sl, false);
						this.MemoMsgForm.Init("", "", Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:EXIST_VU"), sl);
					}
					finally
					{
						sl.Free();
					}
					// These handlers route both closing paths through MemoMsgFormClosed, which
					// clears the field.
					this.MemoMsgForm.OnClose = new Borland.Vcl.TCloseEvent(this.MemoMsgFormClosed);
					this.MemoMsgForm.OkBtn.OnClick = new Borland.Vcl.TNotifyEvent(this.MemoMsgOkBtnClicked);
					this.MemoMsgForm.Show();
				}
			}
		}
		
		public void btnHelpClick(System.Object Sender)
		{
			Borland.Vcl.Units.Forms.Application.HelpCommand(Borland.Vcl.Units.Windows.HELP_CONTEXT, 608);
		}
		
		public void FormDestroy(System.Object Sender)
		{
			MemoMsgForm.Free();
		}
#region Auxiliary routines
		internal ReturnVals CheckValueString()
		{
			Borland.Vcl.TStringList TempList;
			ReturnVals Result;
			string s;
			string s0;
			// Result starts as BAD_SYNTAX; trimmed empty text is accepted as OK.
			s0 = Borland.Vcl.Units.SysUtils.Trim(this.edValue.Text);
			Result = ReturnVals.SEQDIMDLG_BAD_SYNTAX;
			if (Borland.Delphi.Units.System.CompareStr(s0, "") == 0)
			{
				Result = ReturnVals.SEQDIMDLG_OK;
			}
			else if (Borland.Delphi.Units.System.CompareStr(Workarounds.Units.Workarounds.AnsiStrPos(s0, ",,"), null) == 0)
			{
				s = s0;
				s0 = Lra_Functions.Units.Lra_Functions.RemoveChar(s0, ',');
				// The commas are stripped from s0 only for the digit check; the original text s is
				// what gets split.
				if (Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(s0))
				{
					// Without a flag array, there is nothing to check existence against, so
					// well-formed input is OK.
					if (VUsersArr == null)
					{
						Result = ReturnVals.SEQDIMDLG_OK;
					}
					else
					{
						TempList = new Borland.Vcl.TStringList();
						Lra_Functions.Units.Lra_Functions.CombDelimitedStringtoStringList(s, TempList, ",", false);
						States State = States.S_INITIAL;
						int vu, minVu, maxVu;
						bool inList;
						minVu = 1;
						maxVu = VUsersArr.Length - 1;
						// The loop stops early at S_MIXED, because no later ID can change that
						// state.
						for (int i = 0; i <= TempList.Count - 1 && State != States.S_MIXED; i++)
						{
							vu = Borland.Vcl.Units.SysUtils.StrToInt(TempList[i]);
							// IDs below 1, above Length-1, or whose flag is false count as
							// missing. With Length 4 and flags 1..3 true, "1,2" gives S_ALL_EXIST,
							// "2,5" gives S_MIXED, and "5,7" gives S_NONE_EXIST.
							inList = !(vu < minVu || vu > maxVu || !VUsersArr[vu]) ? true : false;
							switch (State)
							{
								case States.S_INITIAL:
									if (inList)
									{
										State = States.S_ALL_EXIST;
									}
									else
									{
										State = States.S_NONE_EXIST;
									}
									break;
								case States.S_ALL_EXIST:
									if (!inList)
									{
										State = States.S_MIXED;
									}
									break;
								case States.S_NONE_EXIST:
									if (inList)
									{
										State = States.S_MIXED;
									}
									break;
							}
						}
						TempList.Free();
						switch (State)
						{
							// S_INITIAL remains only if the split produced no entries.
							case States.S_INITIAL:
								Result = ReturnVals.SEQDIMDLG_BAD_SYNTAX;
								break;
							case States.S_ALL_EXIST:
								Result = ReturnVals.SEQDIMDLG_OK;
								break;
							case States.S_NONE_EXIST:
								Result = ReturnVals.SEQDIMDLG_NO_VUSER;
								break;
							case States.S_MIXED:
								Result = ReturnVals.SEQDIMDLG_MISSING_VUSER;
								break;
						}
					}
				}
			}
			return Result;
		}
		
		
		internal ReturnVals CheckFormTo()
		{
			States State;
			bool inList;
			ReturnVals Result;
			string sFrom;
			string sTo;
			Result = ReturnVals.SEQDIMDLG_BAD_SYNTAX;
			sFrom = Borland.Vcl.Units.SysUtils.Trim(this.edFrom.Text);
			sTo = Borland.Vcl.Units.SysUtils.Trim(this.edTo.Text);
			// Both edits empty is OK; exactly one empty stays BAD_SYNTAX.
			if (Borland.Delphi.Units.System.CompareStr(sTo, "") == 0 || Borland.Delphi.Units.System.CompareStr(sFrom, "") == 0)
			{
				if (Borland.Delphi.Units.System.CompareStr(sTo, "") == 0 && Borland.Delphi.Units.System.CompareStr(sFrom, "") == 0)
				{
					Result = ReturnVals.SEQDIMDLG_OK;
				}
			}
			else if (Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(sFrom) && Lra_Functions.Units.Lra_Functions.CheckIfOnlyNumberString(sTo))
			{
				try
				{
					// A reversed range such as From 9, To 3 returns BAD_SYNTAX.
					if (Borland.Vcl.Units.SysUtils.StrToInt(sTo) < Borland.Vcl.Units.SysUtils.StrToInt(sFrom))
					{
						return Result;
					}
					Result = ReturnVals.SEQDIMDLG_OK;
					if (VUsersArr != null)
					{
						State = States.S_INITIAL;
						int vu, minVu, maxVu;
						// The range check accepts ID 0, unlike CheckValueString, which starts at
						// 1.
						minVu = 0;
						maxVu = VUsersArr.Length - 1;
						// The scan end is capped near the array end. With Length 11 (maxVu 10),
						// From 3 and To 1000, lastVu is min(1000, max(3, 11)) = 11, so 3..11 is
						// scanned, and the out-of-range 11 turns an all-present run into S_MIXED.
						// With From 50 and To 60, lastVu is 50, so only 50 is checked, giving
						// S_NONE_EXIST.
						int lastVu = Math.Min(Borland.Vcl.Units.SysUtils.StrToInt(sTo), Math.Max(Borland.Vcl.Units.SysUtils.StrToInt(sFrom), maxVu + 1));
						for (long j = Borland.Vcl.Units.SysUtils.StrToInt(sFrom); j <= lastVu && State != States.S_MIXED; ++j)
						{
							vu = (int)j;
							inList = !(vu < minVu || vu > maxVu || !VUsersArr[vu]) ? true : false;

							switch (State)
							{
								case States.S_INITIAL:
									if (inList)
									{
										State = States.S_ALL_EXIST;
									}
									else
									{
										State = States.S_NONE_EXIST;
									}
									break;
								case States.S_ALL_EXIST:
									if (!inList)
									{
										State = States.S_MIXED;
									}
									break;
								case States.S_NONE_EXIST:
									if (inList)
									{
										State = States.S_MIXED;
									}
									break;
							}
						}
						switch (State)
						{
							case States.S_INITIAL:
								Result = ReturnVals.SEQDIMDLG_BAD_SYNTAX;
								break;
							case States.S_ALL_EXIST:
								Result = ReturnVals.SEQDIMDLG_OK;
								break;
							case States.S_NONE_EXIST:
								Result = ReturnVals.SEQDIMDLG_NO_VUSER;
								break;
							case States.S_MIXED:
								Result = ReturnVals.SEQDIMDLG_MISSING_VUSER;
								break;
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			return Result;
		}
		
		
		internal void MemoMsgFormClosed(System.Object Sender, ref Borland.Vcl.TCloseAction Action)
		{
			// Clearing the reference lets btnExistVuClick create a new memo form next time.
			this.MemoMsgForm = null;
		}
		
		internal void MemoMsgOkBtnClicked(System.Object Sender)
		{
			// Close fires OnClose, which runs MemoMsgFormClosed and clears the field.
			this.MemoMsgForm.Close();
		}
#endregion
#region Property methods
		/// <summary>
		/// Null disables the existence checks, so only syntax is validated.
		/// </summary>
		[Browsable(false)]
		public bool[] VUsersArr
		{
			get { return m_vusersArr; }
			set { m_vusersArr = value; }
		}
		
#endregion
		public TSequentialDimDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[TIdentifier("CreateNew")]
		public TSequentialDimDlg(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 P1) : base(AOwner, Dummy, P1)
		{
		}
	}
}
