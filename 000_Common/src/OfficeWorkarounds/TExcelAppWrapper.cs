namespace OfficeWorkarounds
{
    /// <summary>Holds the Excel application the grid is exported to, and lets it go when freed.</summary>
    public partial class TExcelAppWrapper
    {
        private RCW_Excel9.ApplicationClass FApp;

        public RCW_Excel9.ApplicationClass GetExcelApplication()
        {
            if (FApp == null) FApp = new RCW_Excel9.ApplicationClass();
            return FApp;
        }

        public void Free()
        {
            FApp = null;
        }
    }
}
