/*
 * Groups an x value, a second double and an integer into one value-type record.
 */
namespace LraChartData
{
	using Borland.Delphi;



	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Borland.Delphi.TUnitNameAttribute("LraChartData")]
	public struct TControlRec
	{

		public double XVal;

		public double YACC;

		public int YCount;
	}

}
