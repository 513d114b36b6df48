/*
 * Sealed class with one private TRIFormTransactions field, importing three project namespaces and
 * declaring no methods.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RITransactionsForm.Units
{


    using ReportItemFilterForm.Units;
    using eReportSelectedItemsForm.Units;
    using RIForm.Units;

    public sealed class RITransactionsForm
    {
        private TRIFormTransactions TRIFormTransactions;
    }
}
