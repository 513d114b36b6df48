/*
 * Sealed class holding a single private TFormRIEmpty field; it declares no methods.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RIEmptyForm.Units
{

    using RIForm.Units;

    public sealed class RIEmptyForm
    {
        private TFormRIEmpty TFormRIEmpty;
    }
}
