/*
 * Stores one double X/Y point, linked to the next point in a chain.
 */
namespace LraChartForm
{
	public class TXY
	{
		public double X;
		public double Y;
		public TXY NextXY;
	}
}
