using System.Collections;

namespace StatisticClasses
{
    /// <summary>A list of suggested segments with a current position (Curr/Next/Prev) and a Tag (e.g. the transaction).</summary>
    public partial class TLra_SegSuggests
    {
        private readonly ArrayList FItems = new ArrayList();
        private int FIndex = 0;
        public object Tag;

        public int Count { get { return FItems.Count; } }

        public void Add(TLra_SegSuggest Sug) { FItems.Add(Sug); }
        public void Add(object Sug) { FItems.Add((TLra_SegSuggest)Sug); }
        public TLra_SegSuggest get_Items(int Index) { return (TLra_SegSuggest)FItems[Index]; }

        public void Clear()
        {
            FItems.Clear();
            FIndex = 0;
        }

        /// <summary>Puts the position before the first suggestion, so the next Next returns the first.</summary>
        public void InitIndex() { FIndex = -1; }

        /// <summary>The current suggestion; false when there is none.</summary>
        public bool Curr(ref TLra_SegSuggest Sug)
        {
            if (FIndex < 0 || FIndex >= FItems.Count) return false;
            Sug = (TLra_SegSuggest)FItems[FIndex];
            return true;
        }

        public bool Next(ref TLra_SegSuggest Sug)
        {
            if (!MoreNext()) return false;
            FIndex++;
            return Curr(ref Sug);
        }

        public bool Prev(ref TLra_SegSuggest Sug)
        {
            if (!MorePrev()) return false;
            FIndex--;
            return Curr(ref Sug);
        }

        public bool MoreNext() { return FIndex + 1 < FItems.Count; }
        public bool MorePrev() { return FIndex > 0 && FItems.Count > 0; }

        /// <summary>Makes current the suggestion that overlaps Like the most and returns it in Found; false when the list is empty.</summary>
        public bool FindLike(ref TLra_SegSuggest Like, ref TLra_SegSuggest Found)
        {
            int Best = -1;
            double BestOverlap = double.MinValue;
            for (int i = 0; i < FItems.Count; i++)
            {
                TLra_SegSuggest S = (TLra_SegSuggest)FItems[i];
                double Overlap = System.Math.Min(S.EndTime, Like.EndTime) - System.Math.Max(S.StartTime, Like.StartTime);
                if (Overlap > BestOverlap) { BestOverlap = Overlap; Best = i; }
            }
            if (Best < 0) return false;
            FIndex = Best;
            Found = (TLra_SegSuggest)FItems[Best];
            return true;
        }

        public void Free() { Clear(); }
    }
}
