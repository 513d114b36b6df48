using sys = System;

namespace LraTime.Units
{
    /// <summary>
    /// Time conversions between the results' times (seconds: absolute times are seconds since
    /// 1970-01-01 GMT, relative times seconds from the scenario start) and TDateTime values
    /// (days since 1899-12-30) shown on time axes. GalratraTime was another name of this unit.
    /// </summary>
    public sealed partial class LraTime
    {
        /// <summary>A scenario time zone that the result does not give.</summary>
        public const int LRA_TIME_ZONE_MISSING = 1000000;

        private const double UnixEpochAsDateTime = 25569.0; // 1970-01-01 as a TDateTime
        private static double FQuickLocalOffsetDays;

        /// <summary>
        /// Moves an absolute time between GMT and the scenario's zone. ScenarioTimeZone is seconds
        /// west of GMT (GMT = local + zone). bToLocal: GMT to scenario time; else scenario time to GMT.
        /// </summary>
        public static int ChangeTimesZones(int AbsTime, int ScenarioTimeZone, bool bToLocal)
        {
            if (ScenarioTimeZone == LRA_TIME_ZONE_MISSING) return AbsTime;
            return bToLocal ? AbsTime - ScenarioTimeZone : AbsTime + ScenarioTimeZone;
        }

        private static double LocalOffsetDays(double UnixSeconds)
        {
            sys.DateTime Utc = new sys.DateTime(1970, 1, 1, 0, 0, 0, sys.DateTimeKind.Utc).AddSeconds(UnixSeconds);
            return sys.TimeZoneInfo.Local.GetUtcOffset(Utc).TotalDays;
        }

        /// <summary>
        /// The TDateTime of Time seconds after StartTime. A StartTime of 0 gives the relative time
        /// itself as a TDateTime (a time of day); else the absolute moment, in the machine's zone
        /// unless bGMT.
        /// </summary>
        public static Borland.Delphi.TDateTime GetTimeStructure(double Time, double StartTime, bool bGMT)
        {
            if (StartTime == 0) return (Borland.Delphi.TDateTime)(Time / 86400.0);
            double Abs = StartTime + Time;
            return (Borland.Delphi.TDateTime)(UnixEpochAsDateTime + Abs / 86400.0 + (bGMT ? 0 : LocalOffsetDays(Abs)));
        }

        /// <summary>Reads the machine's zone once, for GetTimeStructureQuick and GetInputTimeQuick.</summary>
        public static void InitTimeStructureQuick()
        {
            FQuickLocalOffsetDays = sys.TimeZoneInfo.Local.GetUtcOffset(sys.DateTime.UtcNow).TotalDays;
        }

        /// <summary>GetTimeStructure with the zone read by InitTimeStructureQuick.</summary>
        public static Borland.Delphi.TDateTime GetTimeStructureQuick(float Time, int StartTime, bool bGMT)
        {
            if (StartTime == 0) return (Borland.Delphi.TDateTime)(Time / 86400.0);
            return (Borland.Delphi.TDateTime)(UnixEpochAsDateTime + ((double)StartTime + Time) / 86400.0 + (bGMT ? 0 : FQuickLocalOffsetDays));
        }

        /// <summary>The inverse of GetTimeStructureQuick: seconds after StartTime of a TDateTime.</summary>
        public static double GetInputTimeQuick(double DateTimeValue, int StartTime, bool bGMT)
        {
            if (StartTime == 0) return DateTimeValue * 86400.0;
            return (DateTimeValue - UnixEpochAsDateTime - (bGMT ? 0 : FQuickLocalOffsetDays)) * 86400.0 - StartTime;
        }

        /// <summary>"hhh:mm:ss" (or "mm:ss", or seconds) as seconds; a leading '-' negates.</summary>
        public static float TimeStrToSeconds(string TimeStr)
        {
            string S = (TimeStr ?? "").Trim();
            bool Neg = S.StartsWith("-");
            if (Neg) S = S.Substring(1);
            double Result = 0;
            foreach (string Part in S.Split(':'))
                Result = Result * 60 + double.Parse(Part.Trim().Replace(Borland.Vcl.Units.SysUtils.DecimalSeparator, '.'),
                    sys.Globalization.NumberStyles.Float, sys.Globalization.CultureInfo.InvariantCulture);
            return (float)(Neg ? -Result : Result);
        }
    }
}
