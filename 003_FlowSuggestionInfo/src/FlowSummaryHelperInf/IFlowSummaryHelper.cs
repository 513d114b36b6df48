using Borland.Delphi;

namespace FlowSummaryHelperInf
{
	/// <summary>
	/// What the summary page asks of the flow part when it loads it by name.
	/// </summary>
	[TUnitName("FlowSummaryHelperInf")]
	public interface IFlowSummaryHelper
	{
		void GetObservationsForSummary();
	}
}
