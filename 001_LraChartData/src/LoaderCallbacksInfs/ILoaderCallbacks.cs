namespace LoaderCallbacksInfs
{
    /// <summary>What a loader can call back while it loads a result; TAnalysisLoaderMgr keeps
    /// the object it is given (SetCallBacks) and calls nothing on it.</summary>
    public interface ILoaderCallbacks
    {
    }
}
