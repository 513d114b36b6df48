/*
 * Edits a performance overview report item with two embedded sub-forms: a selected-items editor on
 * panTop and a filter editor in the tshFilter tab. FormCreate creates both and opens the columns
 * tab. The load and save overrides cast the item and pass it to each sub-form in turn, elements
 * first and then the filter. Both sub-forms must exist before loading or saving, so FormCreate has
 * to come first.
 */
namespace RIPerformanceOverviewForm
{
  using System;

  using Borland.Delphi;
  using Borland.Vcl;
  using cxButtonEdit;
  using cxControls;
  using cxLabel;
  using cxMemo;
  using cxPC;
  using cxTextEdit;

  using eReportSelectedItemsForm;
  using Analysis.Reporting;
  using Analysis.Reporting.ReportItems;
  using ReportItemFilterForm;


  [Borland.Delphi.TUnitNameAttribute("RIPerformanceOverviewForm")]
  public partial class TRIFormPerformanceOverview : RIForm.TRIEditForm
  {
    public cxPC.TcxPageControl Pages;
    public cxPC.TcxTabSheet tshColumns;
    public cxPC.TcxTabSheet tshFilter;
    public Borland.Vcl.TPanel panTop;

    #region Fields
    /// <summary>
    /// Both sub-form fields stay null until FormCreate fills them.
    /// </summary>
    internal TfmReportSelectedItemsForm FElementsEditor = null;
    internal TRIFilterForm FFilterEditor = null;
    #endregion Fields

    #region Constructors
    public TRIFormPerformanceOverview(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    public void FormCreate(object Sender)
    {
      FElementsEditor = TfmReportSelectedItemsForm.CreateInParent(TfmReportSelectedItemsForm.MetaClass.Instance, panTop);
      FFilterEditor = TRIFilterForm.CreateInParent(TRIFilterForm.MetaClass.Instance, tshFilter);
      Pages.ActivePage = tshColumns;
    }

    internal RIPerformanceOverview ConvertReportItem(ReportItem aObj)
    {
      // Only RIPerformanceOverview or a subclass passes; null also fails the test and throws.
      if (!(aObj is RIPerformanceOverview))
        throw new System.Exception("Parameter should have RIPerformanceOverview class");
      RIPerformanceOverview obj = (RIPerformanceOverview)aObj;
      return obj;
    }
    #endregion Methods

    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      RIPerformanceOverview obj = ConvertReportItem(aObj);

      FElementsEditor.LoadFromObject(obj);
      FFilterEditor.LoadFromObject(obj);
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      RIPerformanceOverview obj = ConvertReportItem(aObj);

      FElementsEditor.SaveToObject(obj);
      FFilterEditor.SaveToObject(obj);
    }
    #endregion Inherited methods
  }
}
