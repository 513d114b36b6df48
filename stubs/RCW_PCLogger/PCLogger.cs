// Stand-in for RCW_PCLogger, the runtime-callable wrapper of the maker's COM file logger (PCFileLogger):
// IPCFileLogger, PCFileLoggerClass and LogLevel. It appends log lines to a file in the folder it is given.
using System;
using System.IO;
using System.Text;

namespace RCW_PCLogger
{
    public enum LogLevel { LogDebug = 0, LogInfo = 1, LogError = 2 }

    public partial interface IPCFileLogger
    {
        /// <summary>Opens the log in sFolderName (an absolute path, or a folder under the temp directory's PCLogs).</summary>
        void Init(int nMaxFileSize, string sFolderName);
        void Log(LogLevel eLogLevel, string bstrLogMsg, string bstrSourceFileName, int nSourceLine);
    }

    public partial class PCFileLoggerClass : IPCFileLogger, IDisposable
    {
        string FFileName;
        long FMaxSize;
        readonly object FLock = new object();

        public virtual void Init(int nMaxFileSize, string sFolderName)
        {
            string Dir = string.IsNullOrEmpty(sFolderName) ? Path.Combine(Path.GetTempPath(), "PCLogs")
                : Path.IsPathRooted(sFolderName) ? sFolderName : Path.Combine(Path.GetTempPath(), "PCLogs", sFolderName);
            Directory.CreateDirectory(Dir);
            FFileName = Path.Combine(Dir, "PCLogger.log");
            FMaxSize = nMaxFileSize;
        }

        /// <summary>Appends "time [level] message (file:line)"; a file over the size limit (when there is one) is rolled to .bak.</summary>
        public virtual void Log(LogLevel eLogLevel, string bstrLogMsg, string bstrSourceFileName, int nSourceLine)
        {
            if (FFileName == null) throw new InvalidOperationException("Logger not initialised");
            StringBuilder SB = new StringBuilder();
            SB.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")).Append(" [").Append(eLogLevel == LogLevel.LogDebug ? "DEBUG" : eLogLevel == LogLevel.LogInfo ? "INFO" : "ERROR").Append("] ");
            SB.Append(bstrLogMsg);
            if (!string.IsNullOrEmpty(bstrSourceFileName)) SB.Append(" (").Append(bstrSourceFileName).Append(nSourceLine >= 0 ? ":" + nSourceLine : "").Append(')');
            SB.Append(Environment.NewLine);
            lock (FLock)
            {
                if (FMaxSize > 0 && File.Exists(FFileName) && new FileInfo(FFileName).Length > FMaxSize)
                {
                    File.Copy(FFileName, FFileName + ".bak", true);
                    File.Delete(FFileName);
                }
                File.AppendAllText(FFileName, SB.ToString());
            }
        }

        public void Dispose() { FFileName = null; }
    }
}
