/*
 * Edit form for a report item that has no settings: loading and saving do nothing, and only the
 * group box caption shows the title.
 */
namespace RIEmptyForm
{
  using Borland.Delphi;
  using Borland.Vcl;
  using cxButtons;
  using cxControls;
  using cxGroupBox;
  using RIForm;

  using Analysis.Reporting.ReportItems;


  [Borland.Delphi.TUnitNameAttribute("RIEmptyForm")]
  public partial class TFormRIEmpty : TRIEditForm
  {

    public Borland.Vcl.TLabel labText;
    public cxGroupBox.TcxGroupBox grMain;

    public TFormRIEmpty(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }

    protected internal override void InternalLoadFromObj(ReportItem aObj)
    {
    }

    protected internal override void InternalSaveToObj(ReportItem aObj)
    {
    }

    public override void SetTitle(string aTitle)
    {
      // Pads the title with one space on each side, e.g. "Summary" becomes " Summary ".
      grMain.Caption = " " + aTitle + " ";
    }

  }
}
