/*
 * Handles a numeric dimension whose values are min/max ranges, all kept in m_Ranges. Ranges arrive
 * directly, from "min;max" text in invariant culture, or from a database reader. The same list
 * serves the count, saved values (WriteValue) and the SQL filter, which ORs one inclusive test per
 * range. FillDataFromDatabase asks the metadata module for the column's range in a fact table and
 * reads rows of (base, min, max), using only min and max.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Analysis.ApiDL;
using LRTypes;
using MyIniFiles;

namespace dimension
{
    /// <summary>A dimension of numbers (elapsed time, values); its values are ranges, and a
    /// filter keeps the rows inside one of them.</summary>
    public partial class TLra_ContinuousDimension : TLra_Dimension
    {
        /// <summary>
        /// Factory entry that builds this kind from its section of an ini file.
        /// </summary>
        public static InstanceClassFromId m_ClassAssociatedWithFactoryId =
            (IniFile, Section, MetadataModule) => new TLra_ContinuousDimension(IniFile, Section, MetadataModule);

        protected List<TRangePair> m_Ranges = new List<TRangePair>();
        /// <summary>
        /// Picks the saved type name ("Continuous" when true, "ContinuousNumber" otherwise); the
        /// copy constructor carries it over.
        /// </summary>
        public bool IsTimeBased = true;

        public TLra_ContinuousDimension(string DimensionName, string DimensionTableName, metadata.TLra_MetadataDataModule MetadataModule)
            : base(DimensionName, DimensionTableName, MetadataModule) { }

        public TLra_ContinuousDimension(TLra_Dimension Source, bool CopyValues) : base(Source, CopyValues)
        {
            TLra_ContinuousDimension d = Source as TLra_ContinuousDimension;
            if (d != null) IsTimeBased = d.IsTimeBased;
        }

        public TLra_ContinuousDimension(TMyMemIniFile IniFile, string Section, metadata.TLra_MetadataDataModule MetadataModule)
            : base(IniFile, Section, MetadataModule) { }

        public override int DimensionValuesCount
        {
            get { return m_Ranges.Count; }
        }

        public override void ClearAll()
        {
            m_Ranges.Clear();
        }

        public override void AddDimensionValue(TRangePair Value)
        {
            m_Ranges.Add(Value);
        }

        public override void AddDimensionValue(string Value)
        {
            ReadValue(Value);
        }

        public override bool GetDimensionValue(int Index, ref TRangePair Value)
        {
            if (Index < 0 || Index >= m_Ranges.Count) return false;
            Value = m_Ranges[Index];
            return true;
        }

        protected override void CopyValuesFrom(TLra_Dimension Source)
        {
            TLra_ContinuousDimension d = Source as TLra_ContinuousDimension;
            if (d != null) m_Ranges.AddRange(d.m_Ranges);
        }

        protected override string TypeName() { return IsTimeBased ? "Continuous" : "ContinuousNumber"; }

        /// <summary>
        /// Round-trip format in invariant culture, so a value written and parsed back gives the
        /// same double and always uses '.' as decimal point.
        /// </summary>
        internal static string Num(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }

        protected override string WriteValue(int Index)
        {
            return Num(m_Ranges[Index].min) + ";" + Num(m_Ranges[Index].max);
        }

        protected override void ReadValue(string Text)
        {
            // Null reads as empty, and text without a ';' adds nothing; parts after the second are
            // ignored. "1.5;3" becomes the range 1.5 to 3, and a part that is not a number makes
            // double.Parse throw.
            string[] p = (Text ?? "").Split(';');
            if (p.Length < 2) return;
            TRangePair r = new TRangePair();
            r.min = double.Parse(p[0], CultureInfo.InvariantCulture);
            r.max = double.Parse(p[1], CultureInfo.InvariantCulture);
            m_Ranges.Add(r);
        }

        protected override string ValuesCondition(string Column)
        {
            // No ranges make no condition, so GetFilterStatement leaves the statement empty and
            // adds no NOT.
            if (m_Ranges.Count == 0) return "";
            List<string> parts = new List<string>();
            foreach (TRangePair r in m_Ranges)
                parts.Add("(" + Column + " >= " + Num(r.min) + " AND " + Column + " <= " + Num(r.max) + ")");
            return "(" + string.Join(" OR ", parts.ToArray()) + ")";
        }

        /// <summary>The column's whole range in the fact table's rows (meeting Condition), as one value.</summary>
        public override void FillDataFromDatabase(string FactTable, string Condition, bool Clear)
        {
            if (Clear) ClearAll();
            metadata.TLra_MetadataDataModule m = MetadataModule;
            // Without a metadata module the dimension keeps whatever the Clear step left.
            if (m == null) return;
            using (DbReaderHelper r = m.GetContinuousDimensionValues(FactTable, m_DimensionName, BaseFieldName(), Condition))
                AddDatabaseValue(r);
        }

        /// <summary>The column whose values the ranges belong to ("" for a plain continuous dimension).</summary>
        protected virtual string BaseFieldName()
        {
            return "";
        }

        /// <summary>Rows of (base, min, max).</summary>
        protected override void AddDatabaseValue(DbReaderHelper Reader)
        {
            while (Reader.Read())
            {
                TRangePair r = new TRangePair();
                // Column 0, the base value, is skipped; each row adds one range.
                r.min = Reader.AsDouble(1);
                r.max = Reader.AsDouble(2);
                m_Ranges.Add(r);
            }
        }
    }
}
