namespace FlowReportForm.Units
{
	/// <summary>
	/// Unit holder of the FlowReportForm unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowReportForm
	{
		static FlowReportForm()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
