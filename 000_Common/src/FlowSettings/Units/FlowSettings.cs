namespace FlowSettings.Units
{
	/// <summary>
	/// Unit holder of the flow settings type; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowSettings
	{
		static FlowSettings()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
