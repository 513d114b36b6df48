using System;
using Borland.Delphi;

namespace PerformanceClass
{
	/// <summary>
	/// The performance class of a chart template (kept in the template's [BasicInfo]
	/// PerformanceClass key); observations are ranked by it. The code names no values, so it is
	/// held as its ordinal.
	/// </summary>
	[TUnitName("PerformanceClass")]
	public enum TPerformanceClass
	{
	}

	/// <summary>
	/// Text forms of TPerformanceClass: the entry of the name list at the class's ordinal, or the
	/// ordinal itself when the list has no entry for it.
	/// </summary>
	[TUnitName("PerformanceClass")]
	public static class TPerformanceClassHelper
	{
		public static readonly string[] PerformanceClassUINames = new string[0];

		public static TPerformanceClass ConvertFromString(string[] Names, string Value)
		{
			int Index = Array.IndexOf(Names, Value);
			if (Index < 0 && !int.TryParse(Value, out Index))
				Index = 0;
			return (TPerformanceClass)Index;
		}

		public static string ConvertToString(TPerformanceClass Value)
		{
			int Index = (int)Value;
			return Index >= 0 && Index < PerformanceClassUINames.Length ? PerformanceClassUINames[Index] : Index.ToString();
		}

		public static string GetUIName(TPerformanceClass Value)
		{
			return ConvertToString(Value);
		}
	}
}
