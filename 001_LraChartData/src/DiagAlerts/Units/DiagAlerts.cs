/*
 * Orders full alert records through CompareAlerts and runs an empty unit initializer from the
 * static constructor. CompareAlerts takes two untyped parameters, which lets it serve as a
 * comparison callback over list items. UnitTypes only holds one private field per alert-related
 * type name.
 */
namespace DiagAlerts.Units
{
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System.Windows.Forms;
    using AlertsConstants.Units;
    using LraResult.Units;
    using dimension.Units;
    using filterdata.Units;
    using LRTypes.Units;
    using groupbydata.Units;
    using LraSeries.Units;
    using ValuesData.Units;
    using DiagAlertsExceptions.Units;
    using Evaluator.Units;
    using Lra_Functions.Units;
    using MyIniFiles.Units;
    using LraConstants.Units;
    using analysis_server_driver.Units;
    using Workarounds.Units;
    using LraChartData.Units;
    using LraChartFactory.Units;
    using LraChart.Units;
    using SessionMgr.Units;
    using LraConfigUtils.Units;
    using VCLHack.Units;
    using graphmetadatainfo.Units;
    using data.Units;

public sealed class DiagAlerts
{
    /// <summary>
    /// Runs once, before the first use of the class, so InitializeUnit is called exactly once per
    /// application domain.
    /// </summary>
    static DiagAlerts()
    {
        InitializeUnit();
    }

    /// <summary>
    /// The order is: higher RuleIndicator first, then major before non-major alerts, then earlier
    /// BucketStartTime, then AlertReportInstance.name ascending. It returns 0 only when all four
    /// tie.
    /// </summary>
    public static int CompareAlerts(object Item1, object Item2)
    {
        {
        int CompareAlerts;
        const bool MAJOR = true;
        TFullAlertDataRec alert1;
        TFullAlertDataRec alert2;
        {
      // Stays -1 when either item is not a TFullAlertDataRec or has no AlertReportInstance, so
      // such a pair is never reported as equal or as second-first.
      CompareAlerts = -1;
        alert1 = Item1 as TFullAlertDataRec;
        alert2 = Item2 as TFullAlertDataRec;
        if (((alert1 != null)&&(alert2 != null))&&((alert1.AlertReportInstance != null)&&(alert2.AlertReportInstance != null))) {
            // Example: indicators 3 and 2 give -1, so the first item goes ahead. With equal
            // indicators, both major, and start times 10 and 20, the result is also -1.
            if (alert1.RuleIndicator > alert2.RuleIndicator)
              CompareAlerts = -1;
            else
              if (alert1.RuleIndicator < alert2.RuleIndicator)
              CompareAlerts = 1;
            else
              if (alert1.m_AlertReportInstance.isMajorAlert == MAJOR && !(alert2.m_AlertReportInstance.isMajorAlert))
              CompareAlerts = -1;
            else
              if (!(alert1.m_AlertReportInstance.isMajorAlert) && alert2.m_AlertReportInstance.isMajorAlert == MAJOR)
              CompareAlerts = 1;
            else
              if (alert1.BucketStartTime < alert2.BucketStartTime)
              CompareAlerts = -1;
            else
              if (alert1.BucketStartTime > alert2.BucketStartTime)
              CompareAlerts = 1;
            else
              if (string.CompareOrdinal(alert1.AlertReportInstance.name, alert2.AlertReportInstance.name) < 0)
              CompareAlerts = -1;
            else
              if (string.CompareOrdinal(alert1.AlertReportInstance.name, alert2.AlertReportInstance.name) > 0)
              CompareAlerts = 1;
            else
              CompareAlerts = 0;
        }
        return CompareAlerts;
        }
        }
    }

    public static void InitializeUnit()
    {
    }
    /// <summary>
    /// Each private field is named after its own type.
    /// </summary>
    private class UnitTypes
    {
        private TRule[] TRules;

        private TAlertsBucket[] TAlertsBuckets;

        private TAlertsMode TAlertsMode;
        private TRule TRule;
        private TConditionElement TConditionElement;
        private TMsrElement TMsrElement;
        private TConstElement TConstElement;
        private TAlertTimePropertiesPackage TAlertTimePropertiesPackage;
        private TAlertReport TAlertReport;
        private TAlertReport[] TAlertsReports;
        private TAlertsBucket TAlertsBucket;
        private TAllTransactionsAlertsBuckets TAllTransactionsAlertsBuckets;
        private TAlertManager TAlertManager;

        private TMeasurmentsDataSet TMeasurmentsDataSet;

        private TAlertDataRec TAlertDataRec;
        private TFullAlertDataRec TFullAlertDataRec;
        private TFullAlertsDataCollection TFullAlertsDataCollection;
        private TAlertsDataDoc TAlertsDataDoc;
    }
}

}
