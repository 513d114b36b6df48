using sys = System;
using System.IO;

namespace LogUtils
{
    /// <summary>
    /// The program's log: Log(Category, text or exception) appends a line "time [category] text"
    /// to LogFilePath. The first argument names where the line comes from; the callers use several
    /// kinds of names for it (levels, modules, categories), all written the same way.
    /// </summary>
    public partial class TLog
    {
        /// <summary>The class reference of TLog; its Instance stands for "the log itself" as a category.</summary>
        public class MetaTLog : Borland.Delphi.TClass
        {
            public static readonly MetaTLog Instance = new MetaTLog();
            public MetaTLog() : base(typeof(TLog)) { }
            public override string ToString() { return "TLog"; }
        }

        public enum TLogLevel { Info, Debug, Error, CallTrace, llInfo = Info, llDebug = Debug, llError = Error }
        public enum TLogModule { s_MainUnit }
        public enum TLogCategory { lcChartData }
        public enum TLogType { typeSLA }
        public enum TLogPriority { plError }
        public enum eLogLevel { JAVA_ONLY }
        public enum eLogType { ltDebug }
        public enum LogLevel { LOG_DEBUG }
        public enum PrefixFormat { logUserAction }
        public enum LogCategory { Info }

        /// <summary>Names of the test and tick categories.</summary>
        public class TC
        {
            public const string TICK_SESSIONS = "TICK_SESSIONS";
        }

        /// <summary>A named category; Report is its report sub-category.</summary>
        public class TCategory
        {
            private readonly string FName;
            public TCategory(string Name) { FName = Name; }
            public TCategory Report { get { return new TCategory(FName + ".Report"); } }
            public override string ToString() { return FName; }
        }

        public static readonly TCategory Category = new TCategory("Category");
        public const string Default = "Default";
        public const string fTest = "Test";
        public const string SYS_FAILS = "SYS_FAILS";
        public const string MESSAGES_COMPONENT = "MESSAGES_COMPONENT";
        public const string Debug = "Debug";
        public const string Debug_Level_3 = "Debug_Level_3";
        public const string mcrPro = "mcrPro";
        public const TLogLevel tlError = TLogLevel.Error;

        /// <summary>The log file: Analysis.log in the temp directory.</summary>
        public static string LogFilePath = Path.Combine(Path.GetTempPath(), "Analysis.log");
        /// <summary>Number of the last line written.</summary>
        public static int FMessageID = 0;

        private static readonly object FLock = new object();

        public static void Log(object Category, string Msg)
        {
            lock (FLock)
            {
                FMessageID++;
                try
                {
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}",
                        sys.DateTime.Now, Category, Msg, sys.Environment.NewLine));
                }
                catch (sys.Exception)
                {
                    // a log that can't be written must not stop the program
                }
            }
        }

        public static void Log(object Category, sys.Exception E)
        {
            Log(Category, E == null ? "" : E.GetType().Name + ": " + E.Message + sys.Environment.NewLine + E.StackTrace);
        }

        public static void Log(string Msg)
        {
            Log(Default, Msg);
        }

        /// <summary>Size in bytes of the named file (0 when missing); the category only says who asks.</summary>
        public static long FileSize(object Category, string FileName)
        {
            return File.Exists(FileName) ? new FileInfo(FileName).Length : 0;
        }
    }
}
