namespace SummaryPageDataProvider.Units
{
	/// <summary>
	/// Unit holder of the SummaryPageDataProvider unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class SummaryPageDataProvider
	{
		static SummaryPageDataProvider()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
