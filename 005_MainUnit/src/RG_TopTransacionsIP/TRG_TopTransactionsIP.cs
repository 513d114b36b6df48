/*
 * Adds a table of the top transactions to the parent section. The table uses a data object loaded
 * with "Transactions" and a helper that supplies the column count, header cells and per-record
 * cells. At most three records are shown, starting with the last in the record set and going
 * backwards. Index 0 is never emitted as a body row. An empty data set returns with no table. The
 * finally block always releases the node and frees both the data object and the helper.
 */
using System.Windows.Forms;

using Borland.Vcl;
using Borland.Delphi;

namespace RG_TopTransacionsIP
{
    public class TRG_TopTransactionsIP: RG_IPBase.TRG_IPBase, RCW_ReportGeneratorLib.IRG_InstProcessor
    {
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            InstId = "TopTransactions";
            // InstId is set before the base call so it is in place when base.InsertInst runs.
            base.InsertInst(Parent, Data);
        }
        protected internal void ProcessInst(object Node)
        {
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                int yI, iMinRow, iMaxRow, iRowCount;
                IRG_TTData FData = null;
                RG_XMLTree.IXMLInformaltableType FInformaltable;
                RG_XMLTree.IXMLTgroupType FTgroup;
                RG_XMLTree.IXMLRowType Row;
                TRG_TopTransactionsHelper FHelper = null;
                object FreeObj;

                try
                {
                    FHelper = new TRG_TopTransactionsHelper();

                    FData = new TRG_TTData();
                    FData.GetTopTransactions("Transactions");

                    // Returning here still goes through finally, so the node is released and both
                    // objects are freed.
                    if (FData.IsEmpty())
                    {
                        return;
                    }

                    FInformaltable = ParentSection.Informaltable;
                    FInformaltable.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(1);   // RGInfo Table Style
                    FTgroup = FInformaltable.Tgroup.Add();
                    // The helper supplies both the column count and the header cells from the same
                    // data, so the header row matches the declared width.
                    FTgroup.Cols = Borland.Vcl.Units.SysUtils.IntToStr(FHelper.GetColumnCount(FData));
                    Row = FTgroup.Thead.Add();

                    // Add Column Headers
                    FHelper.AddColumnHeaders(Row, FData);

                    // A null record set counts as zero rows, so no body rows are added.
                    iRowCount = (FData.RecordSet != null) ? FData.RecordSet.Length : 0;

                    // Above four records, the window starts three from the end; otherwise it
                    // starts at index 1. For a length of 10, rows 9, 8 and 7 are written. For 5,
                    // rows 4, 3 and 2 are written. For 4, rows 3, 2 and 1 are written. For 1 or 0,
                    // iMaxRow is below iMinRow, so no rows are written.
                    if (iRowCount-1 > 3)
                        iMinRow = iRowCount - 3; 
                    else
                        iMinRow = 1; 
                    
                    iMaxRow = iRowCount-1;

                    //add rows +  columns, last row first
                    for (yI = iMaxRow; yI >= iMinRow; yI --) 
                    {     
                        Row = FTgroup.Tbody.Add();
                        FHelper.AddOneRow(Row, FData, yI);
                    } // endfor

                }
                finally
                {
                    // FreeAndNil needs a ref object variable, so each reference goes through
                    // FreeObj and is then assigned back. Both locals end up null, including when
                    // construction failed before they were set.
                    this.ReleaseNode();
                    FreeObj = FData;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref FreeObj);
                    FData = FreeObj as IRG_TTData;
                    FreeObj = FHelper;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref FreeObj);
                    FHelper = FreeObj as TRG_TopTransactionsHelper;
                }
            } // endif
        }
        /// <summary>
        /// The interface entry point forwards to the protected ProcessInst.
        /// </summary>
        void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
            return;
        }


        /// <summary>
        /// Factory metadata: it records the type handle and parent metaclass, holds a single static
        /// Instance, and CreateInstance returns a new processor.
        /// </summary>
        public class MetaClass: RG_IPBase.TRG_IPBase.MetaClass
        {
         public static new MetaClass Instance;
            public MetaClass()
            {
                this.FInstanceTypeHandle = typeof(TRG_TopTransactionsIP).TypeHandle;
                this.FClassParent = RG_IPBase.TRG_IPBase.MetaClass.Instance;
            }


            static MetaClass()
            {
                Instance = new RG_TopTransacionsIP.TRG_TopTransactionsIP.MetaClass();
            }
            public virtual object CreateInstance()
            {
                object Result = new TRG_TopTransactionsIP();
                return Result;
            }
        }
    }
}
