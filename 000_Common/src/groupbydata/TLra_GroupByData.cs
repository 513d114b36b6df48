/*
 * Holds an ordered list of dimension names that a graph's rows are grouped by, with no name
 * repeated when case is ignored. Items come from AddGroupByItem or from a comma-separated INI
 * value. GetGroupByAsString writes the same ", "-joined form back, and GetGroupByStatement wraps
 * one name in @ marks for the query.
 */
using System;
using System.Collections.Generic;
using analysis_server_driver;

namespace groupbydata
{
    /// <summary>The dimensions a graph's rows are grouped by (one series a group), in order.</summary>
    public partial class TLra_GroupByData : IDisposable
    {
        protected List<string> m_Items = new List<string>();

        public TLra_GroupByData() { }

        public TLra_GroupByData(TLra_GroupByData Source)
        {
            Assign(Source);
        }

        public int GroupByItemsCount
        {
            get { return m_Items.Count; }
        }

        public void AddGroupByItem(string Dimension)
        {
            // Duplicates are dropped ignoring case, so adding "time" after "Time" keeps only
            // "Time".
            if (!IsDimensionExists(Dimension)) m_Items.Add(Dimension);
        }

        public bool GetGroupByItem(int Index, ref string Dimension)
        {
            // An out-of-range index returns false and leaves Dimension as it was.
            if (Index < 0 || Index >= m_Items.Count) return false;
            Dimension = m_Items[Index];
            return true;
        }

        public bool IsDimensionExists(string Dimension)
        {
            return m_Items.Exists(s => string.Compare(s, Dimension, StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void DeleteGroupByDim(string Dimension)
        {
            // Removes every spelling of the name, not just the first match.
            m_Items.RemoveAll(s => string.Compare(s, Dimension, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>The group-by clause item: "@Dimension@", its column in the result named
        /// after the dimension.</summary>
        public TGroupByStructure GetGroupByStatement(int Index)
        {
            TGroupByStructure g = new TGroupByStructure();
            g.Dimension = "@" + m_Items[Index] + "@";
            g.Statement = g.Dimension;
            g.ResultSetColumnName = m_Items[Index];
            return g;
        }

        public string GetGroupByAsString()
        {
            return string.Join(", ", m_Items.ToArray());
        }

        /// <summary>Reads the items from a graph definition file's "Graph Definitions" key
        /// (written there from GetGroupByAsString), replacing those held.</summary>
        public void ReadFromFile(MyIniFiles.TMyMemIniFile IniFile, string Key)
        {
            m_Items.Clear();
            // Example: "A, B,,a" yields A and B. Pieces are trimmed, blanks are skipped, and "a"
            // is dropped as a duplicate of A.
            foreach (string s in IniFile.ReadString("Graph Definitions", Key, "").Split(','))
                if (s.Trim() != "") AddGroupByItem(s.Trim());
        }

        public void ClearAll()
        {
            m_Items.Clear();
        }

        public virtual void Assign(object Source)
        {
            TLra_GroupByData g = Source as TLra_GroupByData;
            if (g == null || g == this) return;
            // Builds a fresh copy, so later changes to either object leave the other's list alone.
            m_Items = new List<string>(g.m_Items);
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
