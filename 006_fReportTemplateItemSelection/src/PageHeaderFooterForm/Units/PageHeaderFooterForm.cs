/*
 * Holds one global reference to a TFormPageHeaderFooter form in a static class, so every unit that
 * imports this namespace reads the same instance.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace PageHeaderFooterForm.Units
{
  using System.Runtime.CompilerServices;
  using Stimulsoft.Report;
  using Borland.Vcl.Units;
  using RIForm.Units;
  using RIUFunctions.Units;
  using ReportItemFilterForm.Units;
  using ReportTabHandler;
  using ReportTemplateToolBarForm.Units;
  using Stimulsoft.Report.Components;
  using Stimulsoft.Report.Export;
  using Styles;
  using System.Windows.Forms;

  public static class PageHeaderFooterForm
  {
    /// <summary>
    /// Has no initializer, so it reads null until some code assigns a form.
    /// </summary>
    public static TFormPageHeaderFooter FormPageHeaderFooter;
  }
}
