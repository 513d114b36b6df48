using System;

namespace ValuesData
{
    /// <summary>
    /// Points of a series: X and Y values and, point by point, the statistics of each Y (its
    /// minimum, maximum, sum of squares and sample count) when they exist. The arrays grow
    /// together (Capacity); Count points are used.
    /// </summary>
    public partial class TLra_Values : MarshalByRefObject, IDisposable
    {
        public string Title = "";
        public double[] XValues = new double[0];
        public double[] YValues = new double[0];
        public double[] YMinValues = new double[0];
        public double[] YMaxValues = new double[0];
        public double[] YSqrValues = new double[0];
        public double[] YCountValues = new double[0];
        public bool YMinExist;
        public bool YMaxExist;
        public bool YSqrExist;
        public bool YCountExist;
        /// <summary>The array the points are sorted by (vtNone: not sorted).</summary>
        public TLra_ValuesTypes AllReadySortedBy = TLra_ValuesTypes.vtNone;
        protected int m_Count;
        protected bool Disposed_;

        public int Count
        {
            get { return m_Count; }
        }

        public int Capacity
        {
            get { return XValues.Length; }
        }

        public double[] GetValues(TLra_ValuesTypes ValuesType)
        {
            switch (ValuesType)
            {
                case TLra_ValuesTypes.vtXValues: return XValues;
                case TLra_ValuesTypes.vtYMins: return YMinValues;
                case TLra_ValuesTypes.vtYMaxs: return YMaxValues;
                case TLra_ValuesTypes.vtYSqrs: return YSqrValues;
                case TLra_ValuesTypes.vtYCounts: return YCountValues;
                default: return YValues;
            }
        }

        private void Grow(int Size)
        {
            Array.Resize(ref XValues, Size);
            Array.Resize(ref YValues, Size);
            Array.Resize(ref YMinValues, Size);
            Array.Resize(ref YMaxValues, Size);
            Array.Resize(ref YSqrValues, Size);
            Array.Resize(ref YCountValues, Size);
        }

        /// <summary>Adds a point; returns its index.</summary>
        public int AddXY(double X, double Y)
        {
            if (m_Count >= Capacity) Grow(Math.Max(16, Capacity * 2));
            XValues[m_Count] = X;
            YValues[m_Count] = Y;
            YMinValues[m_Count] = 0;
            YMaxValues[m_Count] = 0;
            YSqrValues[m_Count] = 0;
            YCountValues[m_Count] = 0;
            AllReadySortedBy = TLra_ValuesTypes.vtNone;
            return m_Count++;
        }

        public virtual void Clear()
        {
            m_Count = 0;
            AllReadySortedBy = TLra_ValuesTypes.vtNone;
        }

        /// <summary>Drops an array's memory; the points go with the X or Y array.</summary>
        public void DelValueArray(TLra_ValuesTypes ValuesType)
        {
            switch (ValuesType)
            {
                case TLra_ValuesTypes.vtXValues:
                case TLra_ValuesTypes.vtYValues:
                    m_Count = 0;
                    Grow(0);
                    break;
                case TLra_ValuesTypes.vtYMins: YMinExist = false; break;
                case TLra_ValuesTypes.vtYMaxs: YMaxExist = false; break;
                case TLra_ValuesTypes.vtYSqrs: YSqrExist = false; break;
                case TLra_ValuesTypes.vtYCounts: YCountExist = false; break;
            }
        }

        /// <summary>Sorts the points by an array's values (all arrays move together); Comparer,
        /// when given, is an IComparer of doubles.</summary>
        public void Sort(TLra_ValuesTypes ValuesType, object Comparer)
        {
            int[] idx = new int[m_Count];
            double[] keys = new double[m_Count];
            Array.Copy(GetValues(ValuesType), keys, m_Count);
            for (int i = 0; i < m_Count; i++) idx[i] = i;
            Array.Sort(keys, idx, Comparer as System.Collections.IComparer);
            foreach (double[] a in new double[][] { XValues, YValues, YMinValues, YMaxValues, YSqrValues, YCountValues })
            {
                double[] c = new double[m_Count];
                for (int i = 0; i < m_Count; i++) c[i] = a[idx[i]];
                Array.Copy(c, a, m_Count);
            }
            AllReadySortedBy = ValuesType;
        }

        /// <summary>The least or greatest value of an array's points; INFVal (negated for the
        /// greatest) when there are none.</summary>
        public double FindForVals(TLra_ValuesTypes ValuesType, TLra_ValsToFind Find)
        {
            double[] a = GetValues(ValuesType);
            double r = Find == TLra_ValsToFind.fvVMin ? Units.ValuesData.INFVal : -Units.ValuesData.INFVal;
            for (int i = 0; i < m_Count; i++)
                r = Find == TLra_ValsToFind.fvVMin ? Math.Min(r, a[i]) : Math.Max(r, a[i]);
            return r;
        }

        /// <summary>The first point whose value in the array is within Deviation of Value, -1
        /// when none.</summary>
        public int Locate(TLra_ValuesTypes ValuesType, double Value, double Deviation)
        {
            double[] a = GetValues(ValuesType);
            for (int i = 0; i < m_Count; i++)
                if (Math.Abs(a[i] - Value) <= Deviation) return i;
            return -1;
        }

        /// <summary>Copies the points and their statistics.</summary>
        public virtual void AssignValues(TLra_Values FromVals)
        {
            m_Count = FromVals.m_Count;
            XValues = (double[])FromVals.XValues.Clone();
            YValues = (double[])FromVals.YValues.Clone();
            YMinValues = (double[])FromVals.YMinValues.Clone();
            YMaxValues = (double[])FromVals.YMaxValues.Clone();
            YSqrValues = (double[])FromVals.YSqrValues.Clone();
            YCountValues = (double[])FromVals.YCountValues.Clone();
            YMinExist = FromVals.YMinExist;
            YMaxExist = FromVals.YMaxExist;
            YSqrExist = FromVals.YSqrExist;
            YCountExist = FromVals.YCountExist;
            AllReadySortedBy = FromVals.AllReadySortedBy;
        }

        public virtual void Assign(MarshalByRefObject Src)
        {
            TLra_Values v = Src as TLra_Values;
            if (v == null) return;
            Title = v.Title;
            AssignValues(v);
        }

        public virtual void Destroy()
        {
            Disposed_ = true;
        }

        public void Dispose()
        {
            if (!Disposed_) Destroy();
        }

        public void Free()
        {
            Dispose();
        }
    }
}
