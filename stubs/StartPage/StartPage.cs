// Replaces the maker's StartPageImpl.dll (namespace StartPage): the start page manager that writes the
// start page (recent sessions and the open/new/cross commands) as an HTML file and runs the command a
// clicked link names. 001 LRStartPageView loads StartPage.StartPageManager from the assembly that holds this file (Stubs.dll).
using System;
using System.IO;
using System.Text;

namespace StartPage
{
    /// <summary>A command a start page link runs.</summary>
    public interface IUriCommand
    {
        void Execute();
    }

    public interface IStartPageManager
    {
        /// <summary>Writes the page for the recent files given; returns its address.</summary>
        string GeneratePage(string[] MruFiles);
        /// <summary>Runs the command a link address names (startpage:Command[/argument]).</summary>
        void ExecuteUri(string Uri);
    }

    public class StartPageManager : IStartPageManager
    {
        public const string Scheme = "startpage:";

        public string GeneratePage(string[] MruFiles)
        {
            StringBuilder S = new StringBuilder("<html><body>");
            S.Append("<p><a href=\"" + Scheme + "OpenSessionDialog\">OpenSessionDialog</a></p>");
            S.Append("<p><a href=\"" + Scheme + "OpenResultDialog\">OpenResultDialog</a></p>");
            S.Append("<p><a href=\"" + Scheme + "OpenCrossResults\">OpenCrossResults</a></p><ul>");
            for (int i = 0; MruFiles != null && i < MruFiles.Length; i++)
                S.Append("<li><a href=\"" + Scheme + "OpenSessionCommand/" + i + "\">" + System.Net.WebUtility.HtmlEncode(MruFiles[i]) + "</a></li>");
            S.Append("</ul></body></html>");
            string FileName = Path.Combine(Path.GetTempPath(), "StartPage.html");
            File.WriteAllText(FileName, S.ToString());
            return FileName;
        }

        public void ExecuteUri(string Uri)
        {
            if (Uri == null || !Uri.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase)) return;
            string[] Parts = Uri.Substring(Scheme.Length).Trim('/').Split(new char[] { '/' }, 2);
            foreach (System.Reflection.Assembly A in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] Types;
                try { Types = A.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException E) { Types = E.Types; }
                foreach (Type T in Types)
                    if (T != null && T.Name == Parts[0] && typeof(IUriCommand).IsAssignableFrom(T) && !T.IsAbstract)
                    {
                        object[] Args = Parts.Length > 1 ? new object[] { Parts[1] } : new object[0];
                        ((IUriCommand)Activator.CreateInstance(T, Args)).Execute();
                        return;
                    }
            }
        }
    }
}
