/*
 * Interface with a fixed COM Guid for loading top transactions by query section, with results
 * exposed as rows of strings.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RG_TopTransacionsIP
{
    [Guid("0954DC35-983A-4ECB-81B8-9A44FE064E35")]
    public interface IRG_TTData
    {
        void GetTopTransactions(string QuerySection);

        /// <summary>
        /// Hidden from designer property browsing.
        /// </summary>
        [Browsable(false)]
        string[][] RecordSet { get; }

        bool IsEmpty();
    }
}
