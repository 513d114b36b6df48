using Borland.Delphi;

namespace DataProviderInf
{
	/// <summary>
	/// What the flow analysis reads from the open session: the active filter, the date and time
	/// formats of the session, and the transaction summary table.
	/// </summary>
	[TUnitName("DataProviderInf")]
	public interface IDataProvider
	{
		filterdata.TLra_FilterData ActiveFilter { get; }
		string DateFormatString { get; }
		string TimeFormatString { get; }
		string[][] TransactionSummary { get; }
	}
}
