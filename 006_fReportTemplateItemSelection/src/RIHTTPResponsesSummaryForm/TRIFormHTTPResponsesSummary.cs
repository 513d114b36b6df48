/*
 * Edits an HTTP responses summary report item whose only settings are its filter. FormCreate
 * embeds a filter sub-form in the tshFilter tab, and load and save both hand the cast item
 * straight to that sub-form. FormCreate therefore has to run before either of them.
 */
namespace RIHTTPResponsesSummaryForm
{
  using System;

  using Borland.Delphi;
  using Borland.Vcl;
  using cxPC;

  using Analysis.Reporting;
  using Analysis.Reporting.ReportItems;
  using ReportItemFilterForm;


  [Borland.Delphi.TUnitNameAttribute("RIHTTPResponsesSummaryForm")]
  public partial class TRIFormHTTPResponsesSummary : RIForm.TRIEditForm
  {
    public cxPC.TcxPageControl Pages;
    public cxPC.TcxTabSheet tshFilter;

    #region Fields
    /// <summary>
    /// Stays null until FormCreate, so loading or saving before then would dereference null.
    /// </summary>
    internal TRIFilterForm FFilterEditor = null;
    #endregion Fields

    #region Constructors
    public TRIFormHTTPResponsesSummary(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    public void FormCreate(object Sender)
    {
      FFilterEditor = TRIFilterForm.CreateInParent(TRIFilterForm.MetaClass.Instance, tshFilter);
    }

    internal RIHTTPResponsesSummary ConvertReportItem(ReportItem aObj)
    {
      // Null fails the is test too, so a missing item raises this exception rather than a null
      // reference error.
      if (!(aObj is RIHTTPResponsesSummary))
        throw new System.Exception("Parameter should have RIHTTPResponsesSummary class");
      RIHTTPResponsesSummary obj = (RIHTTPResponsesSummary)aObj;
      return obj;
    }
    #endregion Methods

    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      RIHTTPResponsesSummary obj = ConvertReportItem(aObj);

      FFilterEditor.LoadFromObject(obj);
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      RIHTTPResponsesSummary obj = ConvertReportItem(aObj);

      FFilterEditor.SaveToObject(obj);
    }
    #endregion Inherited methods

  }
}
