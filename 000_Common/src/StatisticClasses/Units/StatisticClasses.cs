namespace StatisticClasses.Units
{
    public sealed partial class StatisticClasses
    {
        /// <summary>Copies the correlation matrix into Target (a new matrix; null copies as null).</summary>
        public static void CopyCorrMat(global::StatisticClasses.TLra_CorrRate[][] Source, ref global::StatisticClasses.TLra_CorrRate[][] Target)
        {
            if (Source == null) { Target = null; return; }
            Target = new global::StatisticClasses.TLra_CorrRate[Source.Length][];
            for (int i = 0; i < Source.Length; i++)
                Target[i] = Source[i] == null ? null : (global::StatisticClasses.TLra_CorrRate[])Source[i].Clone();
        }
    }
}
