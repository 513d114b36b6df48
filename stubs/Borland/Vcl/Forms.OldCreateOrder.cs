// Stand-in for the VCL's TCustomForm.OldCreateOrder (Forms.pas): a form whose .dfm sets it runs OnCreate at the end
// of TCustomForm's own constructor, before the derived constructors go on (their code may rely on what OnCreate made).
namespace Borland.Vcl
{
    public partial class TCustomForm
    {
        public bool OldCreateOrder { get; set; }
    }
}
