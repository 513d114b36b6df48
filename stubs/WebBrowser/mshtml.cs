// Replaces the MSHTML type library (mshtml): the HTML document object model the program reads and
// changes (getElementById, getElementsByTagName, outerHTML, insertAdjacentHTML, input values,
// removeNode), on a small tolerant HTML parser; the document serializes back to HTML.
using System;
using System.Collections.Generic;
using System.Text;

namespace mshtml
{
    public interface IHTMLElement
    {
        string id { get; set; }
        string tagName { get; }
        string outerHTML { get; set; }
        string innerHTML { get; set; }
        string innerText { get; set; }
        IHTMLElement parentElement { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
        void insertAdjacentHTML(string where, string html);
    }
    public interface IHTMLDOMNode { IHTMLDOMNode removeNode(bool fDeep); IHTMLDOMNode parentNode { get; } }
    public interface IHTMLInputElement { string value { get; set; } string name { get; set; } }
    public interface IHTMLElementCollection { int length { get; } object item(object name, object index); }
    public interface IHTMLWindow2 { object execScript(string code, string language); IHTMLDocument2 document { get; } }
    public interface IHTMLDocument2 { IHTMLWindow2 parentWindow { get; } IHTMLElement body { get; } string title { get; set; } IHTMLElementCollection all { get; } }
    public interface IHTMLDocument3 { IHTMLElement getElementById(string v); IHTMLElementCollection getElementsByTagName(string v); IHTMLElement documentElement { get; } }

    /// <summary>An element (or a text run, when Tag is null) of a parsed HTML document.</summary>
    public class HTMLElement : IHTMLElement, IHTMLDOMNode, IHTMLInputElement
    {
        static readonly HashSet<string> Void = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "br", "hr", "img", "input", "meta", "link", "col", "area", "base", "param", "wbr" };
        internal string Tag, Text;
        internal readonly List<KeyValuePair<string, string>> Attrs = new List<KeyValuePair<string, string>>();
        internal readonly List<HTMLElement> Children = new List<HTMLElement>();
        internal HTMLElement Parent;
        internal HTMLDocument Doc;

        internal string Attr(string N) { foreach (var A in Attrs) if (string.Equals(A.Key, N, StringComparison.OrdinalIgnoreCase)) return A.Value; return null; }
        internal void SetAttr(string N, string V) { for (int i = 0; i < Attrs.Count; i++) if (string.Equals(Attrs[i].Key, N, StringComparison.OrdinalIgnoreCase)) { Attrs[i] = new KeyValuePair<string, string>(Attrs[i].Key, V); Doc?.Changed(); return; } Attrs.Add(new KeyValuePair<string, string>(N, V)); Doc?.Changed(); }

        public string id { get { return Attr("id") ?? ""; } set { SetAttr("id", value); } }
        public string tagName { get { return (Tag ?? "").ToUpperInvariant(); } }
        public string name { get { return Attr("name") ?? ""; } set { SetAttr("name", value); } }
        public string value { get { return Attr("value") ?? ""; } set { SetAttr("value", value); } }
        /// <summary>
        /// A top-level element's parent here is the document's #root node, whose tagName is
        /// "#ROOT". In MSHTML, the html element's parentElement is null.
        /// </summary>
        public IHTMLElement parentElement { get { return Parent; } }
        public IHTMLDOMNode parentNode { get { return Parent; } }
        /// <summary>
        /// lFlags is ignored, so names always match case-insensitively. MSHTML takes flag 1 to ask
        /// for a case-sensitive match.
        /// </summary>
        public object getAttribute(string strAttributeName, int lFlags) { return Attr(strAttributeName); }
        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags) { SetAttr(strAttributeName, Convert.ToString(AttributeValue)); }

