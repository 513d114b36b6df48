/*
 * Keeps the TimeRangeSuggestorInf unit's static class; the static constructor calls
 * Initialization, which is empty.
 */
namespace TimeRangeSuggestorInf.Units {
using Borland.Delphi;
using StatisticClasses.Units;
using LraProgress.Units;
using filterdata.Units;


public sealed class TimeRangeSuggestorInf {
	static TimeRangeSuggestorInf() {
		Initialization();
	}

	class TypeReferences {
		ITimeRangeSuggestor ITimeRangeSuggestor;
		/// <summary>
		/// Refers to an array of ITimeRangeSuggestor as well as the single interface.
		/// </summary>
		ITimeRangeSuggestor[] ITimeRangeSuggestorArray;
	}
	public static void Initialization() {
	}
}
} // End of TimeRangeSuggestorInf.Units namespace
