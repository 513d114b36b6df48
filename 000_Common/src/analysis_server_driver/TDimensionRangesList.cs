/*
 * Keeps a query's dimension ranges in order: callers add them with OwnDimension and read them back
 * by index. Assign makes a deep copy, building a new TDimensionRanges for each entry, so the two
 * lists share no ranges objects.
 */
using System.Collections.Generic;

namespace analysis_server_driver
{
    /// <summary>The dimension ranges of a query; the list owns them.</summary>
    public partial class TDimensionRangesList : System.MarshalByRefObject
    {
        private List<TDimensionRanges> m_Items = new List<TDimensionRanges>();

        public int Count()
        {
            return m_Items.Count;
        }

        public TDimensionRanges GetDimensionByIndex(int Index)
        {
            return m_Items[Index];
        }

        public void OwnDimension(TDimensionRanges Ranges)
        {
            m_Items.Add(Ranges);
        }

        public void Clear()
        {
            m_Items.Clear();
        }

        public void Assign(object Source)
        {
            TDimensionRangesList s = Source as TDimensionRangesList;
            // Assigning a list to itself returns early, because clearing m_Items first would lose
            // the entries to be copied.
            if (s == null || s == this) return;
            m_Items.Clear();
            foreach (TDimensionRanges r in s.m_Items)
            {
                TDimensionRanges c = new TDimensionRanges("");
                c.Assign(r);
                m_Items.Add(c);
            }
        }

        public void Free()
        {
            Clear();
        }
    }
}
