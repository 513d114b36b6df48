/*
 * Wraps a dictionary from int keys to TNumbersVal holders. Size is only the starting capacity,
 * raised to at least 1.
 */
using System.Collections.Generic;

namespace GeneralClasses
{
    /// <summary>A hash table from numbers to strings; GetElement gives null for a missing number.</summary>
    public partial class TNumbersHashTable
    {
        private readonly Dictionary<int, TNumbersVal> FTable;

        public TNumbersHashTable(int Size)
        {
            FTable = new Dictionary<int, TNumbersVal>(System.Math.Max(Size, 1));
        }

        public void Insert(int Key, string Data)
        {
            // Replaces any earlier element for Key with a new holder, so an element fetched before
            // keeps its old text.
            FTable[Key] = new TNumbersVal { sData = Data };
        }

        public TNumbersVal GetElement(int Key)
        {
            TNumbersVal V;
            return FTable.TryGetValue(Key, out V) ? V : null;
        }

        public void Clear() { FTable.Clear(); }
        public void Free() { Clear(); }
    }
}
