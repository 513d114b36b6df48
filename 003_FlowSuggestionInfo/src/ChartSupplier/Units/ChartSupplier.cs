namespace ChartSupplier.Units
{
	/// <summary>
	/// Unit holder of the ChartSupplier unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class ChartSupplier
	{
		static ChartSupplier()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
