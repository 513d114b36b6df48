namespace LraProgress
{
    /// <summary>An object that reports its progress through the ProgressUpdated event.</summary>
    public interface IExposesProgress
    {
        event ProgressUpdatedEventHandler ProgressUpdated;
    }
}
