/*
 * Keeps an ordered list of granularity items, each a continuous dimension with its step value as
 * text and that value's time unit. Items are added, read and changed by index, and
 * GetGranularityStatement turns one into query form with the step converted to seconds. Only the
 * first item goes to and from an INI section. Assign and the copy constructor replace the list
 * with copies of another instance's items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using analysis_server_driver;

namespace groupbydata
{
    /// <summary>The continuous dimensions a graph's rows are grouped in steps of (the x axis):
    /// each with its step value and the step's time unit.</summary>
    public partial class TLra_GranularityData : IDisposable
    {
        /// <summary>
        /// Value stays a string so it is written and read back unchanged; it is parsed only when
        /// converted to seconds.
        /// </summary>
        private class TItem
        {
            public string Dimension;
            public string Value;
            public TTimeScaleType TimeScale;
        }

        private List<TItem> m_Items = new List<TItem>();

        public TLra_GranularityData() { }

        public TLra_GranularityData(TLra_GranularityData Source)
        {
            Assign(Source);
        }

        public int GranularityItemsCount
        {
            get { return m_Items.Count; }
        }

        public string get_Dimensions(int Index)
        {
            return m_Items[Index].Dimension;
        }

        public void AddGranularityItem(string Dimension, string Value, TTimeScaleType TimeScale)
        {
            TItem i = new TItem();
            i.Dimension = Dimension;
            i.Value = Value;
            i.TimeScale = TimeScale;
            m_Items.Add(i);
        }

        public bool GetGranularityItem(int Index, ref string Dimension, ref string Value, ref TTimeScaleType TimeScale)
        {
            // An out-of-range index returns false and leaves the ref arguments as they were.
            if (Index < 0 || Index >= m_Items.Count) return false;
            Dimension = m_Items[Index].Dimension;
            Value = m_Items[Index].Value;
            TimeScale = m_Items[Index].TimeScale;
            return true;
        }

        public void ChangeGranularityValue(int Index, string Value)
        {
            m_Items[Index].Value = Value;
        }

        public void ChangeGranularityValue(int Index, double Value)
        {
            // Invariant culture writes 0.5 as "0.5", the form GetTimeInSeconds parses back.
            m_Items[Index].Value = Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The item as the query takes it: the dimension, the step in seconds (the
        /// dimension's unit), and its result column named after the dimension.</summary>
        public TGranularityStructure GetGranularityStatement(int Index)
        {
            TItem i = m_Items[Index];
            TGranularityStructure g = new TGranularityStructure();
            g.Dimension = "@" + i.Dimension + "@";
            // Example: Value "5" in Minutes gives 300 seconds, written as "300". Text that does
            // not parse counts as 0.
            g.Scale = Units.groupbydata.GetTimeInSeconds(i.Value, i.TimeScale).ToString("R", CultureInfo.InvariantCulture);
            g.ResultSetColumnName = i.Dimension;
            return g;
        }

        /// <summary>The first item as a section: Dimension, Granularity (the step), TimeScale.</summary>
        public void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            // Nothing is written for an empty list, and items after the first are never saved.
            if (m_Items.Count == 0) return;
            IniFile.WriteString(Section, "Dimension", m_Items[0].Dimension);
            IniFile.WriteString(Section, "Granularity", m_Items[0].Value);
            ((Borland.Vcl.TCustomIniFile)IniFile).WriteInteger(Section, "TimeScale", (int)m_Items[0].TimeScale);
        }

        /// <summary>Reads the item SaveToFile wrote, replacing those held.</summary>
        public void ReadFromFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            // Always leaves exactly one item. A missing section gives an empty Dimension and Value
            // with the Seconds unit.
            m_Items.Clear();
            AddGranularityItem(IniFile.ReadString(Section, "Dimension", ""), IniFile.ReadString(Section, "Granularity", ""),
                (TTimeScaleType)((Borland.Vcl.TCustomIniFile)IniFile).ReadInteger(Section, "TimeScale", (int)TTimeScaleType.Seconds));
        }

        public void ClearAll()
        {
            m_Items.Clear();
        }

        public virtual void Assign(object Source)
        {
            TLra_GranularityData g = Source as TLra_GranularityData;
            // Without the self check, clearing first would empty the source before it is copied.
            if (g == null || g == this) return;
            m_Items.Clear();
            foreach (TItem i in g.m_Items) AddGranularityItem(i.Dimension, i.Value, i.TimeScale);
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
