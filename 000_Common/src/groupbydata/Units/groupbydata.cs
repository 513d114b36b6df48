using System.Globalization;

namespace groupbydata.Units
{
    /// <summary>Unit class of groupbydata.</summary>
    public sealed partial class groupbydata
    {
        /// <summary>A granularity value in seconds; a value without a time unit stays as it is.</summary>
        public static double GetTimeInSeconds(double Value, global::groupbydata.TTimeScaleType TimeScale)
        {
            switch (TimeScale)
            {
                case global::groupbydata.TTimeScaleType.Milliseconds: return Value / 1000.0;
                case global::groupbydata.TTimeScaleType.Minutes: return Value * 60.0;
                case global::groupbydata.TTimeScaleType.Hours: return Value * 3600.0;
                default: return Value;
            }
        }

        /// <summary>Whole seconds (rounded) of a whole number of units.</summary>
        public static int GetTimeInSeconds(int Value, global::groupbydata.TTimeScaleType TimeScale)
        {
            return (int)System.Math.Round(GetTimeInSeconds((double)Value, TimeScale));
        }

        public static double GetTimeInSeconds(string Value, global::groupbydata.TTimeScaleType TimeScale)
        {
            double d;
            double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            return GetTimeInSeconds(d, TimeScale);
        }
    }
}
