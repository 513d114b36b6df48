/*
 * Keeps one process-wide reference to a TRIFormJ2eeDiagnostics form in a static class that every
 * importing unit shares.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace RIJ2eeDiagnosticsForm.Units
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

  public static class RIJ2eeDiagnosticsForm
  {
    /// <summary>
    /// Has no initializer, so it is null until some code assigns a form.
    /// </summary>
    public static TRIFormJ2eeDiagnostics RIFormJ2eeDiagnostics;
  }
}
