namespace LRTypes
{
    /// <summary>
    /// The kind of a graph. Order matters to the callers: graph files name the kinds before ctNone
    /// (LraConstants.ChartTypeStrings), kinds below ctHistogram and from ctPareto to below
    /// ctMultiDisp keep all series in one info, kinds below pttLineTrend have undo history.
    /// </summary>
    public enum TLra_ChartType
    {
        ctSingle, ctOverlay, ctTile, ctCorrelate, ctBreakdown, ctDynamic, ctExtDepend, ctOverlayHost, ctRawData, ctCustomData,
        CT_WEB_PAGE_BREAKDOWN, lrc_BREAKDOWN_BUILDING_BLOCK, lrc_HIDDEN, lrc_SUMMARY,
        CT_OVERLAY_EQUAL_HEIGHT, CT_OVERLAY_EQUAL_WIDTH, CT_OVERLAY_FIXED_HEIGHT, CT_OVERLAY_FIXED_WIDTH, TC_OVERLAY_SENSOR,
        enSQLChart, CTSCATTER, ctDataPointDisTimeClient, ctDataPointDisTimeServer, ctNetworkOverTimeMonitorClient, ctNetworkOverTimeMonitorServer,
        ctTransaction_Net_Monitor_Server,
        ctHistogram, ctPareto, ctPieChart, ctStackChart, ctHasupChart, ctHasupStackChart, ctCombiChart,
        ctMultiDisp, ctMultiSeries, ctPolar, lctServer, lctSystem, lctComparison,
        pttLineTrend, pttIntervalTrend, pttMultiAreaTrend,
        ctNone,

        ctUnknown = ctNone, lrc_SINGLE = ctSingle, lctTransaction = ctSingle, ctSimpleGraph = ctSingle, ctChart = ctSingle, lrc_OVERLAY = ctOverlay, TC_OVERLAY = ctOverlay, ctMerged = ctOverlay,
        // A tile is shown in the overlay form (TC_OVERLAY_EX), whose tile branches test CT_GRANULARITY.
        lrc_TILE = ctTile, TC_OVERLAY_EX = ctTile, CT_GRANULARITY = ctTile, lrc_CORRELATE = ctCorrelate, CT_CORRELATION = ctCorrelate, ctCorrelation = ctCorrelate,
        lrc_BREAKDOWN = ctBreakdown, CT_BREAKDOWN = ctBreakdown, TC_BREAKDOWNPLOT = ctBreakdown, TC_MULTIDISP = ctMultiDisp, TC_DYNAMICPLOT = ctDynamic
    }
}
