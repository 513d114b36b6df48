// Replaces the enumerations of the maker's COM wrapper library "RCW_Enumerations", written from
// its one caller, 005 TMainForm.CreateWordReport, which compares Lra_Functions.g_ProductCode
// (an int) with LR_PRODUCT_CODE.PC to pick the "PT" report templates. The program's other
// files pick their "_pt" files for product code 2 (TRG_TerminologyIP: Terminology_pt.asc).
namespace RCW_Enumerations
{
    public static class LR_PRODUCT_CODE
    {
        public const int PC = 2;
    }
}
