/*
 * Keeps a graph's select items as an ordered list, filled by AddSelectStringItem and read either
 * by absolute index or by position among the active items. GetSelectStringStatement turns an item
 * into a TSelectStringStructure, passing its field and count field through GetSelectState.
 * Activity is changed in bulk by title, from a comma-separated string or a string list. Assign
 * replaces the list with copies of another instance's items. The plain indexed getters don't check
 * the index, while GetSelectStringItem and GetActiveSelectStringStatement return false for a bad
 * one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using analysis_server_driver;

namespace selectstring
{
    /// <summary>
    /// The value columns of a graph's query, in order: each a field (or expression) with how
    /// rows are aggregated into it, its role in the result, its title, whether it is active,
    /// and where it was defined.
    /// </summary>
    public partial class TLra_SelectStringData : IDisposable
    {
        /// <summary>
        /// One select item; Assign copies its fields into new instances, so two
        /// TLra_SelectStringData objects never share a TItem.
        /// </summary>
        private class TItem
        {
            public string Field;
            public TAggMethod AggMethod;
            public string CountField;
            public bool Active;
            public TAggResult AggResult;
            public string Title;
            public TSelectDefinedIn DefinedIn;
        }

        private List<TItem> m_Items = new List<TItem>();

        public int SelectStringItemsCount
        {
            get { return m_Items.Count; }
        }

        public int SelectStringActiveItemsCount()
        {
            return m_Items.FindAll(i => i.Active).Count;
        }

        /// <summary>
        /// DIN_BASIC and sdiToQueryDLL are the same enum value, so counting either gives the same
        /// result.
        /// </summary>
        public int CountDefined(TSelectDefinedIn DefinedIn)
        {
            return m_Items.FindAll(i => i.DefinedIn == DefinedIn).Count;
        }

        public void AddSelectStringItem(string Field, TAggMethod AggMethod, string CountField, bool Active,
            TAggResult AggResult, string Title, TSelectDefinedIn DefinedIn)
        {
            TItem i = new TItem();
            i.Field = Field;
            i.AggMethod = AggMethod;
            i.CountField = CountField;
            i.Active = Active;
            i.AggResult = AggResult;
            i.Title = Title;
            i.DefinedIn = DefinedIn;
            m_Items.Add(i);
        }

        /// <summary>
        /// For an index outside 0..Count-1 it returns false and leaves every ref argument as the
        /// caller passed it.
        /// </summary>
        public bool GetSelectStringItem(int Index, ref string Field, ref TAggMethod AggMethod, ref string CountField,
            ref bool Active, ref TAggResult AggResult, ref string Title, ref TSelectDefinedIn DefinedIn)
        {
            if (Index < 0 || Index >= m_Items.Count) return false;
            TItem i = m_Items[Index];
            Field = i.Field;
            AggMethod = i.AggMethod;
            CountField = i.CountField;
            Active = i.Active;
            AggResult = i.AggResult;
            Title = i.Title;
            DefinedIn = i.DefinedIn;
            return true;
        }

        /// <summary>A field as the query's statements name it: "@Field@" for a dimension or
        /// column name; a number or an expression already holding '@' stays as it is.</summary>
        public string GetSelectState(string Field)
        {
            double d;
            // For example "Hits" becomes "@Hits@", while "3.5", "1e3" and "@A@/2" come back
            // unchanged, and null gives "". Parsing uses the invariant culture without thousands
            // separators, so "3,5" counts as a name and is wrapped.
            if (string.IsNullOrEmpty(Field) || Field.IndexOf('@') >= 0
                || double.TryParse(Field, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return Field ?? "";
            return "@" + Field + "@";
        }

        public TSelectStringStructure GetSelectStringStatement(int Index)
        {
            // Index counts every item, active or not, and isn't range-checked; a null title
            // becomes an empty column name.
            TItem i = m_Items[Index];
            TSelectStringStructure s = new TSelectStringStructure();
            s.Statement = GetSelectState(i.Field);
            s.ResultSetColumnName = i.Title ?? "";
            s.CountField = string.IsNullOrEmpty(i.CountField) ? "" : GetSelectState(i.CountField);
            s.AggregateFunction = i.AggMethod;
            s.ResultSetAggregateFunction = i.AggResult;
            s.ActiveState = i.Active;
            return s;
        }

        /// <summary>The item of the ColIndex-th active column.</summary>
        public bool GetActiveSelectStringStatement(int ColIndex, ref TSelectStringStructure SelectString)
        {
            // n counts the active items seen so far, and because && short-circuits it is only
            // incremented for active ones. With items active, inactive, active, ColIndex 1 picks k
            // = 2. A negative or too large ColIndex returns false and leaves SelectString
            // unchanged.
            int n = -1;
            for (int k = 0; k < m_Items.Count; k++)
                if (m_Items[k].Active && ++n == ColIndex)
                {
                    SelectString = GetSelectStringStatement(k);
                    return true;
                }
            return false;
        }

        public bool IsSelecetStringActive(int Index)
        {
            return m_Items[Index].Active;
        }

        public TAggMethod GetAggFunction(int Index)
        {
            return m_Items[Index].AggMethod;
        }

        public TAggResult GetResultAgg(int Index)
        {
            return m_Items[Index].AggResult;
        }

        public TSelectDefinedIn GetDefinedIn(int Index)
        {
            return m_Items[Index].DefinedIn;
        }

        public string get_SelectStringTitle(int Index)
        {
            return m_Items[Index].Title;
        }

        /// <summary>Only the items whose titles SSTitles names (separated by ',') stay active.</summary>
        public void DeactivateAllBut(string SSTitles)
        {
            // Only the given titles are trimmed, and the match is case-sensitive. "A, B" keeps the
            // items titled "A" and "B" and deactivates every other item, including any with a null
            // title.
            List<string> keep = new List<string>(SSTitles.Split(','));
            foreach (TItem i in m_Items) i.Active = keep.Exists(t => t.Trim() == i.Title);
        }

        public void GetActiveTitles(Borland.Vcl.TStringList SSTitleList)
        {
            // Clearing first means the list ends up holding exactly the active titles, in item
            // order.
            SSTitleList.Clear();
            foreach (TItem i in m_Items) if (i.Active) SSTitleList.Add(i.Title);
        }

        /// <summary>Exactly the items whose titles are in the list are active.</summary>
        public void SetActiveTitles(Borland.Vcl.TStringList SSTitleList)
        {
            foreach (TItem i in m_Items) i.Active = SSTitleList.IndexOf(i.Title) >= 0;
        }

        public void ClearAll()
        {
            m_Items.Clear();
        }

        public virtual void Assign(object Source)
        {
            TLra_SelectStringData s = Source as TLra_SelectStringData;
            // Returning early on self is needed: otherwise the Clear would empty the source before
            // its items are copied. A source of another type leaves the items unchanged.
            if (s == null || s == this) return;
            m_Items.Clear();
            foreach (TItem i in s.m_Items)
                AddSelectStringItem(i.Field, i.AggMethod, i.CountField, i.Active, i.AggResult, i.Title, i.DefinedIn);
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
