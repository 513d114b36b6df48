namespace ReportTabHandler.Units
{
	/// <summary>
	/// Unit class of the ReportTabHandler unit, which the report template units import; the unit declares no
	/// members that they use.
	/// </summary>
	public static class ReportTabHandler
	{
	}
}
