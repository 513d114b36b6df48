using Borland.Vcl;
using DockContentWrapper;

namespace SummaryDCW
{
    [Borland.Delphi.TUnitNameAttribute("SummaryDCW")]
    public class TSummaryDCW : TDockContentWrapper
    {
        public TSummaryDCW(Borland.Vcl.TForm WrappedControl) : base(WrappedControl)
        {
        }
    }
}
