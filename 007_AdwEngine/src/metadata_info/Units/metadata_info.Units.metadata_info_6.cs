/*
 * Derives a metadata file name from a workspace file name by replacing the text after its last dot
 * with mtd.
 */
namespace metadata_info.Units
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using database.Units;
    using dimension.Units;
    using Lra_Functions.Units;
    using LraConstants.Units;
    using LRTypes.Units;
    using metadata.Units;
    using MyIniFiles.Units;
    using Workarounds.Units;

    public sealed class metadata_info
    {
        public static string GetMTDFileNameFromWSFileName(string WSFileName)
        {
            string retVal;
            string sFileName = WSFileName;
            string AnsiStrRScan = Workarounds.AnsiStrRScan(sFileName, '.');
            // If the scan returns the tail from the last dot, for example ".lrr" from "run.lrr",
            // Copy keeps 7-4+1=4 characters, "run.", and the result is "run.mtd".
            retVal = Borland.Delphi.Units.System.Copy(sFileName, 1, (sFileName?.Length ?? 0) - (AnsiStrRScan?.Length ?? 0) + 1) + "mtd";
            return retVal;
        }
    }
}
