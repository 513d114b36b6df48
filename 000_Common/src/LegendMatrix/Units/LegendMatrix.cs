namespace LegendMatrix.Units
{
	/// <summary>Unit class of the LegendMatrix unit.</summary>
	public static class LegendMatrix
	{
	}
}