        public string outerHTML
        {
            get { StringBuilder B = new StringBuilder(); Write(B); return B.ToString(); }
            set
            {
                if (Parent == null) return;
                int i = Parent.Children.IndexOf(this);
                List<HTMLElement> N = HTMLDocument.Parse(value, Doc);
                Parent.Children.RemoveAt(i);
                foreach (HTMLElement E in N) { E.Parent = Parent; Parent.Children.Insert(i++, E); }
                Doc?.Changed();
            }
        }
        public string innerHTML
        {
            get { StringBuilder B = new StringBuilder(); foreach (HTMLElement C in Children) C.Write(B); return B.ToString(); }
            set { Children.Clear(); foreach (HTMLElement E in HTMLDocument.Parse(value, Doc)) { E.Parent = this; Children.Add(E); } Doc?.Changed(); }
        }
        public string innerText
        {
            // As the browser's: the text of style and script elements, comments and declarations is not shown.
            get
            {
                if (Tag == null) return Text.StartsWith("<") ? "" : System.Net.WebUtility.HtmlDecode(Text);
                StringBuilder B = new StringBuilder();
                foreach (HTMLElement C in Children)
                    if (!string.Equals(C.Tag, "style", StringComparison.OrdinalIgnoreCase) && !string.Equals(C.Tag, "script", StringComparison.OrdinalIgnoreCase)) B.Append(C.innerText);
                return B.ToString();
            }
            set { Children.Clear(); Children.Add(new HTMLElement { Text = System.Net.WebUtility.HtmlEncode(value ?? ""), Parent = this, Doc = Doc }); Doc?.Changed(); }
        }

        /// <summary>Inserts HTML beforeBegin, afterBegin, beforeEnd or afterEnd of this element.</summary>
        public void insertAdjacentHTML(string where, string html)
        {
            List<HTMLElement> N = HTMLDocument.Parse(html, Doc);
            string W = (where ?? "").ToLowerInvariant();
            if (W == "afterbegin" || W == "beforeend")
            {
                int i = W == "afterbegin" ? 0 : Children.Count;
                foreach (HTMLElement E in N) { E.Parent = this; Children.Insert(i++, E); }
            }
            else if (Parent != null)
            {
                // Any where other than afterEnd lands here and inserts before the element, even an
                // unknown one. MSHTML rejects an unknown where with an invalid-argument error.
                int i = Parent.Children.IndexOf(this) + (W == "afterend" ? 1 : 0);
                foreach (HTMLElement E in N) { E.Parent = Parent; Parent.Children.Insert(i++, E); }
            }
            Doc?.Changed();
        }

        public IHTMLDOMNode removeNode(bool fDeep)
        {
            if (Parent != null)
            {
                int i = Parent.Children.IndexOf(this);
                Parent.Children.RemoveAt(i);
                if (!fDeep) foreach (HTMLElement C in Children) { C.Parent = Parent; Parent.Children.Insert(i++, C); }
                Parent = null;
                Doc?.Changed();
            }
            return this;
        }

        internal void Write(StringBuilder B)
        {
            if (Tag == null) { B.Append(Text); return; }
            if (Tag == "#root") { foreach (HTMLElement C in Children) C.Write(B); return; }
            B.Append('<').Append(Tag);
            foreach (var A in Attrs) { B.Append(' ').Append(A.Key); if (A.Value != null) B.Append("=\"").Append(A.Value.Replace("\"", "&quot;")).Append('"'); }
            if (Void.Contains(Tag)) { B.Append(" />"); return; }
            B.Append('>');
            foreach (HTMLElement C in Children) C.Write(B);
            B.Append("</").Append(Tag).Append('>');
        }

