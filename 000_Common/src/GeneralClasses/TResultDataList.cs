using System.Collections.Generic;

namespace GeneralClasses
{
    /// <summary>A list of result records (cross-result dialog); get_Strings gives a result's local path.</summary>
    public partial class TResultDataList
    {
        private readonly List<LRTypes.TResultDataRec> FItems = new List<LRTypes.TResultDataRec>();

        public int Count { get { return FItems.Count; } }
        public void AddVar(LRTypes.TResultDataRec Rec) { FItems.Add(Rec); }
        public LRTypes.TResultDataRec GetVar(int Index) { return FItems[Index]; }
        public void DeleteVar(int Index) { FItems.RemoveAt(Index); }
        public string get_Strings(int Index) { return FItems[Index].sLocalPathe; }

        /// <summary>Index of the result with this local path (case-insensitive), else -1.</summary>
        public int IndexOf(string LocalPath)
        {
            return FItems.FindIndex(R => string.Equals(R.sLocalPathe, LocalPath, System.StringComparison.OrdinalIgnoreCase));
        }

        public void Free() { FItems.Clear(); }
    }
}
