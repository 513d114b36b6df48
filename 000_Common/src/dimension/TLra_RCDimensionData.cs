using System;
using LRTypes;

namespace dimension
{
    /// <summary>
    /// The events a load or an import wrote, by event id: each id's event name
    /// (DimensionValues[id].BaseDimensionValue) and the range of its values
    /// (DimensionValues[id].Value: the "Value" dimension, related to "Event Name"), whether the
    /// id occurs (IDValues), whether its range is still unset (FirstRCVal), and the range of
    /// elapsed time written (ContDimValues: the "End Time" dimension). The session's metadata is
    /// brought up to date from it without reading the database again.
    /// </summary>
    public partial class TLra_RCDimensionData : IDisposable
    {
        public int RCArrLimit;
        public int IDArrLimit;
        public bool[] FirstRCVal = new bool[0];
        public bool[] IDValues = new bool[0];
        public int HighIDValue = -1;
        public TRelatedContinuousDimensionValue[] DimensionValues = new TRelatedContinuousDimensionValue[0];
        public TRangePair ContDimValues;
        public int ValueCount;
        public TLra_RCAddInfoRec AddInfoRec = new TLra_RCAddInfoRec();
        private bool m_AnyTime;

        private void Grow(int Id)
        {
            if (Id < DimensionValues.Length) return;
            int n = Math.Max(Id + 1, DimensionValues.Length * 2);
            int old = DimensionValues.Length;
            Array.Resize(ref DimensionValues, n);
            Array.Resize(ref IDValues, n);
            Array.Resize(ref FirstRCVal, n);
            for (int i = old; i < n; i++)
            {
                FirstRCVal[i] = true;
                DimensionValues[i].BaseDimensionValue = "NV";
            }
            RCArrLimit = n;
            IDArrLimit = n;
        }

        /// <summary>Event Id (named Name) has a value: its range takes it in.</summary>
        public void UpdateValue(string Name, double Value, int Id)
        {
            if (Id < 0) return;
            Grow(Id);
            IDValues[Id] = true;
            DimensionValues[Id].BaseDimensionValue = Name;
            if (FirstRCVal[Id])
            {
                DimensionValues[Id].Value.min = Value;
                DimensionValues[Id].Value.max = Value;
                FirstRCVal[Id] = false;
            }
            DimensionValues[Id].Value.min = Math.Min(DimensionValues[Id].Value.min, Value);
            DimensionValues[Id].Value.max = Math.Max(DimensionValues[Id].Value.max, Value);
            HighIDValue = Math.Max(HighIDValue, Id);
            ValueCount = Math.Max(ValueCount, Id + 1);
        }

        /// <summary>As UpdateValue, and the elapsed time range takes in RelTime.</summary>
        public void UpdateValueEx(string Name, double Value, int Id, double RelTime)
        {
            if (Id < 0) return;
            UpdateValue(Name, Value, Id);
            if (!m_AnyTime) { ContDimValues.min = RelTime; ContDimValues.max = RelTime; m_AnyTime = true; }
            ContDimValues.min = Math.Min(ContDimValues.min, RelTime);
            ContDimValues.max = Math.Max(ContDimValues.max, RelTime);
        }

        /// <summary>The ids that occur become the values of Dimension (replacing its values).</summary>
        public void FillDiscValuesWithIDs(ref TLra_Dimension Dimension)
        {
            Dimension.ClearAll();
            for (int i = 0; i < IDValues.Length && i <= HighIDValue; i++)
                if (IDValues[i]) Dimension.AddDimensionValue(i.ToString());
        }

        public void Dispose() { }

        public void Free()
        {
            Dispose();
        }
    }
}
