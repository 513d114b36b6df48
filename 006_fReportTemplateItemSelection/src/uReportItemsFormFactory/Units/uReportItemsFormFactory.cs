using System;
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

namespace uReportItemsFormFactory.Units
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
  using ListBox;
  using Loader.Loader;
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
  using Analysis.ReportGenerator;

  /// <summary>
  /// Holds the single process-wide report items form factory and releases it when the process
  /// exits.
  /// </summary>
  public static class uReportItemsFormFactory
  {
    /// <summary>
    /// Starts as null and stays null until other code assigns it. Finalization accepts the null
    /// case.
    /// </summary>
    internal static TReportItemsFormFactory ReportItemsFormFactory;
    static uReportItemsFormFactory()
    {
      ReportItemsFormFactory = null;
      // Registers cleanup with ProcessExit so the factory is freed even though a static class has
      // no destructor. Removing this leaves the factory alive until the process tears down.
      global::System.AppDomain.CurrentDomain.ProcessExit += delegate { Finalization(); };
    }
    
    /// <summary>
    /// Frees the factory and sets the field back to null. FreeAndNil takes an object by ref, so the
    /// typed field is copied into a local, passed in, and the nulled local is cast back to the
    /// field type.
    /// </summary>
    public static void Finalization()
    {
      object
      b;
      b = ReportItemsFormFactory;
      Borland.Vcl.Units.SysUtils.FreeAndNil(ref b);
      ReportItemsFormFactory = (TReportItemsFormFactory
      )b;
    }
  }
}
