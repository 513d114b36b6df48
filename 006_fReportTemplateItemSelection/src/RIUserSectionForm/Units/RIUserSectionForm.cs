/*
 * Sealed class holding two private fields, one ERIUserSection and one TRIFormUserSection, with no
 * methods or constructors.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RIUserSectionForm.Units
{

    using eReportRTFTextForm.Units;
    using RIForm.Units;

    public sealed class RIUserSectionForm
    {
        private ERIUserSection ERIUserSection;
        private TRIFormUserSection TRIFormUserSection;
    }
}
