/*
 * Sealed class holding one private TfmRTFTextForm field, with no project namespace imports.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace eReportRTFTextForm.Units
{

    public sealed class eReportRTFTextForm
    {
        private TfmRTFTextForm TfmRTFTextForm;
    }
}
