/*
 * Sealed class with one private field of type TRIFormGeneralDetails and no methods or
 * constructors.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RIGeneralDetailsForm.Units
{

    using eReportSelectedItemsForm.Units;
    using RIForm.Units;

    public sealed class RIGeneralDetailsForm
    {
        private TRIFormGeneralDetails TRIFormGeneralDetails;
    }
}
