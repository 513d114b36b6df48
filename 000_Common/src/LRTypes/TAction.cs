namespace LRTypes
{
    public enum TAction
    {
        RenameChart
    }
}
