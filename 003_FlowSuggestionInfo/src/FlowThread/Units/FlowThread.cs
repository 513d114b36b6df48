namespace FlowThread.Units
{
	/// <summary>
	/// Unit holder of the FlowThread unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowThread
	{
		static FlowThread()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
