using System;
using System.Collections.Generic;
using Borland.Vcl;
using MyIniFiles;

namespace dimension
{
    /// <summary>
    /// The dimension functions of a graph's metadata or of a filter; the list owns them. In a
    /// file (the chart groups file or a saved filter) a section holds "Count" and for each
    /// function i: Func&lt;i&gt;_Type (Fragment, PerCount), _Name, _Dimension, _EqualFlag and
    /// its values (_Value&lt;j&gt; = "name=expression", _Option&lt;j&gt; = "name=template").
    /// </summary>
    public partial class TLra_DimeFuncList : IDisposable
    {
        private List<TLra_DimeFunc> m_Items = new List<TLra_DimeFunc>();

        public int Count()
        {
            return m_Items.Count;
        }

        public TLra_DimeFunc get_Items(int Index)
        {
            return m_Items[Index];
        }

        public TLra_DimeFunc this[int Index]
        {
            get { return m_Items[Index]; }
        }

        public int Add(TLra_DimeFunc Func)
        {
            m_Items.Add(Func);
            return m_Items.Count - 1;
        }

        /// <summary>Adds a copy of Func; returns its index.</summary>
        public int Copy(TLra_DimeFunc Func)
        {
            TLra_DimeFunc c = (TLra_DimeFunc)Activator.CreateInstance(Func.GetType());
            c.Assign(Func);
            return Add(c);
        }

        public int FindMatch(TLra_DimeFunc Func)
        {
            return m_Items.FindIndex(f => f.Matches(Func));
        }

        public TLra_DimeFunc FindAndReturnMatch(TLra_DimeFunc Func)
        {
            int i = FindMatch(Func);
            return i < 0 ? null : m_Items[i];
        }

        public void Clear()
        {
            foreach (TLra_DimeFunc f in m_Items) f.Free();
            m_Items.Clear();
        }

        public void Assign(TLra_DimeFuncList Source)
        {
            if (Source == this) return;
            Clear();
            foreach (TLra_DimeFunc f in Source.m_Items) Copy(f);
        }

        /// <summary>Adds the functions of Other (a filter's) that the graph's metadata functions
        /// (Metadata) also have and this list doesn't; true when one was added.</summary>
        public bool AddIntersect(TLra_DimeFuncList Other, TLra_DimeFuncList Metadata)
        {
            bool added = false;
            foreach (TLra_DimeFunc f in Other.m_Items)
                if (Metadata.FindMatch(f) >= 0 && FindMatch(f) < 0)
                {
                    Copy(f);
                    added = true;
                }
            return added;
        }

        public void SaveToFile(TMyMemIniFile IniFile, string Section)
        {
            ((TCustomIniFile)IniFile).WriteInteger(Section, "Count", m_Items.Count);
            for (int i = 0; i < m_Items.Count; i++)
            {
                string p = "Func" + i + "_";
                TLra_DimeFunc f = m_Items[i];
                IniFile.WriteString(Section, p + "Type", f is TLra_DimFuncPerCount ? "PerCount" : "Fragment");
                IniFile.WriteString(Section, p + "Name", f.UIFunction);
                IniFile.WriteString(Section, p + "Dimension", f.DimensionName);
                ((TCustomIniFile)IniFile).WriteInteger(Section, p + "EqualFlag", (int)f.EqualFlag);
                f.SaveValues(IniFile, Section, p);
            }
        }

        /// <summary>Reads the functions of a section, except those named in HiddenFunctions
        /// (names separated by ',' or ';').</summary>
        public void ReadFromFile(TMyMemIniFile IniFile, string Section, string HiddenFunctions = "")
        {
            Clear();
            List<string> hidden = new List<string>((HiddenFunctions ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries));
            int n = ((TCustomIniFile)IniFile).ReadInteger(Section, "Count", 0);
            for (int i = 0; i < n; i++)
            {
                string p = "Func" + i + "_";
                TLra_DimeFunc f = IniFile.ReadString(Section, p + "Type", "Fragment") == "PerCount"
                    ? (TLra_DimeFunc)new TLra_DimFuncPerCount() : new TLra_DimeFuncFragment();
                f.UIFunction = IniFile.ReadString(Section, p + "Name", "");
                f.DimensionName = IniFile.ReadString(Section, p + "Dimension", "");
                f.EqualFlag = (TEqualType)((TCustomIniFile)IniFile).ReadInteger(Section, p + "EqualFlag", 0);
                f.ReadValues(IniFile, Section, p);
                if (hidden.Exists(h => h.Trim() == f.UIFunction)) f.Free();
                else Add(f);
            }
        }

        public void Dispose()
        {
            Clear();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
