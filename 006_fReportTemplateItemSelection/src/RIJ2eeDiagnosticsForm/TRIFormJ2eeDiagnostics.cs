/*
 * Edits J2EE diagnostics report items through their shared base type RiJ2eeAbstractDiagnostics, so
 * any subclass can be loaded. FormCreate embeds a filter sub-form in tsFilter and opens the
 * parameters tab. Load and save then pass the item to that sub-form and copy WorstCount to and
 * from edWorstCount.
 */
namespace RIJ2eeDiagnosticsForm
{
  using System;

  using Borland.Delphi;
  using Borland.Vcl;
  using cxControls;
  using cxLabel;
  using cxPC;
  using cxSpinEdit;

  using Analysis.Reporting;
  using Analysis.Reporting.ReportItems;
  using ReportItemFilterForm;


  [Borland.Delphi.TUnitNameAttribute("RIJ2eeDiagnosticsForm")]
  public partial class TRIFormJ2eeDiagnostics : RIForm.TRIEditForm
  {
    public cxPC.TcxPageControl Pages;
    public cxPC.TcxTabSheet tsParameters;
    public cxPC.TcxTabSheet tsFilter;
    public cxLabel.TcxLabel cxLabel1;
    public cxSpinEdit.TcxSpinEdit edWorstCount;

    #region Fields
    internal TRIFilterForm FFilterEditor = null;
    #endregion Fields

    #region Constructors
    public TRIFormJ2eeDiagnostics(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    public void FormCreate(object Sender)
    {
      FFilterEditor = TRIFilterForm.CreateInParent(TRIFilterForm.MetaClass.Instance, tsFilter);
      // Runs after the filter sub-form is created, so the form opens on the parameters tab.
      Pages.ActivePage = tsParameters;
    }

    internal RiJ2eeAbstractDiagnostics ConvertReportItem(ReportItem aObj)
    {
      // Testing against the abstract base lets every derived diagnostics item through; anything
      // else, including null, throws.
      if (!(aObj is RiJ2eeAbstractDiagnostics))
        throw new System.Exception("Parameter should have RiJ2eeAbstractDiagnostics class");
      RiJ2eeAbstractDiagnostics obj = (RiJ2eeAbstractDiagnostics)aObj;
      return obj;
    }
    #endregion Methods

    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      RiJ2eeAbstractDiagnostics obj = ConvertReportItem(aObj);

      FFilterEditor.LoadFromObject(obj);
      edWorstCount.Value = obj.WorstCount;
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      RiJ2eeAbstractDiagnostics obj = ConvertReportItem(aObj);

      FFilterEditor.SaveToObject(obj);
      // Convert.ToInt32 rounds a fractional spin value to the nearest integer, with ties going to
      // the even one, e.g. 7.5 becomes 8 and 6.5 becomes 6.
      obj.WorstCount = Convert.ToInt32(edWorstCount.Value);
    }
    #endregion Inherited methods
  }
}
