/*
 * Adds up the size of every file under the result's directory, subfolders included. It then
 * compares that total with the free space of each target in the order the targets were added, and
 * stops at the first one that is short. Call Init, add the targets, set ResultPathe and, if
 * needed, RemoateFreeSpace, then start the thread. Poll Done before reading ReturnCode, Diff and
 * GetProblematicDir.
 */
using System.Collections.Generic;
using System.IO;

namespace GeneralClasses
{
    /// <summary>
    /// Checks, off the UI thread, that the target directories have room for the result's files.
    /// ReturnCode: 0 room everywhere, 2 a directory lacks Diff bytes (GetProblematicDir names it).
    /// RemoateFreeSpace, when set (>= 0), is the free space of the last target (a remote server's).
    /// </summary>
    public partial class TCheckDiskSpaceThread : Borland.Vcl.TThread
    {
        private readonly List<string> FTargets = new List<string>();
        private string FProblematicDir = "";
        public string ResultPathe = "";
        public long RemoateFreeSpace = -1;
        public long Diff;
        public int ReturnCode;
        public volatile bool Done;

        public TCheckDiskSpaceThread(bool CreateSuspended) : base(CreateSuspended)
        {
        }

        /// <summary>
        /// Resets the outputs and the target list so one instance can run another check. It leaves
        /// ResultPathe as it is, so the caller sets that afterwards.
        /// </summary>
        public void Init()
        {
            FTargets.Clear();
            FProblematicDir = "";
            RemoateFreeSpace = -1;
            Diff = 0;
            ReturnCode = 0;
            Done = false;
        }

        public void AddTargetDirectory(string Dir)
        {
            if (!string.IsNullOrEmpty(Dir)) FTargets.Add(Dir);
        }

        public string GetProblematicDir() { return FProblematicDir; }

        protected override void Execute()
        {
            try
            {
                // A path that is not a directory, such as a file, is measured through its parent
                // directory.
                string Dir = Directory.Exists(ResultPathe) ? ResultPathe : Path.GetDirectoryName(ResultPathe ?? "");
                long Required = 0;
                if (!string.IsNullOrEmpty(Dir) && Directory.Exists(Dir))
                    foreach (string F in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories))
                        Required += new FileInfo(F).Length;
                for (int i = 0; i < FTargets.Count && !Terminated; i++)
                {
                    // Only the last target uses the supplied remote figure. For example, with
                    // Required at 500 MB and 300 MB free, ReturnCode becomes 2 and Diff becomes
                    // 200 MB.
                    long Free = (i == FTargets.Count - 1 && RemoateFreeSpace >= 0)
                        ? RemoateFreeSpace : Lra_Functions.Units.Lra_Functions.GetFreeDiskSpaceForDirectory(FTargets[i]);
                    if (Free < Required)
                    {
                        ReturnCode = 2;
                        Diff = Required - Free;
                        FProblematicDir = FTargets[i];
                        break;
                    }
                }
            }
            finally
            {
                // Set in finally so a poller stops waiting even when the measuring throws.
                Done = true;
            }
        }

        public void Free() { Dispose(); }
    }
}
