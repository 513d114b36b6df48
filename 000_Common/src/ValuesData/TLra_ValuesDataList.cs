namespace ValuesData
{
    /// <summary>A list of values objects (the observations of a correlation).</summary>
    public partial class TLra_ValuesDataList : Borland.Vcl.TList
    {
        public new TLra_ValuesData this[int Index]
        {
            get { return (TLra_ValuesData)get_Items(Index); }
        }
    }
}
