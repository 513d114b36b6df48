/*
 * Mirrors the current step object's data into a label's caption and hint, and GetValue returns the
 * caption, so the value read back is whatever UpdateData last displayed.
 */
using System.Runtime.CompilerServices;

using Borland.Delphi;

using Borland.Vcl;
namespace TaskPane
{
	/// <summary>
	/// Takes care of Label controls. Retrieves data when neccesary.
	/// </summary>
	[TUnitName("TaskPane")]
	public class TTaskPaneLabelContrl : TTaskPaneContrl
	{public override void UpdateData()
			{
				if (mCrntStepObj == null)
				{
					((TLabel) Cntrl).Caption = ""; 
				}
				else
				{
					((TLabel) Cntrl).Caption = mCrntStepObj.GetDataAsString();
				}
				// Runs after either branch, so the hint always matches the caption and is empty
				// when there is no step object.
				Cntrl.Hint = ((TLabel) Cntrl).Caption;
			}

		public override string GetValue()
			{
				string result = ((TLabel) mCntrl).Caption;
				return result;
			}

		static TTaskPaneLabelContrl()
		{
			// Runs the TaskPane unit's class constructor before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof (TaskPane.Units.TaskPane).TypeHandle);
		}

		public TTaskPaneLabelContrl(TControl inCntrl, TTaskPane OwnerTaskPane) : base(inCntrl, OwnerTaskPane)
		{
		}

	}
}
