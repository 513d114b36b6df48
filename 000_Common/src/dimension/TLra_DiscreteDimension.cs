/*
 * Holds a discrete dimension's values as an ordered list of strings and turns them into a SQL
 * condition. Values arrive one at a time (AddDimensionValue skips duplicates,
 * AddDimensionValueNoCheck does not), from a copied dimension (CopyValuesFrom), from saved text
 * (ReadValue) or from database rows (AddDatabaseValue). The flags IsNumber, ISequential, InRange
 * and LikeMode pick the saved type name and the shape of the condition that ValuesCondition
 * builds. SaveToFile adds LikeMode to the section the base writes, and the ini constructor reads
 * it back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Analysis.ApiDL;
using MyIniFiles;

namespace dimension
{
    /// <summary>A dimension of named values (event names, host names ...); a filter keeps the
    /// rows whose value is one of them, or matches one of them as a pattern (LikeMode).</summary>
    public partial class TLra_DiscreteDimension : TLra_Dimension
    {
        /// <summary>
        /// TLra_FilterData.ReadFromFile uses this factory for every saved type other than
        /// IdsDimension, RelatedContinuous, Continuous and ContinuousNumber.
        /// </summary>
        public static InstanceClassFromId m_ClassAssociatedWithFactoryId =
            (IniFile, Section, MetadataModule) => new TLra_DiscreteDimension(IniFile, Section, MetadataModule);

        /// <summary>
        /// Insertion order is kept, and the indexes used by GetDimensionValue and
        /// GetDimensionValueIndex are positions in this list; every filler except AddDimensionValue
        /// can leave duplicates.
        /// </summary>
        protected List<string> m_Values = new List<string>();
        public bool IsNumber;
        public bool ISequential;
        /// <summary>The values are the ends of a range of numbers (a numeric filter "from - to").</summary>
        public bool InRange;
        public TLikeComparison LikeMode = TLikeComparison.lcNone;

        public TLra_DiscreteDimension(string DimensionName, string DimensionTableName, metadata.TLra_MetadataDataModule MetadataModule)
            : base(DimensionName, DimensionTableName, MetadataModule) { }

        public TLra_DiscreteDimension(TLra_Dimension Source, bool CopyValues) : base(Source, CopyValues)
        {
            // Flags are copied only from another discrete dimension; other kinds of source leave
            // the defaults.
            TLra_DiscreteDimension d = Source as TLra_DiscreteDimension;
            if (d != null) CopyFlags(d);
        }

        public TLra_DiscreteDimension(TMyMemIniFile IniFile, string Section, metadata.TLra_MetadataDataModule MetadataModule)
            : base(IniFile, Section, MetadataModule)
        {
            // The stored integer is cast with no range check; a missing key gives 0.
            LikeMode = (TLikeComparison)((Borland.Vcl.TCustomIniFile)IniFile).ReadInteger(Section, "LikeMode", 0);
        }

        private void CopyFlags(TLra_DiscreteDimension d)
        {
            IsNumber = d.IsNumber;
            ISequential = d.ISequential;
            InRange = d.InRange;
            LikeMode = d.LikeMode;
        }

        public string LikeModeText
        {
            // The array has three texts, so an enum value outside 0 to 2 throws
            // IndexOutOfRangeException.
            get { return Units.dimension.LIKE_COMPARISON_TEXT[(int)LikeMode]; }
        }

        public override int DimensionValuesCount
        {
            get { return m_Values.Count; }
        }

        public override void ClearAll()
        {
            m_Values.Clear();
        }

        /// <summary>Adds a value that isn't held yet.</summary>
        public override void AddDimensionValue(string Value)
        {
            // Contains is a linear, case-sensitive match, so "a" and "A" are both kept.
            if (!m_Values.Contains(Value)) m_Values.Add(Value);
        }

        public void AddDimensionValueNoCheck(string Value)
        {
            m_Values.Add(Value);
        }

        public override bool GetDimensionValue(int Index, ref string Value)
        {
            // An index out of range returns false and leaves Value unchanged.
            if (Index < 0 || Index >= m_Values.Count) return false;
            Value = m_Values[Index];
            return true;
        }

        /// <summary>Empty, or holding only "none" values ("", and -1 of a number dimension).</summary>
        public override bool IsEmptyConsidered()
        {
            // TrueForAll is true for an empty list; "-1" is matched as text only, so "-1.0" counts
            // as a real value.
            return m_Values.TrueForAll(v => string.IsNullOrEmpty(v) || (IsNumber && v == "-1"));
        }

        public int GetDimensionValueIndex(string Value)
        {
            return m_Values.IndexOf(Value);
        }

        public bool HasDimensionValue(string Value)
        {
            return m_Values.Contains(Value);
        }

        protected override void CopyValuesFrom(TLra_Dimension Source)
        {
            string s = null;
            // Values are appended to any already held, not replacing them.
            for (int i = 0; i < Source.DimensionValuesCount; i++)
                if (Source.GetDimensionValue(i, ref s)) m_Values.Add(s);
            TLra_DiscreteDimension d = Source as TLra_DiscreteDimension;
            if (d != null) CopyFlags(d);
        }

        protected override string TypeName()
        {
            // ISequential wins over IsNumber; ReadFromFile sets these flags back from the same
            // three names.
            return ISequential ? "Sequential" : IsNumber ? "DiscreteNumber" : "Discrete";
        }

        protected override string WriteValue(int Index) { return m_Values[Index]; }
        protected override void ReadValue(string Text) { m_Values.Add(Text); }

        public override void SaveToFile(TMyMemIniFile IniFile, string Section, bool WithValues = true)
        {
            base.SaveToFile(IniFile, Section, WithValues);
            ((Borland.Vcl.TCustomIniFile)IniFile).WriteInteger(Section, "LikeMode", (int)LikeMode);
        }

        private string Literal(string v)
        {
            double d;
            // A number is written in invariant form, so "1.50" becomes 1.5; text that does not
            // parse is quoted instead.
            if (IsNumber && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d.ToString(CultureInfo.InvariantCulture);
            return Quote(v);
        }

        protected override string ValuesCondition(string Column)
        {
            if (m_Values.Count == 0) return "";
            List<string> parts = new List<string>();
            // In a like mode, '*' becomes '%' and each value is quoted even when IsNumber; "Log*"
            // and "Err" give (Column LIKE 'Log%' OR Column LIKE 'Err'), and NotLike puts NOT in
            // front.
            if (LikeMode != TLikeComparison.lcNone)
            {
                foreach (string v in m_Values)
                    parts.Add(Column + " LIKE " + Quote(v.Replace('*', '%')));
                string c = "(" + string.Join(" OR ", parts.ToArray()) + ")";
                return LikeMode == TLikeComparison.NotLike ? "NOT " + c : c;
            }
            // Only exactly two values make a range, the first as the lower bound: "5" and "10"
            // give (Column >= 5 AND Column <= 10); any other count falls through to an IN list.
            if (InRange && IsNumber && m_Values.Count == 2)
                return "(" + Column + " >= " + Literal(m_Values[0]) + " AND " + Column + " <= " + Literal(m_Values[1]) + ")";
            foreach (string v in m_Values) parts.Add(Literal(v));
            return Column + " IN (" + string.Join(", ", parts.ToArray()) + ")";
        }

        protected override void AddDatabaseValue(DbReaderHelper Reader)
        {
            // Only the first column of each row is read, and no duplicate check is made.
            while (Reader.Read())
                m_Values.Add(Reader.AsString(0));
        }
    }
}
