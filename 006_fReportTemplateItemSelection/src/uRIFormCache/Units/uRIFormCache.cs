/*
 * Declares uRIFormCache as a static class with no members, so it holds no state; it imports the
 * namespace of uReportItemsFormFactory, which holds the factory instance.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace uRIFormCache.Units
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
  using uReportItemsFormFactory.Units;

  public static class uRIFormCache
  {
  }
}
