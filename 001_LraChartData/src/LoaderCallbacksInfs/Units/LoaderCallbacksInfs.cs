namespace LoaderCallbacksInfs.Units
{
    /// <summary>Unit class of LoaderCallbacksInfs.</summary>
    public sealed partial class LoaderCallbacksInfs
    {
    }
}
