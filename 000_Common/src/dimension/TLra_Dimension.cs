using System;
using System.Collections.Generic;
using Borland.Vcl;
using LRTypes;
using MyIniFiles;

namespace dimension
{
    /// <summary>
    /// A dimension of the session's data (a column of a fact table or of a table it joins) with
    /// a set of values: the values a filter lets through, the values found in the database.
    /// Each kind keeps its own sort of values; the base answers for the kinds it doesn't hold.
    /// </summary>
    public abstract partial class TLra_Dimension : IDisposable
    {
        /// <summary>Makes a dimension of a kind from its section of an ini file.</summary>
        public delegate object InstanceClassFromId(TMyMemIniFile IniFile, string Section, metadata.TLra_MetadataDataModule MetadataModule);

        protected string m_DimensionName;
        protected string m_DimensionTableName;
        protected metadata.TLra_MetadataDataModule m_MetadataModule;
        protected object m_AddInfo;

        public TEqualType EqualFlag = TEqualType.etEqual;
        public string BaseDimensionName = "nil";
        /// <summary>False when a filter holds the dimension but doesn't apply it.</summary>
        public bool Effective = true;
        /// <summary>The dimension's database name (its column), which stays when the name shown changes.</summary>
        public string InternalDimName;

        protected TLra_Dimension(string DimensionName, string DimensionTableName, metadata.TLra_MetadataDataModule MetadataModule)
        {
            m_DimensionName = DimensionName;
            m_DimensionTableName = DimensionTableName;
            m_MetadataModule = MetadataModule;
            InternalDimName = DimensionName;
        }

        protected TLra_Dimension(TLra_Dimension Source, bool CopyValues)
            : this(Source.m_DimensionName, Source.m_DimensionTableName, Source.m_MetadataModule)
        {
            EqualFlag = Source.EqualFlag;
            BaseDimensionName = Source.BaseDimensionName;
            Effective = Source.Effective;
            InternalDimName = Source.InternalDimName;
            m_AddInfo = Source.m_AddInfo;
            if (CopyValues) CopyValuesFrom(Source);
        }

        protected TLra_Dimension(TMyMemIniFile IniFile, string Section, metadata.TLra_MetadataDataModule MetadataModule)
            : this(IniFile.ReadString(Section, "DimensionName", ""), IniFile.ReadString(Section, "TableName", ""), MetadataModule)
        {
            EqualFlag = (TEqualType)((TCustomIniFile)IniFile).ReadInteger(Section, "EqualFlag", 0);
            BaseDimensionName = IniFile.ReadString(Section, "BaseDimension", "nil");
            InternalDimName = IniFile.ReadString(Section, "InternalName", m_DimensionName);
            int count = ((TCustomIniFile)IniFile).ReadInteger(Section, "ValuesCount", 0);
            for (int i = 0; i < count; i++)
                ReadValue(IniFile.ReadString(Section, "Value" + i, ""));
        }

        public string DimensionName
        {
            get { return m_DimensionName; }
            set { m_DimensionName = value; }
        }

        public string DimensionTableName
        {
            get { return m_DimensionTableName; }
            set { m_DimensionTableName = value; }
        }

        public metadata.TLra_MetadataDataModule MetadataModule
        {
            get
            {
                if (m_MetadataModule == null && Units.dimension.GProcGetMetadataDataModule != null)
                    return Units.dimension.GProcGetMetadataDataModule();
                return m_MetadataModule;
            }
            set { m_MetadataModule = value; }
        }

        public abstract int DimensionValuesCount { get; }
        public abstract void ClearAll();
        protected abstract void CopyValuesFrom(TLra_Dimension Source);
        /// <summary>The kind's name in a saved file ("Discrete", "IdsDimension", "Continuous" ...).</summary>
        protected abstract string TypeName();
        /// <summary>Value i as written to a saved file.</summary>
        protected abstract string WriteValue(int Index);
        protected abstract void ReadValue(string Text);
        /// <summary>The SQL condition on Column ("@Name@") that the values make.</summary>
        protected abstract string ValuesCondition(string Column);
        /// <summary>Distinct values from a database reader's first column.</summary>
        protected abstract void AddDatabaseValue(Analysis.ApiDL.DbReaderHelper Reader);

        public virtual void AddDimensionValue(string Value) { }
        public virtual void AddDimensionValue(TRangePair Value) { }
        public virtual void AddDimensionValue(TRelatedContinuousDimensionValue Value) { }
        public virtual bool GetDimensionValue(int Index, ref string Value) { Value = WriteValue(Index); return true; }
        public virtual bool GetDimensionValue(int Index, ref TRangePair Value) { return false; }
        public virtual bool GetDimensionValue(int Index, ref TRelatedContinuousDimensionValue Value) { return false; }
        public virtual void AddOrUpdateDimensionValue(TRelatedContinuousDimensionValue Value) { AddDimensionValue(Value); }

        public bool IsEmpty()
        {
            return DimensionValuesCount == 0;
        }

        /// <summary>True when the dimension holds no data: no values, or only "none" values.</summary>
        public virtual bool IsEmptyConsidered()
        {
            return IsEmpty();
        }

