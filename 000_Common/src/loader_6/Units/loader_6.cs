namespace loader_6.Units
{
    /// <summary>Unit class of loader_6 (the loader that writes results and external data into
    /// the session database).</summary>
    public sealed partial class loader_6
    {
    }
}
