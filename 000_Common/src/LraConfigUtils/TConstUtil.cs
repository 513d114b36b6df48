using System.IO;

namespace LraConfigUtils
{
    /// <summary>
    /// Where the application's settings live: the application ini (Analysis.ini) and the
    /// test-management settings (TDSettings.ini) in the configuration folder (the dat directory),
    /// and the registry key of the recent files. The callers name the wanted file with several
    /// kinds of names (TDefDir, TIniFileType, eFileType ...); all of them mean the application ini.
    /// </summary>
    public partial class TConstUtil
    {
        public enum TDefDir { UI_SETTINGS }
        public enum TIniFileType { Default, iftAnalysis }
        public enum eFileType { ftInitialiser }
        public enum TRegistryScope { User }
        public enum TResType { rtConfig }
        public enum __n3f742ed4ee1d73062000c799 { LRA_INI_FILSPEC, SiteScGeneralIniPlaceInfo }

        public const TIniFileType Default = TIniFileType.Default;
        public const string INI_FILE_NAME = "Analysis.ini";
        public const string TD_SETTINGS_FILE_NAME = "TDSettings.ini";

        /// <summary>The configuration folder (the dat directory), with a trailing separator when bWithSep.</summary>
        public static string GetConfigFolderName(TResType ResType, bool bWithSep)
        {
            string Dir = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
            return bWithSep ? Dir : Dir.TrimEnd(Path.DirectorySeparatorChar, '/', '\\');
        }

        /// <summary>The application ini's full name.</summary>
        public static string Get_Ini_FileName(object Kind = null)
        {
            return GetConfigFolderName(TResType.rtConfig, true) + INI_FILE_NAME;
        }

        public static string Get_TDSettinsFileName(object Kind = null)
        {
            return GetConfigFolderName(TResType.rtConfig, true) + TD_SETTINGS_FILE_NAME;
        }

        /// <summary>The registry key (under the scope's root) of the product's recent files.</summary>
        public static string Get_Registry_RecentFiles(TRegistryScope Scope, string ProductRegName)
        {
            return "Software\\" + (string.IsNullOrEmpty(ProductRegName) ? "Analysis" : ProductRegName) + "\\Recent File List";
        }
    }
}
