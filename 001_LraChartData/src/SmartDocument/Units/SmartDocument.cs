using System;
using System.Collections.Generic;
using StatisticClasses;
using ValuesData;
using SmartConstants;

namespace SmartDocument
{
    /// <summary>
    /// The statistics engine of the smart analysis: correlation matrices of measurements (r of each
    /// pair over their common X values, optionally of the linearly detrended values), clusters of
    /// measurements by correlation, and suggested time ranges of a measurement against the running
    /// vusers.
    /// </summary>
    public class TSmartApplicationRequestHandler
    {
        // X values (days) meet when they fall on the same millisecond: series resampled at a granularity and
        // series read from the database reach the same time through different arithmetic.
        private static long PointKey(double X) { return (long)Math.Round(X * 86400000.0); }

        private static void CommonPoints(TLra_Values A, TLra_Values B, List<double> X, List<double> YA, List<double> YB)
        {
            Dictionary<long, double> BVals = new Dictionary<long, double>();
            for (int i = 0; i < B.Count; i++) BVals[PointKey(B.XValues[i])] = B.YValues[i];
            for (int i = 0; i < A.Count; i++)
            {
                double Y;
                if (BVals.TryGetValue(PointKey(A.XValues[i]), out Y))
                {
                    X.Add(A.XValues[i]);
                    YA.Add(A.YValues[i]);
                    YB.Add(Y);
                }
            }
        }

        private static void Detrend(List<double> X, List<double> Y)
        {
            int n = X.Count;
            if (n < 2) return;
            double mx = 0, my = 0;
            for (int i = 0; i < n; i++) { mx += X[i]; my += Y[i]; }
            mx /= n; my /= n;
            double sxy = 0, sxx = 0;
            for (int i = 0; i < n; i++) { sxy += (X[i] - mx) * (Y[i] - my); sxx += (X[i] - mx) * (X[i] - mx); }
            double b = sxx == 0 ? 0 : sxy / sxx;
            for (int i = 0; i < n; i++) Y[i] = Y[i] - (my + b * (X[i] - mx));
        }

        /// <summary>Pearson's r of two series over their common X values (0 when fewer than 2 points or a constant series).</summary>
        public static double Correlation(TLra_Values A, TLra_Values B, bool Detrended)
        {
            List<double> X = new List<double>(), YA = new List<double>(), YB = new List<double>();
            CommonPoints(A, B, X, YA, YB);
            if (Detrended)
            {
                Detrend(X, YA);
                Detrend(X, YB);
            }
            int n = X.Count;
            if (n < 2) return 0;
            double ma = 0, mb = 0;
            for (int i = 0; i < n; i++) { ma += YA[i]; mb += YB[i]; }
            ma /= n; mb /= n;
            double sab = 0, saa = 0, sbb = 0;
            for (int i = 0; i < n; i++)
            {
                sab += (YA[i] - ma) * (YB[i] - mb);
                saa += (YA[i] - ma) * (YA[i] - ma);
                sbb += (YB[i] - mb) * (YB[i] - mb);
            }
            return (saa == 0 || sbb == 0) ? 0 : sab / Math.Sqrt(saa * sbb);
        }

        /// <summary>
        /// The correlation matrix of the series of InObsTable; with BaseMeasurementIndex other than
        /// -1 only that measurement's row and column are computed (the rest stay 0).
        /// </summary>
        public void CalcCorrMat(TLra_ValuesDataList InObsTable, TMeasurementsExstraData MeasurementsExstraData, ref TLra_CorrRate[][] OutCorrMat, int BaseMeasurementIndex, bool Detrended, TSmartRequestHandler SendRequestTo)
        {
            int n = InObsTable.Count;
            OutCorrMat = new TLra_CorrRate[n][];
            for (int i = 0; i < n; i++) OutCorrMat[i] = new TLra_CorrRate[n];
            for (int i = 0; i < n; i++)
            {
                for (int j = i; j < n; j++)
                {
                    if (BaseMeasurementIndex != -1 && i != BaseMeasurementIndex && j != BaseMeasurementIndex) continue;
                    double r = i == j ? 1 : Correlation(InObsTable[i], InObsTable[j], Detrended);
                    OutCorrMat[i][j].r = r;
                    OutCorrMat[j][i].r = r;
                }
            }
        }

