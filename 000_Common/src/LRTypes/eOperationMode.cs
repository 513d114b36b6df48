namespace LRTypes
{
    public enum eOperationMode
    {
        SINGLE_TAB_MODE, FLOW_MODE
    }
}
