namespace FlowClient.Units
{
	/// <summary>
	/// Unit holder of the FlowClient unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowClient
	{
		static FlowClient()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
