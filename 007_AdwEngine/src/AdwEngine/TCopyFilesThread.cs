/*
 * Copies files on a background thread in the order they were queued. AddClient appends a client
 * under a lock and wakes the thread. Execute takes the clients one by one by position and copies
 * each over any existing destination. It sets each client's ReadyEvent whether or not the copy
 * worked, so a caller can wait on that event and then read Succeeded.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Borland.Vcl;

namespace AdwEngine
{
    /// <summary>One file a TCopyFilesThread copies; ReadyEvent is set once the copy is done (or failed).</summary>
    public class TCopyFileClient
    {
        public string ClientName;
        public string SourcePath;
        public string DestPath;
        public bool Succeeded;
        public readonly ManualResetEvent ReadyEvent = new ManualResetEvent(false);
    }

    /// <summary>
    /// Copies the files of its clients in the order they were added (a table's cached rows to the
    /// remote server's folder); AddClient returns the client's index in ClientsData.
    /// </summary>
    public class TCopyFilesThread : TThread
    {
        readonly List<TCopyFileClient> FClients = new List<TCopyFileClient>();
        readonly AutoResetEvent FAdded = new AutoResetEvent(false);

        public TCopyFilesThread(bool CreateSuspended) : base(CreateSuspended)
        {
        }

        public void Init()
        {
            lock (FClients) FClients.Clear();
        }

        public int AddClient(string ClientName, string SourcePath, string DestPath)
        {
            TCopyFileClient C = new TCopyFileClient { ClientName = ClientName, SourcePath = SourcePath, DestPath = DestPath };
            int Index;
            // The index is read inside the lock, so concurrent adds each get their own position.
            lock (FClients) { FClients.Add(C); Index = FClients.Count - 1; }
            FAdded.Set();
            return Index;
        }

        public TCopyFileClient[] ClientsData
        {
            get { lock (FClients) return FClients.ToArray(); }
        }

        protected override void Execute()
        {
            // Next is local to Execute and only grows; a client is copied once the list is longer
            // than its index.
            int Next = 0;
            while (!Terminated)
            {
                TCopyFileClient C = null;
                lock (FClients) if (Next < FClients.Count) C = FClients[Next];
                // With nothing queued, the thread waits until AddClient signals or 200 ms pass, so
                // Terminated is checked at least that often.
                if (C == null) { FAdded.WaitOne(200); continue; }
                // Only IOException and UnauthorizedAccessException are caught; with either,
                // Succeeded stays false.
                try
                {
                    string Dir = Path.GetDirectoryName(C.DestPath);
                    // A destination that is a bare file name has no directory part, so no folder
                    // is created.
                    if (!string.IsNullOrEmpty(Dir)) Directory.CreateDirectory(Dir);
                    File.Copy(C.SourcePath, C.DestPath, true);
                    C.Succeeded = true;
                }
                catch (IOException) { }
                catch (System.UnauthorizedAccessException) { }
                // Set after both outcomes, so waiters are released on these failures too.
                C.ReadyEvent.Set();
                Next++;
            }
        }

        public override void Dispose()
        {
            // Terminate is followed by waking the wait, so the loop ends without sitting out the
            // 200 ms.
            Terminate();
            FAdded.Set();
            base.Dispose();
        }
    }
}
