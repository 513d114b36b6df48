using System;
using System.Collections.Generic;
using Borland.Vcl;
using dimension;
using MyIniFiles;

namespace filterdata
{
    /// <summary>
    /// A filter: the dimensions that narrow a graph's rows, each with its values, and the
    /// dimension functions applied with them. The filter owns its dimensions.
    /// </summary>
    public partial class TLra_FilterData : IDisposable
    {
        protected List<TLra_Dimension> m_Dimensions = new List<TLra_Dimension>();
        protected TLra_DimeFuncList m_DimeFunction = new TLra_DimeFuncList();

        public TLra_FilterData()
        {
        }

        public TLra_FilterData(TLra_FilterData Source)
        {
            Assign(Source);
        }

        public TLra_DimeFuncList DimeFunction
        {
            get { return m_DimeFunction; }
        }

        public int DimensionCount
        {
            get { return m_Dimensions.Count; }
        }

        public int GetDimensionObjCount()
        {
            return m_Dimensions.Count;
        }

        public int NotEmptyDimensionCount
        {
            get
            {
                int n = 0;
                foreach (TLra_Dimension d in m_Dimensions) if (!d.IsEmpty()) n++;
                return n;
            }
        }

        public TLra_Dimension GetDimensionObj(int Index)
        {
            return m_Dimensions[Index];
        }

        /// <summary>The dimension of that name (case ignored), null when not held.</summary>
        public TLra_Dimension GetDimensionObj(string DimensionName)
        {
            foreach (TLra_Dimension d in m_Dimensions)
                if (string.Compare(d.DimensionName, DimensionName, StringComparison.OrdinalIgnoreCase) == 0) return d;
            return null;
        }

        /// <summary>Holds a copy of the dimension (with its values when MakeCopy: the callers fill the
        /// returned one, never the metadata's own), replacing one of the same name unless KeepExisting.</summary>
        public TLra_Dimension AddDimension(TLra_Dimension Dimension, bool MakeCopy = true, bool KeepExisting = false)
        {
            TLra_Dimension old = GetDimensionObj(Dimension.DimensionName);
            if (old != null)
            {
                if (KeepExisting) return old;
                DeleteFilterDimension(Dimension.DimensionName);
            }
            TLra_Dimension d = (TLra_Dimension)Activator.CreateInstance(Dimension.GetType(), new object[] { Dimension, MakeCopy });
            m_Dimensions.Add(d);
            return d;
        }

        /// <summary>Adds an empty dimension of a kind (continuous, related continuous, ids, or
        /// else discrete) named Name in table TableName, based on BaseDimension when that is
        /// given; an existing one of that name is returned instead. UIName is the name shown,
        /// the same as Name here.</summary>
        public TLra_Dimension AddDimension(LRTypes.TDimensionType DimensionType, string Name, string UIName, string TableName, string BaseDimension)
        {
            TLra_Dimension d = GetDimensionObj(Name);
            if (d != null) return d;
            switch (DimensionType)
            {
                case LRTypes.TDimensionType.dimContinuous:
                    d = new TLra_ContinuousDimension(Name, TableName, null);
                    break;
                case LRTypes.TDimensionType.dimContinuousNumber:
                    d = new TLra_ContinuousDimension(Name, TableName, null);
                    ((TLra_ContinuousDimension)d).IsTimeBased = false;
                    break;
                case LRTypes.TDimensionType.dimRelatedContinuous:
                    d = new TLra_RelatedContinuousDimension(Name, TableName, null);
                    break;
                case LRTypes.TDimensionType.dimIdsDimension:
                    d = new TLra_IdsDimension(Name, TableName, null);
                    break;
                default:
                    d = new TLra_DiscreteDimension(Name, TableName, null);
                    ((TLra_DiscreteDimension)d).IsNumber = DimensionType == LRTypes.TDimensionType.dimDiscreteNumber;
                    ((TLra_DiscreteDimension)d).ISequential = DimensionType == LRTypes.TDimensionType.dimSequentialDiscrete;
                    break;
            }
            if (!string.IsNullOrEmpty(BaseDimension)) d.BaseDimensionName = BaseDimension;
            m_Dimensions.Add(d);
            return d;
        }

        public void DeleteFilterDimension(string DimensionName)
        {
            TLra_Dimension d = GetDimensionObj(DimensionName);
            if (d != null)
            {
                m_Dimensions.Remove(d);
                d.Free();
            }
        }

        public void ClearAll()
        {
            foreach (TLra_Dimension d in m_Dimensions) d.Free();
            m_Dimensions.Clear();
            m_DimeFunction.Clear();
        }

        /// <summary>True when no dimension narrows the rows.</summary>
        public bool IsEmpty()
        {
            return NotEmptyDimensionCount == 0 && m_DimeFunction.Count() == 0;
        }

        /// <summary>True when the elapsed time dimension narrows the rows.</summary>
        public bool IsTimeFilterd()
        {
            TLra_Dimension d = GetDimensionObj(LraConstants.Units.LraConstants.TIME_DIM_NAME);
            return d != null && !d.IsEmpty();
        }

        public virtual void Assign(TLra_FilterData Source)
        {
            if (Source == this) return;
            ClearAll();
            foreach (TLra_Dimension d in Source.m_Dimensions) AddDimension(d, true, false);
            m_DimeFunction.Assign(Source.m_DimeFunction);
        }

        public TLra_FilterData Clone()
        {
            TLra_FilterData f = new TLra_FilterData();
            f.Assign(this);
            return f;
        }

