namespace Lra_Functions
{
    /// <summary>What the main form updates (IMainForm.UpdateByMode).</summary>
    public enum TMainFormUpdateMode
    {
        muLegend, muChartEditorPrepare, muChartEditorShow, muChartEditorDone
    }
}
