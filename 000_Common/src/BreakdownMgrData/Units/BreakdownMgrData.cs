namespace BreakdownMgrData.Units
{
    public sealed partial class BreakdownMgrData
    {
        /// <summary>The program's one breakdown data module.</summary>
        public static global::BreakdownMgrData.TBreakdownMgrDataModule BreakdownMgrDataModule = new global::BreakdownMgrData.TBreakdownMgrDataModule(null);
    }
}
