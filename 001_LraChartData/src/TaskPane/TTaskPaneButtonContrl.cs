/*
 * Adapts a VCL button to the task pane control base: UpdateData writes the current step object's
 * data into the button caption, and GetValue reads that caption back as the control's value.
 */
using System.Runtime.CompilerServices;

using Borland.Delphi;

using Borland.Vcl;
namespace TaskPane
{
	[TUnitName("TaskPane")]
	public class TTaskPaneButtonContrl : TTaskPaneContrl
	{public override void UpdateData()
			{
				// With no current step object the caption is cleared, so text from an earlier step
				// does not stay visible.
				if (mCrntStepObj == null)
				{
					((TButton) mCntrl).Caption = "";
				}
				else
				{
					((TButton) mCntrl).Caption = mCrntStepObj.GetDataAsString();
				}
			}

		public override string GetValue()
			{
				string result = ((TButton) mCntrl).Caption;
				return result;
			}

		static TTaskPaneButtonContrl()
		{
			// Runs the TaskPane unit's class constructor before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof (TaskPane.Units.TaskPane).TypeHandle);
		}

		public TTaskPaneButtonContrl(TControl inCntrl, TTaskPane OwnerTaskPane) : base(inCntrl, OwnerTaskPane)
		{
		}

	}
}
