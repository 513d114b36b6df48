/*
 * Dialog that shows the schedule summary of a scenario result, either as a goal-oriented group or
 * as a manual group. The two groups sit at the same position and start hidden. UpdateResult asks
 * the document for the item's result info, shows the group that matches its type and copies the
 * fields into its labels. IsResult reports whether that succeeded. SetDoc must be called before
 * UpdateResult gets a non-null item.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace ScenarioSchDlg
{
	[Borland.Delphi.TUnitName("ScenarioSchDlg")]
	public partial class TScenSchDlg : LraBaseForm.TAForm
	{
		public Borland.Vcl.TGroupBox groupManual;
		public Borland.Vcl.TLabel lblScheduleNameCap;
		public Borland.Vcl.TLabel lblModeCap;
		public Borland.Vcl.TLabel lblLoadBehavior2Cap;
		public Borland.Vcl.TLabel lblScenarioDuration2Cap;
		public Borland.Vcl.TLabel lblScheduleName;
		public Borland.Vcl.TLabel lblMode;
		public Borland.Vcl.TLabel lblLoadBehavior2;
		public Borland.Vcl.TLabel lblScenarioDuration2;
		public Borland.Vcl.TImage imageScnSchdule;
		public Borland.Vcl.TGroupBox groupGoalOriented;
		public Borland.Vcl.TLabel lblGoalProfileNameCap;
		public Borland.Vcl.TLabel lblGoalCap;
		public Borland.Vcl.TLabel lblMinNumVusersCap;
		public Borland.Vcl.TLabel lblMaxNumVusersCap;
		public Borland.Vcl.TLabel lblScenarioDuration1Cap;
		public Borland.Vcl.TLabel lblLoadBehaviorCap;
		public Borland.Vcl.TLabel lblGoalProfileName;
		public Borland.Vcl.TLabel lblGoal;
		public Borland.Vcl.TLabel lblMinNumVUsers;
		public Borland.Vcl.TLabel lblMaxNumVUsers;
		public Borland.Vcl.TLabel lblScenarioDuration1;
		public Borland.Vcl.TLabel lblLoadBehavior1;
		public Borland.Vcl.TImage Image1;
		public Borland.Vcl.TButton btnOk;
		internal ScenarioDoc.TLra_ScenarioDoc m_ScnDoc;
		internal bool m_IsResult;

		public void FormCreate(System.Object Sender)
		{
			m_IsResult = false;
			// The goal-oriented group is moved onto the manual group so that only one is visible
			// at a time.
			groupGoalOriented.Left = groupManual.Left;
			groupGoalOriented.Top = groupManual.Top;
			groupManual.Visible = false;
			groupGoalOriented.Visible = false;
		}

		public void FormShow(System.Object Sender)
		{
			ChangeScenarioToStepIfNeeded();
		}

		internal void ChangeScenarioToStepIfNeeded()
		{
			// Only when the product code is 2 are the scenario words in the captions replaced by
			// step words, for all matches and ignoring case.
			if (Lra_Functions.Units.Lra_Functions.g_ProductCode == 2)
			{
				this.Caption = Borland.Vcl.Units.SysUtils.StringReplace(this.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				groupManual.Caption = Borland.Vcl.Units.SysUtils.StringReplace(groupManual.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				groupGoalOriented.Caption = Borland.Vcl.Units.SysUtils.StringReplace(groupGoalOriented.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				
				int w = lblScenarioDuration1Cap.Width;
				lblScenarioDuration1Cap.Caption = Borland.Vcl.Units.SysUtils.StringReplace(lblScenarioDuration1Cap.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				// Moves the label by the change in its width so its right edge stays in place.
				// Example: width 120 shrinking to 100 moves Left right by 20.
				lblScenarioDuration1Cap.Left = lblScenarioDuration1Cap.Left + (w - lblScenarioDuration1Cap.Width);

				w = lblScenarioDuration2Cap.Width;
				lblScenarioDuration2Cap.Caption = Borland.Vcl.Units.SysUtils.StringReplace(lblScenarioDuration2Cap.Caption, LraConstants.Units.LraConstants.SCENARIO_STR, LraConstants.Units.LraConstants.STEP_STR, Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
				lblScenarioDuration2Cap.Left = lblScenarioDuration2Cap.Left + (w - lblScenarioDuration2Cap.Width);
			}
		}

		public void UpdateResult(ScenarioDoc.TScenarioItem ScnItem)
		{
			// Reset first; if the item is null or GetResultInfo returns false, IsResult stays
			// false and the groups keep their last contents.
			m_IsResult = false;
			LRTypes.TLra_ScenarioSummaryInfo ScnSumInfo = new LRTypes.TLra_ScenarioSummaryInfo();
			if (ScnItem != null)
			{
				if (m_ScnDoc.GetResultInfo(ScnItem,ref ScnSumInfo))
				{
					if (ScnSumInfo.ScenarioType == LRTypes.TLra_ScenarioType.stGoalOriented)
					{
						groupManual.Hide();
						groupGoalOriented.Show();
						lblGoalProfileName.Caption = ScnSumInfo.GoalProfileName;
						lblGoal.Caption = ScnSumInfo.Goal;
						lblMinNumVUsers.Caption = ScnSumInfo.MinNumVusers;
						lblMaxNumVUsers.Caption = ScnSumInfo.MaxNumVusers;
						lblScenarioDuration1.Caption = ScnSumInfo.ScenarioDuration;
						lblLoadBehavior1.Caption = ScnSumInfo.LoadBehavior;
						// The window title takes the caption of the group being shown; FormShow
						// can then apply the step wording to it.
						this.Caption = groupGoalOriented.Caption;
					}
					else
					{
						groupGoalOriented.Hide();
						groupManual.Show();
						lblScheduleName.Caption = ScnSumInfo.ScheduleName;
						lblMode.Caption = ScnSumInfo.Mode;
						lblLoadBehavior2.Caption = ScnSumInfo.LoadBehavior;
						lblScenarioDuration2.Caption = ScnSumInfo.ScenarioDuration;
						this.Caption = groupManual.Caption;
					}
					m_IsResult = true;
				}
			}
		}

		public void SetDoc(ScenarioDoc.TLra_ScenarioDoc InScnDoc)
		{
			m_ScnDoc = InScnDoc;
		}

		[System.ComponentModel.Browsable(false)]
		public bool IsResult
		{
			get
			{
				return m_IsResult;
			}
		}
		public TScenSchDlg(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TScenSchDlg(System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 Reserved = 0) : base(AOwner, Dummy, Reserved)
		{
		}
		static TScenSchDlg()
		{
		}
	}
}
