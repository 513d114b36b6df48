using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using cxTEEGrid;
using RTSWrapperLib.Controls;
using Borland.Vcl.Design.DesignEditors;
using cxGrid;
using cxCustomData;
using cxData;
using RTSWrapperLib;
using cxDBData;
using cxGridCustomView;
using cxGridLevel;
using cxGraphics;
using cxVariants;
using cxDataStorage;
using cxEdit;
using cxDBLookupComboBox;
using cxStyles;
using cxCustomPivotGrid;
using cxTL;
using cxTLData;
using cxDropDownEdit;
using cxMaskEdit;
using cxCurrencyEdit;
using cxHyperLinkEdit;
using cxImageEdit;
using cxRadioGroup;
using cxCheckBox;
using cxCustomEdit;
using cxCheckListBox;
using cxButtonEdit;
using Analysis.Api;
using cxCalendar;
using cxLookAndFeels;
using cxExportUtils;
using System.ServiceModel.Diagnostics;
using Analysis.Trending.types;
using Analysis.ChartUI;
using Analysis.SLA.TargetLines;
using Analysis.LTErrors.Inf;
using Analysis.LTErrors.types;
using cxGridDBTableView;
using System.Data.SqlTypes;
using Analysis.Trending.forms;
using Analysis.Trending;
using Analysis.LTErrors;
using cxTiles;

namespace RIBusinessProcessForm.Units
{
  using System.Runtime.CompilerServices;
  using Analysis.Fase;
  using Analysis.Strict12;
  using Analysis.Strict7;
  using Analysis.Strict8;
  using Analysis.TimingUtils;
  using Stimulsoft.Report;
  using Borland.Vcl.Units;
  using cxGridTableView.Strict;
  using eReportSelectedItemsForm.Units;
  using ListBox;
  using Loader.Loader;
  using RIForm.Units;
  using RIUFunctions.Units;
  using ReportItemFilterForm.Units;
  using ReportTabHandler;
  using Stimulsoft.Report.Components;
  using Stimulsoft.Report.Export;
  using Styles;
  using System.Windows.Forms;
  using Analysis.ReportGenerator;

  /// <summary>
  /// Unit-level class for the business process report item form. It declares no members; the unit
  /// exists so that other code, such as the form factory, can import its namespace.
  /// </summary>
  public static class RIBusinessProcessForm
  {
  }
}
