/*
 * Plain record holding one table name string and a jagged array of string rows, laid out by the
 * runtime.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace FilterGridForm
{
	[StructLayout(LayoutKind.Auto)][TUnitName("FilterGridForm")]
	public struct TDiscNumIDsNamesTypesRec
	{
		public string MeterTableName;
		public string[][] IDsNamesTypes;
	}
}
