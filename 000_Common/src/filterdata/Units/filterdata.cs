namespace filterdata.Units
{
    /// <summary>Unit class of filterdata.</summary>
    public sealed partial class filterdata
    {
    }
}
