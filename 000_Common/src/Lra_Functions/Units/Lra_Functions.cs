using sys = System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Borland.Vcl;
using Borland.Delphi;

namespace Lra_Functions.Units
{
    /// <summary>
    /// The program's shared helper functions and global settings (paths, ini files, string lists,
    /// messages, files). Galratra_Functions was another name of this unit.
    /// </summary>
    public sealed partial class Lra_Functions
    {
        #region Globals
        /// <summary>Running as a COM server (no user interface): messages are logged instead of shown.</summary>
        public static bool COMServerMode = false;
        public static int NumOfOpenDialogsThroughShowModal = 0;
        public static bool bEnableCrystalReports = false;
        public static bool bEnableSmartAnalysis = false;
        public static bool UseAutoGranularityWhenLoadingFromDefFile = false;
        public static bool g_bCanUseQueryMasters = true;
        public static bool g_IgnSizeOnGElemnts = false;
        public static int g_ImgWidth = 800;
        public static int g_ImgHeight = 600;
        public static int g_InstallMode = 0;
        public static int g_ProductCode = 0;
        public static string g_ProductRegName = "";
        public static int g_BaseMonitorsGran = -1;
        public static string g_UserGivenTempDir = "";
        public static global::Lra_Functions.TLogFunc g_LogFunc = null;
        /// <summary>Windows major version the program runs on.</summary>
        public static int WinVersion = sys.Environment.OSVersion.Version.Major;
        /// <summary>Separator of the parts of a test-management result name.</summary>
        public const string SepSTR = "#";
        /// <summary>The delimiter of values stored in one ini string (GetIniDelimeterChar).</summary>
        public static char IniCharDelimiter = '\u0001';
        /// <summary>The delimiter old files were written with (no TemplateName key): a comma.</summary>
        public const char INITIAL_INI_DELIMITER = ',';
        private static char FSavedIniDelimiter = '\u0001';
        /// <summary>Names of the transaction dimension in all global metadata, sorted.</summary>
        public static TStringList G_AllGlobalTransDimNames = NewSortedList();
        private static MyIniFiles.TMyMemIniFile FGeneralSettingsFile, FChartGroupsFile;
        /// <summary>The dat directory's GeneralSettings.txt (loaded on first use; CheckGGeneralSettingsFile(true) reloads it).</summary>
        public static MyIniFiles.TMyMemIniFile GGeneralSettingsFile { get { return CheckGGeneralSettingsFile(false); } }
        /// <summary>The dat directory's chart-groups file (loaded on first use; CheckGChartGroupsFile(true) reloads it).</summary>
        public static MyIniFiles.TMyMemIniFile GChartGroupsFile { get { return CheckGChartGroupsFile(false); } }
        public const string GENERAL_SETTINGS_FILE = "GeneralSettings.txt";
        public const string CHART_GROUPS_FILE = "ChartGroups.txt";
        #endregion

        private static TStringList NewSortedList()
        {
            TStringList L = new TStringList();
            L.Sorted = true;
            return L;
        }

        #region Paths
        /// <summary>Directory of the executable, ending with a separator.</summary>
        public static string GetApplicationPath()
        {
            return EndSep(sys.AppDomain.CurrentDomain.BaseDirectory);
        }

        private static string EndSep(string Dir)
        {
            if (string.IsNullOrEmpty(Dir)) return Dir;
            char c = Dir[Dir.Length - 1];
            return (c == '\\' || c == '/') ? Dir : Dir + Path.DirectorySeparatorChar;
        }

        /// <summary>The dat directory beside the executable, ending with a separator.</summary>
        public static string GetDatDirectoryPath()
        {
            return EndSep(Path.Combine(GetApplicationPath(), "dat"));
        }

        public static string GetProductDatDir() { return GetDatDirectoryPath(); }
        public static string GetExtFileDir() { return Path.Combine(GetDatDirectoryPath(), "ExtMon"); }
        public static string GetHTMLDirectoryPath() { return EndSep(Path.Combine(GetDatDirectoryPath(), "HTML")); }
        public static string GetAnalysisTemplatesPath() { return EndSep(Path.Combine(GetDatDirectoryPath(), "AnalysisTemplates")); }
        public static string GetReportTemplatesPath() { return EndSep(Path.Combine(GetDatDirectoryPath(), "ReportTemplates")); }
        public static string GetAnalysisApiChmFilePath() { return Path.Combine(GetApplicationPath(), "AnalysisAPI.chm"); }
        public static string GetQcConnectionDialogHelpFilePath() { return Path.Combine(GetApplicationPath(), "QCConnection.chm"); }

        /// <summary>The temp directory the user chose, else the system's; ends with a separator.</summary>
        public static string GetTempDir()
        {
            if (!string.IsNullOrEmpty(g_UserGivenTempDir) && Directory.Exists(g_UserGivenTempDir))
                return EndSep(g_UserGivenTempDir);
            return EndSep(Path.GetTempPath());
        }

        /// <summary>Creates a new empty file with a unique name in Dir (as Win32 GetTempFileName) and returns its path.</summary>
        public static string GetTempFileName(string Dir, string Prefix)
        {
            if (string.IsNullOrEmpty(Dir)) Dir = GetTempDir();
            Directory.CreateDirectory(Dir);
            while (true)
            {
                string name = Path.Combine(Dir, Prefix + GenerateUniqString("").Substring(0, 8) + ".tmp");
                try
                {
                    using (new FileStream(name, FileMode.CreateNew)) { }
                    return name;
                }
                catch (IOException)
                {
                    if (File.Exists(name)) continue;
                    throw;
                }
            }
        }

        /// <summary>The full path in Windows form (backslashes), as the callers split it; MONO_IOMAP maps it.</summary>
        public static string GetLongPathName(string FileName)
        {
            try { return Path.GetFullPath(FileName).Replace('/', '\\'); } catch (sys.Exception) { return FileName; }
        }

        public static string GetSQLServerDefaultDataDir()
        {
            return GetTempDir();
        }

        public static string GetLocalMachineName()
        {
            return sys.Environment.MachineName.ToUpperInvariant();
        }

