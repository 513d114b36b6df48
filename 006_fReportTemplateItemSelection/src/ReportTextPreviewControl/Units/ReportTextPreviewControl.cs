/*
 * Defines constants for the text preview control: a byte margin value and three resource key
 * strings for the previous, current and next paragraph texts.
 */
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using RTSWrapperLib.Controls;
using RTSWrapperLib;
using Analysis.Api;
using Analysis.ChartUI;
using System.Data.SqlTypes;

namespace ReportTextPreviewControl.Units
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

  public static class ReportTextPreviewControl
  {
    public const byte TEXT_AREA_MARGINES = 5;
    /// <summary>
    /// Each value follows the pattern unit:class.method:name, and the attribute marks the constant
    /// as a resource key rather than plain text.
    /// </summary>
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const string PREV_PARA = "ReportTextPreviewControl:TReportTextPreviewControl.Create:PREV_PARA";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const string CUR_PARA = "ReportTextPreviewControl:TReportTextPreviewControl.Create:CUR_PARA";
    [Borland.Delphi.TResourceKeyStringAttribute]
    public const string NEXT_PARA = "ReportTextPreviewControl:TReportTextPreviewControl.Create:NEXT_PARA";
  }
}
