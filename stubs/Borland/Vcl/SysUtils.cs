// Stand-in for Delphi's SysUtils unit (Borland.Vcl.SysUtils / Borland.Vcl.Units.SysUtils): string and
// number conversion, Format with Delphi's specifiers, file names, files and directories, FreeAndNil.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    [Flags] public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }
    public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }
    public enum TMbcsByteType { mbSingleByte, mbLeadByte, mbTrailByte }

    /// <summary>One FindFirst/FindNext hit.</summary>
    public partial struct TSearchRec
    {
        public string Name;
        public int Attr;
        public long Size;
        public DateTime Time;
        internal string[] FEntries;
        internal int FIndex;
        internal int FAttrMask;
    }

    public partial class EConvertError : Exception { public EConvertError(string Msg) : base(Msg) { } }
    public partial class EOSError : Exception { public int ErrorCode; public EOSError(string Msg) : base(Msg) { } }

    /// <summary>Delphi's Exception constructors for any exception class (the class reference picks the type).</summary>
    public static partial class ExceptionHelper
    {
        static Exception Make(Delphi.TClass AClass, string Msg)
        {
            Type T = AClass == null ? typeof(Exception) : AClass.InstanceType();
            try { return (Exception)Activator.CreateInstance(T, Msg); }
            catch (Exception) { return new Exception(Msg); }
        }
        public static Exception CreateFmt(Delphi.TClass AClass, string Msg, object[] Args) { return Make(AClass, Units.SysUtils.Format(Msg, Args)); }
        /// <summary>
        /// AHelpContext is ignored here and in CreateFmtHelp; Delphi's help constructors store it
        /// in HelpContext.
        /// </summary>
        public static Exception CreateHelp(Delphi.TClass AClass, string Msg, int AHelpContext) { return Make(AClass, Msg); }
        public static Exception CreateFmtHelp(Delphi.TClass AClass, string Msg, object[] Args, int AHelpContext) { return Make(AClass, Units.SysUtils.Format(Msg, Args)); }
        public static Exception CreateRes(Delphi.TClass AClass, string Msg) { return Make(AClass, Msg); }
        public static Exception CreateResFmt(Delphi.TClass AClass, string Msg, object[] Args) { return Make(AClass, Units.SysUtils.Format(Msg, Args)); }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public const string EmptyStr = "";
        public const int faReadOnly = 1, faHidden = 2, faSysFile = 4, faVolumeID = 8, faDirectory = 16, faArchive = 32, faAnyFile = 63;

        public static char DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        public static char ThousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator.Length > 0 ? CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator[0] : ',';
        /// <summary>
        /// These are fixed values here; Delphi reads the date and time settings from the user's
        /// locale at start-up, as the two separators above are read.
        /// </summary>
        public static char DateSeparator = '/';
        public static char TimeSeparator = ':';
        public static char ListSeparator = ',';
        public static string ShortDateFormat = "M/d/yyyy";
        public static string ShortTimeFormat = "h:mm AMPM";
        public static string LongTimeFormat = "h:mm:ss AMPM";
        public static string TimeAMString = "AM";
        public static string TimePMString = "PM";

        // ---- objects ----
        public static void FreeAndNil(ref object Obj)
        {
            object O = Obj; Obj = null;
            Delphi.TObjectHelper.Free(O);
        }

        // ---- strings ----
        public static string Trim(string S) { return (S ?? "").Trim(' ', '\t', '\r', '\n', '\0'); }
        /// <summary>
        /// Invariant casing changes all letters, accented ones too; Delphi's UpperCase and
        /// LowerCase change only A to Z.
        /// </summary>
        public static string UpperCase(string S) { return (S ?? "").ToUpperInvariant(); }
        public static string LowerCase(string S) { return (S ?? "").ToLowerInvariant(); }
        public static int CompareStr(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }
        public static int WideCompareStr(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture); }
        public static int StrComp(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }
        public static int AnsiCompareText(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCultureIgnoreCase); }
        public static bool SameText(string S1, string S2) { return string.Equals(S1 ?? "", S2 ?? "", StringComparison.OrdinalIgnoreCase); }
        public static int AnsiPos(string Substr, string S) { return Delphi.Units.System.Pos(Substr, S); }
        public static int CharLength(string S, int Index) { return Index >= 1 && Index < (S ?? "").Length && char.IsHighSurrogate(S[Index - 1]) ? 2 : 1; }
        public static TMbcsByteType ByteType(string S, int Index) { return TMbcsByteType.mbSingleByte; }
        /// <summary>Whether the 1-based byte of an ANSI string starts or continues a multi-byte character.</summary>
        public static TMbcsByteType ByteType(Delphi.AnsiString S, int Index)
        {
            if (S.Data == null || Index < 1 || Index > S.Data.Length || Encoding.Default.IsSingleByte) return TMbcsByteType.mbSingleByte;
            byte B = S.Data[Index - 1];
            if (Encoding.Default.CodePage == 65001) return B >= 0xC0 ? TMbcsByteType.mbLeadByte : B >= 0x80 ? TMbcsByteType.mbTrailByte : TMbcsByteType.mbSingleByte;
            // DBCS code pages: a byte of 0x81 or more starts a two-byte character.
            int I = 1;
            while (I < Index) I += S.Data[I - 1] >= 0x81 ? 2 : 1;
            if (I > Index) return TMbcsByteType.mbTrailByte;
            return B >= 0x81 ? TMbcsByteType.mbLeadByte : TMbcsByteType.mbSingleByte;
        }

        public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern)) return S ?? "";
            StringComparison C = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            StringBuilder SB = new StringBuilder();
            int From = 0;
            while (true)
            {
                int P = S.IndexOf(OldPattern, From, C);
                if (P < 0) break;
                SB.Append(S, From, P - From).Append(NewPattern);
                From = P + OldPattern.Length;
                if ((Flags & TReplaceFlags.rfReplaceAll) == 0) break;
            }
            SB.Append(S, From, S.Length - From);
            return SB.ToString();
        }

        // ---- numbers ----
        public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }
        public static string IntToHex(long Value, int Digits) { return Value.ToString("X" + Digits); }
        public static string BoolToStr(bool B, bool UseBoolStrs = false) { return UseBoolStrs ? (B ? "True" : "False") : (B ? "-1" : "0"); }
        public static int StrToInt(string S)
        {
            int R;
            if (!TryStrToInt(S, out R)) throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
            return R;
        }
        public static long StrToInt64(string S)
        {
            long R;
            // No hexadecimal is read; Delphi's StrToInt64 also takes $ hex, as TryStrToInt below
            // does.
            if (!long.TryParse(Trim(S), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out R))
                throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
            return R;
        }
        public static bool TryStrToInt(string S, out int Value)
        {
            S = (S ?? "").Trim();
            if (S.StartsWith("$") || S.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(S.Substring(S[0] == '$' ? 1 : 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out Value);
            return int.TryParse(S, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Value);
        }
        public static int StrToIntDef(string S, int Default) { int R; return TryStrToInt(S, out R) ? R : Default; }

        static NumberFormatInfo Nfi()
        {
            NumberFormatInfo N = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            N.NumberDecimalSeparator = DecimalSeparator.ToString();
            N.NumberGroupSeparator = ThousandSeparator.ToString();
            return N;
        }
        public static bool TryStrToFloat(string S, out double Value)
        {
            return double.TryParse(Trim(S), NumberStyles.Float, Nfi(), out Value);
        }
        public static double StrToFloat(string S)
        {
            double R;
            if (!TryStrToFloat(S, out R)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
            return R;
        }
        public static double StrToFloat(string S, IFormatProvider Format)
        {
            double R;
            if (!double.TryParse(Trim(S), NumberStyles.Float, Format, out R)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
            return R;
        }
        public static double StrToFloatDef(string S, double Default) { double R; return TryStrToFloat(S, out R) ? R : Default; }
        /// <summary>Shortest form with up to 15 significant digits, as Delphi's FloatToStr.</summary>
        public static string FloatToStr(double Value) { return Value.ToString("G15", Nfi()); }
        public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
        {
            NumberFormatInfo N = Nfi();
            switch (Format)
            {
                // Precision is ignored; Delphi's ffFixed and ffNumber switch to scientific form
                // when the integer part has more digits than Precision.
                case TFloatFormat.ffFixed: return Value.ToString("F" + Digits, N);
                case TFloatFormat.ffNumber: return Value.ToString("N" + Digits, N);
                // Digits is ignored and .NET's E format always writes three or more exponent
                // digits: 1234.5 with Precision 5 gives 1.2345E+003, where Delphi with Digits 2
                // gives 1.2345E+03.
                case TFloatFormat.ffExponent: return Value.ToString((Precision > 0 ? "E" + (Precision - 1) : "E"), N);
                // Nfi starts from the invariant culture, so this and %m in Format put ¤ in front:
                // 1234.5 gives ¤1,234.50 with . and , separators; Delphi uses the locale's
                // CurrencyString and CurrencyFormat.
                case TFloatFormat.ffCurrency: return Value.ToString("C" + Digits, N);
                default: return Value.ToString("G" + Precision, N);
            }
        }

        /// <summary>Delphi's Format: %[index:][-][width][.prec]type with types d u e f g n m p s x.</summary>
        public static string Format(string Fmt, params object[] Args)
        {
            if (Fmt == null) return "";
            if (Args == null) Args = new object[0];
            NumberFormatInfo N = Nfi();
            StringBuilder SB = new StringBuilder();
            int ArgIdx = 0, i = 0;
            while (i < Fmt.Length)
            {
                char C = Fmt[i];
                if (C != '%') { SB.Append(C); i++; continue; }
                i++;
                if (i < Fmt.Length && Fmt[i] == '%') { SB.Append('%'); i++; continue; }
                bool Left = false; int Width = -1, Prec = -1;
                int Start = i;
                string Num = ReadNum(Fmt, ref i, Args, ref ArgIdx);
                if (i < Fmt.Length && Fmt[i] == ':') { ArgIdx = Num == "" ? 0 : int.Parse(Num); i++; Num = null; }
                if (Num == null || Num == "")
                {
                    if (i < Fmt.Length && Fmt[i] == '-') { Left = true; i++; }
                    Num = ReadNum(Fmt, ref i, Args, ref ArgIdx);
                }
                if (Num != "") Width = int.Parse(Num);
                if (i < Fmt.Length && Fmt[i] == '.') { i++; string P = ReadNum(Fmt, ref i, Args, ref ArgIdx); Prec = P == "" ? 0 : int.Parse(P); }
                if (i >= Fmt.Length) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
                char T = char.ToLowerInvariant(Fmt[i++]);
                if (ArgIdx >= Args.Length) throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
                object A = Args[ArgIdx++];
                string S;
                switch (T)
                {
                    case 'd':
                    // A negative value keeps its minus sign; Delphi's %u shows the unsigned 32-bit
                    // value, 4294967295 for -1.
                    case 'u':
                        // A float is rounded to an integer here and %s takes any object; Delphi
                        // raises EConvertError when the argument does not suit the specifier.
                        S = Convert.ToInt64(A).ToString(CultureInfo.InvariantCulture);
                        if (Prec > 0) S = Convert.ToInt64(A) < 0 ? "-" + S.Substring(1).PadLeft(Prec, '0') : S.PadLeft(Prec, '0');
                        break;
                    // A negative value is widened to long, so -1 gives sixteen F's; Delphi's %x
                    // gives FFFFFFFF.
                    case 'x': S = Convert.ToInt64(A).ToString("X" + (Prec > 0 ? Prec.ToString() : "")); break;
                    case 'f': S = Convert.ToDouble(A).ToString("F" + (Prec < 0 ? 2 : Prec), N); break;
                    case 'n': S = Convert.ToDouble(A).ToString("N" + (Prec < 0 ? 2 : Prec), N); break;
                    case 'm': S = Convert.ToDouble(A).ToString("C" + (Prec < 0 ? 2 : Prec), N); break;
                    case 'e': S = Convert.ToDouble(A).ToString("E" + ((Prec < 0 ? 15 : Prec) - 1), N); break;
                    case 'g': S = Convert.ToDouble(A).ToString("G" + (Prec < 0 ? 15 : Prec), N); break;
                    case 'p': S = Convert.ToInt64(A is IntPtr ? ((IntPtr)A).ToInt64() : Convert.ToInt64(A)).ToString("X8"); break;
                    case 's':
                        S = A == null ? "" : Convert.ToString(A, CultureInfo.InvariantCulture);
                        if (Prec >= 0 && S.Length > Prec) S = S.Substring(0, Prec);
                        break;
                    default: throw new EConvertError("Format '" + Fmt + "' invalid or incompatible with argument");
                }
                if (Width > S.Length) S = Left ? S.PadRight(Width) : S.PadLeft(Width);
                SB.Append(S);
            }
            return SB.ToString();
        }
        static string ReadNum(string Fmt, ref int i, object[] Args, ref int ArgIdx)
        {
            if (i < Fmt.Length && Fmt[i] == '*') { i++; return Convert.ToInt32(Args[ArgIdx++]).ToString(); }
            int S = i;
            while (i < Fmt.Length && char.IsDigit(Fmt[i])) i++;
            return Fmt.Substring(S, i - S);
        }

        // ---- dates ----
        public static DateTime Now() { return DateTime.Now; }
        public static DateTime Date() { return DateTime.Today; }
        /// <summary>Delphi date format: yyyy yy mm m dd d hh h nn n ss s zzz am/pm ampm, '/' and ':' separators.</summary>
        public static string FormatDateTime(string Fmt, DateTime D)
        {
            StringBuilder SB = new StringBuilder();
            bool Ampm = Fmt.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 || Fmt.IndexOf("ampm", StringComparison.OrdinalIgnoreCase) >= 0;
            bool LastWasHour = false;
            int i = 0;
            while (i < Fmt.Length)
            {
                char C = char.ToLowerInvariant(Fmt[i]);
                int N = 1; while (i + N < Fmt.Length && char.ToLowerInvariant(Fmt[i + N]) == C) N++;
                if (C == '"' || C == '\'') { int E = Fmt.IndexOf(Fmt[i], i + 1); if (E < 0) E = Fmt.Length; SB.Append(Fmt, i + 1, E - i - 1); i = E + 1; continue; }
                // Always lowercase; Delphi follows the specifier's case, so AM/PM at 15:00 gives
                // PM there and pm here.
                if (string.Compare(Fmt, i, "am/pm", 0, 5, true) == 0) { SB.Append(D.Hour < 12 ? "am" : "pm"); i += 5; continue; }
                if (string.Compare(Fmt, i, "ampm", 0, 4, true) == 0) { SB.Append(D.Hour < 12 ? TimeAMString : TimePMString); i += 4; continue; }
                switch (C)
                {
                    case 'y': SB.Append(N <= 2 ? (D.Year % 100).ToString("00") : D.Year.ToString("0000")); break;
                    case 'm':
                        if (LastWasHour) SB.Append(N >= 2 ? D.Minute.ToString("00") : D.Minute.ToString());
                        else if (N >= 4) SB.Append(D.ToString("MMMM", CultureInfo.CurrentCulture));
                        else if (N == 3) SB.Append(D.ToString("MMM", CultureInfo.CurrentCulture));
                        else SB.Append(N == 2 ? D.Month.ToString("00") : D.Month.ToString());
                        break;
                    case 'd':
                        // Four or more d's give the weekday name; Delphi's ddddd and dddddd give
                        // the short and long date.
                        if (N >= 4) SB.Append(D.ToString("dddd", CultureInfo.CurrentCulture));
                        else if (N == 3) SB.Append(D.ToString("ddd", CultureInfo.CurrentCulture));
                        else SB.Append(N == 2 ? D.Day.ToString("00") : D.Day.ToString());
                        break;
                    case 'h': { int H = Ampm ? (D.Hour % 12 == 0 ? 12 : D.Hour % 12) : D.Hour; SB.Append(N >= 2 ? H.ToString("00") : H.ToString()); break; }
                    case 'n': SB.Append(N >= 2 ? D.Minute.ToString("00") : D.Minute.ToString()); break;
                    case 's': SB.Append(N >= 2 ? D.Second.ToString("00") : D.Second.ToString()); break;
                    case 'z': SB.Append(N >= 3 ? D.Millisecond.ToString("000") : D.Millisecond.ToString()); break;
                    case '/': SB.Append(DateSeparator, N); break;
                    case ':': SB.Append(TimeSeparator, N); break;
                    // Other letters are copied as written, so c, t, tt and a/p stay literal;
                    // Delphi expands them to the date and time formats or to the letter a or p.
                    default: SB.Append(Fmt, i, N); break;
                }
                if (C == 'h') LastWasHour = true; else if (C != ':' && C != ' ' ) LastWasHour = false;
                i += N;
            }
            return SB.ToString();
        }
        public static void DateTimeToString(ref string Result, string Format, DateTime D) { Result = FormatDateTime(Format, D); }
        /// <summary>
        /// The time is always added; Delphi's DateTimeToStr leaves it out when the time part is
        /// midnight.
        /// </summary>
        public static string DateTimeToStr(DateTime D) { return FormatDateTime(ShortDateFormat.Replace("M", "m") + " " + LongTimeFormat.Replace("mm", "nn"), D); }
        public static string DateToStr(DateTime D) { return FormatDateTime(ShortDateFormat.Replace("M", "m"), D); }

        public static void Sleep(int Milliseconds) { System.Threading.Thread.Sleep(Milliseconds); }
        public static string SysErrorMessage(int ErrorCode) { return new System.ComponentModel.Win32Exception(ErrorCode).Message; }

        // ---- file names ----
        static int LastDelim(string S) { return (S ?? "").LastIndexOfAny(new[] { '\\', '/', ':' }); }
        public static string ExtractFilePath(string FileName) { return (FileName ?? "").Substring(0, LastDelim(FileName) + 1); }
        public static string ExtractFileDir(string FileName)
        {
            int I = LastDelim(FileName);
            if (I > 0 && (FileName[I] == '\\' || FileName[I] == '/') && FileName[I - 1] != ':' && I != 0) return FileName.Substring(0, I);
            return (FileName ?? "").Substring(0, I + 1);
        }
        public static string ExtractFileName(string FileName) { return (FileName ?? "").Substring(LastDelim(FileName) + 1); }
        public static string ExtractFileExt(string FileName)
        {
            FileName = FileName ?? "";
            int I = FileName.LastIndexOf('.');
            return I > LastDelim(FileName) ? FileName.Substring(I) : "";
        }
        public static string ChangeFileExt(string FileName, string Extension)
        {
            FileName = FileName ?? "";
            int I = FileName.LastIndexOf('.');
            if (I <= LastDelim(FileName)) I = FileName.Length;
            return FileName.Substring(0, I) + Extension;
        }
        static bool IsDelim(char C) { return C == '\\' || C == '/'; }
        public static string IncludeTrailingPathDelimiter(string S)
        {
            S = S ?? "";
            return S.Length > 0 && IsDelim(S[S.Length - 1]) ? S : S + Path.DirectorySeparatorChar;
        }
        /// <summary>As on Windows: a missing trailing delimiter is added as a backslash.</summary>
        public static string IncludeTrailingBackslash(string S) { S = S ?? ""; return S.Length > 0 && IsDelim(S[S.Length - 1]) ? S : S + '\\'; }
        public static string ExcludeTrailingPathDelimiter(string S)
        {
            S = S ?? "";
            return S.Length > 0 && IsDelim(S[S.Length - 1]) ? S.Substring(0, S.Length - 1) : S;
        }

        // ---- files ----
        public static bool FileExists(string FileName) { return !string.IsNullOrEmpty(FileName) && File.Exists(FileName); }
        public static bool DirectoryExists(string Dir) { return !string.IsNullOrEmpty(Dir) && Directory.Exists(Dir); }
        public static bool DeleteFile(string FileName)
        {
            try { if (!File.Exists(FileName)) return false; File.Delete(FileName); return true; }
            catch (Exception) { return false; }
        }
        public static bool RenameFile(string OldName, string NewName)
        {
            try { File.Move(OldName, NewName); return true; } catch (Exception) { return false; }
        }
        public static bool RemoveDir(string Dir)
        {
            try { Directory.Delete(Dir); return true; } catch (Exception) { return false; }
        }
        public static string GetCurrentDir() { return Directory.GetCurrentDirectory(); }
        public static bool SetCurrentDir(string Dir)
        {
            try { Directory.SetCurrentDirectory(Dir); return true; } catch (Exception) { return false; }
        }
        static int AttrOf(FileAttributes A)
        {
            int R = 0;
            if ((A & FileAttributes.ReadOnly) != 0) R |= faReadOnly;
            if ((A & FileAttributes.Hidden) != 0) R |= faHidden;
            if ((A & FileAttributes.System) != 0) R |= faSysFile;
            if ((A & FileAttributes.Directory) != 0) R |= faDirectory;
            if ((A & FileAttributes.Archive) != 0) R |= faArchive;
            return R;
        }
        /// <summary>The file's attributes (fa*), -1 when it does not exist.</summary>
        public static int FileGetAttr(string FileName)
        {
            if (!File.Exists(FileName) && !Directory.Exists(FileName)) return -1;
            return AttrOf(File.GetAttributes(FileName));
        }
        public static int FileSetAttr(string FileName, int Attr)
        {
            try
            {
                FileAttributes A = File.GetAttributes(FileName) & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive);
                if ((Attr & faReadOnly) != 0) A |= FileAttributes.ReadOnly;
                if ((Attr & faHidden) != 0) A |= FileAttributes.Hidden;
                if ((Attr & faSysFile) != 0) A |= FileAttributes.System;
                if ((Attr & faArchive) != 0) A |= FileAttributes.Archive;
                File.SetAttributes(FileName, A);
                return 0;
            }
            catch (Exception) { return 2; }
        }
        /// <summary>Starts a search for Path (with wildcards); 0 when a match was found.</summary>
        public static int FindFirst(string Path, int Attr, ref TSearchRec F)
        {
            string Dir = ExtractFilePath(Path);
            string Mask = ExtractFileName(Path);
            try
            {
                string D = Dir == "" ? "." : Dir;
                System.Collections.Generic.List<string> L = new System.Collections.Generic.List<string>();
                L.AddRange(Directory.GetFiles(D, Mask));
                // No . or .. entries are listed and files precede directories; Delphi's FindFirst
                // passes on the Windows listing, . and .. included.
                if ((Attr & faDirectory) != 0) L.AddRange(Directory.GetDirectories(D, Mask));
                F.FEntries = L.ToArray();
            }
            catch (Exception) { F.FEntries = new string[0]; }
            F.FIndex = -1;
            F.FAttrMask = Attr;
            return FindNext(ref F);
        }
        public static int FindNext(ref TSearchRec F)
        {
            if (F.FEntries == null) return 18;
            while (++F.FIndex < F.FEntries.Length)
            {
                string E = F.FEntries[F.FIndex];
                int A = AttrOf(File.GetAttributes(E));
                if ((A & ~F.FAttrMask & (faHidden | faSysFile | faDirectory)) != 0) continue;
                F.Name = System.IO.Path.GetFileName(E);
                F.Attr = A;
                F.Size = (A & faDirectory) != 0 ? 0 : new FileInfo(E).Length;
                F.Time = File.GetLastWriteTime(E);
                return 0;
            }
            return 18;
        }
        public static void FindClose(ref TSearchRec F) { F.FEntries = null; }
    }

    public sealed partial class FileCtrl
    {
        public static bool DirectoryExists(string Dir) { return SysUtils.DirectoryExists(Dir); }
    }

    public sealed partial class StrUtils
    {
        public static string AnsiReplaceStr(string Text, string FromText, string ToText) { return SysUtils.StringReplace(Text, FromText, ToText, TReplaceFlags.rfReplaceAll); }
        public static bool AnsiStartsStr(string SubText, string Text) { return (Text ?? "").StartsWith(SubText ?? "", StringComparison.Ordinal); }
        public static string LeftStr(string S, int Count) { return Delphi.Units.System.Copy(S, 1, Count); }
        public static string RightStr(string S, int Count)
        {
            S = S ?? "";
            if (Count >= S.Length) return S;
            return Count <= 0 ? "" : S.Substring(S.Length - Count);
        }
        public static string MidStr(string S, int Start, int Count) { return Delphi.Units.System.Copy(S, Start, Count); }
    }

    public sealed partial class Math
    {
        public static int Max(int A, int B) { return A > B ? A : B; }
        public static long Max(long A, long B) { return A > B ? A : B; }
        public static double Max(double A, double B) { return A > B ? A : B; }
        public static int Min(int A, int B) { return A < B ? A : B; }
        public static long Min(long A, long B) { return A < B ? A : B; }
        public static double Min(double A, double B) { return A < B ? A : B; }
        public static int Ceil(double X) { return (int)System.Math.Ceiling(X); }
        public static int Floor(double X) { return (int)System.Math.Floor(X); }
        public static int Sign(double X) { return System.Math.Sign(X); }
        public static double DegToRad(double Degrees) { return Degrees * System.Math.PI / 180.0; }
        public static double ArcTan2(double Y, double X) { return System.Math.Atan2(Y, X); }
    }

    public sealed partial class DateUtils
    {
        /// <summary>The time between two dates in seconds, with fractions.</summary>
        public static double SecondSpan(DateTime ANow, DateTime AThen) { return System.Math.Abs((ANow - AThen).TotalSeconds); }
        /// <summary>The same for TDateTime values given as days.</summary>
        public static double SecondSpan(double ANow, double AThen) { return System.Math.Abs(ANow - AThen) * 86400.0; }
    }
}
