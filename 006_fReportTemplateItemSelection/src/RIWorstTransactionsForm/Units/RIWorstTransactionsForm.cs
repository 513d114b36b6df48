/*
 * Sealed class holding one private TFormRIWorstTransactions field and declaring no methods.
 */
using System.Windows.Forms;

using Borland.Delphi;
using Borland.Vcl;

namespace RIWorstTransactionsForm.Units
{
    
    using RIForm.Units;

    public sealed class RIWorstTransactionsForm
    {
        private TFormRIWorstTransactions TFormRIWorstTransactions;
    }
}
