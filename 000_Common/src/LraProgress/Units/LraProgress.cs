namespace LraProgress.Units
{
    public sealed partial class LraProgress
    {
        /// <summary>Percent of a sub-task mapped into its range of the whole: 40% in 50-100 gives 70.</summary>
        public static int FitPercentInRange(int RangeMin, int RangeMax, int Percent)
        {
            return RangeMin + Percent * (RangeMax - RangeMin) / 100;
        }
    }
}
