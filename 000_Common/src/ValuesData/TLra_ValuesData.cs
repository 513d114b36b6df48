namespace ValuesData
{
    /// <summary>A series' values (TLra_Series derives from it).</summary>
    public partial class TLra_ValuesData : TLra_Values
    {
    }
}