        /// <summary>"name = v1, v2; name2 = ..." of the filter's dimensions that aren't hidden,
        /// then the dimension functions.</summary>
        public string GetFilterListAsString(TStrings HiddenDimensions, TLra_DimeFuncList MetadataFuncs)
        {
            List<string> parts = new List<string>();
            string s = null;
            foreach (TLra_Dimension d in m_Dimensions)
            {
                if (d.IsEmpty() || (HiddenDimensions != null && HiddenDimensions.IndexOf(d.DimensionName) >= 0)) continue;
                List<string> vals = new List<string>();
                for (int i = 0; i < d.DimensionValuesCount; i++)
                {
                    LRTypes.TRangePair r = new LRTypes.TRangePair();
                    if (d is TLra_ContinuousDimension && d.GetDimensionValue(i, ref r)) vals.Add(r.min + " - " + r.max);
                    else if (d is TLra_IdsDimension) { int id = ((TLra_IdsDimension)d).ItId(i); vals.Add(((TLra_IdsDimension)d).GetShortName(id, ref s) ? s : id.ToString()); }
                    else if (d.GetDimensionValue(i, ref s)) vals.Add(s);
                }
                parts.Add(d.DimensionName + (d.EqualFlag == TEqualType.etEqual ? " = " : " <> ") + string.Join(", ", vals.ToArray()));
            }
            string f = GetFuncsAsString(MetadataFuncs);
            if (f != "") parts.Add(f);
            return string.Join("; ", parts.ToArray());
        }

        /// <summary>The single value of the "Event Name" dimension, "" unless it holds exactly one.</summary>
        public string SingleValue
        {
            get
            {
                string s = "";
                TLra_Dimension d = GetDimensionObj("Event Name");
                if (d != null && d.DimensionValuesCount == 1 && d.EqualFlag == TEqualType.etEqual) d.GetDimensionValue(0, ref s);
                return s ?? "";
            }
        }

        /// <summary>The values this filter fixes for the dimensions named in DimNames, in the
        /// order of Dims, into Result (ids as their names, short ones when ShortNames).</summary>
        public void GetDimsAsString(TStringList DimNames, TDimensionList Dims, TStringList Result, bool ShortNames)
        {
            string s = null;
            foreach (TLra_Dimension all in Dims)
            {
                if (DimNames.IndexOf(all.DimensionName) < 0) continue;
                TLra_Dimension d = GetDimensionObj(all.DimensionName);
                if (d == null) continue;
                for (int i = 0; i < d.DimensionValuesCount; i++)
                {
                    TLra_IdsDimension ids = d as TLra_IdsDimension;
                    if (ids != null)
                    {
                        int id = ids.ItId(i);
                        Result.Add((ShortNames ? ids.GetShortName(id, ref s) : ids.GetPathStr(id, ref s)) ? s : id.ToString());
                    }
                    else if (d.GetDimensionValue(i, ref s)) Result.Add(s);
                }
            }
        }

        public string GetFuncsAsString(TLra_DimeFuncList MetadataFuncs)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < m_DimeFunction.Count(); i++)
                parts.Add(m_DimeFunction.get_Items(i).UIStringRepresent());
            return string.Join("; ", parts.ToArray());
        }

        /// <summary>Writes the dimensions as sections Section_0, Section_1 ..., the non-empty ones
        /// first (so NotEmptyDimensionCount or DimensionCount sections can be read back), and the
        /// dimension functions to Section_FuncSection.</summary>
        public void SaveToFile(TMyMemIniFile IniFile, string Section, string FuncSection, bool UseIds)
        {
            int n = 0;
            foreach (TLra_Dimension d in m_Dimensions)
                if (!d.IsEmpty()) d.SaveToFile(IniFile, Section + "_" + (n++), true);
            foreach (TLra_Dimension d in m_Dimensions)
                if (d.IsEmpty()) d.SaveToFile(IniFile, Section + "_" + (n++), true);
            if (!string.IsNullOrEmpty(FuncSection)) m_DimeFunction.SaveToFile(IniFile, Section + "_" + FuncSection);
        }

        public void ReadFromFile(TMyMemIniFile IniFile, int Count, string Section, string FuncSection)
        {
            ClearAll();
            for (int i = 0; i < Count; i++)
            {
                string sec = Section + "_" + i;
                string type = IniFile.ReadString(sec, "DimensionType", "Discrete");
                TLra_Dimension.InstanceClassFromId make =
                    type == "IdsDimension" ? TLra_IdsDimension.m_ClassAssociatedWithFactoryId
                    : type == "RelatedContinuous" ? TLra_RelatedContinuousDimension.m_ClassAssociatedWithFactoryId
                    : type == "Continuous" || type == "ContinuousNumber" ? TLra_ContinuousDimension.m_ClassAssociatedWithFactoryId
                    : TLra_DiscreteDimension.m_ClassAssociatedWithFactoryId;
                TLra_Dimension d = (TLra_Dimension)make(IniFile, sec, null);
                if (type == "DiscreteNumber") ((TLra_DiscreteDimension)d).IsNumber = true;
                if (type == "Sequential") ((TLra_DiscreteDimension)d).ISequential = true;
                if (type == "ContinuousNumber") ((TLra_ContinuousDimension)d).IsTimeBased = false;
                m_Dimensions.Add(d);
            }
            if (!string.IsNullOrEmpty(FuncSection)) m_DimeFunction.ReadFromFile(IniFile, Section + "_" + FuncSection);
        }

        public virtual void Dispose()
        {
            ClearAll();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