        /// <summary>
        /// Groups the measurements into InNumClusters clusters: each starts alone and the two
        /// clusters whose members correlate most (average |r|) are joined until that many are left.
        /// </summary>
        public void CalcCluster(TLra_CorrRate[][] InCorrMat, TMeasurementsExstraData MeasurementsExstraData, int InNumClusters, ref TLra_ClusterTable OutClusters)
        {
            int n = InCorrMat == null ? 0 : InCorrMat.Length;
            List<List<int>> Clusters = new List<List<int>>();
            for (int i = 0; i < n; i++) Clusters.Add(new List<int> { i });
            while (Clusters.Count > Math.Max(InNumClusters, 1))
            {
                int BestA = 0, BestB = 1;
                double Best = double.MinValue;
                for (int a = 0; a < Clusters.Count; a++)
                    for (int b = a + 1; b < Clusters.Count; b++)
                    {
                        double Sum = 0;
                        foreach (int i in Clusters[a]) foreach (int j in Clusters[b]) Sum += Math.Abs(InCorrMat[i][j].r);
                        double Avg = Sum / (Clusters[a].Count * Clusters[b].Count);
                        if (Avg > Best) { Best = Avg; BestA = a; BestB = b; }
                    }
                Clusters[BestA].AddRange(Clusters[BestB]);
                Clusters.RemoveAt(BestB);
            }
            OutClusters = new TLra_ClusterTable();
            OutClusters.ClusterOf = new int[n];
            OutClusters.NumClusters = Clusters.Count;
            for (int c = 0; c < Clusters.Count; c++) foreach (int i in Clusters[c]) OutClusters.ClusterOf[i] = c;
        }

        /// <summary>
        /// Suggests the time ranges where the measurement is high relative to the running vusers
        /// (Values / VUsers at the same X, above its mean plus one standard deviation): each run
        /// of such points becomes a segment of Suggests.InSeg. True when any was found.
        /// </summary>
        public bool SuggestRange(TLra_ValuesData Values, TLra_ValuesData VUsers, TLra_AllSuggests Suggests)
        {
            List<double> X = new List<double>(), YV = new List<double>(), YU = new List<double>();
            if (VUsers != null)
            {
                CommonPoints(Values, VUsers, X, YV, YU);
            }
            else
            {
                for (int i = 0; i < Values.Count; i++) { X.Add(Values.XValues[i]); YV.Add(Values.YValues[i]); YU.Add(1); }
            }
            List<double> Ratio = new List<double>();
            List<double> RX = new List<double>();
            for (int i = 0; i < X.Count; i++)
            {
                if (YU[i] > 0) { Ratio.Add(YV[i] / YU[i]); RX.Add(X[i]); }
            }
            if (Ratio.Count == 0) return false;
            double Mean = 0, Var = 0;
            foreach (double r in Ratio) Mean += r;
            Mean /= Ratio.Count;
            foreach (double r in Ratio) Var += (r - Mean) * (r - Mean);
            double Limit = Mean + Math.Sqrt(Var / Ratio.Count);
            int Start = -1;
            for (int i = 0; i <= Ratio.Count; i++)
            {
                bool High = i < Ratio.Count && Ratio[i] > Limit;
                if (High && Start < 0) Start = i;
                if (!High && Start >= 0)
                {
                    TLra_SegSuggest S;
                    S.StartTime = RX[Start];
                    S.EndTime = RX[i - 1];
                    Suggests.InSeg.Add(S);
                    Start = -1;
                }
            }
            return Suggests.InSeg.Count > 0;
        }
    }

    /// <summary>A smart-analysis document: sends its requests to the statistics engine.</summary>
    public class TSmartDoc : IDisposable
    {
        protected internal TSmartApplicationRequestHandler m_ApplicationRequestHandler = new TSmartApplicationRequestHandler();
        protected internal bool Disposed_;

        public TSmartDoc()
        {
        }

        public virtual void Destroy()
        {
            m_ApplicationRequestHandler = null;
        }

        public void Dispose()
        {
            Destroy();
        }

        public void Free()
        {
            Dispose();
        }
    }
}

namespace SmartDocument.Units
{
    [Borland.Delphi.TUnitName("SmartDocument")]
    public sealed class SmartDocument
    {
    }
}
