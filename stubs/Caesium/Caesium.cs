// Replaces the test-management server's connectivity library
// "Caesium" (Analysis.Caesium, Analysis.Caesium.UI, Analysis.Caesium.Ota), written from its callers
// in 005 (TMainForm, TCrossForm). The server is a host that is never connected here: Connect and
// AutoConnect leave the manager disconnected, the session knows no tests or runs (downloads and
// uploads fail with LastError), the upload dialog has nothing to show, and the open, save and scripts
// dialogs offer the file system only (Caesium.FileSystem.cs). Reading the
// command line's "Name=Value" parameters does its real work.
namespace Analysis.Caesium
{
    public class AnalysisQcIntegrationSession
    {
        public bool IsConnected { get { return false; } }
        public string LastError { get { return "Not connected to the test-management server."; } }
        public int GetTestID(int RunID) { return -1; }
        public string GetRunName(int TestID, int RunID) { return ""; }
        public bool IsRunCompleted(int TestID, int RunID) { return false; }
        public string GetTestPath(int TestID) { return ""; }
        public string GetTestName(int TestID) { return ""; }
        public bool DownloadTestResult(int TestID, int RunID, string Filter, ref string DownloadDir) { return false; }
        public bool UploadTestResult(int TestID, int RunID, string RunLocation) { return false; }
    }
}

namespace Analysis.Caesium.Ota
{
    public class OtaSession : Analysis.Caesium.AnalysisQcIntegrationSession
    {
        public string GetTempPath(string RunName) { return System.IO.Path.Combine(System.IO.Path.GetTempPath(), RunName ?? ""); }
        /// <summary>The session's temp folder.</summary>
        public string GetTempPath() { return System.IO.Path.GetTempPath(); }
        /// <summary>Not connected: nothing to download.</summary>
        public bool DownloadRunResultAndUnpack(object RunResult, ref string Path) { return false; }
        public bool UploadRunResultFiles(object RunResult, string Directory, bool Overwrite) { return false; }
    }
}

namespace Analysis.Caesium.CsDataTypes
{
    /// <summary>An item of the server (a run result the user picked).</summary>
    public class CsDataItem
    {
        public string Name { get; set; } = "";
    }
}

namespace Analysis.Caesium.UI
{
    public partial class AnalysisQcUiManager
    {
        public string QcServerPath { get { return ""; } }
        public int TestID { get { return -1; } }
        public int ResultID { get { return -1; } }
        // Not connected: the server has nothing to browse; the open, save and scripts dialogs offer the file system (Caesium.FileSystem.cs).
        public bool ShowUploadReportDialog(int ParentHandle, string InitialDir) { return false; }
    }

    public class OtaUiManager : AnalysisQcUiManager
    {
        public object LastSelectedRunResult { get { return null; } }
    }

    public class QcConnectivityUiManager
    {
        public QcConnectivityUiManager(string HelpFile, string SettingsFile)
        {
            this.HelpFile = HelpFile;
            this.SettingsFile = SettingsFile;
        }
        public string HelpFile { get; }
        public string SettingsFile { get; }
        public string TempDirectory { get; set; } = "";
        public Analysis.Caesium.AnalysisQcIntegrationSession QcSession { get; } = new Analysis.Caesium.AnalysisQcIntegrationSession();
        public AnalysisQcUiManager UiManager { get; } = new AnalysisQcUiManager();
        public bool IsConnected { get { return false; } }
        public bool IsPcIntegrationActive { get { return false; } }
        public void Connect(int ParentHandle) { }
        public void AutoConnect(string CommandLine, int ParentHandle) { }
        public void Disconnect() { }
        public void CloseProject() { }

        /// <summary>Value of "Name=Value" (case-insensitive name, after an optional '-' or '/') in the
        /// command line; false when the parameter is not there. A parameter quoted whole ("Name=a b")
        /// ends at its closing quote; otherwise the value is quoted or ends at the next blank.</summary>
        public bool TryGetCommandLineParameterValue(string CommandLine, string Name, ref string Value)
        {
            System.Text.RegularExpressions.Match M = System.Text.RegularExpressions.Regex.Match(CommandLine ?? "",
                @"(?:^|\s)("")?[-/]?" + System.Text.RegularExpressions.Regex.Escape(Name) + @"=(?(1)([^""]*)|(?:""([^""]*)""|(\S*)))",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!M.Success) return false;
            Value = M.Groups[2].Success ? M.Groups[2].Value : M.Groups[3].Success ? M.Groups[3].Value : M.Groups[4].Value;
            return true;
        }
    }
}
