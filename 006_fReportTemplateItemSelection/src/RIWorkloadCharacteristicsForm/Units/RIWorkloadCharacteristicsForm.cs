/*
 * Sealed class with one private TRIFormWorkloadCharacteristics field; besides the Borland and
 * Windows Forms imports, it brings three project namespaces into scope.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RIWorkloadCharacteristicsForm.Units
{
    using eReportSelectedItemsForm.Units;
    using ReportItemFilterForm.Units;
    using RIForm.Units;


    public sealed class RIWorkloadCharacteristicsForm
    {
        private TRIFormWorkloadCharacteristics TRIFormWorkloadCharacteristics;
    }
}
