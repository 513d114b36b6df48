namespace SilentSLAInputSupplier.Units
{
	/// <summary>
	/// Unit holder of the SilentSLAInputSupplier unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class SilentSLAInputSupplier
	{
		static SilentSLAInputSupplier()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
