/*
 * Supplies the TimeRangeSuggestions unit's static class with an empty Initialization, called by
 * its static constructor.
 */
namespace TimeRangeSuggestions.Units {
using Borland.Delphi;
using StatisticClasses.Units;


public sealed class TimeRangeSuggestions {
	static TimeRangeSuggestions() {
		Initialization();
	}

	class TypeReferences {
		TTimeRangeSuggestions TTimeRangeSuggestions;
		/// <summary>
		/// Array form of the same type, declared next to the single reference.
		/// </summary>
		TTimeRangeSuggestions[] TTimeRangeSuggestionsArray;
	}
	public static void Initialization() {
	}
}
} // End of TimeRangeSuggestions.Units namespace
