namespace RIUFunctions.Units
{
	/// <summary>
	/// Unit class of the RIUFunctions unit, which the report template units import; the unit declares no
	/// members that they use.
	/// </summary>
	public static class RIUFunctions
	{
	}
}
