/*
 * Keeps a dimension's values as integer ids in a sorted, duplicate-free list and turns them into
 * names read from a names table. AddId and AddIdNoCheck keep that order, which IdExists, ItFind
 * and the iterator methods rely on. CheckVals loads names and memos once per instance, and the
 * copy constructor shares them. GetPathStr, GetShortName, GetValStrToId and the UI strings read
 * them. Ids go to the ini file as decimal text and to SQL as an IN list, which AsParent widens to
 * the child paths.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Analysis.ApiDL;
using MyIniFiles;

namespace dimension
{
    /// <summary>
    /// A dimension whose values are ids into a names table (measurement paths, SQL texts ...);
    /// the ids are kept sorted and walked with an iterator (ItBegin, ItNext, ItIsEnd, ItId).
    /// Names come from the names table on CheckVals: id column first, name second, and a
    /// third "memo" column when the table has one. A tree dimension's names are paths whose
    /// parts are separated by '\'.
    /// </summary>
    public partial class TLra_IdsDimension : TLra_DiscreteDimension
    {
        /// <summary>
        /// Used by TLra_FilterData.ReadFromFile for sections whose DimensionType is "IdsDimension".
        /// </summary>
        public static new InstanceClassFromId m_ClassAssociatedWithFactoryId =
            (IniFile, Section, MetadataModule) => new TLra_IdsDimension(IniFile, Section, MetadataModule);

        /// <summary>
        /// Ascending and distinct; an index into this list is also an iterator position.
        /// </summary>
        protected List<int> m_Ids = new List<int>();
        /// <summary>
        /// Null until CheckVals runs, then non-null even if nothing could be read, so the table is
        /// queried at most once.
        /// </summary>
        private Dictionary<int, string> m_Names;
        private Dictionary<int, string> m_Memos;
        public string BasedOnTableName = "";
        public bool IsTree;
        public bool AsParent;

        public TLra_IdsDimension(string DimensionName, string DimensionTableName, metadata.TLra_MetadataDataModule MetadataModule)
            : base(DimensionName, DimensionTableName, MetadataModule) { IsNumber = true; }

        /// <summary>
        /// Values are copied here, not by the base, because a non-ids source's values may be names,
        /// and resolving names needs BasedOnTableName and the shared names to be set first.
        /// </summary>
        public TLra_IdsDimension(TLra_Dimension Source, bool CopyValues) : base(Source, false)
        {
            IsNumber = true;
            TLra_IdsDimension d = Source as TLra_IdsDimension;
            if (d != null)
            {
                BasedOnTableName = d.BasedOnTableName;
                IsTree = d.IsTree;
                AsParent = d.AsParent;
                // The copy shares the source's dictionaries, so it does not read the table again.
                // AsParent is copied but is not written by SaveToFile or read by the ini
                // constructor.
                m_Names = d.m_Names;
                m_Memos = d.m_Memos;
            }
            if (CopyValues) CopyValuesFrom(Source);
        }

        /// <summary>
        /// The base constructor has already read the values through ReadValue, which only parses
        /// numbers, so BasedOnTableName is not needed yet.
        /// </summary>
        public TLra_IdsDimension(TMyMemIniFile IniFile, string Section, metadata.TLra_MetadataDataModule MetadataModule)
            : base(IniFile, Section, MetadataModule)
        {
            IsNumber = true;
            BasedOnTableName = IniFile.ReadString(Section, "BasedOnTable", "");
            IsTree = IniFile.ReadBool(Section, "IsTree", false);
        }

        public override int DimensionValuesCount
        {
            get { return m_Ids.Count; }
        }

        public override void ClearAll()
        {
            m_Ids.Clear();
        }

        /// <summary>Empty, or holding only the "none" id -1.</summary>
        public override bool IsEmptyConsidered()
        {
            // TrueForAll is true on an empty list, so {} and {-1} count as empty but {-1, 3} does
            // not.
            return m_Ids.TrueForAll(i => i == -1);
        }

        public int IdsCount()
        {
            return m_Ids.Count;
        }

        public List<int> Ids
        {
            get { return m_Ids; }
        }

        public bool IdExists(int Id)
        {
            return m_Ids.BinarySearch(Id) >= 0;
        }

        public void AddId(int Id)
        {
            int i = m_Ids.BinarySearch(Id);
            // When the id is missing, BinarySearch returns the complement of the insertion index:
            // for {2, 5}, adding 4 gives ~1, so 4 goes to index 1. A duplicate gives a
            // non-negative index and is skipped.
            if (i < 0) m_Ids.Insert(~i, Id);
        }

        /// <summary>Adds an id known to be new and larger than those held (reading in order).</summary>
        public void AddIdNoCheck(int Id)
        {
            // Falls back to AddId when Id is not above the last id, so unsorted or repeated input
            // still keeps the list sorted and distinct.
            if (m_Ids.Count > 0 && m_Ids[m_Ids.Count - 1] >= Id) AddId(Id);
            else m_Ids.Add(Id);
        }

        public override void AddDimensionValue(string Value)
        {
            int id;
            // Numeric text is taken as the id itself; other text is looked up as a name, and
            // unknown names are dropped.
            if (int.TryParse(Value, out id) || GetValStrToId(Value, ref id)) AddId(id);
        }

        /// <summary>
        /// Gives the id as decimal text, not its name.
        /// </summary>
        public override bool GetDimensionValue(int Index, ref string Value)
        {
            if (Index < 0 || Index >= m_Ids.Count) return false;
            Value = m_Ids[Index].ToString();
            return true;
        }

        public int ItBegin() { return 0; }
        public bool ItIsEnd(int It) { return It >= m_Ids.Count; }
        public int ItNext(int It) { return It + 1; }
        public bool ItNext(ref int It) { It++; return It < m_Ids.Count; }
        /// <summary>
        /// Has no end check; a position at or past Count throws from the list indexer.
        /// </summary>
        public int ItId(int It) { return m_Ids[It]; }

        public int ItFind(int Id)
        {
            int i = m_Ids.BinarySearch(Id);
            // An id that is not held maps to Count, which ItIsEnd reports as the end.
            return i < 0 ? m_Ids.Count : i;
        }

        /// <summary>Reads the names table once.</summary>
        public void CheckVals()
        {
            if (m_Names != null) return;
            m_Names = new Dictionary<int, string>();
            m_Memos = new Dictionary<int, string>();
            metadata.TLra_MetadataDataModule m = MetadataModule;
            // BasedOnTableName wins unless it is empty or "nil".
            string table = string.IsNullOrEmpty(BasedOnTableName) || BasedOnTableName == "nil" ? m_DimensionTableName : BasedOnTableName;
            // A missing module or table leaves both dictionaries empty, and no later call retries.
            if (m == null || string.IsNullOrEmpty(table) || !m.CheckIfTableExist(table)) return;
            using (DbReaderHelper r = m.DatabaseDataModule.ExecuteReaderHelper("SELECT * FROM [" + table + "]"))
                while (r.Read())
                {
                    int id = r.AsInteger(0);
                    // Columns are read by position. With a single column the name is the id's
                    // text, and a repeated id keeps its last row.
                    m_Names[id] = r.Owner.FieldCount > 1 ? r.AsString(1) : id.ToString();
                    if (r.Owner.FieldCount > 2) m_Memos[id] = r.AsString(2);
                }
        }

        /// <summary>Every id of the names table with its name.</summary>
        public GeneralClasses.TMapIdToVars AllVals
        {
            get
            {
                CheckVals();
                GeneralClasses.TMapIdToVars map = new GeneralClasses.TMapIdToVars();
                // Holds every id in the names table, not just the ids this dimension holds.
                foreach (KeyValuePair<int, string> p in m_Names) map.Add(p.Key, p.Value);
                return map;
            }
        }

        /// <summary>The full name (path) of an id.</summary>
        public bool GetPathStr(int Id, ref string Value)
        {
            CheckVals();
            return m_Names.TryGetValue(Id, out Value);
        }

        public bool GetPathStr(object Id, ref string Value)
        {
            return GetPathStr(Convert.ToInt32(Id), ref Value);
        }

        /// <summary>The name of an id; of a tree path, its last part.</summary>
        public bool GetShortName(int Id, ref string Value)
        {
            string path = null;
            if (!GetPathStr(Id, ref path)) return false;
            // For a tree, "A\B\C" gives "C"; otherwise the whole name is returned.
            Value = IsTree && path.LastIndexOf('\\') >= 0 ? path.Substring(path.LastIndexOf('\\') + 1) : path;
            return true;
        }

        public bool GetShortName(object Id, ref string Value)
        {
            return GetShortName(Convert.ToInt32(Id), ref Value);
        }

        /// <summary>Short name and memo of the id at the iterator.</summary>
        public bool GetShortNameAndMemo(int It, ref string ShortName, ref string Memo)
        {
            if (ItIsEnd(It)) return false;
            int id = m_Ids[It];
            if (!GetShortName(id, ref ShortName)) return false;
            // The memo is "" when the table has no third column.
            if (!m_Memos.TryGetValue(id, out Memo)) Memo = "";
            return true;
        }

        /// <summary>The id whose name is Value.</summary>
        public bool GetValStrToId(string Value, ref int Id)
        {
            CheckVals();
            // A linear scan; if names repeat, the match the enumeration reaches first wins.
            foreach (KeyValuePair<int, string> p in m_Names)
                if (p.Value == Value) { Id = p.Key; return true; }
            return false;
        }

        /// <summary>The names of the ids held, for showing a filter: "a; b; c".</summary>
        public string GetFilterUIString(bool ShortNames)
        {
            List<string> l = new List<string>();
            string s = null;
            foreach (int id in m_Ids)
                l.Add((ShortNames ? GetShortName(id, ref s) : GetPathStr(id, ref s)) ? s : id.ToString());
            return string.Join("; ", l.ToArray());
        }

        protected override void CopyValuesFrom(TLra_Dimension Source)
        {
            TLra_IdsDimension d = Source as TLra_IdsDimension;
            // Appending the source's sorted list keeps the order only because every caller passes
            // an empty list: a new instance, or one just cleared by Assign.
            if (d != null) m_Ids.AddRange(d.m_Ids);
            else
            {
                string s = null;
                for (int i = 0; i < Source.DimensionValuesCount; i++)
                    if (Source.GetDimensionValue(i, ref s)) AddDimensionValue(s);
            }
        }

        protected override string TypeName() { return "IdsDimension"; }
        protected override string WriteValue(int Index) { return m_Ids[Index].ToString(); }
        /// <summary>
        /// Text that is not an integer is skipped.
        /// </summary>
        protected override void ReadValue(string Text) { int id; if (int.TryParse(Text, out id)) AddId(id); }

        public override void SaveToFile(TMyMemIniFile IniFile, string Section, bool WithValues = true)
        {
            base.SaveToFile(IniFile, Section, WithValues);
            // These two keys are what the ini constructor reads back.
            IniFile.WriteString(Section, "BasedOnTable", BasedOnTableName);
            IniFile.WriteBool(Section, "IsTree", IsTree);
        }

        protected override string ValuesCondition(string Column)
        {
            // An empty result means no condition, so GetFilterStatement also adds no NOT.
            if (m_Ids.Count == 0) return "";
            // For ids {3, 8} and column "@Path@", this gives "@Path@ IN (3, 8)". With AsParent it
            // gives "@Path@ IN (SELECT [Tree Path ID] FROM MsrsTreePath WHERE [Parent Path ID] IN
            // (3, 8))".
            string Ids = string.Join(", ", m_Ids.ConvertAll(i => i.ToString()).ToArray());
            // Ids as parents stand for the paths under them in the session's measurement tree.
            return Column + " IN (" + (AsParent ? "SELECT [Tree Path ID] FROM MsrsTreePath WHERE [Parent Path ID] IN (" + Ids + ")" : Ids) + ")";
        }

        /// <summary>
        /// Reads the first column as ints, appending cheaply while the ids arrive in ascending
        /// order.
        /// </summary>
        protected override void AddDatabaseValue(DbReaderHelper Reader)
        {
            while (Reader.Read()) AddIdNoCheck(Reader.AsInteger(0));
        }
    }
}
