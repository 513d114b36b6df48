namespace LRTypes
{
    public enum TForceClosingActions
    {
        fca_None, fca_QuitApp, fca_RestAppFromScratch, fca_CloseFile, fca_Open, fca_OpenHTML, fca_AddResult, fca_TDConnectDlgExecute, fca_TDConSetDlgExecute
    }
}
