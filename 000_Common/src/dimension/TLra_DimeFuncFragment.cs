using System;
using System.Collections.Generic;
using Borland.Vcl;
using MyIniFiles;

namespace dimension
{
    /// <summary>
    /// A function that splits a field into fragments (the parts of a response time, say):
    /// each value is a fragment's name with the database expression of that fragment. A filter
    /// keeps the fragments chosen, and a graph's field then becomes the sum of their expressions.
    /// </summary>
    public partial class TLra_DimeFuncFragment : TLra_DimeFunc
    {
        private List<KeyValuePair<string, string>> m_Values = new List<KeyValuePair<string, string>>();

        public TLra_DimeFuncFragment() { }

        public TLra_DimeFuncFragment(TLra_DimeFuncFragment Source) : base(Source) { }

        public int ValCount()
        {
            return m_Values.Count;
        }

        public string GetFuncValue(int Index)
        {
            return m_Values[Index].Key;
        }

        public int FindIndex(string Value)
        {
            return m_Values.FindIndex(v => v.Key == Value);
        }

        public void AddFuncValue(string Name, string Expression)
        {
            m_Values.Add(new KeyValuePair<string, string>(Name, Expression));
        }

        /// <summary>Adds (Add true) or drops value Index of All (the metadata's function).</summary>
        public void AddValue(TLra_DimeFuncFragment All, int Index, bool Add)
        {
            if (Index < 0 || Index >= All.m_Values.Count) return;
            KeyValuePair<string, string> v = All.m_Values[Index];
            int i = FindIndex(v.Key);
            if (!Add && i >= 0) m_Values.RemoveAt(i);
            if (Add && i < 0) m_Values.Add(v);
        }

        /// <summary>Whether value Index of All is chosen here.</summary>
        public bool Checked(TLra_DimeFuncFragment All, int Index)
        {
            return Index >= 0 && Index < All.m_Values.Count && FindIndex(All.m_Values[Index].Key) >= 0;
        }

        /// <summary>The field as the graph computes it: for this function's field, the sum of the
        /// expressions of the fragments Filter chose (all the fragments when no filter); any
        /// other field stays as it is.</summary>
        public string NewDimeValue(TLra_DimeFuncFragment Filter, string FieldVal)
        {
            if (string.Compare(FieldVal, DimensionName, StringComparison.OrdinalIgnoreCase) != 0
                && string.Compare(FieldVal, "@" + DimensionName + "@", StringComparison.OrdinalIgnoreCase) != 0) return FieldVal;
            List<KeyValuePair<string, string>> chosen = Filter == null ? m_Values : Filter.m_Values;
            if (chosen.Count == 0) return FieldVal;
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> v in chosen) parts.Add("(" + v.Value + ")");
            return string.Join(" + ", parts.ToArray());
        }

        public override void SetInitialValue(TLra_DimeFunc Source)
        {
            TLra_DimeFuncFragment f = Source as TLra_DimeFuncFragment;
            m_Values.Clear();
            if (f != null) m_Values.AddRange(f.m_Values);
        }

        public override void ClearAll()
        {
            m_Values.Clear();
        }

        public override void Assign(TLra_DimeFunc Source)
        {
            CopyBasic(Source);
            SetInitialValue(Source);
        }

        public override string UIStringRepresent(TLra_DimeFunc Filter, bool Short)
        {
            TLra_DimeFuncFragment f = Filter as TLra_DimeFuncFragment ?? this;
            List<string> names = f.m_Values.ConvertAll(v => v.Key);
            if (Short && f.m_Values.Count == m_Values.Count && Filter != null) return "All";
            return string.Join(", ", names.ToArray());
        }

        internal override void SaveValues(TMyMemIniFile IniFile, string Section, string Prefix)
        {
            ((TCustomIniFile)IniFile).WriteInteger(Section, Prefix + "Values", m_Values.Count);
            for (int i = 0; i < m_Values.Count; i++)
                IniFile.WriteString(Section, Prefix + "Value" + i, m_Values[i].Key + "=" + m_Values[i].Value);
        }

        internal override void ReadValues(TMyMemIniFile IniFile, string Section, string Prefix)
        {
            int n = ((TCustomIniFile)IniFile).ReadInteger(Section, Prefix + "Values", 0);
            for (int i = 0; i < n; i++)
            {
                string s = IniFile.ReadString(Section, Prefix + "Value" + i, "");
                int eq = s.IndexOf('=');
                if (eq > 0) AddFuncValue(s.Substring(0, eq), s.Substring(eq + 1));
            }
        }
    }
}
