namespace Styles.Units
{
	/// <summary>
	/// Unit class of the Styles unit, which the report template units import; the unit declares no
	/// members that they use.
	/// </summary>
	public static class Styles
	{
	}
}
