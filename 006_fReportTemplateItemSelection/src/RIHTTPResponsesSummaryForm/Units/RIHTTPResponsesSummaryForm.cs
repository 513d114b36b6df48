/*
 * Keeps a single process-wide reference to a TRIFormHTTPResponsesSummary form in a static class,
 * shared by every unit that imports this namespace.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace RIHTTPResponsesSummaryForm.Units
{
  using System.Runtime.CompilerServices;
  using Stimulsoft.Report;
  using Borland.Vcl.Units;
  using RIForm.Units;
  using RIUFunctions.Units;
  using ReportItemFilterForm.Units;
  using ReportTabHandler;
  using Stimulsoft.Report.Components;
  using Stimulsoft.Report.Export;
  using Styles;
  using System.Windows.Forms;

  public static class RIHTTPResponsesSummaryForm
  {
    /// <summary>
    /// Starts null, since it has no initializer.
    /// </summary>
    public static TRIFormHTTPResponsesSummary RIFormHTTPResponsesSummary;
  }
}