        public bool CanChangeEqual()
        {
            return this is TLra_DiscreteDimension;
        }

        /// <summary>"@Name@": the name as the names map replaces it in statements.</summary>
        public string GetEncodeDimensionName()
        {
            return "@" + m_DimensionName + "@";
        }

        public void GetAddInfo(ref object AddInfo) { AddInfo = m_AddInfo; }
        public void GetAddInfo(ref bool AddInfo) { AddInfo = m_AddInfo is bool && (bool)m_AddInfo; }
        public void SetAddInfo(object AddInfo) { m_AddInfo = AddInfo; }

        /// <summary>The filter's condition: Dimension is "@Name@", Statement the condition on
        /// it ("" when the values make none). InUI asks for the condition of a UI filter (the
        /// negation applies as well); WithValues asks for the values (always here).</summary>
        public analysis_server_driver.TFilterStructure GetFilterStatement(bool InUI, bool WithValues)
        {
            analysis_server_driver.TFilterStructure f = new analysis_server_driver.TFilterStructure();
            f.Dimension = GetEncodeDimensionName();
            string cond = ValuesCondition(f.Dimension);
            if (cond != "" && EqualFlag == TEqualType.etNotEqual)
                cond = "NOT (" + cond + ")";
            f.Statement = cond;
            return f;
        }

        /// <summary>Reads the dimension's values from the database: the distinct values of its
        /// column in the rows of FactTable (a condition may narrow them). Clear replaces the
        /// values held.</summary>
        public virtual void FillDataFromDatabase(string FactTable, string Condition, bool Clear)
        {
            if (Clear) ClearAll();
            metadata.TLra_MetadataDataModule m = MetadataModule;
            if (m == null) return;
            using (Analysis.ApiDL.DbReaderHelper r = m.GetDimensionValues(FactTable, m_DimensionTableName, m_DimensionName, Condition))
                AddDatabaseValue(r);
        }

        public bool IsEqual(TLra_Dimension Other)
        {
            if (Other == null || Other.GetType() != GetType() || Other.m_DimensionName != m_DimensionName
                || Other.EqualFlag != EqualFlag || Other.DimensionValuesCount != DimensionValuesCount) return false;
            for (int i = 0; i < DimensionValuesCount; i++)
                if (WriteValue(i) != Other.WriteValue(i)) return false;
            return true;
        }

        /// <summary>True when some value of A is a value of B (for ranges: they overlap).</summary>
        public bool AreDimensionsIntersect(TLra_Dimension A, TLra_Dimension B)
        {
            if (A == null || B == null) return false;
            if (A.IsEmpty() || B.IsEmpty()) return true;
            if (A is TLra_ContinuousDimension && B is TLra_ContinuousDimension)
            {
                TRangePair a = new TRangePair(), b = new TRangePair();
                for (int i = 0; i < A.DimensionValuesCount; i++)
                    for (int j = 0; j < B.DimensionValuesCount; j++)
                        if (A.GetDimensionValue(i, ref a) && B.GetDimensionValue(j, ref b) && a.min <= b.max && b.min <= a.max)
                            return true;
                return false;
            }
            HashSet<string> vals = new HashSet<string>();
            for (int i = 0; i < A.DimensionValuesCount; i++) vals.Add(A.WriteValue(i));
            for (int j = 0; j < B.DimensionValuesCount; j++)
                if (vals.Contains(B.WriteValue(j))) return true;
            return false;
        }

        public TLra_Dimension CloneWithoutValues()
        {
            return (TLra_Dimension)Activator.CreateInstance(GetType(), new object[] { this, false });
        }

        public virtual void Assign(TLra_Dimension Source)
        {
            ClearAll();
            m_DimensionName = Source.m_DimensionName;
            m_DimensionTableName = Source.m_DimensionTableName;
            m_MetadataModule = Source.m_MetadataModule;
            EqualFlag = Source.EqualFlag;
            BaseDimensionName = Source.BaseDimensionName;
            Effective = Source.Effective;
            InternalDimName = Source.InternalDimName;
            CopyValuesFrom(Source);
        }

        public virtual void SaveToFile(TMyMemIniFile IniFile, string Section, bool WithValues = true)
        {
            IniFile.WriteString(Section, "DimensionType", TypeName());
            IniFile.WriteString(Section, "DimensionName", m_DimensionName);
            IniFile.WriteString(Section, "TableName", m_DimensionTableName);
            IniFile.WriteString(Section, "BaseDimension", BaseDimensionName);
            IniFile.WriteString(Section, "InternalName", InternalDimName);
            ((TCustomIniFile)IniFile).WriteInteger(Section, "EqualFlag", (int)EqualFlag);
            int count = WithValues ? DimensionValuesCount : 0;
            ((TCustomIniFile)IniFile).WriteInteger(Section, "ValuesCount", count);
            for (int i = 0; i < count; i++)
                IniFile.WriteString(Section, "Value" + i, WriteValue(i));
        }

        public void SaveToFile(string Section, TMyMemIniFile IniFile)
        {
            SaveToFile(IniFile, Section, true);
        }

        internal static string Quote(string Value)
        {
            return "'" + (Value ?? "").Replace("'", "''") + "'";
        }

        public virtual void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
