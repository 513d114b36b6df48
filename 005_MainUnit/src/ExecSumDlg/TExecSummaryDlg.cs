/*
 * Edits two multi-line texts, objectives and conclusions, and keeps a snapshot of each so edits
 * can be accepted or thrown away. Callers load text through SetObjectives and SetConclusions,
 * which fill both the snapshot and the memo and clear the dirty flag. Edits set the flag. OK
 * copies the memos into the snapshots. Cancel, or closing with unsaved edits, asks for
 * confirmation and on Yes restores the memos from the snapshots. FormCreate must run before the
 * setters because it creates the snapshot lists, and after OK callers read the accepted text
 * through the read-only properties.
 */
using cxClassesStyleSheet;
using cxGridStyleSheet;
using cxEditsStyleSheet;
using LraBaseForm;
using Lra_Functions;
using LraConstants;
using System;
using Borland.Delphi;
using Borland.Vcl;
using ExecSumDlg.Units;
using System.ComponentModel;

namespace ExecSumDlg
{
      #region Class TExecSummaryDlg

[TUnitName("ExecSumDlg")]
public class TExecSummaryDlg : TAForm
{
	public TButton btnOk;
	public TButton btnCancel;
	public TMemo memObjectives;
	public TMemo memConclusions;
	public TLabel Label1;
	public TLabel Label2;
	/// <summary>
	/// True once either memo has been edited since the last load or OK; while false, cancel and
	/// close do not prompt.
	/// </summary>
	internal bool m_DataChanged;
	/// <summary>
	/// Last accepted or loaded text, used to restore the memo when the user confirms discarding
	/// edits.
	/// </summary>
	internal TStringList m_OriginalObjectives;
	internal TStringList m_OriginalConclusions;
	public void btnCancelClick(System.Object Sender)
	{
		if ((m_DataChanged))
		{
			// Yes/No confirmation; the button set is a bitmask built from the mbYes and mbNo bits,
			// and only Yes discards the edits.
			if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CLOSE_EXEC_DLG"), TMsgDlgType.mtConfirmation, (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbYes) | (1 << (int)TMsgDlgBtn.mbNo)), -1) == (int)TModalResult.mrYes)
			{
				memConclusions.Lines.Clear();
				memConclusions.Lines.AddStrings(m_OriginalConclusions);
				memObjectives.Lines.Clear();
				memObjectives.Lines.AddStrings(m_OriginalObjectives);
				// Clearing the flag here means a later close query finds nothing unsaved and does
				// not ask a second time.
				m_DataChanged = false;
				ModalResult = TModalResult.mrCancel;
			}
			else
			{
				// mrNone keeps the dialog open, so the user can go on editing.
				ModalResult = TModalResult.mrNone;
			}
		}
	}
	public void memObjectivesChange(System.Object Sender)
	{
		m_DataChanged = true;
	}
	public void FormCreate(System.Object Sender)
	{
		m_DataChanged = false;
		m_OriginalObjectives = new TStringList();
		m_OriginalConclusions = new TStringList();
	}
	public void memConclusionsChange(System.Object Sender)
	{
		m_DataChanged = true;
	}
	public void FormDestroy(System.Object Sender)
	{
		m_OriginalObjectives.Free();
		m_OriginalConclusions.Free();
	}
	public void btnOkClick(System.Object Sender)
	{
		m_OriginalConclusions.Clear();
		// Copying the memos into the snapshots makes OriginalObjectives and OriginalConclusions
		// return the accepted text.
		m_OriginalConclusions.AddStrings(memConclusions.Lines);
		m_OriginalObjectives.Clear();
		m_OriginalObjectives.AddStrings(memObjectives.Lines);
		m_DataChanged = false;
		ModalResult = TModalResult.mrOk;
	}
	public void FormCloseQuery(System.Object Sender, ref bool CanClose)
	{
		if ((m_DataChanged))
		{
			if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:CLOSE_EXEC_DLG"), TMsgDlgType.mtConfirmation, (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbYes) | (1 << (int)TMsgDlgBtn.mbNo)), -1) == (int)TModalResult.mrYes)
			{
				memConclusions.Lines.Clear();
				memConclusions.Lines.AddStrings(m_OriginalConclusions);
				memObjectives.Lines.Clear();
				memObjectives.Lines.AddStrings(m_OriginalObjectives);
				CanClose = true;
			}
			else
			{
				// Refusing the close keeps the form and its unsaved edits on screen.
				CanClose = false;
			}
		}
	}
	public void SetObjectives(TStrings Objectives)
	{
		m_OriginalObjectives.Clear();
		memObjectives.Clear();
		m_OriginalObjectives.AddStrings(Objectives);
		memObjectives.Lines.AddStrings(Objectives);
		// The flag is reset after the memo is filled, so change events raised while loading do not
		// count as user edits.
		m_DataChanged = false;
	}
	public void SetConclusions(TStrings Conclusions)
	{
		m_OriginalConclusions.Clear();
		memConclusions.Clear();
		m_OriginalConclusions.AddStrings(Conclusions);
		memConclusions.Lines.AddStrings(Conclusions);
		m_DataChanged = false;
	}
	[Browsable(false)]
	public Borland.Vcl.TStringList OriginalObjectives
	{
		get
		{
			return m_OriginalObjectives;
		}
	}
	[Browsable(false)]
	public Borland.Vcl.TStringList OriginalConclusions
	{
		get
		{
			return m_OriginalConclusions;
		}
	}
	static TExecSummaryDlg()
	{
		// Forces the unit's class constructor to run before this form type is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExecSumDlg.Units.ExecSumDlg).TypeHandle);
	}
	[TIdentifier("CreateNew")]
	public TExecSummaryDlg(System.ComponentModel.Component AOwner, int Dummy = 0, TPosition dwPosition = TPosition.poDesigned) : base(AOwner, Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault) {}
	public TExecSummaryDlg(System.ComponentModel.Component AOwner) : base (AOwner) {}
}



      #endregion
}
