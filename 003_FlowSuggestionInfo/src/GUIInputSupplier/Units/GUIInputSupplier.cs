namespace GUIInputSupplier.Units
{
	/// <summary>
	/// Unit holder of the GUIInputSupplier unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class GUIInputSupplier
	{
		static GUIInputSupplier()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
