namespace selectstring
{
    /// <summary>Where a select string item comes from: the graph's query definition, the
    /// result (computed after the query), the user, the real-statistics columns the chart adds,
    /// or the display format. DIN_BASIC is the callers' other name for the query's own items.</summary>
    public enum TSelectDefinedIn
    {
        sdiToQueryDLL,
        sdiResult,
        sdByUser,
        sdByReal,
        stdInFormat,
        DIN_BASIC = sdiToQueryDLL
    }
}
