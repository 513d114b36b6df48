namespace LRTypes
{
    public enum TColumnTypes
    {
        ctNone, ctColor, ctScale, ctGraphName, ctMeasurement, ctMachineName, ctMonitorType, ctMin, ctAvg, ctMax, ctMed, ctStd, ctSum, ctCnt, ctRealMin, ctRealAverage, ctRealMax, ctRealStdev, ctRealSum, ctRealCount, ctCorrelation, ctCorrDirection, ctSmartCorrVal, ctSmartCorrDir, ctOriginalValues, ctSlaValues, ctSlaCounts, ctClientCallCount, ctClientTransactionCount, ctAgentName, ctSAGroup, ctString, colType_PageDownloadTime,
        ctAverage = ctAvg, CT_AVG = ctAvg, ctMedian = ctMed, ctStdev = ctStd, ctStandardDeviation = ctStd, ctTotal = ctSum,
        ctDisplayName = ctMeasurement, ColumnColors = ctColor, ColumnMeasurements = ctMeasurement, ColumnScales = ctScale, colType_Colour = ctColor, colType_Name = ctMeasurement, colType_Scale = ctScale,
        lcColor = ctColor, lcScale = ctScale, lcGraphName = ctGraphName, lcMeasurement = ctMeasurement, lcHost = ctMachineName, lcMonitorType = ctMonitorType, lcMin = ctMin, lcAvg = ctAvg, lcMax = ctMax, lcMed = ctMed, lcStd = ctStd,
        lcRealMin = ctRealMin, lcRealAvg = ctRealAverage, lcRealMax = ctRealMax, lcRealStd = ctRealStdev, lcSmartCorrVal = ctSmartCorrVal, lcSmartCorrDir = ctSmartCorrDir
    }
}
