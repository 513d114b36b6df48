namespace AnalysisLoaderMgr.Units
{
    /// <summary>Unit class of AnalysisLoaderMgr.</summary>
    public sealed partial class AnalysisLoaderMgr
    {
    }
}
