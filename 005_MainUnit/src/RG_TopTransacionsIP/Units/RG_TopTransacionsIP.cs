/*
 * Holds constants only: an ini file name, three related string names, and byte column indexes for
 * a transactions table.
 */
using Borland.Vcl;


namespace RG_TopTransacionsIP.Units
{
    public sealed class RG_TopTransacionsIP
    {
        public const string rgDwhIniFileName = "RG_DWH.ini";
        public const string rgTransactions = "Transactions";
        public const string rgTransactionsXRes = "Transactions XRes";
        public const string rgTableCols = "TableCols";
        /// <summary>
        /// The column indexes run from 0 to 9 with no gaps, one per column.
        /// </summary>
        public const byte rgTrxName = 0;
        public const byte rgMinimum = 1;
        public const byte rgAverage = 2;
        public const byte rgMaximum = 3;
        public const byte rgStd = 4;
        public const byte rg90Prcnt = 5;
        public const byte rgPass = 6;
        public const byte rgFail = 7;
        public const byte rgStop = 8;
        public const byte rgResult = 9;
    }
}
