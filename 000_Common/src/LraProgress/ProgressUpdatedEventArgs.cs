namespace LraProgress
{
    /// <summary>A progress report: percent done (0-100), a message, optional data; a listener may set CancellationPending.</summary>
    public partial class ProgressUpdatedEventArgs : System.EventArgs
    {
        public readonly int Progress;
        public readonly string Message;
        public readonly object Data;
        public bool CancellationPending;

        public ProgressUpdatedEventArgs(int Progress, string Message) : this(Progress, Message, null)
        {
        }

        public ProgressUpdatedEventArgs(int Progress, string Message, object Data)
        {
            this.Progress = Progress;
            this.Message = Message;
            this.Data = Data;
        }
    }
}
