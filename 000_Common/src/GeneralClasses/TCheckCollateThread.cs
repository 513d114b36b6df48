namespace GeneralClasses
{
    /// <summary>
    /// Waits, off the UI thread, until the result's collation is over (Relevant turns true), or
    /// until it is terminated; its OnTerminate then runs on the UI thread.
    /// </summary>
    public partial class TCheckCollateThread : Borland.Vcl.TThread
    {
        private string FResultName = "";
        public volatile bool Relevant;

        public TCheckCollateThread(bool CreateSuspended) : base(CreateSuspended)
        {
        }

        public void SetResultName(string ResultName)
        {
            FResultName = ResultName ?? "";
        }

        protected override void Execute()
        {
            while (!Terminated)
            {
                if (Lra_Functions.Units.Lra_Functions.FinishedCollatingResults(FResultName))
                {
                    Relevant = true;
                    return;
                }
                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>Stops waiting: the thread ends without the collation counting as done.</summary>
        public void StopExecute()
        {
            Relevant = false;
            Terminate();
        }

        public void Free() { Dispose(); }
    }
}
