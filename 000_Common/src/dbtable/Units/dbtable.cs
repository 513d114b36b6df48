namespace dbtable.Units
{
    /// <summary>Unit class of dbtable (the loader's tables of the session database).</summary>
    public sealed partial class dbtable
    {
    }
}