        public static string GetOSName()
        {
            return sys.Environment.OSVersion.Platform == sys.PlatformID.Win32Windows ? "WIN 9x" : sys.Environment.OSVersion.VersionString;
        }

        public static int GetWindowsVersion()
        {
            return WinVersion;
        }

        public static bool EndingWithBackSlash(string Path_)
        {
            return !string.IsNullOrEmpty(Path_) && (Path_[Path_.Length - 1] == '\\' || Path_[Path_.Length - 1] == '/');
        }

        public static string RemoveExtraSlashFromPath(string Path_)
        {
            if (string.IsNullOrEmpty(Path_)) return Path_;
            string prefix = Path_.StartsWith("\\\\") ? "\\\\" : "";
            string rest = Path_.Substring(prefix.Length);
            while (rest.Contains("\\\\")) rest = rest.Replace("\\\\", "\\");
            while (rest.Contains("//")) rest = rest.Replace("//", "/");
            return prefix + rest;
        }

        public static string GetFileNameWithNoExt(string FileName)
        {
            string ext = Path.GetExtension(FileName);
            return string.IsNullOrEmpty(ext) ? FileName : FileName.Substring(0, FileName.Length - ext.Length);
        }

        /// <summary>Creates the directory and its parents; true when it exists afterwards.</summary>
        public static bool CreatePath(string Dir)
        {
            try
            {
                if (!string.IsNullOrEmpty(Dir)) Directory.CreateDirectory(Dir);
                return Directory.Exists(Dir);
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        public static bool CheckIfFileExistsInPath(string Dir, string FileName, bool bSubDirs)
        {
            if (string.IsNullOrEmpty(Dir) || !Directory.Exists(Dir)) return false;
            return Directory.GetFiles(Dir, Path.GetFileName(FileName), bSubDirs ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly).Length > 0;
        }

        /// <summary>Adds the files of Dir matching Mask to Files (full paths when bFullPath).</summary>
        public static void GetFileListByMask(string Dir, string Mask, ref TStringList Files, bool bFullPath)
        {
            if (Files == null) Files = new TStringList();
            if (string.IsNullOrEmpty(Dir) || !Directory.Exists(Dir)) return;
            string[] found = Directory.GetFiles(Dir, Mask);
            sys.Array.Sort(found, sys.StringComparer.OrdinalIgnoreCase);
            foreach (string f in found) Files.Add(bFullPath ? f : Path.GetFileName(f));
        }

        /// <summary>The invalid file-name characters found in FileName; empty when the name is valid.</summary>
        public static string CheckIfFileNameIsValid(string FileName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in FileName ?? "")
                if ("\\/:*?\"<>|".IndexOf(c) >= 0 || c < ' ')
                    if (sb.ToString().IndexOf(c) < 0) sb.Append(c);
            return sb.ToString();
        }

        /// <summary>The name with every character not allowed in file names replaced by '_'.</summary>
        public static string MakeFileNameValid(string FileName)
        {
            StringBuilder sb = new StringBuilder(FileName ?? "");
            for (int i = 0; i < sb.Length; i++)
                if ("\\/:*?\"<>|".IndexOf(sb[i]) >= 0 || sb[i] < ' ') sb[i] = '_';
            return sb.ToString();
        }
        #endregion

        #region Files
        public static bool SafeDeleteFile(string FileName)
        {
            try
            {
                if (!File.Exists(FileName)) return true;
                File.SetAttributes(FileName, FileAttributes.Normal);
                File.Delete(FileName);
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        public static bool LRASafeDeleteFile(string FileName) { return SafeDeleteFile(FileName); }

        public static void MakeFileWriteable(string FileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(FileName) && File.Exists(FileName))
                    File.SetAttributes(FileName, File.GetAttributes(FileName) & ~FileAttributes.ReadOnly);
            }
            catch (sys.Exception)
            {
            }
        }

        public static bool IsFileInUse(string FileName)
        {
            if (!File.Exists(FileName)) return false;
            try
            {
                using (new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            catch (sys.UnauthorizedAccessException)
            {
                return true;
            }
        }

        /// <summary>Creates the file if missing (and its directory); false when it can't be written.</summary>
        public static bool Touch(string FileName)
        {
            try
            {
                string dir = Path.GetDirectoryName(FileName);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                using (new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Write)) { }
                File.SetLastWriteTime(FileName, sys.DateTime.Now);
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        public static long MyGetFileSize(string FileName)
        {
            try { return File.Exists(FileName) ? new FileInfo(FileName).Length : 0; } catch (sys.Exception) { return 0; }
        }

        public static long MB2Bytes(long MB) { return MB * 1024L * 1024L; }

        public static bool copy_file_as(string Src, string Dest, bool bFailIfExists)
        {
            try
            {
                if (bFailIfExists && File.Exists(Dest)) return false;
                MakeFileWriteable(Dest);
                File.Copy(Src, Dest, true);
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        /// <summary>Copies the listed files (names relative to Src) from Src to Dest.</summary>
        public static bool CopyFilesList(TStrings FileList, string Src, string Dest)
        {
            bool result = true;
            CreatePath(Dest);
            for (int i = 0; i < FileList.Count; i++)
                result &= copy_file_as(Path.Combine(Src, FileList.get_Strings(i)), Path.Combine(Dest, Path.GetFileName(FileList.get_Strings(i))), false);
            return result;
        }

        public static void DeleteAllFilesInDir(string Dir, bool bSubDirs)
        {
            if (string.IsNullOrEmpty(Dir) || !Directory.Exists(Dir)) return;
            foreach (string f in Directory.GetFiles(Dir)) SafeDeleteFile(f);
            if (bSubDirs)
                foreach (string d in Directory.GetDirectories(Dir)) DeleteAllFilesInDirAndDir(d, true);
        }

        /// <summary>Deletes the files of Dir (and its subdirectories when bSubDirs), then Dir itself when empty.</summary>
        public static void DeleteAllFilesInDirAndDir(string Dir, bool bSubDirs)
        {
            DeleteAllFilesInDir(Dir, bSubDirs);
            try
            {
                if (Directory.Exists(Dir) && Directory.GetFileSystemEntries(Dir).Length == 0) Directory.Delete(Dir);
            }
            catch (sys.Exception)
            {
            }
        }

        /// <summary>Deletes the graph files "Result&lt;r&gt;_Graph&lt;i&gt;..." of results FromIndex..ToIndex in ProjectPath.</summary>
        public static void DeleteGraphFilesFromDirectory(string ProjectPath, int FromIndex, int ToIndex)
        {
            if (string.IsNullOrEmpty(ProjectPath) || !Directory.Exists(ProjectPath)) return;
            foreach (string f in Directory.GetFiles(ProjectPath, "Result*_Graph*"))
            {
                string name = Path.GetFileName(f);
                int p = name.IndexOf("_Graph", sys.StringComparison.Ordinal);
                int idx;
                if (p > 6 && int.TryParse(name.Substring(6, p - 6), out idx) && idx >= FromIndex && idx <= ToIndex)
                    SafeDeleteFile(f);
            }
        }

        public static bool GotWritePermissionForDirectrory(string Dir)
        {
            try
            {
                string d = Directory.Exists(Dir) ? Dir : Path.GetDirectoryName(Dir);
                if (string.IsNullOrEmpty(d)) d = ".";
                string probe = Path.Combine(d, "~wr" + GenerateUniqString("").Substring(0, 8) + ".tmp");
                using (new FileStream(probe, FileMode.CreateNew)) { }
                File.Delete(probe);
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        /// <summary>True when the file (or a new file at that place) can be written.</summary>
        public static bool CheckWritePermissonInLocation(string FileName)
        {
            if (Directory.Exists(FileName)) return GotWritePermissionForDirectrory(FileName);
            bool existed = File.Exists(FileName);
            try
            {
                using (new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Write)) { }
                if (!existed) File.Delete(FileName);
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        public static long GetFreeDiskSpaceForDirectory(string Dir)
        {
            try
            {
                string full = Path.GetFullPath(string.IsNullOrEmpty(Dir) ? "." : Dir);
                DriveInfo best = null;
                foreach (DriveInfo d in DriveInfo.GetDrives())
                    if (d.IsReady && full.StartsWith(d.RootDirectory.FullName, sys.StringComparison.OrdinalIgnoreCase) &&
                        (best == null || d.RootDirectory.FullName.Length > best.RootDirectory.FullName.Length))
                        best = d;
                return best == null ? long.MaxValue : best.AvailableFreeSpace;
            }
            catch (sys.Exception)
            {
                return long.MaxValue;
            }
        }

        private static long DirSize(string Dir)
        {
            long size = 0;
            if (string.IsNullOrEmpty(Dir) || !Directory.Exists(Dir)) return 0;
            foreach (string f in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories)) size += MyGetFileSize(f);
            return size;
        }

        /// <summary>
        /// Checks that DestDir's disk has room. Mode 1: AvailOrRequired holds the bytes needed.
        /// Mode 2: the bytes needed are SrcDir's size, and AvailOrRequired gets the free space.
        /// Returns 0 when there is room, else 1 with Diff = the missing bytes.
        /// </summary>
        public static int CheckDiskSpace(string SrcDir, string DestDir, ref long Diff, ref long AvailOrRequired, int Mode)
        {
            long free = GetFreeDiskSpaceForDirectory(DestDir);
            long required = Mode == 1 ? AvailOrRequired : DirSize(SrcDir);
            if (Mode != 1) AvailOrRequired = free;
            Diff = 0;
            if (free >= required) return 0;
            Diff = required - free;
            return 1;
        }

        /// <summary>Writes Lines to FileName with Windows line ends; false when the file can't be read.</summary>
        public static bool Unix2Dos(string FileName)
        {
            try
            {
                string text = File.ReadAllText(FileName);
                string fixedText = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
                if (fixedText != text)
                {
                    MakeFileWriteable(FileName);
                    File.WriteAllText(FileName, fixedText);
                }
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }
        #endregion

        #region Text files
        public static void myAssign(out Text F, string FileName)
        {
            F = null;
            Borland.Delphi.Units.System.AssignFile(ref F, FileName);
        }
        public static void myRewrite(Text F) { Borland.Delphi.Units.System.Rewrite(F); }
        public static void myWrite(Text F, string S) { F.WriteString(S, 0); }
        public static void myWriteLn(Text F, string S) { F.WriteString(S, 0); F.WriteLn(); }
        public static void myFlush(Text F) { F.Flush(); }
        public static void myClose(Text F) { Borland.Delphi.Units.System.CloseFile(F); }

        /// <summary>Writes one line to a text file opened for output (the file's writer encodes it).</summary>
        public static void WriteLnUTF8(ref Text F, string S)
        {
            F.WriteString(S, 0);
            F.WriteLn();
        }

        /// <summary>Writes the parts as one line.</summary>
        public static void WriteLnUTF8(ref Text F, string[] Parts)
        {
            WriteLnUTF8(ref F, string.Concat(Parts));
        }
        #endregion

        #region Ini files
        /// <summary>Loads GeneralSettings.txt of the dat directory (again when bReload) and returns it.</summary>
        public static MyIniFiles.TMyMemIniFile CheckGGeneralSettingsFile(bool bReload)
        {
            if (FGeneralSettingsFile == null || bReload)
                FGeneralSettingsFile = new MyIniFiles.TMyMemIniFile(GetDatDirectoryPath() + GENERAL_SETTINGS_FILE, false);
            return FGeneralSettingsFile;
        }

        /// <summary>Loads the chart-groups file of the dat directory (again when bReload) and returns it.</summary>
        public static MyIniFiles.TMyMemIniFile CheckGChartGroupsFile(bool bReload)
        {
            if (FChartGroupsFile == null || bReload)
                FChartGroupsFile = new MyIniFiles.TMyMemIniFile(GetDatDirectoryPath() + CHART_GROUPS_FILE, false);
            return FChartGroupsFile;
        }

        public static char GetIniDelimeterChar() { return IniCharDelimiter; }

        /// <summary>Reads old files: the ini delimiter becomes the initial one (',') until RestoreDelimeterChar.</summary>
        public static void SetInitalIniDelimeterChar()
        {
            FSavedIniDelimiter = IniCharDelimiter;
            IniCharDelimiter = INITIAL_INI_DELIMITER;
        }

        public static void RestoreDelimeterChar()
        {
            IniCharDelimiter = FSavedIniDelimiter;
        }

        /// <summary>
        /// Smallest start time and largest end time of the session's results, read from the
        /// session file's result sections (ScenarioStartTime, ScenarioEndTime: GMT). When bGMT is
        /// false they are given in the results' own time (ScenarioTimeZone, DaylightSavingSecsAddition).
        /// </summary>
        public static void GetSmallestResultStratTimeFromSession(TCustomIniFile SessionIni, ref int StartTime, ref int EndTime, bool bGMT)
        {
            TStringList sections = new TStringList();
            SessionIni.ReadSections(sections);
            bool first = true;
            for (int i = 0; i < sections.Count; i++)
            {
                string sec = sections.get_Strings(i);
                if (!SessionIni.ValueExists(sec, "ScenarioStartTime")) continue;
                int s = SessionIni.ReadInteger(sec, "ScenarioStartTime", 0);
                int e = SessionIni.ReadInteger(sec, "ScenarioEndTime", s);
                if (!bGMT)
                {
                    int tz = SessionIni.ReadInteger(sec, "ScenarioTimeZone", LraTime.Units.LraTime.LRA_TIME_ZONE_MISSING);
                    int dst = SessionIni.ReadInteger(sec, "DaylightSavingSecsAddition", 0);
                    s = LraTime.Units.LraTime.ChangeTimesZones(s, tz, true) - dst;
                    e = LraTime.Units.LraTime.ChangeTimesZones(e, tz, true) - dst;
                }
                if (first || s < StartTime) StartTime = s;
                if (first || e > EndTime) EndTime = e;
                first = false;
            }
        }
        #endregion

        #region String lists
        /// <summary>
        /// Splits S on Delim into List (cleared first); with bTrim each item is trimmed. An empty S
        /// gives an empty list.
        /// </summary>
        public static void DelimitedStringToStringList(string S, TStrings List, string Delim, bool bTrim)
        {
            List.Clear();
            if (string.IsNullOrEmpty(S)) return;
            string[] parts = string.IsNullOrEmpty(Delim) ? new string[] { S } : S.Split(new string[] { Delim }, sys.StringSplitOptions.None);
            foreach (string p in parts) List.Add(bTrim ? p.Trim() : p);
        }

        /// <summary>The old splitter: like DelimitedStringToStringList, but a delimiter inside double quotes does not split.</summary>
        public static void DelimitedStringToStringList_old(string S, TStrings List, string Delim, bool bTrim)
        {
            List.Clear();
            if (string.IsNullOrEmpty(S)) return;
            StringBuilder cur = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < S.Length; i++)
            {
                if (S[i] == '"') inQuotes = !inQuotes;
                if (!inQuotes && !string.IsNullOrEmpty(Delim) && string.CompareOrdinal(S, i, Delim, 0, Delim.Length) == 0)
                {
                    List.Add(bTrim ? cur.ToString().Trim() : cur.ToString());
                    cur.Length = 0;
                    i += Delim.Length - 1;
                }
                else cur.Append(S[i]);
            }
            List.Add(bTrim ? cur.ToString().Trim() : cur.ToString());
        }

        public static void CommaDelimitedStringtoStringList(string S, TStrings List, bool bTrim)
        {
            DelimitedStringToStringList(S, List, ",", bTrim);
        }

        /// <summary>Splits on Delim, or on SepSTR when Delim is empty.</summary>
        public static void CombDelimitedStringtoStringList(string S, TStrings List, string Delim, bool bTrim)
        {
            DelimitedStringToStringList(S, List, string.IsNullOrEmpty(Delim) ? SepSTR : Delim, bTrim);
        }

        /// <summary>Splits a string stored in an ini file on the ini delimiter char.</summary>
        public static void CharIniDelimitedStringtoStringList(string S, TStrings List, bool bTrim)
        {
            DelimitedStringToStringList(S, List, GetIniDelimeterChar().ToString(), bTrim);
        }

        public static string StringListToCommaDelimitedString(TStrings List)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < List.Count; i++)
            {
                if (i > 0) sb.Append(',');
                sb.Append(List.get_Strings(i));
            }
            return sb.ToString();
        }

        /// <summary>Adds S to List when it is not there yet.</summary>
        public static void AddToStringList(TStrings List, string S)
        {
            if (List.IndexOf(S) < 0) List.Add(S);
        }

        public static IEnumerable<string> StringListToEnumerable(TStrings List)
        {
            List<string> result = new List<string>();
            if (List != null)
                for (int i = 0; i < List.Count; i++) result.Add(List.get_Strings(i));
            return result;
        }

        /// <summary>The items as strings, in order.</summary>
        public static TStringList EnumerableToStringList(System.Collections.IEnumerable Items)
        {
            TStringList result = new TStringList();
            if (Items != null)
                foreach (object o in Items) result.Add(sys.Convert.ToString(o));
            return result;
        }

        /// <summary>Splits "Name=Value" (or "Name:Value") into its parts; with bTrim both are trimmed.</summary>
        public static void GetNameVal(string S, ref string Name, ref string Val, bool bTrim)
        {
            int p = S.IndexOf('=');
            if (p < 0) p = S.IndexOf(':');
            if (p < 0)
            {
                Name = S; Val = "";
            }
            else
            {
                Name = S.Substring(0, p); Val = S.Substring(p + 1);
            }
            if (bTrim)
            {
                Name = Name.Trim(); Val = Val.Trim();
            }
        }

        /// <summary>Sets Arr[i] for each number or range ("1,3-5") in S; the array grows to the largest number.</summary>
        public static void RangeStringToBooleanArr(string S, ref bool[] Arr)
        {
            if (Arr == null) Arr = new bool[0];
            foreach (string part in (S ?? "").Split(','))
            {
                string p = part.Trim();
                if (p.Length == 0) continue;
                int dash = p.IndexOf('-', 1);
                int from, to;
                if (dash > 0)
                {
                    if (!int.TryParse(p.Substring(0, dash).Trim(), out from) || !int.TryParse(p.Substring(dash + 1).Trim(), out to)) continue;
                }
                else
                {
                    if (!int.TryParse(p, out from)) continue;
                    to = from;
                }
                if (from < 0 || to < from) continue;
                if (to >= Arr.Length) sys.Array.Resize(ref Arr, to + 1);
                for (int i = from; i <= to; i++) Arr[i] = true;
            }
        }

        /// <summary>A grid whose cells are the array's (row-major: Arr[row][col]).</summary>
        public static TStringGrid TwoDimArrayToStringGrid(string[][] Arr)
        {
            TStringGrid grid = new TStringGrid(null);
            int rows = Arr == null ? 0 : Arr.Length;
            int cols = 0;
            for (int r = 0; r < rows; r++) cols = sys.Math.Max(cols, Arr[r] == null ? 0 : Arr[r].Length);
            grid.RowCount = rows;
            grid.ColCount = cols;
            for (int r = 0; r < rows; r++)
                for (int c = 0; Arr[r] != null && c < Arr[r].Length; c++)
                    grid.set_Cells(c, r, Arr[r][c]);
            return grid;
        }
        #endregion

        #region Strings
        public static bool StrEqualUC(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", sys.StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>True when S starts with Head (case-insensitive).</summary>
        public static bool StrHead(string S, string Head)
        {
            return (S ?? "").StartsWith(Head ?? "", sys.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True when S ends with Tail (case-insensitive).</summary>
        public static bool StrTail(string S, string Tail)
        {
            return (S ?? "").EndsWith(Tail ?? "", sys.StringComparison.OrdinalIgnoreCase);
        }

        public static string MyStringReplaceAll(string S, string OldPattern, string NewPattern)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern)) return S;
            return S.Replace(OldPattern, NewPattern ?? "");
        }

        public static string RemoveChar(string S, char C)
        {
            return (S ?? "").Replace(C.ToString(), "");
        }

        public static string RemoveCarriageReturns(string S)
        {
            return (S ?? "").Replace("\r", "").Replace("\n", " ");
        }

        /// <summary>S without the characters that can't stand in names (anything but letters, digits, blanks, '_' and '-').</summary>
        public static string RemoveSpecialChars(string S)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in S ?? "")
                if (char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-') sb.Append(c);
            return sb.ToString();
        }

        public static int CountCharsInString(string S, char C)
        {
            int n = 0;
            foreach (char x in S ?? "") if (x == C) n++;
            return n;
        }

        public static bool CheckIfOnlyNumberString(string S)
        {
            if (string.IsNullOrEmpty(S)) return false;
            foreach (char c in S) if (c < '0' || c > '9') return false;
            return true;
        }

        /// <summary>Matches S against a pattern with '*' and '?' wildcards.</summary>
        public static bool WildCardsMatch(string S, string Pattern, bool bCaseSensitive)
        {
            string rx = "^" + System.Text.RegularExpressions.Regex.Escape(Pattern ?? "").Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(S ?? "", rx,
                bCaseSensitive ? System.Text.RegularExpressions.RegexOptions.Singleline : System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public static string GenerateUniqString(string Seed)
        {
            return sys.Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        /// <summary>The custom format's field separator, stored wrapped in '@' ("@,@"): the text between; "TAB" a tab, "SPACE" a blank; empty means a comma.</summary>
        public static string GetCusromADISepString(string Sep)
        {
            if (string.IsNullOrEmpty(Sep)) return ",";
            if (Sep.Length >= 3 && Sep[0] == '@' && Sep[Sep.Length - 1] == '@') Sep = Sep.Substring(1, Sep.Length - 2);
            if (StrEqualUC(Sep, "TAB")) return "\t";
            if (StrEqualUC(Sep, "SPACE")) return " ";
            return Sep;
        }

        /// <summary>A monitor's event type built from its title: the title without special characters.</summary>
        public static string BuildEventTypeFromTitle(string Title)
        {
            return RemoveSpecialChars((Title ?? "").Trim());
        }

        /// <summary>A template's title: its file name without directory and extension.</summary>
        public static string GetTitleForTemplate(string TemplateName)
        {
            return GetFileNameWithNoExt(Path.GetFileName(TemplateName ?? ""));
        }

        /// <summary>A short name for a long path or URL: its last part.</summary>
        public static string GetShortURLName(string URL)
        {
            string s = (URL ?? "").TrimEnd('\\', '/');
            int p = sys.Math.Max(s.LastIndexOf('\\'), s.LastIndexOf('/'));
            return p >= 0 ? s.Substring(p + 1) : s;
        }

        /// <summary>GetShortURLName cut to at most MaxLen characters (middle parts become "...").</summary>
        public static string GetShortURLName(string URL, int MaxLen)
        {
            return Lra_ComFunctions.Units.Lra_ComFunctions.GetShortFilePath(URL, MaxLen);
        }

        /// <summary>A resource string by its full key ("Unit:NAME"); the lookup gives back the key.</summary>
        public static string GetLraString(string Key)
        {
            return Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), Key);
        }

        public static string LoadResStringPlus(System.Reflection.Assembly Assembly, string Key)
        {
            return GetLraString(Key);
        }

        /// <summary>Password stored in ini files: each character's code as four hex digits, shifted by its position.</summary>
        public static string EncryptString(string S)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < (S ?? "").Length; i++) sb.Append(((int)S[i] + i + 1).ToString("X4"));
            return sb.ToString();
        }

        public static string DecipherString(string S)
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(S) || S.Length % 4 != 0) return "";
            for (int i = 0; i < S.Length / 4; i++)
            {
                int code;
                if (!int.TryParse(S.Substring(i * 4, 4), System.Globalization.NumberStyles.HexNumber, null, out code)) return "";
                sb.Append((char)(code - i - 1));
            }
            return sb.ToString();
        }

        /// <summary>The exception's text and type, safe to pass across threads and to serialize.</summary>
        public static sys.Exception GetSerializableException(sys.Exception E)
        {
            if (E == null) return null;
            return new sys.Exception(E.GetType().FullName + ": " + E.Message);
        }

        /// <summary>Reads the extra HTML meta tags from the dat directory's MetaTags.txt (one a line).</summary>
        public static void GetExternalMETAtags(ref TStringList List, bool bClear)
        {
            if (List == null) List = new TStringList();
            if (bClear) List.Clear();
            string f = GetDatDirectoryPath() + "MetaTags.txt";
            if (File.Exists(f))
                foreach (string line in File.ReadAllLines(f))
                    if (line.Trim().Length > 0) List.Add(line);
        }

        public static LRTypes.TDiagnosticsType GetDiagnosticsTypeFromStr(string S)
        {
            foreach (LRTypes.TDiagnosticsType t in sys.Enum.GetValues(typeof(LRTypes.TDiagnosticsType)))
                if (StrEqualUC(t.ToString(), S) || StrEqualUC(t.ToString().Substring(2), S)) return t;
            return LRTypes.TDiagnosticsType.dtLoadRunner;
        }

        /// <summary>Script types whose scripts carry run-time settings (all but the "external" kinds).</summary>
        public static bool ScriptHasRTS(string ScriptTypeStr)
        {
            return !string.IsNullOrEmpty(ScriptTypeStr) && !StrEqualUC(ScriptTypeStr, "External") && !StrEqualUC(ScriptTypeStr, "GUI");
        }
        #endregion

        #region Numbers and time
        public static char GetDecimalPointChar() { return Borland.Vcl.Units.SysUtils.DecimalSeparator; }
        public static char GetDelimeterChar() { return Borland.Vcl.Units.SysUtils.ListSeparator; }

        /// <summary>Sets the decimal separator to the first character of S and returns the old one.</summary>
        public static string SetDecimalPoint(string S)
        {
            string old = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();
            if (!string.IsNullOrEmpty(S)) Borland.Vcl.Units.SysUtils.DecimalSeparator = S[0];
            return old;
        }

        /// <summary>A number as text, with the current decimal separator or '.', else Default.</summary>
        public static double MyStrToFloat(string S, double Default)
        {
            double v;
            string t = (S ?? "").Trim();
            if (double.TryParse(t.Replace(Borland.Vcl.Units.SysUtils.DecimalSeparator, '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
                return v;
            return Default;
        }

        public static string FloatToStrDotDecimal(double V)
        {
            return V.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>V with at most Decimals decimals (trailing zeros dropped), the whole in at most Digits significant digits.</summary>
        public static string FormatFloatAsString(double V, int Digits, int Decimals)
        {
            double r = sys.Math.Round(V, sys.Math.Max(0, sys.Math.Min(15, Decimals)));
            string s = r.ToString("0." + new string('#', sys.Math.Max(0, Decimals)), System.Globalization.CultureInfo.InvariantCulture);
            if (s.Replace("-", "").Replace(".", "").Length > Digits && sys.Math.Abs(r) >= sys.Math.Pow(10, Digits))
                s = r.ToString("E" + sys.Math.Max(0, Digits - 1), System.Globalization.CultureInfo.InvariantCulture);
            return s.Replace('.', Borland.Vcl.Units.SysUtils.DecimalSeparator);
        }

        /// <summary>Number of zero digits right after the decimal separator of V (0.004 gives 2).</summary>
        public static int GetNumOfZeroDigitsAfterDecimalSep(double V)
        {
            V = sys.Math.Abs(V);
            if (V == 0 || V >= 1) return 0;
            int n = 0;
            while (V < 0.1 && n < 15) { V *= 10; n++; }
            return n;
        }

        /// <summary>Seconds as "hhh:mm:ss" (hours not limited to 24).</summary>
        public static string GetHHHTimeString(double Seconds)
        {
            bool neg = Seconds < 0;
            long t = (long)sys.Math.Round(sys.Math.Abs(Seconds));
            string s = string.Format("{0:000}:{1:00}:{2:00}", t / 3600, (t / 60) % 60, t % 60);
            return neg ? "-" + s : s;
        }

        /// <summary>Seconds as readable text: "1 day 2 hours", "5 minutes 3 seconds" ...</summary>
        public static string GetHumanTimeString(double Seconds)
        {
            long t = (long)sys.Math.Round(sys.Math.Abs(Seconds));
            long d = t / 86400, h = (t / 3600) % 24, m = (t / 60) % 60, s = t % 60;
            List<string> parts = new List<string>();
            if (d > 0) parts.Add(d + (d == 1 ? " day" : " days"));
            if (h > 0) parts.Add(h + (h == 1 ? " hour" : " hours"));
            if (m > 0) parts.Add(m + (m == 1 ? " minute" : " minutes"));
            if (s > 0 || parts.Count == 0) parts.Add(s + (s == 1 ? " second" : " seconds"));
            return (Seconds < 0 ? "-" : "") + string.Join(" ", parts.ToArray());
        }

        /// <summary>The granularity (seconds) that gives a graph of a time range about 100 points: 1, 5, 10, 15, 30, 60 ... seconds.</summary>
        public static float AdvicedGranularityForTimeRange(int TimeRange)
        {
            int[] steps = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 14400, 28800, 86400 };
            foreach (int s in steps)
                if (TimeRange / s <= 100) return s;
            return steps[steps.Length - 1];
        }

        /// <summary>The web-graph granularity (seconds) for a scenario of this length.</summary>
        public static int GetDefaultWebGranularity(int ScenarioLength)
        {
            return (int)sys.Math.Max(5, AdvicedGranularityForTimeRange(ScenarioLength));
        }

        public static int GetGlobalSleepTime()
        {
            return CheckGGeneralSettingsFile(false).ReadInteger("General", "SleepTime", 100);
        }

        public static double FindMedian(double[] Vals)
        {
            if (Vals == null || Vals.Length == 0) return 0;
            double[] s = (double[])Vals.Clone();
            sys.Array.Sort(s);
            int n = s.Length;
            return n % 2 == 1 ? s[n / 2] : (s[n / 2 - 1] + s[n / 2]) / 2;
        }

        /// <summary>Standard deviation (population) of the values.</summary>
        public static double FindSTD(double[] Vals)
        {
            if (Vals == null || Vals.Length == 0) return 0;
            double avg = 0;
            foreach (double v in Vals) avg += v;
            avg /= Vals.Length;
            double sq = 0;
            foreach (double v in Vals) sq += (v - avg) * (v - avg);
            return sys.Math.Sqrt(sq / Vals.Length);
        }

        /// <summary>Stable merge sort of Vals[L..R]; Inds is reordered with it.</summary>
        public static void MergeSortWithIndexes(double[] Vals, int L, int R, int[] Inds)
        {
            MergeSort(Vals, L, R, Inds, sys.Collections.Generic.Comparer<double>.Default);
        }

        public static void MergeSortWithIndexes(int[] Vals, int L, int R, int[] Inds)
        {
            MergeSort(Vals, L, R, Inds, sys.Collections.Generic.Comparer<int>.Default);
        }

        /// <summary>Sorts X[L..R]; Extra moves with it (the Y of each X).</summary>
        public static void MergeSortWithExtraData(ref double[] X, int L, int R, ref double[] Extra)
        {
            int[] Inds = new int[X.Length];
            for (int i = 0; i < Inds.Length; i++) Inds[i] = i;
            MergeSortWithIndexes(X, L, R, Inds);
            double[] Sorted = (double[])Extra.Clone();
            for (int i = L; i <= R; i++) Sorted[i] = Extra[Inds[i]];
            Extra = Sorted;
        }

        public static void MergeSortStringsWithIndexes(string[] Vals, int L, int R, int[] Inds)
        {
            MergeSort(Vals, L, R, Inds, sys.StringComparer.CurrentCultureIgnoreCase);
        }

        private static void MergeSort<T>(T[] Vals, int L, int R, int[] Inds, IComparer<T> Cmp)
        {
            if (L >= R) return;
            int M = (L + R) / 2;
            MergeSort(Vals, L, M, Inds, Cmp);
            MergeSort(Vals, M + 1, R, Inds, Cmp);
            T[] tv = new T[R - L + 1];
            int[] ti = new int[R - L + 1];
            int i = L, j = M + 1, k = 0;
            while (i <= M || j <= R)
            {
                bool takeLeft = j > R || (i <= M && Cmp.Compare(Vals[i], Vals[j]) <= 0);
                int src = takeLeft ? i++ : j++;
                tv[k] = Vals[src];
                ti[k] = Inds == null ? 0 : Inds[src];
                k++;
            }
            for (k = 0; k < tv.Length; k++)
            {
                Vals[L + k] = tv[k];
                if (Inds != null) Inds[L + k] = ti[k];
            }
        }

        /// <summary>Makes the color lighter (Factor below 1 moves each part toward white by 1 - Factor).</summary>
        public static void ChangeColorBy(ref TColor Color, double Factor)
        {
            int c = (int)Color & 0xFFFFFF;
            int r = c & 0xFF, g = (c >> 8) & 0xFF, b = (c >> 16) & 0xFF;
            r = (int)sys.Math.Round(255 - (255 - r) * Factor);
            g = (int)sys.Math.Round(255 - (255 - g) * Factor);
            b = (int)sys.Math.Round(255 - (255 - b) * Factor);
            Color = (TColor)(sys.Math.Min(255, sys.Math.Max(0, r)) | (sys.Math.Min(255, sys.Math.Max(0, g)) << 8) | (sys.Math.Min(255, sys.Math.Max(0, b)) << 16));
        }
        #endregion

        #region Messages and UI
        public static int MyMessageBox(string Text, string Caption, int Flags)
        {
            if (COMServerMode)
            {
                Add2Log(Caption + ": " + Text, LRTypes.TLogMsgType.lmt_warning);
                return 1;
            }
            NumOfOpenDialogsThroughShowModal++;
            try
            {
                return Borland.Vcl.Units.Forms.Application.MessageBox(Text, Caption, Flags);
            }
            finally
            {
                NumOfOpenDialogsThroughShowModal--;
            }
        }

        public static ushort MyMessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            if (COMServerMode)
            {
                Add2Log(Msg, LRTypes.TLogMsgType.lmt_warning);
                return 1;
            }
            NumOfOpenDialogsThroughShowModal++;
            try
            {
                return (ushort)Borland.Vcl.Units.Dialogs.MessageDlg(Msg, DlgType, Buttons, HelpCtx);
            }
            finally
            {
                NumOfOpenDialogsThroughShowModal--;
            }
        }

        public static ushort MessageDlgWithFocus(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, TMsgDlgBtn FocusButton, int HelpCtx)
        {
            return MyMessageDlg(Msg, DlgType, Buttons, HelpCtx);
        }

        public static void MyShowMessage(string Msg)
        {
            if (COMServerMode)
            {
                Add2Log(Msg, LRTypes.TLogMsgType.lmt_info);
                return;
            }
            NumOfOpenDialogsThroughShowModal++;
            try
            {
                Borland.Vcl.Units.Dialogs.ShowMessage(Msg);
            }
            finally
            {
                NumOfOpenDialogsThroughShowModal--;
            }
        }

        public static void Add2Log(string Msg, LRTypes.TLogMsgType MsgType)
        {
            LogUtils.TLog.Log(MsgType, Msg);
            if (g_LogFunc != null) g_LogFunc(Msg);
        }

        /// <summary>Not enough free memory for a large operation (a 64 MB block can't be had).</summary>
        public static bool HaveNoMemoryForOperation()
        {
            try
            {
                byte[] probe = new byte[64 * 1024 * 1024];
                probe[probe.Length - 1] = 1;
                return false;
            }
            catch (sys.OutOfMemoryException)
            {
                return true;
            }
        }

        /// <summary>Double-byte character set UI setup; .NET's text handling needs none.</summary>
        public static void init_dbcs_system_ui()
        {
            System.Windows.Forms.Application.CurrentCulture = sys.Globalization.CultureInfo.CurrentUICulture;
        }

        /// <summary>Adds the application directory to the process's PATH so its helper programs are found.</summary>
        public static void AddPathToEnvironment()
        {
            string path = sys.Environment.GetEnvironmentVariable("PATH") ?? "";
            string app = GetApplicationPath().TrimEnd(Path.DirectorySeparatorChar);
            if (path.IndexOf(app, sys.StringComparison.OrdinalIgnoreCase) < 0)
                sys.Environment.SetEnvironmentVariable("PATH", app + Path.PathSeparator + path);
        }

        public static object CreateInstanceFromAssembly(string AssemblyName, string TypeName)
        {
            sys.Type t = null;
            if (!string.IsNullOrEmpty(AssemblyName))
            {
                string file = Path.IsPathRooted(AssemblyName) ? AssemblyName : Path.Combine(GetApplicationPath(), AssemblyName);
                if (File.Exists(file)) t = System.Reflection.Assembly.LoadFrom(file).GetType(TypeName);
                else
                    try { t = System.Reflection.Assembly.Load(AssemblyName).GetType(TypeName); }
                    catch (IOException) { }
            }
            if (t == null)
                foreach (System.Reflection.Assembly a in sys.AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = a.GetType(TypeName)) != null) break;
            if (t == null) throw new sys.TypeLoadException("Type " + TypeName + " not found in " + AssemblyName);
            return sys.Activator.CreateInstance(t);
        }

        /// <summary>Starts a program without waiting for it; false when it can't start.</summary>
        public static bool WinExecAndDoNotWait(string FileName, string Params, System.Diagnostics.ProcessWindowStyle Style)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo(FileName, Params ?? "");
                si.WindowStyle = Style;
                si.UseShellExecute = true;
                System.Diagnostics.Process.Start(si);
                return true;
            }
            catch (sys.Exception)
            {
                return false;
            }
        }

        public static bool CheckIFAppIsInstalled(string ExeName)
        {
            string path = "";
            return CheckIFAppIsInstalled(ExeName, ref path);
        }

        /// <summary>Looks for the program in the application directory and on the PATH; AppPath gets its full path.</summary>
        public static bool CheckIFAppIsInstalled(string ExeName, ref string AppPath)
        {
            // Excel is always there: its stand-in (stubs/RCW_Excel9) runs in process.
            if (StrEqualUC(ExeName, "excel.exe")) return true;
            // Word's work, writing the report document, is the report library's stand-in (stubs/RCW_ReportGeneratorLib), in process.
            if (StrEqualUC(ExeName, "winword.exe")) return true;
            List<string> dirs = new List<string>();
            dirs.Add(GetApplicationPath());
            dirs.AddRange((sys.Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator));
            foreach (string d in dirs)
            {
                if (string.IsNullOrEmpty(d)) continue;
                try
                {
                    string f = Path.Combine(d, ExeName);
                    if (File.Exists(f)) { AppPath = f; return true; }
                }
                catch (sys.ArgumentException)
                {
                }
            }
            return false;
        }

        /// <summary>The program that opens web pages: the first browser found on the PATH.</summary>
        public static string GetDefaultBrowser()
        {
            string path = "";
            foreach (string b in new string[] { "iexplore.exe", "firefox", "xdg-open" })
                if (CheckIFAppIsInstalled(b, ref path)) return path;
            return "";
        }

        public static string GetDefaultBrowserPath() { return GetDefaultBrowser(); }

        public static void LaunchBrowser(string URL)
        {
            string browser = GetDefaultBrowser();
            if (string.IsNullOrEmpty(browser) || !WinExecAndDoNotWait(browser, "\"" + URL + "\"", System.Diagnostics.ProcessWindowStyle.Normal))
                WinExecAndDoNotWait(URL, "", System.Diagnostics.ProcessWindowStyle.Normal);
        }
        #endregion

        #region Results
        /// <summary>The result's collation is over: its file exists and no other process holds it.</summary>
        public static bool FinishedCollatingResults(string ResultFileName)
        {
            return File.Exists(ResultFileName) && !IsFileInUse(ResultFileName);
        }

        public static bool CheckIfToGetFullDataNow(string ResultFileName)
        {
            return FinishedCollatingResults(ResultFileName);
        }

        /// <summary>Marks the result file as changed, so the next load reads its full data.</summary>
        public static void UpdateResultFileToEndSummaryData(string ResultFileName)
        {
            if (File.Exists(ResultFileName)) Touch(ResultFileName);
        }

        /// <summary>0 when the result directory exists; 8 when it is missing.</summary>
        public static int CheckResultDirs(string ResultDir)
        {
            return Directory.Exists(ResultDir) ? 0 : 8;
        }

        /// <summary>Makes a custom monitor's graph template in the dat directory (TemplateName + GRAPH_EXTENSION, the file
        /// the import dialog deletes when the monitor goes): the custom monitors' template (CustMonTemplate.fix, as the
        /// import dialog starts each new monitor from it) with the monitor's title, description, name and event type (also the
        /// value of its Event Type basic filter, so the graph shows only its data), in
        /// the custom monitors' chart group.</summary>
        public static void CreateCustomeMonitor(string Title, string Description, string TemplateName, string EventType)
        {
            string Def = GetDatDirectoryPath() + TemplateName + LraConstants.Units.LraConstants.GRAPH_EXTENSION;
            File.Copy(GetDatDirectoryPath() + "CustMonTemplate.fix", Def, true);
            MakeFileWriteable(Def);
            MyIniFiles.TMyMemIniFile ini = new MyIniFiles.TMyMemIniFile(Def, false);
            ini.WriteString("BasicInfo", "Title", Title);
            ini.WriteString("BasicInfo", "Description", Description);
            ini.WriteString("BasicInfo", "TemplateName", TemplateName);
            ini.WriteString("BasicInfo", "EventType", EventType);
            ini.WriteString("BasicFilter_0", "Value0", EventType);
            ini.WriteString("BasicInfo", "ChartGroup", LraConstants.Units.LraConstants.CUST_MONS_GROUP);
            ini.UpdateFile();
        }
        #endregion

        #region Jet
        /// <summary>The Jet text-driver "Format" for a list separator: CSVDelimited for ',', else Delimited(c).</summary>
        public static string GetJetFormat(char ListSeparator)
        {
            return ListSeparator == ',' ? "CSVDelimited" : "Delimited(" + ListSeparator + ")";
        }

        /// <summary>The session database's text import reads the list separator from this setting; SQLite needs no registry change.</summary>
        public static bool SetJetDefaultDelimiter(string Format)
        {
            JetDefaultFormat = Format;
            return true;
        }

        public static string JetDefaultFormat = "CSVDelimited";
        #endregion
    }
}
