/*
 * Keeps string-keyed data in a case-insensitive dictionary plus a list of keys in insertion order.
 * Lookups go through the hash, while the It* methods walk the entries by list position. Subclasses
 * make the data for a new key and release it; Remove and Clear pass each entry to FreeData before
 * dropping it. An iterator is only a position, so removing an entry while walking shifts what
 * later positions point at.
 */
using System.Collections.Generic;

namespace GeneralClasses
{
    /// <summary>
    /// A map from string keys (case-insensitive) to data objects that the subclass makes
    /// (CreateDataForStr), keys (GetStr) and frees (FreeData). Entries keep their insertion order.
    /// </summary>
    public class TMapStrToData
    {
        /// <summary>The class reference of TMapStrToData.</summary>
        public class __nd057406996e76e82b27f1b6d : Borland.Delphi.TClass
        {
            /// <summary>
            /// One shared class reference, built when the nested class is first used.
            /// </summary>
            public static readonly __nd057406996e76e82b27f1b6d Instance = new __nd057406996e76e82b27f1b6d();

            public __nd057406996e76e82b27f1b6d()
            {
                // Records TMapStrToData's type handle, so this reference stands for that class.
                this.FInstanceTypeHandle = typeof(TMapStrToData).TypeHandle;
            }
        }

        private readonly Dictionary<string, object> FData = new Dictionary<string, object>(System.StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keeps each key with the spelling first given. After GetData("Abc", true), GetData("ABC",
        /// true) returns the same data and ItStr still gives "Abc".
        /// </summary>
        private readonly List<string> FOrder = new List<string>();

        protected internal virtual string GetStr(object Data) { return ""; }
        protected internal virtual object CreateDataForStr(string Str) { return null; }
        protected internal virtual void FreeData(object Data) { }

        public int Count { get { return FOrder.Count; } }

        /// <summary>The data of Str; when missing, made and added if bCreate, else null.</summary>
        public object GetData(string Str, bool bCreate)
        {
            object Data;
            Str = Str ?? "";
            if (FData.TryGetValue(Str, out Data)) return Data;
            if (!bCreate) return null;
            Data = CreateDataForStr(Str);
            FData[Str] = Data;
            FOrder.Add(Str);
            return Data;
        }

        public void Remove(string Str)
        {
            object Data;
            if (!FData.TryGetValue(Str ?? "", out Data)) return;
            FreeData(Data);
            FData.Remove(Str);
            // Matched case-insensitively, because the list holds the first spelling, which may
            // differ from Str.
            FOrder.RemoveAll(s => string.Equals(s, Str, System.StringComparison.OrdinalIgnoreCase));
        }

        public THashTableIter ItBegin() { return new THashTableIter(0); }
        public bool ItIsEnd(THashTableIter It) { return It.Index >= FOrder.Count; }
        public THashTableIter ItNext(THashTableIter It) { return new THashTableIter(It.Index + 1); }
        /// <summary>
        /// Valid only while ItIsEnd is false; past the last entry the list index is out of range.
        /// </summary>
        public object ItData(THashTableIter It) { return FData[FOrder[It.Index]]; }
        public string ItStr(THashTableIter It) { return FOrder[It.Index]; }

        public void Clear()
        {
            foreach (string S in FOrder) FreeData(FData[S]);
            FData.Clear();
            FOrder.Clear();
        }

        public void Free()
        {
            Clear();
        }
    }
}
