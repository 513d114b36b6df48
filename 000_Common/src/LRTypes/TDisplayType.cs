namespace LRTypes
{
    /// <summary>
    /// How a graph shows its series. The main kinds are 0..8 (the forms' arrays of display options
    /// are indexed by them); a few more follow, then dtCaption, one past the last. The forms name
    /// the kinds in their own words; those names are kept here as aliases.
    /// </summary>
    public enum TDisplayType
    {
        dtNone = 0, dtLine = 1, dtPoint = 2, dtBar = 3, dtArea = 4, dt3D = 5, dtPie = 6, LINE_DIAGRAM = 7, dtHorizontalBars = 8,
        LraMixedBarChart = 9, dtMULTILINE = 10, dt2dMonitorBar = 11, dt3dMonitorBar = 12,
        dtCaption = 13,
        // An XY-line series (the smart correlation leaves it out); its own kind, past dtCaption.
        dot_dsXYLine = 14,

        dtNONE = dtNone, undefined = dtNone, Undefined = dtNone, dtUserDefined = dtNone, dtAllTypes = dtNone, StandardDisplay = dtNone, vdNormal = dtNone,
        dtLINE = dtLine, LraLineChart = dtLine, STANDARD_GRAPH = dtLine, NoSinceUnstable = dtLine, dtThroughput = dtLine, dtChart = dtLine,
        dtSingleYAxis = dtLine, dtStateLine = dtLine, dtList = dtLine,
        dtPOINT = dtPoint, DPT_MEASUREMENT_POINTS = dtPoint, DTSCATTER = dtPoint, Severity = dtPoint, dtChop = dtPoint, dtBullet = dtPoint, LraErrorLineChart = dtPoint, dtResponseTime = dtPoint,
        dtBAR = dtBar, LraBarChart = dtBar, r_Bullet = dtBar, dtPercentage = dtBar,
        dtAREA = dtArea, DPT_AREA = dtArea, TYPE_AREA = dtArea, LraAreaChart = dtArea, dtConcurrency = dtArea, dtVarious = dtArea,
        DPT_3D_BARS = dt3D, DPT_COLUMN_STACK = dt3D, LraStackedChart = dt3D, stackedbar100 = dt3D, dtPerformanceReliability = dt3D, dtStat = dt3D,
        // The single-value kinds run from BAR_DIAGRAM to LINE_DIAGRAM; a bar over time (dtBar) is not one of them.
        dtPIE = dtPie, BAR_DIAGRAM = dtPie, dtPieChart = dtPie, LraPieChart = dtPie, Flow = dtPie, dtQueueUtilization = dtPie,
        dt2DSimpleBox = LINE_DIAGRAM, dtTable = LINE_DIAGRAM, diTable = LINE_DIAGRAM,
        dtRawData = LINE_DIAGRAM, Measure = LINE_DIAGRAM, dtGanttChart = LINE_DIAGRAM, dtGANTT = LINE_DIAGRAM, LraGanttChart = LINE_DIAGRAM,
        dtWorkflowStepsUtilization = LINE_DIAGRAM, r_Status = LINE_DIAGRAM, dtTile = LINE_DIAGRAM, dtSunBurst = LINE_DIAGRAM,
        dtProcedures = LINE_DIAGRAM, HeatMap = LINE_DIAGRAM, Network = LINE_DIAGRAM,
        dtHORIZONTAL_BAR = dtHorizontalBars, BDNDstMode = dtHorizontalBars, dtLAST = dtHorizontalBars, dtThreads = dtHorizontalBars, LraGroupedBar = dtHorizontalBars, dtQueue = dtHorizontalBars
    }
}
