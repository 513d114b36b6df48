using System;
using System.Collections.Generic;
using Borland.Vcl;

namespace analysis_server_driver
{
    /// <summary>
    /// Ranges of a group dimension's values (each value of GroupDimension with a min..max range
    /// and a tolerance): rows of a value are kept only where the fields named in
    /// ApplicableForFields lie within that value's range.
    /// </summary>
    public partial class TDimensionRanges : System.MarshalByRefObject
    {
        public struct TRange
        {
            public string Value;
            public double Min;
            public double Max;
            public double Tolerance;
        }

        public string GroupDimension;
        public TStringList ApplicableForFields = new TStringList();
        public List<TRange> Ranges = new List<TRange>();

        public TDimensionRanges(string GroupDimension)
        {
            this.GroupDimension = GroupDimension;
        }

        public void AddRange(string Value, double Min, double Max, double Tolerance)
        {
            TRange r = new TRange();
            r.Value = Value;
            r.Min = Min;
            r.Max = Max;
            r.Tolerance = Tolerance;
            Ranges.Add(r);
        }

        public void Assign(object Source)
        {
            TDimensionRanges s = Source as TDimensionRanges;
            if (s == null) return;
            GroupDimension = s.GroupDimension;
            ApplicableForFields.Assign(s.ApplicableForFields);
            Ranges = new List<TRange>(s.Ranges);
        }

        public void Free() { }
    }
}
