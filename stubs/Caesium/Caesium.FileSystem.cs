// Replaces the file-system side of Caesium's open, save and scripts dialogs (Analysis.Caesium.UI): with the
// test-management server never connected, each dialog offers the file system only, and the path
// chosen there (empty when cancelled) is what FileSystemPath then answers.
namespace Analysis.Caesium.UI
{
    public partial class AnalysisQcUiManager
    {
        public string FileSystemPath { get; private set; } = "";

        bool ShowFileDialog(Borland.Vcl.TOpenDialog Dlg, string InitialDir, string Filter)
        {
            Dlg.InitialDir = InitialDir ?? "";
            Dlg.Filter = Filter;
            bool Chosen = Dlg.Execute();
            FileSystemPath = Chosen ? Dlg.FileName : "";
            return Chosen;
        }

        public bool ShowOpenSessionDialog(int ParentHandle, string InitialDir, int[] Filter)
        {
            return ShowFileDialog(new Borland.Vcl.TOpenDialog(null) { Options = Borland.Vcl.TOpenOptions.ofFileMustExist }, InitialDir, "*.lra|*.lra");
        }

        public bool ShowOpenResultDialog(int ParentHandle, string InitialDir, int[] Filter)
        {
            return ShowFileDialog(new Borland.Vcl.TOpenDialog(null) { Options = Borland.Vcl.TOpenOptions.ofFileMustExist }, InitialDir, "*.lrr|*.lrr");
        }

        public bool ShowScriptsDialog(int ParentHandle, int[] Filter)
        {
            return ShowFileDialog(new Borland.Vcl.TOpenDialog(null) { Options = Borland.Vcl.TOpenOptions.ofFileMustExist }, "", "*.usr|*.usr");
        }

        public bool ShowSaveSessionDialog(int ParentHandle, string InitialDir, int[] Filter)
        {
            // The session is named by its folder ("C:\s\run1" holds run1.lra), so the name comes back without .lra.
            bool Chosen = ShowFileDialog(new Borland.Vcl.TSaveDialog(null), InitialDir, "*.lra|*.lra");
            if (FileSystemPath.EndsWith(".lra", System.StringComparison.OrdinalIgnoreCase)) FileSystemPath = FileSystemPath.Substring(0, FileSystemPath.Length - 4);
            return Chosen;
        }
    }
}
