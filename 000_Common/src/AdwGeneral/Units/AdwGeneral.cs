using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace AdwGeneral.Units
{
    /// <summary>
    /// Helpers of the external data import: date and time parsing of imported files, number checks,
    /// SiteScope log helpers, the shared import progress record, Excel-to-CSV conversion and the
    /// locale overrides the import dialog sets.
    /// </summary>
    public sealed class AdwGeneral
    {
        public enum SiteScopeMonitorTypes
        {
            ssmtNone = 0,
            ssmtWEBSERVER = 1,
            ssmtCPU = 2,
            ssmtDISK = 3,
            ssmtNETWORK = 4,
            ssmtOTHER = 5
        }

        /// <summary>Progress of the running import when no progress form is shown (polled by anaextimp_main).</summary>
        public static global::AdwGeneral.TImpDataProgObj g_ImpDataProg;

        static string FAMSymbol = "AM";
        static string FPMSymbol = "PM";
        static char FOSDecimal = SysUtils.DecimalSeparator, FOSDateSep = SysUtils.DateSeparator, FOSTimeSep = SysUtils.TimeSeparator;
        static string FOSShortDate = SysUtils.ShortDateFormat;

        /// <summary>
        /// Seconds since 1 Jan 1970 of a file's local date and time. DateFormat 0 and 3 read the date
        /// month first, 1 day first, 2 year first; any non-digit separates the date parts. The time is
        /// h:m[:s[.fff]] with an optional AM/PM symbol. Throws EConvertError when either cannot be read.
        /// </summary>
        public static int DateAndTimeStrToSystemTime(string DateStr, string TimeStr, int DateFormat)
        {
            string[] D = Regex.Split((DateStr ?? "").Trim(), "[^0-9]+");
            if (D.Length > 0 && D[0] == "") D = Array.FindAll(D, s => s != "");
            if (D.Length != 3) throw new EConvertError("'" + DateStr + "' is not a valid date");
            int Y, M, Dd;
            switch (DateFormat)
            {
                case 1: Dd = int.Parse(D[0]); M = int.Parse(D[1]); Y = int.Parse(D[2]); break;
                case 2: Y = int.Parse(D[0]); M = int.Parse(D[1]); Dd = int.Parse(D[2]); break;
                default: M = int.Parse(D[0]); Dd = int.Parse(D[1]); Y = int.Parse(D[2]); break;
            }
            if (Y < 100) Y += Y < 50 ? 2000 : 1900;
            string T = (TimeStr ?? "").Trim();
            int AddHours = 0;
            string U = T.ToUpperInvariant();
            if (FPMSymbol != "" && U.EndsWith(FPMSymbol.ToUpperInvariant())) { AddHours = 12; T = T.Substring(0, T.Length - FPMSymbol.Length).Trim(); }
            else if (FAMSymbol != "" && U.EndsWith(FAMSymbol.ToUpperInvariant())) { AddHours = -1; T = T.Substring(0, T.Length - FAMSymbol.Length).Trim(); }
            Match Tm = Regex.Match(T, @"^(\d{1,2})\D(\d{1,2})(?:\D(\d{1,2})(?:[.,]\d+)?)?$");
            if (!Tm.Success) throw new EConvertError("'" + TimeStr + "' is not a valid time");
            int H = int.Parse(Tm.Groups[1].Value), Mi = int.Parse(Tm.Groups[2].Value);
            int S = Tm.Groups[3].Success ? int.Parse(Tm.Groups[3].Value) : 0;
            if (AddHours != 0)
            {
                if (H < 1 || H > 12) throw new EConvertError("'" + TimeStr + "' is not a valid time");
                H = H % 12 + (AddHours > 0 ? 12 : 0);
            }
            DateTime Dt;
            try { Dt = new DateTime(Y, M, Dd, H, Mi, S); }
            catch (ArgumentOutOfRangeException) { throw new EConvertError("'" + DateStr + " " + TimeStr + "' is not a valid date and time"); }
            return (int)(Dt - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>True when the trimmed text is a number in the current or invariant notation.</summary>
        public static bool IsAvalidNumberString(string S)
        {
            S = (S ?? "").Trim();
            if (S == "") return false;
            double V;
            NumberFormatInfo N = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            N.NumberDecimalSeparator = SysUtils.DecimalSeparator.ToString();
            return double.TryParse(S, NumberStyles.Float, N, out V) || double.TryParse(S, NumberStyles.Float, CultureInfo.InvariantCulture, out V);
        }

        /// <summary>
        /// Converts the first sheet of an Excel workbook to a comma-separated file in the temp directory
        /// through Excel automation and returns its name; on failure the returned file does not exist.
        /// </summary>
        public static string ConvertToXLSToCSVFile(string XLSFile)
        {
            string CsvFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(XLSFile) + "_" + Guid.NewGuid().ToString("N") + ".csv");
            RCW_Excel9.ApplicationClass App = new RCW_Excel9.ApplicationClass();
            try
            {
                App.DisplayAlerts = false;
                RCW_Excel9.Workbook Book = App.Workbooks.Open(XLSFile);
                RCW_Excel9.Worksheet Sheet = Book.Worksheets[1] as RCW_Excel9.Worksheet;
                Sheet.SaveAs(CsvFile, RCW_Excel9.XlFileFormat.xlCSV, null, null, null, null, null, null, null);
                Book.Close(false, null, null);
            }
            catch (Exception)
            {
                if (File.Exists(CsvFile)) File.Delete(CsvFile);
            }
            finally
            {
                App.Quit();
            }
            return CsvFile;
        }

        /// <summary>Number of data points already in a result directory: one past the highest N of its offl_N.def files, 0 when none.</summary>
        public static int FindMaxDataPointNumberInResult(string ResultDir)
        {
            int Max = -1;
            if (Directory.Exists(ResultDir))
                foreach (string F in Directory.GetFiles(ResultDir, "offl_*.def"))
                {
                    int N;
                    string Name = Path.GetFileNameWithoutExtension(F);
                    if (int.TryParse(Name.Substring(5), out N) && N > Max) Max = N;
                }
            return Max + 1;
        }

        /// <summary>
        /// Type of a SiteScope monitor from its group and monitor name; monitors that match none of
        /// the built-in kinds give ssmtNone.
        /// </summary>
        public static int GetSSMonitorCode(string GroupName, string MonitorName)
        {
            string N = ((MonitorName ?? "") + " " + (GroupName ?? "")).ToUpperInvariant();
            if (N.Contains("CPU")) return (int)SiteScopeMonitorTypes.ssmtCPU;
            if (N.Contains("DISK")) return (int)SiteScopeMonitorTypes.ssmtDISK;
            if (N.Contains("PING") || N.Contains("NETWORK")) return (int)SiteScopeMonitorTypes.ssmtNETWORK;
            if (N.Contains("WEB SERVER") || N.Contains("WEBSERVER")) return (int)SiteScopeMonitorTypes.ssmtWEBSERVER;
            return (int)SiteScopeMonitorTypes.ssmtNone;
        }

        /// <summary>A column title from a SiteScope header: without surrounding blanks and quotes.</summary>
        public static string FixSSformat(string Title)
        {
            return (Title ?? "").Trim().Trim('"').Trim();
        }

        /// <summary>
        /// Splits a SiteScope value cell into the number it starts with (NumberStr) and the text after it
        /// (AddInfo); bValid is false when the cell does not start with a number, e.g. "n/a".
        /// </summary>
        public static global::AdwGeneral.SiteScopeMsrRec ExtractDataFromSSString(string S)
        {
            global::AdwGeneral.SiteScopeMsrRec R = new global::AdwGeneral.SiteScopeMsrRec();
            R.NumberStr = "";
            R.AddInfo = "";
            R.bValid = false;
            Match M = Regex.Match((S ?? "").Trim(), @"^([-+]?(\d+([.,]\d*)?|[.,]\d+))(.*)$");
            if (M.Success && IsAvalidNumberString(M.Groups[1].Value))
            {
                R.NumberStr = M.Groups[1].Value;
                R.AddInfo = M.Groups[4].Value.Trim();
                R.bValid = true;
            }
            return R;
        }

        /// <summary>Uses the import dialog's date, time and number notation instead of the system's while files load.</summary>
        public static void SetOSOverrides(string sAMSymbol, string sPMSymbol, string sTimeSep, string sDateSep, string sShortDateFmt, string sDecSep, int DateFormat)
        {
            FAMSymbol = sAMSymbol ?? "";
            FPMSymbol = sPMSymbol ?? "";
            if (!string.IsNullOrEmpty(sTimeSep)) SysUtils.TimeSeparator = sTimeSep[0];
            if (!string.IsNullOrEmpty(sDateSep)) SysUtils.DateSeparator = sDateSep[0];
            if (!string.IsNullOrEmpty(sShortDateFmt)) SysUtils.ShortDateFormat = sShortDateFmt;
            if (!string.IsNullOrEmpty(sDecSep)) SysUtils.DecimalSeparator = sDecSep[0];
        }

        /// <summary>Returns to the system's notation (the date order still comes from DateFormat).</summary>
        public static void CancelOSOverrides(int DateFormat)
        {
            FAMSymbol = "AM";
            FPMSymbol = "PM";
            SysUtils.TimeSeparator = FOSTimeSep;
            SysUtils.DateSeparator = FOSDateSep;
            SysUtils.ShortDateFormat = FOSShortDate;
            SysUtils.DecimalSeparator = FOSDecimal;
        }

        /// <summary>
        /// Makes numbers written by .NET (the session database's values) use '.' while files load;
        /// returns the culture to give back to ReturnCustomDecimalPoint.
        /// </summary>
        public static string SetCustomDecimalPoint()
        {
            string Old = Thread.CurrentThread.CurrentCulture.Name;
            CultureInfo C = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            C.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = C;
            return Old;
        }

        public static void ReturnCustomDecimalPoint(string OldCulture)
        {
            try { Thread.CurrentThread.CurrentCulture = new CultureInfo(OldCulture ?? ""); }
            catch (ArgumentException) { Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture; }
        }

        /// <summary>
        /// ADO connection string of the session database: DBType 2 is SQL Server (Windows or SQL
        /// security), other types an Access file at DBLocation. Extra is appended when given.
        /// </summary>
        public static string BuildConnectionString(int DBType, string DBLocation, bool bWinSecurity, string UserName, string Password, string DBName, string ServerName, string Extra)
        {
            string R;
            if (DBType == 2)
            {
                R = "Provider=SQLOLEDB.1;Persist Security Info=False;Initial Catalog=" + DBName + ";Data Source=" + ServerName;
                R += bWinSecurity ? ";Integrated Security=SSPI" : ";User ID=" + UserName + ";Password=" + Password;
            }
            else
                R = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DBLocation + ";Persist Security Info=False";
            if (!string.IsNullOrEmpty(Extra)) R += ";" + Extra;
            return R;
        }
    }
}
