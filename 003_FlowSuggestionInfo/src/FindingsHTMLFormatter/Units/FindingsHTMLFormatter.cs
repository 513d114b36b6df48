namespace FindingsHTMLFormatter.Units
{
	/// <summary>
	/// Unit holder of the FindingsHTMLFormatter unit; loading the unit sets up nothing.
	/// </summary>
	public sealed class FindingsHTMLFormatter
	{
		static FindingsHTMLFormatter()
		{
			Initialization();
		}

		public static void Initialization()
		{
		}
	}
}
