/*
 * Edits a worst-transactions report item: how many transactions to list and whether to show time
 * intervals. Loading remembers the item in FObj, and saving with a null item falls back to that
 * remembered item. A null save therefore only works after a load.
 */
namespace RIWorstTransactionsForm
{
  using System;

  using Borland.Delphi;
  using Borland.Vcl;
  using cxCheckBox;
  using cxGroupBox;
  using cxLabel;
  using cxSpinEdit;

  using Analysis.Reporting.ReportItems;


  [Borland.Delphi.TUnitNameAttribute("RIWorstTransactionsForm")]
  public partial class TFormRIWorstTransactions : RIForm.TRIEditForm
  {
    public cxGroupBox.TcxGroupBox cxGroupBox1;
    public Borland.Vcl.TLabel labCount;
    public cxSpinEdit.TcxSpinEdit boxCount;
    public cxCheckBox.TcxCheckBox boxShowTimeIntervals;
    
    #region Fields
    internal RIWorstTransactions FObj = null;
    #endregion Fields

    #region Constructors
    public TFormRIWorstTransactions(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    internal RIWorstTransactions ConvertReportItem(ReportItem aObj)
    {
      // Null is caught here with its own message before the type test runs.
      if (aObj == null)
        throw new System.Exception("Parameter is empty");
      if (!(aObj is RIWorstTransactions))
        throw new System.Exception("Parameter should have RIGraph class");
      RIWorstTransactions obj = (RIWorstTransactions)aObj;
      return obj;
    }
    #endregion Methods

    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      FObj = ConvertReportItem(aObj);
      boxCount.Value = FObj.NumTransactions;
      boxShowTimeIntervals.Checked = FObj.ShowTimeIntervals;
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      // A null argument means saving into the item last loaded. A non-null one is cast and checked
      // as on load, and FObj is left unchanged.
      RIWorstTransactions obj = aObj == null ? FObj : (ConvertReportItem(aObj));
      obj.NumTransactions = Convert.ToInt32(boxCount.Value);
      obj.ShowTimeIntervals = boxShowTimeIntervals.Checked;
    }
    #endregion Inherited methods


  }
}
