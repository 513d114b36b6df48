// Stand-in for Delphi's IniFiles unit (Borland.Vcl.IniFiles / Borland.Vcl.Units.IniFiles): TCustomIniFile,
// TIniFile (writes through to the file at once) and TMemIniFile (keeps the file in memory until UpdateFile).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    public abstract partial class TCustomIniFile : IDisposable
    {
        protected readonly string FFileName;
        // Sections in file order; each holds its keys in file order. Names compare without case.
        protected readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> FSections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        protected TCustomIniFile(string FileName)
        {
            FFileName = FileName ?? "";
            // The file is read once, here, and later reads use this copy even in TIniFile, unlike
            // the VCL's TIniFile on Windows, which asks the profile API on every read and so sees
            // changes other programs make to the file.
            Load();
        }
        public string FileName { get { return FFileName; } }

        protected void Load()
        {
            FSections.Clear();
            if (FFileName == "" || !File.Exists(FFileName)) return;
            List<KeyValuePair<string, string>> Cur = null;
            foreach (string Raw in File.ReadAllLines(FFileName, Encoding.Default))
            {
                string L = Raw.Trim();
                if (L.Length == 0 || L[0] == ';') continue;
                if (L[0] == '[' && L.IndexOf(']') > 0) { Cur = Section(L.Substring(1, L.IndexOf(']') - 1).Trim(), true); continue; }
                if (Cur == null) continue;
                int P = L.IndexOf('=');
                if (P < 0) Cur.Add(new KeyValuePair<string, string>(L, ""));
                else
                {
                    string V = L.Substring(P + 1).Trim();
                    if (V.Length > 1 && ((V[0] == '"' && V[V.Length - 1] == '"') || (V[0] == '\'' && V[V.Length - 1] == '\''))) V = V.Substring(1, V.Length - 2);
                    Cur.Add(new KeyValuePair<string, string>(L.Substring(0, P).Trim(), V));
                }
            }
        }
        protected void Save()
        {
            StringBuilder SB = new StringBuilder();
            foreach (var S in FSections)
            {
                SB.Append('[').Append(S.Key).Append("]\r\n");
                foreach (var K in S.Value) SB.Append(K.Key).Append('=').Append(K.Value).Append("\r\n");
                SB.Append("\r\n");
            }
            string Dir = Path.GetDirectoryName(Path.GetFullPath(FFileName));
            if (!Directory.Exists(Dir)) Directory.CreateDirectory(Dir);
            File.WriteAllText(FFileName, SB.ToString(), Encoding.Default);
        }
        protected List<KeyValuePair<string, string>> Section(string Name, bool Create)
        {
            foreach (var S in FSections) if (string.Equals(S.Key, Name, StringComparison.OrdinalIgnoreCase)) return S.Value;
            if (!Create) return null;
            var L = new List<KeyValuePair<string, string>>();
            FSections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(Name, L));
            return L;
        }
        static int KeyIndex(List<KeyValuePair<string, string>> S, string Ident)
        {
            if (S != null) for (int i = 0; i < S.Count; i++) if (string.Equals(S[i].Key, Ident, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }
        /// <summary>Called after each change: TIniFile writes the file, TMemIniFile waits for UpdateFile.</summary>
        protected abstract void Changed();

        public string ReadString(string Section_, string Ident, string Default)
        {
            var S = Section(Section_, false);
            int I = KeyIndex(S, Ident);
            return I < 0 ? Default : S[I].Value;
        }
        public void WriteString(string Section_, string Ident, string Value)
        {
            var S = Section(Section_, true);
            int I = KeyIndex(S, Ident);
            var KV = new KeyValuePair<string, string>(Ident, Value ?? "");
            if (I < 0) S.Add(KV); else S[I] = KV;
            Changed();
        }
        public int ReadInteger(string Section_, string Ident, int Default)
        {
            string S = ReadString(Section_, Ident, "");
            int R;
            if (S.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && int.TryParse(S.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out R)) return R;
            return Units.SysUtils.TryStrToInt(S, out R) ? R : Default;
        }
        public void WriteInteger(string Section_, string Ident, int Value) { WriteString(Section_, Ident, Value.ToString(CultureInfo.InvariantCulture)); }
        public bool ReadBool(string Section_, string Ident, bool Default) { return ReadInteger(Section_, Ident, Default ? 1 : 0) != 0; }
        public void WriteBool(string Section_, string Ident, bool Value) { WriteString(Section_, Ident, Value ? "1" : "0"); }
        public double ReadFloat(string Section_, string Ident, double Default)
        {
            string S = ReadString(Section_, Ident, "");
            double R;
            return Units.SysUtils.TryStrToFloat(S, out R) ? R : Default;
        }
        public void WriteFloat(string Section_, string Ident, double Value) { WriteString(Section_, Ident, Units.SysUtils.FloatToStr(Value)); }

        public bool SectionExists(string Section_) { return Section(Section_, false) != null; }
        public bool ValueExists(string Section_, string Ident) { return KeyIndex(Section(Section_, false), Ident) >= 0; }
        /// <summary>The key names of a section.</summary>
        public void ReadSection(string Section_, TStrings Strings)
        {
            Strings.BeginUpdate();
            try { Strings.Clear(); var S = Section(Section_, false); if (S != null) foreach (var K in S) Strings.Add(K.Key); }
            finally { Strings.EndUpdate(); }
        }
        public void ReadSections(TStrings Strings)
        {
            Strings.BeginUpdate();
            try { Strings.Clear(); foreach (var S in FSections) Strings.Add(S.Key); }
            finally { Strings.EndUpdate(); }
        }
        /// <summary>The Name=Value lines of a section.</summary>
        public void ReadSectionValues(string Section_, TStrings Strings)
        {
            Strings.BeginUpdate();
            try { Strings.Clear(); var S = Section(Section_, false); if (S != null) foreach (var K in S) Strings.Add(K.Key + "=" + K.Value); }
            finally { Strings.EndUpdate(); }
        }
        public void EraseSection(string Section_)
        {
            FSections.RemoveAll(S => string.Equals(S.Key, Section_, StringComparison.OrdinalIgnoreCase));
            Changed();
        }
        public void DeleteKey(string Section_, string Ident)
        {
            var S = Section(Section_, false);
            int I = KeyIndex(S, Ident);
            if (I >= 0) { S.RemoveAt(I); Changed(); }
        }
        public virtual void UpdateFile() { Save(); }
        public virtual void Dispose() { }
        public void Free() { Dispose(); }
    }

    /// <summary>Each write goes to the file at once.</summary>
    public partial class TIniFile : TCustomIniFile
    {
        public TIniFile(string FileName) : base(FileName) { }
        /// <summary>
        /// Each change rewrites the whole file from the parsed sections, so comment lines, lines
        /// before the first section and the original spacing are lost, unlike the VCL's TIniFile on
        /// Windows, whose profile API changes only the entry written.
        /// </summary>
        protected override void Changed() { Save(); }
    }

    /// <summary>Changes stay in memory until UpdateFile.</summary>
    public partial class TMemIniFile : TCustomIniFile
    {
        public TMemIniFile(string FileName) : base(FileName) { }
        protected override void Changed() { }
        /// <summary>The whole file as lines.</summary>
        public void GetStrings(TStrings List)
        {
            List.BeginUpdate();
            try
            {
                List.Clear();
                foreach (var S in FSections)
                {
                    List.Add("[" + S.Key + "]");
                    foreach (var K in S.Value) List.Add(K.Key + "=" + K.Value);
                    List.Add("");
                }
            }
            finally { List.EndUpdate(); }
        }
        /// <summary>Replaces the contents with the given lines.</summary>
        public void SetStrings(TStrings List)
        {
            FSections.Clear();
            List<KeyValuePair<string, string>> Cur = null;
            for (int i = 0; i < List.Count; i++)
            {
                string L = List.get_Strings(i).Trim();
                if (L.Length == 0 || L[0] == ';') continue;
                if (L[0] == '[' && L.IndexOf(']') > 0) { Cur = Section(L.Substring(1, L.IndexOf(']') - 1).Trim(), true); continue; }
                if (Cur == null) continue;
                int P = L.IndexOf('=');
                Cur.Add(P < 0 ? new KeyValuePair<string, string>(L, "") : new KeyValuePair<string, string>(L.Substring(0, P).Trim(), L.Substring(P + 1).Trim()));
            }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class IniFiles { }
}
