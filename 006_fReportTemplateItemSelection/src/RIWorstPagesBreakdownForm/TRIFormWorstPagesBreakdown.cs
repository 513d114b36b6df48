/*
 * Edits a worst-pages breakdown report item: a spin edit for how many worst elements to break
 * down, stored as BreakdownCount, plus a filter sub-form embedded in tsFilter. FormCreate creates
 * the filter editor and selects the first tab by index. Load and save cast the item, copy the
 * count, and then hand the item to the filter editor.
 */
namespace RIWorstPagesBreakdownForm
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


  [Borland.Delphi.TUnitNameAttribute("RIWorstPagesBreakdownForm")]
  public partial class TRIFormWorstPagesBreakdown : RIForm.TRIEditForm
  {
    public cxLabel.TcxLabel lbNumberOfWorstElements;
    public cxSpinEdit.TcxSpinEdit edWorstCount;
    public cxPC.TcxPageControl Pages;
    public cxPC.TcxTabSheet tsColumns;
    public cxPC.TcxTabSheet tsFilter;

    #region Fields
    internal TRIFilterForm FFilterEditor = null;
    #endregion Fields

    #region Constructors
    public TRIFormWorstPagesBreakdown(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    #endregion Constructors

    #region Methods
    public void FormCreate(object Sender)
    {
      FFilterEditor = TRIFilterForm.CreateInParent(TRIFilterForm.MetaClass.Instance, tsFilter);
      // Picks the tab by position rather than by sheet, so reordering the tabs changes which one
      // opens first.
      Pages.ActivePageIndex = 0;
    }

    internal RIWorstPagesBreakdown ConvertReportItem(ReportItem aObj)
    {
      if (!(aObj is RIWorstPagesBreakdown))
        throw new System.Exception("Parameter should have RIWorstPagesBreakdown class");
      RIWorstPagesBreakdown obj = (RIWorstPagesBreakdown)aObj;
      return obj;
    }
    #endregion Methods

    #region Inherited methods
    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
      RIWorstPagesBreakdown obj = ConvertReportItem(aObj);

      edWorstCount.Value = obj.BreakdownCount;
      FFilterEditor.LoadFromObject(obj);
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
      RIWorstPagesBreakdown obj = ConvertReportItem(aObj);

      // Convert.ToInt32 rounds a fractional spin value with ties going to the even integer, e.g.
      // 4.5 gives 4.
      obj.BreakdownCount = Convert.ToInt32(edWorstCount.Value);
      FFilterEditor.SaveToObject(obj);
    }
    #endregion Inherited methods

  }
}
