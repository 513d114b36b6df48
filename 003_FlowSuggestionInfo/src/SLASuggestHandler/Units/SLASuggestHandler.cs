namespace SLASuggestHandler.Units
{
	/// <summary>
	/// Unit holder of the SLASuggestHandler unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class SLASuggestHandler
	{
		static SLASuggestHandler()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
