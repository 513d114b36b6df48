/*
 * Writes top-transaction tables grouped by result file. ProcessInst loads the "Transactions XRes"
 * record set through TRG_TTData. For each new value in column 9 of that record set it adds a
 * subsection titled with the file name. Each subsection gets a table whose column count, headers
 * and rows come from TRG_TopTransactionsHelper. Each file gets at most three data rows, and the
 * finally block releases the node and frees both helper objects.
 */
using RCW_ReportGeneratorLib;
using Borland.Vcl;
using static LraGlobals.Units.LraGlobals;
using static Lra_UINamesMap.Units.Lra_UINamesMap;
using RG_XMLTree;
using RG_IPBase;

namespace RG_TopTransacionsIP
{
    [Borland.Delphi.TUnitNameAttribute("RG_TopTransacionsIP")]
    public class TRG_TopTransactionsXResIP : TRG_IPBase, IRG_InstProcessor
    {
        protected internal override void InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
        {
            InstId = "TopTransactions";
            base.InsertInst(Parent, Data);
        }

        protected internal void ProcessInst(object Node)
        {
            if (AssignNodeReturnErrorCode(Node) == 0)
            {
                int I;
                int J;
                IXMLRowType Row;
                IXMLTgroupType TG;
                IXMLInformaltableType IT;
                IRG_TTData TTData = null;
                string FileNameOld;
                IXMLSectionType Sec;
                TRG_TopTransactionsHelper Helper = null;

                try
                {
                    Helper = new TRG_TopTransactionsHelper();
                    TTData = new TRG_TTData();
                    TTData.GetTopTransactions("Transactions XRes");

                    // An empty result returns without adding anything, but the finally block still
                    // runs ReleaseNode and frees both objects.
                    if (TTData.IsEmpty())
                    {
                        return;
                    }

                    FileNameOld = Borland.Vcl.Units.SysUtils.EmptyStr;

                    // Scanning starts at row 1, so row 0 of RecordSet is never read as data;
                    // column 9 holds the result file name used for grouping.
                    I = 1;

                    while (I < TTData.RecordSet.Length)
                    {
                        // A section is opened only when the file name differs from the previous
                        // section's. A file that reappears after another file's rows gets a second
                        // section.
                        if (string.CompareOrdinal(TTData.RecordSet[I][9], FileNameOld) != 0)
                        {
                            FileNameOld = TTData.RecordSet[I][9];
                            Sec = ParentSection.Section.Add();
                            // The title joins the rgResultNamePrefix text and the file name with
                            // its extension removed by ChangeFileExt.
                            Sec.Title.SetText(GLra_UINamesMap.GetName("ReportGenerator", "rgResultNamePrefix") + " " + Borland.Vcl.Units.SysUtils.ChangeFileExt(TTData.RecordSet[I][9], Borland.Vcl.Units.SysUtils.EmptyStr));
                            IT = Sec.Informaltable;

                            IT.Tabstyle = Borland.Vcl.Units.SysUtils.IntToStr(1);
                            TG = IT.Tgroup.Add();

                            TG.Cols = Borland.Vcl.Units.SysUtils.IntToStr(Helper.GetColumnCount(TTData));

                            Row = TG.Thead.Add();
                            Helper.AddColumnHeaders(Row, TTData);

                            J = 0;

                            // At most three consecutive rows of the same file go into the table.
                            // The inner loop also stops at the end of the record set or at the
                            // first row of another file.
                            while (J < 3 && I < TTData.RecordSet.Length && string.CompareOrdinal(TTData.RecordSet[I][9], FileNameOld) == 0)
                            {
                                Row = TG.Tbody.Add();
                                Helper.AddOneRow(Row, TTData, I);

                                J++;
                                I++;
                            }
                        }
                        else
                        {
                            // Rows beyond the first three of a file land here and are skipped. For
                            // files a, a, a, a, b, rows 1–3 fill section a, row 4 is skipped and
                            // row 5 opens section b.
                            I++;
                        }
                    } //while
                }
                finally
                {
                    ReleaseNode();
                    object TTDataObj = TTData;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref TTDataObj);
                    object HelperObj = Helper;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref HelperObj);
                }
            } //if
        }

        void IRG_InstProcessor.ProcessInst(object Node)
        {
            this.ProcessInst(Node);
        }
    }
}
