namespace PerformanceClass.Units
{
	/// <summary>
	/// Unit holder of the PerformanceClass unit; loading it sets up nothing.
	/// </summary>
	public sealed class PerformanceClass
	{
	}
}
