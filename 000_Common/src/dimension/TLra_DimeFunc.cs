using System;
using MyIniFiles;

namespace dimension
{
    /// <summary>
    /// A dimension function: a choice the filter offers beside the dimensions, which changes
    /// how a graph's values are computed rather than which rows count. A graph's metadata holds
    /// the function with all its values (read from the chart groups file); a filter holds a
    /// copy with the values chosen.
    /// </summary>
    public abstract partial class TLra_DimeFunc : IDisposable
    {
        /// <summary>The function's name as the filter shows it.</summary>
        public string UIFunction = "";
        /// <summary>The field (dimension) the function works on.</summary>
        public string DimensionName = "";
        public TEqualType EqualFlag = TEqualType.etEqual;

        protected TLra_DimeFunc() { }

        protected TLra_DimeFunc(TLra_DimeFunc Source)
        {
            Assign(Source);
        }

        /// <summary>Takes the source's name and field, not its values.</summary>
        public void CopyBasic(TLra_DimeFunc Source)
        {
            UIFunction = Source.UIFunction;
            DimensionName = Source.DimensionName;
            EqualFlag = Source.EqualFlag;
        }

        /// <summary>The values a new filter function starts with, from the metadata's function.</summary>
        public abstract void SetInitialValue(TLra_DimeFunc Source);
        public abstract void ClearAll();
        public abstract void Assign(TLra_DimeFunc Source);
        /// <summary>The chosen values of Filter (this function's own when null) as text.</summary>
        public abstract string UIStringRepresent(TLra_DimeFunc Filter, bool Short);
        internal abstract void SaveValues(TMyMemIniFile IniFile, string Section, string Prefix);
        internal abstract void ReadValues(TMyMemIniFile IniFile, string Section, string Prefix);

        public string UIStringRepresent()
        {
            return UIFunction + " = " + UIStringRepresent(null, false);
        }

        /// <summary>Functions match when they are of one kind on one field with one name.</summary>
        public bool Matches(TLra_DimeFunc Other)
        {
            return Other != null && Other.GetType() == GetType() && Other.UIFunction == UIFunction && Other.DimensionName == DimensionName;
        }

        public virtual void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
