namespace groupbydata
{
    /// <summary>The unit of a granularity value. The callers spell the units in several ways;
    /// the later names are the same values under those spellings.</summary>
    public enum TTimeScaleType
    {
        Undefined = 0,
        Milliseconds = 1,
        Seconds = 2,
        Minutes = 3,
        Hours = 4,
        /// <summary>Seconds shown as absolute time (a step in seconds like Seconds).</summary>
        tsSecAbs = 5,

        tsUndefined = Undefined, tsValue = Undefined, ttNone = Undefined,
        tsMillisecond = Milliseconds, tsMs = Milliseconds, Mili_Second = Milliseconds, ttMilliSec = Milliseconds,
        tsSeconds = Seconds, tsSecond = Seconds, tsSec = Seconds, Second = Seconds, sysSeconds = Seconds, tmUserSeconds = Seconds, gtsSeconds = Seconds,
        tsMinutes = Minutes, tsMinute = Minutes, tsMin = Minutes, Minute = Minutes, sysMinutes = Minutes, MinuteTime = Minutes,
        tsHours = Hours, tsHour = Hours, Hour = Hours, sysHours = Hours, HourTime = Hours, tsmTimeScale_HOUR = Hours
    }
}
