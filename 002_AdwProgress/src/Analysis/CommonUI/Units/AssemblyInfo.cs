using Borland.Vcl.Units;


namespace Analysis.CommonUI.Units
{
	/// <summary>
	/// Static holder for the assembly's information unit.
	/// </summary>
	public sealed class AssemblyInfo
	{
	}
}
