namespace LraBaseClasses.Units
{
	/// <summary>
	/// Static holder for the LraBaseClasses unit; TBaseSyncThread's static constructor runs it.
	/// </summary>
	public sealed class LraBaseClasses
	{
	}
}
