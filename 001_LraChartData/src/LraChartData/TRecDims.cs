/*
 * Plain pair of integer x and y values with no behaviour.
 */
namespace LraChartData
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Delphi.Units;
	
	
	
	
	public struct TRecDims
	{
		public int x;
		public int y;
	}
}
