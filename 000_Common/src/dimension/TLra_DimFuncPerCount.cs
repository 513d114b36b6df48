/*
 * Keeps a dimension function's values as options, each pairing a UI name with a template name, and
 * finds them by either name. A filter's copy starts empty and is cleared by ClearAll; its first
 * option, if any, is what UIStringRepresent shows. Options are saved in an ini section as a count
 * under Prefix+"Options" plus one "name=template" string per option. ReadValues appends to the
 * options already held rather than replacing them.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using MyIniFiles;

namespace dimension
{
    /// <summary>
    /// A function that divides a graph's values by a count taken from another graph: each
    /// option names that graph's template. A filter holds the option chosen (or none).
    /// </summary>
    public partial class TLra_DimFuncPerCount : TLra_DimeFunc
    {
        public class TOption
        {
            public string UIFuncName;
            public string TemplateName;
        }

        private List<TOption> m_Options = new List<TOption>();

        public TLra_DimFuncPerCount() { }

        public TLra_DimFuncPerCount(TLra_DimFuncPerCount Source) : base(Source) { }

        public int OptionsCount
        {
            get { return m_Options.Count; }
        }

        public TOption get_Options(int Index)
        {
            return m_Options[Index];
        }

        public void AddOption(string UIFuncName, string TemplateName)
        {
            TOption o = new TOption();
            o.UIFuncName = UIFuncName;
            o.TemplateName = TemplateName;
            m_Options.Add(o);
        }

        public int FindIndex(string TemplateName)
        {
            // Returns -1 when no option has that template; if names repeat, the first match wins.
            return m_Options.FindIndex(o => o.TemplateName == TemplateName);
        }

        public int FindIndexByUiName(string UIFuncName)
        {
            return m_Options.FindIndex(o => o.UIFuncName == UIFuncName);
        }

        /// <summary>A new filter function starts with no option (no division).</summary>
        public override void SetInitialValue(TLra_DimeFunc Source)
        {
            // Source is ignored: unlike the fragment function, a new filter gets none of the
            // metadata's options.
            m_Options.Clear();
        }

        public override void ClearAll()
        {
            m_Options.Clear();
        }

        public override void Assign(TLra_DimeFunc Source)
        {
            CopyBasic(Source);
            m_Options.Clear();
            // A source of another kind leaves only its name, field and compare flag here, with no
            // options.
            TLra_DimFuncPerCount p = Source as TLra_DimFuncPerCount;
            if (p != null)
                foreach (TOption o in p.m_Options) AddOption(o.UIFuncName, o.TemplateName);
        }

        public override string UIStringRepresent(TLra_DimeFunc Filter, bool Short)
        {
            // Without a PerCount filter this function's own options are shown, and only the first
            // one counts.
            TLra_DimFuncPerCount f = Filter as TLra_DimFuncPerCount ?? this;
            return f.m_Options.Count == 0 ? "" : f.m_Options[0].UIFuncName;
        }

        internal override void SaveValues(TMyMemIniFile IniFile, string Section, string Prefix)
        {
            ((TCustomIniFile)IniFile).WriteInteger(Section, Prefix + "Options", m_Options.Count);
            for (int i = 0; i < m_Options.Count; i++)
                IniFile.WriteString(Section, Prefix + "Option" + i, m_Options[i].UIFuncName + "=" + m_Options[i].TemplateName);
        }

        internal override void ReadValues(TMyMemIniFile IniFile, string Section, string Prefix)
        {
            int n = ((TCustomIniFile)IniFile).ReadInteger(Section, Prefix + "Options", 0);
            for (int i = 0; i < n; i++)
            {
                string s = IniFile.ReadString(Section, Prefix + "Option" + i, "");
                int eq = s.IndexOf('=');
                // An entry with no '=', or one starting with '=', is skipped; the template is all
                // the text after the first '=', so "Rate=a=b" gives template "a=b".
                if (eq > 0) AddOption(s.Substring(0, eq), s.Substring(eq + 1));
            }
        }
    }
}
