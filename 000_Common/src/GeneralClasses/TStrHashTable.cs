using System.Collections.Generic;

namespace GeneralClasses
{
    /// <summary>A hash table from strings (case-sensitive) to int ids; FindStringID gives -1 for a missing string.</summary>
    public partial class TStrHashTable
    {
        private readonly Dictionary<string, int> FTable;

        public TStrHashTable(int Size)
        {
            FTable = new Dictionary<string, int>(System.Math.Max(Size, 1), System.StringComparer.Ordinal);
        }

        public void Insert(string Str, int Id)
        {
            FTable[Str ?? ""] = Id;
        }

        public int FindStringID(string Str)
        {
            int Id;
            return FTable.TryGetValue(Str ?? "", out Id) ? Id : -1;
        }

        public void Clear() { FTable.Clear(); }
        public void Free() { Clear(); }
    }
}
