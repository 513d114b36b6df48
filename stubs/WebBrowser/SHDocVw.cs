// Replaces the Internet Explorer web browser control (SHDocVw: Interop.SHDocVw enums and the
// AxInterop.SHDocVw.AxWebBrowser ActiveX host). The browser keeps the document it navigates to as
// an mshtml document (for the program to read and change), raises the navigation events, prints
// and copies it; it shows the page with System.Windows.Forms.WebBrowser where the runtime has a
// working one (.NET on Windows), else the page's text, where a click on a link's text follows the link.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Interop.SHDocVw
{
    public enum tagREADYSTATE { READYSTATE_UNINITIALIZED = 0, READYSTATE_LOADING = 1, READYSTATE_LOADED = 2, READYSTATE_INTERACTIVE = 3, READYSTATE_COMPLETE = 4 }
    public enum OLECMDID { OLECMDID_OPEN = 1, OLECMDID_NEW = 2, OLECMDID_SAVE = 3, OLECMDID_SAVEAS = 4, OLECMDID_PRINT = 6, OLECMDID_PRINTPREVIEW = 7, OLECMDID_PAGESETUP = 8, OLECMDID_COPY = 12, OLECMDID_SELECTALL = 17, OLECMDID_REFRESH = 22, OLECMDID_STOP = 23 }
    public enum OLECMDEXECOPT { OLECMDEXECOPT_DODEFAULT = 0, OLECMDEXECOPT_PROMPTUSER = 1, OLECMDEXECOPT_DONTPROMPTUSER = 2, OLECMDEXECOPT_SHOWHELP = 3 }
}

