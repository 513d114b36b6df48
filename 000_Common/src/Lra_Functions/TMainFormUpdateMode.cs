namespace Lra_Functions
{
    /// <summary>
    /// What the main form updates (IMainForm.UpdateByMode codes): 4 a job runs (menus off),
    /// 5 it ended (menus on), 8 rebuild the legend columns, 13 the session changed.
    /// </summary>
    public enum TMainFormUpdateMode
    {
        mumImportDr = 4, mumOpenFile = 5, muLegend = 8, muChartEditorShow = 13,
        muChartEditorPrepare = mumImportDr, muChartEditorDone = mumOpenFile
    }
}
