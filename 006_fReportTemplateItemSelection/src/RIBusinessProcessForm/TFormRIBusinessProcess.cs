/*
 * Edits a business-process report item using a selected-items sub-form embedded in panCenter and
 * two check boxes for the transaction list and its description column. FormCreate builds the
 * sub-form and FormDestroy frees it, so load and save only work between those two calls. Loading
 * fills the sub-form and boxes from the item, then syncs whether the description box is enabled.
 * Saving writes the same values back.
 */
namespace RIBusinessProcessForm
{
  using System;

  using Borland.Delphi;
  using Borland.Vcl;
  using cxCheckBox;
  using cxControls;
  using cxGroupBox;

  using Analysis.Reporting;
  using Analysis.Reporting.ReportItems;
  using eReportSelectedItemsForm;


  [Borland.Delphi.TUnitNameAttribute("RIBusinessProcessForm")]
  public partial class TFormRIBusinessProcess : RIForm.TRIEditForm
  {
    public Borland.Vcl.TPanel panCenter;
    public cxGroupBox.TcxGroupBox grOptions;
    public cxCheckBox.TcxCheckBox boxIncludeList;
    public cxCheckBox.TcxCheckBox boxAddDescription;
    public cxGroupBox.TcxGroupBox grMain;

    #region Fields
    /// <summary>
    /// Null until FormCreate runs. This form owns it and releases it in FormDestroy.
    /// </summary>
    internal TfmReportSelectedItemsForm FSelectedItemsForm = null;
    #endregion Fields

    #region Constructors
    public TFormRIBusinessProcess(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    public void FormCreate(object Sender)
    {
      FSelectedItemsForm = TfmReportSelectedItemsForm.CreateInParent(TfmReportSelectedItemsForm.MetaClass.Instance, panCenter);
    }

    public void FormDestroy(object Sender)
    {
      FSelectedItemsForm.Free();
    }

    public void boxIncludeListClick(object Sender)
    {
      // The description option only matters when the list is included, so it is greyed out
      // whenever the list box is unchecked.
      boxAddDescription.Enabled = boxIncludeList.Checked;
    }

    internal RIBusinessProcess ConvertReportItem(ReportItem aObj)
    {
      // A null item also fails this test and raises the same exception.
      if (!(aObj is RIBusinessProcess))
        throw new System.Exception("Parameter should have RIBusinessProcess class");
      RIBusinessProcess obj = (RIBusinessProcess)aObj;
      return obj;
    }
    #endregion Methods

    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      RIBusinessProcess obj = ConvertReportItem(aObj);

      FSelectedItemsForm.LoadFromObject(obj);
      boxIncludeList.Checked = obj.EnabledTransactionList;
      boxAddDescription.Checked = obj.EnabledDescriptionColumn;
      // Called directly so that the enabled state of boxAddDescription follows the loaded value.
      // The handler ignores Sender, so passing null is fine.
      boxIncludeListClick(null);
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      RIBusinessProcess obj = ConvertReportItem(aObj);

      FSelectedItemsForm.SaveToObject(obj);
      obj.EnabledTransactionList = boxIncludeList.Checked;
      obj.EnabledDescriptionColumn = boxAddDescription.Checked;
    }
    #endregion Inherited methods

  }
}
