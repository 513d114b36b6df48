// Unit class of LraReportGen: its resource strings (the lookups return the key, as every
// LoadResString does here).
namespace LraReportGen.Units
{
    /// <summary>
    /// Exposes the report generator's texts as static read-only properties whose getters call Res
    /// on every read, so no value is cached; each lookup key is the string literal passed to Res,
    /// not the property name.
    /// </summary>
    public sealed class LraReportGen
    {
        private static string Res(string Name)
        {
            // The key joins the unit name and the given name with a colon, so "SummaryStr" is
            // looked up as "LraReportGen:SummaryStr"; the class type is passed as the first
            // argument.
            return Borland.Delphi.Units.System.LoadResString(typeof(LraReportGen), "LraReportGen:" + Name);
        }
        public static string CreatingReportMsg { get { return Res("CreatingReportMsg"); } }
        public static string HTMLClickStr1 { get { return Res("HTMLClickStr1"); } }
        public static string HTMLClickStr2 { get { return Res("HTMLClickStr2"); } }
        public static string HTMLClickStr3 { get { return Res("HTMLClickStr3"); } }
        public static string HTMLClickStrFmt1 { get { return Res("HTMLClickStrFmt1"); } }
        public static string HTMLClickStrFmt2 { get { return Res("HTMLClickStrFmt2"); } }
        public static string HTMLWelcomTo1 { get { return Res("HTMLWelcomTo1"); } }
        public static string HTMLWelcomTo2 { get { return Res("HTMLWelcomTo2"); } }
        public static string ReportGenerationError { get { return Res("ReportGenerationError"); } }
        public static string SummaryStr { get { return Res("SummaryStr"); } }
    }
}