        internal void Collect(Predicate<HTMLElement> P, List<HTMLElement> R) { foreach (HTMLElement C in Children) { if (C.Tag != null && P(C)) R.Add(C); C.Collect(P, R); } }
        internal static bool IsVoid(string T) { return Void.Contains(T); }
    }

    public class HTMLElementCollection : IHTMLElementCollection
    {
        readonly List<HTMLElement> FList;
        /// <summary>
        /// The collection holds the matches found when it is made, so later changes to the document
        /// don't show in it. MSHTML's collections are live.
        /// </summary>
        internal HTMLElementCollection(List<HTMLElement> L) { FList = L; }
        public int length { get { return FList.Count; } }
        /// <summary>The element at index (name null), or the first whose id or name is name.</summary>
        public object item(object name, object index)
        {
            if (name is int && index == null) { index = name; name = null; }
            // A name matching several elements gives only the first here. MSHTML gives a
            // collection of all of them when no index is passed.
            if (name != null && !(name is int)) { string N = Convert.ToString(name); return FList.Find(e => e.id == N || e.name == N); }
            int i = Convert.ToInt32(index ?? name ?? 0);
            return i >= 0 && i < FList.Count ? FList[i] : null;
        }
    }

    public class HTMLWindow : IHTMLWindow2
    {
        internal HTMLDocument FDoc;
        public IHTMLDocument2 document { get { return FDoc; } }
        /// <summary>Scripts do not run here (no script engine): the call is accepted and returns nothing.</summary>
        public object execScript(string code, string language) { return null; }
    }

    /// <summary>A parsed HTML document.</summary>
    public class HTMLDocument : IHTMLDocument2, IHTMLDocument3, Borland.Vcl.IOleCommandTarget
    {
        internal readonly HTMLElement Root;
        readonly HTMLWindow FWindow;
        public event EventHandler OnChanged;
        public string URL = "";

        public HTMLDocument(string Html)
        {
            Root = new HTMLElement { Tag = "#root", Doc = this };
            foreach (HTMLElement E in Parse(Html ?? "", this)) { E.Parent = Root; Root.Children.Add(E); }
            FWindow = new HTMLWindow { FDoc = this };
        }
        internal void Changed() { OnChanged?.Invoke(this, EventArgs.Empty); }
        public string Html { get { StringBuilder B = new StringBuilder(); Root.Write(B); return B.ToString(); } }
        public string Text { get { return Root.innerText; } }

        public IHTMLWindow2 parentWindow { get { return FWindow; } }
        /// <summary>
        /// This is null when the HTML has no body tag. MSHTML's parser always supplies a body
        /// element.
        /// </summary>
        public IHTMLElement body { get { List<HTMLElement> L = Find(e => string.Equals(e.Tag, "body", StringComparison.OrdinalIgnoreCase)); return L.Count > 0 ? L[0] : null; } }
        /// <summary>
        /// This is the first top-level element, whatever its tag, and null if there is none. MSHTML
        /// always supplies an html element here.
        /// </summary>
        public IHTMLElement documentElement { get { return Root.Children.Find(e => e.Tag != null); } }
        public string title
        {
            get { List<HTMLElement> L = Find(e => string.Equals(e.Tag, "title", StringComparison.OrdinalIgnoreCase)); return L.Count > 0 ? L[0].innerText : ""; }
            set { List<HTMLElement> L = Find(e => string.Equals(e.Tag, "title", StringComparison.OrdinalIgnoreCase)); if (L.Count > 0) L[0].innerText = value; }
        }
        public IHTMLElementCollection all { get { return new HTMLElementCollection(Find(e => true)); } }
        public IHTMLElement getElementById(string v) { List<HTMLElement> L = Find(e => e.Attr("id") == v); return L.Count > 0 ? L[0] : null; }
        public IHTMLElementCollection getElementsByTagName(string v) { return new HTMLElementCollection(Find(e => string.Equals(e.Tag, v, StringComparison.OrdinalIgnoreCase))); }
        List<HTMLElement> Find(Predicate<HTMLElement> P) { List<HTMLElement> R = new List<HTMLElement>(); Root.Collect(P, R); return R; }

        /// <summary>Parses HTML into nodes: tags nest, unclosed tags close with their parent, void tags have no content.</summary>
        internal static List<HTMLElement> Parse(string S, HTMLDocument Doc)
        {
            HTMLElement Top = new HTMLElement { Tag = "#root", Doc = Doc };
            Stack<HTMLElement> Open = new Stack<HTMLElement>();
            Open.Push(Top);
            int P = 0;
            while (P < S.Length)
            {
                int Lt = S.IndexOf('<', P);
                if (Lt < 0) Lt = S.Length;
                if (Lt > P) Add(Open.Peek(), new HTMLElement { Text = S.Substring(P, Lt - P), Doc = Doc });
                if (Lt >= S.Length) break;
                if (string.CompareOrdinal(S, Lt, "<!--", 0, 4) == 0)
                {
                    int E = S.IndexOf("-->", Lt + 4); E = E < 0 ? S.Length : E + 3;
                    Add(Open.Peek(), new HTMLElement { Text = S.Substring(Lt, E - Lt), Doc = Doc }); P = E; continue;
                }
                int Gt = FindTagEnd(S, Lt);
                string Body = S.Substring(Lt + 1, Gt - Lt - 1);
                P = Math.Min(S.Length, Gt + 1);
                if (Body.StartsWith("!") || Body.StartsWith("?")) { Add(Open.Peek(), new HTMLElement { Text = "<" + Body + ">", Doc = Doc }); continue; }
                if (Body.StartsWith("/"))
                {
                    string N = Body.Substring(1).Trim();
                    foreach (HTMLElement O in Open) if (string.Equals(O.Tag, N, StringComparison.OrdinalIgnoreCase)) { while (Open.Peek() != O) Open.Pop(); Open.Pop(); break; }
                    if (Open.Count == 0) Open.Push(Top);
                    continue;
                }
                bool SelfClose = Body.EndsWith("/");
                if (SelfClose) Body = Body.Substring(0, Body.Length - 1);
                HTMLElement El = new HTMLElement { Doc = Doc };
                int i = 0;
                while (i < Body.Length && !char.IsWhiteSpace(Body[i])) i++;
                El.Tag = Body.Substring(0, i);
                ReadAttrs(Body, i, El);
                Add(Open.Peek(), El);
                if (!SelfClose && !HTMLElement.IsVoid(El.Tag))
                {
                    if (string.Equals(El.Tag, "script", StringComparison.OrdinalIgnoreCase) || string.Equals(El.Tag, "style", StringComparison.OrdinalIgnoreCase))
                    {
                        int E = S.IndexOf("</" + El.Tag, P, StringComparison.OrdinalIgnoreCase); if (E < 0) E = S.Length;
                        if (E > P) Add(El, new HTMLElement { Text = S.Substring(P, E - P), Doc = Doc });
                        int G = S.IndexOf('>', E); P = G < 0 ? S.Length : G + 1;
                    }
                    else Open.Push(El);
                }
            }
            foreach (HTMLElement C in Top.Children) C.Parent = null;
            return Top.Children;
        }

        static int FindTagEnd(string S, int Lt)
        {
            char Q = '\0';
            for (int i = Lt + 1; i < S.Length; i++)
            {
                char C = S[i];
                if (Q != '\0') { if (C == Q) Q = '\0'; }
                else if (C == '"' || C == '\'') Q = C;
                else if (C == '>') return i;
            }
            return S.Length;
        }

        static void ReadAttrs(string B, int i, HTMLElement El)
        {
            while (i < B.Length)
            {
                while (i < B.Length && char.IsWhiteSpace(B[i])) i++;
                int St = i;
                while (i < B.Length && !char.IsWhiteSpace(B[i]) && B[i] != '=') i++;
                if (i == St) { i++; continue; }
                string N = B.Substring(St, i - St), V = null;
                while (i < B.Length && char.IsWhiteSpace(B[i])) i++;
                if (i < B.Length && B[i] == '=')
                {
                    i++;
                    while (i < B.Length && char.IsWhiteSpace(B[i])) i++;
                    if (i < B.Length && (B[i] == '"' || B[i] == '\'')) { char Q = B[i++]; int E = B.IndexOf(Q, i); if (E < 0) E = B.Length; V = B.Substring(i, E - i); i = E + 1; }
                    else { int VS = i; while (i < B.Length && !char.IsWhiteSpace(B[i])) i++; V = B.Substring(VS, i - VS); }
                }
                El.Attrs.Add(new KeyValuePair<string, string>(N, V == null ? null : V.Replace("&quot;", "\"")));
            }
        }

        static void Add(HTMLElement Parent, HTMLElement Child) { Child.Parent = Parent; Parent.Children.Add(Child); }
    }
}