namespace AxInterop.SHDocVw
{
    public class DWebBrowserEvents2_BeforeNavigate2Event
    {
        public object pDisp, uRL, flags, targetFrameName, postData, headers;
        public bool cancel;
        public DWebBrowserEvents2_BeforeNavigate2Event(object pDisp, object uRL, object flags, object targetFrameName, object postData, object headers, bool cancel)
        { this.pDisp = pDisp; this.uRL = uRL; this.flags = flags; this.targetFrameName = targetFrameName; this.postData = postData; this.headers = headers; this.cancel = cancel; }
    }
    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);
    public class DWebBrowserEvents2_NavigateComplete2Event { public object pDisp, uRL; public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL) { this.pDisp = pDisp; this.uRL = uRL; } }
    public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);
    public class DWebBrowserEvents2_DocumentCompleteEvent { public object pDisp, uRL; public DWebBrowserEvents2_DocumentCompleteEvent(object pDisp, object uRL) { this.pDisp = pDisp; this.uRL = uRL; } }
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);
    public class DWebBrowserEvents2_NavigateErrorEvent
    {
        public object pDisp, uRL, frame, statusCode;
        public bool cancel;
        public DWebBrowserEvents2_NavigateErrorEvent(object pDisp, object uRL, object frame, object statusCode, bool cancel) { this.pDisp = pDisp; this.uRL = uRL; this.frame = frame; this.statusCode = statusCode; this.cancel = cancel; }
    }
    public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);
    public class DWebBrowserEvents2_NewWindow2Event { public object ppDisp; public bool cancel; public DWebBrowserEvents2_NewWindow2Event(object ppDisp, bool cancel) { this.ppDisp = ppDisp; this.cancel = cancel; } }
    public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

    /// <summary>The web browser control.</summary>
    public class AxWebBrowser : UserControl
    {
        static readonly bool NativeBrowser = Type.GetType("Mono.Runtime") == null;
        readonly TextBox FText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, BackColor = SystemColors.Window };
        System.Windows.Forms.WebBrowser FNative;
        mshtml.HTMLDocument FDocument;
        string FUrl = "";
        public bool RegisterAsDropTarget = true, Silent, Offline;
        public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
        public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;
        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
        public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;
        /// <summary>
        /// NewWindow2 is never raised by this stub.
        /// </summary>
        public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;
        public event EventHandler DownloadBegin, DownloadComplete;

        public AxWebBrowser()
        {
            Controls.Add(FText);
            FText.MouseClick += (s, e) => ClickLink(FText.GetCharIndexFromPosition(e.Location));
            if (NativeBrowser)
                try { FNative = new System.Windows.Forms.WebBrowser { Dock = DockStyle.Fill, AllowNavigation = false }; Controls.Add(FNative); FNative.BringToFront(); }
                catch (Exception) { FNative = null; }
        }

        /// <summary>The current document (an mshtml document), or null before the first navigation.</summary>
        public object Document { get { return FDocument; } }
        public string LocationURL { get { return FUrl; } }
        public string LocationName { get { return FDocument == null ? "" : FDocument.title; } }
        /// <summary>
        /// Always false in this stub, because loading finishes before Navigate returns, unlike the
        /// Internet Explorer control, which reports true while a page downloads.
        /// </summary>
        public bool Busy { get { return false; } }
        public Interop.SHDocVw.tagREADYSTATE ReadyState { get { return FDocument == null ? Interop.SHDocVw.tagREADYSTATE.READYSTATE_UNINITIALIZED : Interop.SHDocVw.tagREADYSTATE.READYSTATE_COMPLETE; } }

        /// <summary>
        /// Navigation runs synchronously in this stub: all events fire before the call returns,
        /// whereas the Internet Explorer control raises them later, as the download proceeds.
        /// </summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            DWebBrowserEvents2_BeforeNavigate2Event B = new DWebBrowserEvents2_BeforeNavigate2Event(this, URL, Flags, TargetFrameName, PostData, Headers, false);
            BeforeNavigate2?.Invoke(this, B);
            if (B.cancel) return;
            Load(URL);
        }
        public void Navigate(string URL) { object O = null, T = null, P = null, H = null; Navigate(URL, ref O, ref T, ref P, ref H); }
        public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers) { Navigate(Convert.ToString(URL), ref Flags, ref TargetFrameName, ref PostData, ref Headers); }

        /// <summary>Loads the page: a file (path or file: URL; an #anchor keeps the current page) or about:blank.</summary>
        void Load(string URL)
        {
            DownloadBegin?.Invoke(this, EventArgs.Empty);
            string Path = URL ?? "";
            int Hash = Path.IndexOf('#');
            string Anchor = Hash >= 0 ? Path.Substring(Hash) : "";
            if (Hash >= 0) Path = Path.Substring(0, Hash);
            if (Path.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) { try { Path = new Uri(Path).LocalPath; } catch (UriFormatException) { Path = Path.Substring(5).TrimStart('/'); } }
            string Html;
            if (Path == "" && Anchor != "" && FDocument != null) Html = null;
            else if (Path == "" || Path.Equals("about:blank", StringComparison.OrdinalIgnoreCase)) Html = "<html><body></body></html>";
            else if (File.Exists(Path)) Html = File.ReadAllText(Path);
            else
            {
                // Any path that is not an existing file, http: URLs included, ends here with
                // status 404, unlike the Internet Explorer control, which downloads web pages.
                DWebBrowserEvents2_NavigateErrorEvent E = new DWebBrowserEvents2_NavigateErrorEvent(this, URL, null, 404, false);
                NavigateError?.Invoke(this, E);
                DownloadComplete?.Invoke(this, EventArgs.Empty);
                return;
            }
            if (Html != null)
            {
                FDocument = new mshtml.HTMLDocument(Html) { URL = URL };
                FDocument.OnChanged += (s, e) => Show();
                Show();
            }
            FUrl = URL;
            DownloadComplete?.Invoke(this, EventArgs.Empty);
            NavigateComplete2?.Invoke(this, new DWebBrowserEvents2_NavigateComplete2Event(this, URL));
            DocumentComplete?.Invoke(this, new DWebBrowserEvents2_DocumentCompleteEvent(this, URL));
        }

        void Show()
        {
            if (FNative != null) FNative.DocumentText = FDocument.Html;
            FText.Text = System.Text.RegularExpressions.Regex.Replace(FDocument.Text ?? "", "[ \\t]*(\\r?\\n)+[ \\t]*", "\r\n").Trim();
        }

        /// <summary>A click on a link's text in the page's text navigates to the link's href, as a click on the page does.</summary>
        void ClickLink(int CharIndex)
        {
            string Shown = FText.Text;
            if (FDocument == null || CharIndex < 0 || CharIndex >= Shown.Length) return;
            int Start = Shown.LastIndexOf('\n', CharIndex) + 1, End = Shown.IndexOf('\r', CharIndex), Column = CharIndex - Start;
            string Text = Shown.Substring(Start, (End < 0 ? Shown.Length : End) - Start);
            mshtml.IHTMLElementCollection Links = FDocument.getElementsByTagName("a");
            for (int I = 0; I < Links.length; I++)
            {
                mshtml.HTMLElement A = (mshtml.HTMLElement)Links.item(I, null);
                // The link's own text: a link left open (<a> for </a>) holds what follows it, as a browser's does not.
                string Href = Convert.ToString(A.getAttribute("href", 0)), Name = string.Concat(A.Children.FindAll(C => C.Tag == null).ConvertAll(C => C.innerText)).Trim();
                for (int P = Name == "" || string.IsNullOrEmpty(Href) ? -1 : Text.IndexOf(Name, StringComparison.Ordinal); P >= 0 && P <= Column; P = Text.IndexOf(Name, P + 1, StringComparison.Ordinal))
                    if (Column < P + Name.Length) { Navigate(Href); return; }
            }
        }

        public void Refresh2(ref object Level) { if (FUrl != "") Load(FUrl); }
        /// <summary>
        /// Stop, GoBack and GoForward do nothing in this stub, unlike the Internet Explorer
        /// control, where they halt loading and move through the navigation history.
        /// </summary>
        public void Stop() { }
        public void GoBack() { }
        public void GoForward() { }

        /// <summary>Runs a command on the page: print (text of the page on the default printer), copy (to the clipboard), select all.</summary>
        public void ExecWB(Interop.SHDocVw.OLECMDID cmdID, Interop.SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
        {
            if (FDocument == null) return;
            switch (cmdID)
            {
                case Interop.SHDocVw.OLECMDID.OLECMDID_COPY:
                    Clipboard.SetText(FText.SelectionLength > 0 ? FText.SelectedText : FText.Text);
                    break;
                case Interop.SHDocVw.OLECMDID.OLECMDID_SELECTALL:
                    FText.SelectAll();
                    break;
                case Interop.SHDocVw.OLECMDID.OLECMDID_PRINT:
                    if (FNative != null && cmdexecopt == Interop.SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER) { FNative.Print(); break; }
                    string[] Lines = FText.Text.Split('\n');
                    int Line = 0;
                    using (System.Drawing.Printing.PrintDocument D = new System.Drawing.Printing.PrintDocument())
                    {
                        D.PrintPage += (s, e) =>
                        {
                            float Y = e.MarginBounds.Top, H = Font.GetHeight(e.Graphics);
                            while (Line < Lines.Length && Y + H <= e.MarginBounds.Bottom) { e.Graphics.DrawString(Lines[Line++].TrimEnd('\r'), Font, Brushes.Black, e.MarginBounds.Left, Y); Y += H; }
                            e.HasMorePages = Line < Lines.Length;
                        };
                        D.Print();
                    }
                    break;
            }
        }
    }
}
