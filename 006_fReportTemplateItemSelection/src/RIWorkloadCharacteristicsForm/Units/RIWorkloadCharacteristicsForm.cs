using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RIWorkloadCharacteristicsForm.Units
{
    using eReportSelectedItemsForm.Units;
    using ReportItemFilterForm.Units;
    using RIForm.Units;

    using cxControls.Units;
    using cxContainer.Units;
    using cxEdit.Units;
    using cxTextEdit.Units;
    using cxMaskEdit.Units;
    using cxSpinEdit.Units;
    using cxCheckBox.Units;
    using cxPC.Units;

    public sealed class RIWorkloadCharacteristicsForm
    {
        /// <summary>
        /// Workload characteristics form variable. This unit also imports the report item filter
        /// and page control namespaces.
        /// </summary>
        private TRIFormWorkloadCharacteristics TRIFormWorkloadCharacteristics;
    }
}
