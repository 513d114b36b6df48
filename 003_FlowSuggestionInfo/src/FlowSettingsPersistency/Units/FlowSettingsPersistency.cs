namespace FlowSettingsPersistency.Units
{
	/// <summary>
	/// Unit holder of the FlowSettingsPersistency unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowSettingsPersistency
	{
		static FlowSettingsPersistency()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
