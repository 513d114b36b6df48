/*
 * Holds pairs of a base dimension value and a numeric range, and builds a condition that keeps
 * rows whose column lies in the range of their own base value. Pairs come from AddDimensionValue
 * (appends), AddOrUpdateDimensionValue (widens the range of a base value already held), ReadValue
 * (saved "min;max;base" text), AddDatabaseValue (database rows) or CopyValuesFrom. ValuesCondition
 * ORs one clause per pair.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Analysis.ApiDL;
using LRTypes;
using MyIniFiles;

namespace dimension
{
    /// <summary>A continuous dimension whose ranges belong to values of a base dimension (the
    /// run time of each event, say): each value is a base value with its range, and a filter
    /// keeps the rows inside the range of their base value.</summary>
    public partial class TLra_RelatedContinuousDimension : TLra_ContinuousDimension
    {
        /// <summary>
        /// ReadFromFile picks this factory for the saved type "RelatedContinuous"; new hides the
        /// continuous dimension's factory of the same name.
        /// </summary>
        public static new InstanceClassFromId m_ClassAssociatedWithFactoryId =
            (IniFile, Section, MetadataModule) => new TLra_RelatedContinuousDimension(IniFile, Section, MetadataModule);

        /// <summary>
        /// Only AddOrUpdateDimensionValue keeps one entry per base value; the other fillers append,
        /// so a base value may appear more than once.
        /// </summary>
        protected List<TRelatedContinuousDimensionValue> m_Values = new List<TRelatedContinuousDimensionValue>();

        public TLra_RelatedContinuousDimension(string DimensionName, string DimensionTableName, metadata.TLra_MetadataDataModule MetadataModule)
            : base(DimensionName, DimensionTableName, MetadataModule) { }

        /// <summary>
        /// CopyValuesFrom copies pairs only when the source is a related continuous dimension.
        /// </summary>
        public TLra_RelatedContinuousDimension(TLra_Dimension Source, bool CopyValues) : base(Source, CopyValues) { }

        public TLra_RelatedContinuousDimension(TMyMemIniFile IniFile, string Section, metadata.TLra_MetadataDataModule MetadataModule)
            : base(IniFile, Section, MetadataModule) { }

        public override int DimensionValuesCount
        {
            get { return m_Values.Count; }
        }

        public override void ClearAll()
        {
            m_Values.Clear();
        }

        public override void AddDimensionValue(TRelatedContinuousDimensionValue Value)
        {
            m_Values.Add(Value);
        }

        /// <summary>Widens the range of the value's base value, or adds it.</summary>
        public override void AddOrUpdateDimensionValue(TRelatedContinuousDimensionValue Value)
        {
            // Base values are matched with ordinal ==, and only the first match is widened: [2, 5]
            // merged with [1, 4] gives [1, 5].
            for (int i = 0; i < m_Values.Count; i++)
                if (m_Values[i].BaseDimensionValue == Value.BaseDimensionValue)
                {
                    // The element is read out, widened and stored back at index i, so the list
                    // holds the widened range.
                    TRelatedContinuousDimensionValue v = m_Values[i];
                    v.Value.min = Math.Min(v.Value.min, Value.Value.min);
                    v.Value.max = Math.Max(v.Value.max, Value.Value.max);
                    m_Values[i] = v;
                    return;
                }
            m_Values.Add(Value);
        }

        public void UpdateDimensionValue(int Index, TRelatedContinuousDimensionValue Value)
        {
            // No bounds check, so a bad index throws ArgumentOutOfRangeException.
            m_Values[Index] = Value;
        }

        public override bool GetDimensionValue(int Index, ref TRelatedContinuousDimensionValue Value)
        {
            if (Index < 0 || Index >= m_Values.Count) return false;
            Value = m_Values[Index];
            return true;
        }

        public override bool GetDimensionValue(int Index, ref TRangePair Value)
        {
            if (Index < 0 || Index >= m_Values.Count) return false;
            // Only the range is returned; the base value is dropped.
            Value = m_Values[Index].Value;
            return true;
        }

        /// <summary>The value with the highest range end.</summary>
        public bool GetMaxDimensionValue(ref TRelatedContinuousDimensionValue Value)
        {
            if (m_Values.Count == 0) return false;
            // Ties keep the earliest entry; an empty list returns false and leaves Value
            // unchanged.
            Value = m_Values[0];
            foreach (TRelatedContinuousDimensionValue v in m_Values)
                if (v.Value.max > Value.Value.max) Value = v;
            return true;
        }

        protected override void CopyValuesFrom(TLra_Dimension Source)
        {
            TLra_RelatedContinuousDimension d = Source as TLra_RelatedContinuousDimension;
            // AddRange appends without merging base values already held.
            if (d != null) m_Values.AddRange(d.m_Values);
        }

        protected override string TypeName() { return "RelatedContinuous"; }

        protected override string WriteValue(int Index)
        {
            // The base value goes last, so it may itself contain ';': ReadValue splits into at
            // most three parts.
            return Num(m_Values[Index].Value.min) + ";" + Num(m_Values[Index].Value.max) + ";" + m_Values[Index].BaseDimensionValue;
        }

        protected override void ReadValue(string Text)
        {
            // Null becomes empty text, and text with fewer than three parts is skipped without
            // error; a bad number makes double.Parse throw FormatException.
            string[] p = (Text ?? "").Split(new char[] { ';' }, 3);
            if (p.Length < 3) return;
            TRelatedContinuousDimensionValue v = new TRelatedContinuousDimensionValue();
            v.Value.min = double.Parse(p[0], CultureInfo.InvariantCulture);
            v.Value.max = double.Parse(p[1], CultureInfo.InvariantCulture);
            v.BaseDimensionValue = p[2];
            m_Values.Add(v);
        }

        protected override string BaseFieldName()
        {
            return BaseDimensionName;
        }

        /// <summary>Rows of (base value, min, max): one value a base value.</summary>
        protected override void AddDatabaseValue(DbReaderHelper Reader)
        {
            // Columns are 0 base value, 1 min and 2 max, one pair per row with no merging.
            while (Reader.Read())
            {
                TRelatedContinuousDimensionValue v = new TRelatedContinuousDimensionValue();
                v.BaseDimensionValue = Reader.AsString(0);
                v.Value.min = Reader.AsDouble(1);
                v.Value.max = Reader.AsDouble(2);
                m_Values.Add(v);
            }
        }

        protected override string ValuesCondition(string Column)
        {
            if (m_Values.Count == 0) return "";
            List<string> parts = new List<string>();
            // The base column is written between @ signs, while Column is used as given.
            string baseCol = "@" + BaseDimensionName + "@";
            foreach (TRelatedContinuousDimensionValue v in m_Values)
                parts.Add("(" + baseCol + " = " + Quote(v.BaseDimensionValue) + " AND " + Column + " >= " + Num(v.Value.min) + " AND " + Column + " <= " + Num(v.Value.max) + ")");
            return "(" + string.Join(" OR ", parts.ToArray()) + ")";
        }
    }
}
