namespace FlowDocument.Units
{
	/// <summary>
	/// Unit holder of the FlowDocument unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FlowDocument
	{
		static FlowDocument()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
