namespace StatisticClasses
{
    /// <summary>Where a time-range suggestion comes from.</summary>
    public enum SuggestionSource
    {
        SLA = 0, LoadRunnerTransactionsSource, ss_NameMatch
    }
}
