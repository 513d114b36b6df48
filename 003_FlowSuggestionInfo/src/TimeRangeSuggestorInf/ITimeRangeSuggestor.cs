/*
 * Contract for a component that reports progress, returns TLra_SegSuggests for an active filter
 * and exposes their SuggestionSource.
 */
using Borland.Delphi;

namespace TimeRangeSuggestorInf {
    [TUnitNameAttribute("TimeRangeSuggestorInf")]
    public interface ITimeRangeSuggestor : LraProgress.IExposesProgress {
        StatisticClasses.TLra_SegSuggests[] GetSuggestions(filterdata.TLra_FilterData ActiveFilter);
        StatisticClasses.SuggestionSource Source { get; }
    }
}
