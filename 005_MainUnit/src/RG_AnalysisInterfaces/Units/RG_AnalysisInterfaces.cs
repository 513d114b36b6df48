// Unit class of RG_AnalysisInterfaces: its resource strings (lookups return the key).
namespace RG_AnalysisInterfaces.Units
{
    /// <summary>
    /// Each property below is read-only and is looked up again on every get, with nothing cached.
    /// </summary>
    public sealed class RG_AnalysisInterfaces
    {
        /// <summary>
        /// Prefixes the unit name to the key and loads it against this type, so rgCancelMsg looks
        /// up "RG_AnalysisInterfaces:rgCancelMsg"; every property goes through here, so a changed
        /// prefix changes every lookup.
        /// </summary>
        private static string Res(string Name)
        {
            return Borland.Delphi.Units.System.LoadResString(typeof(RG_AnalysisInterfaces), "RG_AnalysisInterfaces:" + Name);
        }
        /// <summary>
        /// A property name that differs from its resource key would look up a different string, so
        /// the two must match.
        /// </summary>
        public static string rgBpDisabledNoScriptsAvailable { get { return Res("rgBpDisabledNoScriptsAvailable"); } }
        public static string rgCancelMsg { get { return Res("rgCancelMsg"); } }
        public static string rgDirectoryNotValid { get { return Res("rgDirectoryNotValid"); } }
        public static string rgFileExists { get { return Res("rgFileExists"); } }
        public static string rgFileNameNotValid { get { return Res("rgFileNameNotValid"); } }
        public static string rgFileNotExists { get { return Res("rgFileNotExists"); } }
        public static string rgIntrusionMsg { get { return Res("rgIntrusionMsg"); } }
        public static string rgInvalidScripts { get { return Res("rgInvalidScripts"); } }
        public static string rgInvalidScriptsToolTip { get { return Res("rgInvalidScriptsToolTip"); } }
        public static string rgNA { get { return Res("rgNA"); } }
        public static string rgWordNotInstalled { get { return Res("rgWordNotInstalled"); } }
    }
}
