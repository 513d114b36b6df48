using sys = System;
using Borland.Vcl;

namespace Workarounds.Units
{
    /// <summary>
    /// Delphi RTL routines on null-terminated strings and lists, in the forms the program calls
    /// them (a "PChar" result is the rest of the string from the found place, "" when none).
    /// </summary>
    public sealed partial class Workarounds
    {
        /// <summary>1-based position of SubStr in S; 0 when absent.</summary>
        public static int AnsiPos(string SubStr, string S)
        {
            if (string.IsNullOrEmpty(SubStr) || S == null) return 0;
            return S.IndexOf(SubStr, sys.StringComparison.Ordinal) + 1;
        }

        /// <summary>The rest of S from the first SubStr; "" when absent.</summary>
        public static string AnsiStrPos(string S, string SubStr)
        {
            if (S == null || string.IsNullOrEmpty(SubStr)) return "";
            int P = S.IndexOf(SubStr, sys.StringComparison.Ordinal);
            return P < 0 ? "" : S.Substring(P);
        }

        /// <summary>The rest of S from the first C; "" when absent.</summary>
        public static string AnsiStrScan(string S, char C)
        {
            if (S == null) return "";
            int P = S.IndexOf(C);
            return P < 0 ? "" : S.Substring(P);
        }

        /// <summary>The rest of S from the last C; "" when absent.</summary>
        public static string AnsiStrRScan(string S, char C)
        {
            if (S == null) return "";
            int P = S.LastIndexOf(C);
            return P < 0 ? "" : S.Substring(P);
        }

        /// <summary>Compares at most MaxLen characters, ignoring case: &lt;0, 0 or &gt;0.</summary>
        public static int AnsiStrLIComp(string S1, string S2, uint MaxLen)
        {
            return string.Compare(S1 ?? "", 0, S2 ?? "", 0, (int)System.Math.Min(MaxLen, int.MaxValue), sys.StringComparison.CurrentCultureIgnoreCase);
        }

        public static int StrLen(string S)
        {
            if (S == null) return 0;
            int P = S.IndexOf('\0');
            return P < 0 ? S.Length : P;
        }

        /// <summary>FileName without its extension, followed by Suffix ("a.def", "OD.def" gives "aOD.def").</summary>
        public static string ChangeFileExtAndSuffix(string FileName, string Suffix)
        {
            return Borland.Vcl.Units.SysUtils.ChangeFileExt(FileName, "") + Suffix;
        }

        /// <summary>Frees every object of the list (unless the list frees them itself) and empties it.</summary>
        public static void ClearObjectList(TList List)
        {
            if (List == null) return;
            TObjectList Owning = List as TObjectList;
            if (Owning == null || !Owning.OwnsObjects)
            {
                object[] Items = new object[List.Count];
                for (int i = 0; i < Items.Length; i++) Items[i] = List.get_Items(i);
                List.Count = 0;
                foreach (object O in Items)
                    if (O != null) Borland.Delphi.TObjectHelper.Free(O);
            }
            else List.Clear();
        }

        /// <summary>Frees every component of the list and empties it.</summary>
        public static void ClearComponentList(TList List)
        {
            ClearObjectList(List);
        }

        /// <summary>Sets the list's count: new places hold null, places past it are dropped.</summary>
        public static void SetListCount(TList List, int Count)
        {
            List.Count = Count;
        }

        /// <summary>SetListCount for lists that are not TLists: a settable Count, else an IList filled with nulls or cut.</summary>
        public static void SetListCount(object List, int Count)
        {
            TList L = List as TList;
            if (L != null) { L.Count = Count; return; }
            System.Reflection.PropertyInfo P = List.GetType().GetProperty("Count");
            if (P != null && P.CanWrite) { P.SetValue(List, Count, null); return; }
            sys.Collections.IList IL = (sys.Collections.IList)List;
            while (IL.Count < Count) IL.Add(null);
            while (IL.Count > Count) IL.RemoveAt(IL.Count - 1);
        }

        /// <summary>FormatDateTime on a TDateTime value (days since 1899-12-30).</summary>
        public static string FormatDateTimeInterop(string Format, double DateTime)
        {
            return Borland.Vcl.Units.SysUtils.FormatDateTime(Format, sys.DateTime.FromOADate(DateTime));
        }
    }
}
