namespace LRTypes
{
    /// <summary>The main window's last action, replayed after a forced close (codes 0..7; -1 none).</summary>
    public enum TForceClosingActions
    {
        fca_CloseFile, fca_Open, fca_QuitApp, fca_RestAppFromScratch, fca_TDConnectDlgExecute, fca_TDConSetDlgExecute, fca_AddResult, fca_OpenHTML
    }
}
