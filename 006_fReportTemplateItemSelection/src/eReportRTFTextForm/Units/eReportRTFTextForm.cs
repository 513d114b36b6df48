using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace eReportRTFTextForm.Units
{
    using cxMemo.Units;
    using cxRichEdit.Units;
    using cxGraphics.Units;
    using cxColorComboBox.Units;
    using cxDropDownEdit.Units;
    using cxFontNameComboBox.Units;
    using cxMaskEdit.Units;
    using cxControls.Units;
    using cxContainer.Units;
    using cxEdit.Units;
    using cxTextEdit.Units;

    /// <summary>
    /// Sealed holder for this unit's form variable, so no other type can derive from it.
    /// </summary>
    public sealed class eReportRTFTextForm
    {
        private TfmRTFTextForm TfmRTFTextForm;
    }
}
