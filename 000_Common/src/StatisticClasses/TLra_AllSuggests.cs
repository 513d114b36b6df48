namespace StatisticClasses
{
    /// <summary>The suggested segments of one kind; SelectedSugs are the ones offered (those in InSeg).</summary>
    public partial class TLra_AllSuggests
    {
        public TLra_AllSuggestsKind SuggestKind = TLra_AllSuggestsKind.AllSuggestsRelative;
        public readonly TLra_SegSuggests InSeg = new TLra_SegSuggests();
        public object Tag;

        public TLra_SegSuggests SelectedSugs { get { return InSeg; } }

        public void Free() { InSeg.Clear(); }
    }
}
