/*
 * Edits a transactions report item with a selected-items editor on panTop, a filter editor in
 * tsFilter, spin edits for granularity and three percentiles, and a section title. The loaded item
 * is kept in FObj, so edits to the title go straight into the item and the form manager is told at
 * once instead of waiting for a save. FormCreate must run before loading, because both sub-forms
 * are created there.
 */
namespace RITransactionsForm
{
  using System;

  using Borland.Delphi;
  using Borland.Vcl;
  using cxControls;
  using cxEdit;
  using cxEditConsts;
  using cxLabel;
  using cxPC;
  using cxSpinEdit;
  using cxTextEdit;

  using Analysis.Reporting;
  using Analysis.Reporting.ReportItems;
  using eReportSelectedItemsForm;
  using ReportItemFilterForm;


  [Borland.Delphi.TUnitNameAttribute("RITransactionsForm")]
  public partial class TRIFormTransactions : RIForm.TRIEditForm
  {
    public cxPC.TcxPageControl Pages;
    public cxPC.TcxTabSheet tsParameters;
    public cxPC.TcxTabSheet tsFilter;
    public cxLabel.TcxLabel lbGranularity;
    public cxLabel.TcxLabel lbPercentile1;
    public cxLabel.TcxLabel lbPercentile2;
    public cxLabel.TcxLabel lbPercentile3;
    public cxSpinEdit.TcxSpinEdit edGranularity;
    public cxSpinEdit.TcxSpinEdit edPercentile1;
    public cxSpinEdit.TcxSpinEdit edPercentile2;
    public cxSpinEdit.TcxSpinEdit edPercentile3;
    public cxPC.TcxTabSheet tsColumns;
    public cxTextEdit.TcxTextEdit edTitle;
    public cxLabel.TcxLabel lbTitle;
    public Borland.Vcl.TPanel panTop;
    

    #region Fields
    /// <summary>
    /// Set by each load or save. It stays null until the first load, which stops the title handler
    /// from writing anywhere.
    /// </summary>
    internal RITransactions FObj = null;
    internal TfmReportSelectedItemsForm FElementsEditor = null;
    internal TRIFilterForm FFilterEditor = null;
    #endregion Fields

    #region Constructors
    public TRIFormTransactions(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    public void FormCreate(object Sender)
    {
      FElementsEditor = TfmReportSelectedItemsForm.CreateInParent(TfmReportSelectedItemsForm.MetaClass.Instance, panTop);
      FFilterEditor = TRIFilterForm.CreateInParent(TRIFilterForm.MetaClass.Instance, tsFilter);
      Pages.ActivePage = tsParameters;
    }

    public void edTitlePropertiesChange(object Sender)
    {
      // Before the first load there is no item to update, and without a form manager there is
      // nothing to notify, so in either case the change is dropped.
      if ((object)FObj != null && FFormManager != null)
      {
        FObj.SectionTitle = edTitle.Text;
        FFormManager.OnChangeRITitle();
      }
    }

    internal RITransactions ConvertReportItem(ReportItem aObj)
    {
      if (!(aObj is RITransactions))
        throw new System.Exception("Parameter should have RITransactions class");
      RITransactions obj = (RITransactions)aObj;
      return obj;
    }
    #endregion Methods

    
    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      // FObj is assigned before edTitle.Text is filled, so any title change event raised by that
      // assignment already sees the loaded item.
      FObj = ConvertReportItem(aObj);

      FElementsEditor.LoadFromObject(FObj);
      FFilterEditor.LoadFromObject(FObj);
      
      edGranularity.Value = FObj.Granularity;  // Granularity
      edPercentile1.Value = FObj.Percentile1;  // Percentile1
      edPercentile2.Value = FObj.Percentile2;  // Percentile2
      edPercentile3.Value = FObj.Percentile3;  // Percentile3
      edTitle.Text = FObj.SectionTitle;
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      // Rebinds FObj to the item being saved, so later title edits go to that item.
      FObj = ConvertReportItem(aObj);

      FElementsEditor.SaveToObject(FObj);
      FFilterEditor.SaveToObject(FObj);
      
      // Convert.ToInt32 rounds fractional spin values to the nearest integer, with ties going to
      // the even one, e.g. 90.5 becomes 90.
      FObj.Granularity = Convert.ToInt32(edGranularity.Value);  // Granularity
      FObj.Percentile1 = Convert.ToInt32(edPercentile1.Value);  // Percentile1
      FObj.Percentile2 = Convert.ToInt32(edPercentile2.Value);  // Percentile2
      FObj.Percentile3 = Convert.ToInt32(edPercentile3.Value);  // Percentile3
      FObj.SectionTitle = edTitle.Text;
    }
    #endregion Inherited methods

  }
}
