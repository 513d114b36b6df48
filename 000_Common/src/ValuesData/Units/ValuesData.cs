namespace ValuesData.Units
{
    /// <summary>Unit class of ValuesData.</summary>
    public sealed partial class ValuesData
    {
        /// <summary>"Infinite": the start of a running minimum (and, negated, of a maximum).</summary>
        public const double INFVal = 1.7e308;
    }
}
