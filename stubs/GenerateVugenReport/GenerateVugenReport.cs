// Replaces the maker's script report generator library, written from
// its caller (005 RG_AnalysisInjector: the business process thumbnails of the Word report): for a
// script folder it adds the script's section to the report document - the script's name and its
// action files - and reports its progress.
using System.IO;
using System.Text;

namespace Mercury.GenerateVugenReport
{
    public delegate void DlgUpdateProgressBar(int percent);

    public class ReportGenIfs
    {
        public event DlgUpdateProgressBar OnUpdateProgress;

        /// <summary>Appends the script's section to DocFile; false when the script folder or the
        /// document is missing.</summary>
        public bool GenerateWordReport(string ScriptPath, string DocFile, bool SilentMode, string SuffixId)
        {
            string Dir = Directory.Exists(ScriptPath) ? ScriptPath : Path.GetDirectoryName(ScriptPath ?? "");
            if (string.IsNullOrEmpty(Dir) || !Directory.Exists(Dir) || !File.Exists(DocFile)) return false;
            string[] Files = Directory.GetFiles(Dir, "*.c");
            StringBuilder SB = new StringBuilder();
            SB.Append("<h2>").Append(Esc(Path.GetFileName(Dir.TrimEnd('\\', '/')))).Append("</h2>");
            for (int i = 0; i < Files.Length; i++)
            {
                SB.Append("<p>").Append(Esc(Path.GetFileName(Files[i]))).Append("</p>");
                if (OnUpdateProgress != null) OnUpdateProgress((i + 1) * 100 / Files.Length);
            }
            string Doc = File.ReadAllText(DocFile);
            int End = Doc.LastIndexOf("</body>", System.StringComparison.OrdinalIgnoreCase);
            Doc = End >= 0 ? Doc.Insert(End, SB.ToString()) : Doc + SB;
            File.WriteAllText(DocFile, Doc, Encoding.UTF8);
            if (OnUpdateProgress != null) OnUpdateProgress(100);
            return true;
        }

        static string Esc(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
