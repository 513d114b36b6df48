namespace FlowPersistency.Units
{
	/// <summary>
	/// Unit holder of the FlowPersistency unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowPersistency
	{
		static FlowPersistency()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
