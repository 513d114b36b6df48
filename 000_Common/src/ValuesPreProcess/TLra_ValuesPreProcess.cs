using System.Collections.Generic;

namespace ValuesPreProcess
{
    /// <summary>
    /// Puts a series on a regular time grid (From, From + Step ... To; times in days), so that
    /// series can be compared point by point (correlation, suggestions). How an empty grid cell
    /// is filled depends on TLra_FillValuesKind.
    /// </summary>
    public partial class TLra_ValuesPreProcess
    {
        /// <summary>
        /// Fills Dest (cleared first) with one point a grid cell: the average of Source's values in
        /// the cell [t, t + Step). An empty cell: AVG_Data gives 0, fvkBlanks leaves it out,
        /// FILL_AT_FRONT repeats the last value (the first value for the cells before it), and
        /// fvk_Interpolation takes Source's line between its neighbouring points at t.
        /// </summary>
        public void FillValues(ValuesData.TLra_Values Source, ValuesData.TLra_Values Dest, double From, double To, double Step,
            StatisticClasses.TLra_FillValuesKind Kind)
        {
            Dest.Clear();
            if (Step <= 0 || To < From) return;
            int N = Source.Count;
            List<KeyValuePair<double, double>> Pts = new List<KeyValuePair<double, double>>(N);
            for (int i = 0; i < N; i++) Pts.Add(new KeyValuePair<double, double>(Source.XValues[i], Source.YValues[i]));
            Pts.Sort((a, b) => a.Key.CompareTo(b.Key));
            int Cells = (int)System.Math.Floor((To - From) / Step + 1e-9) + 1;
            double?[] Vals = new double?[Cells];
            int p = 0;
            for (int c = 0; c < Cells; c++)
            {
                double T0 = From + (c - 1e-6) * Step, T1 = T0 + Step; // points on the grid stay in their own cell despite rounding
                while (p < Pts.Count && Pts[p].Key < T0) p++;
                double Sum = 0; int Cnt = 0;
                for (int q = p; q < Pts.Count && Pts[q].Key < T1; q++) { Sum += Pts[q].Value; Cnt++; }
                if (Cnt > 0) Vals[c] = Sum / Cnt;
            }
            double? Last = null;
            for (int c = 0; c < Cells; c++)
            {
                double T = From + c * Step;
                double? V = Vals[c];
                if (V == null)
                {
                    switch (Kind)
                    {
                        case StatisticClasses.TLra_FillValuesKind.AVG_Data: V = 0; break;
                        case StatisticClasses.TLra_FillValuesKind.FILL_AT_FRONT: V = Last ?? FirstValue(Vals); break;
                        case StatisticClasses.TLra_FillValuesKind.fvk_Interpolation: V = Interpolate(Pts, T); break;
                    }
                }
                if (V != null) { Dest.AddXY(T, V.Value); Last = V; }
            }
        }

        private static double? FirstValue(double?[] Vals)
        {
            foreach (double? V in Vals) if (V != null) return V;
            return null;
        }

        private static double? Interpolate(List<KeyValuePair<double, double>> Pts, double T)
        {
            if (Pts.Count == 0) return null;
            if (T <= Pts[0].Key) return Pts[0].Value;
            if (T >= Pts[Pts.Count - 1].Key) return Pts[Pts.Count - 1].Value;
            int i = 1;
            while (Pts[i].Key < T) i++;
            KeyValuePair<double, double> A = Pts[i - 1], B = Pts[i];
            return B.Key == A.Key ? B.Value : A.Value + (B.Value - A.Value) * (T - A.Key) / (B.Key - A.Key);
        }

        public void Free()
        {
        }
    }
}
