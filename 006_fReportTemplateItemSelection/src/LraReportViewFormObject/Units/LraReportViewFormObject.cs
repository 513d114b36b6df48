/*
 * Manages report files on disk and loads the report viewer's localization. Localize loads a
 * language file from the data directory into the Stimulsoft viewer settings. A static flag records
 * the first attempt so that later calls only log. GenNewReportFileName finds the first numbered
 * "Report" base name that none of three extensions already uses. DeleteReports clears the
 * "Reports" subfolder extension by extension through DeleteReportFiles, which deletes only names
 * that IsReportFile accepts and logs each failed delete without stopping the sweep.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using LogUtils;
using LogUtils.Units;

namespace LraReportViewFormObject.Units
{
    public static class LraReportViewFormObject
    {
        public const string REPORT_SESSION_FOLDER = "Reports";
        public const string REPORT_VIEWER_LOCALIZATION_FILE = "ReportUILanguage.xml";

        /// <summary>
        /// Starts as wlWasNot, and Localize acts only while it holds that value, so neither a
        /// success nor a failure is ever retried.
        /// </summary>
        internal static TWasLocalized wasLocalized =
                TWasLocalized.wlWasNot;

        [TResourceKeyString]
        public const string MSG_Failed_To_Delete_File = "LraReportViewFormObject:DeleteReports:MSG_Failed_To_Delete_File";

        [TResourceKeyString]
        public const string MSG_Fail_To_Load_Report = "LraReportViewFormObject:TLra_ReportView.LoadFromFile:MSG_Fail_To_Load_Report";
        [TResourceKeyString]
        public const string MSG_Cannot_Find_Report_Document = "LraReportViewFormObject:TLra_ReportView.LoadFromFile:MSG_Cannot_Find_Report_Document";

        internal static void Localize()
        {
            if (wasLocalized != TWasLocalized.wlWasNot)
                TLog.Log(TLog.mcrPro, "  Rich Report Viewer localization - was alredy done");
            else
            {
                // Set to the failure state before trying, so a missing file or a thrown exception
                // leaves it there; only a completed load moves it to wlWasSuccessful.
                wasLocalized = TWasLocalized.wlWasNotSuccessful;
                Exception E;
                string LFileName = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), REPORT_VIEWER_LOCALIZATION_FILE);
                // When the file is absent the method only logs, and the flag stays at
                // wlWasNotSuccessful.
                if (System.IO.File.Exists(LFileName))
                    try
                    {
                        TLog.Log(TLog.mcrPro, "  Rich Report Viewer localization - start loading file");
                        Stimulsoft.Report.StiConfig.LoadLocalization(LFileName);
                        wasLocalized = TWasLocalized.wlWasSuccessful;
                        TLog.Log(TLog.mcrPro, "   localization - loaded successfully");
                    }
                    catch (Exception e)
                    {
                        E = e;
                        TLog.Log(TLog.mcrPro, "   localization - failed: " + E.Message);
                    }
                else
                    TLog.Log(TLog.mcrPro, "   localization: file does not exist");
            }
        }

        /// <summary>
        /// Returns a full path with no extension, and the caller adds one; it creates aPath first
        /// if needed. For example, if Report1.XML exists and no Report2 file does, the result is
        /// aPath\Report2.
        /// </summary>
        internal static string GenNewReportFileName(
                        [System.Runtime.InteropServices.In] string
                        aPath)
        {
            string Result;
            if (!System.IO.Directory.Exists(aPath))
                System.IO.Directory.CreateDirectory(aPath);
            // Incremented before first use, so the first candidate is Report1.
            int Index = 0;
            string LFileNamePart;
            // Tries the next number while the candidate exists with any of XML, .mdc or .mdz.
            // ChangeExtension accepts the extension with or without its dot.
            do
            {
                Index++;
                LFileNamePart = System.IO.Path.Combine(aPath, "Report" + Borland.Vcl.Units.SysUtils.IntToStr(Index));
            } while (System.IO.File.Exists(System.IO.Path.ChangeExtension(LFileNamePart, "XML"))
                || (System.IO.File.Exists(System.IO.Path.ChangeExtension(LFileNamePart, ".mdc"))
                || System.IO.File.Exists(System.IO.Path.ChangeExtension(LFileNamePart, ".mdz"))));
            Result = LFileNamePart;
            return Result;
        }

        /// <summary>
        /// Case-insensitive prefix test on the bare file name: "report12.mdc" matches,
        /// "MyReport.xml" does not.
        /// </summary>
        public static bool IsReportFile(
                        [System.Runtime.InteropServices.In] string
                        aFileName)
        {
            bool Result =
                (System.IO.Path.GetFileName(aFileName)).ToLower().IndexOf("Report".ToLower()) == 0;
            return Result;
        }

        /// <summary>
        /// Walks every entry matching the mask and deletes plain files whose names start with
        /// "Report". LSR.Name is a bare name, so the full path is rebuilt from the mask's
        /// directory.
        /// </summary>
        internal static void DeleteReportFiles([System.Runtime.InteropServices.In] string aMask)
        {
            Exception E;
            Borland.Vcl.TSearchRec LSR = new Borland.Vcl.TSearchRec();
            string LDirName = System.IO.Path.GetDirectoryName(aMask);
            string LFileName = "";
            // A non-zero result means nothing matched, so there is no search to close and the
            // method returns quietly.
            if (Borland.Vcl.Units.SysUtils.FindFirst(aMask, Borland.Vcl.Units.SysUtils.faAnyFile, ref LSR) == 0)
                try
                {
                    do
                    {
                        // Directories are skipped even when their names match the mask.
                        if ((LSR.Attr & Borland.Vcl.Units.SysUtils.faDirectory) != Borland.Vcl.Units.SysUtils.faDirectory
                        && IsReportFile(LSR.Name))
                            try
                            {
                                LFileName = System.IO.Path.Combine(LDirName, LSR.Name);
                                System.IO.File.Delete(LFileName);
                            }
                            catch (Exception e)
                            {
                                E = e;
                                // The localized message is formatted with the file path and the
                                // exception text; the loop then moves on to the next entry.
                                TLog.Log(TLog.mcrPro, Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(LraReportViewFormObject), MSG_Failed_To_Delete_File), new object[] { LFileName, E.Message }));
                            }
                    } while (Borland.Vcl.Units.SysUtils.FindNext(ref LSR) == 0);
                }
                finally
                {
                    // Closes the search handle even if an exception escapes the loop.
                    Borland.Vcl.Units.SysUtils.FindClose(ref LSR);
                }
        }

        /// <summary>
        /// Does nothing if aPath has no Reports subfolder. It also removes .ini files, which
        /// GenNewReportFileName does not check.
        /// </summary>
        public static void DeleteReports([System.Runtime.InteropServices.In] string aPath)
        {
            string LDirName = System.IO.Path.Combine(aPath, REPORT_SESSION_FOLDER);
            if (System.IO.Directory.Exists(LDirName))
            {
                // Builds a wildcard mask such as Reports\*.XML for this extension.
                DeleteReportFiles(System.IO.Path.Combine(LDirName, System.IO.Path.ChangeExtension("*", "XML")));
                DeleteReportFiles(System.IO.Path.Combine(LDirName, System.IO.Path.ChangeExtension("*", ".mdc")));
                DeleteReportFiles(System.IO.Path.Combine(LDirName, System.IO.Path.ChangeExtension("*", ".mdz")));
                DeleteReportFiles(System.IO.Path.Combine(LDirName, System.IO.Path.ChangeExtension("*", ".ini")));
            }
        }
    }
}
