/*
 * Holds the single TReportItemsFormFactory instance and frees it at process exit: the static
 * constructor clears the field and hooks AppDomain.ProcessExit to Finalization.
 */
using System;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace uReportItemsFormFactory.Units
{
  using System.Runtime.CompilerServices;
  using Stimulsoft.Report;
  using Borland.Vcl.Units;
  using RIBusinessProcessForm.Units;
  using RIEmptyForm.Units;
  using RIForm.Units;
  using RIGeneralDetailsForm.Units;
  using RIGraphForm.Units;
  using RIHTTPResponsesSummaryForm.Units;
  using RIJ2eeDiagnosticsForm.Units;
  using RIPerformanceOverviewForm.Units;
  using RITransactionsForm.Units;
  using RIUFunctions.Units;
  using RIUserSectionForm.Units;
  using RIWorkloadCharacteristicsForm.Units;
  using RIWorstPagesBreakdownForm.Units;
  using RIWorstTransactionsForm.Units;
  using ReportItemFilterForm.Units;
  using ReportTabHandler;
  using Stimulsoft.Report.Components;
  using Stimulsoft.Report.Export;
  using Styles;
  using System;
  using System.Windows.Forms;

  public static class uReportItemsFormFactory
  {
    internal static TReportItemsFormFactory ReportItemsFormFactory;
    static uReportItemsFormFactory()
    {
      ReportItemsFormFactory = null;
      // The handler is registered only once the class is first used, since that is when the static
      // constructor runs.
      global::System.AppDomain.CurrentDomain.ProcessExit += delegate { Finalization(); };
    }
    
    public static void Finalization()
    {
      object
      b;
      // FreeAndNil takes a ref object, so the typed field is copied into an object local, freed
      // and nilled there, then written back; afterwards the field is null.
      b = ReportItemsFormFactory;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref b);
      ReportItemsFormFactory = (TReportItemsFormFactory
      )b;
    }
  }
}
