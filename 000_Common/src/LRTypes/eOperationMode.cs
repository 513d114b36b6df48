namespace LRTypes
{
    // The modes are the numbers TMainForm.UpdateByMode's switch takes for entering (4) and leaving (5)
    // a background job, as the summary's flow callers pass them.
    public enum eOperationMode
    {
        SINGLE_TAB_MODE = 5, FLOW_MODE = 4
    }
}
